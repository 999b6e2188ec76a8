using System;
using System.Reflection;
using System.Resources;


namespace Evdania.Kosim.Data.Tools
{
	/// <summary>
	/// Zusatzfunktionen für Enumerationen und als Enumeration implementierte Wertelisten
	/// </summary>
	public class EnumTools
	{
    /// <summary>
    /// Überführt eine Wertnummer in den entsprechenden Enumerationswert, falls keine Überführung möglich ist wird
    /// der default-Enumerationswert des Enumerationstypes zurück gegeben.
    /// </summary>
    /// <typeparam name="T">Zu überführender Enumerationstyp</typeparam>
    /// <param name="number">Wertnummer, die überführt werden soll</param>
    /// <returns>Enumerationswert für <paramref name="number"/> oder bei 
    /// Fehler default-Wert des Enumerationstypes</returns>
    public static T ConvertTo<T>(int number) where T : struct
    {
      // enumeration is set on every path by the out overload, so the default is returned on
      // failure.
      T enumeration;
      // wenn Überführung nicht funktioniert wird default-Wert des Enums zurückgegeben
      ConvertTo<T>(number, out enumeration);
      return enumeration;
    }// Ende ConvertTo

    /// <summary>
    /// Überführt Wertnummer in Enumerationsbezeichnung als Zeichenkette,
    /// bei Fehler Leerstring
    /// </summary>
    /// <typeparam name="T">typ der Enumeration</typeparam>
    /// <param name="number">Einzelfunktionsnummer, die überführt werden soll.</param>
    /// <returns>überführte Enumerationsbezeichnung</returns>
    public static string AsString<T>(int number) where T : struct
    {
      T enumeration;
      // Undefined numbers give an empty string rather than the numeric text Enum.ToString would
      // produce.
      if (ConvertTo<T>(number, out enumeration))
        return enumeration.ToString();
      return "";
    }// Ende AsString

    /// <summary>
    /// Überprüft, ob Wertnummer <paramref name="number"/> eine gültige Enumerationsnummer ist, d.h.
    /// als konkreter Enumerationswert definiert ist.
    /// </summary>
    /// <typeparam name="T">Zu überprüfender Enumerationstyp</typeparam>
    /// <param name="number">Wertnummer, die überprüft werden soll</param>
    /// <returns><list type="table">
    /// <listheader><term>Rückgabewert</term>
    /// <description>Bedeutung</description></listheader>
    /// <item><term>true</term>
    /// <description><paramref name="number"/> ist ein konkreter Enumerationswert</description></item>
    /// <item><term>false</term>
    /// <description><paramref name="number"/> ist kein Enumerationswert</description></item>
    /// </list></returns>
    public static bool IsValid<T>(int number) where T : struct
    {
      return Check<T>(number, false);
    }// Ende IsValid

    /// <summary>
    /// Prüft ob int-Nummer im Enumerationswert übereinstimmt.
    /// </summary>
    /// <typeparam name="T">Zu prüfender Enumerationstyp</typeparam>
    /// <param name="number">Wertnummer, die überprüft werden soll</param>
    /// <param name="value">Enumerationswert des spezifischen Typs, mit dem verglichen werden soll</param>
    /// <returns><list type="table">
    /// <listheader><term>Rückgabewert</term>
    /// <description>Bedeutung</description></listheader>
    /// <item><term>true</term>
    /// <description><paramref name="number"/> stimmt mit dem <paramref name="value"/>
    /// der Enumeration überein</description></item>
    /// <item><term>false</term>
    /// <description><paramref name="number"/> stimmt nicht mit <paramref name="value"/>
    /// überein bzw. ist kein gültige Enumerationswert</description></item>
    /// </list></returns>
    public static bool IsValue<T>(int number, T value) where T : struct
    {
      T ValidEnum;
      // Both conditions are needed: an undefined number never matches, even if its cast would
      // equal value.
      return ConvertTo<T>(number, out ValidEnum) && ValidEnum.Equals(value);
    }// Ende IsValue

