using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Evdania.Mofa.Data.Simulation
{
    /// <summary>
    /// Holds the engine's input inventory and the run settings and writes both as the engine's input: the
    /// inventory as DataSet XML whose root element carries the settings (Simulationstyp, Simulationsmodus,
    /// Ausgabetyp, SimStart, SimEnde), into the file Filename (.kstx) or, with Memory, into the text XML.
    /// </summary>
    public class MofaManager
    {
        private MofaInventory dsMofa = new MofaInventory();
        private string filename = string.Empty;
        private bool memory;
        private SimulationstypKind simulationstyp;
        private SimulationsmodusKind simulationsmodus;
        private TypAusgabeKind ausgabetyp;
        private DateTime simStart;
        private DateTime simEnde;
        private string xml = string.Empty;

        public MofaInventory DSMofa
        {
            get { return dsMofa; }
        }

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        /// <summary>
        /// true: WriteXML writes into XML instead of the file
        /// </summary>
        public bool Memory
        {
            get { return memory; }
            set { memory = value; }
        }

        public SimulationstypKind Simulationstyp
        {
            get { return simulationstyp; }
            set { simulationstyp = value; }
        }

        public SimulationsmodusKind Simulationsmodus
        {
            get { return simulationsmodus; }
            set { simulationsmodus = value; }
        }

        public TypAusgabeKind Ausgabetyp
        {
            get { return ausgabetyp; }
            set { ausgabetyp = value; }
        }

        public DateTime SimStart
        {
            get { return simStart; }
            set { simStart = value; }
        }

        public DateTime SimEnde
        {
            get { return simEnde; }
            set { simEnde = value; }
        }

        /// <summary>
        /// The input text of the last WriteXML with Memory; empty otherwise.
        /// </summary>
        public string XML
        {
            get { return xml; }
        }

        public void WriteXML()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(dsMofa.GetXml());
            XmlElement root = doc.DocumentElement;
            root.SetAttribute("Simulationstyp", simulationstyp.ToString());
            root.SetAttribute("Simulationsmodus", simulationsmodus.ToString());
            root.SetAttribute("Ausgabetyp", ausgabetyp.ToString());
            root.SetAttribute("SimStart", XmlConvert.ToString(simStart, XmlDateTimeSerializationMode.Unspecified));
            root.SetAttribute("SimEnde", XmlConvert.ToString(simEnde, XmlDateTimeSerializationMode.Unspecified));

            if (memory)
            {
                xml = doc.OuterXml;
                return;
            }
            xml = string.Empty;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter writer = XmlWriter.Create(filename, settings))
            {
                doc.Save(writer);
            }
        }
    }
}
