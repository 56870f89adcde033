namespace calravia.AddressBook {
    
    
    public partial class DataSetImpData : global::System.Data.DataSet {
        public partial class ANA_MEMBER_TYPEDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event ANA_MEMBER_TYPERowChangeEventHandler ANA_MEMBER_TYPERowChanging {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ANA_MEMBER_TYPERowChangingEvent = ((ANA_MEMBER_TYPERowChangeEventHandler)(global::System.Delegate.Combine(this.ANA_MEMBER_TYPERowChangingEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ANA_MEMBER_TYPERowChangingEvent = ((ANA_MEMBER_TYPERowChangeEventHandler)(global::System.Delegate.Remove(this.ANA_MEMBER_TYPERowChangingEvent, value)));
                }
            }
            
            public event ANA_MEMBER_TYPERowChangeEventHandler ANA_MEMBER_TYPERowChanged {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ANA_MEMBER_TYPERowChangedEvent = ((ANA_MEMBER_TYPERowChangeEventHandler)(global::System.Delegate.Combine(this.ANA_MEMBER_TYPERowChangedEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ANA_MEMBER_TYPERowChangedEvent = ((ANA_MEMBER_TYPERowChangeEventHandler)(global::System.Delegate.Remove(this.ANA_MEMBER_TYPERowChangedEvent, value)));
                }
            }
            
            public event ANA_MEMBER_TYPERowChangeEventHandler ANA_MEMBER_TYPERowDeleting {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ANA_MEMBER_TYPERowDeletingEvent = ((ANA_MEMBER_TYPERowChangeEventHandler)(global::System.Delegate.Combine(this.ANA_MEMBER_TYPERowDeletingEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ANA_MEMBER_TYPERowDeletingEvent = ((ANA_MEMBER_TYPERowChangeEventHandler)(global::System.Delegate.Remove(this.ANA_MEMBER_TYPERowDeletingEvent, value)));
                }
            }
            
            public event ANA_MEMBER_TYPERowChangeEventHandler ANA_MEMBER_TYPERowDeleted {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ANA_MEMBER_TYPERowDeletedEvent = ((ANA_MEMBER_TYPERowChangeEventHandler)(global::System.Delegate.Combine(this.ANA_MEMBER_TYPERowDeletedEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ANA_MEMBER_TYPERowDeletedEvent = ((ANA_MEMBER_TYPERowChangeEventHandler)(global::System.Delegate.Remove(this.ANA_MEMBER_TYPERowDeletedEvent, value)));
                }
            }

            /// <summary>
            ///Adds a ANA_MEMBER_TYPERow row to the ANA_MEMBER_TYPE table.
            ///</summary>
            /// <param name="row">Row to be added.</param>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddANA_MEMBER_TYPERow(ANA_MEMBER_TYPERow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            ///Adds a ANA_MEMBER_TYPERow row to the ANA_MEMBER_TYPE table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ANA_MEMBER_TYPERow AddANA_MEMBER_TYPERow(long ID_MEMBER_TYPE, string DESCRI) {
                ANA_MEMBER_TYPERow rowANA_MEMBER_TYPERow = ((ANA_MEMBER_TYPERow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID_MEMBER_TYPE,
                        DESCRI};
                rowANA_MEMBER_TYPERow.ItemArray = columnValuesArray;
                this.Rows.Add(rowANA_MEMBER_TYPERow);
                return rowANA_MEMBER_TYPERow;
            }
            
            /// <summary>
            ///Finds a row by its key. The row returned is the one matching all of the input search values, specified in the same order as defined in the index of the table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ANA_MEMBER_TYPERow FindByID_MEMBER_TYPE(long ID_MEMBER_TYPE) {
                return ((ANA_MEMBER_TYPERow)(this.Rows.Find(new object[] {
                            ID_MEMBER_TYPE})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            ///Clones the structure of the table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                ANA_MEMBER_TYPEDataTable cln = ((ANA_MEMBER_TYPEDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ANA_MEMBER_TYPEDataTable();
            }

            /// <summary>
            ///Initializes the member variables after the schema has changed.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnID_MEMBER_TYPE = base.Columns["ID_MEMBER_TYPE"];
                this.columnDESCRI = base.Columns["DESCRI"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnID_MEMBER_TYPE = new global::System.Data.DataColumn("ID_MEMBER_TYPE", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_MEMBER_TYPE);
                this.columnDESCRI = new global::System.Data.DataColumn("DESCRI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDESCRI);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnID_MEMBER_TYPE}, true));
                this.columnID_MEMBER_TYPE.AllowDBNull = false;
                this.columnID_MEMBER_TYPE.Unique = true;
                this.columnDESCRI.MaxLength = 50;
            }
            
            /// <summary>
            ///Creates a new ANA_MEMBER_TYPERow row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ANA_MEMBER_TYPERow NewANA_MEMBER_TYPERow() {
                return ((ANA_MEMBER_TYPERow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ANA_MEMBER_TYPERow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(ANA_MEMBER_TYPERow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ANA_MEMBER_TYPERowChangedEvent != null)) {
                    this.ANA_MEMBER_TYPERowChangedEvent(this, new ANA_MEMBER_TYPERowChangeEvent(((ANA_MEMBER_TYPERow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ANA_MEMBER_TYPERowChangingEvent != null)) {
                    this.ANA_MEMBER_TYPERowChangingEvent(this, new ANA_MEMBER_TYPERowChangeEvent(((ANA_MEMBER_TYPERow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ANA_MEMBER_TYPERowDeletedEvent != null)) {
                    this.ANA_MEMBER_TYPERowDeletedEvent(this, new ANA_MEMBER_TYPERowChangeEvent(((ANA_MEMBER_TYPERow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ANA_MEMBER_TYPERowDeletingEvent != null)) {
                    this.ANA_MEMBER_TYPERowDeletingEvent(this, new ANA_MEMBER_TYPERowChangeEvent(((ANA_MEMBER_TYPERow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            ///Removes a ANA_MEMBER_TYPERow row from the ANA_MEMBER_TYPE table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveANA_MEMBER_TYPERow(ANA_MEMBER_TYPERow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DataSetImpData ds = new DataSetImpData();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ANA_MEMBER_TYPEDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class ANA_SWITCHBOARDDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnID_SWITCHBOARD;

            private global::System.Data.DataColumn columnDescri;

            private global::System.Data.DataColumn columnGruppo;

            private global::System.Data.DataColumn columnSysAddr;

            private global::System.Data.DataColumn columnNote;

            private ANA_SWITCHBOARDRowChangeEventHandler ANA_SWITCHBOARDRowChangingEvent;

            private ANA_SWITCHBOARDRowChangeEventHandler ANA_SWITCHBOARDRowChangedEvent;

            private ANA_SWITCHBOARDRowChangeEventHandler ANA_SWITCHBOARDRowDeletingEvent;

            private ANA_SWITCHBOARDRowChangeEventHandler ANA_SWITCHBOARDRowDeletedEvent;


            /// <summary>
            ///Initializes a new instance of the ANA_SWITCHBOARDDataTable class.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ANA_SWITCHBOARDDataTable() {
                this.TableName = "ANA_SWITCHBOARD";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ANA_SWITCHBOARDDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected ANA_SWITCHBOARDDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ID_SWITCHBOARDColumn {
                get {
                    return this.columnID_SWITCHBOARD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DescriColumn {
                get {
                    return this.columnDescri;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn GruppoColumn {
                get {
                    return this.columnGruppo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn SysAddrColumn {
                get {
                    return this.columnSysAddr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn NoteColumn {
                get {
                    return this.columnNote;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ANA_SWITCHBOARDRow this[int index] {
                get {
                    return ((ANA_SWITCHBOARDRow)(this.Rows[index]));
                }
            }
            
            public event ANA_SWITCHBOARDRowChangeEventHandler ANA_SWITCHBOARDRowChanging {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ANA_SWITCHBOARDRowChangingEvent = ((ANA_SWITCHBOARDRowChangeEventHandler)(global::System.Delegate.Combine(this.ANA_SWITCHBOARDRowChangingEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ANA_SWITCHBOARDRowChangingEvent = ((ANA_SWITCHBOARDRowChangeEventHandler)(global::System.Delegate.Remove(this.ANA_SWITCHBOARDRowChangingEvent, value)));
                }
            }
            
            public event ANA_SWITCHBOARDRowChangeEventHandler ANA_SWITCHBOARDRowChanged {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ANA_SWITCHBOARDRowChangedEvent = ((ANA_SWITCHBOARDRowChangeEventHandler)(global::System.Delegate.Combine(this.ANA_SWITCHBOARDRowChangedEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ANA_SWITCHBOARDRowChangedEvent = ((ANA_SWITCHBOARDRowChangeEventHandler)(global::System.Delegate.Remove(this.ANA_SWITCHBOARDRowChangedEvent, value)));
                }
            }
            
            public event ANA_SWITCHBOARDRowChangeEventHandler ANA_SWITCHBOARDRowDeleting {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ANA_SWITCHBOARDRowDeletingEvent = ((ANA_SWITCHBOARDRowChangeEventHandler)(global::System.Delegate.Combine(this.ANA_SWITCHBOARDRowDeletingEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ANA_SWITCHBOARDRowDeletingEvent = ((ANA_SWITCHBOARDRowChangeEventHandler)(global::System.Delegate.Remove(this.ANA_SWITCHBOARDRowDeletingEvent, value)));
                }
            }
            
            public event ANA_SWITCHBOARDRowChangeEventHandler ANA_SWITCHBOARDRowDeleted {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ANA_SWITCHBOARDRowDeletedEvent = ((ANA_SWITCHBOARDRowChangeEventHandler)(global::System.Delegate.Combine(this.ANA_SWITCHBOARDRowDeletedEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ANA_SWITCHBOARDRowDeletedEvent = ((ANA_SWITCHBOARDRowChangeEventHandler)(global::System.Delegate.Remove(this.ANA_SWITCHBOARDRowDeletedEvent, value)));
                }
            }

            /// <summary>
            ///Adds a ANA_SWITCHBOARDRow row to the ANA_SWITCHBOARD table.
            ///</summary>
            /// <param name="row">Row to be added.</param>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddANA_SWITCHBOARDRow(ANA_SWITCHBOARDRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            ///Adds a ANA_SWITCHBOARDRow row to the ANA_SWITCHBOARD table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ANA_SWITCHBOARDRow AddANA_SWITCHBOARDRow(string ID_SWITCHBOARD, string Descri, long Gruppo, long SysAddr, string Note) {
                ANA_SWITCHBOARDRow rowANA_SWITCHBOARDRow = ((ANA_SWITCHBOARDRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID_SWITCHBOARD,
                        Descri,
                        Gruppo,
                        SysAddr,
                        Note};
                rowANA_SWITCHBOARDRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowANA_SWITCHBOARDRow);
                return rowANA_SWITCHBOARDRow;
            }
            
            /// <summary>
            ///Finds a row by its key. The row returned is the one matching all of the input search values, specified in the same order as defined in the index of the table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ANA_SWITCHBOARDRow FindByID_SWITCHBOARD(string ID_SWITCHBOARD) {
                return ((ANA_SWITCHBOARDRow)(this.Rows.Find(new object[] {
                            ID_SWITCHBOARD})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            ///Clones the structure of the table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                ANA_SWITCHBOARDDataTable cln = ((ANA_SWITCHBOARDDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ANA_SWITCHBOARDDataTable();
            }

            /// <summary>
            ///Initializes the member variables after the schema has changed.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnID_SWITCHBOARD = base.Columns["ID_SWITCHBOARD"];
                this.columnDescri = base.Columns["Descri"];
                this.columnGruppo = base.Columns["Gruppo"];
                this.columnSysAddr = base.Columns["SysAddr"];
                this.columnNote = base.Columns["Note"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnID_SWITCHBOARD = new global::System.Data.DataColumn("ID_SWITCHBOARD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_SWITCHBOARD);
                this.columnDescri = new global::System.Data.DataColumn("Descri", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescri);
                this.columnGruppo = new global::System.Data.DataColumn("Gruppo", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGruppo);
                this.columnSysAddr = new global::System.Data.DataColumn("SysAddr", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSysAddr);
                this.columnNote = new global::System.Data.DataColumn("Note", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNote);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnID_SWITCHBOARD}, true));
                this.columnID_SWITCHBOARD.AllowDBNull = false;
                this.columnID_SWITCHBOARD.Unique = true;
                this.columnID_SWITCHBOARD.MaxLength = 36;
                this.columnDescri.MaxLength = 50;
                this.columnNote.MaxLength = 2147483647;
            }
            
            /// <summary>
            ///Creates a new ANA_SWITCHBOARDRow row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ANA_SWITCHBOARDRow NewANA_SWITCHBOARDRow() {
                return ((ANA_SWITCHBOARDRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ANA_SWITCHBOARDRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(ANA_SWITCHBOARDRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ANA_SWITCHBOARDRowChangedEvent != null)) {
                    this.ANA_SWITCHBOARDRowChangedEvent(this, new ANA_SWITCHBOARDRowChangeEvent(((ANA_SWITCHBOARDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ANA_SWITCHBOARDRowChangingEvent != null)) {
                    this.ANA_SWITCHBOARDRowChangingEvent(this, new ANA_SWITCHBOARDRowChangeEvent(((ANA_SWITCHBOARDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ANA_SWITCHBOARDRowDeletedEvent != null)) {
                    this.ANA_SWITCHBOARDRowDeletedEvent(this, new ANA_SWITCHBOARDRowChangeEvent(((ANA_SWITCHBOARDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ANA_SWITCHBOARDRowDeletingEvent != null)) {
                    this.ANA_SWITCHBOARDRowDeletingEvent(this, new ANA_SWITCHBOARDRowChangeEvent(((ANA_SWITCHBOARDRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            ///Removes a ANA_SWITCHBOARDRow row from the ANA_SWITCHBOARD table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveANA_SWITCHBOARDRow(ANA_SWITCHBOARDRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DataSetImpData ds = new DataSetImpData();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ANA_SWITCHBOARDDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ASS_BADGE_FUNCTIONDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnID_BADGE;

            private global::System.Data.DataColumn columnID_FUNCTION;

            private ASS_BADGE_FUNCTIONRowChangeEventHandler ASS_BADGE_FUNCTIONRowChangingEvent;

            private ASS_BADGE_FUNCTIONRowChangeEventHandler ASS_BADGE_FUNCTIONRowChangedEvent;

            private ASS_BADGE_FUNCTIONRowChangeEventHandler ASS_BADGE_FUNCTIONRowDeletingEvent;

            private ASS_BADGE_FUNCTIONRowChangeEventHandler ASS_BADGE_FUNCTIONRowDeletedEvent;

            /// <summary>
            ///Initializes a new instance of the ASS_BADGE_FUNCTIONDataTable class.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ASS_BADGE_FUNCTIONDataTable() {
                this.TableName = "ASS_BADGE_FUNCTION";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ASS_BADGE_FUNCTIONDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected ASS_BADGE_FUNCTIONDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ID_BADGEColumn {
                get {
                    return this.columnID_BADGE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ID_FUNCTIONColumn {
                get {
                    return this.columnID_FUNCTION;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ASS_BADGE_FUNCTIONRow this[int index] {
                get {
                    return ((ASS_BADGE_FUNCTIONRow)(this.Rows[index]));
                }
            }
            
            public event ASS_BADGE_FUNCTIONRowChangeEventHandler ASS_BADGE_FUNCTIONRowChanging {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ASS_BADGE_FUNCTIONRowChangingEvent = ((ASS_BADGE_FUNCTIONRowChangeEventHandler)(global::System.Delegate.Combine(this.ASS_BADGE_FUNCTIONRowChangingEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ASS_BADGE_FUNCTIONRowChangingEvent = ((ASS_BADGE_FUNCTIONRowChangeEventHandler)(global::System.Delegate.Remove(this.ASS_BADGE_FUNCTIONRowChangingEvent, value)));
                }
            }
            
            public event ASS_BADGE_FUNCTIONRowChangeEventHandler ASS_BADGE_FUNCTIONRowChanged {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ASS_BADGE_FUNCTIONRowChangedEvent = ((ASS_BADGE_FUNCTIONRowChangeEventHandler)(global::System.Delegate.Combine(this.ASS_BADGE_FUNCTIONRowChangedEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ASS_BADGE_FUNCTIONRowChangedEvent = ((ASS_BADGE_FUNCTIONRowChangeEventHandler)(global::System.Delegate.Remove(this.ASS_BADGE_FUNCTIONRowChangedEvent, value)));
                }
            }
            
            public event ASS_BADGE_FUNCTIONRowChangeEventHandler ASS_BADGE_FUNCTIONRowDeleting {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ASS_BADGE_FUNCTIONRowDeletingEvent = ((ASS_BADGE_FUNCTIONRowChangeEventHandler)(global::System.Delegate.Combine(this.ASS_BADGE_FUNCTIONRowDeletingEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ASS_BADGE_FUNCTIONRowDeletingEvent = ((ASS_BADGE_FUNCTIONRowChangeEventHandler)(global::System.Delegate.Remove(this.ASS_BADGE_FUNCTIONRowDeletingEvent, value)));
                }
            }
            
            public event ASS_BADGE_FUNCTIONRowChangeEventHandler ASS_BADGE_FUNCTIONRowDeleted {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ASS_BADGE_FUNCTIONRowDeletedEvent = ((ASS_BADGE_FUNCTIONRowChangeEventHandler)(global::System.Delegate.Combine(this.ASS_BADGE_FUNCTIONRowDeletedEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ASS_BADGE_FUNCTIONRowDeletedEvent = ((ASS_BADGE_FUNCTIONRowChangeEventHandler)(global::System.Delegate.Remove(this.ASS_BADGE_FUNCTIONRowDeletedEvent, value)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddASS_BADGE_FUNCTIONRow(ASS_BADGE_FUNCTIONRow row) {
                this.Rows.Add(row);
            }
        }
    }
}
