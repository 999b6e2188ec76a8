// Stand-in for ADOX.Table and ADOX.Tables of the ADOX COM interop assembly.
using System.Collections.Generic;

namespace ADOX
{
    public class Table
    {
        public string Name { get; set; }

        public Columns Columns { get; } = new Columns();

        public Keys Keys { get; } = new Keys();
    }

    public class Tables : List<Table>
    {
        public void Append(object Item)
        {
            Add((Table)Item);
        }
    }
}
