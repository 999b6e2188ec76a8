/*
 * Builds one report section as a PDF table. There is one bordered block per structure row of the
 * current run and simulation type, followed by a shaded summary block. The constructor sets the
 * column geometry and the sort order, then calls Print at once. Print adds a page and bookmark and
 * draws the headers, then hands off to WritePdf, which writes each block between NewDS and EndDS
 * and adds annual values and substance rows. WriteBilanz writes the summary last. All write
 * methods share inherited layout state: column dividers, cell rectangles and the current Y
 * position. So InitCols must run before InitRCs, and both before any writing.
 */
namespace Evdania.Kosim.Data.Process
{
    using Evdania.Kosim.Data.Database;
    using Evdania.Kosim.Data.Inventory;
    using O2S.Components.PDF4NET.Graphics;
    using O2S.Components.PDF4NET.PDFFile;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// An instance does all of its work during construction and exposes no other public members.
    /// Output goes to the static document and page held on PDFElement, so every report element
    /// writes into the same document.
    /// </summary>
    public class PDFMischwasserbauwerk : PDFElement
    {
        /// <summary>
        /// Sort expression passed to GetBestaende. The constructor sets it before Print runs,
        /// because WritePdf reads it while querying the stock rows.
        /// </summary>
        private string order = "";

        /// <summary>
        /// The call order matters here. InitRCs reads the divider positions that InitCols sets, and
        /// Print reads the order field, so the order must be chosen before Print is called.
        /// </summary>
        public PDFMischwasserbauwerk(ProcessManager manager)
        {
            // Resets the inherited block-position state, so this element starts with no pending
            // data block before any layout or printing.
            this.posY = new float[4];
            this.dsStartY = 0f;
            this.dsHeight = 0f;
            this.InitCols();
            this.InitRCs();
            // In calculation order, rows sort by Order first and Bezeichnung breaks ties.
            // Otherwise they sort by Bezeichnung alone.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                this.order = "Order, Bezeichnung";
            }
            else
            {
                this.order = "Bezeichnung";
            }
            this.Print(manager.dsKosimProcess, manager.dsKosimInventory);
        }

        /// <summary>
        /// Places three vertical dividers at fixed offsets from the left edge of the printable area
        /// dps. This gives a name column and three value columns. For example, with dps.X = 1.5 the
        /// dividers fall at 5.5, 10 and 14.5.
        /// </summary>
        private void InitCols()
        {
            this.colLineBld1 = dps.X + 4f;
            this.colLine1 = dps.X + 8.5f;
            this.colLine2 = dps.X + 13f;
        }

        /// <summary>
        /// Derives every cell rectangle from the dividers. Each value column has a label cell, a
        /// value cell and a unit cell. The label starts 2 pt right of its divider and has a fixed
        /// width. The unit sits 2 pt before the next divider, and the value fills the gap between
        /// them with 2 pt padding on each side.
        /// </summary>
        private void InitRCs()
        {
            // Text row height is one and a half times the font size, converted from points to
            // centimetres. An 8 pt font gives 12 pt, about 0.423 cm.
            this.heightTxt = this.PointToCm(this.fontTxt.Size + this.fontTxt.Size / 2f);
            this.rcHeader = dps;
            // Header height is the bold font size plus 18 pt of padding.
            this.rcHeader.Height = this.PointToCm(this.fontTxtBold.Size + 18f);
            // RectangleF is a struct, so cn starts as an independent copy of the header rectangle.
            // It is shifted 2 pt right, and its width stops 4 pt short of the first divider, which
            // leaves a 2 pt gap on each side.
            this.cn = this.rcHeader;
            this.cn.X += this.PointToCm(2f);
            this.cn.Width = this.colLineBld1 - this.rcHeader.X - this.PointToCm(4f);
            this.cn.Height = this.heightTxt;
            this.rcC2Txt.X = this.colLineBld1 + this.PointToCm(2f);
            this.rcC2Txt.Height = this.heightTxt;
            this.rcC2Txt.Width = 1.5f;
            this.rcC2Einheit.Width = 0.5f;
            // The unit cell is right-aligned against the next divider, 2 pt inside it.
            this.rcC2Einheit.X = this.colLine1 - this.rcC2Einheit.Width - this.PointToCm(2f);
            this.rcC2Einheit.Height = this.heightTxt;
            this.rcC2Wert.X = this.rcC2Txt.Right + this.PointToCm(2f);
            this.rcC2Wert.Height = this.heightTxt;
            // The value width subtracts 4 pt: 2 pt for its own offset from the label and 2 pt as a
            // gap before the unit. With dps.X = 0 and 2 pt ≈ 0.0706 cm, the value starts at 5.6411
            // and the unit at 7.9294. The width is therefore 7.9294 − 0.1411 − 5.5706 ≈ 2.218 cm.
            this.rcC2Wert.Width = (this.rcC2Einheit.Left - (2f * this.PointToCm(2f))) - this.rcC2Txt.Right;
            this.rcC3Txt.X = this.colLine1 + this.PointToCm(2f);
            this.rcC3Txt.Height = this.heightTxt;
            this.rcC3Txt.Width = 1.6f;
            this.rcC3Einheit.Width = 0.7f;
            this.rcC3Einheit.X = this.colLine2 - this.rcC3Einheit.Width - this.PointToCm(2f);
            this.rcC3Einheit.Height = this.heightTxt;
            this.rcC3Wert.X = this.rcC3Txt.Right + this.PointToCm(2f);
            this.rcC3Wert.Height = this.heightTxt;
            this.rcC3Wert.Width = (this.rcC3Einheit.Left - (2f * this.PointToCm(2f))) - this.rcC3Txt.Right;
            this.rcC4Txt.X = this.colLine2 + this.PointToCm(2f);
            this.rcC4Txt.Height = this.heightTxt;
            this.rcC4Txt.Width = 1.5f;
            this.rcC4Einheit.Width = 0.8f;
            // The last column has no divider to its right, so its unit cell aligns to the right
            // edge of the header instead.
            this.rcC4Einheit.X = this.rcHeader.Right - this.rcC4Einheit.Width - this.PointToCm(2f);
            this.rcC4Einheit.Height = this.heightTxt;
            this.rcC4Wert.X = this.rcC4Txt.Right + this.PointToCm(2f);
            this.rcC4Wert.Height = this.heightTxt;
            this.rcC4Wert.Width = (this.rcC4Einheit.Left - (2f * this.PointToCm(2f))) - this.rcC4Txt.Right;
        }