    /// <summary>
    /// Überprüft, ob Wertnummer <paramref name="number"/> eine gültige Enumerationsnummer ist, d.h.
    /// als konkreter Enumerationswert definiert ist.
    /// </summary>
    /// <typeparam name="T">zu prüfender Enum-Typ</typeparam>
    /// <param name="number">Zu überprufende Wertnummer</param>
    /// <returns><list type="table">
    /// <listheader><term>Rückgabewert</term>
    /// <description>Bedeutung</description></listheader>
    /// <item><term>true</term>
    /// <description><paramref name="number"/> ist ein konkreter Enumerationswert</description></item>
    /// <item><term>false</term>
    /// <description><paramref name="number"/> ist kein Enumerationswert</description></item>
    /// </list></returns>
    public static bool Check<T>(int number) where T : struct
    {
      return Check<T>(number, true);
    }// Ende Check

    /// <summary>
    /// Überführt eine Wertenummer in die entsprechende Enumeration falls möglich
    /// </summary>
    /// <typeparam name="T">Zu überführender Enum-Typ</typeparam>
    /// <param name="number">Wertnummer, die überführt werden soll.</param>
    /// <param name="enumeration">resultierender überführter Enumerationswert</param>
    /// <returns><list type="table">
    /// <listheader><term>Rückgabewert</term>
    /// <description>Bedeutung</description></listheader>
    /// <item><term>true</term>
    /// <description><paramref name="number"/> ist ein konkreter Enumerationswert</description></item>
    /// <item><term>false</term>
    /// <description><paramref name="number"/> ist kein Enumerationswert</description></item>
    /// </list></returns>
    public static bool ConvertTo<T>(int number, out T enumeration) where T : struct
    {
      bool bRes = false;
      try
      {
        // ToObject throws when T is not an enum, which is caught and treated as not convertible.
        object intEnum = Enum.ToObject(typeof(T), number);
        // Filters numbers that can be cast but have no named member, such as flag combinations.
        if (Enum.IsDefined(typeof(T), intEnum))
        {
          enumeration = (T)intEnum;
          bRes = true;
        }
        else
          enumeration = new T();
      }
      catch (Exception)
      {
        enumeration = new T();
      }
      return bRes;
    }// Ende ConvertTo

    /// <summary>
    /// gibt die Sprachabhängige Enumerationsbeschreibung als Zeichenkette zurück mit
    /// Präfix EnumerationsType+Enumeratiosbezeichnung,
    /// bei Fehler null
    /// </summary>
    /// <typeparam name="T">typ der Enumeration</typeparam>
    /// <param name="number">Einzelfunktionsnummer, die überführt werden soll.</param>
    /// <param name="rm">Aktueller Ressource-Manager mit den gewünschten Sprach-Resourcen</param>
    /// <returns>Beschreibung für die entsprechende Sprache. Falls das nicht ermittelt werden kann null</returns>
    public static string GetDescription<T>(int number, ResourceManager rm)  where T : struct
    {
      string description = null;
      try
      {
        string name = Enum.GetName(typeof(T), number);
        if (!string.IsNullOrEmpty(name))
        {
          // Resource key is the enum type name followed by the member name, e.g. type Output and
          // member InTrace give "OutputInTrace".
          string resourceName = typeof(T).Name + name;
          // A missing key yields null from the ResourceManager, and any exception is swallowed, so
          // null is the only failure signal.
          description = rm.GetString(resourceName);
        }
      }
      catch (Exception )
      {  }
      return description;
    }// Ende GetDescription

    #region private Methoden
    /// <summary>
    /// strict is not evaluated; both public variants give the same result.
    /// </summary>
    private static bool Check<T>(int number, bool strict) where T : struct
    {
      bool bRes = false;
      try
      {
        object intEnum = Enum.ToObject(typeof(T), number);
        bRes = System.Enum.IsDefined(typeof(T), intEnum);
      }
      catch (Exception)
      { }
      return bRes;
    }// Ende check
    #endregion  
  }// Ende EnumTools class  
}
