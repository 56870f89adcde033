/*
 * Each adapter gives TableAdapterBase a new typed table only as a template for the table name and
 * columns; Fill then loads into whatever table the caller passes. None of them passes a key, so
 * each gets only SELECT and INSERT commands.
 */
namespace calravia.AddressBook.DataSetImpDataTableAdapters
{
    // One adapter a table of DataSetImpData (the view is only read).
    public class ANA_APTTableAdapter : TableAdapterBase { public ANA_APTTableAdapter() : base(new DataSetImpData.ANA_APTDataTable()) { } }
    public class ANA_APT_TYPETableAdapter : TableAdapterBase { public ANA_APT_TYPETableAdapter() : base(new DataSetImpData.ANA_APT_TYPEDataTable()) { } }
    public class ANA_BADGETableAdapter : TableAdapterBase { public ANA_BADGETableAdapter() : base(new DataSetImpData.ANA_BADGEDataTable()) { } }
    public class ANA_BADGE_FUNCTIONTableAdapter : TableAdapterBase { public ANA_BADGE_FUNCTIONTableAdapter() : base(new DataSetImpData.ANA_BADGE_FUNCTIONDataTable()) { } }
    public class ANA_BADGE_TYPETableAdapter : TableAdapterBase { public ANA_BADGE_TYPETableAdapter() : base(new DataSetImpData.ANA_BADGE_TYPEDataTable()) { } }
    public class ANA_CONFIGTableAdapter : TableAdapterBase { public ANA_CONFIGTableAdapter() : base(new DataSetImpData.ANA_CONFIGDataTable()) { } }
    public class ANA_DBTableAdapter : TableAdapterBase { public ANA_DBTableAdapter() : base(new DataSetImpData.ANA_DBDataTable()) { } }
    public class ANA_DESCRI_BLOCKTableAdapter : TableAdapterBase { public ANA_DESCRI_BLOCKTableAdapter() : base(new DataSetImpData.ANA_DESCRI_BLOCKDataTable()) { } }
    public class ANA_DESCRI_BLOCK_FLOORTableAdapter : TableAdapterBase { public ANA_DESCRI_BLOCK_FLOORTableAdapter() : base(new DataSetImpData.ANA_DESCRI_BLOCK_FLOORDataTable()) { } }
    public class ANA_EXTERNAL_UNITTableAdapter : TableAdapterBase { public ANA_EXTERNAL_UNITTableAdapter() : base(new DataSetImpData.ANA_EXTERNAL_UNITDataTable()) { } }
    /// <summary>
    /// Reads the address-book ANA_IMG columns, ID_IMG and DESCRI. The keyed adapter with the same
    /// class name in the DataSetImgData namespace handles the picture table.
    /// </summary>
    public class ANA_IMGTableAdapter : TableAdapterBase { public ANA_IMGTableAdapter() : base(new DataSetImpData.ANA_IMGDataTable()) { } }
    public class ANA_MEMBERTableAdapter : TableAdapterBase { public ANA_MEMBERTableAdapter() : base(new DataSetImpData.ANA_MEMBERDataTable()) { } }
    /// <summary>
    /// This table's columns come from its own construction rather than a spec string, so its SQL
    /// names whatever columns that construction creates.
    /// </summary>
    public class ANA_MEMBER_TYPETableAdapter : TableAdapterBase { public ANA_MEMBER_TYPETableAdapter() : base(new DataSetImpData.ANA_MEMBER_TYPEDataTable()) { } }
    public class ANA_SWITCHBOARDTableAdapter : TableAdapterBase { public ANA_SWITCHBOARDTableAdapter() : base(new DataSetImpData.ANA_SWITCHBOARDDataTable()) { } }
    /// <summary>
    /// Selects [ID_BADGE],[ID_FUNCTION], the two columns that InitClass adds.
    /// </summary>
    public class ASS_BADGE_FUNCTIONTableAdapter : TableAdapterBase { public ASS_BADGE_FUNCTIONTableAdapter() : base(new DataSetImpData.ASS_BADGE_FUNCTIONDataTable()) { } }
    public class ASS_MEMBER_APTTableAdapter : TableAdapterBase { public ASS_MEMBER_APTTableAdapter() : base(new DataSetImpData.ASS_MEMBER_APTDataTable()) { } }
    public class ASS_MEMBER_BADGETableAdapter : TableAdapterBase { public ASS_MEMBER_BADGETableAdapter() : base(new DataSetImpData.ASS_MEMBER_BADGEDataTable()) { } }
    public class LOCAL_ASS_APT_IMGTableAdapter : TableAdapterBase { public LOCAL_ASS_APT_IMGTableAdapter() : base(new DataSetImpData.LOCAL_ASS_APT_IMGDataTable()) { } }
    /// <summary>
    /// The SQL names all sixteen view columns, so the view's column names must match the spec
    /// exactly.
    /// </summary>
    public class VIEW_SYSTEM_ADDRESSTableAdapter : TableAdapterBase { public VIEW_SYSTEM_ADDRESSTableAdapter() : base(new DataSetImpData.VIEW_SYSTEM_ADDRESSDataTable()) { } }
}
