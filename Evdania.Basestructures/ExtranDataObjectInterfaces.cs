namespace Evdania.Basestructures.ExtranDataObjectInterfaces
{
    /// <summary>
    /// Ein System geladener Datenobjekte
    /// </summary>
    public interface IEvdaniaSystemBase
    {
    }

    /// <summary>
    /// Ein Datenobjekt des Datenmodells der GIPS-Variante
    /// </summary>
    public interface IGipsDataModelObject
    {
    }
}
