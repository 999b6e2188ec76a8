using System;


namespace Evdania.Kosim.View
{
    /// <summary>
    /// Aufruf Funktion für die Kommunikation mit Simulationserver-Client
    /// </summary>
    /// <param name="param"> durchzureichender Parameter</param>
    /// <returns>Standard-Antwort</returns>
    public delegate int CallBack(int param);

    /// <summary>
    /// Aufruf Funktion (einen String übergeben) für die Kommunikation mit Simulationserver-Client
    /// </summary>
    /// <param name="param"> durchzureichender Parameter</param>
    /// <returns>Standard-Antwort</returns>
    public delegate int CallBack2(string param);

    /// <summary>
    /// Aufruf Funktion für die Kommunikation mit Simulationserver-Client
    /// </summary>
    /// <param name="kennung"> Kennung um bestimmten Callback-Aktion auzurufen</param>
    /// <param name="param"> durchzureichender Parameter</param>
    /// <returns>Standard-Antwort</returns>
    public delegate int CallBackSimInt(int kennung, int param);

    /// <summary>
    /// Aufruf Funktion  ( für Fließkommawert) für die Kommunikation mit Simulationserver-Client
    /// </summary>
    /// <param name="kennung"> Kennung um bestimmten Callback-Aktion auzurufen</param>
    /// <param name="param"> durchzureichender Parameter</param>
    /// <returns>Standard-Antwort</returns>
    public delegate int CallBackSimDouble(int kennung, double param);

    /// <summary>
    /// Aufruf Funktion  (für ein Zeichenfolge) für die Kommunikation mit Simulationserver-Client
    /// </summary>
    /// <param name="kennung"> Kennung um bestimmten Callback-Aktion auzurufen</param>
    /// <param name="param"> durchzureichender Parameter</param>
    /// <returns>Standard-Antwort</returns>
    public delegate int CallBackSimChar(int kennung, string param);	
}
