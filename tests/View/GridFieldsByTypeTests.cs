/*
 * Each job starts a new project, inserts an element and selects it, so that the main window's
 * property grid holds that element's info object. It then drives that object through
 * TypeDescriptor: it sets a type field and reads back which fields are browsable, which control
 * records the inventory keeps, or what the curve editor shows. Shown, Select and Editor are the
 * shared steps the jobs build on. Every job runs inside the program through KosimRun.Run, and each
 * Fact checks a prefix or single lines of the text it returns.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Evdania.Kosim.View;
using Evdania.Kosim.View.Node;
using Xunit;
using static Evdania.Tests.View.PartsJobsTests;

namespace Evdania.Tests.View
{
    /// <summary>
    /// The property grid's fields by the type the user picks, and the codes stored for it, as the data model (021) checks
    /// and stores them: areas by storage-constant method, throttles by type, control records, the curve editor's
    /// captions, pumps by type. From the program's start in demo mode (KosimRun); needs a display.
    /// </summary>
    public class GridFieldsByTypeTests
    {
        /// <summary>The new element of that kind, selected in the view: its property grid object.</summary>
        private static object Select<T>(MainForm app, Action insert) where T : KosimNode
        {
            insert();
            // Last() takes the final node of type T in the document. ControlRecords calls this
            // with T = KosimNode on a document that already holds earlier elements, so the newly
            // inserted element is expected to come last.
            app.GetCurrentNachweisView().Selection.Select(KosimProject.KosimDoc.OfType<T>().Last());
            return app.GetCurrentPropertyGrid().SelectedObject;
        }

        /// <summary>Sets the field in the grid, then names those of the given fields the grid shows.</summary>
        private static string Shown(object info, string field, object value, params string[] fields)
        {
            // The type is set before the browsable query so that the set of fields read next
            // reflects the new choice.
            TypeDescriptor.GetProperties(info)[field].SetValue(info, value);
            PropertyDescriptorCollection shown = TypeDescriptor.GetProperties(info, new Attribute[] { BrowsableAttribute.Yes });
            // Each call yields one line "value:shown fields". A value whose fields are all hidden
            // gives an empty list, as in "Retention:".
            return value + ":" + string.Join(",", fields.Where(f => shown[f] != null)) + "\n";
        }

        public static string AreaFields(MainForm app, string argument)
        {
            app.fileNew();
            object info = Select<FlaecheNode>(app, KosimProject.KosimDoc.InsertFlaeche);
            string text = "";
            // One line per value of the enum, in declaration order. The Fact checks the expected
            // lines only as a prefix.
            foreach (TypBerechnungSpeicherkonstanteKind method in Enum.GetValues(typeof(TypBerechnungSpeicherkonstanteKind)))
                text += Shown(info, "TypBerechnungSpeicherkonstante", method, "AnzahlSpeicherN", "Speicherkonstante", "FliesszeitOberflaeche", "Schwerpunktlaufzeit");
            // The area is switched to the natural type before the second loop, which walks the
            // other method enum through the field TypBerechnungSpeicherkonstante1.
            TypeDescriptor.GetProperties(info)["Flaechentyp"].SetValue(info, FlaecheKind.natuerlich);
            foreach (TypBerechnungSpeicherkonstanteNatKind method in Enum.GetValues(typeof(TypBerechnungSpeicherkonstanteNatKind)))
                text += Shown(info, "TypBerechnungSpeicherkonstante1", method, "Speicherkonstante1", "AnzahlSpeicherN2", "Beta", "Fliessgewaesserlaenge");
            return text;
        }

        [Fact]
        public void AreaShowsTheFieldsTheChecksAskForByMethod()
        {
            using (var home = new TestFolder())
                Assert.StartsWith("SpeicherkonstanteDirekt:AnzahlSpeicherN,Speicherkonstante\nFliesszeiten:AnzahlSpeicherN,FliesszeitOberflaeche\n" +
                    "Schwerpunktlaufzeit:AnzahlSpeicherN,Schwerpunktlaufzeit\n" +
                    "SpeicherkonstanteDirekt:Speicherkonstante1,AnzahlSpeicherN2,Beta\nFliessgewaesserparameter:Fliessgewaesserlaenge\n",
                    KosimRun.Run(typeof(GridFieldsByTypeTests), nameof(AreaFields), home.Path));
        }

        public static string ThrottleFields(MainForm app, string argument)
        {
            app.fileNew();
            object rrb = Select<RegenrueckhaltebeckenNode>(app, KosimProject.KosimDoc.InsertRRB);
            string text = "";
            // All throttle types of the retention basin are tried on the field TypDrosselabfluss2.
            // The expected lines show each type revealing only its own parameters.
            foreach (TypDrosselabflussRegenrueckhaltebeckenKind drossel in Enum.GetValues(typeof(TypDrosselabflussRegenrueckhaltebeckenKind)))
                text += Shown(rrb, "TypDrosselabfluss2", drossel, "DrosselleistungKonstantDrossel2", "DurchmesserDrossel2", "BeiwertDrossel2", "SteuerkennlinieDrossel2");
            object mwb = Select<MischwasserbauwerkNode>(app, KosimProject.KosimDoc.InsertMWB);
            text += Shown(mwb, "TypDrosselabfluss", TypDrosselabflussMischwasserbauwerkKind.druckabhaengig, "DrosselleistungKonstant", "DurchmesserDrossel", "Drosselbeiwert");
            // a structure type with a clarifier overflow, then its maximum given directly or by the structure's data
            PropertyDescriptor typ = TypeDescriptor.GetProperties(mwb)["Mischwasserbauwerktyp"];
            // The predicate sets every candidate type while it searches. The outer SetValue then
            // sets the first type whose grid shows TypMaxAbflussKlaerueberlauf once more, so the
            // structure ends on that type. If no type qualifies, First throws and the job fails.
            typ.SetValue(mwb, Enum.GetValues(typeof(MischwasserbauwerktypKind)).Cast<object>().First(t =>
            {
                typ.SetValue(mwb, t);
                return TypeDescriptor.GetProperties(mwb, new Attribute[] { BrowsableAttribute.Yes })["TypMaxAbflussKlaerueberlauf"] != null;
            }));
            foreach (var max in new[] { TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind.direkt, TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind.Bauwerksdaten })
                text += Shown(mwb, "TypMaxAbflussKlaerueberlauf", max, "MaxAbflussKlaerueberlauf", "UeberfallbeiwertKlaerueberlauf");
            return text;
        }

        [Fact]
        public void ThrottleShowsTheFieldsTheChecksAskForByType()
        {
            using (var home = new TestFolder())
                Assert.StartsWith("konstant:DrosselleistungKonstantDrossel2\ndruckabhaengig:DurchmesserDrossel2,BeiwertDrossel2\ngesteuertDurch:SteuerkennlinieDrossel2\n" +
                    "druckabhaengig:DurchmesserDrossel,Drosselbeiwert\ndirekt:MaxAbflussKlaerueberlauf\nBauwerksdaten:UeberfallbeiwertKlaerueberlauf\n",
                    KosimRun.Run(typeof(GridFieldsByTypeTests), nameof(ThrottleFields), home.Path));
        }

        public static string QmaxLinkMode(MainForm app, string argument)
        {
            app.fileNew();
            KosimDoc doc = KosimProject.KosimDoc;
            doc.InsertSchacht();
            doc.InsertKlaeranlage();
            ViewTests.Link(app.GetCurrentNachweisView(), doc.OfType<SchachtNode>().Single(), doc.OfType<KlaeranlageNode>().Single());
            app.GetCurrentNachweisView().Selection.Select(doc.OfType<TransportLink>().Single());
            object info = app.GetCurrentPropertyGrid().SelectedObject;
            // The transport type is set to Qmax first. The expected "Qmax:TransportmodusMin,QVoll"
            // shows that the general Transportmodus field is hidden for this type.
            string text = Shown(info, "Transporttyp", TransporttypKind.Qmax, "TransportmodusMin", "Transportmodus", "QVoll");
            // the Qmax link's own mode selector: the grid follows the mode chosen there
            foreach (TransportmodusKind mode in new[] { TransportmodusKind.Retention, TransportmodusKind.Translation })
                text += Shown(info, "TransportmodusMin", mode, "QVoll");
            return text;
        }

        [Fact]
        public void QmaxLinkShowsTheFieldsOfTheModeChosenInItsOwnSelector()
        {
            using (var home = new TestFolder())
                Assert.StartsWith("Qmax:TransportmodusMin,QVoll\nRetention:\nTranslation:QVoll\n",
                    KosimRun.Run(typeof(GridFieldsByTypeTests), nameof(QmaxLinkMode), home.Path));
        }

        public static string ControlRecords(MainForm app, string argument)
        {
            app.fileNew();
            string text = "";
            // Three element kinds, each with its own field name for the throttle type, each set to
            // gesteuertDurch.
            foreach (var (insert, field, value) in new (Action, string, object)[]
            {
                (KosimProject.KosimDoc.InsertMWB, "TypDrosselabfluss", TypDrosselabflussMischwasserbauwerkKind.gesteuertDurch),
                (KosimProject.KosimDoc.InsertRRB, "TypDrosselabfluss1", TypDrosselabflussRegenrueckhaltebeckenKind.gesteuertDurch),
                (KosimProject.KosimDoc.InsertRWN, "TypDrosselleistung", TypDrosselleistungRegenwassernutzungKind.gesteuertDurch),
            })
            {
                object info = Select<KosimNode>(app, insert);
                TypeDescriptor.GetProperties(info)[field].SetValue(info, value);
                // The primary selection's UserFlags serves as the element id that the inventory's
                // control records carry in IDBauwerk. It is 0 when the selection is not a
                // KosimNode.
                int id = app.GetCurrentNachweisView().Selection.Primary is KosimNode node ? node.UserFlags : 0;
                // Lists the steuerungstyp of every control record for this element. The Fact
                // expects exactly one record, with type 0, per element.
                text += info.GetType().Name + ":" + string.Join(",", Inventory.BauwerkSteuerung.Where(r => r.IDBauwerk == id).Select(r => r.steuerungstyp)) + "\n";
            }
            return text;
        }

        [Fact]
        public void ControlRecordIsStoredAsCurve()
        {
            using (var home = new TestFolder())
                Assert.StartsWith("MischwasserbauwerkNodeInfo:0\nRegenrueckhaltebeckenNodeInfo:0\nRegenwassernutzungNodeInfo:0\n",
                    KosimRun.Run(typeof(GridFieldsByTypeTests), nameof(ControlRecords), home.Path));
        }

        /// <summary>The grid's drop-down for the controlling element: the user clicks the entry.</summary>
        private class DropDownService : EditorService, System.Windows.Forms.Design.IWindowsFormsEditorService
        {
            public string Pick;
            public string Offered;
            /// <summary>
            /// The grid's editor hands the drop-down list to this method. The entries are recorded,
            /// Pick is selected, and the click is then simulated.
            /// </summary>
            void System.Windows.Forms.Design.IWindowsFormsEditorService.DropDownControl(Control control)
            {
                var list = (ListBox)control;
                Offered = string.Join(",", list.Items.Cast<string>());
                list.SelectedItem = Pick;
                // OnClick is protected, so it is reached through reflection to raise the click
                // that makes the list take the selected entry.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
            }
        }

        public static string CsbController(MainForm app, string argument)
        {
            app.fileNew();
            object mwb = Select<MischwasserbauwerkNode>(app, KosimProject.KosimDoc.InsertMWB);
            // The element id is read from the selection before the throttle type changes, for the
            // lookup of its control record afterwards.
            int id = ((KosimNode)app.GetCurrentNachweisView().Selection.Primary).UserFlags;
            TypeDescriptor.GetProperties(mwb)["TypDrosselabfluss"].SetValue(mwb, TypDrosselabflussMischwasserbauwerkKind.gesteuertDurch);
            PropertyDescriptor field = TypeDescriptor.GetProperties(mwb)["GesteuertDurch"];
            var service = new DropDownService { Pick = BauwerkSteuerung.CSBZulaufkonzentration };
            // The same service object serves as context and as provider. The value the editor
            // returns is written back through the descriptor, as the grid would write it.
            field.SetValue(mwb, ((UITypeEditor)field.GetEditor(typeof(UITypeEditor))).EditValue(service, service, field.GetValue(mwb)));
            // Three lines go back: the offered entries, the id of the controlling element (the
            // Fact expects 999999), and the text of the control curve's editor.
            return service.Offered + "\n" + Inventory.BauwerkSteuerung.Single(r => r.IDBauwerk == id).IDGesteuertDurch + "\n" +
                Editor((KennlinieDescription)TypeDescriptor.GetProperties(mwb)["Steuerkennlinie"].GetValue(mwb));
        }

        [Fact]
        public void ThrottleIsControlledByTheCsbInflowConcentration()
        {
            using (var home = new TestFolder())
            {
                string[] lines = KosimRun.Run(typeof(GridFieldsByTypeTests), nameof(CsbController), home.Path).Split('\n');
                // The CSB inflow concentration must be the last entry offered.
                Assert.EndsWith(",[CSB-Zulaufkonzentration]", lines[0]);
                Assert.Equal("999999", lines[1]);
                Assert.Matches("^Steuerkennlinie\\|CSB.*mg/l\\|", lines[2]);
            }
        }

        /// <summary>
        /// The inventory data set of the running program, where the jobs read control records and
        /// areas.
        /// </summary>
        private static KosimInventory Inventory => KosimProject.inventoryManager.dsKosimInventory;

        /// <summary>Opens the curve in the grid's editor: the window's title, the column captions and the labels above them.</summary>
        private static string Editor(KennlinieDescription curve)
        {
            string text = "";
            // The callback is registered first and the editor opened afterwards. The callback
            // reads the form's texts into text and closes the form.
            WhenShown<KennlinieForm>(form =>
            {
                var table = Get<C1.Win.C1TrueDBGrid.C1TrueDBGrid>(form, "tableKennline");
                // Result format: title|X caption|Y caption|controlling label|controlled label.
                // Line breaks in the last label become spaces so the result stays on one line.
                text = form.Text + "|" + table.Columns["X"].Caption + "|" + table.Columns["Y"].Caption + "|" +
                    Get<Label>(form, "lblSteuerndesObjekt").Text + "|" + Get<Label>(form, "lblGesteuertesObjekt").Text.Replace("\n", " ") + "\n";
                form.Close();
            });
            // Two separate EditorService instances are passed as context and provider. The curve
            // description is passed unchanged.
            new KennlinieEditor().EditValue(new EditorService(), new EditorService(), curve);
            return text;
        }

        public static string CurveEditor(MainForm app, string argument)
        {
            app.fileNew();
            object rrb = Select<RegenrueckhaltebeckenNode>(app, KosimProject.KosimDoc.InsertRRB);
            // Only with gesteuertDurch does the basin's first throttle carry a control curve,
            // SteuerkennlinieDrossel1, which is opened next.
            TypeDescriptor.GetProperties(rrb)["TypDrosselabfluss1"].SetValue(rrb, TypDrosselabflussRegenrueckhaltebeckenKind.gesteuertDurch);
            string text = Editor((KennlinieDescription)TypeDescriptor.GetProperties(rrb)["SteuerkennlinieDrossel1"].GetValue(rrb));
            // a branch's outflow curve, as the Moment import creates it
            object verzweigung = Select<VerzweigungNode>(app, KosimProject.KosimDoc.InsertVerzweigung);
            // The branch's outflow curve description is reached through reflection on the info
            // object.
            var ablauf = ((KennlinieInfo)verzweigung.GetType().GetProperty("Ablaufkennlinie").GetValue(verzweigung)).Daten;
            // The Ablauf curve is created in the inventory for the curve's base element before the
            // editor opens it.
            Kennlinie.Create(ref KosimProject.inventoryManager, ablauf.IDBasiselement, KennlinienartKind.Ablauf);
            return text + Editor(ablauf);
        }

        [Fact]
        public void ControlAndBranchCurvesOpenWithTitleAndLabels()
        {
            using (var home = new TestFolder())
            {
                string[] lines = KosimRun.Run(typeof(GridFieldsByTypeTests), nameof(CurveEditor), home.Path).Split('\n');
                Assert.Matches("^Steuerkennlinie\\|Wasserstand m\\|Drossel l/s\\|steuernde Größe\\|gesteuerte Größe RRB", lines[0]);
                Assert.StartsWith("Ablaufkennlinie 2|Zulauf l/s|Ablauf", lines[1]);
            }
        }

        public static string PumpCurve(MainForm app, string argument)
        {
            app.fileNew();
            object pumpe = Select<PumpeNode>(app, KosimProject.KosimDoc.InsertPumpe);
            // The pump is set to type Kennlinie. The expected "Kennlinie:Kennlinie" shows the
            // curve field present and the switching stage (Schaltstufe) field hidden.
            string text = Shown(pumpe, "Pumpentyp", TypPumpeKind.Kennlinie, "Kennlinie", "Schaltstufe");
            return text + Editor((KennlinieDescription)TypeDescriptor.GetProperties(pumpe)["Kennlinie"].GetValue(pumpe));
        }

        [Fact]
        public void PumpOfTypeKennlinieOpensTheCurveEditor()
        {
            // After the grid line, the editor's title must come first in the curve editor's text.
            using (var home = new TestFolder())
                Assert.StartsWith("Kennlinie:Kennlinie\nPumpenkennlinie|", KosimRun.Run(typeof(GridFieldsByTypeTests), nameof(PumpCurve), home.Path));
        }
    }
}
