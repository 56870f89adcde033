/*
 * Builds all the SQL once, in the constructor, from the template table's name and column order.
 * Names are wrapped in brackets, and there is one @pN parameter per column, bound by SourceColumn.
 * Connection must be set before Fill or Update, because its setter is what gives each command a
 * connection.
 */
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace calravia.AddressBook.DataSetImpDataTableAdapters
{
    /// <summary>
    /// Moves one typed table to and from the SQLite table (or view) of the same name: the SELECT
    /// and the INSERT name the typed table's columns; with a key, rows are also updated and deleted.
    /// </summary>
    public abstract class TableAdapterBase
    {
        private readonly SQLiteDataAdapter adapter = new SQLiteDataAdapter();
        private SQLiteConnection connection;

        protected TableAdapterBase(DataTable table, string key = null)
        {
            // Column order sets the parameter numbers. For DataSetImgData's ANA_IMG with key
            // ID_IMG, the update reads UPDATE [ANA_IMG] SET
            // [ID_IMG]=@p0,[NAME]=@p1,[BINARY_CONTENT]=@p2 WHERE [ID_IMG]=@key.
            string[] cols = table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            string name = "[" + table.TableName + "]";
            string list = string.Join(",", cols.Select(c => "[" + c + "]"));
            adapter.SelectCommand = Command("SELECT " + list + " FROM " + name, null, null);
            adapter.InsertCommand = Command("INSERT INTO " + name + " (" + list + ") VALUES ("
                                            + string.Join(",", cols.Select((c, i) => "@p" + i)) + ")", cols, null);
            // Without a key there are no update or delete commands, so only added rows can be
            // written back.
            if (key != null)
            {
                adapter.UpdateCommand = Command("UPDATE " + name + " SET " + string.Join(",", cols.Select((c, i) => "[" + c + "]=@p" + i))
                                                + " WHERE [" + key + "]=@key", cols, key);
                adapter.DeleteCommand = Command("DELETE FROM " + name + " WHERE [" + key + "]=@key", null, key);
            }
        }

        private static SQLiteCommand Command(string sql, string[] cols, string key)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql);
            for (int i = 0; cols != null && i < cols.Length; i++)
            {
                cmd.Parameters.Add(new SQLiteParameter("@p" + i) { SourceColumn = cols[i] });
            }
            if (key != null)
            {
                // The Original version makes the WHERE clause find the row by the key it had when
                // read, even if the update changes that key.
                cmd.Parameters.Add(new SQLiteParameter("@key") { SourceColumn = key, SourceVersion = DataRowVersion.Original });
            }
            return cmd;
        }

        /// <summary>
        /// When left false, Fill adds to any rows already present, and SchemaTable sets no primary
        /// key that could merge duplicates.
        /// </summary>
        public bool ClearBeforeFill { get; set; }

        public SQLiteConnection Connection
        {
            get { return connection; }
            set
            {
                connection = value;
                foreach (SQLiteCommand cmd in new[] { adapter.SelectCommand, adapter.InsertCommand, adapter.UpdateCommand, adapter.DeleteCommand })
                {
                    if (cmd != null) cmd.Connection = value;
                }
            }
        }

        public int Fill(DataTable dataTable)
        {
            if (ClearBeforeFill) dataTable.Clear();
            return adapter.Fill(dataTable);
        }

        public int Update(DataRow dataRow)
        {
            return adapter.Update(new[] { dataRow });
        }

        public int Update(DataTable dataTable)
        {
            return adapter.Update(dataTable);
        }
    }
}
