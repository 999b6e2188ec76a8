using System.ComponentModel.Design;

namespace Evdania.Kosim.Data.Inventory
{
   /// <summary>
   /// CheckInfo uebernimmt fehler oder statusinformation bei der überprüfung von
   /// InventoryDaten.
   /// </summary>
   public class CheckInfo
   {
      private int meldungstyp;
      private string objekttyp;
      private string objektname;
      private string feldname;
      private string meldung;

      /// <value>
      /// meldungstyp.
      /// </value>
      public int Meldungstyp
      {
         get
         {
            return meldungstyp;
         }
      }

      /// <value>
      /// objekttyp
      /// </value>
      public string Objekttyp
      {
         get
         {
            // A null objekttyp passed to Set makes this getter throw a NullReferenceException.
            return objekttyp.ToString();
         }
      }

      /// <value>
      /// objektname
      /// </value>
      public string Objektname
      {
         get
         {
            return objektname;
         }
      }

      /// <value>
      /// feldname
      /// </value>
      public string Feldname
      {
         get
         {
            return feldname;
         }
      }

      /// <value>
      /// meldung
      /// </value>
      public string Meldung
      {
         get
         {
            return meldung;
         }
      }

      /// <value>
      /// konstruktor
      /// </value>
      public CheckInfo()
      {
         Init();
      }

      /// <value>
      /// Initialisiert alle Variablen.
      /// </value>
      public void Init()
      {
         meldungstyp = -1;
         objekttyp = "";
         objektname = "";
         feldname = "";
         meldung = "";
      }

      /// <value>
      /// Setzt alle Felder.
      /// </value>
      public void Set(Evdania.Kosim.Data.Inventory.Meldungstyp meldungstyp,
         string objekttyp,
         string objektname,
         string feldname,
         string meldung)
      {
         this.meldungstyp = (int)meldungstyp;
         this.objekttyp = objekttyp;
         this.objektname = objektname;
         this.feldname = feldname;
         this.meldung = meldung;
      }

      /// <value>
      /// Setzt alle Felder ausser "feldname".
      /// </value>
      public void Set(Evdania.Kosim.Data.Inventory.Meldungstyp meldungstyp,
        string objekttyp,
        string objektname,
        string meldung)
      {
         // This overload leaves feldname as it was. An instance reused without Init keeps the
         // field name from an earlier Set.
         this.meldungstyp = (int)meldungstyp;
         this.objekttyp = objekttyp;
         this.objektname = objektname;
         this.meldung = meldung;
      }

      /// <value>
      /// Erzeugt aus allen Variablen eine ausgabe.
      /// </value>
      public string Message()
      {
         string tmp = "";
            
         // -1 is the value Init stores for "nothing set yet". In that state the result is an empty
         // string, not a line of blanks.
         if(meldungstyp != -1)
         {
            // The severity appears as its integer value, not its name. Use MeldungstypAsString for
            // the localized word.
            tmp = string.Format("{0} {1} {2} {3} {4}",meldungstyp,objekttyp,
               objektname,feldname,meldung);
         }
         return tmp;
      }

      /// <value>
      /// Erzeugt eine ausgabe der Meldungstypen als string
      /// </value>
      public string MeldungstypAsString()
      {
         string tmp = "";

         // The -1 state, or any value not listed below, matches no case, so an empty string is
         // returned.
         switch ((Evdania.Kosim.Data.Inventory.Meldungstyp)meldungstyp)
         {
            case Evdania.Kosim.Data.Inventory.Meldungstyp.FatalerFehler:
               tmp = InventoryManager.Manager.rm.GetString("FatalerFehler");
               break;
            case Evdania.Kosim.Data.Inventory.Meldungstyp.Fehler:
               tmp = InventoryManager.Manager.rm.GetString("Fehler");
               break;
            case Evdania.Kosim.Data.Inventory.Meldungstyp.Warnung:
               tmp = InventoryManager.Manager.rm.GetString("Warnung");
               break;
            case Evdania.Kosim.Data.Inventory.Meldungstyp.Info:
               tmp = InventoryManager.Manager.rm.GetString("Info");
               break;
         }
         return tmp;
      }

      /// <value>
      /// Ist meldungstyp -1 wurde noch keine Ausgabe erzeugt
      /// </value>
      public bool IsError
      {
         get
         {
            // True for every severity that has been set, including Warnung and Info. It is false
            // only for the -1 state left by Init.
            return ! (meldungstyp == -1);
         }
      }
   }
}
