#pragma warning disable 1591

namespace Evdania.Kosim.Data.Import {
    public partial class Moment80DataSet : global::System.Data.DataSet {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void teilnetzeRowChangeEventHandler(object sender, teilnetzeRowChangeEvent e);
    }
}

#pragma warning restore 1591
