using System;
using System.Collections;
using System.Data;

namespace calravia.AddressBook
{
    /// <summary>
    /// Base of the typed tables of DataSetImpData and DataSetImgData: builds the columns from a list
    /// and lets the rows be walked with foreach.
    /// </summary>
    public abstract class SchemaTable : DataTable, IEnumerable
    {
        /// <param name="columns">comma-separated "Name[:type][!]": type l = long, b = byte[], o = object,
        /// string when left out; ! = the column allows no null</param>
        protected SchemaTable(string name, string columns)
        {
            TableName = name;
            BeginInit();
            foreach (string spec in columns.Split(','))
            {
                string[] part = spec.TrimEnd('!').Split(':');
                Type type = part.Length == 1 ? typeof(string)
                          : part[1] == "l" ? typeof(long) : part[1] == "b" ? typeof(byte[]) : typeof(object);
                Columns.Add(part[0], type).AllowDBNull = !spec.EndsWith("!");
            }
            EndInit();
        }

        public virtual IEnumerator GetEnumerator()
        {
            return Rows.GetEnumerator();
        }
    }
}
