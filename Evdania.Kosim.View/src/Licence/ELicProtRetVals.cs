namespace Evdania.Kosim.View.Licence
{
    // Enthält alle möglichen Rückgabecodes.
    public enum ELicProtRetVals
    {
        /// <summary>
        /// Members are sorted by name, not by value, and each value must stay as listed because the
        /// codes are compared as returned. Although many values are powers of two, others such as
        /// 257, 258, 129 and 4097 are not, so these codes are not bit flags and must not be
        /// combined or tested with masks.
        /// </summary>
        lpDemoLicenceExpired = 17, // Gültigkeitszeitraum der Demolizenz abgelaufen.
        lpDoNotContinue = 4,       // Schlüssel nicht lesbar oder Aufruf aus einer nicht-registrierten Datei.
        lpEntryNotFound = 4098,    // Angefragtes Objekt nicht vorhanden.
        lpInsufficientLicence = 4102, // Lizenz für die aufgerufene Funktion nicht ausreichend. Im Text sind die gültigen Module angegeben.
        lpInvalidInstCode = 1024,  // Ungültiger Installationscode.
        lpInvalidLicence = 512,    // Ungültiger Lizenzschlüssel.
        lpInvalidLicFile = 2048,   // Ungültige Lizenzdatei.
        lpInvalidParameter = 4101, // Ungültiger Parameter.
        lpInvalidType = 4099,      // Ungültiger Typ.
        lpKeyAlreadyUsed = 257,    // Lizenz bereits für anderen Computer freigeschaltet.
        lpKeyNotReadable = 258,    // Lizenzschlüssel nicht lesbar.
        lpLicenceDemoMode = 1,     // Lizenzdatei im Demo-Betrieb.
        lpLicenceExpired = 16,     // Gültigkeitszeitraum der Lizenz abgelaufen.
        /// <summary>
        /// Zero is also default(ELicProtRetVals), so an uninitialized result field reads as a
        /// passed licence test.
        /// </summary>
        lpLicencePassed = 0,       // Lizenzdatei-Test erfolgreich bestanden.
        lpLicFileNotRegistered = 2,// Lizenz ok, aber Aufruf aus einer nicht-registrierten Datei.
        /// <summary>
        /// 16382, 16383 and 16384 sit next to each other; keep them distinct when adding codes in
        /// this range.
        /// </summary>
        lpLicTampered = 16383,     // Lizenz wurde manipuliert.
        lpModuleExists = 4100,     // Gleiche Option bereits vorhanden.
        lpModuleIsNo = 3,          // Option nicht von der Lizenz umfasst.
        lpModuleNotFound = 256,    // Option nicht gefunden.
        lpNoItem = 4097,           // Nicht gesetzt.
        lpNoLicFileAccess = 128,    // Kein Zugriff auf den Lizenzspeicher (Datei).
        lpNoRegistryAccess = 129,  // Kein Zugriff auf den Lizenzspeicher (Registry).
        lpNotImplemented = 8194,   // Funktion im DLL nicht vorhanden.
        lpNoUser = 4096,           // Kein Eintrag E-Mail-Adresse oder Firmenname hinterlegt.
        lpSysdateChanged = 16382,  // Systemdatum manipuliert.
        lpTooManyModuleUser = 32,  // Maximalzahl möglicher Zugriffe erreicht.
        lpUnhandledError = 16384,  // Unbekannter Fehler.
        lpUnknownLanguage = 8193,  // Parameter Aufrufsprache wurde nicht an LicProtMain übergeben.
        lpUnsupportedVersion = 8192, // Nicht unterstützte Schnittstellen-Versionsnummer für zu prüfende Datei.
        lpUserCancel = 5000,       // Benutzerabbruch.
        lpUserIsDeactivated = 64,  // Zugriff durch den Benutzer gesperrt.
        lpWebserviceError = 3001   // DongleService-Webservice kann nicht aufgerufen werden
    }
}
