/*
 * Builds the address-book data set: the constructor registers twenty typed tables, and the
 * accessors fetch each one back by table name. Most tables derive from SchemaTable and take their
 * columns from a spec string. Their column properties look the column up by name on every call.
 * ANA_MEMBER_TYPE and ASS_BADGE_FUNCTION instead keep their columns in fields, so Clone reassigns
 * those fields on the copy, as it does for ANA_SWITCHBOARD. Each table that overrides
 * NewRowFromBuilder makes the DataTable create its own row class. The delegates and event-argument
 * classes at the end carry row changes for ANA_MEMBER_TYPE, ANA_SWITCHBOARD and
 * ASS_BADGE_FUNCTION.
 */
using System;
using System.Collections;
using System.Data;

namespace calravia.AddressBook
{
    /// <summary>
    /// The address-book data set: one typed table per table of the project database, plus the view
    /// VIEW_SYSTEM_ADDRESS. The designer files hold the row classes and three of the tables.
    /// </summary>
    public partial class DataSetImpData
    {
        /// <summary>
        /// Every table constructor sets its own TableName, and the add throws if two of those names
        /// collide, so each name must be unique within the set.
        /// </summary>
        public DataSetImpData()
        {
            // DataSetName becomes the root element name when the set is written as XML.
            DataSetName = "DataSetImpData";
            // The order here fixes each table's index in Tables, but the accessors below ignore it
            // because they find tables by name.
            Tables.AddRange(new DataTable[] {
                new ANA_APTDataTable(), new ANA_APT_TYPEDataTable(), new ANA_BADGEDataTable(), new ANA_BADGE_FUNCTIONDataTable(),
                new ANA_BADGE_TYPEDataTable(), new ANA_CONFIGDataTable(), new ANA_DBDataTable(), new ANA_DESCRI_BLOCKDataTable(),
                new ANA_DESCRI_BLOCK_FLOORDataTable(), new ANA_EXTERNAL_UNITDataTable(), new ANA_IMGDataTable(), new ANA_MEMBERDataTable(),
                new ANA_MEMBER_TYPEDataTable(), new ANA_SWITCHBOARDDataTable(), new ASS_BADGE_FUNCTIONDataTable(),
                new ASS_MEMBER_APTDataTable(), new ASS_MEMBER_BADGEDataTable(), new LOCAL_ASS_APT_IMGDataTable(),
                new SQLITEADMIN_QUERIESDataTable(), new VIEW_SYSTEM_ADDRESSDataTable() });
        }

