/*
 * Holds the table-level members of the typed ADO.NET table FlaecheProzessSGMJW inside the
 * KosimProcess DataSet, and the fields and constructor of the FlaecheBilanz table. InitClass
 * creates the 41 columns in a fixed order, caches each one in a field and marks every column
 * non-nullable. InitVars re-reads the same fields from Columns by name, and Clone calls it so a
 * copy's fields address the copy's own columns. Rows are added either as prebuilt typed rows or
 * from a flat argument list whose positions must match the InitClass column order. The overridden
 * row handlers run the DataTable base logic first and then raise the typed events, and
 * GetTypedTableSchema supplies the XML schema when the table is serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Tools;
using Evdania.Kosim.Data.Process.Properties;
using Evdania.Kosim.Data.Process.Modules;

namespace Evdania.Kosim.Data.Process
{
public partial class KosimProcess
{
partial class FlaecheProzessSGMJWDataTable
  {
    #region Properties

    /// <summary>
    /// Returns the cached column object so callers can read or write this column without a lookup
    /// by name. The field is only meaningful after InitClass or InitVars has filled it.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public global::System.Data.DataColumn SFFehlerDirektColumn {
      get {
        return this.columnSFFehlerDirekt;
      }
    }
    
    /// <summary>
    /// Same pattern as the other column accessors: it hands back the field, so a table whose
    /// Columns lacks this name yields null here after InitVars.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public global::System.Data.DataColumn SFFehlerInterflowColumn {
      get {
        return this.columnSFFehlerInterflow;
      }
    }
    
    /// <summary>
    /// Accessor for the last column in the fixed column order. Adding a column after it in
    /// InitClass means the flat argument list in AddFlaecheProzessSGMJWRow must grow at the same
    /// position.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public global::System.Data.DataColumn SFFehlerBasisColumn {
      get {
        return this.columnSFFehlerBasis;
      }
    }
    
    /// <summary>
    /// Counts the entries of Rows, which per DataRowCollection still include rows marked Deleted
    /// until AcceptChanges runs. Browsable(false) keeps it out of designer property grids.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    [Browsable(false)]
    public int Count {
      get {
        return this.Rows.Count;
      }
    }
    
    /// <summary>
    /// Casts the base row to the typed row. The cast holds because NewRowFromBuilder makes every
    /// row this table creates a FlaecheProzessSGMJWRow. An index outside 0..Count-1 throws from the
    /// underlying collection.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public FlaecheProzessSGMJWRow this[int index] {
      get {
        return ((FlaecheProzessSGMJWRow)(this.Rows[index]));
      }
    }
    #endregion

    #region Events
    /// <summary>
    /// Raised from OnRowChanging before a change is committed, so handlers see the row as it is
    /// about to be changed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public event FlaecheProzessSGMJWRowChangeEventHandler FlaecheProzessSGMJWRowChanging;
    
    /// <summary>
    /// Raised from OnRowChanged after the base DataTable has applied and reported the change.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public event FlaecheProzessSGMJWRowChangeEventHandler FlaecheProzessSGMJWRowChanged;
    
    /// <summary>
    /// Raised from OnRowDeleting while the row still holds its current values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public event FlaecheProzessSGMJWRowChangeEventHandler FlaecheProzessSGMJWRowDeleting;
    
    /// <summary>
    /// Raised from OnRowDeleted; the row passed is then in Deleted state, so its values are
    /// reachable only through the Original version.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public event FlaecheProzessSGMJWRowChangeEventHandler FlaecheProzessSGMJWRowDeleted;
    #endregion

    #region Methods
    /// <summary>
    /// Adds an existing typed row, normally one from NewFlaecheProzessSGMJWRow. Since every column
    /// disallows null, a row with any column left unset is rejected when constraints are enforced.
    /// A row that already belongs to a table is refused by DataRowCollection.Add.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public void AddFlaecheProzessSGMJWRow(FlaecheProzessSGMJWRow row) {
      this.Rows.Add(row);
    }
    
    /// <summary>
    /// Builds a row from one argument per column and appends it in a single call, returning the
    /// attached row so the caller can keep working with it.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public FlaecheProzessSGMJWRow AddFlaecheProzessSGMJWRow(int Simulationstyp, int IDRechenlauf, int ID, int IDStoffgroesse, string Stoffgroesse, float SFrzuDirektOberhalb, float CrzuDirektOberhalb, float SFrzuDirektFlaeche, float CrzuDirektFlaeche, float SFrzuDirekt, float CrzuDirekt, float SFrzuInterflowOberhalb, float CrzuInterflowOberhalb, float SFrzuInterflowFlaeche, float CrzuInterflowFlaeche, float SFrzuInterflow, float CrzuInterflow, float SFrzuBasisOberhalb, float CrzuBasisOberhalb, float SFrzuBasisFlaeche, float CrzuBasisFlaeche, float SFrzuBasis, float CrzuBasis, float SFrzuOberhalb, float CrzuOberhalb, float SFrzuFlaeche, float CrzuFlaeche, float SFrzu, float Crzu, float SFrab, float Crab, float SFrabDirekt, float CrabDirekt, float SFrabInterflow, float CrabInterflow, float SFrabBasis, float CrabBasis, float SFrs, float SFFehlerDirekt, float SFFehlerInterflow, float SFFehlerBasis) {
      // NewRow goes through NewRowFromBuilder, so the detached row is already of the typed class
      // before any value is set.
      FlaecheProzessSGMJWRow rowFlaecheProzessSGMJWRow = ((FlaecheProzessSGMJWRow)(this.NewRow()));
      // Position in this array is the column ordinal from InitClass: Simulationstyp lands at index
      // 0, Stoffgroesse at 4, SFrzuDirektOberhalb at 5 and SFFehlerBasis at 40, giving 41 values
      // for 41 columns. Swapping two float arguments is not detected, because both fit either
      // column.
      object[] columnValuesArray = new object[] {
                Simulationstyp,
                IDRechenlauf,
                ID,
                IDStoffgroesse,
                Stoffgroesse,
                SFrzuDirektOberhalb,
                CrzuDirektOberhalb,
                SFrzuDirektFlaeche,
                CrzuDirektFlaeche,
                SFrzuDirekt,
                CrzuDirekt,
                SFrzuInterflowOberhalb,
                CrzuInterflowOberhalb,
                SFrzuInterflowFlaeche,
                CrzuInterflowFlaeche,
                SFrzuInterflow,
                CrzuInterflow,
                SFrzuBasisOberhalb,
                CrzuBasisOberhalb,
                SFrzuBasisFlaeche,
                CrzuBasisFlaeche,
                SFrzuBasis,
                CrzuBasis,
                SFrzuOberhalb,
                CrzuOberhalb,
                SFrzuFlaeche,
                CrzuFlaeche,
                SFrzu,
                Crzu,
                SFrab,
                Crab,
                SFrabDirekt,
                CrabDirekt,
                SFrabInterflow,
                CrabInterflow,
                SFrabBasis,
                CrabBasis,
                SFrs,
                SFFehlerDirekt,
                SFFehlerInterflow,
                SFFehlerBasis};
      // Assigning ItemArray converts each boxed value to its column type in one step. A value that
      // cannot be converted to its column's type throws before the row is added.
      rowFlaecheProzessSGMJWRow.ItemArray = columnValuesArray;
      // Attaching the row is the point where the non-null rules set in InitClass are checked and
      // RowChanging and RowChanged fire, reaching the typed events.
      this.Rows.Add(rowFlaecheProzessSGMJWRow);
      return rowFlaecheProzessSGMJWRow;
    }
    
    /// <summary>
    /// Copies the table structure through the DataTable clone machinery, which uses CreateInstance
    /// to get an instance of this class.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public override global::System.Data.DataTable Clone() {
      FlaecheProzessSGMJWDataTable cln = ((FlaecheProzessSGMJWDataTable)(base.Clone()));
      // Without this step the copy's cached column fields would not be bound to its own Columns
      // collection. InitVars rebinds them by name, so the typed accessors on the copy address the
      // copy.
      cln.InitVars();
      return cln;
    }
    
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    protected override global::System.Data.DataTable CreateInstance() {
      // Lets base operations such as Clone and Copy produce this typed table instead of a plain
      // DataTable.
      return new FlaecheProzessSGMJWDataTable();
    }
    
    /// <summary>
    /// Rebinds every cached column field from the current Columns collection. It must run whenever
    /// the column set is created outside InitClass, as in Clone.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    internal void InitVars() {
      // The string indexer of DataColumnCollection returns null for an unknown name, so a renamed
      // or absent column leaves its field null rather than throwing here.
      this.columnSimulationstyp = base.Columns["Simulationstyp"];
      this.columnIDRechenlauf = base.Columns["IDRechenlauf"];
      this.columnID = base.Columns["ID"];
      this.columnIDStoffgroesse = base.Columns["IDStoffgroesse"];
      this.columnStoffgroesse = base.Columns["Stoffgroesse"];
      this.columnSFrzuDirektOberhalb = base.Columns["SFrzuDirektOberhalb"];
      this.columnCrzuDirektOberhalb = base.Columns["CrzuDirektOberhalb"];
      this.columnSFrzuDirektFlaeche = base.Columns["SFrzuDirektFlaeche"];
      this.columnCrzuDirektFlaeche = base.Columns["CrzuDirektFlaeche"];
      this.columnSFrzuDirekt = base.Columns["SFrzuDirekt"];
      this.columnCrzuDirekt = base.Columns["CrzuDirekt"];
      this.columnSFrzuInterflowOberhalb = base.Columns["SFrzuInterflowOberhalb"];
      this.columnCrzuInterflowOberhalb = base.Columns["CrzuInterflowOberhalb"];
      this.columnSFrzuInterflowFlaeche = base.Columns["SFrzuInterflowFlaeche"];
      this.columnCrzuInterflowFlaeche = base.Columns["CrzuInterflowFlaeche"];
      this.columnSFrzuInterflow = base.Columns["SFrzuInterflow"];
      this.columnCrzuInterflow = base.Columns["CrzuInterflow"];
      this.columnSFrzuBasisOberhalb = base.Columns["SFrzuBasisOberhalb"];
      this.columnCrzuBasisOberhalb = base.Columns["CrzuBasisOberhalb"];
      this.columnSFrzuBasisFlaeche = base.Columns["SFrzuBasisFlaeche"];
      this.columnCrzuBasisFlaeche = base.Columns["CrzuBasisFlaeche"];
      this.columnSFrzuBasis = base.Columns["SFrzuBasis"];
      this.columnCrzuBasis = base.Columns["CrzuBasis"];
      this.columnSFrzuOberhalb = base.Columns["SFrzuOberhalb"];
      this.columnCrzuOberhalb = base.Columns["CrzuOberhalb"];
      this.columnSFrzuFlaeche = base.Columns["SFrzuFlaeche"];
      this.columnCrzuFlaeche = base.Columns["CrzuFlaeche"];
      this.columnSFrzu = base.Columns["SFrzu"];
      this.columnCrzu = base.Columns["Crzu"];
      this.columnSFrab = base.Columns["SFrab"];
      this.columnCrab = base.Columns["Crab"];
      this.columnSFrabDirekt = base.Columns["SFrabDirekt"];
      this.columnCrabDirekt = base.Columns["CrabDirekt"];
      this.columnSFrabInterflow = base.Columns["SFrabInterflow"];
      this.columnCrabInterflow = base.Columns["CrabInterflow"];
      this.columnSFrabBasis = base.Columns["SFrabBasis"];
      this.columnCrabBasis = base.Columns["CrabBasis"];
      this.columnSFrs = base.Columns["SFrs"];
      this.columnSFFehlerDirekt = base.Columns["SFFehlerDirekt"];
      this.columnSFFehlerInterflow = base.Columns["SFFehlerInterflow"];
      this.columnSFFehlerBasis = base.Columns["SFFehlerBasis"];
    }
    
    /// <summary>
    /// Defines the schema of a fresh table. Each DataColumn is created, stored in its field and
    /// added in sequence, so the order of these calls sets the column ordinals relied on by
    /// AddFlaecheProzessSGMJWRow.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    private void InitClass() {
      // MappingType.Element makes each column serialize as a child element of the row in XML, not
      // as an attribute.
      this.columnSimulationstyp = new global::System.Data.DataColumn("Simulationstyp", typeof(int), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSimulationstyp);
      this.columnIDRechenlauf = new global::System.Data.DataColumn("IDRechenlauf", typeof(int), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnIDRechenlauf);
      this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnID);
      this.columnIDStoffgroesse = new global::System.Data.DataColumn("IDStoffgroesse", typeof(int), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnIDStoffgroesse);
      // Stoffgroesse is the only string column; the ID-like columns above it are int and every
      // column after it is float.
      this.columnStoffgroesse = new global::System.Data.DataColumn("Stoffgroesse", typeof(string), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnStoffgroesse);
      this.columnSFrzuDirektOberhalb = new global::System.Data.DataColumn("SFrzuDirektOberhalb", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzuDirektOberhalb);
      this.columnCrzuDirektOberhalb = new global::System.Data.DataColumn("CrzuDirektOberhalb", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzuDirektOberhalb);
      this.columnSFrzuDirektFlaeche = new global::System.Data.DataColumn("SFrzuDirektFlaeche", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzuDirektFlaeche);
      this.columnCrzuDirektFlaeche = new global::System.Data.DataColumn("CrzuDirektFlaeche", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzuDirektFlaeche);
      this.columnSFrzuDirekt = new global::System.Data.DataColumn("SFrzuDirekt", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzuDirekt);
      this.columnCrzuDirekt = new global::System.Data.DataColumn("CrzuDirekt", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzuDirekt);
      this.columnSFrzuInterflowOberhalb = new global::System.Data.DataColumn("SFrzuInterflowOberhalb", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzuInterflowOberhalb);
      this.columnCrzuInterflowOberhalb = new global::System.Data.DataColumn("CrzuInterflowOberhalb", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzuInterflowOberhalb);
      this.columnSFrzuInterflowFlaeche = new global::System.Data.DataColumn("SFrzuInterflowFlaeche", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzuInterflowFlaeche);
      this.columnCrzuInterflowFlaeche = new global::System.Data.DataColumn("CrzuInterflowFlaeche", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzuInterflowFlaeche);
      this.columnSFrzuInterflow = new global::System.Data.DataColumn("SFrzuInterflow", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzuInterflow);
      this.columnCrzuInterflow = new global::System.Data.DataColumn("CrzuInterflow", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzuInterflow);
      this.columnSFrzuBasisOberhalb = new global::System.Data.DataColumn("SFrzuBasisOberhalb", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzuBasisOberhalb);
      this.columnCrzuBasisOberhalb = new global::System.Data.DataColumn("CrzuBasisOberhalb", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzuBasisOberhalb);
      this.columnSFrzuBasisFlaeche = new global::System.Data.DataColumn("SFrzuBasisFlaeche", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzuBasisFlaeche);
      this.columnCrzuBasisFlaeche = new global::System.Data.DataColumn("CrzuBasisFlaeche", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzuBasisFlaeche);
      this.columnSFrzuBasis = new global::System.Data.DataColumn("SFrzuBasis", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzuBasis);
      this.columnCrzuBasis = new global::System.Data.DataColumn("CrzuBasis", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzuBasis);
      this.columnSFrzuOberhalb = new global::System.Data.DataColumn("SFrzuOberhalb", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzuOberhalb);
      this.columnCrzuOberhalb = new global::System.Data.DataColumn("CrzuOberhalb", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzuOberhalb);
      this.columnSFrzuFlaeche = new global::System.Data.DataColumn("SFrzuFlaeche", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzuFlaeche);
      this.columnCrzuFlaeche = new global::System.Data.DataColumn("CrzuFlaeche", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzuFlaeche);
      this.columnSFrzu = new global::System.Data.DataColumn("SFrzu", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrzu);
      this.columnCrzu = new global::System.Data.DataColumn("Crzu", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrzu);
      this.columnSFrab = new global::System.Data.DataColumn("SFrab", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrab);
      this.columnCrab = new global::System.Data.DataColumn("Crab", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrab);
      this.columnSFrabDirekt = new global::System.Data.DataColumn("SFrabDirekt", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrabDirekt);
      this.columnCrabDirekt = new global::System.Data.DataColumn("CrabDirekt", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrabDirekt);
      this.columnSFrabInterflow = new global::System.Data.DataColumn("SFrabInterflow", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrabInterflow);
      this.columnCrabInterflow = new global::System.Data.DataColumn("CrabInterflow", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrabInterflow);
      this.columnSFrabBasis = new global::System.Data.DataColumn("SFrabBasis", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrabBasis);
      this.columnCrabBasis = new global::System.Data.DataColumn("CrabBasis", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnCrabBasis);
      this.columnSFrs = new global::System.Data.DataColumn("SFrs", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFrs);
      this.columnSFFehlerDirekt = new global::System.Data.DataColumn("SFFehlerDirekt", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFFehlerDirekt);
      this.columnSFFehlerInterflow = new global::System.Data.DataColumn("SFFehlerInterflow", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFFehlerInterflow);
      this.columnSFFehlerBasis = new global::System.Data.DataColumn("SFFehlerBasis", typeof(float), null, global::System.Data.MappingType.Element);
      base.Columns.Add(this.columnSFFehlerBasis);
      // The non-null rules are set only after all columns exist. Every one of the 41 columns gets
      // AllowDBNull false, so each added row must carry a value in all of them.
      this.columnSimulationstyp.AllowDBNull = false;
      this.columnIDRechenlauf.AllowDBNull = false;
      this.columnID.AllowDBNull = false;
      this.columnIDStoffgroesse.AllowDBNull = false;
      this.columnStoffgroesse.AllowDBNull = false;
      this.columnSFrzuDirektOberhalb.AllowDBNull = false;
      this.columnCrzuDirektOberhalb.AllowDBNull = false;
      this.columnSFrzuDirektFlaeche.AllowDBNull = false;
      this.columnCrzuDirektFlaeche.AllowDBNull = false;
      this.columnSFrzuDirekt.AllowDBNull = false;
      this.columnCrzuDirekt.AllowDBNull = false;
      this.columnSFrzuInterflowOberhalb.AllowDBNull = false;
      this.columnCrzuInterflowOberhalb.AllowDBNull = false;
      this.columnSFrzuInterflowFlaeche.AllowDBNull = false;
      this.columnCrzuInterflowFlaeche.AllowDBNull = false;
      this.columnSFrzuInterflow.AllowDBNull = false;
      this.columnCrzuInterflow.AllowDBNull = false;
      this.columnSFrzuBasisOberhalb.AllowDBNull = false;
      this.columnCrzuBasisOberhalb.AllowDBNull = false;
      this.columnSFrzuBasisFlaeche.AllowDBNull = false;
      this.columnCrzuBasisFlaeche.AllowDBNull = false;
      this.columnSFrzuBasis.AllowDBNull = false;
      this.columnCrzuBasis.AllowDBNull = false;
      this.columnSFrzuOberhalb.AllowDBNull = false;
      this.columnCrzuOberhalb.AllowDBNull = false;
      this.columnSFrzuFlaeche.AllowDBNull = false;
      this.columnCrzuFlaeche.AllowDBNull = false;
      this.columnSFrzu.AllowDBNull = false;
      this.columnCrzu.AllowDBNull = false;
      this.columnSFrab.AllowDBNull = false;
      this.columnCrab.AllowDBNull = false;
      this.columnSFrabDirekt.AllowDBNull = false;
      this.columnCrabDirekt.AllowDBNull = false;
      this.columnSFrabInterflow.AllowDBNull = false;
      this.columnCrabInterflow.AllowDBNull = false;
      this.columnSFrabBasis.AllowDBNull = false;
      this.columnCrabBasis.AllowDBNull = false;
      this.columnSFrs.AllowDBNull = false;
      this.columnSFFehlerDirekt.AllowDBNull = false;
      this.columnSFFehlerInterflow.AllowDBNull = false;
      this.columnSFFehlerBasis.AllowDBNull = false;
    }
    
    /// <summary>
    /// Returns a detached typed row whose columns hold their default DBNull. The caller must fill
    /// every column before passing it to AddFlaecheProzessSGMJWRow, because no column accepts null.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public FlaecheProzessSGMJWRow NewFlaecheProzessSGMJWRow() {
      return ((FlaecheProzessSGMJWRow)(this.NewRow()));
    }
    
    /// <summary>
    /// DataTable calls this for each row it materializes, including rows loaded from XML or a data
    /// source, so all rows in Rows are of the typed class.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
      return new FlaecheProzessSGMJWRow(builder);
    }
    
    /// <summary>
    /// Tells the base table which row class it holds, so base code that builds typed row arrays
    /// uses FlaecheProzessSGMJWRow.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    protected override global::System.Type GetRowType() {
      return typeof(FlaecheProzessSGMJWRow);
    }
    
    /// <summary>
    /// Runs the base handler first so the table's own RowChanged listeners are served, then raises
    /// the typed event only when it has subscribers.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
      base.OnRowChanged(e);
      if ((this.FlaecheProzessSGMJWRowChanged != null)) {
        this.FlaecheProzessSGMJWRowChanged(this, new FlaecheProzessSGMJWRowChangeEvent(((FlaecheProzessSGMJWRow)(e.Row)), e.Action));
      }
    }
    
    /// <summary>
    /// Mirrors OnRowChanged for the pre-change notification. A handler that throws here aborts the
    /// pending change, since the base raises this before committing.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
      base.OnRowChanging(e);
      if ((this.FlaecheProzessSGMJWRowChanging != null)) {
        this.FlaecheProzessSGMJWRowChanging(this, new FlaecheProzessSGMJWRowChangeEvent(((FlaecheProzessSGMJWRow)(e.Row)), e.Action));
      }
    }
    
    /// <summary>
    /// Runs after the row is marked Deleted. Handlers must read values through
    /// DataRowVersion.Original because current values of a deleted row are not accessible.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
      base.OnRowDeleted(e);
      if ((this.FlaecheProzessSGMJWRowDeleted != null)) {
        this.FlaecheProzessSGMJWRowDeleted(this, new FlaecheProzessSGMJWRowChangeEvent(((FlaecheProzessSGMJWRow)(e.Row)), e.Action));
      }
    }
    
    /// <summary>
    /// Pre-delete notification raised before the row state changes, so current values are still
    /// readable in handlers.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
      base.OnRowDeleting(e);
      if ((this.FlaecheProzessSGMJWRowDeleting != null)) {
        this.FlaecheProzessSGMJWRowDeleting(this, new FlaecheProzessSGMJWRowChangeEvent(((FlaecheProzessSGMJWRow)(e.Row)), e.Action));
      }
    }
    
    /// <summary>
    /// Rows.Remove deletes the row and accepts that change at once, detaching it. Unlike
    /// row.Delete, the removal leaves no Deleted row behind for a later update or diffgram.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public void RemoveFlaecheProzessSGMJWRow(FlaecheProzessSGMJWRow row) {
      this.Rows.Remove(row);
    }
    
    /// <summary>
    /// Supplies the XML schema for this table through XmlSchemaProviderAttribute. It returns a
    /// complex type describing a table, and ensures the DataSet schema is registered in the given
    /// set.
    /// </summary>
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
      // The returned type is a sequence of a lax wildcard from the XML Schema namespace (zero to
      // unbounded) followed by at least one lax wildcard from the DataSet diffgram namespace.
      global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
      global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
      // A throwaway DataSet instance used only to read its Namespace and its serializable schema.
      KosimProcess ds = new KosimProcess();
      global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
      any1.Namespace = "http://www.w3.org/2001/XMLSchema";
      any1.MinOccurs = new decimal(0);
      any1.MaxOccurs = decimal.MaxValue;
      any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
      sequence.Items.Add(any1);
      global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
      any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
      any2.MinOccurs = new decimal(1);
      any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
      sequence.Items.Add(any2);
      // Two fixed-value attributes carry the DataSet namespace and the table type name, so a
      // consumer of the schema can map the data back to this table class.
      global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
      attribute1.Name = "namespace";
      attribute1.FixedValue = ds.Namespace;
      type.Attributes.Add(attribute1);
      global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
      attribute2.Name = "tableTypeName";
      attribute2.FixedValue = "FlaecheProzessSGMJWDataTable";
      type.Attributes.Add(attribute2);
      type.Particle = sequence;
      // Registering the DataSet schema more than once under the same target namespace in the set
      // is avoided by the comparison below.
      global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
      // Only when the set already has schemas for this namespace is a byte comparison needed;
      // otherwise the schema is added directly.
      if (xs.Contains(dsSchema.TargetNamespace)) {
        // s1 holds the serialized DataSet schema once; s2 is reused for every candidate schema in
        // the set.
        global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
        global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
        try {
          dsSchema.Write(s1);
          // Walks every schema registered under the same target namespace, looking for one whose
          // serialized form matches.
          for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
            global::System.Xml.Schema.XmlSchema current = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
            // Truncating s2 before each write keeps bytes of the previous candidate from mixing
            // into the current one.
            s2.SetLength(0);
            current.Write(s2);
            // Schemas of different serialized length are skipped at once; the byte loop runs only
            // on equal lengths.
            if ((s1.Length == s2.Length)) {
              s1.Position = 0;
              s2.Position = 0;
              // Reads both streams in step until s1 is exhausted or a byte pair differs. Example:
              // two 500-byte streams differing at the 10th byte stop with s1.Position at 10, so
              // the following check fails and the next candidate is tried.
              for (; ((s1.Position != s1.Length) 
                        && (s1.ReadByte() == s2.ReadByte())); ) {
                ;
              }
              // Reaching the end of s1 counts as a match, and the method returns the type without
              // adding the schema again.
              if ((s1.Position == s1.Length)) {
                return type;
              }
            }
          }
        }
        finally {
          // The finally block closes both memory streams on every path, including the early return
          // from inside the loop.
          if ((s1 != null)) {
            s1.Close();
          }
          if ((s2 != null)) {
            s2.Close();
          }
        }
      }
      // Reached when the namespace is new to the set or no registered schema compared equal, so
      // the DataSet schema is added exactly here.
      xs.Add(dsSchema);
      return type;
    }
    #endregion
  }

  /// <summary>
  ///Represents the strongly named DataTable class.
  ///</summary>
  [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
  [global::System.Serializable()]
  public partial class FlaecheBilanzDataTable : global::System.Data.TypedTableBase<FlaecheBilanzRow> {
    
    /// <summary>
    /// One cached DataColumn per column of FlaecheBilanz, so code reaches each column through a
    /// field instead of a lookup by name.
    /// </summary>
    private global::System.Data.DataColumn columnID;
    private global::System.Data.DataColumn columnSimulationstyp;
    private global::System.Data.DataColumn columnIDRechenlauf;
    private global::System.Data.DataColumn columnProzesstyp;
    private global::System.Data.DataColumn columnFlaechentyp;
    private global::System.Data.DataColumn columnEinzelflaeche;
    private global::System.Data.DataColumn columnHTML;
    private global::System.Data.DataColumn columnFlaeche;
    private global::System.Data.DataColumn columnAnzahlSpeicher;
    private global::System.Data.DataColumn columnSpeicherkonstante;
    private global::System.Data.DataColumn columnSchwerpunktlaufzeit;
    private global::System.Data.DataColumn columnLaengsteFliesszeitKanal;
    private global::System.Data.DataColumn columnFliesszeitOberflaeche;
    private global::System.Data.DataColumn columnAnzahlSpeicher1;
    private global::System.Data.DataColumn columnSpeicherkonstante1;
    private global::System.Data.DataColumn columnSchwerpunktlaufzeit1;
    private global::System.Data.DataColumn columnAnzahlSpeicher2;
    private global::System.Data.DataColumn columnSpeicherkonstante2;
    private global::System.Data.DataColumn columnSchwerpunktlaufzeit2;
    private global::System.Data.DataColumn columnFliessgewaesserlaenge;
    private global::System.Data.DataColumn columnGefaelleFliessgewaesserlaenge;
    private global::System.Data.DataColumn columnZuflussDirektOberhalb;
    private global::System.Data.DataColumn columnZuflussDirektFlaeche;
    private global::System.Data.DataColumn columnZuflussDirekt;
    private global::System.Data.DataColumn columnZuflussInterflowOberhalb;
    private global::System.Data.DataColumn columnZuflussInterflowFlaeche;
    private global::System.Data.DataColumn columnZuflussInterflow;
    private global::System.Data.DataColumn columnZuflussBasisOberhalb;
    private global::System.Data.DataColumn columnZuflussBasisFlaeche;
    private global::System.Data.DataColumn columnZuflussBasis;
    private global::System.Data.DataColumn columnZuflussOberhalb;
    private global::System.Data.DataColumn columnZuflussFlaeche;
    private global::System.Data.DataColumn columnZufluss;
    private global::System.Data.DataColumn columnVQR;
    private global::System.Data.DataColumn columnVQRDirekt;
    private global::System.Data.DataColumn columnVQRInterflow;
    private global::System.Data.DataColumn columnVQRBasis;
    private global::System.Data.DataColumn columnVOLFehlerDirekt;
    private global::System.Data.DataColumn columnVOLFehlerInterflow;
    private global::System.Data.DataColumn columnVOLFehlerBasis;
    /// <summary>
    /// Sets the table name first, since DataSet relations and XML serialization refer to the table
    /// as FlaecheBilanz. BeginInit and EndInit bracket InitClass so column setup completes as one
    /// initialization step.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
    public FlaecheBilanzDataTable() {
      this.TableName = "FlaecheBilanz";
      this.BeginInit();
      this.InitClass();
      this.EndInit();
    }
  }
}
}
