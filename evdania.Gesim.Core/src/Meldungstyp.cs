/*
 * Message severity levels, numbered 0 (information) to 3 (fatal error).
 */
namespace evdania.Gesim.Core
{
  public enum Meldungstyp
  {
    Info = 0,
    Warnung = 1,
    Fehler = 2,
    FatalerFehler = 3
  }
}
