namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://oracle.apps.epm.sdm.svp.commonschema")]
    public class FormSectionDataReq {
        
        private long secIdField;
        
        private FormSectionColumn[] formSectionColumnField;
        
        private FormRow[] formRowField;
        
        private FormSectionDataReq[] childFormSectionDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long secId {
            get {
                return this.secIdField;
            }
            set {
                this.secIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("formSectionColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FormSectionColumn[] formSectionColumn {
            get {
                return this.formSectionColumnField;
            }
            set {
                this.formSectionColumnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("formRow", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FormRow[] formRow {
            get {
                return this.formRowField;
            }
            set {
                this.formRowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("childFormSectionData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FormSectionDataReq[] childFormSectionData {
            get {
                return this.childFormSectionDataField;
            }
            set {
                this.childFormSectionDataField = value;
            }
        }
    }
}
