/*
 * Builds a printable report from a report definition by running its SQL queries against a main
 * database and, when one is set, a comparison database, then laying out the results as text,
 * tables and diagrams in a C1PrintDocument. MakeDocument is the entry point: it clears Document,
 * installs header and footer, walks every displayable section, and then puts the table of contents
 * and the cover in front before generating pages. Table sections run through CreateTabelle,
 * CreateTabellenInhalte, CreateTabellenzeile and TryConvertZelleninhalt. Row-wise sections run
 * through CreateZeilen, CreateZeileninhalt and GetWerteListeVonDirectDatabase. Collective sections
 * repeat their referenced subsections once per value of an enum query. Width flags kept per
 * section survive between builds, so a caller can call ValidateTabellendarstellung on a generated
 * document and then call MakeDocument again.
 */
using Evdania.Viewer.Core.Report;
using System;
using System.Collections.Generic;
using System.Drawing;
using C1.C1Preview;
using System.Data;
using System.Data.Common;
using Evdania.Extran.Database;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Dokumentenerzeuger für den dynamisch erzeugten Bericht
    /// </summary>
    public class ReportGenerator
    {
        /// <summary>
        /// These fonts are static, so every generator instance and every render object that is
        /// given them shares them. The size argument of this Font constructor is in points, ranging
        /// from 5 for the footer database name up to 14 for the cover title.
        /// </summary>
        private static Font FontKlein = new Font("Arial", 5F);
        private static Font FontStandard = new Font("Arial", 7F);
        private static Font FontUeberschrift1 = new Font("Arial", 14F);
        private static Font FontUeberschrift2 = new Font("Arial", 12F);
        private static Font FontUeberschrift3 = new Font("Arial", 10F);
        private static Font FontUeberschrift4 = new Font("Arial", 9F);

        /// <summary>
        /// The report definition passed to the constructor. It supplies the sections, enums, cover
        /// query, group filter and all print options read during a build.
        /// </summary>
        private Bericht bericht;
        /// <summary>
        /// The main database, taken from AktuelleDatenbank in the constructor. Every section query,
        /// the cover query and the footer's database name use it.
        /// </summary>
        private DirectDatabase db;
        private DateTime berichtsdatum;
        /// <summary>
        /// The page number given to the first printed section by AppendAbschnitt. Pages before that
        /// section, such as the cover and the table of contents, are not part of this numbering.
        /// </summary>
        private int ersteSeitennummer;
        private ViewModus viewModus;
        /// <summary>
        /// Chooses which main and comparison rows are written in comparison tables, and when
        /// comparison values appear in row-wise sections. It is read during MakeDocument, so it
        /// must be set before that call.
        /// </summary>
        private EReportDiffAnzeigeModus eDiffAnzeigeModus;
        /// <summary>
        /// This is only printed on the cover of a comparison report, after the display-mode label.
        /// It has no effect on which rows are shown.
        /// </summary>
        private string diffAnzeigeModusText;
        /// <summary>
        /// Set only through VergleichsDatenbank. A null value makes dbVergleich null and turns
        /// every comparison branch off.
        /// </summary>
        private DatenbankManager vergleichsDatenbank;

        /// <summary>
        /// Returns null when no comparison manager is set. isVergleichsbericht is derived from
        /// this, so it is the single switch for the comparison layout.
        /// </summary>
        private DirectDatabase dbVergleich
        {
            get
            {
                if (vergleichsDatenbank == null)
                    return null;
                return vergleichsDatenbank.DB;
            }
        }

        /// <summary>
        /// Evaluated on every read rather than stored, so changing VergleichsDatenbank between two
        /// MakeDocument calls changes the layout of the next build.
        /// </summary>
        private bool isVergleichsbericht
        {
            get
            {
                return (dbVergleich != null);
            }
        }
        public DatenbankManager VergleichsDatenbank
        {
            get
            {
                return vergleichsDatenbank;
            }
            set
            {
                // A comparison database from another program is rejected by storing null, which
                // turns off the comparison report instead of raising an error.
                if (value == null)
                {
                    vergleichsDatenbank = null;
                }
                else
                {
                    // Bei unterschiedlichem Supplement
                    if (!viewModus.Programmname.Equals(value.CurrentMode.Programmname))
                    {
                        vergleichsDatenbank = null;
                    }
                    else
                    {
                        vergleichsDatenbank = value;
                    }
                }
            }
        }

        /// <summary>
        /// The manager of the main database. PrepareGroup reads the group assignments through it;
        /// all other queries go through db, which the constructor took from this manager.
        /// </summary>
        private DatenbankManager AktuelleDatenbank
        {
            get;
            set;
        }
        /// <summary>
        /// Recreated on each MakeDocument call with the current main and comparison databases.
        /// CreateAbschnittDetail uses it for curve sections.
        /// </summary>
        private ReportDiagram reportDiagram;

        /// <summary>
        /// True until AppendAbschnitt appends the first printed section, which then gets the
        /// page-number reset. MakeDocument sets it back to true, so each build restarts the
        /// numbering.
        /// </summary>
        private bool ersterAbschnitt = true;
        /// <summary>
        /// A new table of contents is created for each build. AppendAbschnitt adds one entry per
        /// printed section, and the object is only placed in the document when the report asks for
        /// a table of contents.
        /// </summary>
        private C1.C1Preview.RenderToc inhaltsverzeichnis;
        /// <summary>
        /// The working result table of CreateTabellenInhalte. It is overwritten for every table or
        /// sub-table, and it is replaced by the filtered copy when a group filter applies.
        /// </summary>
        System.Data.DataTable table;
        /// <summary>
        /// Holds one entry per section name and is never cleared. The IgnorePredefinedWidth flags
        /// that ValidateTabellendarstellung sets on these entries therefore carry over into the
        /// next MakeDocument call.
        /// </summary>
        private List<BerichtsTabellenTyp> listBerichtsTabellenTyps = new List<BerichtsTabellenTyp>();
        /// <summary>
        /// Maps an element name to its assignments under the report's group filter. It stays empty
        /// without a filter, which IsInGroups treats as no restriction.
        /// </summary>
        private Dictionary<string, List<Gruppenzuordnung>> groupDictionary = new Dictionary<string, List<Gruppenzuordnung>>();
        /// <summary>
        /// Because this counter is static, it is shared by every generator instance in the process.
        /// </summary>
        private static int abschnittIdZaehler = 0;
        /// <summary>
        /// Holds the key text of the current main row while comparison rows are paired. Null means
        /// the table has no usable key column and rows are paired by position.
        /// </summary>
        private string currentItem;
        /// <summary>
        /// A queue of comparison rows not yet paired with a main row. It is rebuilt for each table,
        /// shrinks as rows are paired, and is emptied by appending the rest after the main rows.
        /// </summary>
        private List<DataRow> listVerglDaten;
        /// <summary>
        /// Must be assigned through Document before MakeDocument, which clears and refills it. All
        /// layout methods write into this object and read its page layout.
        /// </summary>
        C1PrintDocument document = null;

        /// <summary>
        /// Typ zur Abbildung der in dieser Klasse erstellten Berichte anhand wichtiger Kriterien für den Vergleich.
        /// </summary>
        private class BerichtsTabellenTyp : IEquatable<BerichtsTabellenTyp>
        {
            private readonly string abschnittsName;
            private readonly bool landscape;
            /// <summary>
            /// Holds ten times the width given in the definition, or null. When set,
            /// ValidateTabellendarstellung uses it directly instead of summing the column widths.
            /// </summary>
            private readonly double? tabellenBreite;
            private readonly List<SpaltenInfo> spaltenInfos;
            /// <summary>
            /// This separator joins the section name and the counter into a render table's Name,
            /// and GetBerichtsAbschnittName splits on it to recover the section name.
            /// </summary>
            private const string separator_BerAbschnittId = "__";

            /// <summary>
            /// IgnorePredefinedWidth starts as given. The only construction here passes false, so a
            /// new section uses its defined widths until validation flips the flag.
            /// </summary>
            public BerichtsTabellenTyp(string berichtsAbschnittsName, bool ignorePredefinedWidth, bool isLandscape, List<SpaltenInfo> spaltenInfos, double? predefinedTabellenbreite)
            {
                this.abschnittsName = berichtsAbschnittsName;
                this.IgnorePredefinedWidth = ignorePredefinedWidth;
                this.landscape = isLandscape;
                this.spaltenInfos = spaltenInfos;
                // A width is only copied when one was given; otherwise the field keeps its default
                // of null, and the column widths are summed instead.
                if (predefinedTabellenbreite.HasValue)
                {
                    this.tabellenBreite = predefinedTabellenbreite.Value;
                }
            }

            public string BerichtsAbschnittsName
            {
                get { return this.abschnittsName; }
            }

            /// <summary>
            /// Flag, ob die feste Breite laut BER genutzt werden soll.
            /// </summary>
            public bool IgnorePredefinedWidth { get; set; }

            public bool Landscape
            {
                get { return this.landscape; }
            }

            /// <summary>
            /// This exposes the column infos of the first table recorded for the section.
            /// ValidateTabellendarstellung sums their breite values when no table width is set.
            /// </summary>
            public IEnumerable<SpaltenInfo> SpaltenInfos
            {
                get { return this.spaltenInfos; }
            }

            public double? TabellenBreite
            {
                get { return this.tabellenBreite; }
            }

            /// <summary>
            /// Speziell für Berichte angepasste Tabellen-Id generieren.
            /// </summary>
            /// <param name="aktuellerAbschnittsName">Berichts-Abschnittsname</param>
            /// <returns>Neue Tabellen-ID</returns>
            internal static string CreateTabellenId(string aktuellerAbschnittsName)
            {
                // Ids are numbered per section; CreateAbschnitt resets the counter at the start of
                // each section.
                int i = abschnittIdZaehler++;
                // The value is taken before the increment, so the first table after
                // CreateAbschnitt resets the counter gets suffix 0, and a second table of the same
                // section gets suffix 1.
                return aktuellerAbschnittsName + BerichtsTabellenTyp.separator_BerAbschnittId + i.ToString();
            }

            /// <summary>
            /// Ermittelt den Berichts abschnitt aus der im BER abgelegten ID der Tabelle / Zeile.
            /// </summary>
            /// <param name="tabellenId">ID, wie sie im BER abgelegt wird.</param>
            /// <returns>Extrahierter Berichtsabschnitt</returns>
            internal static string GetBerichtsAbschnittName(string tabellenId)
            {
                // Split keeps empty entries and always returns at least one element for a string.
                // A name without the separator is therefore returned whole.
                return tabellenId.Split(new string[] { BerichtsTabellenTyp.separator_BerAbschnittId }, StringSplitOptions.None)[0];
            }

            /// <summary>
            /// <see cref="IEquatable"/>
            /// </summary>
            public bool Equals(BerichtsTabellenTyp other)
            {
                // Two types count as equal when only their section names match; layout and columns
                // are ignored.
                if (this.abschnittsName.Equals(other.abschnittsName))
                    return true;
                else
                    return false;
            }
        }

        public string BerichtBezeichnung
        {
            get
            {
                return bericht.Bezeichnung;
            }
        }

        public EReportDiffAnzeigeModus EDiffAnzeigeModus
        {
            get { return eDiffAnzeigeModus; }
            set { eDiffAnzeigeModus = value; }
        }
        public string DiffAnzeigeModusText
        {
            get { return diffAnzeigeModusText; }
            set { diffAnzeigeModusText = value; }
        }

        public C1.C1Preview.C1PrintDocument Document
        {
            get { return document; }
            set { document = value; }
        }

        /// <summary>
        /// Only stores its inputs; no query runs until MakeDocument. The comparison database and
        /// the diff display mode are set afterwards through their properties, and the comparison
        /// setter reads the view mode stored here.
        /// </summary>
        public ReportGenerator(DatenbankManager aktuelleDB, ViewModus viewModus, Bericht report, DateTime datum, int ersteSeite)
        {
            this.AktuelleDatenbank = aktuelleDB;
            db = AktuelleDatenbank.DB;
            bericht = report;
            berichtsdatum = datum;
            ersteSeitennummer = ersteSeite;
            this.viewModus = viewModus;
        }

        /// <summary>
        /// Loads the assignments for the report's group filter and groups them by element name.
        /// Several assignments for one name end up in the same list, so FilterByGroup can check
        /// whether any of them is of the required kind.
        /// </summary>
        private void PrepareGroup()
        {
            // Without a group filter the dictionary stays empty. FilterByGroup is then never
            // called, and IsInGroups accepts every element.
            if (string.IsNullOrEmpty(bericht.GruppenFilter))
                return;

            List<Gruppenzuordnung> elements = AktuelleDatenbank.DB.Gruppen.GetGruppe(bericht.GruppenFilter);
            foreach (Gruppenzuordnung entity in elements)
            {
                List<Gruppenzuordnung> list;
                if (!groupDictionary.TryGetValue(entity.ElementName, out list))
                {
                    list = new List<Gruppenzuordnung>();
                    groupDictionary.Add(entity.ElementName, list);
                }
                list.Add(entity);
            }
        }

        public void MakeDocument()
        {
            // The body is cleared so the document can be built again with new width flags without
            // repeating content.
            document.Body.Children.Clear();
            // Outlines are cleared together with the body, because AppendAbschnitt adds one
            // outline node per printed section and a rebuild would otherwise list them twice.
            document.Outlines.Clear();
            ersterAbschnitt = true;
            // Built anew on each call, so diagrams use the comparison database that is set at this
            // moment.
            reportDiagram = new ReportDiagram(bericht, viewModus, db, dbVergleich);
            // Must run before any section, since FilterByGroup and IsInGroups read
            // groupDictionary; it is never cleared, so a second call adds the group entries again.
            PrepareGroup();

            // The report orientation sets the default page. Landscape sections override it with
            // their own nested layout in CreateAbschnittArea.
            document.PageLayout.PageSettings.Landscape = bericht.Orientierung == BerichtOrientierung.Querformat;
            this.inhaltsverzeichnis = new C1.C1Preview.RenderToc();
            // All three link states get identical attributes, so a contents entry looks the same
            // before, during and after it is clicked.
            inhaltsverzeichnis.Style.ActiveHyperlinkAttrs = new C1.C1Preview.C1HyperlinkTextAttrs(Color.White, Color.Black, false);
            inhaltsverzeichnis.Style.HyperlinkAttrs = new C1.C1Preview.C1HyperlinkTextAttrs(Color.White, Color.Black, false);
            inhaltsverzeichnis.Style.VisitedHyperlinkAttrs = new C1.C1Preview.C1HyperlinkTextAttrs(Color.White, Color.Black, false);

            // Header and footer must be on the document's page layout before any section is built,
            // because CreateAbschnittArea clones that layout for landscape sections and the clone
            // keeps them. This call is outside the try block, so its exceptions reach the caller.
            CreatePageHeader();
            // Exceptions from the section loop, the contents and cover steps, or Generate are
            // logged and shown in a message box instead of being passed on, so the caller gets no
            // exception and pages may be missing.
            try
            {
                // Dokuemnteninhalt erstellen
                foreach (IAbschnitt aktuellerAbschnitt in bericht.AlleAbschnitte)
                {
                    // A section is built only if its display condition holds and it is switched
                    // on. Each kind gets its own builder; an entry of any other type matches
                    // neither test and adds nothing.
                    if (aktuellerAbschnitt.BedingungShowAbschnittResult && aktuellerAbschnitt.Anzeigen)
                    {
                        if (aktuellerAbschnitt is BerichtAbschnitt)
                            CreateAbschnitt(aktuellerAbschnitt as BerichtAbschnitt);

                        if (aktuellerAbschnitt is BerichtSammelabschnitt)
                            CreateSammelabschnitt(aktuellerAbschnitt as BerichtSammelabschnitt);
                    }
                }

                // Inhaltsverzeichnis einfügen
                if (bericht.Inhaltsverzeichnis)
                {
                    RenderArea rahmen = new C1.C1Preview.RenderArea();

                    RenderText text = new RenderText();
                    text.Text = Properties.Resources.Inhaltsverzeichnis;
                    text.Style.Font = FontUeberschrift3;
                    text.Style.FontBold = true;
                    text.Style.Spacing.Bottom = "1cm";
                    text.Width = "80%";
                    rahmen.Children.Add(text);

                    // The contents object was filled while the sections were appended, so adding
                    // it now lists every printed section.
                    rahmen.Children.Add(this.inhaltsverzeichnis);
                    rahmen.BreakAfter = BreakEnum.Page;
                    // The table of contents and cover get their own page frame without page
                    // numbers in the footer.
                    SimplePageFrame(rahmen);
                    // Both are inserted at index 0 after all sections exist, because the table of
                    // contents needs every entry; the cover goes in last so it ends up in front.
                    document.Body.Children.Insert(0, rahmen);
                }

                // Deckblatt einfügen
                if (bericht.Deckblatt)
                {
                    string typ = "";
                    // For a result evaluation the cover shows the second title and the evaluation
                    // type instead of the first query column.
                    bool ift_ergAuswmitBerDeckblatt = SqlHelper.IstErgebnisAuswertung(db, out typ) && !bericht.IstStammdatenbericht;
                    // Everything on the cover stacks top to bottom: the title, the comparison
                    // labels, the cover query data of each database, and finally the date.
                    RenderArea deckblatt = new C1.C1Preview.RenderArea();

                    RenderText text = new RenderText();
                    text.Text = ift_ergAuswmitBerDeckblatt ? bericht.Bezeichnung2 : bericht.Bezeichnung;
                    text.Style.Font = FontUeberschrift1;
                    text.Style.FontBold = true;
                    text.Style.Spacing.Bottom = "1cm";
                    text.Style.Spacing.Top = "4cm";
                    text.Style.TextAlignHorz = AlignHorzEnum.Center;
                    deckblatt.Children.Add(text);

                    // A comparison report names itself on the cover and states the chosen display
                    // mode, so a printed copy shows which rows it leaves out.
                    if(isVergleichsbericht)
                    {
                        RenderText text2 = new RenderText();
                        text2.Text = Properties.Resources.Vergleichsbericht;
                        text2.Style.Font = FontUeberschrift1;
                        text2.Style.FontBold = true;
                        text2.Style.Spacing.Bottom = "0.5cm";
                        text2.Style.Spacing.Top = "0cm";
                        text2.Style.TextAlignHorz = AlignHorzEnum.Center;
                        deckblatt.Children.Add(text2);

                        text2 = new RenderText();
                        text2.Text = text2.Text + Properties.Resources.VergleichsberichtAnzeigemodus + ": " + diffAnzeigeModusText;
                        text2.Style.Font = FontUeberschrift3;
                        text2.Style.FontBold = true;
                        text2.Style.Spacing.Bottom = "2cm";
                        text2.Style.Spacing.Top = "0cm";
                        text2.Style.TextAlignHorz = AlignHorzEnum.Center;
                        deckblatt.Children.Add(text2);
                    }

                    // DB-Informationen aus ergänzendem SQL werden hier geschrieben
                    if (!string.IsNullOrEmpty(SqlHelper.GetSuitableSqlStatement(bericht.SQLDeckblatt, db.DbManagerType)))
                    {
                        // The main database's cover data is read with the evaluation flag and type
                        // found above; the cover query's statement variant is chosen by the
                        // database's type.
                        HoleDBDeckblattdaten(deckblatt, db, db.Basename, false, ift_ergAuswmitBerDeckblatt,typ);

                        if (isVergleichsbericht)
                        {
                            RenderText text2 = new RenderText();
                            text2.Text = " -------------------------------------------- ";
                            text2.Style.Font = FontStandard;
                            text2.Style.Spacing.Bottom = "0.5cm";
                            text2.Style.Spacing.Bottom = "1cm";
                            text2.Style.TextAlignHorz = AlignHorzEnum.Center;
                            deckblatt.Children.Add(text2);

                            // The comparison database is read with the evaluation flag off and
                            // marked as comparison text, so its name block below the separator
                            // gets a gray background.
                            HoleDBDeckblattdaten(deckblatt, dbVergleich, dbVergleich.Basename, true, false,"");
                        }
                    }

                    // The date uses the current culture's short date format, in the same form as
                    // the section headings built by CreateAbschnittArea.
                    if (bericht.MitDatum)
                    {
                        text = new RenderText();
                        text.Text = String.Format(Properties.Resources.Stand, berichtsdatum.ToShortDateString());
                        text.Style.Font = FontStandard;
                        text.Style.Spacing.Bottom = "1cm";
                        text.Style.Spacing.Top = "1cm";
                        text.Style.TextAlignHorz = AlignHorzEnum.Center;
                        deckblatt.Children.Add(text);
                    }

                    // The page break after the cover keeps the table of contents or the first
                    // section off the cover page.
                    deckblatt.BreakAfter = BreakEnum.Page;
                    SimplePageFrame(deckblatt);
                    document.Body.Children.Insert(0, deckblatt);
                }

                // Pages are laid out only after the cover and contents are inserted, so page
                // numbers and contents entries reflect the final order of the body.
                document.Generate();
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads only the first row of the cover query on the given database and adds up to five
        /// centered lines to ra: a title, two subtitles, a closing line and, in a comparison
        /// report, the database name. A query with no rows adds nothing.
        /// </summary>
        private void HoleDBDeckblattdaten(RenderArea ra, DirectDatabase database, string dbName, bool isVergleichstext, bool IstErgAuswertung, string strTyp)
        {
            // The statement variant is chosen by each database's type, so the main and comparison
            // databases can run different dialects of the same cover query.
            DbDataReader DR = database.ReadSelect(SqlHelper.GetSuitableSqlStatement(bericht.SQLDeckblatt, database.DbManagerType));
            if (DR.Read())
            {
                // The first line is written if column 0 holds a value or, for a result evaluation,
                // if a type name is known. In the evaluation case the type name replaces the
                // column text. GetString expects text, so the columns used here must be text in
                // the query.
                if (!DR.IsDBNull(0) || (IstErgAuswertung && !string.IsNullOrEmpty(strTyp)))
                {
                    RenderText text = new RenderText();
                    text.Text = IstErgAuswertung ? strTyp : DR.GetString(0).Trim();
                    text.Style.Font = FontUeberschrift2;
                    text.Style.FontBold = true;
                    text.Style.Spacing.Bottom = "0.5cm";
                    text.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(text);
                }

                // A result evaluation reads the subtitle from column 0 and the next line from
                // column 4; otherwise columns 1 and 2 are used. Column 3 is shared.
                int idx = (IstErgAuswertung) ? 0 : 1;
                if (!DR.IsDBNull(idx))
                {
                    RenderText text = new RenderText();
                    text.Text = DR.GetString(idx).Trim();
                    text.Style.Font = FontUeberschrift3;
                    text.Style.FontBold = true;
                    text.Style.Spacing.Bottom = "0.5cm";
                    text.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(text);

                }
                idx = (IstErgAuswertung) ? 4 : 2;
                if (!DR.IsDBNull(idx))
                {
                    RenderText text = new RenderText();
                    text.Text = DR.GetString(idx).Trim();
                    text.Style.Font = FontUeberschrift3;
                    text.Style.FontBold = true;
                    text.Style.Spacing.Bottom = "0.5cm";
                    text.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(text);
                }

                if (!DR.IsDBNull(3))
                {
                    RenderText text = new RenderText();
                    text.Text = DR.GetString(3).Trim();
                    text.Style.Font = FontUeberschrift3;
                    text.Style.FontBold = true;
                    text.Style.Spacing.Bottom = "1cm";
                    text.Style.Spacing.Top = "0.5cm";
                    text.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(text);
                }

                // The database name is printed under each data block only in a comparison report,
                // so readers can tell the main block from the shaded comparison block.
                if (isVergleichsbericht)
                {
                    RenderText text = new RenderText();
                    text.Text = dbName;
                    text.Style.Font = FontUeberschrift3;
                    text.Style.FontBold = true;
                    text.Style.Spacing.Bottom = "1cm";
                    text.Style.Spacing.Left = "3cm";
                    text.Style.Spacing.Right = "3cm";
                    text.Style.TextAlignHorz = AlignHorzEnum.Center;
                    if(isVergleichstext)
                        text.Style.BackColor = Color.LightGray;
                    ra.Children.Add(text);
                }
            }

            DR.Close();
        }

        /// <summary>
        /// Builds the page header from the stored company settings and installs it together with
        /// the footer on the document's default page layout. With the report header enabled, a logo
        /// and an address block sit side by side above a double rule; otherwise only empty space is
        /// reserved.
        /// </summary>
        private void CreatePageHeader()
        {
            Color schwarz = Color.Black;
            RenderArea header = new C1.C1Preview.RenderArea();
            header.Style.Spacing.Bottom = "5mm";

            if (bericht.MitBerichtskopf)
            {
                RenderArea logoKopf = new C1.C1Preview.RenderArea();
                // BlockLeftToRight puts the logo, a 0.5cm spacer and the address block in one row.
                logoKopf.Stacking = StackingRulesEnum.BlockLeftToRight;

                RenderImage image = new RenderImage();
                image.Width = "3cm";
                image.Height = "1.7cm";
                image.Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;

			    // Without settings the image stays empty and the address cells keep no text, but
			    // the header layout is still built, so the header keeps the same shape.
			    if ( ViewerManager.Settings != null ) 
			    {
                    if (!string.IsNullOrEmpty(ViewerManager.Settings.Firmendaten.Logo))
                    {
                        // The logo file name from the settings is resolved against the settings
                        // save directory, joined with a backslash.
                        string lf = Einstellungen.SaveDirectory + "\\" + ViewerManager.Settings.Firmendaten.Logo;
                        if (System.IO.File.Exists(lf))
                        {
                            image.Image = System.Drawing.Image.FromFile(lf);
                        }
                        else
                        {
                            // A missing logo file is reported in a message box but does not stop
                            // the build; the image area stays empty.
                            System.Windows.Forms.MessageBox.Show(String.Format(Properties.Resources.LogoNichtGefunden, lf));
                        }

                    }
			    }

                logoKopf.Children.Add(image);

                RenderEmpty empty;
                RenderArea adressBlock;
                RenderLine line;
                RenderTable table;

                empty = new RenderEmpty();
                empty.Width = "0.5cm";
                logoKopf.Children.Add(empty);

                adressBlock = new C1.C1Preview.RenderArea();
                adressBlock.Stacking = StackingRulesEnum.BlockTopToBottom;

                // Two 0.2mm lines with a small gap between them form the double rule above the
                // address table.
                line = new RenderLine();
                line.Style.ShapeLine = new LineDef("0.2mm", schwarz);
                line.Width = "parent";
                line.Line.Y1 = "0.2mm";
                line.Line.Y2 = "0.2mm";
                line.Style.Spacing.Top = "0.3cm";
                adressBlock.Children.Add(line);

                line = new RenderLine();
                line.Style.ShapeLine = new LineDef("0.2mm", schwarz);
                line.Width = "parent";
                line.Line.Y1 = "0.8mm";
                line.Line.Y2 = "0.8mm";
                line.Style.Spacing.Bottom = "0.2cm";
                line.Style.Spacing.Top = "0.5mm";
                adressBlock.Children.Add(line);

                // Four rows and three columns: office lines and address fill column 0, phone and
                // fax sit in column 1, and e-mail and web address in column 2, with the contact
                // entries in the lower two rows.
                table = new C1.C1Preview.RenderTable(4, 3);
                // Column widths follow the first row. Only the first two columns get fixed widths
                // of 5.5cm and 3.7cm.
                table.ColumnSizingMode = TableSizingModeEnum.FirstRow;
                table.CellStyle.Padding.All = "0mm";
                table.Cols[0].Width = "5.5cm";
                table.Cols[1].Width = "3.7cm";
                table.Style.Font = FontStandard;

			    if ( ViewerManager.Settings != null ) 
			    {
				    table.Cells[0,0].Text = ViewerManager.Settings.Firmendaten.Buero1;
				    table.Cells[1,0].Text = ViewerManager.Settings.Firmendaten.Buero2;
				    table.Cells[2,0].Text = ViewerManager.Settings.Firmendaten.Strasse;
				    table.Cells[3,0].Text = ViewerManager.Settings.Firmendaten.Ort;
				    table.Cells[2,1].Text = String.Format(Properties.Resources.Telefon,ViewerManager.Settings.Firmendaten.Telefon);
				    table.Cells[3,1].Text = String.Format(Properties.Resources.Fax,ViewerManager.Settings.Firmendaten.Fax);
				    table.Cells[2,2].Text = String.Format(Properties.Resources.EMail,ViewerManager.Settings.Firmendaten.EMail);
				    table.Cells[3,2].Text = String.Format(Properties.Resources.Internet,ViewerManager.Settings.Firmendaten.Web);
			    }
                adressBlock.Children.Add(table);

                logoKopf.Children.Add(adressBlock);
                header.Children.Add(logoKopf);

                // The same double rule closes the header below the logo row.
                line = new RenderLine();
                line.Style.ShapeLine = new LineDef("0.2mm", schwarz);
                line.Width = "parent";
                line.Line.Y1 = "0.1mm";
                line.Line.Y2 = "0.1mm";
                line.Style.Spacing.Top = "0.2cm";
                header.Children.Add(line);

                line = new RenderLine();
                line.Style.ShapeLine = new LineDef("0.2mm", schwarz);
                line.Width = "parent";
                line.Line.Y1 = "0.8mm";
                line.Line.Y2 = "0.8mm";
                line.Style.Spacing.Bottom = "0.2cm";
                line.Style.Spacing.Top = "0.5mm";
                header.Children.Add(line);
            }
            else
            {
                // Without the header block the same height is kept free at the top of each page.
                header.Height = "2cm";
            }

            // The header and footer on the default layout repeat on every page. Pages framed by
            // SimplePageFrame get a new layout that has only a footer.
            document.PageLayout.PageHeader = header;
            // The footer gets page-number text only if the report asks for page numbers.
            document.PageLayout.PageFooter = CreatePageFooter(bericht.MitSeitenzahl);
        }

        /// <summary>
        /// Builds a one-row footer. On the left are the program name and version, the main database
        /// name and a logo from the assembly's resources; on the right a rule sits over a two-cell
        /// bar with the imprint text and the page-number text. mitSeitenanzahl only decides whether
        /// the page-number cell is filled.
        /// </summary>
        private RenderObject CreatePageFooter(bool mitSeitenanzahl)
        {
            string padding1 = "0.1cm";
            string padding2 = "0.05cm";
            Color schwarz = Color.Black;
            LineDef linedef = new LineDef("0.2mm", schwarz);
            
            RenderArea fuss = new C1.C1Preview.RenderArea();
            fuss.Name = "fuss";
            fuss.Style.Spacing.Top = "0.2cm";
            fuss.Stacking = StackingRulesEnum.BlockLeftToRight;

            RenderArea fussLinks = new C1.C1Preview.RenderArea();
            fussLinks.Name = "fussL";
            fussLinks.Stacking = StackingRulesEnum.BlockLeftToRight;
            // 5.35cm is the 4.25cm program block plus the 1.1cm logo.
            fussLinks.Width = "5.35cm";

            RenderArea programmBlock = new C1.C1Preview.RenderArea();
            programmBlock.Stacking = StackingRulesEnum.BlockTopToBottom;
            programmBlock.Width = "4.25cm";

            RenderLine line = new RenderLine();
            line.Style.ShapeLine = linedef;
            line.Width = "parent";
            line.Line.Y1 = "0.2mm";
            line.Line.Y2 = "0.2mm";
            line.Style.Spacing.Top = padding1;

            programmBlock.Children.Add(line);

            RenderText text = new C1.C1Preview.RenderText();
            text.Style.Font = FontStandard;
            text.Style.Spacing.Top = padding2;
            text.Width = "4.25cm";
            text.Text = viewModus.Programmname + " " + viewModus.Programmversion;
            programmBlock.Children.Add(text);

            text = new C1.C1Preview.RenderText();
            text.Style.Font = FontKlein;
            text.Style.Spacing.Top = padding2;
            text.Width = "4.25cm";
            text.Text = db.Basename;
            programmBlock.Children.Add(text);

            fussLinks.Children.Add(programmBlock);

            RenderImage image = new RenderImage();
            image.Width = "1.1cm";
            image.Height = "0.6cm";
            image.Style.Spacing.Left = "0.2cm";
            image.Style.Spacing.Right = "0.2cm";
            // The logo comes from a manifest resource of this assembly. If no resource has this
            // name, the stream is null and Image.FromStream throws.
            Stream bildStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Evdania.Viewer.Core.Logo-Evdania-Bericht.emf");
            image.Image = System.Drawing.Image.FromStream(bildStream);
            fussLinks.Children.Add(image);

            fuss.Children.Add(fussLinks);

            RenderArea fussRechts = new C1.C1Preview.RenderArea();
            fussRechts.Stacking = StackingRulesEnum.BlockTopToBottom;
            // The expression takes the parent's width minus the width of the previous sibling, so
            // the right part fills whatever the left part leaves.
            fussRechts.Width = "parent - prev.width";

            line = new RenderLine();
            line.Style.ShapeLine = linedef;
            line.Width = "parent";
            line.Line.Y1 = "0.2mm";
            line.Line.Y2 = "0.2mm";
            line.Style.Spacing.Top = padding1;
            fussRechts.Children.Add(line);

            RenderTable fussleiste = new RenderTable(1, 2);
            fussleiste.ColumnSizingMode = TableSizingModeEnum.FirstRow;
            fussleiste.Width = "parent";
            fussleiste.CellStyle.Padding.All = padding2;
            // The imprint column starts at 9cm and stretches, which pushes the right-aligned
            // page-number cell to the right edge.
            fussleiste.Cols[0].Width = "9cm";
            fussleiste.Cols[0].Stretch = StretchColumnEnum.Width;
            fussleiste.Style.Font = FontStandard;

            fussleiste.Cells[0, 0].Text = Properties.Resources.ReportImpressumEvdania;
            var footerText = string.Empty;
            // With mitSeitenanzahl false, as in the cover and contents frames, the page-number
            // cell stays empty. Otherwise the report's MitSeitenanzahl chooses the resource text
            // with or without the total page count.
            if (mitSeitenanzahl)
            {
                if (bericht.MitSeitenanzahl)
                    footerText = Properties.Resources.PageFooter;
                else
                    footerText = Properties.Resources.PageFooterOhneSAnzahl;
            }
            fussleiste.Cells[0, 1].Text = footerText;
            fussleiste.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Right;

            fussRechts.Children.Add(fussleiste);

            fuss.Children.Add(fussRechts);

            return fuss;
        }

        /// <summary>
        /// Gives obj its own layout that starts on a new page and has a footer without page numbers
        /// and no header. Being nested, the layout covers only obj's pages, so the surrounding
        /// pages keep the normal header and footer.
        /// </summary>
        private void SimplePageFrame(RenderObject obj)
        {
            LayoutChangeNewPage pageLayoutChange = new C1.C1Preview.LayoutChangeNewPage();
            obj.LayoutChangeBefore = pageLayoutChange;
            pageLayoutChange.Nested = true;
            pageLayoutChange.PageLayout = new C1.C1Preview.PageLayout();
            pageLayoutChange.PageLayout.PageFooter = CreatePageFooter(false);

        }

        /// <summary>
        /// Decides from the table definition's Variable how a table section is split. An empty
        /// Variable runs the section query once; a SELECT gives one sub-table per result value,
        /// each with its own heading; any other text is read as a list of entries. Returns whether
        /// any sub-table had rows.
        /// </summary>
        private bool CreateTabelle(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt)
        {
            // The cast uses 'as', so callers must pass only sections whose Item is a table;
            // CreateAbschnittDetail checks this before calling.
            BerichtAbschnittTabelle tabelle = (aktuellerAbschnitt.Item as BerichtAbschnittTabelle);

            DataTable tableTyp = new DataTable();
            if (tabelle.Variable != null && tabelle.Variable.Length > 0)
            {
                // Only the SELECT prefix is tested, without case, through ToUpper; any other text,
                // including one with leading spaces, goes to the list branch.
                if (tabelle.Variable.ToUpper().StartsWith("SELECT"))
                {
                    // The variable query runs on the main database only. The first column of each
                    // row supplies the value for one sub-table.
                    DbDataReader DR = db.ReadSelect(tabelle.Variable);
                    tableTyp.Load(DR);
                    DR.Close();

                    bool daten = false;
                    bool erster = true;
                    // A single row whose first value is null counts as empty, like a query with no
                    // rows.
                    if (tableTyp.Rows.Count < 1 || (tableTyp.Rows.Count == 1 && tableTyp.Rows[0][0] is DBNull))
                    {
                        RenderText text = new RenderText();
                        text.Text = String.Format(Properties.Resources.TabelleIstLeer, aktuellerAbschnitt.Bezeichnung);
                        text.Style.FontBold = true;
                        abschnitt.Children.Add(text);
                        return false;
                    }
                    else
                    {
                        foreach (DataRow row in tableTyp.Rows)
                        {
                            string value = aktuellerAbschnitt.Abfrage;
                            string displayNameTyp = string.Empty;

                            // In a plain section the type value replaces '@1'. In a subsection
                            // '@1' is taken by the subsection variable, so the type value must be
                            // written as '@2' in the query.
                            string varString = "@1";
                            string varSubsectionString = "= '@1'";        // ggf. für Subsection
                            if (aktuellerAbschnitt.Unterabschnitt && !string.IsNullOrEmpty(aktuellerAbschnitt.UnterabschnittVariable))
                            {
                                varString = "@2";
                                varSubsectionString = "= '@2'";             // ggf. für Subsection
                            }

                            // An empty value cannot be used in "= '...'"; the comparison is
                            // changed to IS NULL so rows without a value are still found.
                            if (row[0].ToString().Equals(""))
                            {
                                value = value.Replace(varSubsectionString, " IS NULL");
                                displayNameTyp = Properties.Resources.WertNichtDefiniert;
                            }
                            else
                            {
                                // Single quotes are doubled so the value can sit inside an SQL
                                // string literal.
                                value = value.Replace(varString, row[0].ToString().Replace("'", "''"));
                                displayNameTyp = row[0].ToString();
                            }

                            RenderText text = new RenderText();
                            text.Text = displayNameTyp;
                            text.Style.FontBold = true;
                            // Every heading except the first gets 0.5cm of extra space above it,
                            // so consecutive sub-tables are visually separated.
                            if (erster) erster = false;
                            else
                                text.Style.Padding.Top = "0.5cm";
                            text.Style.Padding.Bottom = "0.2cm";
                            abschnitt.Children.Add(text);

                            // The OR keeps daten true once any sub-table had rows, while every
                            // sub-table is still built.
                            daten |= CreateTabellenInhalte(aktuellerAbschnitt, abschnitt, value, displayNameTyp);
                        }
                        return daten;
                    }
                }
                else
                {
                    // Any Variable text that does not start with SELECT is treated as an entry
                    // list, for example "1,Typ A;2,Typ B".
                    return CreateTabellenInhalteFuerEnumerationen(aktuellerAbschnitt, abschnitt, tabelle.Variable);
                }
            }
            else
            {
                // Without a Variable, the section query is used unchanged and no value name is
                // passed, so an empty result shows the plain empty-table message.
                return CreateTabellenInhalte(aktuellerAbschnitt, abschnitt, aktuellerAbschnitt.Abfrage, "");
            }
        }

        private bool CreateTabellenInhalteFuerEnumerationen(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, string variablentext)
        {
            bool daten = false;
            bool erster = true;

            string[] varsubstrings = variablentext.Split(new char[] { ';' });
            foreach (string varstring in varsubstrings)
            {
                string[] varParts = varstring.Split(new char[] { ',' });

                if (varParts.Length >= 2)
                {
                    bool hasInvisibleKlassen = false;
                    List<string> listKlassen = new List<string>();

                    string value = aktuellerAbschnitt.Abfrage;
                    // The value is inserted as written, without doubling quotes, so it must
                    // already fit the place of '@1' in the query.
                    value = value.Replace("@1", varParts[0]);

                    string displayNameTyp = varParts[1];

                    if (varParts.Length > 2)
                    {
                        for (int i = 2; i < varParts.Length; i++)
                        {
                            string kl = varParts[i];
                            // Hide classes are added only for the current entry and removed after
                            // its table, so columns marked with them are hidden only there;
                            // classes already hidden are left untouched.
                            if (kl.Length > 0 && !viewModus.InvisibleKlassen.Contains(kl))
                            {
                                listKlassen.Add(kl);
                                hasInvisibleKlassen = true;
                                viewModus.InvisibleKlassen.Add(kl);
                            }
                        }
                    }

                    RenderText text = new RenderText();
                    text.Text = displayNameTyp;
                    text.Style.FontBold = true;
                    if (erster) erster = false;
                    else
                        text.Style.Padding.Top = "0.5cm";
                    text.Style.Padding.Bottom = "0.2cm";
                    abschnitt.Children.Add(text);

                    daten |= CreateTabellenInhalte(aktuellerAbschnitt, abschnitt, value, displayNameTyp);

                    if (hasInvisibleKlassen)
                    {
                        foreach (string kl in listKlassen)
                        {
                            viewModus.InvisibleKlassen.Remove(kl);
                        }
                    }
                }
            }

            return daten;
        }

        /// <summary>
        /// Returns a new table holding only the rows whose element appears under the group filter.
        /// When the section's configured object type says node or edge, the row's assignment must
        /// also be of that kind. The element column is looked for as KNOTEN, then KANTE, then NAME.
        /// </summary>
        private DataTable FilterByGroup(BerichtAbschnitt aktuellerAbschnitt, DataTable tabelle)
        {
            string elementColumnName = string.Empty;
            if (tabelle.Columns.Contains("KNOTEN"))
            {
                elementColumnName = "KNOTEN";
            }
            else if (tabelle.Columns.Contains("KANTE"))
            {
                elementColumnName = "KANTE";
            }
            else if (tabelle.Columns.Contains("NAME"))
            {
                // "Name" is used later to read row values; DataTable column lookup ignores case,
                // so it finds the column NAME.
                elementColumnName = "Name";
            }
            else
            {
                return tabelle;
            }

            // Abschnittsbezeichnung
            bool? isKnoten = null;
            // The object type is read from the view configuration: first from a Tabelle element
            // with the relevant name, then from an Abschnitt element with that name.
            if (!string.IsNullOrEmpty(aktuellerAbschnitt.RelevanteTabelle))
            {
                var view = viewModus;
                if (view != null && view.Config != null)
                {
                    var table = view.Config.SelectSingleNode(string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", aktuellerAbschnitt.RelevanteTabelle));
                    if(table == null)
                        table = view.Config.SelectSingleNode(string.Format("/Viewdefinition/Abschnitt[@Name=\"{0}\"]", aktuellerAbschnitt.RelevanteTabelle));
                    
                    if(table != null)
                    {
                        var objtype = table.SelectSingleNode("@Objekttyp");
                        // Without an object type, every row with a group entry is kept, whether
                        // node or edge.
                        if (objtype != null)
                        {
                            // Any other object type text leaves isKnoten null, so no type check is
                            // done.
                            if (objtype.Value == "Kante")
                                isKnoten = false;
                            if(objtype.Value == "Knoten")
                                isKnoten = true;
                        }
                    }
                }
            }

            // Clone copies only the structure; matching rows are copied into the new table, so
            // callers detect filtering by the changed reference.
            var neueTabelle = tabelle.Clone();

            foreach (DataRow row in tabelle.Rows)
            {
                bool isValid = true;
                List<Gruppenzuordnung> relevanteGruppen;
                // The cell text is the key, and the dictionary compares case-sensitively. DBNull
                // gives empty text, so rows without an element are dropped unless an empty name is
                // assigned.
                if (!this.groupDictionary.TryGetValue(row[elementColumnName].ToString(), out relevanteGruppen))
                {
                    isValid = false;
                }

                if (isValid)
                {
                    if (isKnoten.HasValue)
                    {
                        bool isValidType = false;
                        // A row passes when any one of its assignments has the required kind.
                        foreach (Gruppenzuordnung node in relevanteGruppen)
                        {
                            if (isKnoten.Value && node.IsKnoten)
                            {
                                isValidType = true;
                                break;
                            }
                            if (!isKnoten.Value && node.IsKante)
                            {
                                isValidType = true;
                                break;
                            }
                        }

                        if (!isValidType)
                            isValid = false;

                    }

                    if(isValid)
                    {
                        DataRow newRow = neueTabelle.NewRow();
                        // ItemArray copies every value into the new row, which has the same
                        // columns as the clone.
                        newRow.ItemArray = row.ItemArray;
                        neueTabelle.Rows.Add(newRow);
                    }
                }
            }

            return neueTabelle;
        }

        /// <summary>
        /// Looks for the element id in every group's assignment list. It is used only for enum
        /// queries that return the NAME,ELEMENTREF pair in CreateSammelabschnitt.
        /// </summary>
        private bool IsInGroups(int elementId)
        {
            // With no group filter every element counts as part of the groups.
            if (!groupDictionary.Any<KeyValuePair<string, List<Gruppenzuordnung>>>())
                return true;


            foreach (var pair in groupDictionary.Values)
            {
                bool result = pair.Any<Gruppenzuordnung>(ent => { return ent.ElementID == elementId; });
                if (result)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs one table query and applies the group filter, then builds per-column metadata and
        /// writes the data rows, pairing them with comparison rows in a comparison report.
        /// Afterwards it inserts header rows, applies widths and adds the aggregate block. Returns
        /// true only if a table with at least one written row was added; otherwise it writes an
        /// empty-table notice.
        /// </summary>
        private bool CreateTabellenInhalte(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, string abfrage, string variablenname)
        {
            BerichtAbschnittTabelle tabelle = (aktuellerAbschnitt.Item as BerichtAbschnittTabelle);

            if (aktuellerAbschnitt.Unterabschnitt && !string.IsNullOrEmpty(aktuellerAbschnitt.UnterabschnittVariable))
            {
                // In a subsection the subsection variable fills "@1", and the type value used for
                // "@2" was already filled in by CreateTabelle.
                abfrage = abfrage.Replace("@1", aktuellerAbschnitt.UnterabschnittVariable.Replace("'", "''"));
            }

            // A null reader ends the method with false and writes no notice.
            using (DbDataReader DR = db.ReadSelect(abfrage))
            {
                if (DR == null)
                    return false;

                // The table is put into a DataSet with constraints turned off before loading, so
                // constraints taken from the reader's schema are not enforced while the rows load.
                table = new DataTable();
                DataSet ds = new DataSet();
                ds.Tables.Add(table);
                ds.EnforceConstraints = false;
                table.Load(DR);
                DR.Close();
            }

            bool istGefiltert = false;
            if (!string.IsNullOrEmpty(bericht.GruppenFilter))
            {
                // The reference comparison detects filtering: FilterByGroup returns the same
                // object when the result has no element column.
                DataTable tt = table;
                table = FilterByGroup(aktuellerAbschnitt, table);
                if (tt != table)
                {
                    // A note naming the group filter goes above the table only when the rows were
                    // actually filtered.
                    RenderArea zeile = new C1.C1Preview.RenderArea();
                    RenderText text = new RenderText();
                    text.Text = string.Format(Properties.Resources.BerichtGruppe, bericht.GruppenFilter);
                    text.Style.Font = FontStandard;
                    text.Style.FontBold = true;
                    text.Style.Spacing.Bottom = "0.3cm";
                    text.Width = "80%";
                    zeile.Children.Add(text);
                    abschnitt.Children.Add(zeile);
                    istGefiltert = true;
                }
            }

            int usedCols = 0;
            // This is decided on the filtered row count. It can still turn false at the end if no
            // row is written because of the display mode.
            bool returnValue = table.Rows.Count > 0;

            if (!returnValue)
            {
                WriteTabelleHatKeineDaten(aktuellerAbschnitt, abschnitt, variablenname);
            }
            else
            {
                int colItem = -1;

                // The key column is looked up only in a comparison report whose definition names
                // one that exists in the result; otherwise colItem stays -1.
                if (isVergleichsbericht)
                {
                    if (!string.IsNullOrEmpty(tabelle.PKeySpalte))
                    {
                        if (table.Columns.Contains(tabelle.PKeySpalte))
                        {
                            colItem = table.Columns[tabelle.PKeySpalte].Ordinal;
                        }
                    }
                }

                DataTable verglTable = new DataTable();
                bool verglDaten = false;

                if (isVergleichsbericht)
                {
                    // The comparison database runs the same final query text, with every
                    // substitution already applied, so both results refer to the same value.
                    DbDataReader VrglDR = dbVergleich.ReadSelect(abfrage);
                    verglTable.Load(VrglDR);
                    VrglDR.Close();

                    // The comparison table is filtered only when the main table was, so both are
                    // handled alike.
                    if (istGefiltert)
                        verglTable = FilterByGroup(aktuellerAbschnitt, verglTable);

                    verglDaten = verglTable.Rows.Count > 0;
                }

                bool metadaten = false;
                RenderTable rtab = new RenderTable();
                // The outer frame and the vertical lines are always drawn. Horizontal lines
                // between rows are drawn only when the definition asks for cell borders.
                rtab.Style.GridLines.Vert = LineDef.Default;
                rtab.Style.GridLines.Left = LineDef.Default;
                rtab.Style.GridLines.Right = LineDef.Default;
                rtab.Style.GridLines.Bottom = LineDef.Default;
                rtab.Style.GridLines.Top = LineDef.Default;
                if (tabelle.MitZellenRahmen)
                {
                    rtab.Style.GridLines.Horz = LineDef.Default;
                }
                rtab.Style.TextAlignHorz = AlignHorzEnum.Center;
                rtab.Style.Font = FontStandard;
                rtab.Style.TextColor = Color.Black;
                rtab.CellStyle.Padding.Left = "0.5mm";
                rtab.CellStyle.Padding.Right = "0.5mm";

                // Holds one entry per remaining result column, in column order. Every later loop
                // indexes it with the DataTable column index, so it must stay aligned with
                // table.Columns.
                List<SpaltenInfo> info = new List<SpaltenInfo>();

                bool unitsDisplayed = false;
                // Metainformationen der Tabelle auslesen
                for (int col = 0; col < table.Columns.Count; col++)
                {
                    string spaltenName = table.Columns[col].ColumnName;
                    SpaltenInfo spaltenInfo = new SpaltenInfo(spaltenName);

                    // Searches every configured row of the table definition for a column with the
                    // same name, ignoring case. If several rows define it, the first match is
                    // used.
                    IEnumerable<BerichtAbschnittTabelleZeileSpalte> spalte =
                      from t in tabelle.Zeile
                      where t.Spalte.Where<BerichtAbschnittTabelleZeileSpalte>(s => s.Name.ToUpper() == spaltenInfo.Name.ToUpper()).Count() > 0
                      select t.Spalte.Where<BerichtAbschnittTabelleZeileSpalte>(s => s.Name.ToUpper() == spaltenInfo.Name.ToUpper()).First();

                    if (spalte != null && spalte.Count() > 0)
                    {
                        BerichtAbschnittTabelleZeileSpalte s = spalte.First();

                        // Only a column whose hide class is currently hidden is removed from the
                        // data. A column marked Visible false stays in the table and is only
                        // skipped when writing.
                        if (!(string.IsNullOrEmpty(s.InvisibleKlasse))
                        && viewModus.IsInVisible(s.InvisibleKlasse))
                        {
                            // Removing the column shifts later columns down by one, so col is
                            // decremented to revisit the same index; the comparison table is
                            // trimmed at the same index so both tables keep matching column
                            // positions for the later cell-by-cell comparison.
                            table.Columns.Remove(table.Columns[col]);
                            if (isVergleichsbericht)
                            {
                                verglTable.Columns.Remove(verglTable.Columns[col]);
                            }
                            // Without this step the column that slid into position col would be
                            // skipped and get no SpaltenInfo, leaving info shorter than
                            // table.Columns and breaking every later info[col] lookup.
                            col--;
                            continue;
                        }

                        // An invisible column is still compared in a comparison report, so a
                        // difference there marks the row as different, but it is neither printed
                        // nor aggregated.
                        spaltenInfo.Visible = s.Visible;

                        #region Enum

                        if ((s.Enum != null) && (s.Enum.Length > 0))
                        {
                            // The enum must be defined under this name, because First throws
                            // otherwise. Its pairs are copied into a lookup keyed by number, and a
                            // value defined twice makes Add throw.
                            spaltenInfo.enumTyp = s.Enum;
                            spaltenInfo.enumInSpalte = new Dictionary<int, string>();
                            foreach (TypEnumWertepaar wert in bericht.Enum.Where(e => e.Name == s.Enum).Select(e => e.Wertepaar).First())
                            {
                                spaltenInfo.enumInSpalte.Add(wert.Wert, wert.DisplayName);
                            }
                        }

                        #endregion Enum

                        #region Displayname

                        if (s.SQLDisplayName != null)
                        {
                            // The display name query gets the sub-table value in place of '@1',
                            // with quotes doubled, and its result is cast to string.
                            spaltenInfo.DisplayName = (string)db.ReadSingleValue(s.SQLDisplayName.Replace("@1", variablenname.Replace("'", "''")));
                        }
                        else
                        {
                            spaltenInfo.DisplayName = s.DisplayName;
                        }

                        if (s.HideEmpty)
                        {
                            // With HideEmpty, a column whose resolved display name is empty or
                            // null is hidden, so one definition can drop columns that do not apply
                            // to a value.
                            spaltenInfo.Visible = (!string.IsNullOrEmpty(spaltenInfo.DisplayName));
                        }
                        #endregion Displayname

                        #region Numberformat

                        if (s.Nachkommastellen > 0)
                        {
                            // Two decimal places give "#,0.00", so 1234.5 is shown as 1,234.50 in
                            // invariant style.
                            spaltenInfo.Numberformat = "#,0." + string.Empty.PadRight(s.Nachkommastellen, '0');
                        }
                        else
                        {
                            spaltenInfo.Numberformat = "#,0";
                        }

                        #endregion Numberformat

                        #region Unit

                        // unit
                        if (s.Unit != null)
                        {
                            // A unit on any column turns on the second header row for the whole
                            // table.
                            spaltenInfo.Unit = s.Unit;
                            unitsDisplayed = true;
                        }

                        if (s.UnitReference != null)
                        {
                            // A resolving unit reference overrides both the number format and the
                            // unit text; an unknown reference leaves both as they were.
                            UnitReference ur = viewModus.GetUnitReference(s.UnitReference);
                            if (ur != null)
                            {
                                spaltenInfo.Numberformat = ur.Format;
                                spaltenInfo.Unit = ur.Text;
                                unitsDisplayed = true;
                            }
                        }

                        // sql unit
                        if (s.SQLUnit != null)
                        {
                            // The SQL unit is applied last, so its text wins over a fixed unit or
                            // a reference's text, while a reference's number format stays.
                            spaltenInfo.Unit = (string)db.ReadSingleValue(s.SQLUnit.Replace("@1", variablenname.Replace("'", "''")));
                            unitsDisplayed = true;
                        }

                        #endregion Unit

                        #region Breite

                        // The width is kept as text in cm with an invariant decimal point; 2.5
                        // becomes "2.5cm", which ValidateTabellendarstellung parses back.
                        if (s.BreiteSpecified)
                            spaltenInfo.breite = s.Breite.ToString(CultureInfo.InvariantCulture) + "cm";

                        #endregion Breite

                        #region Aggregat

                        spaltenInfo.aggregat = s.Aggregat;
                        // Each listed aggregate kind sets metadaten, which later adds the two-row
                        // aggregate block, and sets its start value.
                        switch (spaltenInfo.aggregat)
                        {
                            case TypAggregat.Durchschnitt:
                                metadaten = true;
                                spaltenInfo.aggregatwert = 0;
                                break;
                            case TypAggregat.Maximum:
                                metadaten = true;
                                // Maximum starts at the smallest double and Minimum at the
                                // largest, so the first value always replaces the start value;
                                // with no values the start value is what gets printed.
                                spaltenInfo.aggregatwert = Double.MinValue;
                                break;
                            case TypAggregat.Minimum:
                                metadaten = true;
                                spaltenInfo.aggregatwert = Double.MaxValue;
                                break;
                            case TypAggregat.Summe:
                                metadaten = true;
                                spaltenInfo.aggregatwert = 0;
                                break;
                            case TypAggregat.Anzahl:
                                metadaten = true;
                                spaltenInfo.aggregatwert = 0;
                                break;
                        }

                        #endregion Aggregat

                        #region Faktor

                        // The factor is applied only to floating-point columns in
                        // TryConvertZelleninhalt, before both formatting and aggregation.
                        spaltenInfo.faktor = s.Faktor;

                        #endregion Faktor

                        #region Toleranz für Berichtsvergleich

                        // The value from GetToleranz for the report's parameter group is stored
                        // for the comparison of main and comparison cells.
                        spaltenInfo.toleranzVergleich = s.GetToleranz(this.bericht.ParametergruppenToleranz);

                        #endregion Toleranz für Berichtsvergleich
                    }
                    else
                    {
                        // A column without a definition shows its SQL name, gets no aggregate and
                        // keeps Numberformat unset, which matters for the floating-point test
                        // below.
                        spaltenInfo.DisplayName = spaltenInfo.Name;
                        spaltenInfo.aggregat = TypAggregat.Ohne;
                    }

                    // isFloatingPoint
                    spaltenInfo.isFloatingPoint = table.Columns[col].DataType == typeof(double) || table.Columns[col].DataType == typeof(float) || (!string.IsNullOrEmpty(spaltenInfo.Numberformat) && table.Columns[col].DataType == typeof(System.Object));

                    // isInteger
                    spaltenInfo.isInteger = table.Columns[col].DataType == typeof(int) || table.Columns[col].DataType == typeof(short) || table.Columns[col].DataType == typeof(long);

                    // The flags above decide how cells are formatted. Double and float columns,
                    // and object columns that have a number format, are parsed as doubles; int,
                    // short and long columns are parsed as integers. Any other type, such as
                    // decimal, is shown as text.
                    info.Add(spaltenInfo);
                }

                // The id becomes the render table's Name, which lets ValidateTabellendarstellung
                // find the section of a generated table.
                string rtabName = BerichtsTabellenTyp.CreateTabellenId(aktuellerAbschnitt.Bezeichnung);
                rtab.Name = rtabName;

                // Auf Basis von Berichtsabschnittname, Format (Quer-/Hochformat) und Breite wird nach equal-Kriterien geprüft, ob bereits genug Tabellinformationen zur Position und Breite im RenderArea vorliegen.
                var isLandscape = (aktuellerAbschnitt.Orientierung == TypOrientierung.Querformat);
                double? tabellenBreite = null;
                if (tabelle.BreiteSpecified)
                {
                    // Stored as ten times the specified width; ValidateTabellendarstellung
                    // compares this value directly against the page width in document units, so a
                    // width of 12 is stored as 120.
                    tabellenBreite = tabelle.Breite * 10;
                }
                // A type is built for every table but is kept only when its section is not listed
                // yet.
                BerichtsTabellenTyp neuerBerichtsTyp = new BerichtsTabellenTyp(aktuellerAbschnitt.Bezeichnung, false, isLandscape, info, tabellenBreite);

                // Equality of BerichtsTabellenTyp looks only at the section name, so only the
                // first table of each section is recorded and later tables of the same section
                // reuse its column infos and width flag.
                if (!listBerichtsTabellenTyps.Contains(neuerBerichtsTyp))
                {
                    listBerichtsTabellenTyps.Add(neuerBerichtsTyp);
                }

                // Finds the stored type of this section, which carries the width flag from the
                // previous validation.
                BerichtsTabellenTyp bestBerichtsTyp = this.listBerichtsTabellenTyps.Find((ts) =>
                { return ts.BerichtsAbschnittsName == aktuellerAbschnitt.Bezeichnung; });

                if (bestBerichtsTyp != null)
                {
                    // The table id is the section name plus "__" plus a counter, so splitting at
                    // the separator gives back the plain section name, e.g. "Knoten__3" yields
                    // "Knoten".
                    string berTabAbschnittsName = BerichtsTabellenTyp.GetBerichtsAbschnittName(rtab.Name);
                    // The list is searched again by the plain section name recovered from the
                    // table id, and the first entry whose name starts with it is used.
                    foreach(var item in this.listBerichtsTabellenTyps)
                    {
                        if(item.BerichtsAbschnittsName.StartsWith(berTabAbschnittsName))
                        {
                            bestBerichtsTyp = item;
                            break;
                        }
                    }
                }

                // did the BER author specify a width
                if (tabelle.BreiteSpecified && !bestBerichtsTyp.IgnorePredefinedWidth)
                {
                    rtab.Width = string.Format("{0}cm", tabelle.Breite);
                }

                // vergleich
                if (isVergleichsbericht)
                {
                    // All comparison rows are queued. Pairing removes them one by one, and the
                    // rest are appended after the main rows.
                    this.listVerglDaten = new List<DataRow>();
                    for (int row = 0; row < verglTable.Rows.Count; row++)
                    {
                        DataRow rowD = verglTable.Rows[row];
                        this.listVerglDaten.Add(rowD);
                    }
                }

                bool neueGruppe = false;
                string prevGruppenValue = null;
                int itemsInGruppe = 0;
                // The result is -1 when no grouping column is defined or the result lacks it,
                // which switches to the gap after every fifth row.
                int colGruppe = GetColStartNeueGruppe(tabelle, table);

                for (int row = 0; row < table.Rows.Count; row++)
                {
                    // Counts rows since the last group start; CheckStartNeueGruppe resets it to 1
                    // whenever it starts a group.
                    itemsInGruppe++;
                    DataRow rowValuesComparisonDB = table.Rows[row];

                    if (!isVergleichsbericht)
                    {
                        // Without comparison every main row is written, and a new-group flag gives
                        // that row extra top padding.
                        neueGruppe = CheckStartNeueGruppe(aktuellerAbschnitt, tabelle, colGruppe, row, info, ref prevGruppenValue, rowValuesComparisonDB, ref itemsInGruppe);
                        CreateTabellenzeile(aktuellerAbschnitt, table, ref usedCols, rtab, info, ref neueGruppe, rowValuesComparisonDB, false, null);
                    }
                    else
                    {
                        DataRow rowComparedAgainst = null;
                        if (verglDaten)
                        {
                            if (this.listVerglDaten != null && this.listVerglDaten.Count > 0)
                            {
                                this.currentItem = null;
                                // The key is compared as text, so main and comparison keys match
                                // when their ToString forms are equal.
                                if (colItem > -1 && colItem < rowValuesComparisonDB.ItemArray.Length)
                                {
                                    this.currentItem = rowValuesComparisonDB.ItemArray[colItem].ToString();
                                }

                                if (this.currentItem == null)
                                {
                                    // Without a key column, rows are paired purely by position:
                                    // each row of the main table takes the next unused row of the
                                    // comparison table.
                                    rowComparedAgainst = this.listVerglDaten.First();
                                    this.listVerglDaten.RemoveAt(0);
                                }
                                else
                                {
                                    DataRow rowTemp = null;
                                    // With a key column, the first comparison row whose key text
                                    // matches is taken and removed, so each comparison row is
                                    // paired at most once; a main row with no match stays unpaired
                                    // and counts as different.
                                    for (int rowx = 0; rowx < this.listVerglDaten.Count; rowx++)
                                    {
                                        rowTemp = this.listVerglDaten[rowx];
                                        if (colItem < rowTemp.ItemArray.Length && rowTemp.ItemArray[colItem].ToString().Equals(this.currentItem))
                                        {
                                            rowComparedAgainst = rowTemp;
                                            this.listVerglDaten.RemoveAt(rowx);
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        bool istUnterschiedlich = false;
                        if (rowComparedAgainst == null)
                        {
                            istUnterschiedlich = true;
                        }
                        else
                        {
                            bool elemvergleich = false;
                            // Every column of the main row, visible or not, is checked against the
                            // same index in the paired row, using that column's format, enum flag
                            // and tolerance.
                            for (int col2 = 0; col2 < rowValuesComparisonDB.ItemArray.Length; col2++)
                            {
                                object wert = rowValuesComparisonDB.ItemArray[col2];
                                object wertVergleich = null;
                                if (col2 < rowComparedAgainst.ItemArray.Length)
                                {
                                    wertVergleich = rowComparedAgainst.ItemArray[col2];
                                }

                                // A comparison row with fewer columns counts as different in every
                                // column it lacks.
                                if (wertVergleich == null)
                                {
                                    elemvergleich = true;
                                }
                                else
                                {
                                    elemvergleich = !(WertEqualsWertVergleich(wert, wertVergleich, info[col2]));
                                }

                                // Once a difference is found the flag stays set; later equal
                                // columns cannot clear it.
                                if (!istUnterschiedlich)
                                    istUnterschiedlich = elemvergleich;
                            }
                        }

                        // Group detection runs on the main row before the display mode decides
                        // which lines are written, so the group state advances even for rows that
                        // are not shown.
                        neueGruppe = CheckStartNeueGruppe(aktuellerAbschnitt, tabelle, colGruppe, row, info, ref prevGruppenValue, rowValuesComparisonDB, ref itemsInGruppe);

                        // Alles writes every main row and its paired comparison row.
                        // NurAbweichungenLang writes every main row but the comparison row only
                        // when it differs. NurAbweichungenKurz writes both only when they differ.
                        // An unpaired main row counts as different but has no comparison row to
                        // show.
                        switch (this.eDiffAnzeigeModus)
                        {
                            case EReportDiffAnzeigeModus.Alles:
                                CreateTabellenzeile(aktuellerAbschnitt, table, ref usedCols, rtab, info, ref neueGruppe, rowValuesComparisonDB, false, null);
                                if (rowComparedAgainst != null)
                                {
                                    // Passing the main row as rowOrig lets CreateTabellenzeile
                                    // bold the comparison cells that differ.
                                    CreateTabellenzeile(aktuellerAbschnitt, table, ref usedCols, rtab, info, ref neueGruppe, rowComparedAgainst, true, rowValuesComparisonDB);
                                }
                                break;
                            case EReportDiffAnzeigeModus.NurAbweichungenLang:
                                CreateTabellenzeile(aktuellerAbschnitt, table, ref usedCols, rtab, info, ref neueGruppe, rowValuesComparisonDB, false, null);
                                if (istUnterschiedlich)
                                {
                                    if (rowComparedAgainst != null)
                                    {
                                        CreateTabellenzeile(aktuellerAbschnitt, table, ref usedCols, rtab, info, ref neueGruppe, rowComparedAgainst, true, rowValuesComparisonDB);
                                    }
                                }
                                break;
                            case EReportDiffAnzeigeModus.NurAbweichungenKurz:
                                if (istUnterschiedlich)
                                {
                                    CreateTabellenzeile(aktuellerAbschnitt, table, ref usedCols, rtab, info, ref neueGruppe, rowValuesComparisonDB, false, null);
                                    if (rowComparedAgainst != null)
                                    {
                                        CreateTabellenzeile(aktuellerAbschnitt, table, ref usedCols, rtab, info, ref neueGruppe, rowComparedAgainst, true, rowValuesComparisonDB);
                                    }
                                }
                                break;
                        }
                    }
                }

                // Comparison rows that were never paired exist only in the second database; they
                // are appended after all main rows, shaded as comparison data, and with no
                // original row, so no cell is shown bold.
                if (verglDaten && this.listVerglDaten != null)
                {
                    // The previous group value carries over from the main rows, so a change of
                    // group can be detected at the first appended row.
                    neueGruppe = false;
                    int row = 0;
                    while (this.listVerglDaten.Count > 0)
                    {
                        itemsInGruppe++;
                        DataRow rowC = this.listVerglDaten.First<DataRow>();
                        neueGruppe = CheckStartNeueGruppe(aktuellerAbschnitt, tabelle, colGruppe, row, info, ref prevGruppenValue, rowC, ref itemsInGruppe);
                        // These rows are shaded as comparison data and never count toward
                        // aggregates.
                        CreateTabellenzeile(aktuellerAbschnitt, table, ref usedCols, rtab, info, ref neueGruppe, rowC, true, null);
                        this.listVerglDaten.RemoveAt(0);
                        row++;
                    }
                }

                int kopfzeilen;
                if (unitsDisplayed)
                    kopfzeilen = 2;
                else
                    kopfzeilen = 1;
                // Header rows are inserted at the top only after all data rows are written, so
                // data rows are built from index 0 and shift down by one or two; the aggregate
                // block later starts at rtab.Rows.Count, which already includes them.
                rtab.Rows.Insert(0, kopfzeilen);
                // Marking the header rows as a header group makes them repeat at the top of each
                // page the table spans.
                rtab.RowGroups[0, kopfzeilen].Header = TableHeaderEnum.All;
                rtab.RowGroups[0, kopfzeilen].Style.TextColor = Color.Black;
                rtab.RowGroups[0, kopfzeilen].Style.FontBold = true;
                ((TableVector)(rtab.Rows[kopfzeilen - 1])).Style.GridLines.Bottom = LineDef.Default;
                ((TableVector)(rtab.Rows[kopfzeilen - 1])).CellStyle.Padding.Bottom = "1mm";
                ((TableVector)(rtab.Rows[0])).Style.GridLines.Top = LineDef.Default;
                rtab.RowGroups[0, kopfzeilen].Style.BackColor = Color.LightGray;

                int usedCols2 = 0;
                for (int col = 0; col < table.Columns.Count; col++)
                {
                    if (!info[col].Visible)
                    {
                        usedCols2++;
                        continue;
                    }

                    // Hidden columns get no table column; subtracting the number of hidden columns
                    // seen so far maps the data column to its visible position, e.g. with column 1
                    // hidden, data column 3 lands in table column 2.
                    int usCol = col - (usedCols2);

                    // Column titles go through ShowMarkupText, so they can use '#h' and '#t'
                    // markers for raised and lowered text.
                    ShowMarkupText(rtab.Cells[0, usCol].Area, info[col].DisplayName);

                    if (unitsDisplayed)
                    {
                        if (info[col].Unit != null && !string.IsNullOrEmpty(info[col].Unit))
                        {
                            // The unit is shown in brackets in the second header row, for example
                            // "[m]".
                            ShowMarkupText(rtab.Cells[1, usCol].Area, "[" + info[col].Unit + "]");
                        }
                    }

                    // Column widths from the definition apply only while the section is not set to
                    // ignore its defined widths.
                    if (info[col].breite.Length > 0 && !bestBerichtsTyp.IgnorePredefinedWidth)
                        rtab.Cols[usCol].Width = info[col].breite;
                }

                #region Aggregationsspalten

                if (metadaten)
                {
                    // The aggregate label row goes right after the last used row and the value row
                    // below it, giving the two-row group formatted after the loop.
                    int zaehler = rtab.Rows.Count;
                    usedCols2 = 0;
                    for (int col = 0; col < table.Columns.Count; col++)
                    {
                        if (!info[col].Visible)
                        {
                            usedCols2++;
                            continue;
                        }

                        int usCol = col - usedCols2;

                        if (info[col].aggregat != TypAggregat.Ohne)
                        {
                            string agg = "";

                            switch (info[col].aggregat)
                            {
                                case TypAggregat.Durchschnitt:
                                    // The sum collected during row output is divided here by the
                                    // number of parsed values; with zero values this is a division
                                    // by zero, which for double gives NaN.
                                    info[col].aggregatwert /= info[col].anzahl;
                                    agg = Properties.Resources.AggregatDurchschnitt;
                                    break;
                                case TypAggregat.Anzahl:
                                    agg = Properties.Resources.AggregatAnzahl;
                                    break;
                                case TypAggregat.Maximum:
                                    agg = Properties.Resources.AggregatMaximum;
                                    break;
                                case TypAggregat.Minimum:
                                    agg = Properties.Resources.AggregatMinimum;
                                    break;
                                case TypAggregat.Summe:
                                    agg = Properties.Resources.AggregatSumme;
                                    break;
                            }

                            rtab.Cells[zaehler, usCol].Text = agg;
                            if (info[col].aggregat == TypAggregat.Anzahl)
                            {
                                // For a count aggregate the number of values seen in the main rows
                                // is printed instead of the aggregate value.
                                rtab.Cells[zaehler + 1, usCol].Text = info[col].anzahl.ToString();
                            }
                            else
                            {
                                rtab.Cells[zaehler + 1, usCol].Text = info[col].aggregatwert.ToString(info[col].Numberformat);
                            }
                            // Numeric columns are right-aligned and all others left-aligned,
                            // matching the data cells above.
                            bool floatingOrInt = (info[col].isFloatingPoint || info[col].isInteger);
                            rtab.Cells[zaehler + 1, usCol].Style.TextAlignHorz = floatingOrInt ? C1.C1Preview.AlignHorzEnum.Right : C1.C1Preview.AlignHorzEnum.Left;
                        }
                    }

                    // The two-row block keeps at least one data row before it on its page and is
                    // shown in bold on light yellow, with a bold line above.
                    rtab.RowGroups[zaehler, 2].Footer = TableFooterEnum.None;
                    rtab.RowGroups[zaehler, 2].MinVectorsBefore = 1;
                    rtab.RowGroups[zaehler, 2].Style.TextColor = Color.Black;
                    rtab.RowGroups[zaehler, 2].Style.FontBold = true;
                    rtab.RowGroups[zaehler, 2].Style.BackColor = Color.LightYellow;
                    rtab.RowGroups[zaehler, 2].Style.GridLines.Top = LineDef.DefaultBold;
                }
                #endregion aggregation columns

                // usedCols is the row counter that CreateTabellenzeile advances; if every row was
                // filtered out, for example by a difference-only mode, the table is dropped and
                // the empty-table text is shown.
                if (usedCols > 0)
                {
                    abschnitt.Children.Add(rtab);
                }
                else
                {
                    WriteTabelleHatKeineDaten(aktuellerAbschnitt, abschnitt, variablenname);
                    returnValue = false;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns whether the text uses any "#h" or "#t" formatting.
        /// </summary>
        private bool HasMarkupText(string text)
        {
            // Returns true only on the second "#h"/"#t" marker, so a single marker is not counted;
            // markers come in open/close pairs.
            bool seen = false;

            // used is set by a '#' and cleared by the next character, so only the character right
            // after a '#' is tested. For "m#h2#h" the second '#h' returns true.
            bool used = false;
            foreach (char c in text)
            {
                if (c == '#')
                    used = true;
                else if (used)
                {
                    if (c == 'h' || c == 't')
                    {
                        if (seen)
                            return true;

                        seen = true;
                    }

                    used = false;
                }
            }

            return false;
        }

        /// <summary>
        /// Konvertiert einen Text mit Hoch- und Tiefstellungsdefinition, BV 23510
        /// </summary>
        /// <param name="area">Arbeitsbereich</param>
        /// <param name="text">Text der Hoch- und Tiefstellungsdefinition aufweisen kann</param>
        private RenderParagraph ShowMarkupText(C1.C1Preview.RenderArea area, string text)
        {
            C1.C1Preview.RenderParagraph para = new C1.C1Preview.RenderParagraph();

            // The paragraph is added to area before it is filled, and it is also returned so
            // callers can set its width and style.
            area.Children.Add(para);

            // teil collects plain characters until a marker flushes them as one run. For
            // "H#t2#tO", 'H' is added as normal text at the first '#t', '2' as subscript at the
            // second, and 'O' as normal text at the end.
            string teil = string.Empty;
            bool tiefgestellt = false;
            bool verwendet = false;

            foreach (char c in text)
            {
                // A "#" only arms the next character as a marker; it is never added to the text
                // itself.
                if (c == '#')
                    verwendet = true;
                else
                {
                    if (verwendet)
                    {
                        switch (c)
                        {
                            // A '#' can never reach this case because every '#' is consumed by the
                            // branch above, so "##" yields no literal '#'.
                            case '#':
                                teil += c;
                                break;
                            case 't':
                                // tiefgestellt only records whether a marker is open: the closing
                                // marker decides the position, so "#t...#h" renders as superscript
                                // and "#h...#t" as subscript.
                                if (tiefgestellt)
                                {
                                    para.Content.AddText(teil, C1.C1Preview.TextPositionEnum.Subscript);
                                    teil = string.Empty;
                                    tiefgestellt = false;
                                }
                                else
                                {
                                    para.Content.AddText(teil);
                                    teil = string.Empty;
                                    tiefgestellt = true;
                                }
                                break;
                            case 'h':
                                if (tiefgestellt)
                                {
                                    para.Content.AddText(teil, C1.C1Preview.TextPositionEnum.Superscript);
                                    teil = string.Empty;
                                    tiefgestellt = false;
                                }
                                else
                                {
                                    para.Content.AddText(teil);
                                    teil = string.Empty;
                                    tiefgestellt = true;
                                }
                                break;
                            // An unknown marker letter is kept as text while its '#' is dropped,
                            // so "#x" shows "x".
                            default:
                                teil += c;
                                break;
                        }

                        // Any character after '#' ends the marker state, so a marker is always
                        // exactly two characters.
                        verwendet = false;
                    }
                    else
                    {
                        // This check is always true, since '#' is handled by the branch above.
                        if (c != '#')
                            teil += c;
                    }
                }
            }

            // Text after the last marker, or after an opening marker that is never closed, is
            // added as normal text.
            if (!string.IsNullOrEmpty(teil))
                para.Content.AddText(teil);
            return para;
        }

        /// <summary>
        /// Returns the index of the column that decides what rows need to be grouped.
        /// </summary>
        private int GetColStartNeueGruppe(BerichtAbschnittTabelle tabelle, DataTable table)
        {
            if (!string.IsNullOrEmpty(tabelle.SpezGruppierungSpalte) && table.Columns.Contains(tabelle.SpezGruppierungSpalte))
            {
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    if (table.Columns[i].ColumnName.Equals(tabelle.SpezGruppierungSpalte))
                        return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Checks was a new group needs to be started.
        /// </summary>
        private bool CheckStartNeueGruppe(BerichtAbschnitt aktuellerAbschnitt, BerichtAbschnittTabelle tabelle, int colGruppe, int idxRow, List<SpaltenInfo> info, ref string prevGruppenValue, DataRow row, ref int itemsInGruppe)
        {
            bool neueGruppeFlag = false;

            bool groupValueChanged = false;
            string groupValue = null;
            if (colGruppe >= 0)
            {
                // The group value is the cell's display text, computed with the comparison flag
                // set so that it adds nothing to the aggregates or counts.
                groupValue = TryConvertZelleninhalt(aktuellerAbschnitt, info, row, colGruppe, true);
                // The first non-empty value only sets the starting group and does not count as a
                // change, so the first row never gets group spacing from the group column.
                if (string.IsNullOrEmpty(prevGruppenValue))
                    prevGruppenValue = groupValue;
                // Values are compared as display text, so two numbers that format to the same text
                // belong to one group.
                if (groupValue != prevGruppenValue)
                    groupValueChanged = true;
            }

            if (groupValueChanged)
            {
                prevGruppenValue = groupValue;
                neueGruppeFlag = true;
            }
            else
            {
                // Without a group column and without horizontal cell lines, a gap is inserted
                // after every fifth row to keep long tables readable; the counter is reset to 1 on
                // each new group.
                if (!tabelle.MitZellenRahmen && itemsInGruppe > 5 && colGruppe == -1)
                    neueGruppeFlag = true;
            }

            if (neueGruppeFlag)
                itemsInGruppe = 1;

            return neueGruppeFlag;
        }

        /// <summary>
        /// Adds a bold notice for an empty table. When a sub-table value is given, the text also
        /// names that value, so the reader sees which part is empty.
        /// </summary>
        private static void WriteTabelleHatKeineDaten(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, string variablenname)
        {
            RenderText text = new RenderText();
            if (string.IsNullOrEmpty(variablenname))
                text.Text = String.Format(Properties.Resources.TabelleIstLeer, aktuellerAbschnitt.Bezeichnung);
            else
                text.Text = String.Format(Properties.Resources.TeilTabelleIstLeer, aktuellerAbschnitt.Bezeichnung, variablenname);

            text.Style.FontBold = true;
            abschnitt.Children.Add(text);
        }

        /// <summary>
        /// Writes one DataRow into render row rowNum and then advances rowNum. Visible columns are
        /// placed left to right, shifted by the hidden columns before them. sindVergleichsdaten
        /// shades the row and keeps its values out of the aggregates; with rowOrig given, it also
        /// bolds the cells that differ.
        /// </summary>
        private void CreateTabellenzeile(BerichtAbschnitt aktuellerAbschnitt, DataTable table, ref int rowNum, RenderTable rtab, List<SpaltenInfo> info, ref bool neueGruppe, System.Data.DataRow row, bool sindVergleichsdaten, System.Data.DataRow rowOrig)
        {
            // This counts the hidden columns of this row, unlike the caller's usedCols, which is
            // passed in as rowNum.
            int usedCols = 0;
            for (int col = 0; col < table.Columns.Count; col++)
            {
                if (!info[col].Visible)
                {
                    usedCols++;
                    continue;
                }

                int usCol = col - usedCols;

                // For main rows this call also adds the value to the column's aggregate and count;
                // comparison rows are formatted the same way but not counted.
                string convValue = TryConvertZelleninhalt(aktuellerAbschnitt, info, row, col, sindVergleichsdaten);

                // Assigning to a cell beyond the current size extends the render table, which is
                // how each new row comes into being.
                rtab.Cells[rowNum, usCol].Text = convValue;
                bool floatingOrInt = (info[col].isFloatingPoint || info[col].isInteger);
                rtab.Cells[rowNum, usCol].Style.TextAlignHorz = floatingOrInt ? C1.C1Preview.AlignHorzEnum.Right : C1.C1Preview.AlignHorzEnum.Left;

                if (neueGruppe)
                {
                    ((TableVector)(rtab.Rows[rowNum])).CellStyle.Padding.Top = "2mm";
                    // The top padding is set on the whole row, so it only needs to be done once;
                    // the flag is cleared on the first visible cell.
                    neueGruppe = false;
                }

                if (sindVergleichsdaten)
                {
                    rtab.Cells[rowNum, usCol].Style.BackColor = Color.LightGray;
                    bool unterschied = false;
                    // A comparison row with no original, such as one appended after the main rows,
                    // shows no bold cells.
                    if (rowOrig != null)
                    {
                        // The bold flag marks only the cells of the comparison row that differ
                        // from the same column of the original row.
                        object wert = row.ItemArray[col];
                        object wertVergleich = null;
                        if (col < rowOrig.ItemArray.Length)
                        {
                            wertVergleich = rowOrig.ItemArray[col];
                        }

                        if (wertVergleich == null)
                        {
                            unterschied = true;
                        }
                        else
                        {
                            unterschied = !(WertEqualsWertVergleich(wert, wertVergleich, info[col]));
                        }
                    }
                    rtab.Cells[rowNum, usCol].Style.FontBold = unterschied;
                }
            }

            rowNum++;
        }

        /// <summary>
        /// Konvertiert den Zelleninhalt in Abhängigkeit der Aggregatangabe und dem Recordset.
        /// </summary>
        /// <param name="aktuellerAbschnitt">der Berichtsabschnitt, zu dem die Zelle gehört</param>
        /// <param name="info">Die Spalteninformationen, mit deren Hilfe die Aggregation ändert</param>
        /// <param name="row">Row, zu der die betreffende Zelle gehört.</param>
        /// <param name="col">Die im Zähler hochgezählte Spalte</param>
        /// <param name="isVergleichswert">Ist true, wenn es sich um den Vergleichswert handelt. Ist false, wenn es sich um den Originalwert handelt.</param>
        /// <returns>Zellenanzeigeinhalt, ggf. konvertiert.</returns>
        private string TryConvertZelleninhalt(BerichtAbschnitt aktuellerAbschnitt, List<SpaltenInfo> info, DataRow row, int col, bool isVergleichswert)
        {
            string ret = "";

            // The type flags are checked in order: floating point, enum, integer, then plain text.
            // A floating-point column that also has an enum is therefore formatted as a number.
            if (info[col].isFloatingPoint)
            {
                double value;
                // The cell text is parsed with the current culture. A failed parse, for example
                // the empty text of DBNull, gives an empty cell that is not counted.
                if (double.TryParse(row[col].ToString(), out value))
                {
                    // The factor scales the value before display and aggregation; 0.5 with factor
                    // 1000 and format "#,0" prints 500 and adds 500 to a sum.
                    value *= info[col].faktor;	// Multiplikationsfaktor

                    ret = value.ToString(info[col].Numberformat);

                    // Comparison values are shown but never counted into aggregates, so totals and
                    // averages refer to the main database only.
                    if (!isVergleichswert)
                    {
                        #region Aggregation
                        switch (info[col].aggregat)
                        {
                            case TypAggregat.Durchschnitt:
                                info[col].aggregatwert += value;
                                break;
                            case TypAggregat.Maximum:
                                info[col].aggregatwert = Math.Max(info[col].aggregatwert, value);
                                break;
                            case TypAggregat.Minimum:
                                info[col].aggregatwert = Math.Min(info[col].aggregatwert, value);
                                break;
                            case TypAggregat.Summe:
                                info[col].aggregatwert += value;
                                break;
                        }
                        // The count covers only values that could be parsed; cells that fail to
                        // parse add nothing, which lowers the divisor of the average.
                        info[col].anzahl++;
                        #endregion Aggregation
                    }
                }
                else
                {
                    ret = string.Empty;
                }
            }
            else if (info[col].enumInSpalte != null)
            {
                // The enum with this name must exist in the report definition; First() throws
                // otherwise.
                if (bericht.Enum.Where(e => e.Name == info[col].enumTyp).Select(e => e.ImmerUebersetzen).First())
                {
                    // With ImmerUebersetzen the translated name is shown whatever the section's
                    // enum display mode is.
                    TryTranslateEnum(info[col].enumInSpalte, row[col].ToString(), out ret);
                }
                else if (aktuellerAbschnitt.EnumDisplayMode != BerichtAbschnittEnumDisplayMode.NurWert)
                {
                    string prefix = "";
                    // WertMitDisplayName shows the value and the name; 3 with the name "Offen"
                    // becomes "3 - Offen". If the lookup fails, the prefix is not added.
                    if (aktuellerAbschnitt.EnumDisplayMode == BerichtAbschnittEnumDisplayMode.WertMitDisplayName)
                    {
                        prefix = row[col].ToString() + " - ";
                    }

                    if (TryTranslateEnum(info[col].enumInSpalte, row[col].ToString(), out ret))
                    {
                        ret = prefix + ret;
                    }
                }
                else
                {
                    // NurWert shows the raw cell text without any lookup.
                    ret = row[col].ToString();
                }

                // The enum count rises here once for every main value.
                if (!isVergleichswert)
                    info[col].anzahl++;
            }
            else if (info[col].isInteger)
            {
                int value;
                // Integer columns, including long ones, are parsed as int, so a value outside the
                // int range fails to parse and gives an empty cell.
                if (int.TryParse(row[col].ToString(), out value))
                {
                    // Integer cells ignore the column's number format and print the plain value.
                    ret = value.ToString();

                    if (!isVergleichswert)
                    {
                        #region Aggregation
                        switch (info[col].aggregat)
                        {
                            case TypAggregat.Durchschnitt:
                                info[col].aggregatwert += value;
                                break;
                            case TypAggregat.Maximum:
                                info[col].aggregatwert = Math.Max(info[col].aggregatwert, value);
                                break;
                            case TypAggregat.Minimum:
                                info[col].aggregatwert = Math.Min(info[col].aggregatwert, value);
                                break;
                            case TypAggregat.Summe:
                                info[col].aggregatwert += value;
                                break;
                        }
                        info[col].anzahl++;

                        #endregion Aggregation
                    }
                }
                else
                {
                    ret = string.Empty;
                }
            }
            else
            {
                // Text cells show the value's ToString, so DBNull appears as an empty cell but
                // still counts toward the count aggregate.
                ret = row[col].ToString();
                if (!isVergleichswert)
                    info[col].anzahl++;
            }

            return ret;
        }

        /// <summary>
        /// Only sets font flags. Any value not listed leaves the style unchanged, so bold from a
        /// heading line stays.
        /// </summary>
        private void SetAuszeichnung(RenderObject rt, TypAuszeichnung auszeichnung)
        {
            switch (auszeichnung)
            {
                case TypAuszeichnung.Fett:
                    rt.Style.FontBold = true;
                    break;
                case TypAuszeichnung.Kursiv:
                    rt.Style.FontItalic = true;
                    break;
                case TypAuszeichnung.Unterstrichen:
                    rt.Style.FontUnderline = true;
                    break;
                case TypAuszeichnung.FettKursiv:
                    rt.Style.FontBold = true;
                    rt.Style.FontItalic = true;
                    break;
                case TypAuszeichnung.FettUnterstrichen:
                    rt.Style.FontBold = true;
                    rt.Style.FontUnderline = true;
                    break;

            }
        }

        /// <summary>
        /// Lays out a row-wise section: each configured line becomes a horizontal strip with an
        /// optional caption, the values from CreateZeileninhalt and an optional trailing text. It
        /// returns true in every case, so such a section is printed even when every line was
        /// skipped.
        /// </summary>
        private bool CreateZeilen(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt)
        {
            // Starts true only for a comparison report; if any row's hide class is hidden in the
            // comparison mode, this flag becomes false for the rest of the section.
            bool istGleich = isVergleichsbericht;
            BerichtAbschnittZeilenweise tabelle = (aktuellerAbschnitt.Item as BerichtAbschnittZeilenweise);

            foreach (BerichtAbschnittZeilenweiseZeile zeile in tabelle.Zeile)
            {
                // A line whose hide class is hidden in the current view is left out entirely.
                if (!(string.IsNullOrEmpty(zeile.InvisibleKlasse)))
                {
                    if (viewModus.IsInVisible(zeile.InvisibleKlasse))
                        continue;

                    if (istGleich)
                        if (vergleichsDatenbank.CurrentMode.IsInVisible(zeile.InvisibleKlasse))
                            istGleich = false;
                }

                RenderArea reihe = new C1.C1Preview.RenderArea();
                // Caption, values and trailing text are placed inline, left to right, in one
                // strip.
                reihe.Stacking = StackingRulesEnum.InlineLeftToRight;
                reihe.Style.Font = FontStandard;
                reihe.Style.Padding.Bottom = "1mm";
                // A spacing value from the definition is used as given, in any unit string the
                // preview accepts.
                if (zeile.Abstand != null)
                    reihe.Style.Spacing.Top = zeile.Abstand;
                reihe.Height = Unit.Auto;

                if (zeile.Beschriftung != null)
                {
                    C1.C1Preview.RenderParagraph text = ShowMarkupText(reihe, zeile.Beschriftung.Text);
                    // The caption width is the line's own width if set, else the section's caption
                    // width, else automatic, so the captions of a section can line up in one
                    // column.
                    if (zeile.Beschriftung.Breite != null)
                        text.Width = zeile.Beschriftung.Breite;
                    else if (tabelle.BreiteBeschriftung != null)
                        text.Width = tabelle.BreiteBeschriftung;
                    else
                        text.Width = Unit.Auto;
                    if (zeile.Format == TypZeileFormat.Ueberschrift)
                        text.Style.FontBold = true;

                    SetAuszeichnung(text, zeile.Beschriftung.Auszeichnung);
                }

                bool gleichIO = true;
                // When no statement is found for the database type, the line shows only its
                // caption and trailing text.
                if (SqlHelper.GetSuitableSqlStatement(zeile.Inhalt.SQL, db.DbManagerType) != null)
                {
                    bool hasMarkup = false;
                    if (zeile.TextHinten != null && zeile.TextHinten.Text != null && gleichIO)
                    {
                        // Markup in the trailing text is checked first so that CreateZeileninhalt
                        // adds 0.4mm of top padding to the value tables.
                        hasMarkup = HasMarkupText(zeile.TextHinten.Text);
                    }

                    // A row whose content query yields no usable value is skipped entirely,
                    // including its caption.
                    gleichIO = CreateZeileninhalt(zeile, aktuellerAbschnitt, tabelle, ref reihe, hasMarkup);
                    if (!gleichIO)
                        continue;
                }

                if (zeile.TextHinten != null && zeile.TextHinten.Text != null && gleichIO)
                {
                    RenderParagraph text = ShowMarkupText(reihe, zeile.TextHinten.Text);
                    text.Width = Unit.Auto;
                    text.Style.TextAlignVert = AlignVertEnum.Top;
                    if (zeile.Format == TypZeileFormat.Ueberschrift)
                        text.Style.FontBold = true;

                    SetAuszeichnung(text, zeile.TextHinten.Auszeichnung);
                }

                abschnitt.Children.Add(reihe);
            }
            return true;
        }

        /// <summary>
        /// Reads the line's values from the main database, and from the comparison database in a
        /// comparison report, and adds one small table per value to zeile holding the prefix, the
        /// main value and possibly the comparison value. It returns false as soon as the main
        /// values are missing or a used value is null; CreateZeilen then drops the whole line,
        /// including tables already added.
        /// </summary>
        private bool CreateZeileninhalt(TypZeile aktuelleZeile, BerichtAbschnitt aktuellerAbschnitt, BerichtAbschnittZeilenweise zeilenweise, ref RenderArea zeile, bool hasMarkup)
        {
            bool istGleich = isVergleichsbericht;
            List<object> werteDB = null;
            List<object> werteDBVergleich = null;

            // In a subsection a copy of the line is made, with '@1' replaced in each SQL variant
            // and in the alternative query, so the shared definition keeps its placeholders for
            // the next subsection value.
            if (aktuellerAbschnitt.Unterabschnitt && !string.IsNullOrEmpty(aktuellerAbschnitt.UnterabschnittVariable))
            {
                string unterabschnittVariable = aktuellerAbschnitt.UnterabschnittVariable.Replace("'", "''");
                TypZeile tzNeu = new TypZeile();
                tzNeu.Inhalt = new TypZeileInhalt();
                tzNeu.Inhalt.SQL = new List<SingleSqlExpression>();
                foreach (SingleSqlExpression ssql in aktuelleZeile.Inhalt.SQL)
                {
                    SingleSqlExpression ssqlnew = new SingleSqlExpression();
                    ssqlnew.Dialect = ssql.Dialect;
                    ssqlnew.Value = ssql.Value.Replace("@1", unterabschnittVariable);
                    tzNeu.Inhalt.SQL.Add(ssqlnew);
                }
                tzNeu.Inhalt.AnzahlWerte = aktuelleZeile.Inhalt.AnzahlWerte;
                if (aktuelleZeile.Inhalt.AbfrageAlternativ != null)
                {
                    tzNeu.Inhalt.AbfrageAlternativ = aktuelleZeile.Inhalt.AbfrageAlternativ.Replace("@1", unterabschnittVariable);
                }

                werteDB = GetWerteListeVonDirectDatabase(db, tzNeu);
                // istGleich starts equal to the comparison flag, so the comparison database is
                // only queried in a comparison report.
                if (istGleich)
                    werteDBVergleich = GetWerteListeVonDirectDatabase(dbVergleich, tzNeu);
            }
            else
            {
                werteDB = GetWerteListeVonDirectDatabase(db, aktuelleZeile);
                if (istGleich)
                    werteDBVergleich = GetWerteListeVonDirectDatabase(dbVergleich, aktuelleZeile);
            }

            string[] prefixBezeichnungen = null;
            if (aktuelleZeile.Inhalt.TextPraefix != null)
            {
                // TextPraefix holds one prefix per value, separated by ';'.
                prefixBezeichnungen = aktuelleZeile.Inhalt.TextPraefix.Split(new char[] { ';' });
            }

            for (int i = 0; i < aktuelleZeile.Inhalt.AnzahlWerte; i++)
            {
                if (werteDB == null)
                    return false;

                // Only the first AnzahlWerte values are used; a missing or null value ends the
                // whole row, so later values are not shown either.
                object werteDBOrig = werteDB[i];
                if (werteDBOrig == null)
                    return false;

                if (werteDBOrig == System.DBNull.Value)
                    return false;

                object wert2 = "";

                bool unterschied = false;
                if (isVergleichsbericht)
                {
                    if (werteDBVergleich != null && i < werteDBVergleich.Count)
                    {
                        wert2 = werteDBVergleich[i];
                        if (wert2 == null || wert2 == System.DBNull.Value)
                        {
                            wert2 = "";
                        }
                    }
                    else
                    {
                        wert2 = "";
                    }

                    // A missing comparison value is compared as an empty string, so a value
                    // present only in the main database counts as different.
                    unterschied = !(WertEqualsWertVergleich(werteDBOrig, wert2, aktuelleZeile));

                    // In the difference modes, only differing values show the comparison value
                    // next to the main value; in the Alles mode it is always shown.
                    istGleich = (this.eDiffAnzeigeModus == EReportDiffAnzeigeModus.Alles) || unterschied;
                }

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Both values are converted with the same line settings, so enum names, decimals
                // and grouping match when they are shown side by side.
                werteDBOrig = TryConvertZeileninhalt(aktuelleZeile, aktuellerAbschnitt, werteDBOrig);
                sb.Append(werteDBOrig.ToString());

                System.Text.StringBuilder sb2 = new System.Text.StringBuilder();
                wert2 = TryConvertZeileninhalt(aktuelleZeile, aktuellerAbschnitt, wert2);
                sb2.Append(wert2.ToString());

                if (aktuelleZeile.Inhalt.Unit != null || aktuelleZeile.Inhalt.UnitReference != null)
                {
                    string unit = aktuelleZeile.Inhalt.Unit;
                    // A unit reference overrides the fixed unit only when it resolves.
                    if (aktuelleZeile.Inhalt.UnitReference != null)
                    {
                        UnitReference ur = viewModus.GetUnitReference(aktuelleZeile.Inhalt.UnitReference);
                        if (ur != null)
                        {
                            unit = ur.Text;
                        }
                    }

                    // For a single value in a comparison display the unit is printed only after
                    // the comparison value, not twice.
                    if (!istGleich || aktuelleZeile.Inhalt.AnzahlWerte > 1)
                    {
                        sb.Append(" ");
                        sb.Append(unit);
                    }

                    if (istGleich)
                    {
                        sb2.Append(" ");
                        sb2.Append(unit);
                    }
                }

                bool istbiszuText = false;
                // Without comparison these stay 0, and the table keeps its 1x2 shape of a prefix
                // cell and a value cell.
                int vergleichZeile = 0;
                int vergleichSpalte = 0;
                RenderTable text = new RenderTable(1, 2);

                if (isVergleichsbericht)
                {

                    int anzWerte = aktuelleZeile.Inhalt.AnzahlWerte;
                    // A single value uses three columns: prefix, main value and comparison value
                    // side by side; several values use two columns and put the comparison value in
                    // the last row.
                    int anzCols = aktuelleZeile.Inhalt.AnzahlWerte > 1 ? 2 : 3;

                    if (aktuelleZeile.Inhalt.AnzahlWerte == 1)
                    {
                        // Free-text rows, recognised by these words in the caption, place the
                        // comparison value below the main value instead of beside it, so long text
                        // keeps the full width.
                        if (aktuelleZeile.Beschriftung != null && (aktuelleZeile.Beschriftung.Text.Contains("Anwender") || aktuelleZeile.Beschriftung.Text.Contains("Benutzer") || aktuelleZeile.Beschriftung.Text.Contains("Kommentar")))
                        {
                            anzWerte = 2;
                            anzCols = 2;
                            istbiszuText = true;
                        }
                    }

                    // With two values each value gets a 2x2 table whose comparison cell is [1,1].
                    // A free-text line also gets 2x2, with the comparison value below the main
                    // value.
                    text = new RenderTable(anzWerte, anzCols);
                    vergleichZeile = anzWerte - 1;
                    vergleichSpalte = anzCols - 1;
                }

                if (prefixBezeichnungen != null)
                {
                    // The prefix list must hold at least AnzahlWerte entries separated by ';', or
                    // this index throws.
                    text.Cells[0, 0].Text = prefixBezeichnungen[i];
                    text.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Left;
                }

                // The main value always goes into row 0, column 1, next to the prefix.
                text.Cells[0, 1].Text = sb.ToString();
                if (istGleich)
                {
                    // The comparison value always goes into the last row and last column; with one
                    // value and three columns that is cell [0,2].
                    text.Cells[vergleichZeile, vergleichSpalte].Text = sb2.ToString();
                    text.Cells[vergleichZeile, vergleichSpalte].Style.BackColor = Color.LightGray;
                }

                if (zeilenweise.RechtsbündigInhalt)
                {
                    for (int a2 = 0; a2 < text.Rows.Count; a2++)
                    {
                        for (int b2 = 0; b2 < text.Cols.Count; b2++)
                        {
                            // The first column holds the prefix and keeps its left alignment.
                            if (b2 != 0)
                            {
                                text.Cells[a2, b2].Style.TextAlignHorz = AlignHorzEnum.Right;
                            }
                        }
                    }
                }

                // The value width is the line's own if set, else the section's, else 9cm in a
                // comparison report except for free-text lines, else automatic.
                if (aktuelleZeile.Inhalt.Breite != null)
                    text.Width = aktuelleZeile.Inhalt.Breite;
                else if (zeilenweise.BreiteInhalt != null)
                    text.Width = zeilenweise.BreiteInhalt;
                else if (isVergleichsbericht && !istbiszuText)
                    text.Width = "9cm";
                else
                    text.Width = Unit.Auto;

                text.ColumnSizingMode = TableSizingModeEnum.AllRows;
                text.CellStyle.Padding.All = "0mm";
                if (hasMarkup)
                {
                    text.CellStyle.Padding.Top = "0.4mm";
                }

                if (aktuelleZeile.Format == TypZeileFormat.Ueberschrift)
                {
                    text.Style.FontBold = true;
                }
                else if (isVergleichsbericht && this.eDiffAnzeigeModus == EReportDiffAnzeigeModus.Alles)
                {
                    // In Alles mode every comparison value is shown, so the differing ones are
                    // marked in bold; heading lines are bold throughout instead.
                    if (unterschied)
                    {
                        text.Cells[vergleichZeile, vergleichSpalte].Style.FontBold = true;
                    }
                }


                SetAuszeichnung(text, aktuelleZeile.Inhalt.Auszeichnung);

                text.Style.Spacing.Left = "2mm";

                zeile.Children.Add(text);
            }
            return true;
        }

        /// <summary>
        /// Returns the first AnzahlWerte values of the first result row. It returns null when the
        /// query fails or when no value is non-empty even after the alternative query. A missing
        /// database gives an empty list.
        /// </summary>
        private List<object> GetWerteListeVonDirectDatabase(DirectDatabase database, TypZeile aktuelleZeile)
        {
            if (database == null)
                return new List<object>();

            List<Object> rv;
            string sql = SqlHelper.GetSuitableSqlStatement(aktuelleZeile.Inhalt.SQL, database.DbManagerType);
            // A failed query is logged with its text and gives null, which makes the caller skip
            // the line.
            DbDataReader DR = database.ReadSelect(sql);
            if (DR == null)
            {
                Evdania.IO.Logger.Log.Message("Fehler beim Ausführen der Abfrage " + sql);
                rv = null;
            }
            else
            {
                rv = new List<Object>(aktuelleZeile.Inhalt.AnzahlWerte);
                bool daten = false;
                // A row with every value empty or null is treated as no data and triggers the
                // alternative query.
                if (DR != null && DR.Read())
                {
                    for (int i = 0; i < aktuelleZeile.Inhalt.AnzahlWerte; i++)
                    {
                        // GetValue needs at least AnzahlWerte columns in the result; with fewer
                        // columns it throws.
                        object werteDBorig = DR.GetValue(i);
                        rv.Add(werteDBorig);
                        // DBNull has empty text, so a null value counts as no data here.
                        if (!(werteDBorig.ToString().Equals("")))
                        {
                            daten = true;
                        }
                    }
                }

                if (!daten)
                {
                    if (aktuelleZeile.Inhalt.AbfrageAlternativ != null)
                    {
                        // The alternative query is used as one statement, without choosing a
                        // variant per database type.
                        DR = database.ReadSelect(aktuelleZeile.Inhalt.AbfrageAlternativ);
                        if (DR.Read())
                        {
                            // The alternative query result replaces the first result entirely,
                            // even if that held only empty values.
                            rv = new List<Object>(aktuelleZeile.Inhalt.AnzahlWerte);
                            for (int i = 0; i < aktuelleZeile.Inhalt.AnzahlWerte; i++)
                            {
                                object werteDBorig = DR.GetValue(i);
                                rv.Add(werteDBorig);
                                if (!(werteDBorig.ToString().Equals("")))
                                {
                                    daten = true;
                                }
                            }
                        }
                    }
                }
                DR.Close();
                // null tells the caller there is no data, which makes CreateZeileninhalt skip the
                // row.
                if (!daten)
                {
                    rv = null;
                }
            }
            return rv;
        }

        /// <summary>
        /// Konvertiert den Zelleninhalt einer Reihe in ihren Anzeigewert.
        /// </summary>
        /// <param name="aktuelleZeile">Die relevante Zeile</param>
        /// <param name="aktuellerAbschnitt">der Berichtsabschnitt, zu dem die Zeile gehört</param>
        /// <param name="wert">der Wert, der konvertiert werden soll</param>
        /// <returns>Der Anzeigewert, Enumeration wird bei Bedarf aufgelöst, Zahlenwert wird gerundet.</returns>
        private Object TryConvertZeileninhalt(TypZeile aktuelleZeile, BerichtAbschnitt aktuellerAbschnitt, Object wert)
        {
            // An enum takes precedence over numeric formatting. Enum values follow the same
            // display rules as table cells, but are looked up by enum name.
            if ((aktuelleZeile.Inhalt.Enum != null) && (aktuelleZeile.Inhalt.Enum.Length > 0))
            {
                string ret = wert.ToString();

                if (bericht.Enum.Where(e => e.Name == aktuelleZeile.Inhalt.Enum).Select(e => e.ImmerUebersetzen).First())
                {
                    TryTranslateEnum(aktuelleZeile.Inhalt.Enum, wert.ToString(), out ret);
                }
                else if (aktuellerAbschnitt.EnumDisplayMode != BerichtAbschnittEnumDisplayMode.NurWert)
                {
                    string prefix = string.Empty;
                    if (aktuellerAbschnitt.EnumDisplayMode == BerichtAbschnittEnumDisplayMode.WertMitDisplayName)
                    {
                        prefix = wert.ToString() + " - ";
                    }

                    if (TryTranslateEnum(aktuelleZeile.Inhalt.Enum, wert.ToString(), out ret))
                    {
                        ret = prefix + ret;
                    }
                }
                // Without ImmerUebersetzen and in NurWert mode, ret keeps the raw text.
                wert = ret;
            }
            else if (wert is Double)
            {
                // Doubles get the line's decimals, or those of a resolving unit reference. Two
                // decimals give "#,0.00", so 1234.567 shows as 1,234.57 with English separators.
                int anzahl = aktuelleZeile.Inhalt.Nachkommastellen;

                if (aktuelleZeile.Inhalt.UnitReference != null)
                {
                    UnitReference ur = viewModus.GetUnitReference(aktuelleZeile.Inhalt.UnitReference);
                    if (ur != null)
                    {
                        anzahl = ur.Nachkommastellen;
                    }
                }

                string format;
                if (anzahl > 0)
                {
                    format = "#,0." + string.Empty.PadRight(anzahl, '0');
                }
                else
                {
                    format = "#,0";
                }

                wert = ((Double)wert).ToString(format);
            }
            else if (wert is Int16)
            {
                // Integer types get thousands grouping; 12000 becomes 12,000 with English
                // separators.
                wert = ((Int16)wert).ToString("#,0");
            }
            else if (wert is Int32)
            {
                wert = ((Int32)wert).ToString("#,0");
            }
            else if (wert is Int64)
            {
                wert = ((Int64)wert).ToString("#,0");
            }
            // Values of other types come back unchanged, and the caller shows them with ToString.
            return wert;
        }

        /// <summary>
        /// Konvertiert einen Enumerationswert in seine Bezeichnung
        /// </summary>
        /// <param name="enumName">Name der Enumeration lt. config.xml</param>
        /// <param name="enumWert">Wert, der in der Enumeration gespeichert ist</param>
        /// <returns>Anzeigename des Enumerationswertes</returns>
        private bool TryTranslateEnum(string enumName, string enumWert, out string enumDisplayname)
        {
            bool retVal = false;
            int enumInt = -1;
            // On failure the raw value is returned as display text, so an unknown enum value is
            // still shown.
            enumDisplayname = enumWert;
            // A non-numeric value is not looked up and comes back unchanged. First throws if no
            // enum with this name is defined.
            if (int.TryParse(enumWert, out enumInt))
            {
                foreach (TypEnumWertepaar wert in bericht.Enum.Where(e => e.Name == enumName).Select(e => e.Wertepaar).First())
                {
                    // The first pair with the same number wins, and the search stops there.
                    if (wert.Wert.Equals(enumInt))
                    {
                        enumDisplayname = wert.DisplayName;
                        retVal = true;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Konvertiert einen Enumerationswert in seine Bezeichnung
        /// </summary>
        /// <param name="enumWertepaare">Wertepaare der Enumeration</param>
        /// <param name="enumWert">Wert, der in der Enumeration gespeichert ist</param>
        /// <returns>Anzeigename des Enumerationswertes</returns>
        private bool TryTranslateEnum(Dictionary<int, string> enumWertepaare, string enumWert, out string enumDisplayname)
        {
            bool retVal = false;
            int enumInt = -1;
            // TryGetValue sets the out value to null on a missing key, so an unknown value gives a
            // null display name here, unlike the overload above.
            enumDisplayname = enumWert;
            if (int.TryParse(enumWert, out enumInt))
            {
                if (enumWertepaare.TryGetValue(enumInt, out enumDisplayname))
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Builds every section referenced by a collective section under a small heading, for one
        /// enum value or for none. Returns whether any of them had data. A name that resolves to
        /// anything other than a plain section is skipped.
        /// </summary>
        private bool CreateUnterabschnitte(RenderArea abschnitt, OutlineNode outline, BerichtSammelabschnitt sammelAbschnitt, string variable)
        {
            bool daten = false;
            foreach (BerichtSammelabschnittAbschnittRef abschnittRef in sammelAbschnitt.AbschnittRef)
            {
                IAbschnitt subAbschnitt = bericht.GetAbschnittByName(abschnittRef.Name);
                if (subAbschnitt is BerichtAbschnitt)
                {
                    BerichtAbschnitt aktuellerAbschnitt = (subAbschnitt as BerichtAbschnitt);
                    // These flags are written onto the shared section object and stay set after
                    // this call; CreateTabellenInhalte and CreateZeileninhalt read them to replace
                    // "@1" with the current value.
                    aktuellerAbschnitt.Unterabschnitt = true;
                    aktuellerAbschnitt.UnterabschnittVariable = variable;

                    RenderText text = new C1.C1Preview.RenderText();
                    text.Text = aktuellerAbschnitt.Bezeichnung;
                    text.Style.Font = FontUeberschrift4;
                    text.Style.Padding.Bottom = "0.2cm";
                    if (!string.IsNullOrEmpty(abschnittRef.Abstand))
                    {
                        text.Style.Padding.Top = abschnittRef.Abstand;
                    }
                    abschnitt.Children.Add(text);

                    // All subsections write into the same area and share the collective section's
                    // outline node, so diagrams add their entries under it.
                    daten |= CreateAbschnittDetail(aktuellerAbschnitt, abschnitt, outline);
                }
            }
            return daten;
        }

        /// <summary>
        /// Builds a collective section. With an enum query, all referenced subsections are repeated
        /// for each returned value, and each value after the first starts on a new page; without
        /// one, they are built once. The section is appended only if some subsection had data or
        /// empty sections are printed.
        /// </summary>
        private void CreateSammelabschnitt(BerichtSammelabschnitt sammelAbschnitt)
        {
            bool daten = false;

            OutlineNode outline = null;
            RenderArea abschnitt = CreateAbschnittArea(sammelAbschnitt, out outline);

            if (!string.IsNullOrEmpty(sammelAbschnitt.EnumSQL))
            {
                using (DbDataReader reader = db.ReadSelect(sammelAbschnitt.EnumSQL))
                {
                    // A failed enum query drops the whole collective section without a notice.
                    if (reader == null)
                        return;


                    // Only an enum query returning exactly the columns NAME and ELEMENTREF is
                    // filtered by the group filter; any other query lists all rows.
                    bool specialGroupEnum = (sammelAbschnitt.EnumSQL.Replace(" ", "").ToUpper().Contains("NAME,ELEMENTREF") && reader.FieldCount == 2);
                    bool erster = true;
                    while (reader.Read())
                    {
                        if (specialGroupEnum)
                        {
                            try
                            {
                                // A row whose second column does not read as an integer is
                                // skipped, not shown.
                                if (!IsInGroups(reader.GetInt32(1)))
                                    continue;
                            }
                            catch (InvalidCastException)
                            {
                                continue;
                            }
                        }

                        RenderText text = new C1.C1Preview.RenderText();
                        // Column 0 must be text; it is both the heading and the value handed to
                        // the subsections.
                        text.Text = reader.GetString(0);
                        text.Style.Font = FontUeberschrift4;
                        text.Style.FontBold = true;
                        if (erster) erster = false;
                        else
                            text.BreakBefore = BreakEnum.Page;
                        text.Style.Padding.Bottom = "0.2cm";
                        abschnitt.Children.Add(text);

                        // The section is kept if any enum value had data, or if empty sections
                        // are printed anyway.
                        daten |= CreateUnterabschnitte(abschnitt, outline, sammelAbschnitt, reader.GetString(0));
                    }
                }
            }
            else
            {
                // With a null variable the subsections still get Unterabschnitt set, but every
                // '@1' replacement is skipped because the variable is empty.
                daten = CreateUnterabschnitte(abschnitt, outline, sammelAbschnitt, null);
            }

            if (daten || bericht.LeereAbschnitteDrucken)
            {
                AppendAbschnitt(sammelAbschnitt, abschnitt, outline);
            }
        }

        /// <summary>
        /// Builds the area every section starts with: a page break, a landscape layout if needed, a
        /// title row with the date on the right, and an optional hint text. It also returns the
        /// outline node that points at the title.
        /// </summary>
        private RenderArea CreateAbschnittArea(IAbschnitt aktuellerAbschnitt, out OutlineNode outline)
        {
            RenderArea abschnitt = new C1.C1Preview.RenderArea();
            abschnitt.BreakBefore = BreakEnum.Page;
            if (aktuellerAbschnitt.Orientierung == TypOrientierung.Querformat)
            {
                LayoutChangeNewPage pageLayoutChange = new C1.C1Preview.LayoutChangeNewPage();
                abschnitt.LayoutChangeBefore = pageLayoutChange;
                pageLayoutChange.Nested = true;
                // The cloned layout keeps the shared header and footer and only switches to
                // landscape for this section; Nested makes it apply only to this area.
                pageLayoutChange.PageLayout = document.PageLayout.Clone();
                pageLayoutChange.PageLayout.PageSettings.Landscape = true;
            }

            RenderArea horizontal = new C1.C1Preview.RenderArea();
            horizontal.Stacking = StackingRulesEnum.BlockLeftToRight;

            RenderText text = new RenderText();
            text.Text = aktuellerAbschnitt.Bezeichnung;
            text.Style.Font = FontUeberschrift3;
            text.Style.FontBold = true;
            // When there is a hint text, the 1cm gap moves from the title to the hint, so the
            // space before the content stays the same.
            if (string.IsNullOrEmpty(aktuellerAbschnitt.Hinweistext))
            {
                text.Style.Spacing.Bottom = "1cm";
            }
            // Title and date share the row at 80% and 20% of the width.
            text.Width = "80%";

            outline = new C1.C1Preview.OutlineNode(aktuellerAbschnitt.Bezeichnung, text);

            horizontal.Children.Add(text);

            if (bericht.MitDatum)
            {
                text = new RenderText();
                text.Style.Font = FontStandard;
                if (string.IsNullOrEmpty(aktuellerAbschnitt.Hinweistext))
                {
                    text.Style.Spacing.Bottom = "1cm";
                }
                text.Text = String.Format(Properties.Resources.Stand, berichtsdatum.ToShortDateString());
                text.Width = "20%";
                text.Style.TextAlignHorz = AlignHorzEnum.Right;
                horizontal.Children.Add(text);
            }


            abschnitt.Children.Add(horizontal);

            if (!string.IsNullOrEmpty(aktuellerAbschnitt.Hinweistext))
            {
                RenderArea horizontalHint = new C1.C1Preview.RenderArea();
                RenderText text2 = new RenderText();
                text2.Text = aktuellerAbschnitt.Hinweistext;
                text2.Style.Font = FontStandard;
                text2.Style.Spacing.Bottom = "1cm";
                text2.Width = "80%";
                horizontalHint.Children.Add(text2);

                abschnitt.Children.Add(horizontalHint);
            }
            return abschnitt;
        }

        /// <summary>
        /// Adds a finished section to the body, to the table of contents at level 1 and to the
        /// outline tree. It is called only for sections that will be printed.
        /// </summary>
        private void AppendAbschnitt(IAbschnitt aktuellerAbschnitt, RenderArea abschnitt, OutlineNode outline)
        {
            if (ersterAbschnitt)
            {
                // Page numbering restarts with the first printed section, so the cover page and
                // table of contents, inserted before it later, are not counted.
                abschnitt.PageNumberingChange = new PageNumberingChange(PageNumberingChangeModeEnum.Set, ersteSeitennummer);
                ersterAbschnitt = false;
            }
            inhaltsverzeichnis.AddItem(aktuellerAbschnitt.Bezeichnung, abschnitt, 1);
            document.Body.Children.Add(abschnitt);
            document.Outlines.Add(outline);
        }

        /// <summary>
        /// Dispatches on the section's item type into a new sub-area of abschnitt. An item of any
        /// other type leaves that area empty and returns false.
        /// </summary>
        private bool CreateAbschnittDetail(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, OutlineNode outline)
        {
            RenderArea zeile = new C1.C1Preview.RenderArea();
            bool datenDa = false;
            abschnitt.Children.Add(zeile);
            if (aktuellerAbschnitt.Item is BerichtAbschnittTabelle)
            {
                datenDa = CreateTabelle(aktuellerAbschnitt, zeile);
            }
            if (aktuellerAbschnitt.Item is TypGanglinie)
            {
                // Curve sections are drawn by the diagram builder created in MakeDocument, which
                // also receives the outline node.
                datenDa = reportDiagram.CreateDiagramm(aktuellerAbschnitt, zeile, outline);
            }
            if (aktuellerAbschnitt.Item is BerichtAbschnittZeilenweise)
            {
                datenDa = CreateZeilen(aktuellerAbschnitt, zeile);
            }

            return datenDa;
        }

        /// <summary>
        /// Builds one plain section and appends it when it has data or empty sections are printed.
        /// A dropped section leaves no entry in the table of contents or the outline.
        /// </summary>
        private void CreateAbschnitt(BerichtAbschnitt aktuellerAbschnitt)
        {
            OutlineNode outline = null;
            RenderArea abschnitt = CreateAbschnittArea(aktuellerAbschnitt, out outline);
            // The counter is static and restarts with every section, so table ids such as
            // "Name__0" are unique only within one section.
            abschnittIdZaehler = 0;
            if (CreateAbschnittDetail(aktuellerAbschnitt, abschnitt, outline) || bericht.LeereAbschnitteDrucken)
            {
                AppendAbschnitt(aktuellerAbschnitt, abschnitt, outline);
            }
        }

        /// <summary>
        /// Prüft, ob ein Wert dem Vergleichswert aus anderer Datenbank gleich ist.
        /// </summary>
        /// <param name="wert">Wert aus Nutz-DB</param>
        /// <param name="wertVergleich">Wert aus Vergleichs-DB</param>
        /// <param name="aktuelleZeile">Die relevante Zeile</param>
        /// <returns>Flag, ob beide Werte gleich sind.</returns>
        private bool WertEqualsWertVergleich(object wert, object wertVergleich, TypZeile aktuelleZeile)
        {
            // The number format is built the same way as in TryConvertZeileninhalt, so the
            // comparison gets the format used to display the value.
            bool isEnumeration = (aktuelleZeile.Inhalt.Enum != null) && (aktuelleZeile.Inhalt.Enum.Length > 0);

            string numberformat;
            int anzahl = aktuelleZeile.Inhalt.Nachkommastellen;
            if (aktuelleZeile.Inhalt.UnitReference != null)
            {
                UnitReference ur = viewModus.GetUnitReference(aktuelleZeile.Inhalt.UnitReference);
                if (ur != null)
                {
                    anzahl = ur.Nachkommastellen;
                }
            }
            if (anzahl > 0)
            {
                numberformat = "#,0." + string.Empty.PadRight(anzahl, '0');
            }
            else
            {
                numberformat = "#,0";
            }

            return HelperClass.WertEqualsWertVergleich(wert, wertVergleich, isEnumeration, numberformat, aktuelleZeile.Inhalt.GetToleranz(this.bericht.ParametergruppenToleranz));
        }

        /// <summary>
        /// Prüft, ob ein Wert dem Vergleichswert aus anderer Datenbank gleich ist.
        /// </summary>
        /// <param name="wert">Wert aus Nutz-DB</param>
        /// <param name="wertVergl">Wert aus Vergleichs-DB</param>
        /// <param name="spaltenInfo">Metadaten-Zeile des relevanten Berichtsdatenattributs</param>
        /// <returns>Flag, ob beide Werte gleich sind.</returns>
        private bool WertEqualsWertVergleich(object wert, object wertVergl, SpaltenInfo spaltenInfo)
        {
            // Passes on the column's enum flag, number format and tolerance, as set up in
            // CreateTabellenInhalte.
            return HelperClass.WertEqualsWertVergleich(wert, wertVergl, spaltenInfo.IsEnumSpalte, spaltenInfo.Numberformat, spaltenInfo.toleranzVergleich);
        }

        /// <summary>
        /// Sets IgnorePredefinedWidth per section from the already generated document: landscape
        /// tables always ignore set widths, portrait tables ignore them only if they are wider than
        /// the printable width. Returns true when any flag changed, so the caller can build the
        /// document again with the new widths.
        /// </summary>
        public bool ValidateTabellendarstellung()
        {
            bool result = false;

            // Abschnitt => verwendendes Model
            foreach (RenderObject obj in this.document.Body.Children)
            {
                // Children
                RenderTable tabelle = TryGetRenderTable(obj);
                double tabellenbreite = 0;

                if (tabelle != null)
                {
                    // The section name is recovered from the Name that CreateTabellenInhalte gave
                    // the table.
                    var abschnittsName = BerichtsTabellenTyp.GetBerichtsAbschnittName(tabelle.Name);
                    BerichtsTabellenTyp berichtsTabellenTyp = listBerichtsTabellenTyps.Find((ts) =>
                    {return ts.BerichtsAbschnittsName == abschnittsName;});

                    if (berichtsTabellenTyp != null)
                    {
                        if (berichtsTabellenTyp.Landscape)
                        {
                            // Alle Querformat-Tabellen sollen die ganze Breite bekommen. Muss unabhängig von jeglicher Breitenspezifikation passieren. Bewusste Entscheidung.
                            result = true;
                            berichtsTabellenTyp.IgnorePredefinedWidth = true;
                        }
                        else
                        {
                            #region Tabellenbreite ermitteln
                            if (berichtsTabellenTyp.TabellenBreite != null)
                            {
                                tabellenbreite = berichtsTabellenTyp.TabellenBreite.Value;
                            }
                            else
                            {
                                foreach (var item in berichtsTabellenTyp.SpaltenInfos)
                                {
                                    double temp;
                                    // Column widths are stored as text like "2.5cm"; the unit is
                                    // removed before summing, using the invariant culture for
                                    // parsing.
                                    if (!(string.IsNullOrEmpty(item.breite)) && double.TryParse(item.breite.Replace("cm", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out temp))
                                    {
                                        // Columns "2cm" and "3.5cm" add up to 5.5, and columns
                                        // without a width add nothing.
                                        tabellenbreite += temp;
                                    }
                                }
                            }
                            #endregion

                            // The needed width is compared with the printable width of a portrait
                            // page in document units.
                            if (GetRenderAreaWidth(berichtsTabellenTyp.Landscape) < tabellenbreite)
                            {
                                // The flag can change in both directions, so a table that fits
                                // again uses its defined widths on the next build. result reports
                                // only real changes.
                                if (!(berichtsTabellenTyp.IgnorePredefinedWidth))
                                {
                                    berichtsTabellenTyp.IgnorePredefinedWidth = true;
                                    result = true;
                                }
                            }
                            else
                            {
                                if (berichtsTabellenTyp.IgnorePredefinedWidth)
                                {
                                    berichtsTabellenTyp.IgnorePredefinedWidth = false;
                                    result = true;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the page width minus the left and right margins of the document's default page
        /// settings, all converted to document units.
        /// </summary>
        private double GetRenderAreaWidth(bool landscape)
        {
            double pgWidth; double marginLeft; double marginRight;
            if (!landscape)
            {
                pgWidth = document.ConvertUnit(document.PageLayout.PageSettings.Width.AsUnit, UnitTypeEnum.Document);
                marginLeft = document.ConvertUnit(document.PageLayout.PageSettings.LeftMargin.AsUnit, UnitTypeEnum.Document);
                marginRight = document.ConvertUnit(document.PageLayout.PageSettings.RightMargin.AsUnit, UnitTypeEnum.Document);
            }
            else
            {
                // In landscape the page height and top/bottom margins give the usable width of the
                // rotated page.
                pgWidth = document.ConvertUnit(document.PageLayout.PageSettings.Height.AsUnit, UnitTypeEnum.Document);
                marginLeft = document.ConvertUnit(document.PageLayout.PageSettings.TopMargin.AsUnit, UnitTypeEnum.Document);
                marginRight = document.ConvertUnit(document.PageLayout.PageSettings.BottomMargin.AsUnit, UnitTypeEnum.Document);
            }
            return (pgWidth - marginLeft - marginRight);
        }

        /// <summary>
        /// Searches depth first; the last table found wins, so for a section with several tables
        /// only the last one is checked.
        /// </summary>
        private RenderTable TryGetRenderTable(RenderObject renderObj)
        {
            RenderTable result = null;
            if (renderObj.Children.Count > 0)
            {
                foreach (RenderObject obj2 in renderObj.Children)
                {
                    if (obj2 is RenderTable)
                    {
                        result = obj2 as RenderTable;
                    }
                    else
                    {
                        result = TryGetRenderTable(obj2);
                    }
                }
            }
            return result;
        }

    }
}
