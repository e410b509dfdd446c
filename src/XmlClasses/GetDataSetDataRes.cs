namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("res_GetDataSetData", Namespace="", IsNullable=false)]
    public class GetDataSetDataRes : BaseResponse {
        
        private long datasetIdField;
        
        private long dcpIdField;
        
        private string noRowsField;
        
        private string noColumnsField;
        
        private string delimeterField;
        
        private DatasetAttribute[] attributeField;
        
        private string[] dataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long datasetId {
            get {
                return this.datasetIdField;
            }
            set {
                this.datasetIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long dcpId {
            get {
                return this.dcpIdField;
            }
            set {
                this.dcpIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string noRows {
            get {
                return this.noRowsField;
            }
            set {
                this.noRowsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string noColumns {
            get {
                return this.noColumnsField;
            }
            set {
                this.noColumnsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string delimeter {
            get {
                return this.delimeterField;
            }
            set {
                this.delimeterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("attribute", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DatasetAttribute[] attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("rowVal", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }

    }
}
