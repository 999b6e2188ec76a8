using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Viewer
{
    // The file members of the classes generated from Schema/Viewdefinition.xsd, as the callers use them:
    // the options of a mass evaluation are saved and loaded as a file, a column of it is copied as XML.
    public partial class Massenauswertung
    {
        static XmlSerializer serializer;

        static XmlSerializer Serializer => serializer ?? (serializer = new XmlSerializer(typeof(Massenauswertung)));

        public virtual void SaveToFile(string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                Serializer.Serialize(writer, this);
            }
        }

        public static Massenauswertung LoadFromFile(string fileName)
        {
            using (StreamReader reader = new StreamReader(fileName, Encoding.UTF8))
            {
                return (Massenauswertung)Serializer.Deserialize(reader);
            }
        }
    }

    public partial class ViewdefinitionSpalte
    {
        static XmlSerializer serializer;

        public virtual string Serialize()
        {
            if (serializer == null)
            {
                serializer = new XmlSerializer(typeof(ViewdefinitionSpalte));
            }
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }
    }
}
