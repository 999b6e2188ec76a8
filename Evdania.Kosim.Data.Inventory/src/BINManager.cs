/*
 * Reads and writes the binary project file (extension kdtb) that holds the whole inventory DataSet
 * of an InventoryManager. The file starts with a header of seven 32-bit integers: a program type,
 * four version parts, and the end offsets of two leading blocks. The system records and then the
 * screen records follow, each block ending at its stored offset. After them comes a stream of
 * objects, each introduced by a 32-bit type tag. Write first puts down the header with zero
 * offsets and later patches the real offsets through the BlockSystemEnde and BlockSystemScreenEnde
 * setters. Read parses the header and runs version checks that may ask the user questions and
 * rename older result files, then loads both blocks and hands every tagged object to the Read
 * method of its type.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;

using Evdania.IO;
using Evdania.Kosim.Data.Tools;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Keeps the header values and version checks per instance, but writes through a static writer,
    /// so all instances share the single writer opened by the most recent Write call.
    /// </summary>
    class BINManager:FormatManager
    {
        /// <summary>
        /// Assigned only while Write runs and set back to null when it ends; the two block-end
        /// setters write through it, so they can only be assigned during a Write call.
        /// </summary>
        static BINWriter binwr;

        #region Konstanten

        /// <summary>
        /// Byte offsets of the header fields. Each field is one Int32, matching the 4-byte
        /// ReadInt32 calls in ReadHeader, so the header spans 28 bytes and the system block starts
        /// at byte 28.
        /// </summary>
        const int posTypProgramm = 0;
        const int posVersionMajor = 4;
        const int posVersionMinor = 8;
        const int posVersionRevision = 12;
        const int posVersionBuild = 16;
        /// <summary>
        /// Only these two offsets are used for seeking; the other fields are written in sequence by
        /// WriteHeader.
        /// </summary>
        const int posBlockSystemEnde = 20;
        const int posBlockSystemScreenEnde = 24;

        #endregion

        #region private Member

        /// <summary>
        /// Header values from the most recent ReadHeader or WriteHeader call.
        /// </summary>
        int typProgramm;
        int versionMajor;
        int versionMinor;
        int versionRevision;
        int versionBuild;
        /// <summary>
        /// Absolute stream positions where the system block and the screen block end; ReadSystem
        /// and ReadSystemScreen loop until the reader reaches them.
        /// </summary>
        int blockSystemEnde;
        int blockSystemScreenEnde;
        /// <summary>
        /// Built in ReadHeader from all four stored parts, so its Build holds the stored revision
        /// and its Revision holds the stored build value.
        /// </summary>
        Version versionFile;
        /// <summary>
        /// Built from three parts, so its Build holds VERSION_REVISION and its Revision is
        /// undefined (-1); VERSION_BUILD takes part in no comparison here.
        /// </summary>
        Version versionProgram = new Version(
            InventoryManager.VERSION_MAJOR,
            InventoryManager.VERSION_MINOR,
            InventoryManager.VERSION_REVISION);

        #endregion

        #region public Properties

        /// <summary>
        /// Block-Ende der Kosim-Daten
        /// </summary>
        public int BlockSystemEnde
        {
            get { return blockSystemEnde; }
            set 
            { 
                // Keeps the field and the file in step: the value is stored and then written at
                // byte 20 of the header, which leaves the writer at byte 24 until WriteSystem
                // seeks back to the block end.
                blockSystemEnde = value;
                binwr.BaseStream.Seek(posBlockSystemEnde, SeekOrigin.Begin);
                binwr.Write(blockSystemEnde);
            }
        }

        /// <summary>
        /// Block-Ende der Bildschirm-Daten
        /// </summary>
        public int BlockSystemScreenEnde
        {
            get { return blockSystemScreenEnde; }
            set 
            { 
                // Same patching as BlockSystemEnde, but at byte 24; afterwards the writer stands
                // at byte 28 until WriteSystemScreen seeks back.
                blockSystemScreenEnde = value;
                binwr.BaseStream.Seek(posBlockSystemScreenEnde, SeekOrigin.Begin);
                binwr.Write(blockSystemScreenEnde);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Sets the extension to kdtb before CreateExtension runs, and keeps the manager whose
        /// DataSet Read fills and Write saves.
        /// </summary>
        internal BINManager(ref InventoryManager manager)
        {
            @extension = "kdtb";
            this.manager = manager;
            this.CreateExtension();

        }

        #endregion

        #region Methods

        /// <summary>
        /// Hands the newer-version test to FileChecks, passing the manager's resource object, the
        /// resource key for the dialog caption and the file path. A false result makes Read stop
        /// before any object is loaded.
        /// </summary>
        bool CheckOnNewerVersion()
        {
            return FileChecks.CreatedByCompatibleVersion(
                versionFile,
                versionProgram,
                manager.rm,
                "LesenProjektdatei",
                fiFile.FullName);
        }

        bool CheckOnOlderVersion(ref bool bSaveRequired)
        {
            
            Version v = new Version(versionFile.Major, versionFile.Minor, versionFile.Build);
            Version p = new Version(versionProgram.Major, versionProgram.Minor, versionProgram.Build);

            if (v < p) // Datei wurde mit einer aelteren Programm-Version erstellt
            {
                // Yes sets bSaveRequired to true and lets reading go on; No makes Read abort. When
                // the file is not older, bSaveRequired keeps the value the caller passed in.
                if (MessageBox.Show(
                    String.Format(KosimObjektX.AelteresDateiformat, fiFile.FullName, versionFile.Major, versionFile.Minor), 
                    KosimObjektX.LesenProjektdatei, 
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    bSaveRequired = true;
                    return true;
                }
                else // der Anwender will das Projekt nicht konvertieren
                {
                    return false;
                }
            }
            else
                return true;
        }

        void BackupOlderVersion()
        {
            if (versionFile < versionProgram) // Datei wurde mit einer aelteren Programmversion erstellt, alte Ergebnisdateien
                                              // werden umbenannt
            {
                // Path.ChangeExtension replaces only the last extension, so a.kdtb gives a.klsb in
                // the same folder as the project file.
                String ElementarberechnungBackupFile = Path.ChangeExtension(fiFile.FullName, "klsb");

                if (File.Exists(ElementarberechnungBackupFile))
                {
                    // Each existing result file is moved to a new name built with the bak suffix.
                    // A failed move is only logged, so reading goes on and the old file stays
                    // where it was.
                    String neuerDateinamen = FileTools.FindNewFilename(ElementarberechnungBackupFile, "bak");

                    try
                    {
                        File.Move(ElementarberechnungBackupFile, neuerDateinamen);
                        Logger.Log.Message("Alte Ergebnisdatei von " + ElementarberechnungBackupFile + " zu " + 
                            neuerDateinamen + " umbenannt.");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Message("Fehler beim umbenennen der alten Ergebnisdatei von " + 
                            ElementarberechnungBackupFile + " zu " + neuerDateinamen + Environment.NewLine + ex.Message);
                    }
                }

                // Second result file: same base name with extension kdbf, handled like the klsb
                // file above.
                String IseldaBackupFile = Path.ChangeExtension(fiFile.FullName, "kdbf");

                if (File.Exists(IseldaBackupFile))
                {
                    String neuerDateinamen = FileTools.FindNewFilename(IseldaBackupFile, "bak");

                    try
                    {
                        File.Move(IseldaBackupFile, neuerDateinamen);
                        Logger.Log.Message("Alte Ergebnisdatei von " + IseldaBackupFile + " zu " 
                            + neuerDateinamen + " umbenannt.");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Message("Fehler beim umbenennen der alten Ergebnisdatei von " + IseldaBackupFile + 
                            " zu " + neuerDateinamen + Environment.NewLine + ex.Message);
                    }
                }

                // String.Replace removes every occurrence of .kdtb in the full path, not only the
                // extension, before the suffix is appended; for example, a.kdtb gives a_FZB.klsb.
                String FischzuegeBackupFile = fiFile.FullName.Replace(".kdtb", "") + "_FZB.klsb";

                if (File.Exists(FischzuegeBackupFile))
                {
                    String neuerDateinamen = FileTools.FindNewFilename(FischzuegeBackupFile, "bak");

                    try
                    {
                        File.Move(FischzuegeBackupFile, neuerDateinamen);
                        Logger.Log.Message("Alte Ergebnisdatei von " + FischzuegeBackupFile + " zu " + neuerDateinamen + " umbenannt.");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Message("Fehler beim umbenennen der alten Ergebnisdatei von " +
                            FischzuegeBackupFile + " zu " + neuerDateinamen + Environment.NewLine + ex.Message);
                    }
                }


                // backupName is used only in the prompt text; the copy itself is left to
                // FileTools.BackupFile with the same bak suffix.
                String backupName = FileTools.FindNewFilename( fiFile.FullName, "bak");

                if (MessageBox.Show(
                    String.Format(KosimObjektX.BackupProjektdatei, fiFile.Name, backupName),
                    KosimObjektX.LesenProjektdatei,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Collects the output of BackupFile so a failed backup can be shown to the
                    // user. Neither declining the prompt nor a failed backup stops Read.
                    DumpOutputInString dois = new DumpOutputInString();
                    if (!FileTools.BackupFile(fiFile.FullName, "bak", false, dois))
                    {
                        MessageBox.Show(dois.ToString(),
                            KosimObjektX.LesenProjektdatei, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Fills manager.dsKosimInventory from the file. Returns false when a version check or the
        /// user aborts, and true otherwise, even when an object fails to read part way, because
        /// that error is only shown in a message box. With bMerge, files that are older in
        /// major.minor are refused.
        /// </summary>
        internal bool Read(ref bool bSaveRequired, bool bMerge=false)
        {
            // Code page 1252 is also used by Write, so strings stored in the file are decoded with
            // the same mapping they were written with.
            Encoding encAnsi = Encoding.GetEncoding(1252);
            BinaryReader binr = new BinaryReader(new FileStream(fiFile.FullName, FileMode.Open, FileAccess.Read), encAnsi);
            KosimObjekt.Objekttyp objTyp = KosimObjekt.Objekttyp.NICHT_DEFINIERT;
            int objektAnz = 0;

            // DataTable.BeginLoadData(), because table.Rows.Add is very slow
            // https://msdn.microsoft.com/de-de/library/y9dhxdha.aspx
            foreach (DataTable t in manager.dsKosimInventory.Tables)
            {
                t.BeginLoadData();
            }

            // Every early return below has to undo BeginLoadData and close the reader itself;
            // otherwise the tables stay in load mode and the file stays open.
            if(!ReadHeader(ref binr))
            {
                foreach (DataTable t in manager.dsKosimInventory.Tables) t.EndLoadData();
                binr.Close();
                return false;
            }

            // A file refused here leaves the tables unchanged, because no object has been read
            // yet.
            if (!CheckOnNewerVersion())
            {
                foreach (DataTable t in manager.dsKosimInventory.Tables) t.EndLoadData();
                binr.Close();
                return false;
            }

            // Merging compares only Major and Minor: file 5.1.x into program 5.2 is refused, while
            // 5.2.3 into 5.2.4 passes here and goes on to the conversion prompt.
            if(bMerge)
            {
                if(new Version(versionFile.Major,versionFile.Minor)<new Version(versionProgram.Major,versionProgram.Minor))
                {
                    MessageBox.Show(Properties.Resources.KeinImportAlterVersionen + Environment.NewLine + Environment.NewLine +
                        Properties.Resources.KonvertVorOeffnen, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    foreach (DataTable t in manager.dsKosimInventory.Tables) t.EndLoadData();
                    binr.Close();
                    return false;
                }
            }


            // Runs after the merge test, so a refused merge never shows the conversion prompt.
            // Only after the user accepts does Read go on to rename older files.
            if (!CheckOnOlderVersion(ref bSaveRequired))
            {
                foreach (DataTable t in manager.dsKosimInventory.Tables) t.EndLoadData();
                binr.Close();
                return false;
            }

            // Reached only once every check has passed, so result files are renamed only for a
            // file that will actually be loaded.
            BackupOlderVersion(); // Sichert alte Ergebnis-Dateien und die Projektdatei

            objTyp = KosimObjekt.Objekttyp.NICHT_DEFINIERT;

            #region EnforceConstraints = false

            /* enable to prevent validation errors, 
             * however this might be a performance loss */
            manager.dsKosimInventory.EnforceConstraints = false;

            #endregion
            // KEINE Rueckwaertskompatiblitaet des Datenformats, da mehre Struktur-Aenderungen vorgenommen wurden
            


            #region Read KosimSystem and -Screens

            ReadSystem(ref binr);
            // Must follow ReadSystem, because screen records are read from where the system block
            // ended up to BlockSystemScreenEnde; after this the reader stands at the first object
            // tag.
            ReadSystemScreen(ref binr);

            #endregion

            #region Read Objects

            // The file stores no object count, so the stream length alone ends the loop below.
            objektAnz = 0;
            try
            {
                while (binr.BaseStream.Position < binr.BaseStream.Length)
                {
                    // Each object starts with a 32-bit type tag, and the Read method of the
                    // matching type consumes the rest of its record; reading too much or too
                    // little in any of them shifts every later tag.
                    objTyp = (KosimObjekt.Objekttyp)(binr.ReadInt32());

                    objektAnz++;
                    switch (objTyp)
                    {
                        case KosimObjekt.Objekttyp.STOFFGROESSEN: // 81
                            Stoffgroessen.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT: // 82
                            // This and several other types also receive versionFile or
                            // versionMinor from the header; the remaining types get only the
                            // manager and the reader.
                            ParametersatzAbflussBefestigt.Read(ref manager, ref binr, versionFile);
                            break;
                        case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT: // 83
                            ParametersatzAbflussUnbefestigt.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSNATUERLICH: // 84
                            ParametersatzAbflussNatuerlich.Read(ref manager, ref binr, versionMinor);
                            break;
                        case KosimObjekt.Objekttyp.PARAMETERSATZTWABFLUSSSPENDE: // 85
                            ParametersatzTWAbflussspende.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.EINLEITSTELLE: // 101
                            Einleitstelle.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.EINZELEINLEITER: // 102
                            Einzeleinleiter.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.FIRMENDATEN: // 120
                            Firmendaten.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.FLAECHE: // 121
                            Flaeche.Read(ref manager, ref binr, versionMinor);
                            break;
                        case KosimObjekt.Objekttyp.GEBIET: // 122
                            Gebiet.Read(ref manager, ref binr, versionMinor);
                            break;
                        case KosimObjekt.Objekttyp.AUSSENGEBIET:
                            Aussengebiet.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.AUSSENGEBIETBASISABFLUSS:
                            AussengebietBasisabfluss.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.AUSSENGEBIETTEILFLAECHE:
                            AussengebietTeilflaeche.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.KENNLINIE: // 131
                            Kennlinie.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.BAUWERKSTEUERUNG: // 137
                            BauwerkSteuerung.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.BAUWERKSTEUERUNGMATRIX: // 138
                            BauwerkSteuerungMatrix.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.KLAERANLAGE: // 141
                            Klaeranlage.Read(ref manager, ref binr, versionMinor);
                            break;
                        case KosimObjekt.Objekttyp.BELEBUNGSBECKEN: // 142
                            Belebungsbecken.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.DENITRIFIKATION: // 143
                            Denitrifikation.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.NITRIFIKATION: // 144
                            Nitrifikation.Read(ref manager, ref binr, versionFile);
                            break;
                        case KosimObjekt.Objekttyp.PHOSPHORFAELLUNG: // 145
                            Phosphorfaellung.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.VORKLAERBECKEN: // 146
                            Vorklaerbecken.Read(ref manager, ref binr, versionFile);
                            break;
                        case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN: // 151
                            Regenrueckhaltebecken.Read(ref manager, ref binr, versionMinor);
                            break;
                        case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG: // 152
                            Regenwasserbehandlung.Read(ref manager, ref binr, versionFile);
                            break;
                        case KosimObjekt.Objekttyp.REGENWASSERNUTZUNG: // 153
                            Regenwassernutzung.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.REGENSCHREIBER: // 162
                            Regenschreiber.Read(ref manager, ref binr, versionMinor);
                            break;
                        case KosimObjekt.Objekttyp.RECHENLAUFDATEN: // 170
                            Rechenlaufdaten.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.PROJEKTDATEN: // 171
                            Projektdaten.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.SIMULATIONSGRUNDDATEN: // 175
                            Simulationsgrunddaten.Read(ref manager, ref binr, versionFile);
                            break;
                        case KosimObjekt.Objekttyp.GENERIERUNGGEBIETSDATEN: // 190
                            GenerierungGebietsdaten.Read(ref manager, ref binr, versionFile);
                            break;
                        case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK: // 200
                            // Unlike the other types, Mischwasserbauwerk takes the manager and the
                            // reader by value, so it cannot replace the caller's references.
                            Mischwasserbauwerk.Read(manager, binr, versionFile);
                            break;
                        case KosimObjekt.Objekttyp.MULDE: // 201
                            Mulde.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.RIGOLE: // 202
                            Rigole.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.PGANGLINIE: // 210
                            PGanglinie.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.PERIODE: // 211
                            Periode.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.PUMPE: //213
                            Pumpe.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.LEISTUNGSSTUFE: // 214
                            Leistungsstufe.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.SCHALTSTUFE: // 215
                            Schaltstufe.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.SCHACHT: // 217
                            Schacht.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.KNOTEN: // 218
                            Knoten.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.STOFFPARAMETERSONDERBAUWERK: // 222
                            StoffparameterSBW.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.STOFFRW: // 223
                            StoffRW.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.STOFFTW: // 224
                            StoffTW.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.TRANSPORT: // 231
                            Transport.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.TRANSPORTELEMENT: // 232
                            Transportelement.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.TRANSPORTELEMENTGERINNE: // 233
                            TransportelementGerinne.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.TRANSPORTELEMENTKENNLINIE: // 234
                            TransportelementKennlinie.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.VERDUNSTUNG: // 235
                            Verdunstung.Read(ref manager, ref binr, versionFile);
                            break;
                        case KosimObjekt.Objekttyp.VERZWEIGUNG: // 240
                            Verzweigung.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.ZEITREIHE: // 251
                            Zeitreihe.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.COMMENT: // 280
                            Comment.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.LAYER: //281
                            Layer.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.A117: //300
                            A117.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.A117_PARAMETER: //301
                            A117Parameter.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.A128: //310
                            A128.Read(ref manager, ref binr, versionFile);
                            break;
                        case KosimObjekt.Objekttyp.A128_PARAMETER: //311
                            A128Parameter.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.OPTIMIERUNG_SET: //351
                            OptimierungSet.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.OPTIMIERUNG_KRITERIUM: //352
                            OptimierungKriterium.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.OPTIMIERUNG_PARAMETER:
                            OptimierungParameter.Read(ref manager, ref binr);
                            break;
                        case KosimObjekt.Objekttyp.REGEL:
                            Regel.Read(ref manager, ref binr);
                            break;
                        default: // StruktStoffgroesse und ungueltige Objekte
                            // An unknown tag moves the stream forward by one byte, and the next
                            // pass reads an Int32 from that position.
                            binr.BaseStream.Seek(1, SeekOrigin.Current);
                            break;
                    }
                }
            }
            catch (Exception e1)
            {
                // Any exception from an object reader ends the loop. Objects read so far stay in
                // the tables, the error is shown, and Read still runs its cleanup and returns
                // true.
                MessageBox.Show(KosimObjektX.FehlerBeimLesenObjekt + "\n" + e1.Message,
                                  KosimObjektX.LesenProjektdatei,
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Error);
            }

            #endregion

           

            // DataTable.EndLoadData(), because table.Rows.Add is very slow
            // https://msdn.microsoft.com/de-de/library/y9dhxdha.aspx
            foreach (DataTable t in manager.dsKosimInventory.Tables)
            {
                // Runs once after the whole object stream, so indexes and constraints are restored
                // for all loaded rows together rather than row by row.
                t.EndLoadData();
            }

            #region EnforceConstraints = true

            /* enable to prevent validation errors, 
             * however this might be a performance loss  */
            manager.dsKosimInventory.EnforceConstraints = true;
            #endregion

            // Closing the BinaryReader also closes the FileStream it wraps.
            binr.Close();

            return true;
        }

        /// <summary>
        /// Reads the seven header Int32 values in the order WriteHeader writes them, which leaves
        /// the reader at byte 28 where the system block begins. It returns true after the reads; a
        /// file shorter than 28 bytes makes ReadInt32 throw instead.
        /// </summary>
        internal bool ReadHeader(ref BinaryReader bin)
        {
            // Dateityp lesen
            typProgramm = bin.ReadInt32();

            // Version lesen
            versionMajor = bin.ReadInt32();
            versionMinor = bin.ReadInt32();
            versionRevision = bin.ReadInt32();
            versionBuild = bin.ReadInt32();
            // Stored major, minor, revision and build become Version's Major, Minor, Build and
            // Revision. Version rejects negative parts, so a header with a negative version value
            // throws here.
            versionFile = new Version(versionMajor, versionMinor, versionRevision, versionBuild);


            // Blockstartadressen der Teilblocke im File
            blockSystemEnde = bin.ReadInt32();
            // Both are absolute positions from the start of the file, as written by the setters
            // during Write.
            blockSystemScreenEnde = bin.ReadInt32();

            return true;
        }

        /// <summary>
        /// Reads KosimSystem records until the position reaches BlockSystemEnde. If the stored
        /// offset is 28 or less, for example 0, no record is read.
        /// </summary>
        internal void ReadSystem(ref BinaryReader bin)
        {
            while (bin.BaseStream.Position < BlockSystemEnde)
            {
                KosimSystem.Read(ref manager, ref bin);
            }
        }

        /// <summary>
        /// Same loop for screen records up to BlockSystemScreenEnde; it relies on being called
        /// right after ReadSystem.
        /// </summary>
        internal void ReadSystemScreen(ref BinaryReader bin)
        {
            while (bin.BaseStream.Position < BlockSystemScreenEnde)
            {
                KosimSystemScreen.Read(ref manager, ref bin);
            }
        }

        /// <summary>
        /// Saves the whole DataSet: the header first, then the two blocks whose end offsets are
        /// patched into the header, then every object type in a fixed order. FileMode.Create
        /// replaces an existing file. The writer is kept in the static field so the block-end
        /// setters can reach it.
        /// </summary>
        internal void Write() 
        {
            // Same code page as Read, so strings read back as they were written.
            Encoding encAnsi = Encoding.GetEncoding(1252);
            binwr = new BINWriter(new FileStream(fiFile.FullName, FileMode.Create), encAnsi);
            
            WriteHeader(); // Typ, Version, Blockstartadressen

            WriteSystem();
            WriteSystemScreen();

            // certain order: e.g. stoffe before parameter
            ParametersatzAbflussBefestigt.Write(ref manager, ref binwr);
            ParametersatzAbflussUnbefestigt.Write(ref manager, ref binwr);
            ParametersatzAbflussNatuerlich.Write(ref manager, ref binwr);
            Flaeche.Write(ref manager, ref binwr);
            Periode.Write(ref manager, ref binwr);
            PGanglinie.Write(ref manager, ref binwr);
            Kennlinie.Write(ref manager, ref binwr);
            Zeitreihe.Write(ref manager, ref binwr);
            Schacht.Write(ref manager, ref binwr);
            Knoten.Write(ref manager, ref binwr);
            Einleitstelle.Write(ref manager, ref binwr);
            Einzeleinleiter.Write(ref manager, ref binwr);
            BauwerkSteuerung.Write(ref manager, ref binwr);
            BauwerkSteuerungMatrix.Write(ref manager, ref binwr);
            Mulde.Write(ref manager, ref binwr);
            Rigole.Write(ref manager, ref binwr);
            Mischwasserbauwerk.Write(manager, binwr);
            Regenrueckhaltebecken.Write(ref manager, ref binwr);
            Regenwassernutzung.Write(ref manager, ref binwr);
            Regenwasserbehandlung.Write(ref manager, ref binwr);
            Transport.Write(ref manager, ref binwr);
            Transportelement.Write(ref manager, ref binwr);
            TransportelementGerinne.Write(ref manager, ref binwr);
            TransportelementKennlinie.Write(ref manager, ref binwr);
            ParametersatzTWAbflussspende.Write(ref manager, ref binwr);
            Klaeranlage.Write(ref manager, ref binwr);
            Belebungsbecken.Write(ref manager, ref binwr);
            Denitrifikation.Write(ref manager, ref binwr);
            Nitrifikation.Write(ref manager, ref binwr);
            Phosphorfaellung.Write(ref manager, ref binwr);
            Vorklaerbecken.Write(ref manager, ref binwr);
            Verzweigung.Write(ref manager, ref binwr);
            Gebiet.Write(ref manager, ref binwr);
            Aussengebiet.Write(ref manager, ref binwr);
            AussengebietBasisabfluss.Write(ref manager, ref binwr);
            AussengebietTeilflaeche.Write(ref manager, ref binwr);
            // Read accepts objects in any order, so this sequence alone decides the order in which
            // the type Read methods later see their records.
            Stoffgroessen.Write(ref manager, ref binwr);
            Pumpe.Write(ref manager, ref binwr);
            Leistungsstufe.Write(ref manager, ref binwr);
            Schaltstufe.Write(ref manager, ref binwr);

            StoffparameterSBW.Write(ref manager, ref binwr);
            Firmendaten.Write(ref manager, ref binwr);
            Projektdaten.Write(ref manager, ref binwr);
            Simulationsgrunddaten.Write(ref manager, ref binwr);
            Rechenlaufdaten.Write(ref manager, ref binwr);

            GenerierungGebietsdaten.Write(ref manager, ref binwr);

            Comment.Write(ref manager, ref binwr);
            Layer.Write(ref manager, ref binwr);

            // Stabsstellenmodule
            A117.Write(ref manager, ref binwr);
            A117Parameter.Write(ref manager, ref binwr);
            A128.Write(ref manager, ref binwr);
            A128Parameter.Write(ref manager, ref binwr);

            //Optimierungsmodul
            OptimierungSet.Write(ref manager, ref binwr);
            OptimierungKriterium.Write(ref manager, ref binwr);
            OptimierungParameter.Write(ref manager, ref binwr);
            Regel.Write(ref manager, ref binwr);

            // hash sets updaten
            StoffRWElement.UpdateStoffHashSet(manager);
            StoffRW.Write(ref manager, ref binwr);
            StoffTWElement.UpdateStoffHashSet(manager);
            StoffTW.Write(ref manager, ref binwr);

            Verdunstung.Write(ref manager, ref binwr);

            Regenschreiber.Write(ref manager, ref binwr);

            // Closing flushes and closes the file. Setting the field to null means the block-end
            // setters cannot be used until the next Write.
            binwr.Close();
            binwr = null;
        }

        /// <summary>
        /// Writes the seven header Int32 values in the layout the pos constants describe. Both
        /// block ends go out as 0 placeholders, which WriteSystem and WriteSystemScreen overwrite
        /// later.
        /// </summary>
        internal void WriteHeader()
        {
            if (InventoryManager.KfWert)
            {
                // KfWert selects the program type code written as the first header field;
                // ReadHeader stores whatever value it finds there.
                typProgramm = 901; // 9 KFW 01 KPG
            }
            else
                typProgramm = 101; // 1 NORM 01 KPG

            // Unlike versionProgram, the header also records VERSION_BUILD, which becomes the
            // fourth Version part when the file is read.
            versionMajor = InventoryManager.VERSION_MAJOR;
            versionMinor = InventoryManager.VERSION_MINOR;
            versionRevision = InventoryManager.VERSION_REVISION;
            versionBuild = InventoryManager.VERSION_BUILD;

            blockSystemEnde = 0;
            blockSystemScreenEnde = 0;

            // schreibe Typ, Version, Blockstartadressen
            binwr.Write(typProgramm);
            binwr.Write(versionMajor);
            binwr.Write(versionMinor);
            binwr.Write(versionRevision);
            binwr.Write(versionBuild);

            binwr.Write(blockSystemEnde);
            binwr.Write(blockSystemScreenEnde);
        }

        internal void WriteSystem()
        {
            // Written directly after the 28-byte header, so the block starts at byte 28.
            KosimSystem.Write(ref manager, ref binwr);

            // The current stream position is the block end. The setter writes it at byte 20, which
            // leaves the writer at byte 24.
            BlockSystemEnde = (int)binwr.BaseStream.Position;
            // Returns the writer to the block end. Without this seek, the screen block would
            // overwrite the header from byte 24 onward.
            binwr.Seek(BlockSystemEnde, SeekOrigin.Begin);
        }

        internal void WriteSystemScreen()
        {
            // Starts where the system block ended, so ReadSystemScreen can pick up right after
            // ReadSystem.
            KosimSystemScreen.Write(ref manager, ref binwr);

            // Patches byte 24 with the end of the screen block, which leaves the writer at byte
            // 28.
            BlockSystemScreenEnde = (int)binwr.BaseStream.Position;
            // Without this seek back, the first object would overwrite the start of the system
            // block at byte 28.
            binwr.Seek(BlockSystemScreenEnde, SeekOrigin.Begin);
        }

        #endregion
    }
}
