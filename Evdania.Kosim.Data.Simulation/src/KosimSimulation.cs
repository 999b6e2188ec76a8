/*
 * Declares the managed entry points into the native kosimptc.dll library through P/Invoke:
 * simulation lifecycle calls, output switches, callback registration, data transfer, hydraulic and
 * design calculations, and licence queries. Every member is a static extern method, so each call
 * goes straight to the one loaded copy of the library, and any state kept between calls lives
 * there, not in this class. String parameters marked LPStr are sent as null-terminated ANSI
 * strings. Out parameters let the native side return several numbers, or a buffer pointer with its
 * length, in a single call.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;


#endregion

namespace Evdania.Kosim.Data.Simulation
{
    /// <summary>
    /// Dllimports into kosimptc.dll
    /// Methods derived from kosimptc.h
    /// Structure derived from defHeader.h (in kosimporttxt.dll) 
    /// </summary>
    public class KosimSimulation
    {
        /// <summary>
        /// Shared library name for every DllImport below; the runtime resolves it through its
        /// normal native library search, so changing this one constant redirects all entry points
        /// at once.
        /// </summary>
        public const string dll = "kosimptc.dll";

        /// <summary>
        /// Init, Exit, ErrorStream, SetData, GetErrorMessage, GetTagValue and GetEntriesOfModule
        /// give no CallingConvention, so they use the platform default instead of the explicit
        /// Cdecl of the other imports; a new import copied from one group keeps that group's
        /// convention.
        /// </summary>
        [DllImport(dll, EntryPoint = "Init")]
        public static extern int Init();

        [DllImport(dll, EntryPoint = "Exit")]
        public static extern void Exit();

        /// <summary>
        /// The int comes back exactly as the export returns it; no wrapper here turns a status code
        /// into an exception, so callers must test it themselves.
        /// </summary>
        [DllImport(dll, EntryPoint = "Cancel", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Cancel();

        [DllImport(dll, EntryPoint = "AusgabeLfdAuchFZB", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AusgabeLfdAuchFZB();

        /// <summary>
        /// Both string arguments are forced to LPStr, which overrides CharSet.Auto for them, so
        /// they reach the library as 8-bit null-terminated strings; a null managed string arrives
        /// as a null pointer.
        /// </summary>
        [DllImport(dll, EntryPoint = "Prepare", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Prepare(int sourceTypeSystemData, [MarshalAs(UnmanagedType.LPStr)] string strIniData, [MarshalAs(UnmanagedType.LPStr)] string strProjectFilename);

        /// <summary>
        /// Same marshaling as Prepare, with one more path string, strTmpBinFile, passed last in the
        /// same ANSI form.
        /// </summary>
        [DllImport(dll, EntryPoint = "Prepare2", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Prepare2(int sourceTypeSystemData, [MarshalAs(UnmanagedType.LPStr)] string strIniData, [MarshalAs(UnmanagedType.LPStr)] string strProjectFilename, [MarshalAs(UnmanagedType.LPStr)] string strTmpBinFile);

        /// <summary>
        /// The path or data string goes out as ANSI; the int status is returned unchecked, as with
        /// Prepare.
        /// </summary>
        [DllImport(dll, EntryPoint = "Read", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Read(int sourceTypeSystemData, [MarshalAs(UnmanagedType.LPStr)] string strSystemData);

        [DllImport(dll, EntryPoint = "Simulation", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Simulation();

        [DllImport(dll, EntryPoint = "Shutdown", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Shutdown();

        /// <summary>
        /// The single int argument is passed by value with no conversion; its meaning is set by the
        /// library.
        /// </summary>
        [DllImport(dll, EntryPoint = "Command", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Command(int sourceTypeSystemData);

        /// <summary>
        /// When a delegate is passed, it is turned into a native function pointer; the caller must
        /// keep a managed reference to it for as long as the library may call it, because the
        /// garbage collector does not track the native copy.
        /// </summary>
        [DllImport(dll, EntryPoint = "SetCallBackChar", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCallBackChar(CallBackSimChar x);

        /// <summary>
        /// Same registration and delegate lifetime rule as SetCallBackChar.
        /// </summary>
        [DllImport(dll, EntryPoint = "SetCallBackInt", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCallBackInt(CallBackSimInt x);

        /// <summary>
        /// Same registration and delegate lifetime rule as SetCallBackChar.
        /// </summary>
        [DllImport(dll, EntryPoint = "SetCallBackDouble", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCallBackDouble(CallBackSimDouble x);

        /// <summary>
        /// The switch is an int, not a bool, so callers pass 0 or another value directly and no
        /// managed conversion takes place.
        /// </summary>
        [DllImport(dll, EntryPoint = "SetAusgabeOhneEinstau", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetAusgabeOhneEinstau(int b);

        [DllImport(dll, EntryPoint = "SetAusgabeOhneJahreswerte", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetAusgabeOhneJahreswerte(int b);

        [DllImport(dll, EntryPoint = "ErrorStream")]
        public static extern string ErrorStream();


        /// <summary>
        /// Tags the kind of value handed to SetData; the tag travels as the enum's underlying int,
        /// so its numbers must stay in step with what the library expects.
        /// </summary>
        public enum DataType
        {
            /// <summary>
            /// Numbering starts at 1, so the implicit members follow as DT_I4 = 2, DT_R4 = 3, DT_R8
            /// = 4 and DT_STR = 5; inserting a member here would shift every later value.
            /// </summary>
            DT_I2 = 1,
            DT_I4,
            DT_R4,
            DT_R8,
            DT_STR
        };

        /// <summary>
        /// AsAny lets the marshaler pick the native form from the object's runtime type, so a
        /// string, a blittable array or a formatted class can be passed; only the DataType tag
        /// tells the library how to read the memory.
        /// </summary>
        [DllImport(dll, EntryPoint = "SetData")]
        public static extern void SetData(DataType t, [MarshalAs(UnmanagedType.AsAny)] object o);

        [DllImport(dll, EntryPoint = "getHNA", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern double getHNA();

        /// <summary>
        /// The managed name differs from the export: calling BerechneOberflaecheBeschickung invokes
        /// the BerechneAbsetzwirkung entry point, so search for the export name when tracing into
        /// the library.
        /// </summary>
        [DllImport(dll, EntryPoint = "BerechneAbsetzwirkung", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern double BerechneOberflaecheBeschickung(int iNorm, int idMwb);

        /// <summary>
        /// outArray receives a native pointer and size a length for it; the caller copies the data
        /// into managed memory, for example with Marshal.Copy, while the double result is returned
        /// separately.
        /// </summary>
        [DllImport(dll, EntryPoint = "A128Bemessung", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern double A128Bemessung(int iNorm, out IntPtr outArray, out Int32 size);

        /// <summary>
        /// Returns its buffer the same way as A128Bemessung, with the required total volume passed
        /// as the last argument.
        /// </summary>
        [DllImport(dll, EntryPoint = "A128FiktivesZentralbecken", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern double A128FiktivesZentralbecken(int iNorm, out IntPtr outArray, out Int32 size, double fGesamtvolumenErforderlich);

        /// <summary>
        /// Two results come back through the out doubles, while the int is a status; only argument
        /// position links these to the export, so the order must match it exactly.
        /// </summary>
        [DllImport(dll, EntryPoint = "NachweisA128FiktivesZentralbecken", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NachweisA128FiktivesZentralbecken(out double entlastungsfrachtdouble, out double entlastungsfrachtAFS, double fGesamtvolumenErforderlich, double fGesamtvolumen, double dQkrit, int iNorm);

        /// <summary>
        /// idExternObjekt is the input; the array comes back through outArray and size as in
        /// A128Bemessung.
        /// </summary>
        [DllImport(dll, EntryPoint = "Lngt", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern double Lngt(out IntPtr outArray, out Int32 size, Int32 idExternObjekt);

        /// <summary>
        /// Eight out values come before nine inputs; the final bool is marshalled by default as a
        /// 4-byte Win32 BOOL, so the export must take an int-sized flag in that position.
        /// </summary>
        [DllImport(dll, EntryPoint = "BerechneFliesszeit", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int BerechneFliesszeit(out double fliesszeit, out double speicherkonstante, out double qvoll, out double hydraulischerDurchmesser, out Int32 anzahlSpeicher, out Int32 anzahlSpeicherReal, out Int32 abv, out double fMaximaleLaenge, Int32 deltaT_sek, Int32 profilhoehe, Int32 profilbreite, Int32 profiltyp, double laenge, double betriebsrauheit, double sohlgefaelle, Int32 transportmodus, bool FliesszeitBerechnen);

        /// <summary>
        /// Both trailing bools use the same default 4-byte BOOL marshaling as in
        /// BerechneFliesszeit.
        /// </summary>
        [DllImport(dll, EntryPoint = "BerechneSohlgefaelle", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int BerechneSohlgefaelle(out double sohlgefaelle, double laenge, double sohlhoeheAnfang, double sohlhoeheEnde, int transportmodus, bool fliesszeitBerechnen, bool sohlgefaelleBerechnen);

        // Berechnungsmanager Licence

        [DllImport(dll, EntryPoint = "ChangeLicFile", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ChangeLicFile();

        /// <summary>
        /// Pairs with GetCheckLicChanged; the int is passed through as given.
        /// </summary>
        [DllImport(dll, EntryPoint = "SetCheckLicChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCheckLicChanged(int check);

        [DllImport(dll, EntryPoint = "GetCheckLicChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCheckLicChanged();

        [DllImport(dll, EntryPoint = "LicFileChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LicFileChanged();

        /// <summary>
        /// Pairs with GetCheckSysdateChanged in the same way as the licence-change flag pair above.
        /// </summary>
        [DllImport(dll, EntryPoint = "SetCheckSysdateChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCheckSysdateChanged(int check);

        [DllImport(dll, EntryPoint = "GetCheckSysdateChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCheckSysdateChanged();

        [DllImport(dll, EntryPoint = "SysdateChanged", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SysdateChanged();

        /// <summary>
        /// The module name goes out as an ANSI string; the same convention holds for every module
        /// parameter in the licence calls below.
        /// </summary>
        [DllImport(dll, EntryPoint = "CheckInterval", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CheckInterval([MarshalAs(UnmanagedType.LPStr)] string module);

        /// <summary>
        /// Both strings are passed as separate LPStr arguments, in the order module then user.
        /// </summary>
        [DllImport(dll, EntryPoint = "DeactivateEntry", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DeactivateEntry([MarshalAs(UnmanagedType.LPStr)] string module, [MarshalAs(UnmanagedType.LPStr)] string user);

        [DllImport(dll, EntryPoint = "RemoveDeactivated", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RemoveDeactivated([MarshalAs(UnmanagedType.LPStr)] string module);

        [DllImport(dll, EntryPoint = "GetCustomer", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern string GetCustomer();

        [DllImport(dll, EntryPoint = "GetErrorMessage")]
        public static extern string GetErrorMessage();

        [DllImport(dll, EntryPoint = "GetTagValue")]
        public static extern string GetTagValue([MarshalAs(UnmanagedType.LPStr)] string module);

        [DllImport(dll, EntryPoint = "GetEntriesOfModule")]
        public static extern string GetEntriesOfModule([MarshalAs(UnmanagedType.LPStr)] string module);

        /// <summary>
        /// The returned char pointer is marshalled into a managed string; the LPStr on the return
        /// overrides CharSet.Auto, so it is read as ANSI.
        /// </summary>
        [DllImport(dll, EntryPoint = "PSK", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.LPStr)]
        public static extern string PSK(int check);

        [DllImport(dll, EntryPoint = "NoOfDays", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NoOfDays([MarshalAs(UnmanagedType.LPStr)] string module);

        [DllImport(dll, EntryPoint = "RemainingDays", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RemainingDays([MarshalAs(UnmanagedType.LPStr)] string module);

        /// <summary>
        /// Declares Cdecl but no CharSet; with no string parameters, this makes no difference to
        /// the call.
        /// </summary>
        [DllImport(dll, EntryPoint = "Refresh", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Refresh();

        /// <summary>
        /// The key reaches the library as an ANSI string, and the int result is returned unchecked.
        /// </summary>
        [DllImport(dll, EntryPoint = "ApplyActivationKey", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ApplyActivationKey([MarshalAs(UnmanagedType.LPStr)] string key);

        [DllImport(dll, EntryPoint = "ShowLicViewer", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ShowLicViewer();

        [DllImport(dll, EntryPoint = "TotalLicences", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int TotalLicences([MarshalAs(UnmanagedType.LPStr)] string module);

        [DllImport(dll, EntryPoint = "RemainingLicences", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RemainingLicences([MarshalAs(UnmanagedType.LPStr)] string module);

        [DllImport(dll, EntryPoint = "Validate", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Validate([MarshalAs(UnmanagedType.LPStr)] string module);

        /// <summary>
        /// Both module and tagValue are sent as ANSI strings, module first.
        /// </summary>
        [DllImport(dll, EntryPoint = "ValidateEx", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ValidateEx([MarshalAs(UnmanagedType.LPStr)] string module, [MarshalAs(UnmanagedType.LPStr)] string tagValue);

        [DllImport(dll, EntryPoint = "ValidatesYes", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ValidatesYes([MarshalAs(UnmanagedType.LPStr)] string module);

        /// <summary>
        /// The file path is marshalled like the other LPStr arguments; the int result is not
        /// checked here.
        /// </summary>
        [DllImport(dll, EntryPoint = "SetLicFile", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetLicFile([MarshalAs(UnmanagedType.LPStr)] string file);

    }
}
