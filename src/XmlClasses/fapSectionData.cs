namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://oracle.apps.epm.sdm.svp.commonschema")]
    public class FAPSectionData {
        
        private long secIdField;
        
        private string sectionNameField;
        
        private FormSectionOrientation displayOptionField;
        
        private bool viewOnlySectionField;

        private bool viewOnlySectionFieldSpecified;
        
        private bool summaryTablePresentField;

        private bool summaryTablePresentFieldSpecified;
        
        private int rowCountField;

        private bool rowCountFieldSpecified;
        
        private FAPSectionColumn[] fapSectionColumnField;
        
        private string[] fapDataRowsField;
        
        private SummaryTable summaryTableField;
        
        private FAPDimensionRef[] fapDimensionRefListField;
        
        private int displayColumnCountField;
        
        private FAPSectionData[] childSectionDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long secId {
            get {
                return this.secIdField;
            }
            set {
                this.secIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sectionName {
            get {
                return this.sectionNameField;
            }
            set {
                this.sectionNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FormSectionOrientation displayOption {
            get {
                return this.displayOptionField;
            }
            set {
                this.displayOptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool viewOnlySection {
            get {
                return this.viewOnlySectionField;
            }
            set {
                this.viewOnlySectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool viewOnlySectionSpecified {
            get {
                return this.viewOnlySectionFieldSpecified;
            }
            set {
                this.viewOnlySectionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool summaryTablePresent {
            get {
                return this.summaryTablePresentField;
            }
            set {
                this.summaryTablePresentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool summaryTablePresentSpecified {
            get {
                return this.summaryTablePresentFieldSpecified;
            }
            set {
                this.summaryTablePresentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int rowCount {
            get {
                return this.rowCountField;
            }
            set {
                this.rowCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rowCountSpecified {
            get {
                return this.rowCountFieldSpecified;
            }
            set {
                this.rowCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fapSectionColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FAPSectionColumn[] fapSectionColumn {
            get {
                return this.fapSectionColumnField;
            }
            set {
                this.fapSectionColumnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fapDataRows", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] fapDataRows {
            get {
                return this.fapDataRowsField;
            }
            set {
                this.fapDataRowsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SummaryTable summaryTable {
            get {
                return this.summaryTableField;
            }
            set {
                this.summaryTableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("dimensionRef", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public FAPDimensionRef[] fapDimensionRefList {
            get {
                return this.fapDimensionRefListField;
            }
            set {
                this.fapDimensionRefListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int displayColumnCount {
            get {
                return this.displayColumnCountField;
            }
            set {
                this.displayColumnCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("childSectionData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FAPSectionData[] childSectionData {
            get {
                return this.childSectionDataField;
            }
            set {
                this.childSectionDataField = value;
            }
        }
    }

}
