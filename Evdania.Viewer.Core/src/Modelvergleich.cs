using System.Collections.Generic;
using Evdania.Extran.Database;
using Evdania.HE_Viewer.Controls;

namespace Evdania.Viewer.Core
{
     /// <summary>
     /// Modelvergleich
     /// </summary>
     public static class Modelvergleich
     {
          /// <summary>
          /// Vergleicht eine Datenbank mit anderen Datenbanken
          /// </summary>
          public static bool Vergleich(IDatenbankManager dbManagerA, List<IDatenbankManager> andereDatenbanken)
          {
               // Always returns true and does not look at its arguments.
               return true;
          }
     }
}
