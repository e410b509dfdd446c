namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://oracle.apps.epm.sdm.svp.commonschema")]
    public class SummaryTable {
        
        private FAPSummaryColumn[] colHeaderField;
        
        private FAPSummaryColumn[] rowHeaderField;
        
        private string dataField;
        
        [System.Xml.Serialization.XmlElementAttribute("colHeader", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FAPSummaryColumn[] colHeader {
            get {
                return this.colHeaderField;
            }
            set {
                this.colHeaderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rowHeader", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FAPSummaryColumn[] rowHeader {
            get {
                return this.rowHeaderField;
            }
            set {
                this.rowHeaderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
}
