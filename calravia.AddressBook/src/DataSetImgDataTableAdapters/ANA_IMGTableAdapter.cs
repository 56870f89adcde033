using calravia.AddressBook.DataSetImpDataTableAdapters;

namespace calravia.AddressBook.DataSetImgDataTableAdapters
{
    /// <summary>
    /// Reads and writes the pictures of the image database; rows are updated and deleted by their
    /// original ID_IMG, so an update may change the id.
    /// </summary>
    public class ANA_IMGTableAdapter : TableAdapterBase
    {
        public ANA_IMGTableAdapter() : base(new DataSetImgData.ANA_IMGDataTable(), "ID_IMG") { }
    }
}
