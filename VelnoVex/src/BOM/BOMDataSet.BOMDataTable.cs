using System.ComponentModel;
using System.Data;

namespace VelnoVex.BOM {
    
    /// <summary>
    /// The schema half of the typed DataSet: one table, "BOM".
    /// </summary>
    public partial class BOMDataSet {
        
        private BOMDataTable tableBOM;
        
        public BOMDataSet() {
            this.BeginInit();
            this.InitClass();
            CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        public BOMDataTable BOM {
            get {
                return this.tableBOM;
            }
        }
        
        private void InitClass() {
            this.DataSetName = "BOMDataSet";
            this.tableBOM = new BOMDataTable();
            this.Tables.Add(this.tableBOM);
        }
        
        internal void InitVars() {
            this.tableBOM = ((BOMDataTable)(this.Tables["BOM"]));
        }
        
        private void SchemaChanged(object sender, CollectionChangeEventArgs e) {
            if ((e.Action == CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        /// <summary>
        /// The typed "BOM" table.
        /// </summary>
        [global::System.Serializable()]
        public partial class BOMDataTable : DataTable {
            
            public BOMDataTable() {
                this.TableName = "BOM";
            }
            
            internal BOMDataTable(DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            protected BOMDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
            }
        }
    }
}
