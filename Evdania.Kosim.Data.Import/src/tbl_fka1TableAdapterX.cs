/*
 * Fills any DataTable passed in, using the first command of the generated tbl_fka1 adapter. It
 * clears the table first when ClearBeforeFill is set and returns the row count from Fill.
 */
using System.Data;

namespace Evdania.Kosim.Data.Import
{
    public class tbl_fka1TableAdapterX : Moment80DataSetTableAdapters.tbl_fka1TableAdapter
    {
        public virtual int FillTable(System.Data.DataTable dataTable)
        {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true))
            {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
    }
}
