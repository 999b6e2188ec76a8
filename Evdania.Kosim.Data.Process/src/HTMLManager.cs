/*
 * Turns the process result dataset into a folder tree of HTML pages, using one embedded XSLT
 * stylesheet per page. The constructor fixes the static output root from the project file, the
 * KfWert flag and the simulation type. It then deletes that root and refills its Misc folder, so
 * it must run before any export. SetDirectorys derives a run folder with Abfluss, Bauwerke,
 * Parameter and Allgemeines folders below it. Write exports run 1 with cancellation checks and an
 * index-only fallback for an empty KosimSystem table, while WriteproRechenlauf exports any run
 * number without either. Both hand a namespace-free copy of the dataset XML to WriteHtml for each
 * page name.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using Evdania.Kosim.Data.Process.Stylesheets;
using System.ComponentModel;
using System.IO;
using System.Resources;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Rechnet Datensätze des Ergebnissdatasets mittels xslt in html um und speichert die einzelnen Dateien in Unterordnern ab
    /// </summary>
    class HTMLManager :FormatManager
    {

        #region Member

        /// <summary>
        /// Name des Unterordners für die Hilfsdateien (Bilder, Skript, Stylesheet) im Ausgabeordner
        /// </summary>
        static private string htmlMisc = "Misc\\";

        /// <summary>
        /// This is static, so every HTMLManager shares it. The instance built last decides the
        /// folders for all of them.
        /// </summary>
        private static string basisDir;

        /// <summary>
        /// This holds the export root for the current simulation type and ends with a backslash,
        /// for example "...\Projekt-HTML\Bemessung\". Other paths are built by plain string
        /// concatenation, so the trailing backslash is required.
        /// </summary>
        private static string outputDir;

        /// <summary>
        /// InitDirectorys sets this to HTMLStylesheet\ under the temp folder or under fiFile's
        /// folder. WriteHtml takes its stylesheets from the StylesheetManager resources, not from
        /// this path.
        /// </summary>
        private string xslStylesheetDir;

        /// <summary>
        /// This is the run folder built by SetDirectorys, such as outputDir + "Rechenlauf3\" for
        /// run 3. It stays null until SetDirectorys runs, which is why both write methods call it
        /// before touching any folder.
        /// </summary>
        private string htmlRootDir;

        /// <summary>
        /// This is the target of every Abfluss page: the run folder plus "Abfluss\". Like the other
        /// section folders it is only a path string, and the write methods create the folder on
        /// demand just before its pages.
        /// </summary>
        private string htmlAbflussDir;

        /// <summary>
        /// This is Allgemeines\ under the run folder. It receives the KosimSystem, Firmendaten,
        /// Projektdaten, Rechenlaufdaten and Stoffgroessen pages.
        /// </summary>
        private string htmlAllgemeinesDir;

        /// <summary>
        /// This is Parameter\ under the run folder. It holds the four ParametersatzAbfluss pages
        /// and KopfParametersatzBestand.
        /// </summary>
        private string htmlParameterDir;

        /// <summary>
        /// This is Bauwerke\ under the run folder. All structure groups from Mischwasserbauwerk to
        /// Regenrueckhaltebecken share it, so their page names have to stay distinct.
        /// </summary>
        private string htmlBauwerkeDir;

        /// <summary>
        /// The constructor creates this once per instance. Every resource lookup goes through it:
        /// the four Misc files, the fallback index.html and one .xsl stylesheet per page.
        /// </summary>
        private StylesheetManager sm;

        /// <summary>
        /// This is a write-only property with no getter. InitDirectorys assigns it HTML-Misc\ under
        /// the chosen base folder, and because it writes a static field the value is shared by all
        /// instances.
        /// </summary>
        public static string BasisDirectory
        {
            set
            {
                basisDir = value;
                
            }
        }

        /// <summary>
        /// This is write-only as well. Because it assigns the static field directly, the switch in
        /// InitDirectorys can append the simulation subfolder to the value set here.
        /// </summary>
        public static string OutputDirectory
        {
            set
            {
                outputDir = value;
                
            }
        }


        #endregion

        #region Konstruktor

        /// <summary>
        /// manager is passed by ref, but only its current reference is stored, so reassigning the
        /// caller's variable later does not affect this instance. Building an instance has a side
        /// effect on disk: it deletes the existing export folder for this project and simulation
        /// type.
        /// </summary>
        internal HTMLManager(ref ProcessManager manager)
        {
            // extension is not declared in this class. It is set here to the bare suffix, without
            // a leading dot.
            extension = "html";
            this.manager = manager;
            // The StylesheetManager must exist before CopyFiles runs at the end of the
            // constructor, because CopyFileMisc reads every Misc resource through sm.
            sm = new StylesheetManager();
            // InitDirectorys needs outputDir, and the delete and copy below depend on it. The
            // order of these calls matters.
            Extension();
            InitDirectorys();
            
            // The whole output folder of this simulation type is deleted with its contents, so old
            // runs do not mix with the new export. A failed delete is ignored, and the export then
            // writes over what remains.
            DirectoryInfo diOD = new DirectoryInfo(outputDir);
            // At this point outputDir already includes the simulation subfolder. Only Nachweis,
            // Bemessung or FZB of this project is removed, together with its Misc and Rechenlauf
            // folders, and folders of the other simulation types beside it are left alone.
            if (diOD.Exists)
            {
                try
                {
                    // Passing true removes subfolders and files as well. Without it, Delete would
                    // throw on any non-empty folder, and the empty catch would hide that.
                    diOD.Delete(true);
                }
                catch
                {
                }

            }
            // The Misc files are copied only after the delete. Doing it the other way round would
            // remove them again.
            CopyFiles();
        }


        #endregion
        #region Methoden

        /// <summary>
        /// This fixes the stylesheet, output and Misc base folders. It takes the temp folder when
        /// KfWert is set and otherwise the folder of fiFile. A subfolder for the simulation type is
        /// then appended.
        /// </summary>
        internal void InitDirectorys()
        {
            // This holds the project file name without its extension, which becomes the first part
            // of the output folder name.
            string htmlOutputDir="";
            // FileInfo only parses the path, so the file does not need to exist. A null Filename
            // makes the FileInfo constructor throw ArgumentNullException, and the HTMLManager is
            // then never built.
            FileInfo fi = new FileInfo(manager.Filename);
            // If the file name has no extension, fi.Extension is empty and String.Replace throws
            // ArgumentException for an empty search string. Nothing here catches it, so the
            // constructor fails.
            if (fi != null)
            {
                // The extension is cut from the file name. For example, "Projekt.kos" gives
                // "Projekt", so the output folder becomes "Projekt-HTML". Replace removes every
                // occurrence of the extension text, not only the one at the end.
                htmlOutputDir = fi.Name.Replace(fi.Extension, "");
            }
            // KfWert only decides the base: the temp folder or the folder of fiFile. As a result
            // the export lands either beside the project or under the temp folder.
            if (manager.KfWert)
            {
                // This relies on the TEMP environment variable being set. The folder names below
                // are the same as in the other branch; only the base differs.
                DirectoryInfo diTemp= new DirectoryInfo(Environment.GetEnvironmentVariable("TEMP"));
                // FullName has no trailing backslash, so one is inserted before each folder name.
                // With TEMP set to C:\Temp this gives C:\Temp\HTMLStylesheet\.
                this.xslStylesheetDir=diTemp.FullName + "\\HTMLStylesheet\\";
                // The setter writes the static field. The switch below then appends to that same
                // field, so this line must run first.
                OutputDirectory = diTemp.FullName + "\\" + htmlOutputDir + "-HTML\\";
                // BasisDirectory also goes through a static setter, so it too is replaced for
                // every instance that is built.
                BasisDirectory = diTemp.FullName + "\\HTML-Misc\\";
            }
            else
            {
                // The folder is taken from fiFile here, while the name part of the output folder
                // came from manager.Filename through fi.
                this.xslStylesheetDir =  fiFile.DirectoryName + "\\HTMLStylesheet\\";
             	// For example, fiFile in D:\Projekte with the file Projekt.kos gives
             	// D:\Projekte\Projekt-HTML\ before the switch appends the type folder.
             	OutputDirectory =  fiFile.DirectoryName + "\\" + htmlOutputDir + "-HTML\\";
                BasisDirectory =  fiFile.DirectoryName + "\\HTML-Misc\\";
            }
            // A second call does not stack suffixes such as Bemessung\Bemessung\, because the
            // setters above reset outputDir just before this append.
            switch (manager.simtype)
            { 
                case Simulationstyp.KOSIM_NACHWEIS:
                    // For example, ...\Projekt-HTML\ becomes ...\Projekt-HTML\Nachweis\, and the
                    // Rechenlauf and Misc folders are later created below it.
                    outputDir += "Nachweis\\";
                    break;
                case Simulationstyp.KOSIM_BEMESSUNG:
                    outputDir += "Bemessung\\";
                    break;
                case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
		    // KOSIM_FIKTIVES_ZENTRALBECKEN maps to the short folder name FZB rather than to its
		    // full name.
		    outputDir += "FZB\\";
                    break;
                // Unknown simulation types are written to the Nachweis folder as well.
                default:
                    outputDir += "Nachweis\\";
                    break;
            }
        }

        /// <summary>
        /// This only computes paths and creates nothing. For example, with nummer 2 the pages go to
        /// outputDir + "Rechenlauf2\Abfluss\" and the other folders beside it. It must be called
        /// before any page is written.
        /// </summary>
        internal void SetDirectorys(int nummer)
        {
            // This reads the static outputDir, so it always follows the most recently constructed
            // HTMLManager. For example, run 12 gives outputDir + "Rechenlauf12\".
            htmlRootDir = outputDir + "Rechenlauf"+nummer.ToString()+"\\";
            // All four section paths hang off htmlRootDir. They must be recomputed together
            // whenever the run number changes, and this method does that in one step.
            htmlAbflussDir = htmlRootDir + "Abfluss\\";
            htmlAllgemeinesDir = htmlRootDir + "Allgemeines\\";
            htmlParameterDir = htmlRootDir + "Parameter\\";
            htmlBauwerkeDir = htmlRootDir + "Bauwerke\\";
        }
        #region CopyFiles
        /// <summary>
        /// This creates outputDir\Misc\ and writes the shared images, script and stylesheet from
        /// the resources into it. Errors are only printed, so the export goes on without these
        /// files.
        /// </summary>
        internal void CopyFiles()
        {
            try
            {
                    // For example, outputDir ...\Nachweis\ gives ...\Nachweis\Misc\, which sits at
                    // the same level as the Rechenlauf folders.
                    DirectoryInfo diMisc = new DirectoryInfo(outputDir + htmlMisc);
                    if (!(diMisc.Exists))
                    {
                        // Create also makes any missing parent folders. This matters because the
                        // constructor has just deleted outputDir itself.
                        diMisc.Create();
                    }
                    // DirectoryInfo.ToString gives the path as it was passed in, which here
                    // already ends with a backslash.
                    CopyFileMisc(diMisc.ToString(), "Logo.gif");
                    // If the copy of Logo.gif above throws, this line and the two below are
                    // skipped, because all four copies share one try block.
                    CopyFileMisc(diMisc.ToString(), "Banner.gif");
                    CopyFileMisc(diMisc.ToString(), "Menue.js");
                    CopyFileMisc(diMisc.ToString(), "Ausgabelayout.css");
            }
            catch (Exception ex)
            {
                // Only the message is printed, without a stack trace. CopyFiles then returns
                // normally, so the constructor still finishes.
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// This copies a resource stream byte by byte. FileMode.Create overwrites a file that is
        /// already there.
        /// </summary>
        private void CopyFileMisc(string path, string fileName)
        {
            // path must end with a separator, as in "...\Misc\" + "Logo.gif". If the file cannot
            // be opened, the exception leaves this method before the loop and reaches the handler
            // in CopyFiles.
            FileStream output = new FileStream(path + fileName, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(output);
            // The resource is looked up by its bare file name with extension, for example
            // "Banner.gif", through GetRessourceFileMisc.
            BinaryReader br = new BinaryReader(sm.GetRessourceFileMisc(fileName));
            bool eof = false;
            // The loop ends when ReadByte throws at the end of the stream. Any other read or write
            // error ends it the same way, which can leave a shortened file.
            while (!eof)
            {
                try
                {
                    // Each pass moves exactly one byte. A 2,000-byte image takes 2,000 successful
                    // reads, plus the one failing read that ends the loop.
                    bw.Write(br.ReadByte());
                }
                catch
                {
                    eof = true;
                }
            }
            br.Close();
            // Closing the BinaryWriter flushes it and closes output along with it. The
            // output.Close call that follows is a repeated close, which FileStream accepts without
            // error.
            bw.Close();
            output.Close();
        }

        /// <summary>
        /// This does the same as CopyFileMisc, but the resource is taken from the HTML resource
        /// set.
        /// </summary>
        private void CopyFileHtml(string path, string fileName)
        {
            // The only caller is the empty-dataset branch of Write, which passes the run folder
            // and "index.html".
            FileStream output = new FileStream(path + fileName, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(output);
            // The resource name arrives complete with its extension, unlike WriteHtml, which
            // appends ".xsl" itself.
            BinaryReader br = new BinaryReader(sm.GetRessourceFileHtml(fileName));
            bool eof = false;
            while (!eof)
            {
                try
                {
                    bw.Write(br.ReadByte());
                }
                catch
                {
                    eof = true;
                }
            }
            // The reader is closed first, and then the writer, which also closes the file stream
            // beneath it.
            br.Close();
            bw.Close();
            output.Close();
           
        }
        #endregion
        #region HTML schreiben
        /// <summary>
        /// asyncOp is used only for its UserSuppliedState, which is passed to manager.TaskCanceled.
        /// A true answer makes Write return quietly, with no exception and no cleanup of the pages
        /// written so far.
        /// </summary>
        internal void Write(AsyncOperation asyncOp)
        {
            // This method always writes into the folder for run 1. Other run numbers go through
            // WriteproRechenlauf.
            int aktuellerRechenlauf = 1;
            // This must come before every directory use below. Until the first call, htmlRootDir
            // and the section paths are null.
            SetDirectorys(aktuellerRechenlauf);
            // Cancellation is checked after every single page. Pages already written stay on disk,
            // so a cancelled export leaves a partial folder tree.
            if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                return;

            // With no KosimSystem rows there is nothing to transform. Only a fixed index.html from
            // the resources is placed in the run folder, and no other page is written.
            if (manager.dsKosimProcess.KosimSystem.Rows.Count == 0)
            {
                // This try covers only the fallback copy. Its errors are printed, and the method
                // still returns below without writing anything else.
                try
                {
                    // The run folder has to exist before index.html can be written into it.
                    DirectoryInfo diRootDir = new DirectoryInfo(htmlRootDir);
                    if (!(diRootDir.Exists))
                    {
                        diRootDir.Create();
                    }
                    // The result for run 1 is outputDir\Rechenlauf1\index.html, copied straight
                    // from the resources rather than produced by a stylesheet.
                    CopyFileHtml(diRootDir.ToString(), "index.html");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                // Returning here skips the whole transform block, so no section folders are
                // created for an empty dataset.
                return;
            }

            // One try block covers XML loading, folder creation and all pages. WriteHtml catches
            // its own errors, so only failures outside it, such as in GetXml, LoadXml or Create,
            // end the export early.
            try
            {
                // doc is the single XML source for every page. It is built once and then read, not
                // changed, by all the transforms below.
                XmlDocument doc = new XmlDocument();
                XmlDocument temp = new XmlDocument();
                // GetXml returns the dataset's current data as XML text. After the text replace,
                // the default namespace declaration remains as an empty xmlns attribute, which
                // puts the elements in no namespace.
                temp.LoadXml(manager.dsKosimProcess.GetXml());
                // The dataset XML carries the schema's namespace. The namespace URI is removed
                // from the text so that element names become unqualified, and the stylesheets then
                // match them without a prefix. If it stays in, unprefixed XPath patterns match no
                // elements.
                doc.InnerXml =  temp.InnerXml.Replace("http://tempuri.org/Kosim-prozess.xsd", "");
                // The copy with the namespace is not needed after this and is released for
                // collection.
                temp = null;

                // Each section folder is created just before its pages are written, since
                // WriteHtml does not create folders.
                DirectoryInfo diAbfluss = new DirectoryInfo(htmlAbflussDir);
                if (!(diAbfluss.Exists))
                {
                    // Create also builds the missing Rechenlauf1 folder above Abfluss. From here
                    // on the run folder exists for the later sections.
                    diAbfluss.Create();
                }
                // This is the first cancellation check after the XML was built. A cancel here
                // leaves an empty Abfluss folder and no pages.
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                #region Abfluss Niederschlag

                // For example, this loads NiederschlagProzessMengeLFZ.xsl and writes
                // outputDir\Rechenlauf1\Abfluss\NiederschlagProzessMengeLFZ.html.
                WriteHtml(doc, diAbfluss.ToString(), "NiederschlagProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // Within a group the pages run Menge then Guete for each suffix in the order LFZ,
                // Jahr and MJW, and every page gets its own file.
                WriteHtml(doc, diAbfluss.ToString(), "NiederschlagProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // This gives ...\Abfluss\NiederschlagProzessMengeJahr.html. If an older file of
                // that name exists, it is overwritten.
                WriteHtml(doc, diAbfluss.ToString(), "NiederschlagProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "NiederschlagProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // The MJW pair follows. These are the fifth and sixth of the nine Niederschlag
                // pages.
                WriteHtml(doc, diAbfluss.ToString(), "NiederschlagProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "NiederschlagProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // NiederschlagZusammenfassung follows its six process pages. The order only sets
                // when each file is written, because every stylesheet reads the whole document.
                WriteHtml(doc, diAbfluss.ToString(), "NiederschlagZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // Kopf pages come after the content pages of their group. Each is an ordinary page
                // with its own stylesheet, here KopfNiederschlagMenge.xsl.
                WriteHtml(doc, diAbfluss.ToString(), "KopfNiederschlagMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // This is the last of the nine Niederschlag pages.
                WriteHtml(doc, diAbfluss.ToString(), "KopfNiederschlagGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                #endregion

                #region Abfluss Flaeche
                
                // The Flaeche group uses four variants in a fixed order, Bef, Teilbef, Unbef and
                // Nat, and starts with one Bestand page for each.
                WriteHtml(doc, diAbfluss.ToString(), "FlaecheBefBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // This is the second Bestand page, written as
                // ...\Abfluss\FlaecheTeilbefBestand.html.
                WriteHtml(doc, diAbfluss.ToString(), "FlaecheTeilbefBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheUnbefBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // This is the fourth and last Flaeche Bestand page, for the Nat variant.
                WriteHtml(doc, diAbfluss.ToString(), "FlaecheNatBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // The Flaeche process pages run suffix by suffix: all LFZ pages for the four
                // variants, then all Jahr pages, then all MJW pages, with Menge before Guete each
                // time.
                WriteHtml(doc, diAbfluss.ToString(), "FlaecheBefProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheBefProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheTeilbefProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheTeilbefProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // This is the Unbef pair within the LFZ block of eight.
                WriteHtml(doc, diAbfluss.ToString(), "FlaecheUnbefProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheUnbefProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheNatProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheNatProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // The second block of eight holds the Jahr pages for Bef, Teilbef, Unbef and Nat.
                WriteHtml(doc, diAbfluss.ToString(), "FlaecheBefProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheBefProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheTeilbefProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheTeilbefProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // This is the Unbef pair of the Jahr block.
                WriteHtml(doc, diAbfluss.ToString(), "FlaecheUnbefProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheUnbefProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheNatProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheNatProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // The last block of eight holds the MJW pages. With the four Bestand pages this
                // brings Flaeche to 28 pages before its Zusammenfassung and Kopf pages.
                WriteHtml(doc, diAbfluss.ToString(), "FlaecheBefProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheBefProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheTeilbefProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheTeilbefProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // This is the Unbef pair of the MJW block.
                WriteHtml(doc, diAbfluss.ToString(), "FlaecheUnbefProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheUnbefProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheNatProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // This is the last of the 24 Flaeche process pages.
                WriteHtml(doc, diAbfluss.ToString(), "FlaecheNatProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // There is one Zusammenfassung page per variant, four in all, in the same Bef,
                // Teilbef, Unbef and Nat order.
                WriteHtml(doc, diAbfluss.ToString(), "FlaecheBefZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheTeilbefZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheUnbefZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "FlaecheNatZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // Kopf pages come in two sets: four for Bestand here and eight for Menge and Guete
                // below. Together this makes 44 Flaeche pages.
                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheBefBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheTeilbefBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheUnbefBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheNatBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // The eight Menge and Guete Kopf pages pair up per variant, starting with Bef.
                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheBefMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheBefGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheTeilbefMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheTeilbefGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheUnbefMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheUnbefGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheNatMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // This is the 44th and last Flaeche page.
                WriteHtml(doc, diAbfluss.ToString(), "KopfFlaecheNatGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                #endregion

                #region Abfluss/Gebiet

                // Gebiet has 11 pages: six process pages, a Zusammenfassung, a Bestand page and
                // three Kopf pages.
                WriteHtml(doc, diAbfluss.ToString(), "GebietProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "GebietProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "GebietProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "GebietProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "GebietProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "GebietProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                
                WriteHtml(doc, diAbfluss.ToString(), "GebietZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // GebietBestand comes after the Zusammenfassung here, whereas Flaeche writes its
                // Bestand pages first.
                WriteHtml(doc, diAbfluss.ToString(), "GebietBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfGebietBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfGebietMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfGebietGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                #endregion

                #region Abfluss/Aussengebiet
                
                // Aussengebiet has only Menge pages: three process pages and
                // KopfAussengebietMenge, with no Guete counterpart. The group has 7 pages.
                WriteHtml(doc, diAbfluss.ToString(), "AussengebietProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "AussengebietProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "AussengebietProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "AussengebietZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // This gives ...\Abfluss\AussengebietBestand.html, followed by its Kopf page.
                WriteHtml(doc, diAbfluss.ToString(), "AussengebietBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfAussengebietBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfAussengebietMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                #endregion

                #region Abfluss/Einzeleinleiter

                // Einzeleinleiter repeats the 11-page Gebiet layout with its own stylesheets.
                WriteHtml(doc, diAbfluss.ToString(), "EinzeleinleiterProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "EinzeleinleiterProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "EinzeleinleiterProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "EinzeleinleiterProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "EinzeleinleiterProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "EinzeleinleiterProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "EinzeleinleiterZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "EinzeleinleiterBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfEinzeleinleiterBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfEinzeleinleiterMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfEinzeleinleiterGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                #endregion

                #region Abfluss/Transportelement

                // Transport also has the 11-page layout, written to ...\Abfluss\Transport*.html.
                WriteHtml(doc, diAbfluss.ToString(), "TransportProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "TransportProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "TransportProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "TransportProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "TransportProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "TransportProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "TransportZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "TransportBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfTransportBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfTransportMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfTransportGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                #endregion

                #region Abfluss/Verzweigungselement

                // Verzweigung likewise has 11 pages. It is the last group in the Abfluss folder.
                WriteHtml(doc, diAbfluss.ToString(), "VerzweigungProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "VerzweigungProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "VerzweigungProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "VerzweigungProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "VerzweigungProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "VerzweigungProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "VerzweigungZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "VerzweigungBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfVerzweigungBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAbfluss.ToString(), "KopfVerzweigungMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // No cancellation check follows this last Abfluss page. The next check comes after
                // the Bauwerke folder has been created.
                WriteHtml(doc, diAbfluss.ToString(), "KopfVerzweigungGuete");
                #endregion
                #endregion
                #region BAUWERKE
                // Structure pages go into a sibling folder of Abfluss inside the same run folder.
                DirectoryInfo diBauwerke = new DirectoryInfo(htmlBauwerkeDir);
                if (!(diBauwerke.Exists))
                {
                    // The run folder already exists from the Abfluss step, so Create adds only
                    // this one level.
                    diBauwerke.Create();
                }
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                #region Bauwerke/Mischwasserbauwerk

                // Mischwasserbauwerk has 13 pages: the 11-page layout plus a Haeufigkeit page and
                // a second Bestand page.
                WriteHtml(doc, diBauwerke.ToString(), "MischwasserbauwerkProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MischwasserbauwerkProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MischwasserbauwerkProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MischwasserbauwerkProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MischwasserbauwerkProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MischwasserbauwerkProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // Haeufigkeit pages are written only for Mischwasserbauwerk, Mulde, Rigole and
                // Regenrueckhaltebecken.
                WriteHtml(doc, diBauwerke.ToString(), "MischwasserbauwerkHaeufigkeit");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MischwasserbauwerkZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MischwasserbauwerkBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                
                // Bestand2 uses a separate stylesheet and file, MischwasserbauwerkBestand2.html,
                // written next to MischwasserbauwerkBestand.html. The same pair exists for Mulde,
                // Rigole and Regenrueckhaltebecken.
                WriteHtml(doc, diBauwerke.ToString(), "MischwasserbauwerkBestand2");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfMischwasserbauwerkBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfMischwasserbauwerkMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfMischwasserbauwerkGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                #endregion

                #region Bauwerke/Pumpwerk

                // Pumpe, Klaeranlage and Schacht use the 11-page layout, without Haeufigkeit or
                // Bestand2.
                WriteHtml(doc, diBauwerke.ToString(), "PumpeProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "PumpeProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "PumpeProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "PumpeProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "PumpeProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "PumpeProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "PumpeZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "PumpeBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfPumpeBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfPumpeMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfPumpeGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                #endregion

                #region Bauwerke/Klaeranlage

                // Klaeranlage writes 11 pages into the same Bauwerke folder. The file names stay
                // distinct because each one starts with its group name.
                WriteHtml(doc, diBauwerke.ToString(), "KlaeranlageProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KlaeranlageProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KlaeranlageProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KlaeranlageProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KlaeranlageProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KlaeranlageProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KlaeranlageZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KlaeranlageBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfKlaeranlageBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfKlaeranlageMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfKlaeranlageGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                #endregion

                #region Bauwerke/Schachtüberlauf

                // Schacht writes another 11 pages.
                WriteHtml(doc, diBauwerke.ToString(), "SchachtProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "SchachtProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "SchachtProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "SchachtProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "SchachtProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "SchachtProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "SchachtZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "SchachtBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                
                WriteHtml(doc, diBauwerke.ToString(), "KopfSchachtBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfSchachtMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                
                WriteHtml(doc, diBauwerke.ToString(), "KopfSchachtGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                #endregion

                #region Bauwerke/Muldenueberlauf

                // Mulde has the same 13-page layout as Mischwasserbauwerk, including
                // MuldeHaeufigkeit and MuldeBestand2.
                WriteHtml(doc, diBauwerke.ToString(), "MuldeProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MuldeProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MuldeProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MuldeProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MuldeProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MuldeProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MuldeHaeufigkeit");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MuldeZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                
                WriteHtml(doc, diBauwerke.ToString(), "MuldeBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "MuldeBestand2");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfMuldeBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfMuldeMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfMuldeGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                #endregion

                #region Bauwerke/Rigole

                // Rigole also has 13 pages.
                WriteHtml(doc, diBauwerke.ToString(), "RigoleProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RigoleProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RigoleProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RigoleProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RigoleProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RigoleProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RigoleHaeufigkeit");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RigoleZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                
                WriteHtml(doc, diBauwerke.ToString(), "RigoleBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RigoleBestand2");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfRigoleBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfRigoleMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfRigoleGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                #endregion

                #region Bauwerke/Regenwassernutzung

                // Regenwassernutzung and then Regenwasserbehandlung return to the 11-page layout.
                WriteHtml(doc, diBauwerke.ToString(), "RegenwassernutzungProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwassernutzungProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwassernutzungProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwassernutzungProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwassernutzungProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwassernutzungProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwassernutzungZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwassernutzungBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfRegenwassernutzungBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfRegenwassernutzungMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfRegenwassernutzungGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                #endregion

                #region Bauwerke/Regenwasserbehandlung

                WriteHtml(doc, diBauwerke.ToString(), "RegenwasserbehandlungProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwasserbehandlungProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwasserbehandlungProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwasserbehandlungProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwasserbehandlungProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwasserbehandlungProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwasserbehandlungZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenwasserbehandlungBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfRegenwasserbehandlungBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfRegenwasserbehandlungMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfRegenwasserbehandlungGuete");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                #endregion

                #region Bauwerke/Regenrückhaltebecken

                // Regenrueckhaltebecken closes Bauwerke with 13 pages. The section comes to 4 x 13
                // + 5 x 11 = 107 pages.
                WriteHtml(doc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessMengeLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessGueteLFZ");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessMengeJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessGueteJahr");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessMengeMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessGueteMJW");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenrueckhaltebeckenHaeufigkeit");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenrueckhaltebeckenZusammenfassung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenrueckhaltebeckenBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "RegenrueckhaltebeckenBestand2");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diBauwerke.ToString(), "KopfRegenrueckhaltebeckenBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                
                WriteHtml(doc, diBauwerke.ToString(), "KopfRegenrueckhaltebeckenMenge");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // As with the last Abfluss page, no check follows here. The next check runs once
                // the Parameter folder exists.
                WriteHtml(doc, diBauwerke.ToString(), "KopfRegenrueckhaltebeckenGuete");
                #endregion

                #endregion //BAUWERKE

                #region PARAMETER

                // Parameter pages are written after the structure pages, into their own folder.
                DirectoryInfo diParameter = new DirectoryInfo(htmlParameterDir);
                if (!(diParameter.Exists))
                {
                    diParameter.Create();
                }
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // There are four ParametersatzAbfluss pages, one each for Befestigt,
                // Teilbefestigt, Unbefestigt and Natuerlich, followed by one shared Kopf page.
                WriteHtml(doc, diParameter.ToString(), "ParametersatzAbflussBefestigtBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diParameter.ToString(), "ParametersatzAbflussTeilbefestigtBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diParameter.ToString(), "ParametersatzAbflussUnbefestigtBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diParameter.ToString(), "ParametersatzAbflussNatuerlichBestand");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // After this page there is no cancellation check until the Allgemeines page
                // KosimSystem has already been written.
                WriteHtml(doc, diParameter.ToString(), "KopfParametersatzBestand");
                #endregion


                #region Allgemeines
                // General pages go into the Allgemeines folder.
                DirectoryInfo diAllgemeines = new DirectoryInfo(htmlAllgemeinesDir);
                if (!(diAllgemeines.Exists))
                {
                    diAllgemeines.Create();
                }
                // KosimSystem is the table whose row count decided at the start whether this
                // transform path runs at all.
                WriteHtml(doc, diAllgemeines.ToString(), "KosimSystem");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAllgemeines.ToString(), "Firmendaten");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diAllgemeines.ToString(), "Projektdaten");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;
                
                WriteHtml(doc, diAllgemeines.ToString(), "Rechenlaufdaten");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // Stoffgroessen is the last Allgemeines page. No check follows before the root
                // folder step.
                WriteHtml(doc, diAllgemeines.ToString(), "Stoffgroessen");
                #endregion

                #region Root
                // The run folder already exists as the parent of the section folders. The check
                // only keeps the step independent of them.
                DirectoryInfo diRootDir = new DirectoryInfo(htmlRootDir);
                if (!(diRootDir.Exists))
                {
                    diRootDir.Create();
                }
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // The frame pages are written last, into the run folder itself.
                WriteHtml(doc, diRootDir.ToString(), "Kennung");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // Root pages land directly in the run folder, for example Rechenlauf1\Menue.html,
                // one level above the section folders.
                WriteHtml(doc, diRootDir.ToString(), "Menue");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diRootDir.ToString(), "Logo");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diRootDir.ToString(), "Kopf");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                WriteHtml(doc, diRootDir.ToString(), "Foot");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // Body is the sixth of the seven root pages.
                WriteHtml(doc, diRootDir.ToString(), "Body");
                if (manager.TaskCanceled(asyncOp.UserSuppliedState))
                    return;

                // index is transformed last here. A cancel before this point leaves no generated
                // index.html from this call.
                WriteHtml(doc, diRootDir.ToString(), "index");
                #endregion

            }
            catch (Exception ex)
            {
                // The full exception text is printed, unlike the message-only output of CopyFiles.
                // Write then returns normally, so the caller gets no exception.
                Console.Write(ex);

            }
        }

        /// <summary>
        /// Schreibt Ausgabedatasets in HTML-Form
        /// </summary>
        internal void WriteproRechenlauf(int rechenlauf)
        {
            // This writes one console line per call that names the run number.
            Console.WriteLine("Rechenlauf: "+rechenlauf.ToString()+ " wird in HTML transformiert");
            // Unlike Write, the folder follows the argument: rechenlauf 4 gives
            // outputDir\Rechenlauf4\ and the four section folders below it.
            SetDirectorys(rechenlauf);
            // There is no check for an empty KosimSystem table and no cancellation check here, so
            // once started every page is attempted.
            try
            {

                XmlDocument xmlDoc=null;

                // As in Write, the document is reloaded from text and the namespace is removed, so
                // the stylesheets match the elements without a prefix.
                XmlDocument temp = new XmlDocument();
                temp.LoadXml(manager.dsKosimProcess.GetXml());
                xmlDoc = new XmlDocument();
                // The document is rebuilt on every call, so each run number sees the dataset's
                // contents at the moment of the call.
                xmlDoc.InnerXml = temp.InnerXml.Replace("http://tempuri.org/Kosim-prozess.xsd", "");
                temp = null;

                // Abfluss Verzeichnis anlegen ==============

                DirectoryInfo diAbfluss = new DirectoryInfo(htmlAbflussDir);
                // If this folder cannot be created, the exception skips all remaining pages of
                // this run and is printed by the catch at the end.
                if (!(diAbfluss.Exists))
                {
                    diAbfluss.Create();
                }

                #region Abfluss Niederschlag

                // For example, rechenlauf 2 writes
                // outputDir\Rechenlauf2\Abfluss\NiederschlagProzessMengeLFZ.html. The page set
                // matches Write's, so the run folders hold the same file names.
                WriteHtml(xmlDoc, diAbfluss.ToString(), "NiederschlagProzessMengeLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "NiederschlagProzessGueteLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "NiederschlagProzessMengeJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "NiederschlagProzessGueteJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "NiederschlagProzessMengeMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "NiederschlagProzessGueteMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "NiederschlagZusammenfassung");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfNiederschlagMenge");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfNiederschlagGuete");

                #endregion

                #region Abfluss Flaeche

                // The Flaeche list has the same 44 pages in the same order as in Write. A page
                // added to one method is not written by the other unless it is added there too.
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheBefBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheTeilbefBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheUnbefBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheNatBestand");

                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheBefProzessMengeLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheBefProzessGueteLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheTeilbefProzessMengeLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheTeilbefProzessGueteLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheUnbefProzessMengeLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheUnbefProzessGueteLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheNatProzessMengeLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheNatProzessGueteLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheBefProzessMengeJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheBefProzessGueteJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheTeilbefProzessMengeJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheTeilbefProzessGueteJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheUnbefProzessMengeJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheUnbefProzessGueteJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheNatProzessMengeJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheNatProzessGueteJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheBefProzessMengeMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheBefProzessGueteMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheTeilbefProzessMengeMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheTeilbefProzessGueteMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheUnbefProzessMengeMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheUnbefProzessGueteMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheNatProzessMengeMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheNatProzessGueteMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheBefZusammenfassung");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheTeilbefZusammenfassung");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheUnbefZusammenfassung");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "FlaecheNatZusammenfassung");

                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheBefBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheTeilbefBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheUnbefBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheNatBestand");

                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheBefMenge");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheBefGuete");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheTeilbefMenge");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheTeilbefGuete");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheUnbefMenge");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheUnbefGuete");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheNatMenge");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfFlaecheNatGuete");

                #endregion

                #region Abfluss/Gebiet

                // Gebiet, Aussengebiet, Einzeleinleiter, Transport and Verzweigung follow with 11,
                // 7, 11, 11 and 11 pages.
                WriteHtml(xmlDoc, diAbfluss.ToString(), "GebietProzessMengeLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "GebietProzessGueteLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "GebietProzessMengeJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "GebietProzessGueteJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "GebietProzessMengeMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "GebietProzessGueteMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "GebietZusammenfassung");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "GebietBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfGebietBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfGebietMenge");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfGebietGuete");

                #endregion

                #region Abfluss/Aussengebiet

                WriteHtml(xmlDoc, diAbfluss.ToString(), "AussengebietProzessMengeLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "AussengebietProzessMengeJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "AussengebietProzessMengeMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "AussengebietZusammenfassung");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "AussengebietBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfAussengebietBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfAussengebietMenge");

                #endregion

                #region Abfluss/Einzeleinleiter

                WriteHtml(xmlDoc, diAbfluss.ToString(), "EinzeleinleiterProzessMengeLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "EinzeleinleiterProzessGueteLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "EinzeleinleiterProzessMengeJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "EinzeleinleiterProzessGueteJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "EinzeleinleiterProzessMengeMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "EinzeleinleiterProzessGueteMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "EinzeleinleiterZusammenfassung");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "EinzeleinleiterBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfEinzeleinleiterBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfEinzeleinleiterMenge");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfEinzeleinleiterGuete");

                #endregion

                #region Abfluss/Transportelement

                WriteHtml(xmlDoc, diAbfluss.ToString(), "TransportProzessMengeLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "TransportProzessGueteLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "TransportProzessMengeJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "TransportProzessGueteJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "TransportProzessMengeMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "TransportProzessGueteMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "TransportZusammenfassung");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "TransportBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfTransportBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfTransportMenge");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfTransportGuete");

                #endregion

                #region Abfluss/Verzweigung

                WriteHtml(xmlDoc, diAbfluss.ToString(), "VerzweigungProzessMengeLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "VerzweigungProzessGueteLFZ");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "VerzweigungProzessMengeJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "VerzweigungProzessGueteJahr");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "VerzweigungProzessMengeMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "VerzweigungProzessGueteMJW");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "VerzweigungZusammenfassung");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "VerzweigungBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfVerzweigungBestand");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfVerzweigungMenge");
                WriteHtml(xmlDoc, diAbfluss.ToString(), "KopfVerzweigungGuete");

                #endregion

                // Bauwerke Verzeichnis anlegen ==============

                DirectoryInfo diBauwerke = new DirectoryInfo(htmlBauwerkeDir);
                // As in Write, this folder is created after all Abfluss pages. Create only makes
                // what is missing, so a second call for the same number reuses the folders and
                // overwrites the files.
                if (!(diBauwerke.Exists))
                {
                    diBauwerke.Create();
                }

                #region Bauwerke/Mischwasserbauwerk

                // The Bauwerke list holds the same 107 pages as in Write.
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MischwasserbauwerkProzessMengeLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MischwasserbauwerkProzessGueteLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MischwasserbauwerkProzessMengeJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MischwasserbauwerkProzessGueteJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MischwasserbauwerkProzessMengeMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MischwasserbauwerkProzessGueteMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MischwasserbauwerkHaeufigkeit");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MischwasserbauwerkZusammenfassung");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MischwasserbauwerkBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MischwasserbauwerkBestand2");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfMischwasserbauwerkBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfMischwasserbauwerkMenge");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfMischwasserbauwerkGuete");

                #endregion

                #region Bauwerke/Pumpwerk

                WriteHtml(xmlDoc, diBauwerke.ToString(), "PumpeProzessMengeLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "PumpeProzessGueteLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "PumpeProzessMengeJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "PumpeProzessGueteJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "PumpeProzessMengeMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "PumpeProzessGueteMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "PumpeZusammenfassung");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "PumpeBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfPumpeBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfPumpeMenge");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfPumpeGuete");

                #endregion

                #region Bauwerke/Klaeranlage

                WriteHtml(xmlDoc, diBauwerke.ToString(), "KlaeranlageProzessMengeLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KlaeranlageProzessGueteLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KlaeranlageProzessMengeJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KlaeranlageProzessGueteJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KlaeranlageProzessMengeMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KlaeranlageProzessGueteMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KlaeranlageZusammenfassung");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KlaeranlageBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfKlaeranlageBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfKlaeranlageMenge");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfKlaeranlageGuete");

                #endregion

                #region Bauwerke/Schachtüberlauf

                WriteHtml(xmlDoc, diBauwerke.ToString(), "SchachtProzessMengeLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "SchachtProzessGueteLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "SchachtProzessMengeJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "SchachtProzessGueteJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "SchachtProzessMengeMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "SchachtProzessGueteMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "SchachtZusammenfassung");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "SchachtBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfSchachtBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfSchachtMenge");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfSchachtGuete");

                #endregion

                #region Bauwerke/Muldenueberlauf

                WriteHtml(xmlDoc, diBauwerke.ToString(), "MuldeProzessMengeLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MuldeProzessGueteLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MuldeProzessMengeJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MuldeProzessGueteJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MuldeProzessMengeMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MuldeProzessGueteMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MuldeHaeufigkeit");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MuldeZusammenfassung");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MuldeBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "MuldeBestand2");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfMuldeBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfMuldeMenge");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfMuldeGuete");

                #endregion

                #region Bauwerke/Rigole

                WriteHtml(xmlDoc, diBauwerke.ToString(), "RigoleProzessMengeLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RigoleProzessGueteLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RigoleProzessMengeJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RigoleProzessGueteJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RigoleProzessMengeMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RigoleProzessGueteMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RigoleHaeufigkeit");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RigoleZusammenfassung");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RigoleBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RigoleBestand2");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRigoleBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRigoleMenge");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRigoleGuete");

                #endregion

                #region Bauwerke/Regenwassernutzung

                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwassernutzungProzessMengeLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwassernutzungProzessGueteLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwassernutzungProzessMengeJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwassernutzungProzessGueteJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwassernutzungProzessMengeMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwassernutzungProzessGueteMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwassernutzungZusammenfassung");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwassernutzungBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRegenwassernutzungBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRegenwassernutzungMenge");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRegenwassernutzungGuete");

                #endregion

                #region Bauwerke/Regenwasserbehandlung

                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwasserbehandlungProzessMengeLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwasserbehandlungProzessGueteLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwasserbehandlungProzessMengeJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwasserbehandlungProzessGueteJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwasserbehandlungProzessMengeMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwasserbehandlungProzessGueteMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwasserbehandlungZusammenfassung");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenwasserbehandlungBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRegenwasserbehandlungBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRegenwasserbehandlungMenge");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRegenwasserbehandlungGuete");

                #endregion

                #region Bauwerke/Regenrückhaltebecken

                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessMengeLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessGueteLFZ");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessMengeJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessGueteJahr");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessMengeMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenrueckhaltebeckenProzessGueteMJW");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenrueckhaltebeckenHaeufigkeit");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenrueckhaltebeckenZusammenfassung");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenrueckhaltebeckenBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "RegenrueckhaltebeckenBestand2");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRegenrueckhaltebeckenBestand");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRegenrueckhaltebeckenMenge");
                WriteHtml(xmlDoc, diBauwerke.ToString(), "KopfRegenrueckhaltebeckenGuete");

                #endregion

                // Parameter Verzeichnis anlegen ==============

                DirectoryInfo diParameter = new DirectoryInfo(htmlParameterDir);
                // An exception from this Create skips the Parameter, Allgemeines and root pages
                // alike.
                if (!(diParameter.Exists))
                {
                    diParameter.Create();
                }

                WriteHtml(xmlDoc, diParameter.ToString(), "ParametersatzAbflussBefestigtBestand");
                WriteHtml(xmlDoc, diParameter.ToString(), "ParametersatzAbflussTeilbefestigtBestand");
                WriteHtml(xmlDoc, diParameter.ToString(), "ParametersatzAbflussUnbefestigtBestand");
                WriteHtml(xmlDoc, diParameter.ToString(), "ParametersatzAbflussNatuerlichBestand");
                WriteHtml(xmlDoc, diParameter.ToString(), "KopfParametersatzBestand");

                #region Allgemeines

                // The five Allgemeines pages are the same as in Write.
                DirectoryInfo diAllgemeines = new DirectoryInfo(htmlAllgemeinesDir);
                if (!(diAllgemeines.Exists))
                {
                    diAllgemeines.Create();
                }

                WriteHtml(xmlDoc, diAllgemeines.ToString(), "KosimSystem");
                WriteHtml(xmlDoc, diAllgemeines.ToString(), "Firmendaten");
                WriteHtml(xmlDoc, diAllgemeines.ToString(), "Projektdaten");
                WriteHtml(xmlDoc, diAllgemeines.ToString(), "Rechenlaufdaten");
                WriteHtml(xmlDoc, diAllgemeines.ToString(), "Stoffgroessen");

                // The run folder already exists as the parent of the section folders, so this
                // check mirrors the one in Write.
                DirectoryInfo diRootDir = new DirectoryInfo(htmlRootDir);
                if (!(diRootDir.Exists))
                {
                    diRootDir.Create();
                }

                WriteHtml(xmlDoc, diRootDir.ToString(), "Kennung");
                WriteHtml(xmlDoc, diRootDir.ToString(), "Menue");
                WriteHtml(xmlDoc, diRootDir.ToString(), "Logo");
                // Here index is the fourth of the seven root pages, before Kopf, Foot and Body,
                // while Write writes it last. Each file depends only on doc and its own
                // stylesheet, so the order does not change the content.
                WriteHtml(xmlDoc, diRootDir.ToString(), "index");
                
                WriteHtml(xmlDoc, diRootDir.ToString(), "Kopf");
                WriteHtml(xmlDoc, diRootDir.ToString(), "Foot");
                WriteHtml(xmlDoc, diRootDir.ToString(), "Body");

                #endregion

            }
            catch (Exception  ex)
            {
                // Errors are printed with their stack trace, and the method returns normally after
                // that.
                Console.Write(ex);
            }
        }



        #region Hilfsmethoden

        /// <summary>
        /// Holt den entsprechenden xsl,umwandeln in Html und write
        /// </summary>
        /// <param name="doc"> Rohdaten des Datasets für das gewünschte Tabelle</param>
        /// <param name="pfad">Ausgabe-Ordner, wo HTMLDatei gespeichert wird</param>
        /// <param name="dateiname">Name der Datei</param>
        private void WriteHtml(XmlDocument doc, string pfad, string dateiname)
        {
            // A new transform is compiled for every page, because each page has its own
            // stylesheet. Passing false turns off debug info for the compiled stylesheet.
            XslCompiledTransform xslTrafo = new XslCompiledTransform(false);

            // Every error from loading or running the stylesheet is caught below, so one failing
            // page does not stop the calling method's page list.
            try
            {
                // The stylesheet resource is found by page name plus ".xsl". For example,
                // "PumpeBestand" loads "PumpeBestand.xsl" and writes "PumpeBestand.html" into
                // pfad. pfad must end with a backslash, since the parts are joined as plain
                // strings.
                XmlTextReader xsl = new XmlTextReader(sm.GetRessourceFileXsl(dateiname + ".xsl"));
                // Load compiles the stylesheet. A stylesheet that fails to compile throws here and
                // falls into one of the handlers below.
                xslTrafo.Load(xsl);
                // This creates or overwrites the target file and writes it as UTF-8.
                XmlTextWriter htmlDatei = new XmlTextWriter(pfad + dateiname + ".html", System.Text.Encoding.UTF8);
                // No XSLT arguments are passed, so the stylesheets see only the document itself.
                xslTrafo.Transform(doc, null, htmlDatei);
                // Closing the writer flushes the generated HTML to disk. Until then the file may
                // be incomplete.
                htmlDatei.Close();
             }
            catch (XmlException ex)
            {
                // Each handler only prints the exception and none rethrows, so a failed page is
                // simply absent from the output folder.
                Console.Write(ex);
            }
            catch (XPathException ex)
            {
                Console.Write(ex);
            }
            catch (XsltCompileException ex)
            {
                // XsltCompileException derives from XsltException, so its handler must stand
                // before the XsltException one. The C# compiler rejects the reverse order.
                Console.Write(ex);
            }
            catch (XsltException ex)
            {
                Console.Write(ex);
            }
            catch (Exception ex)
            {
                // This general handler catches the rest, such as DirectoryNotFoundException from
                // the XmlTextWriter constructor when pfad does not exist.
                Console.Write(ex);
            }

        }

        #endregion
        #endregion
    }
}
