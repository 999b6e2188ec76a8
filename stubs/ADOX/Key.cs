// Stand-in for ADOX.Key and ADOX.Keys of the ADOX COM interop assembly.
using System.Collections.Generic;

namespace ADOX
{
    public class Key
    {
        public string Name { get; set; }

        public KeyTypeEnum Type { get; set; }

        public Columns Columns { get; } = new Columns();
    }

    public class Keys : List<Key>
    {
        public void Append(object Item, KeyTypeEnum Type, object Column, string RelatedTable, string RelatedColumn)
        {
            Key key = (Key)Item;
            key.Type = Type;
            Add(key);
        }
    }
}
