namespace calravia.AddressBook {
    public partial class DataSetImpData : System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ANA_APTRow : System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LocalMsgVoc {
                get {
                    try {
                        return ((string)(this[this.tableANA_APT.LocalMsgVocColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LocalMsgVoc\' in table \'ANA_APT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_APT.LocalMsgVocColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Note {
                get {
                    try {
                        return ((string)(this[this.tableANA_APT.NoteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Note\' in table \'ANA_APT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_APT.NoteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBlockNull() {
                return this.IsNull(this.tableANA_APT.BlockColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBlockNull() {
                this[this.tableANA_APT.BlockColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFloorNull() {
                return this.IsNull(this.tableANA_APT.FloorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFloorNull() {
                this[this.tableANA_APT.FloorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAptNull() {
                return this.IsNull(this.tableANA_APT.AptColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAptNull() {
                this[this.tableANA_APT.AptColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCS_addrNull() {
                return this.IsNull(this.tableANA_APT.SCS_addrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCS_addrNull() {
                this[this.tableANA_APT.SCS_addrColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSysAddrNull() {
                return this.IsNull(this.tableANA_APT.SysAddrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSysAddrNull() {
                this[this.tableANA_APT.SysAddrColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsID_APT_TYPENull() {
                return this.IsNull(this.tableANA_APT.ID_APT_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetID_APT_TYPENull() {
                this[this.tableANA_APT.ID_APT_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMsgTextNull() {
                return this.IsNull(this.tableANA_APT.MsgTextColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMsgTextNull() {
                this[this.tableANA_APT.MsgTextColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMsgVocNull() {
                return this.IsNull(this.tableANA_APT.MsgVocColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMsgVocNull() {
                this[this.tableANA_APT.MsgVocColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublicNull() {
                return this.IsNull(this.tableANA_APT.PublicColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublicNull() {
                this[this.tableANA_APT.PublicColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriNull() {
                return this.IsNull(this.tableANA_APT.DescriColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriNull() {
                this[this.tableANA_APT.DescriColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLocalMsgTextNull() {
                return this.IsNull(this.tableANA_APT.LocalMsgTextColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLocalMsgTextNull() {
                this[this.tableANA_APT.LocalMsgTextColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLocalMsgVocNull() {
                return this.IsNull(this.tableANA_APT.LocalMsgVocColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLocalMsgVocNull() {
                this[this.tableANA_APT.LocalMsgVocColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoteNull() {
                return this.IsNull(this.tableANA_APT.NoteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoteNull() {
                this[this.tableANA_APT.NoteColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ANA_APT_TYPERow : global::System.Data.DataRow {
            
            private ANA_APT_TYPEDataTable tableANA_APT_TYPE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ANA_APT_TYPERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableANA_APT_TYPE = ((ANA_APT_TYPEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ID_APT_TYPE {
                get {
                    return ((long)(this[this.tableANA_APT_TYPE.ID_APT_TYPEColumn]));
                }
                set {
                    this[this.tableANA_APT_TYPE.ID_APT_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DESCRI {
                get {
                    try {
                        return ((string)(this[this.tableANA_APT_TYPE.DESCRIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DESCRI\' in table \'ANA_APT_TYPE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_APT_TYPE.DESCRIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDESCRINull() {
                return this.IsNull(this.tableANA_APT_TYPE.DESCRIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDESCRINull() {
                this[this.tableANA_APT_TYPE.DESCRIColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ANA_BADGERow : global::System.Data.DataRow {
            
            private ANA_BADGEDataTable tableANA_BADGE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ANA_BADGERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableANA_BADGE = ((ANA_BADGEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_BADGE {
                get {
                    return ((string)(this[this.tableANA_BADGE.ID_BADGEColumn]));
                }
                set {
                    this[this.tableANA_BADGE.ID_BADGEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Colore {
                get {
                    try {
                        return ((string)(this[this.tableANA_BADGE.ColoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Colore\' in table \'ANA_BADGE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_BADGE.ColoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ID_TIPO_BADGE {
                get {
                    try {
                        return ((long)(this[this.tableANA_BADGE.ID_TIPO_BADGEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID_TIPO_BADGE\' in table \'ANA_BADGE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_BADGE.ID_TIPO_BADGEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Note {
                get {
                    try {
                        return ((string)(this[this.tableANA_BADGE.NoteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Note\' in table \'ANA_BADGE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_BADGE.NoteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsColoreNull() {
                return this.IsNull(this.tableANA_BADGE.ColoreColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetColoreNull() {
                this[this.tableANA_BADGE.ColoreColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsID_TIPO_BADGENull() {
                return this.IsNull(this.tableANA_BADGE.ID_TIPO_BADGEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetID_TIPO_BADGENull() {
                this[this.tableANA_BADGE.ID_TIPO_BADGEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoteNull() {
                return this.IsNull(this.tableANA_BADGE.NoteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoteNull() {
                this[this.tableANA_BADGE.NoteColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ANA_BADGE_FUNCTIONRow : global::System.Data.DataRow {
            
            private ANA_BADGE_FUNCTIONDataTable tableANA_BADGE_FUNCTION;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ANA_BADGE_FUNCTIONRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableANA_BADGE_FUNCTION = ((ANA_BADGE_FUNCTIONDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ID_FUNCTION {
                get {
                    return ((long)(this[this.tableANA_BADGE_FUNCTION.ID_FUNCTIONColumn]));
                }
                set {
                    this[this.tableANA_BADGE_FUNCTION.ID_FUNCTIONColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DESCRI {
                get {
                    try {
                        return ((string)(this[this.tableANA_BADGE_FUNCTION.DESCRIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DESCRI\' in table \'ANA_BADGE_FUNCTION\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_BADGE_FUNCTION.DESCRIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDESCRINull() {
                return this.IsNull(this.tableANA_BADGE_FUNCTION.DESCRIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDESCRINull() {
                this[this.tableANA_BADGE_FUNCTION.DESCRIColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ANA_BADGE_TYPERow : global::System.Data.DataRow {
            
            private ANA_BADGE_TYPEDataTable tableANA_BADGE_TYPE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ANA_BADGE_TYPERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableANA_BADGE_TYPE = ((ANA_BADGE_TYPEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_TIPO_BADGE {
                get {
                    return ((string)(this[this.tableANA_BADGE_TYPE.ID_TIPO_BADGEColumn]));
                }
                set {
                    this[this.tableANA_BADGE_TYPE.ID_TIPO_BADGEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DESCRI {
                get {
                    try {
                        return ((string)(this[this.tableANA_BADGE_TYPE.DESCRIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DESCRI\' in table \'ANA_BADGE_TYPE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_BADGE_TYPE.DESCRIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDESCRINull() {
                return this.IsNull(this.tableANA_BADGE_TYPE.DESCRIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDESCRINull() {
                this[this.tableANA_BADGE_TYPE.DESCRIColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ANA_CONFIGRow : global::System.Data.DataRow {
            
            private ANA_CONFIGDataTable tableANA_CONFIG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ANA_CONFIGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableANA_CONFIG = ((ANA_CONFIGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ID_TYPE {
                get {
                    return ((long)(this[this.tableANA_CONFIG.ID_TYPEColumn]));
                }
                set {
                    this[this.tableANA_CONFIG.ID_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Descri {
                get {
                    try {
                        return ((string)(this[this.tableANA_CONFIG.DescriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Descri\' in table \'ANA_CONFIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_CONFIG.DescriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ID_SUBTYPE {
                get {
                    try {
                        return ((long)(this[this.tableANA_CONFIG.ID_SUBTYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID_SUBTYPE\' in table \'ANA_CONFIG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_CONFIG.ID_SUBTYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriNull() {
                return this.IsNull(this.tableANA_CONFIG.DescriColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriNull() {
                this[this.tableANA_CONFIG.DescriColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsID_SUBTYPENull() {
                return this.IsNull(this.tableANA_CONFIG.ID_SUBTYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetID_SUBTYPENull() {
                this[this.tableANA_CONFIG.ID_SUBTYPEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ANA_DBRow : global::System.Data.DataRow {
            
            private ANA_DBDataTable tableANA_DB;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ANA_DBRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableANA_DB = ((ANA_DBDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string KEY {
                get {
                    return ((string)(this[this.tableANA_DB.KEYColumn]));
                }
                set {
                    this[this.tableANA_DB.KEYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long MAJOR {
                get {
                    try {
                        return ((long)(this[this.tableANA_DB.MAJORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAJOR\' in table \'ANA_DB\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_DB.MAJORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long MINOR {
                get {
                    try {
                        return ((long)(this[this.tableANA_DB.MINORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MINOR\' in table \'ANA_DB\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_DB.MINORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long REVISION {
                get {
                    try {
                        return ((long)(this[this.tableANA_DB.REVISIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'REVISION\' in table \'ANA_DB\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_DB.REVISIONColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMAJORNull() {
                return this.IsNull(this.tableANA_DB.MAJORColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMAJORNull() {
                this[this.tableANA_DB.MAJORColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMINORNull() {
                return this.IsNull(this.tableANA_DB.MINORColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMINORNull() {
                this[this.tableANA_DB.MINORColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsREVISIONNull() {
                return this.IsNull(this.tableANA_DB.REVISIONColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetREVISIONNull() {
                this[this.tableANA_DB.REVISIONColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ANA_EXTERNAL_UNITRow : global::System.Data.DataRow {
            
            private ANA_EXTERNAL_UNITDataTable tableANA_EXTERNAL_UNIT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ANA_EXTERNAL_UNITRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableANA_EXTERNAL_UNIT = ((ANA_EXTERNAL_UNITDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_EXT_UNIT {
                get {
                    return ((string)(this[this.tableANA_EXTERNAL_UNIT.ID_EXT_UNITColumn]));
                }
                set {
                    this[this.tableANA_EXTERNAL_UNIT.ID_EXT_UNITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SysAddr {
                get {
                    try {
                        return ((long)(this[this.tableANA_EXTERNAL_UNIT.SysAddrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SysAddr\' in table \'ANA_EXTERNAL_UNIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_EXTERNAL_UNIT.SysAddrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Descri {
                get {
                    try {
                        return ((string)(this[this.tableANA_EXTERNAL_UNIT.DescriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Descri\' in table \'ANA_EXTERNAL_UNIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_EXTERNAL_UNIT.DescriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Note {
                get {
                    try {
                        return ((string)(this[this.tableANA_EXTERNAL_UNIT.NoteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Note\' in table \'ANA_EXTERNAL_UNIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_EXTERNAL_UNIT.NoteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSysAddrNull() {
                return this.IsNull(this.tableANA_EXTERNAL_UNIT.SysAddrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSysAddrNull() {
                this[this.tableANA_EXTERNAL_UNIT.SysAddrColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriNull() {
                return this.IsNull(this.tableANA_EXTERNAL_UNIT.DescriColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriNull() {
                this[this.tableANA_EXTERNAL_UNIT.DescriColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoteNull() {
                return this.IsNull(this.tableANA_EXTERNAL_UNIT.NoteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoteNull() {
                this[this.tableANA_EXTERNAL_UNIT.NoteColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ANA_IMGRow : global::System.Data.DataRow {
            
            private ANA_IMGDataTable tableANA_IMG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ANA_IMGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableANA_IMG = ((ANA_IMGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_IMG {
                get {
                    return ((string)(this[this.tableANA_IMG.ID_IMGColumn]));
                }
                set {
                    this[this.tableANA_IMG.ID_IMGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DESCRI {
                get {
                    try {
                        return ((string)(this[this.tableANA_IMG.DESCRIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DESCRI\' in table \'ANA_IMG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_IMG.DESCRIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDESCRINull() {
                return this.IsNull(this.tableANA_IMG.DESCRIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDESCRINull() {
                this[this.tableANA_IMG.DESCRIColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ANA_MEMBERRow : global::System.Data.DataRow {
            
            private ANA_MEMBERDataTable tableANA_MEMBER;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ANA_MEMBERRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableANA_MEMBER = ((ANA_MEMBERDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID_MEMBER {
                get {
                    return ((string)(this[this.tableANA_MEMBER.ID_MEMBERColumn]));
                }
                set {
                    this[this.tableANA_MEMBER.ID_MEMBERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Index {
                get {
                    try {
                        return ((long)(this[this.tableANA_MEMBER.IndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Index\' in table \'ANA_MEMBER\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_MEMBER.IndexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Title {
                get {
                    try {
                        return ((string)(this[this.tableANA_MEMBER.TitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Title\' in table \'ANA_MEMBER\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_MEMBER.TitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableANA_MEMBER.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'ANA_MEMBER\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_MEMBER.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Surname {
                get {
                    try {
                        return ((string)(this[this.tableANA_MEMBER.SurnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Surname\' in table \'ANA_MEMBER\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_MEMBER.SurnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ID_MEMBER_TYPE {
                get {
                    try {
                        return ((long)(this[this.tableANA_MEMBER.ID_MEMBER_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID_MEMBER_TYPE\' in table \'ANA_MEMBER\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_MEMBER.ID_MEMBER_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Public {
                get {
                    try {
                        return ((long)(this[this.tableANA_MEMBER.PublicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Public\' in table \'ANA_MEMBER\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_MEMBER.PublicColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Note {
                get {
                    try {
                        return ((string)(this[this.tableANA_MEMBER.NoteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Note\' in table \'ANA_MEMBER\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableANA_MEMBER.NoteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIndexNull() {
                return this.IsNull(this.tableANA_MEMBER.IndexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIndexNull() {
                this[this.tableANA_MEMBER.IndexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTitleNull() {
                return this.IsNull(this.tableANA_MEMBER.TitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTitleNull() {
                this[this.tableANA_MEMBER.TitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableANA_MEMBER.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableANA_MEMBER.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurnameNull() {
                return this.IsNull(this.tableANA_MEMBER.SurnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurnameNull() {
                this[this.tableANA_MEMBER.SurnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsID_MEMBER_TYPENull() {
                return this.IsNull(this.tableANA_MEMBER.ID_MEMBER_TYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetID_MEMBER_TYPENull() {
                this[this.tableANA_MEMBER.ID_MEMBER_TYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublicNull() {
                return this.IsNull(this.tableANA_MEMBER.PublicColumn);
            }
        }
    }
}
