namespace Evdania.Kosim.Data.Inventory
{
  public partial class Transportelement
  {
    /// <summary>
    /// Bezeichung des zu prüfenden Elements 
    /// </summary>
    public static string chObjectCaption = "";

    /// <summary>
    /// Bezeichnung 
    /// </summary>
    public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();

    /// <summary>
    /// Zielbauwerk 
    /// </summary>
    public static CheckInt32 chIDZiel = new CheckInt32();

    /// <summary>
    /// Ansatz 
    /// </summary>
    public static CheckInt32 chAnsatz = new CheckInt32();

    /// <summary>
    /// Länge 
    /// </summary>
    public static CheckDouble chLaenge = new CheckDouble();

    /// <summary>
    /// Js 
    /// </summary>
    public static CheckDouble chJs = new CheckDouble();

    /// <summary>
    /// MQ 
    /// </summary>
    public static CheckDouble chMQ = new CheckDouble();

    /// <summary>
    /// Fliesszeit 
    /// </summary>
    public static CheckDouble chFliesszeit = new CheckDouble();

    /// <summary>
    /// Durchmesser 
    /// </summary>
    public static CheckDouble chDurchmesser = new CheckDouble();

    /// <summary>
    /// Querschnittsfläche
    /// </summary>
    public static CheckDouble chQuerschnittsflaeche = new CheckDouble();

    /// <summary>
    /// Rauheit
    /// </summary>
    public static CheckDouble chRauheit = new CheckDouble();
  }
}
