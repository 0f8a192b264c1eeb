// Stands in for the Visual Studio typed DataSet mainDataSet of meldano: the list of update packages per database.
using System.Data;

namespace meldano.DataSets
{
    public class mainDataSet : DataSet
    {
        /// <summary>id and db name one package on one database; remark shows its progress.</summary>
        public class ExecuteSQLDataTable : DataTable
        {
            public ExecuteSQLDataTable() : base("ExecuteSQL")
            {
                Columns.Add("id", typeof(string));
                Columns.Add("db", typeof(string));
                Columns.Add("remark", typeof(string));
            }
        }

        public ExecuteSQLDataTable ExecuteSQL { get; private set; }

        public mainDataSet()
        {
            DataSetName = "mainDataSet";
            Tables.Add(ExecuteSQL = new ExecuteSQLDataTable());
        }
    }
}