        /// <summary>
        /// Sets the static report name and adds a fresh page. The bookmark receives the page count,
        /// which right after AddPage is the number of the new page. The border is drawn last, after
        /// RefreshPosY records the final block position, so it can span everything written.
        /// </summary>
        private void Print(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
        {
            PDFElement.berichtsname = ProcessManager.rmStr.GetString("Mischwasserbauwerke");
            PDFElement.page = PDFElement.doc.AddPage();
            this.WriteBookmark(PDFElement.berichtsname, PDFElement.doc.Pages.Count);
            this.WriteHeader();
            this.WriteTableHeader();
            this.WritePdf(dsKosimProcess, dsKosimInventory);
            this.RefreshPosY(base.posDSy);
            this.DrawTableBorder();
        }

        private void WritePdf(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
        {
            // Fetches the stock rows for the current simulation type and run id, sorted by the
            // chosen order expression.
            var bestaende = ProcessDataQuery.GetBestaende(dsKosimProcess.MischwasserbauwerkBestand, PDFElement.simtype, PDFElement.idRL, this.order);
            this.rowsCountBeschreibung = 5;
            foreach (KosimProcess.MischwasserbauwerkBestandRow drvMwbB in bestaende)
            {
                // A structure is left out when any system row with the same ID has type code
                // 0x0bde. The loop does not break, but one match is enough to skip it.
                bool skipStructure = false;
                foreach (KosimProcess.KosimSystemRow systemRow in dsKosimProcess.KosimSystem.AsEnumerable().Where<KosimProcess.KosimSystemRow>(x => x.ID == drvMwbB.ID))
                {
                    if (systemRow.IDTyp == 0x0bde)
                    {
                        skipStructure = true;
                    }
                }
                if (!skipStructure)
                {
                    // Each printed structure is bracketed by NewDS and EndDS, including when its
                    // ID cannot be read further down.
                    base.NewDS();
                    // The bold name cell is written first, with no label and no unit.
                    this.WriteCell(null, drvMwbB["Bezeichnung"], 0, null, 0, this.fontTxtBold, FCE.Bezeichnung);
                    this.WriteCell(                        PDFElement.rmVar.GetString("TypMischwasserbauwerkAsString"), drvMwbB["TypMischwasserbauwerkAsString"], 0, null, 1, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteDataCell(2, "Qdrmax", "Drmax", drvMwbB["Qdrmax"], 1, "l/s");
                    this.WriteCell(                        PDFElement.rmVar.GetString("Te"), drvMwbB["Te"], 1, PDFElement.rmEinh.GetString("h"), 3, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(                        PDFElement.rmVar.GetString("Beschreibung"), drvMwbB["Beschreibung"], 0, null, 0, this.fontTxt, FCE.Beschreibung);
                    // Inventory lookup by name can return null. TfMax then shows an empty value,
                    // and the whole throttle section below is left out.
                    KosimInventory.MischwasserbauwerkRow byName = Mischwasserbauwerk.GetByName(dsKosimInventory, drvMwbB.Bezeichnung);
                    if (byName != null)
                    {
                        this.WriteCell(PDFResxVariablen.TfMax, byName.tfDirekt, 1, PDFElement.rmEinh.GetString("min"), 1, this.fontTxt, FCE.nichtdefiniert);
                    }
                    else
                    {
                        this.WriteCell(PDFResxVariablen.TfMax, null, 1, PDFElement.rmEinh.GetString("min"), 1, this.fontTxt, FCE.nichtdefiniert);
                    }
                    this.WriteCell(                        PDFElement.rmVar.GetString("Vskum"), drvMwbB["Vskum"], 1, PDFElement.rmEinh.GetString("cbm/ha"), 2, this.fontTxt, FCE.nichtdefiniert);
                    // qa is printed with two decimals only for type codes 0x0bee and 0x0bed. Every
                    // other type shows a dash in the same place.
                    if ((drvMwbB.TypMischwasserbauwerk == 0x0bee) || (drvMwbB.TypMischwasserbauwerk == 0x0bed))
                    {
                        this.WriteCell(
                            PDFResxVariablen.qa, drvMwbB.qa, 2, PDFElement.rmEinh.GetString("m/h"), 3, this.fontTxt, FCE.nichtdefiniert);
                    }
                    else
                    {
                        this.WriteCell(                            PDFResxVariablen.qa, "-", 1, PDFElement.rmEinh.GetString("m/h"), 3, this.fontTxt, FCE.nichtdefiniert);
                    }
                    // Null label and value write an empty cell, so the following cells line up in
                    // their columns.
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(                        PDFElement.rmVar.GetString("Abef"), PDFElement.rmInd.GetString("Eb"), drvMwbB["Abef"], 2, PDFElement.rmEinh.GetString("ha"), 1, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                    this.WriteCell(                        PDFElement.rmVar.GetString("Vmin"), drvMwbB["Vmin"], COUNTVOLSTELLEN, PDFElement.rmEinh.GetString("cbm"), 2, this.fontTxt, FCE.nichtdefiniert, true);
                    this.WriteCell(                        PDFElement.rmVar.GetString("Vvorh"), drvMwbB["Vvorh"], COUNTVOLSTELLEN, PDFElement.rmEinh.GetString("cbm"), 3, this.fontTxt, FCE.nichtdefiniert, true);
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(                        PDFElement.rmVar.GetString("Abefkum"), PDFElement.rmInd.GetString("Ebkum"), drvMwbB["Abefkum"], 2, PDFElement.rmEinh.GetString("ha"), 1, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                    this.WriteCell(                        PDFElement.rmVar.GetString("Vstat"), drvMwbB["Vstat"], COUNTVOLSTELLEN, PDFElement.rmEinh.GetString("cbm"), 2, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(                        PDFElement.rmVar.GetString("Vbecken"), drvMwbB["Vbecken"], COUNTVOLSTELLEN, PDFElement.rmEinh.GetString("cbm"), 3, this.fontTxt, FCE.nichtdefiniert);
                    if (byName != null)
                    {
                        this.WriteSGCell(0, null);
                        // For structures run by a controller, the throttle type text stays empty
                        // and the next row shows the literal "Control". Otherwise the throttle
                        // type is the description of the inventory enum value.
                        if (drvMwbB.ControlledByCtl)
                        {
                            this.WriteCell(                                PDFResxVariablen.TypDrossel, "", 0, null, 1, this.fontTxt, FCE.nichtdefiniert);
                        }
                        else
                        {
                            this.WriteCell(                                PDFResxVariablen.TypDrossel, Mischwasserbauwerk.GetDescription((TypDrosselabflussMischwasserbauwerkKind)byName.TypDrosselabfluss), 0, null, 1, this.fontTxt, FCE.nichtdefiniert);
                        }
                        if (drvMwbB.ControlledByCtl)
                        {
                            this.WriteCell(
                                PDFResxVariablen.gestDurch, null, "Control", 1, "", 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                            this.WriteCell(null, null, null, 3, "", 3, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                        }
                        else if (byName.TypDrosselabfluss == 2)
                        {
                            // Throttle kind 2: shows the name of the controlling element, looked
                            // up by the inventory row id. Column 3 is left blank.
                            this.WriteCell(
                                PDFResxVariablen.gestDurch, null, BauwerkSteuerung.GetNameGesteurtDurch(dsKosimInventory, byName.id), 1, "", 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                            this.WriteCell(null, null, null, 3, "", 3, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                        }
                        else if (byName.TypDrosselabfluss == 1)
                        {
                            // Throttle kind 1: diameter in mm with no decimals, and the throttle
                            // coefficient with one decimal.
                            this.WriteCell(
                                PDFResxVariablen.DurchmesserDrossel, null, byName.DurchmesserDrossel, 0, "mm", 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                            this.WriteCell(
                                PDFResxVariablen.Drosselbeiwert, null, byName.Drosselbeiwert, 1, "-", 3, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                        }
                        else if (byName.TypDrosselabfluss == 0)
                        {
                            // Throttle kind 0: constant throttle flow in l/s, with column 3 left
                            // blank.
                            this.WriteCell(
                                PDFResxVariablen.Drosselleist, null, byName.DrosselleistungKonstant, 1, "l/s", 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                            this.WriteCell(null, null, null, 3, "", 3, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                        }
                        else
                        {
                            // Any other kind fills columns 2 and 3 with blanks, so the row still
                            // has its full width.
                            this.WriteCell(null, null, null, 2, "", 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                            this.WriteCell(null, null, null, 3, "", 3, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                        }
                    }
                    int id = 0;
                    // ReadValue reports through its return value whether the ID could be read.
                    // When it fails, annual values and substance rows are left out, but the block
                    // is still closed below.
                    if (DataRowTools.ReadValue<int>(drvMwbB, "ID", ref id))
                    {
                        this.WriteMittlereJahresWerte(dsKosimProcess, drvMwbB, PDFElement.simtype, PDFElement.idRL, id);
                        // The type code is cast to Objekttyp so that WriteStoffgroessen can
                        // compare it with REGENUEBERLAUF.
                        this.WriteStoffgroessen(dsKosimProcess, PDFElement.simtype, PDFElement.idRL, id, (KosimObjekt.Objekttyp) drvMwbB.TypMischwasserbauwerk);
                    }
                    base.EndDS();
                }
            }
            // The summary is written once, after all structure blocks.
            this.WriteBilanz(dsKosimProcess);
        }

        /// <summary>
        /// Computes the height of the shaded box before any summary text is printed, because the
        /// box is drawn first. One row step is the text height plus 2 pt. Example without the
        /// combined requirement and with two substance parameters: 3 + 3 + 3 + 3·0 + 1 = 10 row
        /// steps.
        /// </summary>
        private void WriteBilanz(KosimProcess dsKosimProcess)
        {
            // Number of substance parameters for this simulation type. It sets how many substance
            // rows the box must cover.
            int anzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, PDFElement.simtype);
            RectangleF rc = dps;
            bool boxDrawn = false;
            if (anzahl == 0)
            {
                // Converts to points, adds the 2 pt gap, then converts back. The base is two rows
                // when there are no substance parameters and three otherwise.
                rc.Height = 2f * this.PointToCm(this.CmToPoint(this.heightTxt) + 2f);
            }
            else
            {
                rc.Height = 3f * this.PointToCm(this.CmToPoint(this.heightTxt) + 2f);
            }
            // Every structure row is scanned, so a single match anywhere switches on the extra CSB
            // reference row for the whole summary.
            int firstSubstanceRows = 0;
            bool hasFilterAndLighting = false;
            foreach (KosimProcess.MischwasserbauwerkBestandRow row in dsKosimProcess.MischwasserbauwerkBestand.Rows)
            {
                // A single structure with this requirement kind turns on the extra reference row
                // for the whole balance. It also enlarges the shaded box, so the height and the
                // printed rows stay in step through hasFilterAndLighting.
                if (DataRowTools.CheckEnumValue<TypZusatzanforderungenKind>(row, "TypZusatzanforderungen", TypZusatzanforderungenKind.BodenfilterundGewBeleuchtung))
                {
                    hasFilterAndLighting = true;
                }
            }
            if (hasFilterAndLighting)
            {
                firstSubstanceRows = 4;
            }
            else
            {
                firstSubstanceRows = 3;
            }
            if (anzahl == 1)
            {
                // A single substance parameter adds firstSubstanceRows rows: three, or four when any structure
                // has the combined soil-filter and lighting requirement, because that case prints
                // one extra reference row for CSB.
                rc.Height += firstSubstanceRows * this.PointToCm(this.CmToPoint(this.heightTxt) + 2f);
            }
            else if (anzahl > 1)
            {
                rc.Height += firstSubstanceRows * this.PointToCm(this.CmToPoint(this.heightTxt) + 2f);
                rc.Height += 3f * this.PointToCm(this.CmToPoint(this.heightTxt) + 2f);
                // With more than one substance parameter, each one after the second adds three
                // rows. For example, four parameters add 3 * (4 - 2) = 6 rows, on top of the firstSubstanceRows
                // rows and the three rows for the second parameter.
                rc.Height += (3 * (Stoffgroessen.GetAnzahl(ref dsKosimProcess, PDFElement.simtype) - 2)) * this.PointToCm(this.CmToPoint(this.heightTxt) + 2f);
            }
            // Adds one more row step in every case, on top of the base and substance rows.
            rc.Height += this.PointToCm(this.CmToPoint(this.heightTxt) + 2f);
            // A blank line separates the summary from the last structure block.
            this.SpaceLine();
            foreach (KosimProcess.MischwasserbauwerkBilanzRow bilanzRow in dsKosimProcess.MischwasserbauwerkBilanz.Rows)
            {
                // Only balance rows for the current run, the current simulation type and process
                // type MJW are printed. Each match opens its own block, but the box is drawn only
                // once.
                if (((bilanzRow.IDRechenlauf == PDFElement.idRL) && (bilanzRow.Simulationstyp == ((int)PDFElement.simtype))) && (bilanzRow.Prozesstyp == (int)Processtyp.MJW))
                {
                    base.NewDS();
                    // boxDrawn makes sure the background and border are drawn only for the first
                    // matching balance row. Fill goes before outline so the border stays visible,
                    // and both are drawn before the text so the text is painted on top.
                    if (!boxDrawn)
                    {
                        // The box starts 2 pt above the current block position, so its top edge
                        // clears the first line of text.
                        rc.Y = this.posDSy - this.PointToCm(2f);
                        PDFElement.page.Canvas.DrawRectangle(null, this.brushMark, rc);
                        PDFElement.page.Canvas.DrawRectangle(this.penLine, null, rc);
                        boxDrawn = true;
                    }

                    base.WriteCell(null, PDFResxVariablen.Summe, 0, null, 0, this.fontTxtBold, FCE.Bezeichnung, true);
                    this.WriteCell(
                        PDFResxVariablen.Abef, 
                        PDFElement.rmInd.GetString("Eb"), 
                        bilanzRow.Abef, 2, 
                        PDFResxEinheiten.ha, 1, 
                        this.fontTxt, 
                        this.fontIndicies, 
                        FCE.nichtdefiniert);
                    this.WriteCell(
                        PDFResxVariablen.Vstat, 
                        bilanzRow.Vstat, 
                        COUNTVOLSTELLEN, PDFResxEinheiten.cbm, 2, 
                        this.fontTxt, 
                        FCE.nichtdefiniert);
                    this.WriteCell(
                        PDFResxVariablen.Vvorh, 
                        bilanzRow.Vvorh, 
                        COUNTVOLSTELLEN, PDFResxEinheiten.cbm, 
                        3, this.fontTxt, 
                        FCE.nichtdefiniert);
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(null, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(
                        PDFResxVariablen.VQue, 
                        bilanzRow.VQue, 
                        COUNTVOLSTELLEN, PDFElement.rmEinh.GetString("cbm/a"), 
                        2, this.fontTxt, 
                        FCE.nichtdefiniert);
                    // E0 comes from the global balance for this run and simulation type, not from
                    // the balance row. It is printed with two decimals and a literal " %".
                    double e0 = BilanzGlobalProzessMJW.GetE0(ref dsKosimProcess, PDFElement.simtype, PDFElement.idRL);
                    this.WriteCell(PDFResxVariablen.E0, e0, 2, " %", 3, this.fontTxt, FCE.nichtdefiniert);
                    this.SpaceLine();
                    foreach (KosimProcess.MischwasserbauwerkBilanzSGRow bilanzSGRow in dsKosimProcess.MischwasserbauwerkBilanzSG.Rows)
                    {
                        // Substance balance rows are matched to the balance row's simulation type.
                        // The outer filter already makes this equal to the current simulation
                        // type.
                        if (((bilanzSGRow.IDRechenlauf == PDFElement.idRL) && (bilanzSGRow.Simulationstyp == bilanzRow.Simulationstyp)) && (bilanzSGRow.Prozesstyp == (int)Processtyp.MJW))
                        {
                            this.WriteCell(
                                null, 
                                bilanzSGRow.Stoffgroesse, 
                                3, null, 
                                0, this.fontTxt, 
                                FCE.Stoffgroesse);
                            this.WriteCell(null, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                            this.WriteCell(
                                PDFResxVariablen.Cue, 
                                bilanzSGRow.Cue, 
                                1, 
                                PDFElement.rmEinh.GetString("mg/l"), 
                                2, this.fontTxt, 
                                FCE.nichtdefiniert);
                            this.WriteCell(
                                PDFResxVariablen.SFueskum, 
                                bilanzSGRow.SFueskum, 
                                COUNTSFSTELLEN, 
                                PDFElement.rmEinh.GetString("kg/ha/a"), 
                                3, this.fontTxt, 
                                FCE.nichtdefiniert, true);
                            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                            this.WriteCell(null, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                            this.WriteCell(
                                PDFResxVariablen.SFue, 
                                bilanzSGRow.SFue, 
                                COUNTSFSTELLEN, 
                                PDFElement.rmEinh.GetString("kg/a"), 
                                2, this.fontTxt, 
                                FCE.nichtdefiniert);
                            // Only the CSB row gets the additional reference-load lines. Every
                            // other substance closes its row with a blank in column 3.
                            if (bilanzSGRow.Stoffgroesse == "CSB")
                            {
                                this.WriteCell(
                                    PDFResxVariablen.SFuein128, 
                                    bilanzSGRow.SFuein128, 
                                    COUNTSFSTELLEN, 
                                    PDFElement.rmEinh.GetString("kg/a"), 
                                    3, this.fontTxt, 
                                    FCE.nichtdefiniert, 
                                    true);
                                double entlastungsfrachtFZB;
                                // With the combined soil-filter and lighting requirement, an extra
                                // row is written: three blanks, then 85 percent of the load for
                                // the fictitious central basin. A returned 1000 kg/a prints as 850
                                // kg/a. If the lookup reports failure, column 3 stays blank, but
                                // the row is still written, so the box height stays correct.
                                if (hasFilterAndLighting)
                                {
                                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                                    this.WriteCell(null, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                                    this.WriteCell(null, null, 3, null, 2, this.fontTxt, FCE.nichtdefiniert);
                                    double gesamtVolumen = 0.0;
                                    if (A128.GetEntlastungsfracht(ref dsKosimProcess, Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN, ref gesamtVolumen))
                                    {
                                        this.WriteCell(
                                            PDFResxVariablen.SFue85Proz, 
                                            gesamtVolumen * 0.85, 
                                            COUNTSFSTELLEN, 
                                            PDFElement.rmEinh.GetString("kg/a"), 
                                            3, this.fontTxt, 
                                            FCE.nichtdefiniert, true);
                                    }
                                    else
                                    {
                                        this.WriteCell(null, null, 3, null, 3, this.fontTxt, FCE.nichtdefiniert);
                                    }
                                }
                                // Next comes the row with the full fictitious central basin load,
                                // or a dash when the lookup reports failure.
                                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                                this.WriteCell(null, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                                this.WriteCell(null, null, 3, null, 2, this.fontTxt, FCE.nichtdefiniert);
                                entlastungsfrachtFZB = 0.0;
                                if (A128.GetEntlastungsfracht(ref dsKosimProcess, Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN, ref entlastungsfrachtFZB))
                                {
                                    this.WriteCell(
                                        PDFResxVariablen.SFueFZB, 
                                        entlastungsfrachtFZB, 
                                        COUNTSFSTELLEN, 
                                        PDFElement.rmEinh.GetString("kg/a"), 
                                        3, this.fontTxt, 
                                        FCE.nichtdefiniert, true);
                                }
                                else
                                {
                                    this.WriteCell(
                                        PDFResxVariablen.SFueFZB, 
                                        "-", 
                                        COUNTSFSTELLEN, 
                                        PDFElement.rmEinh.GetString("kg/a"), 
                                        3, this.fontTxt, 
                                        FCE.nichtdefiniert, true);
                                }
                            }
                            else
                            {
                                this.WriteCell(null, null, 3, null, 3, this.fontTxt, FCE.nichtdefiniert);
                            }
                            // A blank line follows each substance parameter.
                            this.SpaceLine();
                        }
                    }
                    base.EndDS();
                }
            }
        }

        /// <summary>
        /// Writes three rows of annual mean values for one structure, or nothing when no annual row
        /// exists for this run, simulation type and ID. Each row leaves column 0 blank. Column 1
        /// holds a geometric value chosen by the structure type, and columns 2 and 3 hold annual
        /// results: overflow days and hours, overflow volume and E0, then mmin and Mvorh.
        /// </summary>
        private void WriteMittlereJahresWerte(
            KosimProcess dsKosimProcess, 
            DataRow drvMwbB, 
            Simulationstyp simtype, 
            int rechenlauf, 
            int id)
        {
            DataRow jahreswerte = 
                ProcessDataQuery.GetJahreswerte(dsKosimProcess.MischwasserbauwerkProzessMJW, simtype, rechenlauf, id);
            if (jahreswerte != null)
            {
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                // The direct unbox cast requires the column to hold a boxed int, so a DBNull value
                // would throw here. Types 0x0bec and 0x0bef show storage length, profile height
                // and slope. Type 0x0bf0 shows a dash for length, width and depth. All other types
                // print length, width and depth from the stock row.
                if (((int)drvMwbB["TypMischwasserbauwerk"] == 0x0bec) || ((int)drvMwbB["TypMischwasserbauwerk"] == 0x0bef))
                {
                    this.WriteCell(
                        PDFElement.rmVar.GetString("LaengeSRK"), 
                        drvMwbB["Stauraumlaenge"], 
                        2, PDFElement.rmEinh.GetString("m"), 
                        1, this.fontTxt, 
                        FCE.nichtdefiniert);
                }
                else if ((int)drvMwbB["TypMischwasserbauwerk"] == 0x0bf0)
                {
                    this.WriteCell(                        
                        PDFElement.rmVar.GetString("Laenge"), 
                        "-", 
                        2, PDFElement.rmEinh.GetString("m"), 
                        1, this.fontTxt, 
                        FCE.nichtdefiniert);
                }
                else
                {
                    this.WriteCell(                        
                        PDFElement.rmVar.GetString("Laenge"), drvMwbB["Laenge"], 
                        2, PDFElement.rmEinh.GetString("m"), 
                        1, this.fontTxt, 
                        FCE.nichtdefiniert);
                }
                this.WriteCell(                    
                    PDFElement.rmVar.GetString("Nued"), 
                    jahreswerte["Nued"], 
                    1, PDFElement.rmEinh.GetString("d/a"), 
                    2, this.fontTxt, 
                    FCE.nichtdefiniert);
                this.WriteCell(                    
                    PDFElement.rmVar.GetString("Tue"), jahreswerte["Tue"], 
                    1, PDFElement.rmEinh.GetString("h/a"), 3, this.fontTxt, 
                    FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                if (((int)drvMwbB["TypMischwasserbauwerk"] == 0x0bec) || ((int)drvMwbB["TypMischwasserbauwerk"] == 0x0bef))
                {
                    this.WriteCell(
                        PDFElement.rmVar.GetString("Profilhoehe"), 
                        drvMwbB["Profilhoehe"], 
                        0, PDFElement.rmEinh.GetString("mm"), 
                        1, this.fontTxt, 
                        FCE.nichtdefiniert);
                }
                else if ((int)drvMwbB["TypMischwasserbauwerk"] == 0x0bf0)
                {
                    this.WriteCell(                        
                        PDFElement.rmVar.GetString("Breite"), "-", 
                        2, PDFElement.rmEinh.GetString("m"), 1,
                        this.fontTxt, FCE.nichtdefiniert);
                }
                else
                {
                    this.WriteCell(                        
                        PDFElement.rmVar.GetString("Breite"), drvMwbB["Breite"], 
                        2, PDFElement.rmEinh.GetString("m"), 1, 
                        this.fontTxt, FCE.nichtdefiniert);
                }
                this.WriteCell(                    
                    PDFElement.rmVar.GetString("VQue"), jahreswerte["VQue"], 
                    COUNTVOLSTELLEN, PDFElement.rmEinh.GetString("cbm/a"), 2, 
                    this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(                    
                    PDFElement.rmVar.GetString("E0"), jahreswerte["E0"], 
                    2, PDFElement.rmEinh.GetString("%"), 3, 
                    this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                if (((int)drvMwbB["TypMischwasserbauwerk"] == 0x0bec) || ((int)drvMwbB["TypMischwasserbauwerk"] == 0x0bef))
                {
                    // The per-mille slope unit is a literal string, not a resource lookup.
                    this.WriteCell(                        
                        PDFElement.rmVar.GetString("Gefaelle"), 
                        drvMwbB["Gefaelle"], 2, 
                        "°/oo", 1, this.fontTxt, FCE.nichtdefiniert);
                }
                else if ((int)drvMwbB["TypMischwasserbauwerk"] == 0x0bf0)
                {
                    this.WriteCell(
                        PDFElement.rmVar.GetString("Tiefe"), "-", 
                        2, PDFElement.rmEinh.GetString("m"), 1, 
                        this.fontTxt, FCE.nichtdefiniert);
                }
                else
                {
                    this.WriteCell(
                        PDFElement.rmVar.GetString("Tiefe"), 
                        drvMwbB["Tiefe"], 
                        2, PDFElement.rmEinh.GetString("m"), 1, 
                        this.fontTxt, FCE.nichtdefiniert);
                }
                // mmin is taken from the stock row, while Mvorh comes from the annual row.
                this.WriteCell(
                    PDFElement.rmVar.GetString("mmin"), drvMwbB["mmin"], 
                    1, PDFElement.rmEinh.GetString("-"), 
                    2, this.fontTxt, 
                    FCE.nichtdefiniert, true);
                this.WriteCell(
                    PDFElement.rmVar.GetString("Mvorh"), 
                    jahreswerte["Mvorh"], 
                    1, PDFElement.rmEinh.GetString("-"), 
                    3, this.fontTxt, 
                    FCE.nichtdefiniert, true);
            }
        }

        /// <summary>
        /// Writes the substance rows of one structure. A single blank line is written before them
        /// only when at least one substance exists.
        /// </summary>
        private void WriteStoffgroessen(
            KosimProcess dsKosimProcess, 
            Simulationstyp simtype, 
            int rechenlauf, 
            int id, 
            KosimObjekt.Objekttyp typMWB)
        {
            var stoffgroessen = ProcessDataQuery.GetStoffgroessen(dsKosimProcess.MischwasserbauwerkBestandSG, simtype, rechenlauf, id);
            if (stoffgroessen.Count<DataRow>() > 0)
            {
                this.SpaceLine();
            }
            foreach (KosimProcess.MischwasserbauwerkBestandSGRow drvMwbBSG in stoffgroessen)
            {
                this.WriteSGCell(0, drvMwbBSG["Stoffgroesse"]);
                // A negative settling effect is clamped to zero, so −5 prints as 0 %. For
                // REGENUEBERLAUF structures it is always zero, whatever is stored, so 12 also
                // prints as 0 %.
                float absetzwirkung = DataRowTools.GetValue<float>(drvMwbBSG, "Absetzwirkung");
                if (absetzwirkung < 0f)
                {
                    absetzwirkung = 0f;
                }
                if (typMWB == KosimObjekt.Objekttyp.REGENUEBERLAUF)
                {
                    absetzwirkung = 0f;
                }
                this.WriteDataCell(1, "Absetzwirkung", absetzwirkung, 0, "%");
                // The substance id, together with the structure id, run and simulation type,
                // selects the matching process row.
                int id2 = DataRowTools.GetValue<int>(drvMwbBSG, "IDStoffgroesse");
                KosimProcess.MischwasserbauwerkProzessSGMJWRow stoffgroesse = 
                    (KosimProcess.MischwasserbauwerkProzessSGMJWRow) 
                        ProcessDataQuery.GetStoffgroesse(
                            dsKosimProcess.MischwasserbauwerkProzessSGMJW, simtype, rechenlauf, id, id2);
                // When a process row exists, two rows are completed. The first holds concentration
                // and specific load. The second has two blanks, then the annual load, then either
                // the CSB reference load or a blank.
                if (stoffgroesse != null)
                {
                    this.WriteCell(
                        PDFResxVariablen.C, PDFResxIndicies.ue,
                        stoffgroesse.Cue, 1, PDFElement.rmEinh.GetString("mg/l"), 
                        2, this.fontTxt, this.fontIndicies, 
                        FCE.nichtdefiniert);
                    this.WriteCell(
                        PDFResxVariablen.SF,
                        PDFResxIndicies.ueskum, 
                        stoffgroesse.SFueskum, 
                        COUNTSFSTELLEN, PDFElement.rmEinh.GetString("kg/ha/a"), 
                        3, this.fontTxt,
                        this.fontIndicies, FCE.nichtdefiniert);
                    this.WriteCell(
                        null, null, 3, null, 
                        0, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(
                        null, null, 3, null, 
                        1, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(
                        PDFResxVariablen.SF, PDFResxIndicies.ue,
                        stoffgroesse.SFue, 
                        COUNTSFSTELLEN, PDFElement.rmEinh.GetString("kg/a"), 
                        2,
                        this.fontTxt, 
                        this.fontIndicies, FCE.nichtdefiniert);
                    if (drvMwbBSG.Stoffgroesse == Evdania.Kosim.Data.Process.Properties.Resources.CSB)
                    {
                        this.WriteCell(
                            PDFResxVariablen.SF,
                            PDFResxIndicies.ue128, 
                            stoffgroesse.SFuein128, 
                            COUNTSFSTELLEN, PDFElement.rmEinh.GetString("kg/a"), 
                            3, this.fontTxt, this.fontIndicies, 
                            FCE.nichtdefiniert);
                    }
                    else
                    {
                        this.WriteCell(
                            null, null, 3, null, 
                            3, this.fontTxt, 
                            FCE.nichtdefiniert);
                    }
                }
                else
                {
                    // Without a process row, only columns 2 and 3 of the first row are closed with
                    // empty cells.
                    this.WriteEmptyCell(2);
                    this.WriteEmptyCell(3);
                }
            }
        }
    }
}