        /// <summary>
        /// Each accessor looks the table up by name on every call and casts it. The string must
        /// equal the name the table's constructor sets; otherwise the indexer returns null and so
        /// does the property.
        /// </summary>
        public ANA_APTDataTable ANA_APT { get { return (ANA_APTDataTable)Tables["ANA_APT"]; } }
        public ANA_APT_TYPEDataTable ANA_APT_TYPE { get { return (ANA_APT_TYPEDataTable)Tables["ANA_APT_TYPE"]; } }
        public ANA_BADGEDataTable ANA_BADGE { get { return (ANA_BADGEDataTable)Tables["ANA_BADGE"]; } }
        public ANA_BADGE_FUNCTIONDataTable ANA_BADGE_FUNCTION { get { return (ANA_BADGE_FUNCTIONDataTable)Tables["ANA_BADGE_FUNCTION"]; } }
        public ANA_BADGE_TYPEDataTable ANA_BADGE_TYPE { get { return (ANA_BADGE_TYPEDataTable)Tables["ANA_BADGE_TYPE"]; } }
        public ANA_CONFIGDataTable ANA_CONFIG { get { return (ANA_CONFIGDataTable)Tables["ANA_CONFIG"]; } }
        public ANA_DBDataTable ANA_DB { get { return (ANA_DBDataTable)Tables["ANA_DB"]; } }
        public ANA_DESCRI_BLOCKDataTable ANA_DESCRI_BLOCK { get { return (ANA_DESCRI_BLOCKDataTable)Tables["ANA_DESCRI_BLOCK"]; } }
        public ANA_DESCRI_BLOCK_FLOORDataTable ANA_DESCRI_BLOCK_FLOOR { get { return (ANA_DESCRI_BLOCK_FLOORDataTable)Tables["ANA_DESCRI_BLOCK_FLOOR"]; } }
        public ANA_EXTERNAL_UNITDataTable ANA_EXTERNAL_UNIT { get { return (ANA_EXTERNAL_UNITDataTable)Tables["ANA_EXTERNAL_UNIT"]; } }
        /// <summary>
        /// This ANA_IMG holds only ID_IMG and DESCRI. The picture bytes live in the table of the
        /// same name in DataSetImgData.
        /// </summary>
        public ANA_IMGDataTable ANA_IMG { get { return (ANA_IMGDataTable)Tables["ANA_IMG"]; } }
        public ANA_MEMBERDataTable ANA_MEMBER { get { return (ANA_MEMBERDataTable)Tables["ANA_MEMBER"]; } }
        public ANA_MEMBER_TYPEDataTable ANA_MEMBER_TYPE { get { return (ANA_MEMBER_TYPEDataTable)Tables["ANA_MEMBER_TYPE"]; } }
        public ANA_SWITCHBOARDDataTable ANA_SWITCHBOARD { get { return (ANA_SWITCHBOARDDataTable)Tables["ANA_SWITCHBOARD"]; } }
        public ASS_BADGE_FUNCTIONDataTable ASS_BADGE_FUNCTION { get { return (ASS_BADGE_FUNCTIONDataTable)Tables["ASS_BADGE_FUNCTION"]; } }
        public ASS_MEMBER_APTDataTable ASS_MEMBER_APT { get { return (ASS_MEMBER_APTDataTable)Tables["ASS_MEMBER_APT"]; } }
        public ASS_MEMBER_BADGEDataTable ASS_MEMBER_BADGE { get { return (ASS_MEMBER_BADGEDataTable)Tables["ASS_MEMBER_BADGE"]; } }
        public LOCAL_ASS_APT_IMGDataTable LOCAL_ASS_APT_IMG { get { return (LOCAL_ASS_APT_IMGDataTable)Tables["LOCAL_ASS_APT_IMG"]; } }
        public SQLITEADMIN_QUERIESDataTable SQLITEADMIN_QUERIES { get { return (SQLITEADMIN_QUERIESDataTable)Tables["SQLITEADMIN_QUERIES"]; } }
        public VIEW_SYSTEM_ADDRESSDataTable VIEW_SYSTEM_ADDRESS { get { return (VIEW_SYSTEM_ADDRESSDataTable)Tables["VIEW_SYSTEM_ADDRESS"]; } }

        /// <summary>
        /// A clone (and so Copy) rebuilds the columns; the three tables that keep their columns in
        /// fields look them up again.
        /// </summary>
        public override DataSet Clone()
        {
            // DataSet.Clone creates a new DataSetImpData and copies every table's schema without
            // its rows.
            DataSetImpData cln = (DataSetImpData)base.Clone();
            // Reassigns the copied tables' column fields from their Columns by name, so the copy's
            // column properties return the copy's own columns. SchemaTable tables need no such
            // step because their properties read Columns on every call.
            cln.ANA_MEMBER_TYPE.InitVars();
            cln.ANA_SWITCHBOARD.InitVars();
            cln.ASS_BADGE_FUNCTION.InitVars();
            return cln;
        }

