namespace calravia.AddressBook {
    public partial class DataSetImpData : global::System.Data.DataSet {
        public partial class ANA_MEMBERRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublicNull() {
                this[this.tableANA_MEMBER.PublicColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoteNull() {
                return this.IsNull(this.tableANA_MEMBER.NoteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoteNull() {
                this[this.tableANA_MEMBER.NoteColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ANA_MEMBER_TYPERow : global::System.Data.DataRow {
            private ANA_MEMBER_TYPEDataTable tableANA_MEMBER_TYPE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ANA_MEMBER_TYPERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableANA_MEMBER_TYPE = ((ANA_MEMBER_TYPEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ID_MEMBER_TYPE {
                get {
                    return ((long)(this[this.tableANA_MEMBER_TYPE.ID_MEMBER_TYPEColumn]));
                }
                set {
                    this[this.tableANA_MEMBER_TYPE.ID_MEMBER_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DESCRI {
                get {
                    try {
                        return ((string)(this[this.tableANA_MEMBER_TYPE.DESCRIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DESCRI\' in table \'ANA_MEMBER_TYPE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_MEMBER_TYPE.DESCRIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDESCRINull() {
                return this.IsNull(this.tableANA_MEMBER_TYPE.DESCRIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDESCRINull() {
                this[this.tableANA_MEMBER_TYPE.DESCRIColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ANA_SWITCHBOARDRow : global::System.Data.DataRow {
            private ANA_SWITCHBOARDDataTable tableANA_SWITCHBOARD;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ANA_SWITCHBOARDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableANA_SWITCHBOARD = ((ANA_SWITCHBOARDDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_SWITCHBOARD {
                get {
                    return ((string)(this[this.tableANA_SWITCHBOARD.ID_SWITCHBOARDColumn]));
                }
                set {
                    this[this.tableANA_SWITCHBOARD.ID_SWITCHBOARDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Descri {
                get {
                    try {
                        return ((string)(this[this.tableANA_SWITCHBOARD.DescriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Descri\' in table \'ANA_SWITCHBOARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_SWITCHBOARD.DescriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Gruppo {
                get {
                    try {
                        return ((long)(this[this.tableANA_SWITCHBOARD.GruppoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Gruppo\' in table \'ANA_SWITCHBOARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_SWITCHBOARD.GruppoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SysAddr {
                get {
                    try {
                        return ((long)(this[this.tableANA_SWITCHBOARD.SysAddrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SysAddr\' in table \'ANA_SWITCHBOARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_SWITCHBOARD.SysAddrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Note {
                get {
                    try {
                        return ((string)(this[this.tableANA_SWITCHBOARD.NoteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Note\' in table \'ANA_SWITCHBOARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_SWITCHBOARD.NoteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriNull() {
                return this.IsNull(this.tableANA_SWITCHBOARD.DescriColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriNull() {
                this[this.tableANA_SWITCHBOARD.DescriColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGruppoNull() {
                return this.IsNull(this.tableANA_SWITCHBOARD.GruppoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGruppoNull() {
                this[this.tableANA_SWITCHBOARD.GruppoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSysAddrNull() {
                return this.IsNull(this.tableANA_SWITCHBOARD.SysAddrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSysAddrNull() {
                this[this.tableANA_SWITCHBOARD.SysAddrColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoteNull() {
                return this.IsNull(this.tableANA_SWITCHBOARD.NoteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoteNull() {
                this[this.tableANA_SWITCHBOARD.NoteColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ASS_BADGE_FUNCTIONRow : global::System.Data.DataRow {
            private ASS_BADGE_FUNCTIONDataTable tableASS_BADGE_FUNCTION;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ASS_BADGE_FUNCTIONRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableASS_BADGE_FUNCTION = ((ASS_BADGE_FUNCTIONDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_BADGE {
                get {
                    try {
                        return ((string)(this[this.tableASS_BADGE_FUNCTION.ID_BADGEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID_BADGE\' in table \'ASS_BADGE_FUNCTION\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASS_BADGE_FUNCTION.ID_BADGEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ID_FUNCTION {
                get {
                    try {
                        return ((long)(this[this.tableASS_BADGE_FUNCTION.ID_FUNCTIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID_FUNCTION\' in table \'ASS_BADGE_FUNCTION\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableASS_BADGE_FUNCTION.ID_FUNCTIONColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsID_BADGENull() {
                return this.IsNull(this.tableASS_BADGE_FUNCTION.ID_BADGEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetID_BADGENull() {
                this[this.tableASS_BADGE_FUNCTION.ID_BADGEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsID_FUNCTIONNull() {
                return this.IsNull(this.tableASS_BADGE_FUNCTION.ID_FUNCTIONColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetID_FUNCTIONNull() {
                this[this.tableASS_BADGE_FUNCTION.ID_FUNCTIONColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ASS_MEMBER_APTRow : global::System.Data.DataRow {
            private ASS_MEMBER_APTDataTable tableASS_MEMBER_APT;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ASS_MEMBER_APTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableASS_MEMBER_APT = ((ASS_MEMBER_APTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_MEMBER {
                get {
                    return ((string)(this[this.tableASS_MEMBER_APT.ID_MEMBERColumn]));
                }
                set {
                    this[this.tableASS_MEMBER_APT.ID_MEMBERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_APT {
                get {
                    return ((string)(this[this.tableASS_MEMBER_APT.ID_APTColumn]));
                }
                set {
                    this[this.tableASS_MEMBER_APT.ID_APTColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ASS_MEMBER_BADGERow : global::System.Data.DataRow {
            private ASS_MEMBER_BADGEDataTable tableASS_MEMBER_BADGE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ASS_MEMBER_BADGERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableASS_MEMBER_BADGE = ((ASS_MEMBER_BADGEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_MEMBER {
                get {
                    return ((string)(this[this.tableASS_MEMBER_BADGE.ID_MEMBERColumn]));
                }
                set {
                    this[this.tableASS_MEMBER_BADGE.ID_MEMBERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_BADGE {
                get {
                    return ((string)(this[this.tableASS_MEMBER_BADGE.ID_BADGEColumn]));
                }
                set {
                    this[this.tableASS_MEMBER_BADGE.ID_BADGEColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LOCAL_ASS_APT_IMGRow : global::System.Data.DataRow {
            private LOCAL_ASS_APT_IMGDataTable tableLOCAL_ASS_APT_IMG;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LOCAL_ASS_APT_IMGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLOCAL_ASS_APT_IMG = ((LOCAL_ASS_APT_IMGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_APT {
                get {
                    return ((string)(this[this.tableLOCAL_ASS_APT_IMG.ID_APTColumn]));
                }
                set {
                    this[this.tableLOCAL_ASS_APT_IMG.ID_APTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_IMG {
                get {
                    return ((string)(this[this.tableLOCAL_ASS_APT_IMG.ID_IMGColumn]));
                }
                set {
                    this[this.tableLOCAL_ASS_APT_IMG.ID_IMGColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SQLITEADMIN_QUERIESRow : global::System.Data.DataRow {
            private SQLITEADMIN_QUERIESDataTable tableSQLITEADMIN_QUERIES;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SQLITEADMIN_QUERIESRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSQLITEADMIN_QUERIES = ((SQLITEADMIN_QUERIESDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ID {
                get {
                    return ((long)(this[this.tableSQLITEADMIN_QUERIES.IDColumn]));
                }
                set {
                    this[this.tableSQLITEADMIN_QUERIES.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NAME {
                get {
                    try {
                        return ((string)(this[this.tableSQLITEADMIN_QUERIES.NAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NAME\' in table \'SQLITEADMIN_QUERIES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSQLITEADMIN_QUERIES.NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQL {
                get {
                    try {
                        return ((string)(this[this.tableSQLITEADMIN_QUERIES.SQLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQL\' in table \'SQLITEADMIN_QUERIES\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSQLITEADMIN_QUERIES.SQLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNAMENull() {
                return this.IsNull(this.tableSQLITEADMIN_QUERIES.NAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNAMENull() {
                this[this.tableSQLITEADMIN_QUERIES.NAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSQLNull() {
                return this.IsNull(this.tableSQLITEADMIN_QUERIES.SQLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSQLNull() {
                this[this.tableSQLITEADMIN_QUERIES.SQLColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class VIEW_SYSTEM_ADDRESSRow : global::System.Data.DataRow {
            private VIEW_SYSTEM_ADDRESSDataTable tableVIEW_SYSTEM_ADDRESS;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal VIEW_SYSTEM_ADDRESSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableVIEW_SYSTEM_ADDRESS = ((VIEW_SYSTEM_ADDRESSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_APT_ID_APT {
                get {
                    if ((this.IsANA_APT_ID_APTNull() == true)) {
                        return global::System.String.Empty;
                    }
                    return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_ID_APTColumn]));
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_ID_APTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ANA_APT_SysAddr {
                get {
                    try {
                        return ((long)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_SysAddrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_APT_SysAddr\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_SysAddrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_APT_Block_ {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_Block_Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_APT_Block_\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_Block_Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_APT_Floor {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_FloorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_APT_Floor\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_FloorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_APT_Apt {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_AptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_APT_Apt\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_AptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_APT_Descri {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_DescriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_APT_Descri\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_DescriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_APT_TYPE_Descri {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_TYPE_DescriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_APT_TYPE_Descri\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_TYPE_DescriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_APT_LocalMsgText {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_LocalMsgTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_APT_LocalMsgText\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_LocalMsgTextColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_MEMBER_ID_MEMBER {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_ID_MEMBERColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_MEMBER_ID_MEMBER\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_ID_MEMBERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_MEMBER_Surname {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_SurnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_MEMBER_Surname\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_SurnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_MEMBER_Title {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_TitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_MEMBER_Title\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_TitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_MEMBER_Name {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_MEMBER_Name\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_MEMBER_TYPE_Descri {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_TYPE_DescriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_MEMBER_TYPE_Descri\' in table \'VIEW_SYSTEM_ADDRESS\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_TYPE_DescriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ANA_MEMBER_Public {
                get {
                    try {
                        return ((long)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_PublicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_MEMBER_Public\' in table \'VIEW_SYSTEM_ADDRESS\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_PublicColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public object SurnameFirstLetter {
                get {
                    try {
                        return ((object)(this[this.tableVIEW_SYSTEM_ADDRESS.SurnameFirstLetterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurnameFirstLetter\' in table \'VIEW_SYSTEM_ADDRESS\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.SurnameFirstLetterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANA_DESCRI_BLOCK_Descri {
                get {
                    try {
                        return ((string)(this[this.tableVIEW_SYSTEM_ADDRESS.ANA_DESCRI_BLOCK_DescriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ANA_DESCRI_BLOCK_Descri\' in table \'VIEW_SYSTEM_ADDRESS\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tableVIEW_SYSTEM_ADDRESS.ANA_DESCRI_BLOCK_DescriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsANA_APT_ID_APTNull() {
                return this.IsNull(this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_ID_APTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetANA_APT_ID_APTNull() {
                this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_ID_APTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsANA_APT_SysAddrNull() {
                return this.IsNull(this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_SysAddrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetANA_APT_SysAddrNull() {
                this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_SysAddrColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsANA_APT_Block_Null() {
                return this.IsNull(this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_Block_Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetANA_APT_Block_Null() {
                this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_Block_Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsANA_APT_FloorNull() {
                return this.IsNull(this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_FloorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetANA_APT_FloorNull() {
                this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_FloorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsANA_APT_AptNull() {
                return this.IsNull(this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_AptColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetANA_APT_AptNull() {
                this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_AptColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsANA_APT_DescriNull() {
                return this.IsNull(this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_DescriColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetANA_APT_DescriNull() {
                this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_DescriColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsANA_APT_TYPE_DescriNull() {
                return this.IsNull(this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_TYPE_DescriColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetANA_APT_TYPE_DescriNull() {
                this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_TYPE_DescriColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsANA_APT_LocalMsgTextNull() {
                return this.IsNull(this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_LocalMsgTextColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetANA_APT_LocalMsgTextNull() {
                this[this.tableVIEW_SYSTEM_ADDRESS.ANA_APT_LocalMsgTextColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsANA_MEMBER_ID_MEMBERNull() {
                return this.IsNull(this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_ID_MEMBERColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetANA_MEMBER_ID_MEMBERNull() {
                this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_ID_MEMBERColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsANA_MEMBER_SurnameNull() {
                return this.IsNull(this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_SurnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetANA_MEMBER_SurnameNull() {
                this[this.tableVIEW_SYSTEM_ADDRESS.ANA_MEMBER_SurnameColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
#pragma warning restore 1591
