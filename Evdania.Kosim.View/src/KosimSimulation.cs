using System;
using System.Runtime.InteropServices;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>Funktions-Aufrufe der kosimptc.dll.<br />
	/// The members of this class are <seealso href="http://de.wikipedia.org/wiki/Windows_Application_Programming_Interface" target="_blank">Windows API</seealso> methods that get
	/// calls from C++ Managed to native code.</summary>
	/// <remarks>
	/// <para>1. New <c>.NET</c> compliant Windows DLL and <c>.NET</c> Windows Installer must be executed via Administrator-rights.</para>
	/// <para>2. It has to be clarified, whether Windows 8/8.1/10 demand special signing mechanism for Windows Installers.</para>
	/// <para>3. Administrator-rights must also be required to run <c>KOSIM</c>.<br />
	/// Otherwise it should be executed in a elevated command prompt.</para>
	/// <para>Example (administrator-rights required):<br />
	/// 1. Open the command prompt with administrator-rights<br />
	/// 2. Change directory to <c>KOSIM-installation-directory\KOSIM_7.8</c><br />
	/// 3. Registrate dll with command <c>regsvr32 kosimptc.dll</c><br />
	/// 4. Clear .NET image with command <c>ngen executequeueditems /wait</c></para>
	/// <para><strong>Caution!</strong> Patching of the application is difficult because the DLL is 'hard wired' into the executables (that has to be clarified).</para>
	/// <para>References:<br /><seealso href="https://technet.microsoft.com/en-us/library/cc961766.aspx" target="_blank">https://technet.microsoft.com/en-us/library/cc961766.aspx</seealso><br />
	/// <seealso href="http://www.cs.rit.edu/~csci142/Lectures/Resources/Dynamic+Lib-p.pdf" target="_blank">http://www.cs.rit.edu/~csci142/Lectures/Resources/Dynamic+Lib-p.pdf</seealso></para></remarks>
	/// <seealso cref="T:Evdania.Kosim.View.KosimRunner"/>
	/// <seealso href="http://en.wikipedia.org/wiki/Windows_Application_Programming_Interface" target="_blank">Windows API</seealso>
	public class KosimSimulation
	{
		/// <summary>Custom library.</summary>
		/// <seealso href="https://de.wikipedia.org/wiki/Dynamic-link_library" target="_blank">https://de.wikipedia.org/wiki/Dynamic-link_library</seealso>
		public const string dll = "kosimptc.dll";
		/// <summary>Called once before the simulation.</summary>
		// Import Native DLL Methods

		[DllImport(dll, EntryPoint = "Init")]
		public static extern int Init();
		/// <summary>Called once at the end of the simulation.</summary>
		[DllImport(dll, EntryPoint = "Exit")]
		public static extern void Exit();	// once

		/// <summary>Enables cancelation of the simulation.</summary>
		/// <returns>Always zero.</returns>
		[DllImport(dll, EntryPoint = "Cancel", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int Cancel();	// causes the simulation to be canceled

		[DllImport(dll, EntryPoint = "AusgabeLfdAuchFZB", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern void AusgabeLfdAuchFZB();

		/// <summary>
		/// MarshalAs LPStr forces ANSI strings for these parameters, whatever CharSet.Auto would
		/// choose.
		/// </summary>
		[DllImport(dll, EntryPoint = "Prepare", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int Prepare(int sourceTypeSystemData, [MarshalAs(UnmanagedType.LPStr)] string strIniData, [MarshalAs(UnmanagedType.LPStr)] string strProjectFilename);

		/// <summary>
		/// Same as Prepare, with an extra ANSI path for the temporary binary file.
		/// </summary>
		[DllImport(dll, EntryPoint = "Prepare2", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int Prepare2(int sourceTypeSystemData, [MarshalAs(UnmanagedType.LPStr)] string strIniData, [MarshalAs(UnmanagedType.LPStr)] string strProjectFilename, [MarshalAs(UnmanagedType.LPStr)] string strTmpBinFile);

		/// <summary>
		/// Source type 0 passes a file name and 1 passes the XML content, as used in
		/// LngtBerechnung.
		/// </summary>
		[DllImport(dll, EntryPoint = "Read", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int Read(int sourceTypeSystemData, [MarshalAs(UnmanagedType.LPStr)] string strSystemData);
		[DllImport(dll, EntryPoint = "Simulation", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int Simulation();	// after Prepare and Read
		[DllImport(dll, EntryPoint = "Shutdown", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int Shutdown();	// after the simulation

		[DllImport(dll, EntryPoint = "Command", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int Command(int sourceTypeSystemData);
		
		/// <summary>Set the function getMessage into the library</summary>
		/// <param name="x">getMessage</param>
		/// <remarks><para>The library gets the function from C# and executes it from C++.
		/// Thereby the memory of the function has to be intialised once by
		/// <c><see cref="SetCallBackChar"/>((<see cref="CallBackSimChar"/>)Marshal.GetFunctionPointerForDelegate(<see cref="KosimForm.getMessage"/>));</c></para></remarks>
		[DllImport(dll, EntryPoint = "SetCallBackChar", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetCallBackChar(CallBackSimChar x);

		/// <summary>Set the function getProgressInt into the library</summary>
		/// <param name="x">getProgressInt</param>
		/// <remarks><para>The library gets the function from C# and executes it from C++.
		/// Thereby the memory of the function has to be intialised once by
		/// <c><see cref="SetCallBackInt"/>((<see cref="CallBackSimInt"/>)Marshal.GetFunctionPointerForDelegate(<see cref="KosimForm.getProgressInt"/>));</c></para></remarks>
		[DllImport(dll, EntryPoint = "SetCallBackInt", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetCallBackInt(CallBackSimInt x);

		/// <summary>Set the function getProgressDouble into the library</summary>
		/// <param name="x">getProgressDouble</param>
		/// <remarks><para>The library gets the function from C# and executes it from C++.
		/// Thereby the memory of the function has to be intialised once by
		/// <c><see cref="SetCallBackDouble"/>((<see cref="CallBackSimDouble"/>)Marshal.GetFunctionPointerForDelegate(<see cref="KosimForm.getProgressDouble"/>));</c></para></remarks>
		[DllImport(dll, EntryPoint = "SetCallBackDouble", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetCallBackDouble(CallBackSimDouble x);

		/// <summary>
		/// The flag is passed as a 32-bit int rather than a bool.
		/// </summary>
		[DllImport(dll, EntryPoint = "SetAusgabeOhneEinstau", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetAusgabeOhneEinstau(int b);

		/// <summary>
		/// The flag is passed as a 32-bit int rather than a bool.
		/// </summary>
		[DllImport(dll, EntryPoint = "SetAusgabeOhneJahreswerte", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetAusgabeOhneJahreswerte(int b);

		/// <summary>String-Representation des <see cref="T:System.Diagnostics.Trace"/> Vorganges <see cref="M:Evdania.Kosim.View.KosimRunner.prepare"/> bzw. <see cref="M:Evdania.Kosim.View.KosimRunner.simulation"/></summary>
		/// <seealso cref="T:Evdania.Kosim.View.KosimRunner">KosimRunner.prepare() and KosimRunner.simulation()</seealso>
		[DllImport(dll)]
		public static extern string ErrorStream();

		/// <summary>Represents a type for communication of flags, integers, doubles or strings to the library kosimptc.dll.</summary>
		/// <seealso cref="M:Evdania.Kosim.View.KosimSimulation.SetData(Evdania.Kosim.View.KosimSimulation.DataType,System.Object)"/>
		public enum DataType { DT_I2 = 1, DT_I4, DT_R4, DT_R8, DT_STR }

		/// <summary>Used to transport information between <c>C#</c> and library <c>kosimptc.dll</c>.</summary>
		/// <param name="t"><see cref="T:Evdania.Kosim.View.KosimSimulation.DataType"/></param>
		/// <param name="o">object the information that should be transported to the library</param>
		[DllImport(dll)]
		public static extern void SetData(DataType t, [MarshalAs(UnmanagedType.AsAny)] object o);

		[DllImport(dll, EntryPoint = "getHNA", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern double getHNA();	
		/// <summary>
		/// The managed name differs from the exported entry point. This method calls
		/// BerechneAbsetzwirkung.
		/// </summary>
		[DllImport(dll, EntryPoint = "BerechneAbsetzwirkung", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern double BerechneOberflaecheBeschickung(int iNorm, int idMwb);	
		/// <summary>
		/// Uses the same pointer-and-count output shape as Lngt.
		/// </summary>
		[DllImport(dll, EntryPoint = "A128Bemessung", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern double A128Bemessung(int iNorm, out IntPtr outArray, out int size);
		/// <summary>
		/// Uses the same pointer-and-count output shape as Lngt, with the required total volume
		/// passed in.
		/// </summary>
		[DllImport(dll, EntryPoint = "A128FiktivesZentralbecken", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern double A128FiktivesZentralbecken(int iNorm, out IntPtr outArray, out int size, double fGesamtvolumenErforderlich);
		/// <summary>
		/// Both load results come back through out parameters, and the return value is a separate
		/// int result.
		/// </summary>
		[DllImport(dll, EntryPoint = "NachweisA128FiktivesZentralbecken", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int NachweisA128FiktivesZentralbecken(out double entlastungsfrachtdouble,out double entlastungsfrachtAFS, double fGesamtvolumenErforderlich, double fGesamtvolumen, double dQkrit, int iNorm);

		/// <summary>
		/// Returns a native array as a pointer plus an element count. The caller owns the array and
		/// must free it with the COM task allocator, as LngtBerechnung does.
		/// </summary>
		[DllImport(dll, EntryPoint = "Lngt", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern double Lngt(out IntPtr outArray, out int size, int idExternObjekt);

		/// <summary>
		/// The bool parameter uses default P/Invoke marshalling, which passes a 4-byte Win32 BOOL.
		/// The native signature must expect that width.
		/// </summary>
		[DllImport(dll, EntryPoint = "BerechneFliesszeit", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int BerechneFliesszeit(out double fliesszeit, out double speicherkonstante, out double qvoll, out double hydraulischerDurchmesser, out int anzahlSpeicher, out int anzahlSpeicherReal, out int abv, out double fMaximaleLaenge, int deltaT_sek, int profilhoehe, int profilbreite, int profiltyp, double laenge, double betriebsrauheit, double sohlgefaelle, int transportmodus, bool FliesszeitBerechnen);
		/// <summary>
		/// The bool flags are marshalled as 4-byte Win32 BOOLs. The slope is returned through the
		/// out parameter, and the int is the call's own result.
		/// </summary>
		[DllImport(dll, EntryPoint = "BerechneSohlgefaelle", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int BerechneSohlgefaelle(out double sohlgefaelle, double laenge, double sohlhoeheAnfang, double sohlhoeheEnde, int transportmodus, bool fliesszeitBerechnen, bool sohlgefaelleBerechnen);

		// *****************************
		// Lizenzdatei: ändern und Erfolg prüfen
		[DllImport(dll, EntryPoint = "ChangeLicFile", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int ChangeLicFile();

		// Lizenzdatei geändert: setzen und testen
		[DllImport(dll, EntryPoint = "SetCheckLicChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetCheckLicChanged(int check);
		/// <summary>
		/// Counterpart to SetCheckLicChanged: it reads the check setting back.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetCheckLicChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetCheckLicChanged();
		/// <summary>
		/// Tests whether the license file has changed, using the check set above.
		/// </summary>
		[DllImport(dll, EntryPoint = "LicFileChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int LicFileChanged();

		// Systemdatum geändert: setzen und testen
		[DllImport(dll, EntryPoint = "SetCheckSysdateChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetCheckSysdateChanged(int check);
		/// <summary>
		/// Counterpart to SetCheckSysdateChanged: it reads the check setting back.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetCheckSysdateChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetCheckSysdateChanged();
		/// <summary>
		/// Tests whether the system date has changed, using the check set above.
		/// </summary>
		[DllImport(dll, EntryPoint = "SysdateChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SysdateChanged();

		// Prüfintervall: zehn Minuten
		[DllImport(dll, EntryPoint = "CheckInterval", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int CheckInterval([MarshalAs(UnmanagedType.LPStr)] string module);

		// Modul kurzfristig für 2h deaktivieren
		[DllImport(dll, EntryPoint = "DeactivateEntry", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int DeactivateEntry([MarshalAs(UnmanagedType.LPStr)] string module, [MarshalAs(UnmanagedType.LPStr)] string user);

		// Deaktivierungen aufheben
		[DllImport(dll, EntryPoint = "RemoveDeactivated", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int RemoveDeactivated([MarshalAs(UnmanagedType.LPStr)] string module);

		// Kunde aus Lizenzdatei
		[DllImport(dll, EntryPoint = "GetCustomer", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern string GetCustomer();

		// Fehlermeldung
		[DllImport(dll, EntryPoint = "GetErrorMessage")]
		public static extern string GetErrorMessage();

		// Wert eines Zielmoduls
		[DllImport(dll, EntryPoint = "GetTagValue")]
		public static extern string GetTagValue([MarshalAs(UnmanagedType.LPStr)] string module);

		// Zielmodule eines Quellenmoduls mit Werten getrennt durch TAB
		[DllImport(dll, EntryPoint = "GetEntriesOfModule")]
		public static extern string GetEntriesOfModule([MarshalAs(UnmanagedType.LPStr)] string module);

		// Nummer des Systems vom Aktivierungsschlüssel
		[DllImport(dll, EntryPoint = "PSK", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.LPStr)]
		public static extern string PSK(int check);

		// Lizenzdauer für ein Modul
		[DllImport(dll, EntryPoint = "NoOfDays", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int NoOfDays([MarshalAs(UnmanagedType.LPStr)] string module);

		// Restlaufzeit Lizenzdauer eines Moduls
		[DllImport(dll, EntryPoint = "RemainingDays", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int RemainingDays([MarshalAs(UnmanagedType.LPStr)] string module);

		// Neu einlesen der Lizenzdatei für Lizenzdauer
		[DllImport(dll, EntryPoint = "Refresh", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Refresh();

		// Aktivierungsschlüssel zur Lizenzdatei hinzufügen
		[DllImport(dll, EntryPoint = "ApplyActivationKey", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int ApplyActivationKey([MarshalAs(UnmanagedType.LPStr)] string key);

		// Anzeigen der gesamten Lizenzdatei
		[DllImport(dll, EntryPoint = "ShowLicViewer", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern void ShowLicViewer();

		// Anzahl der mit dieser Lizenz gleichzeitig nutzbaren Lizenzen
		[DllImport(dll, EntryPoint = "TotalLicences", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int TotalLicences([MarshalAs(UnmanagedType.LPStr)] string module);

		// Anzahl der mit dieser Lizenz noch gleichzeitig nutzbaren Lizenzen
		[DllImport(dll, EntryPoint = "RemainingLicences", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int RemainingLicences([MarshalAs(UnmanagedType.LPStr)] string module);

		// sichern der bereits als verbraucht gekennzeichneten Lizenzen
		[DllImport(dll, EntryPoint = "Validate", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int Validate([MarshalAs(UnmanagedType.LPStr)] string module);

		// Aufruf von Validate, falls tagValue == JA
		[DllImport(dll, EntryPoint = "ValidateEx", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int ValidateEx([MarshalAs(UnmanagedType.LPStr)] string module, [MarshalAs(UnmanagedType.LPStr)] string tagValue);

		// Rückgabe 1, falls Wert = JA, sonst 0
		[DllImport(dll, EntryPoint = "ValidatesYes", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int ValidatesYes([MarshalAs(UnmanagedType.LPStr)] string module);

		// Haupt Lizenzdatei setzen
		[DllImport(dll, EntryPoint = "SetLicFile", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetLicFile([MarshalAs(UnmanagedType.LPStr)] string file);
	}
}