        public class ANA_APTDataTable : SchemaTable
        {
            /// <summary>
            /// Worked example: "SysAddr:l" splits into SysAddr and l, giving a nullable long
            /// column. "ID_APT!" loses its "!" before the split, stays a string and gets
            /// AllowDBNull false.
            /// </summary>
            public ANA_APTDataTable() : base("ANA_APT", "ID_APT!,Block,Floor,Apt,SCS_addr,SysAddr:l,ID_APT_TYPE:l,MsgText,MsgVoc,Public:l,Descri,LocalMsgText,LocalMsgVoc,Note") { }
            /// <summary>
            /// Looks the column up by name on each call, so it stays correct after Clone without
            /// any InitVars step.
            /// </summary>
            public DataColumn BlockColumn { get { return Columns["Block"]; } }
            public DataColumn FloorColumn { get { return Columns["Floor"]; } }
            public DataColumn AptColumn { get { return Columns["Apt"]; } }
            public DataColumn SCS_addrColumn { get { return Columns["SCS_addr"]; } }
            public DataColumn SysAddrColumn { get { return Columns["SysAddr"]; } }
            public DataColumn ID_APT_TYPEColumn { get { return Columns["ID_APT_TYPE"]; } }
            public DataColumn MsgTextColumn { get { return Columns["MsgText"]; } }
            public DataColumn MsgVocColumn { get { return Columns["MsgVoc"]; } }
            public DataColumn PublicColumn { get { return Columns["Public"]; } }
            public DataColumn DescriColumn { get { return Columns["Descri"]; } }
            public DataColumn LocalMsgTextColumn { get { return Columns["LocalMsgText"]; } }
            public DataColumn LocalMsgVocColumn { get { return Columns["LocalMsgVoc"]; } }
            public DataColumn NoteColumn { get { return Columns["Note"]; } }
            /// <summary>
            /// DataTable calls this for every row it creates, whether through NewRow or while a
            /// data adapter fills it, so each row of this table is an ANA_APTRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ANA_APTRow(builder); }
        }

        public partial class ANA_APTRow
        {
            /// <summary>
            /// Caches the row's table, already cast to the typed class.
            /// </summary>
            private ANA_APTDataTable tableANA_APT;

            /// <summary>
            /// Internal, so rows come from the table's NewRowFromBuilder rather than from outside
            /// code.
            /// </summary>
            internal ANA_APTRow(DataRowBuilder rb) : base(rb)
            {
                // The cast succeeds when the builder came from an ANA_APTDataTable, as it does
                // through NewRowFromBuilder. A builder from any other table throws
                // InvalidCastException here.
                this.tableANA_APT = (ANA_APTDataTable)this.Table;
            }
        }

