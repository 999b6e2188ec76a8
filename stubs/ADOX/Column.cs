// Stand-in for ADOX.Column and ADOX.Columns of the ADOX COM interop assembly.
using System.Collections.Generic;

namespace ADOX
{
    public class Column
    {
        public string Name { get; set; }

        public DataTypeEnum Type { get; set; }

        public int DefinedSize { get; set; }
    }

    public class Columns : List<Column>
    {
        public void Append(object Item, DataTypeEnum Type, int DefinedSize)
        {
            Add(new Column { Name = (string)Item, Type = Type, DefinedSize = DefinedSize });
        }
    }
}
