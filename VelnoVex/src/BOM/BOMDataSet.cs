/*
 * Defines a DataSet subclass that holds a BOM table and takes part in both kinds of .NET
 * serialization. The protected constructor rebuilds the set from SerializationInfo. On the binary
 * path it only calls InitVars. On the XML path it reads the stored schema into a scratch DataSet,
 * copies that set's BOM table and set-level properties, and merges it in. It then loads the row
 * data and hooks SchemaChanged to table and relation changes. GetSchemaSerializable turns the
 * current schema into an XmlSchema object, and GetTypedDataSetSchema uses it to add that schema to
 * an XmlSchemaSet unless a matching one is already there.
 */
using System.ComponentModel;
using System.Data;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelnoVex.BOM {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("BOMDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class BOMDataSet : DataSet {
        
        private global::System.Runtime.Serialization.SerializationInfo _schemaSerializationInfo;
        
        /// <summary>
        /// This is the deserialization constructor. Passing false as the third base argument uses
        /// the DataSet overload that does not construct the schema, which is why this body restores
        /// the schema itself.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        protected BOMDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            // Binary-serialized input skips the rest of this body: only InitVars runs, so neither
            // the data read nor the event hookup below happens on this path.
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars();
                return;
            }
            // The schema arrives as an XML string under the "XmlSchema" key. It is parsed into a
            // scratch DataSet first so the BOM table can be wrapped in its own type before being
            // added here.
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((strSchema != null)) {
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["BOM"] != null)) {
                    // When the stored schema has no BOM table, no table is added at this point.
                    this.Tables.Add(new BOMDataTable(ds.Tables["BOM"]));
                }
                // The set-level settings are copied before Merge, so the merge runs under the
                // stored name, namespace, locale, case rule and constraint setting.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // Passing false for preserveChanges lets incoming values win.
                // MissingSchemaAction.Add brings in any table or column from the stored schema
                // that this set lacks.
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                // With no stored schema, InitClass builds the schema instead.
                this.InitClass();
            }
            // Row data is read only after a schema exists, whichever branch built it.
            this.GetSerializationData(info, context);
            // One handler is attached to both Tables and Relations, so any later change to either
            // collection reaches SchemaChanged.
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler1;
            this.Relations.CollectionChanged += schemaChangedHandler1;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            // XmlSchema.Read needs a reader, so the schema is written to memory and read back.
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            // Without rewinding, the reader would start at the end of the stream and find nothing
            // to read.
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        internal new void InitializeDerivedDataSet() {
            // BeginInit and EndInit wrap InitClass so the DataSet treats the schema setup as one
            // initialisation step.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            // A fresh instance supplies the namespace and the schema; none of its data is used.
            BOMDataSet ds = new BOMDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            // The returned type describes the set as a sequence holding one xs:any element in the
            // set's namespace, so the full schema lives in xs rather than inline.
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            // When xs already holds schemas for this target namespace, each one is written to s2
            // and compared byte by byte with this set's schema in s1.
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
                        // Streams of different length are passed over at once, for example 1200
                        // bytes against 1187. With equal lengths, the loop reads both streams in
                        // step until a byte differs or s1 is used up.
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            // Running the loop to the end of s1 counts as a match, and the type is
                            // returned without adding the schema again.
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
            // This is reached when xs has no schema for the namespace or none compared equal, so
            // the schema is added before the type is returned.
            xs.Add(dsSchema);
            return type;
        }
    }
}
