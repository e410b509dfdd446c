namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("req_FAPSubmitData", Namespace="", IsNullable=false)]
    public class FAPSubmitDataReq {
        
        private long formInstanceIdField;
        
        private long intervalIdField;
        
        private bool saveOnlyField;
        
        private FormSectionDataReq formSectionDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long formInstanceId {
            get {
                return this.formInstanceIdField;
            }
            set {
                this.formInstanceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long intervalId {
            get {
                return this.intervalIdField;
            }
            set {
                this.intervalIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool saveOnly {
            get {
                return this.saveOnlyField;
            }
            set {
                this.saveOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FormSectionDataReq formSectionData {
            get {
                return this.formSectionDataField;
            }
            set {
                this.formSectionDataField = value;
            }
        }
    }
}
