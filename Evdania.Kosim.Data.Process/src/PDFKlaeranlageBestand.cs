/*
 * Renders the inventory data of each sewage treatment plant row as PDF pages, one detail page per
 * plant, and adds results from the process dataset. All the work happens during construction.
 * InitCols fixes the two vertical divider positions, InitRCs derives the header and cell
 * rectangles from them, and Print sets the report name before WritePdf walks the plant rows. For
 * each plant, NewDSDetails opens a page and draws the header bar, the plant's mode picks one of
 * three content blocks, and EndDSDetails closes the page. The methods share inherited layout state
 * such as page, posDSy and the rectangle fields, so the call order in the constructor matters.
 */
using System;
using System.Linq;
using O2S.Components.PDF4NET.Graphics.Shapes;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process.Properties;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Erzeugung von PDF für Klaeranlagen Bestand
    /// </summary>
    public class PDFKlaeranlageBestand : PDFElement
    {
        /// <summary>
        /// Starts as true so that only the first plant page gets the report bookmark. NewDSDetails
        /// receives this field by reference and clears it after writing that bookmark; nothing sets
        /// it back, so one instance writes a single bookmark.
        /// </summary>
        private bool firstDS = true;

        /// <summary>
        /// The manager is only read here: Print receives its inventory and process datasets, so the
        /// whole report is written as a side effect of constructing the object.
        /// </summary>
        public PDFKlaeranlageBestand(ref ProcessManager manager)
        {
            // Allocates four vertical positions for the inherited layout code; the start and
            // height of the current data block begin at zero.
            posY = new float[4];
            dsStartY = 0;
            dsHeight = 0;

            // InitCols must run first, because InitRCs places every column rectangle relative to
            // colLineBld1 and colLine1; in the other order the rectangles would be built from
            // divider values that are not yet set.
            InitCols();
            InitRCs();

            // Printing comes last so that all rectangles exist before the first cell is written.
            Print(manager.dsKosimInventory, manager.dsKosimProcess);
        }

        private void InitCols()
        {
            // The dividers sit 5 and 11 units right of the drawing area's left edge, in the same
            // unit that PointToCm returns. Column 1 is therefore 5 wide and column 2 is 6 wide
            // before padding.
            colLineBld1 = dps.X + 5;
            colLine1 = dps.X + 11;
        }

        private void InitRCs()
        {
            // Text rows are one and a half times the font size; an 8 pt font gives 12 pt, which is
            // then converted to the centimetre unit used by all rectangles.
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);

            // The header bar takes the horizontal extent of the drawing area and is as tall as the
            // bold font plus 18 points.
            rcHeader = dps;
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            // Column 1
            cn = rcHeader;
            // Column 1 is inset by 2 points on both sides. It starts 2 points right of the
            // header's left edge, and its width subtracts 4 points from the distance to the first
            // divider, so it ends 2 points before that line.
            cn.X = cn.X + PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            // Column 2
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            // Column 2 text starts 2 points right of the first divider and is 6 wide; the unit and
            // value rectangles here have zero width, so this column holds only text.
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 6;

            rcC2Einheit.Width = 0;
            // With zero width, the unit rectangle reduces to a position 2 points left of the
            // second divider.
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = 0;

            // Column 3
            rcC3Txt.X = colLine1 + PointToCm(2);
            // Column 3 splits into a 2.5 wide label, a value, and a 0.8 wide unit that is
            // right-aligned 2 points inside the header's right edge.
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 2.5f;

            rcC3Einheit.Width = 0.8f;
            rcC3Einheit.X = rcHeader.Right - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            // The value fills the space between label and unit with 2 points of padding on each
            // side. It starts 2 points after the label's right edge, and subtracting 4 points from
            // the gap makes it end 2 points before the unit. Example: a label ending at 14.0 and a
            // unit starting at 18.0 give a width of 4 minus 4 points.
            rcC3Wert.Width = rcC3Einheit.Left - PointToCm(2) - PointToCm(2) - rcC3Txt.Right;
        }

        private void Print(KosimInventory dsKosimInvent, KosimProcess dsProzess)
        {
            // The report name has to be set before WritePdf, because NewDSDetails uses it as the
            // bookmark title on the first page.
            berichtsname = PDFResxVariablen.KlaeranlageBestand;

            WritePdf(dsKosimInvent, dsProzess);
        }

        private void WritePdf(KosimInventory dsKosimInvent, KosimProcess dsProzess)
        {
            // Writes one detail page per plant row, in table order; an empty plant table writes no
            // pages.
            foreach (KosimInventory.KlaeranlageRow rowKA in dsKosimInvent.Klaeranlage.Rows)
            {
                // The related component rows are looked up by the plant id; the GESIM branch reads
                // fields from all five of them.
                KosimInventory.PhosphorfaellungRow rowPF = Phosphorfaellung.Get(ref dsKosimInvent, rowKA.id);
                KosimInventory.NitrifikationRow rowNitri = Nitrifikation.Get(ref dsKosimInvent, rowKA.id);
                KosimInventory.DenitrifikationRow rowDeni = Denitrifikation.Get(ref dsKosimInvent, rowKA.id);
                KosimInventory.BelebungsbeckenRow rowBB = Belebungsbecken.Get(ref dsKosimInvent, rowKA.id);
                KosimInventory.VorklaerbeckenRow rowVKB = Vorklaerbecken.Get(ref dsKosimInvent, rowKA.id);

                // Opens a fresh page and draws the header bar with the plant's name before any
                // cell of this plant is written.
                NewDSDetails(ref firstDS, rowKA.Bezeichnung, 1, "", "");

                // The mode value picks one of three layouts: the full set of characteristics for
                // GESIM, per-substance degradation and minimum concentrations for the second mode,
                // and a short no-degradation note for any other value.
                if (rowKA.Modus == (int)KlaeranlagenmodusKind.GESIM)
                    WriteKenndatenGesim(rowKA, rowPF, rowNitri, rowDeni, rowBB, rowVKB, dsKosimInvent, dsProzess);
                else if (rowKA.Modus == (int)KlaeranlagenmodusKind.AbbauleistungMitMindestkonzentration)
                {
                    // The integer before the font selects column 0, 1 or 2, and a table row is
                    // built by calls for these columns in ascending order. Calls with null or
                    // empty text carry no content, as in the separator row that follows.
                    WriteCell(null, PDFResxVariablen.Modus, 3, null, 0, fontTxt, FCE.Bezeichnung);
                    WriteCell(Resources.AbbauleistungMitMindestkonzentration, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell("", "", null, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell("", "", null, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(PDFResxVariablen.Abbauleistung, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                    // Substance names are collected by position, so the n-th element row below is
                    // labelled with the n-th substance name.
                    string[] sgName = new string[dsKosimInvent.Stoffgroessen.Rows.Count];
                    for (int i = 0; i < dsKosimInvent.Stoffgroessen.Rows.Count; i++)
                        sgName[i] = ((dsKosimInvent.Stoffgroessen.Rows[i] as KosimInventory.StoffgroessenRow).Bezeichnung);

                    // Selects this plant's parameter rows of the degradation type; each of their
                    // element rows carries one value, printed with a percent unit.
                    foreach (KosimInventory.StoffparameterSBWRow rowSP in dsKosimInvent.StoffparameterSBW.Where(StoffparameterSBW => StoffparameterSBW.IDObjekt == rowKA.id && StoffparameterSBW.typk == (int)TypStoffparameterSonderbauwerkKind.Abbauleistung))
                    {
                        var rowSPE = dsKosimInvent.StoffparameterSBWElement.Where(StoffparameterSBWElement => StoffparameterSBWElement.IDStoffparameterSonderbauwerk == rowSP.id);
                        int i = 0;
                        foreach (KosimInventory.StoffparameterSBWElementRow rowSPElem in rowSPE)
                        {
                            // Only the first element shares the row that already holds the
                            // column-1 heading. Each later element first writes an empty column-1
                            // cell, so the heading is not repeated; three elements give the
                            // heading once, followed by three value lines.
                            if (i != 0)
                                WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                            WriteCell(sgName[i], "", rowSPElem.Wert, 2, "%", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                            i++;
                        }
                    }

                    // Blank separator row between the degradation block and the minimum
                    // concentration block.
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell("", "", null, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(PDFResxVariablen.Mindestkonzentration, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                    // Same positional pairing as above, for the minimum concentration type with
                    // values in mg/l; the counter restarts at zero for each parameter row.
                    foreach (KosimInventory.StoffparameterSBWRow rowSP in dsKosimInvent.StoffparameterSBW.Where(StoffparameterSBW => StoffparameterSBW.IDObjekt == rowKA.id && StoffparameterSBW.typk == (int)TypStoffparameterSonderbauwerkKind.Mindestkonzentration))
                    {
                        var rowSPE = dsKosimInvent.StoffparameterSBWElement.Where(StoffparameterSBWElement => StoffparameterSBWElement.IDStoffparameterSonderbauwerk == rowSP.id);
                        int i = 0;
                        foreach (KosimInventory.StoffparameterSBWElementRow rowSPElem in rowSPE)
                        {
                            if (i != 0)
                                WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                            WriteCell(sgName[i], "", rowSPElem.Wert, 2, "mg/l", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                            i++;
                        }
                    }

                    // Closes the block with empty cells in columns 0 and 2.
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, "", null, 2, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                }
                else
                {
                    // Any other mode value only states that no substance degradation is modelled,
                    // followed by an empty row.
                    WriteCell(null, PDFResxVariablen.Modus, 3, null, 0, fontTxt, FCE.Bezeichnung);
                    WriteCell(Resources.KeinStoffabbau, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell("", "", null, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, "", null, 1, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(null, "", null, 2, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                }

                // Finishes the plant's page before the next plant opens a new one.
                EndDSDetails();
            }
        }

        /// <summary>
        /// Writes the GESIM layout in a fixed order. It starts with the plant structure as presence
        /// values, then process-derived start-up data and messages, model parameters, inflow and
        /// outflow factors, and finally one section per basin or stage. Optional sections appear
        /// only when the matching flag or type is set.
        /// </summary>
        private void WriteKenndatenGesim(
            KosimInventory.KlaeranlageRow rowKA,
            KosimInventory.PhosphorfaellungRow rowPF,
            KosimInventory.NitrifikationRow rowNitri,
            KosimInventory.DenitrifikationRow rowDeni,
            KosimInventory.BelebungsbeckenRow rowBB,
            KosimInventory.VorklaerbeckenRow rowVKB,
            KosimInventory dsKosimInvent,
            KosimProcess dsProzess)
        {
            // Each structure entry puts a label in column 1 and a value in column 2; activated
            // sludge and secondary clarifier are written as the constant true, while the other
            // entries come from the component rows.
            WriteCell(null, PDFResxVariablen.AufbauKlaeranlage, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.VKB, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowVKB.VorklaerBeckenVorhanden, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(PDFResxVariablen.BB, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", true, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(PDFResxVariablen.Nitrifikation, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowNitri.NitrifikationVorhanden, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(PDFResxVariablen.Denitrifikation, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            // The denitrification type is stored as an integer and rendered as text through
            // Helper.PFaellungToString after a cast to PhosphorFaellungKind, the same way as the
            // phosphorus precipitation type below.
            WriteCell("", "", Helper.PFaellungToString((PhosphorFaellungKind)rowDeni.TypDenitrifikation), 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(PDFResxVariablen.NKB, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", true, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(PDFResxVariablen.Phosphorfaellung, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", Helper.PFaellungToString((PhosphorFaellungKind)rowPF.TypPhosphorfaellung), 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(PDFResxVariablen.TK, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.TropfkoerperVorhanden, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(PDFResxVariablen.Filterung, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.FilterVorhanden, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(PDFResxVariablen.Prozesswasserzugabe, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            // Process water addition counts as present when either raise factor is positive: a
            // dirt factor of 0 with a water factor of 1.2 yields true, while both at 0 yield
            // false.
            WriteCell("", "", rowBB.ErhoehungsfaktorSchmutz > 0 || rowBB.ErhoehungsfaktorWasser > 0, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

            // Only the first row of the basic simulation data is read; if that table is empty, the
            // maximum start-up days line is left out.
            if (dsKosimInvent.Simulationsgrunddaten.Rows.Count > 0)
            {
                KosimInventory.SimulationsgrunddatenRow rowSD = (KosimInventory.SimulationsgrunddatenRow)dsKosimInvent.Simulationsgrunddaten.Rows[0];

                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.MaxAnzTageZumHochfahrenKA, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowSD.MaxTageHochfahrenKA, 0, "d", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            }

            if (dsProzess.KAProzessAllgemein.Rows.Count > 0)
            {
                // Process results are matched to the plant by name, not by id. Every general
                // process row whose Name equals the plant's Bezeichnung adds a line with the
                // start-up days actually needed, so two rows with that name give two lines and no
                // match gives none.
                foreach (KosimProcess.KAProzessAllgemeinRow row in dsProzess.KAProzessAllgemein.Rows)
                {
                    if (row.Name == rowKA.Bezeichnung)
                    {
                        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                        WriteCell(PDFResxVariablen.TatsaechlichBenoetigtHochfahren, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                        WriteCell("", "", row.Hochfahren1, 0, "d", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    }
                }
            }

            // Lists every row of the message table, the same list on each GESIM plant page, under
            // one heading.
            if(dsProzess.KAProzessFehlerMeldungen.Rows.Count>0)
            {
                WriteCell(null, PDFResxVariablen.Meldungen, 3, null, 0, fontTxt, true, FCE.Bezeichnung);
                bool first = true;
                foreach (KosimProcess.KAProzessFehlerMeldungenRow row in dsProzess.KAProzessFehlerMeldungen.Rows)
                {
                    // The first message shares the row with the heading; each later one gets an
                    // empty column-0 cell instead, so the heading appears once.
                    if (first)
                        first = false;
                    else
                        WriteCell(null, "", 3, null, 0, fontTxt, true, FCE.Bezeichnung);

                    WriteCell(row.Meldung, null, 3, null, 1, fontTxt, true, FCE.nichtdefiniert);
                    WriteCell("", null, 3, null, 2, fontTxt, true, FCE.nichtdefiniert);
                }
            }
            // From here on the model parameters follow in label and value rows; the string just
            // before the column index is the unit shown with the value, such as mg/l or m².
            WriteCell(null, PDFResxVariablen.ParameterModellansatz, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.ArrhKonstAutotrophe, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowNitri.ArrheniuskonstanteHeterotrophe, 3, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(PDFResxVariablen.WachtumsrateAutotroph, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowNitri.WachstumsrateAutotrophe, 3, PDFResxEinheiten.EinsProTag, 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(PDFResxVariablen.SterberateAutotroph, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowNitri.SterberateAutotrophe, 3, PDFResxEinheiten.EinsProTag, 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.ArrhkonstanteHetero, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowBB.ArrheniuskonstanteHeterotrophe, 3, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.HalbwertkonstanteNH4_N, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowNitri.HalbwertkonstanteNH4_N, 2, "mg/l", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.MaxAbsinkgeschwindigkeit, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.MaxAbsinkgeschwindigkeit, 2, "m/min", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            // Section headings are passed as the second text of a column-0 call, such as inflow
            // here and outflow below; rows without a heading pass null there.
            WriteCell(null, PDFResxVariablen.KlaeranlagenZulauf, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.AnteilNH4NZulauf, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowNitri.AnteilNH4_NGesamtzulauf, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.ErhFaktorWasser, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowBB.ErhoehungsfaktorWasser, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.ErhFaktorSchmutz, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowBB.ErhoehungsfaktorSchmutz, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.TSGehaltKAZulaufFaktor, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.TSGehaltKAZulauf, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, PDFResxVariablen.KlaeranlagenAblauf, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.VerhaeltnisCSB_BSB, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.VerhaeltnisCSB_BSB, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.AblaufKonzOrgN, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowNitri.AblaufkonzentrationOrg_N, 2, "mg/l", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

            // Pre-clarifier area and height are listed only when a pre-clarifier exists, matching
            // the presence value shown in the structure section.
            if (rowVKB.VorklaerBeckenVorhanden)
            {
                WriteCell(null, PDFResxVariablen.Vorklaerung, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.Avkb, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowVKB.GrundflaecheVorklaerbecken, 0, "m²", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.Hvkb, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowVKB.MittlereHoeheVorklaerbecken, 2, "m", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            }

            WriteCell(null, PDFResxVariablen.Belebungsbecken, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.OFlaechBB, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowBB.GrundflaecheBelebungsbecken, 0, "m²", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.Hbb, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowBB.MittlereHoeheBelebungsbecken, 2, "m", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.Schlammindex, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.Schlammindex, 0, "l/kg", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

            // A denitrification type of 0 hides the denitrification volume share; any other value
            // shows it.
            if (rowDeni.TypDenitrifikation != 0)
            {
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.VolDenitrifik, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowDeni.AnteilDenitriVolGesamtVol, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            }

            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(PDFResxVariablen.RSverhaltnis, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.Ruecklaufschlammverhaeltnis, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.SchlammalterT, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.SchlammalterBelebung, 1, "d", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.MitlTempBB, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.MittlereTemperaturBB, 1, "°C", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.JahresgangTemp, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.MitJahresgang, 1, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, PDFResxVariablen.NKB, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.Ankb, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.GrundflaecheNachklaerbecken, 0, "m²", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
            WriteCell(PDFResxVariablen.Hnkb, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", rowKA.MittlereHoeheNachklaerbecken, 2, "m", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

            // In the same way, a phosphorus precipitation type of 0 leaves out the chemical
            // precipitation parameters.
            if (rowPF.TypPhosphorfaellung != 0)
            {
                WriteCell(null, PDFResxVariablen.ChemPhosphorfaellung, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.FaktBiolPElimination, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowPF.FaktorBiolPhopshorElimination, 2, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.MolVerhaeltnis, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowPF.MolVerhaeltnisFaellmittel, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.PAblaufkonz, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowPF.Halbwertkonstante, 2, "mg/l", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            }

            // The heading for further treatment stages is written even when neither trickling
            // filter nor filter follows, and it is closed by an empty column-2 cell.
            WriteCell(null, PDFResxVariablen.SonstigeReinigungsstufen, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell("", "", null, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

            // The trickling filter and downstream filter sections depend on the same flags that
            // were printed as presence values in the structure section.
            if (rowKA.TropfkoerperVorhanden)
            {
                WriteCell(null, PDFResxVariablen.Tropfkoerper, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.Atk, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowKA.GrundflaecheTropfkoerper, 3, "m²", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.Htk, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowKA.MittlereHoeheTropfkoerper, 2, "m", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.FeststoffGehaltTK, null, 3, "mg/l", 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowKA.FeststoffTropfkoerperAblauf, 1, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.FaktNO3ReduktTK, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowKA.FaktNO3Reduktion, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            }

            if (rowKA.FilterVorhanden)
            {
                WriteCell(null, PDFResxVariablen.NachgeschFilter, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.VerrFaktTS, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowKA.VerrFaktTSAbtriebNB, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.VerrFaktNH4N, null, 3, "-", 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowKA.VerrFaktNH4_N, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.VerrFaktP, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell("", "", rowKA.VerrFaktPhosphorAbflauf, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
            }
            // A final empty column-0 cell ends the GESIM table.
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        }

        /// <summary>
        /// Each call adds a new page to doc and stores it in page, which all later drawing uses.
        /// Only the first call adds a bookmark with the report name. It points at the page count,
        /// which at that moment is the number of the new page.
        /// </summary>
        private void NewDSDetails(ref bool firstDS, string description, int pageno, string bwTyp, string typZusatzanforderungen)
        {
            page = doc.AddPage();

            if (firstDS)
            {
                WriteBookmark(berichtsname, doc.Pages.Count, true);
                firstDS = false;
            }

            WriteHeader();

            WriteDetailsTableHeader(description);

            // Rows start 2 points below the line drawn under the header. RefreshPosY gets that
            // position only after WriteDetailsTableHeader has set posDSy, so the order of these
            // steps matters.
            posDSy = posDSy + PointToCm(2);

            RefreshPosY(posDSy);
        }

        /// <summary>
        /// Draws the filled header bar with the description in bold, centred vertically and aligned
        /// left, then a double line along it.
        /// </summary>
        private void WriteDetailsTableHeader(string description)
        {
            string desc = description;

            // headers
            page.Canvas.SetLogicalUnit(cm);
            // The logical unit is switched to centimetres first, so rectangle values computed with
            // PointToCm are read in that unit. The rectangle is drawn with no pen, only a fill.
            page.Canvas.DrawRectangle(null, brushTableheader, rcHeader);
            page.Canvas.DrawTextBox(desc, fontTxtBold, null, brushBlack, rcHeader.Left, rcHeader.Top, rcHeader.Width, rcHeader.Height, 0, TextAlign.MiddleLeft);

            // The y returned by DrawDoubleLine becomes the start of the data rows and is also kept
            // as colLine1Top.
            posDSy = DrawDoubleLine(rcHeader.X, rcHeader.Y, rcHeader.Height, rcHeader.Width, true);
            colLine1Top = posDSy;
        }
    }
}