        public class ANA_APT_TYPEDataTable : SchemaTable
        {
            /// <summary>
            /// The ":l!" suffix gives ID_APT_TYPE a long column that rejects null; DESCRI is a
            /// nullable string.
            /// </summary>
            public ANA_APT_TYPEDataTable() : base("ANA_APT_TYPE", "ID_APT_TYPE:l!,DESCRI") { }
            public DataColumn ID_APT_TYPEColumn { get { return Columns["ID_APT_TYPE"]; } }
            public DataColumn DESCRIColumn { get { return Columns["DESCRI"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ANA_APT_TYPERow(builder); }
        }

        public class ANA_BADGEDataTable : SchemaTable
        {
            /// <summary>
            /// Colore and Note are nullable strings. ID_TIPO_BADGE is a long here, while
            /// ANA_BADGE_TYPE keeps its ID_TIPO_BADGE as a string, so code matching the two must
            /// convert one side.
            /// </summary>
            public ANA_BADGEDataTable() : base("ANA_BADGE", "ID_BADGE!,Colore,ID_TIPO_BADGE:l,Note") { }
            public DataColumn ID_BADGEColumn { get { return Columns["ID_BADGE"]; } }
            public DataColumn ColoreColumn { get { return Columns["Colore"]; } }
            public DataColumn ID_TIPO_BADGEColumn { get { return Columns["ID_TIPO_BADGE"]; } }
            public DataColumn NoteColumn { get { return Columns["Note"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ANA_BADGERow(builder); }
        }

        public class ANA_BADGE_FUNCTIONDataTable : SchemaTable
        {
            /// <summary>
            /// ID_FUNCTION is a non-null long, the same type that ASS_BADGE_FUNCTION gives its
            /// ID_FUNCTION column.
            /// </summary>
            public ANA_BADGE_FUNCTIONDataTable() : base("ANA_BADGE_FUNCTION", "ID_FUNCTION:l!,DESCRI") { }
            public DataColumn ID_FUNCTIONColumn { get { return Columns["ID_FUNCTION"]; } }
            public DataColumn DESCRIColumn { get { return Columns["DESCRI"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ANA_BADGE_FUNCTIONRow(builder); }
        }

        public class ANA_BADGE_TYPEDataTable : SchemaTable
        {
            public ANA_BADGE_TYPEDataTable() : base("ANA_BADGE_TYPE", "ID_TIPO_BADGE!,DESCRI") { }
            public DataColumn ID_TIPO_BADGEColumn { get { return Columns["ID_TIPO_BADGE"]; } }
            public DataColumn DESCRIColumn { get { return Columns["DESCRI"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ANA_BADGE_TYPERow(builder); }
        }

        public class ANA_CONFIGDataTable : SchemaTable
        {
            /// <summary>
            /// Only ID_TYPE rejects null; ID_SUBTYPE is a nullable long.
            /// </summary>
            public ANA_CONFIGDataTable() : base("ANA_CONFIG", "ID_TYPE:l!,Descri,ID_SUBTYPE:l") { }
            public DataColumn ID_TYPEColumn { get { return Columns["ID_TYPE"]; } }
            public DataColumn DescriColumn { get { return Columns["Descri"]; } }
            public DataColumn ID_SUBTYPEColumn { get { return Columns["ID_SUBTYPE"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ANA_CONFIGRow(builder); }
        }

        public class ANA_DBDataTable : SchemaTable
        {
            /// <summary>
            /// KEY is a non-null string; MAJOR, MINOR and REVISION are nullable longs.
            /// </summary>
            public ANA_DBDataTable() : base("ANA_DB", "KEY!,MAJOR:l,MINOR:l,REVISION:l") { }
            public DataColumn KEYColumn { get { return Columns["KEY"]; } }
            public DataColumn MAJORColumn { get { return Columns["MAJOR"]; } }
            public DataColumn MINORColumn { get { return Columns["MINOR"]; } }
            public DataColumn REVISIONColumn { get { return Columns["REVISION"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ANA_DBRow(builder); }
        }

        public class ANA_DESCRI_BLOCKDataTable : SchemaTable
        {
            /// <summary>
            /// No column carries "!", so all are nullable strings. With no NewRowFromBuilder
            /// override, the rows are plain DataRow objects.
            /// </summary>
            public ANA_DESCRI_BLOCKDataTable() : base("ANA_DESCRI_BLOCK", "Block,Descri") { }
        }

        public class ANA_DESCRI_BLOCK_FLOORDataTable : SchemaTable
        {
            /// <summary>
            /// Same shape as ANA_DESCRI_BLOCK plus a Floor column: nullable strings and plain
            /// DataRow rows.
            /// </summary>
            public ANA_DESCRI_BLOCK_FLOORDataTable() : base("ANA_DESCRI_BLOCK_FLOOR", "Block,Floor,Descri") { }
        }

        public class ANA_EXTERNAL_UNITDataTable : SchemaTable
        {
            /// <summary>
            /// SysAddr is a nullable long, the same type as SysAddr in ANA_APT.
            /// </summary>
            public ANA_EXTERNAL_UNITDataTable() : base("ANA_EXTERNAL_UNIT", "ID_EXT_UNIT!,SysAddr:l,Descri,Note") { }
            public DataColumn ID_EXT_UNITColumn { get { return Columns["ID_EXT_UNIT"]; } }
            public DataColumn SysAddrColumn { get { return Columns["SysAddr"]; } }
            public DataColumn DescriColumn { get { return Columns["Descri"]; } }
            public DataColumn NoteColumn { get { return Columns["Note"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ANA_EXTERNAL_UNITRow(builder); }
        }

        public class ANA_IMGDataTable : SchemaTable
        {
            public ANA_IMGDataTable() : base("ANA_IMG", "ID_IMG!,DESCRI") { }
            public DataColumn ID_IMGColumn { get { return Columns["ID_IMG"]; } }
            public DataColumn DESCRIColumn { get { return Columns["DESCRI"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ANA_IMGRow(builder); }
        }

        public class ANA_MEMBERDataTable : SchemaTable
        {
            /// <summary>
            /// Only ID_MEMBER rejects null. Index, ID_MEMBER_TYPE and Public are nullable longs.
            /// </summary>
            public ANA_MEMBERDataTable() : base("ANA_MEMBER", "ID_MEMBER!,Index:l,Title,Name,Surname,ID_MEMBER_TYPE:l,Public:l,Note") { }
            public DataColumn ID_MEMBERColumn { get { return Columns["ID_MEMBER"]; } }
            public DataColumn IndexColumn { get { return Columns["Index"]; } }
            public DataColumn TitleColumn { get { return Columns["Title"]; } }
            public DataColumn NameColumn { get { return Columns["Name"]; } }
            public DataColumn SurnameColumn { get { return Columns["Surname"]; } }
            public DataColumn ID_MEMBER_TYPEColumn { get { return Columns["ID_MEMBER_TYPE"]; } }
            public DataColumn PublicColumn { get { return Columns["Public"]; } }
            public DataColumn NoteColumn { get { return Columns["Note"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ANA_MEMBERRow(builder); }
        }

        public partial class ANA_MEMBER_TYPEDataTable
        {
            /// <summary>
            /// These fields back the column properties below. They must be assigned before those
            /// properties are read, and Clone reassigns them on the copy.
            /// </summary>
            private DataColumn columnID_MEMBER_TYPE;
            private DataColumn columnDESCRI;
            /// <summary>
            /// Hold the handlers of the table's row change events; each field stays null until a
            /// handler is assigned to it.
            /// </summary>
            private ANA_MEMBER_TYPERowChangeEventHandler ANA_MEMBER_TYPERowChangingEvent;
            private ANA_MEMBER_TYPERowChangeEventHandler ANA_MEMBER_TYPERowChangedEvent;
            private ANA_MEMBER_TYPERowChangeEventHandler ANA_MEMBER_TYPERowDeletingEvent;
            private ANA_MEMBER_TYPERowChangeEventHandler ANA_MEMBER_TYPERowDeletedEvent;

            /// <summary>
            /// Sets the name first, because the data set and the accessors find the table by it.
            /// The columns are then built between BeginInit and EndInit.
            /// </summary>
            public ANA_MEMBER_TYPEDataTable()
            {
                this.TableName = "ANA_MEMBER_TYPE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// These return the fields rather than looking up Columns, unlike the SchemaTable
            /// accessors.
            /// </summary>
            public DataColumn ID_MEMBER_TYPEColumn { get { return this.columnID_MEMBER_TYPE; } }
            public DataColumn DESCRIColumn { get { return this.columnDESCRI; } }
        }

        public partial class ASS_BADGE_FUNCTIONDataTable
        {
            /// <summary>
            /// Walks Rows, so a foreach over the table yields its rows typed as object.
            /// </summary>
            public virtual IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Re-reads both column fields from Columns by name; a missing column leaves its field
            /// null. Clone calls this on the copy.
            /// </summary>
            internal void InitVars()
            {
                this.columnID_BADGE = base.Columns["ID_BADGE"];
                this.columnID_FUNCTION = base.Columns["ID_FUNCTION"];
            }

            /// <summary>
            /// Creates the two columns and stores them in the fields: ID_BADGE as string and
            /// ID_FUNCTION as long, both allowing null by DataColumn's default.
            /// </summary>
            private void InitClass()
            {
                this.columnID_BADGE = base.Columns.Add("ID_BADGE", typeof(string));
                this.columnID_FUNCTION = base.Columns.Add("ID_FUNCTION", typeof(long));
            }

            /// <summary>
            /// Makes every row of this table an ASS_BADGE_FUNCTIONRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ASS_BADGE_FUNCTIONRow(builder);
            }
        }

        public class ASS_MEMBER_APTDataTable : SchemaTable
        {
            /// <summary>
            /// The "!" on both columns only forbids null. SchemaTable sets no PrimaryKey, so the
            /// table accepts the same ID_MEMBER and ID_APT pair twice.
            /// </summary>
            public ASS_MEMBER_APTDataTable() : base("ASS_MEMBER_APT", "ID_MEMBER!,ID_APT!") { }
            public DataColumn ID_MEMBERColumn { get { return Columns["ID_MEMBER"]; } }
            public DataColumn ID_APTColumn { get { return Columns["ID_APT"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ASS_MEMBER_APTRow(builder); }
        }

        public class ASS_MEMBER_BADGEDataTable : SchemaTable
        {
            /// <summary>
            /// Same rules as ASS_MEMBER_APT, applied to the ID_MEMBER and ID_BADGE pair.
            /// </summary>
            public ASS_MEMBER_BADGEDataTable() : base("ASS_MEMBER_BADGE", "ID_MEMBER!,ID_BADGE!") { }
            public DataColumn ID_MEMBERColumn { get { return Columns["ID_MEMBER"]; } }
            public DataColumn ID_BADGEColumn { get { return Columns["ID_BADGE"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ASS_MEMBER_BADGERow(builder); }
        }

        public class LOCAL_ASS_APT_IMGDataTable : SchemaTable
        {
            /// <summary>
            /// Neither column carries "!", so a row may hold a null ID_APT or ID_IMG.
            /// </summary>
            public LOCAL_ASS_APT_IMGDataTable() : base("LOCAL_ASS_APT_IMG", "ID_APT,ID_IMG") { }
            public DataColumn ID_APTColumn { get { return Columns["ID_APT"]; } }
            public DataColumn ID_IMGColumn { get { return Columns["ID_IMG"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LOCAL_ASS_APT_IMGRow(builder); }
        }

        public class SQLITEADMIN_QUERIESDataTable : SchemaTable
        {
            /// <summary>
            /// ID is a non-null long; NAME and SQL are nullable strings.
            /// </summary>
            public SQLITEADMIN_QUERIESDataTable() : base("SQLITEADMIN_QUERIES", "ID:l!,NAME,SQL") { }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public DataColumn NAMEColumn { get { return Columns["NAME"]; } }
            public DataColumn SQLColumn { get { return Columns["SQL"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SQLITEADMIN_QUERIESRow(builder); }
        }

        public class VIEW_SYSTEM_ADDRESSDataTable : SchemaTable
        {
            /// <summary>
            /// No column rejects null. ANA_APT_SysAddr and ANA_MEMBER_Public are longs,
            /// SurnameFirstLetter is typed object, and the rest are strings. These names must equal
            /// the view's column names, because the adapter selects exactly these names.
            /// </summary>
            public VIEW_SYSTEM_ADDRESSDataTable() : base("VIEW_SYSTEM_ADDRESS", "ANA_APT_ID_APT,ANA_APT_SysAddr:l,ANA_APT_Block_,ANA_APT_Floor,ANA_APT_Apt,ANA_APT_Descri,ANA_APT_TYPE_Descri,ANA_APT_LocalMsgText,ANA_MEMBER_ID_MEMBER,ANA_MEMBER_Surname,ANA_MEMBER_Title,ANA_MEMBER_Name,ANA_MEMBER_TYPE_Descri,ANA_MEMBER_Public:l,SurnameFirstLetter:o,ANA_DESCRI_BLOCK_Descri") { }
            public DataColumn ANA_APT_ID_APTColumn { get { return Columns["ANA_APT_ID_APT"]; } }
            public DataColumn ANA_APT_SysAddrColumn { get { return Columns["ANA_APT_SysAddr"]; } }
            public DataColumn ANA_APT_Block_Column { get { return Columns["ANA_APT_Block_"]; } }
            public DataColumn ANA_APT_FloorColumn { get { return Columns["ANA_APT_Floor"]; } }
            public DataColumn ANA_APT_AptColumn { get { return Columns["ANA_APT_Apt"]; } }
            public DataColumn ANA_APT_DescriColumn { get { return Columns["ANA_APT_Descri"]; } }
            public DataColumn ANA_APT_TYPE_DescriColumn { get { return Columns["ANA_APT_TYPE_Descri"]; } }
            public DataColumn ANA_APT_LocalMsgTextColumn { get { return Columns["ANA_APT_LocalMsgText"]; } }
            public DataColumn ANA_MEMBER_ID_MEMBERColumn { get { return Columns["ANA_MEMBER_ID_MEMBER"]; } }
            public DataColumn ANA_MEMBER_SurnameColumn { get { return Columns["ANA_MEMBER_Surname"]; } }
            public DataColumn ANA_MEMBER_TitleColumn { get { return Columns["ANA_MEMBER_Title"]; } }
            public DataColumn ANA_MEMBER_NameColumn { get { return Columns["ANA_MEMBER_Name"]; } }
            public DataColumn ANA_MEMBER_TYPE_DescriColumn { get { return Columns["ANA_MEMBER_TYPE_Descri"]; } }
            public DataColumn ANA_MEMBER_PublicColumn { get { return Columns["ANA_MEMBER_Public"]; } }
            public DataColumn SurnameFirstLetterColumn { get { return Columns["SurnameFirstLetter"]; } }
            public DataColumn ANA_DESCRI_BLOCK_DescriColumn { get { return Columns["ANA_DESCRI_BLOCK_Descri"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VIEW_SYSTEM_ADDRESSRow(builder); }
        }

        /// <summary>
        /// Handler type for the row change events of ANA_MEMBER_TYPE; the next two serve
        /// ANA_SWITCHBOARD and ASS_BADGE_FUNCTION the same way.
        /// </summary>
        public delegate void ANA_MEMBER_TYPERowChangeEventHandler(object sender, ANA_MEMBER_TYPERowChangeEvent e);

        public delegate void ANA_SWITCHBOARDRowChangeEventHandler(object sender, ANA_SWITCHBOARDRowChangeEvent e);

        public delegate void ASS_BADGE_FUNCTIONRowChangeEventHandler(object sender, ASS_BADGE_FUNCTIONRowChangeEvent e);

        /// <summary>
        /// Carries the changed row and its DataRowAction. Both are set once in the constructor and
        /// cannot be reassigned from outside.
        /// </summary>
        public class ANA_MEMBER_TYPERowChangeEvent : EventArgs
        {
            public ANA_MEMBER_TYPERowChangeEvent(ANA_MEMBER_TYPERow row, DataRowAction action) { Row = row; Action = action; }
            public ANA_MEMBER_TYPERow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }

        public class ANA_SWITCHBOARDRowChangeEvent : EventArgs
        {
            public ANA_SWITCHBOARDRowChangeEvent(ANA_SWITCHBOARDRow row, DataRowAction action) { Row = row; Action = action; }
            public ANA_SWITCHBOARDRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }

        public class ASS_BADGE_FUNCTIONRowChangeEvent : EventArgs
        {
            public ASS_BADGE_FUNCTIONRowChangeEvent(ASS_BADGE_FUNCTIONRow row, DataRowAction action) { Row = row; Action = action; }
            public ASS_BADGE_FUNCTIONRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
    }
}
