// Stands in for the Visual Studio typed DataSet sysDataSet: the in-memory list of program updates shown by sy_update.
using System.Data;

namespace sybevan.DataSets
{
    public class sysDataSet : DataSet
    {
        public class sy_updateDataTable : DataTable
        {
            public sy_updateDataTable()
            {
                TableName = "sy_update";
                foreach (string name in "mod_id sub_mod remark version version_new url action save status".Split(' '))
                    Columns.Add(name, typeof(string));
                Columns.Add("progress", typeof(int)).DefaultValue = 0;
            }
        }

        public sy_updateDataTable sy_update { get; private set; }

        public sysDataSet()
        {
            DataSetName = "sysDataSet";
            Tables.Add(sy_update = new sy_updateDataTable());
        }
    }
}
