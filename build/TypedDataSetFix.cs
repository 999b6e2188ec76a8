// Build step for typed DataSets: turns the C# that Mono's "xsd /dataset" writes into what the callers use
// (public <Column>Column properties, tables as TypedTableBase<Row> for LINQ, partial classes).
using System;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

public class TypedDataSetFix : Task
{
    [Required] public string InputFile { get; set; }
    [Required] public string OutputFile { get; set; }

    public override bool Execute()
    {
        string s = File.ReadAllText(InputFile);
        // column accessors are internal in Mono's output
        s = Regex.Replace(s, @"internal (System\.Data\.DataColumn \w+Column \{)", "public $1");
        // tables: TypedTableBase<Row> instead of DataTable + non-generic IEnumerable
        s = Regex.Replace(s, @"public class (\w+)DataTable : System\.Data\.DataTable, System\.Collections\.IEnumerable \{",
            "public partial class $1DataTable : System.Data.TypedTableBase<$1Row> {");
        s = Regex.Replace(s, @"\n\s*public System\.Collections\.IEnumerator GetEnumerator\(\) \{\s*return this\.Rows\.GetEnumerator\(\);\s*\}", "");
        // TypedTableBase has no (string) constructor: set the name in the body
        s = Regex.Replace(s, @"internal (\w+)DataTable\(\) :\s*base\(""([^""]*)""\) \{",
            "public $1DataTable() {\n                this.TableName = \"$2\";");
        s = Regex.Replace(s, @"internal (\w+)DataTable\(System\.Data\.DataTable table\) :\s*base\(table\.TableName\) \{",
            "internal $1DataTable(System.Data.DataTable table) {\n                this.TableName = table.TableName;");
        s = Regex.Replace(s, @"public class (\w+) : System\.Data\.(DataSet|DataRow) \{", "public partial class $1 : System.Data.$2 {");
        if (s.Contains("System.Collections.IEnumerable {") || s.Contains(": base(\""))
        {
            Log.LogError("TypedDataSetFix: unexpected xsd output in " + InputFile);
            return false;
        }
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(OutputFile)));
        File.WriteAllText(OutputFile, s);
        return true;
    }
}
