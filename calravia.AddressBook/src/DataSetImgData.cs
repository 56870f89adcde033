using System.Data;

namespace calravia.AddressBook
{
    /// <summary>
    /// The image database (imgDbName): one table of PNG pictures, keyed by ID_IMG.
    /// </summary>
    public class DataSetImgData : DataSet
    {
        public DataSetImgData()
        {
            DataSetName = "DataSetImgData";
            Tables.Add(new ANA_IMGDataTable());
        }

        public ANA_IMGDataTable ANA_IMG { get { return (ANA_IMGDataTable)Tables["ANA_IMG"]; } }

        public class ANA_IMGDataTable : SchemaTable
        {
            public ANA_IMGDataTable() : base("ANA_IMG", "ID_IMG!,NAME,BINARY_CONTENT:b") { }
        }
    }
}
