// Stands in for the typed table SyTitleJurnal of sybevanDataSet and its TableAdapter: the journal types with the rights of one title.

namespace sybevan.DataSets
{
    public class SyTitleJurnalDataTable : sybevanDataSet.Table
    {
        public SyTitleJurnalDataTable() : base("SyTitleJurnal")
        {
            Str("mod_id title jur_id jur_name");
            Add(typeof(long), 0L, "can_select can_update");
        }
    }
}

namespace sybevan.DataSets.sybevanDataSetTableAdapters
{
    /// <summary>Every journal type with the read and write rights of a title; saving stores each changed journal's rights.</summary>
    public class SyTitleJurnalTableAdapter : TableAdapter
    {
        public int Fill(SyTitleJurnalDataTable table, string mod_id, string title)
        {
            return Fill(table, "SELECT @p0 AS mod_id, @p1 AS title, j.jur_id, j.jur_name, IFNULL(t.can_select, 0) AS can_select," +
                " IFNULL(t.can_update, 0) AS can_update FROM ms_jurnal j LEFT JOIN sy_title_jurnal t ON t.jur_id = j.jur_id" +
                " AND t.mod_id = @p0 AND t.title = @p1 ORDER BY j.jur_id", mod_id, title);
        }

        public int Update(SyTitleJurnalDataTable table)
        {
            return Update(table, null, "INSERT INTO sy_title_jurnal (mod_id, title, jur_id, can_select, can_update)" +
                " VALUES (@mod_id, @title, @jur_id, @can_select, @can_update)" +
                " ON DUPLICATE KEY UPDATE can_select = VALUES(can_select), can_update = VALUES(can_update)", null);
        }
    }
}
