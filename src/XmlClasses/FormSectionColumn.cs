namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://oracle.apps.epm.sdm.svp.commonschema")]
    public class FormSectionColumn {
        
        private bool keyColField;

        private bool keyColFieldSpecified;
        
        private long filterIdField;

        private bool filterIdFieldSpecified;
        
        private long colAttributeIdField;

        private bool colAttributeIdFieldSpecified;
        
        private bool calculatedField;

        private bool calculatedFieldSpecified;
        
        private ColumnDataType colDataTypeField;

        private bool colDataTypeFieldSpecified;
        
        private ColumnType colTypeField;

        private bool colTypeFieldSpecified;
        
        private long dimensionIdField;

        private bool dimensionIdFieldSpecified;
        
        private bool dimensionRefField;

        private bool dimensionRefFieldSpecified;
        
        private bool viewOnlyColField;

        private bool viewOnlyColFieldSpecified;
        
        private string defaultValueField;
        
        private bool isSectionViewOnlyField;

        private bool isSectionViewOnlyFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool keyCol {
            get {
                return this.keyColField;
            }
            set {
                this.keyColField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool keyColSpecified {
            get {
                return this.keyColFieldSpecified;
            }
            set {
                this.keyColFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long filterId {
            get {
                return this.filterIdField;
            }
            set {
                this.filterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool filterIdSpecified {
            get {
                return this.filterIdFieldSpecified;
            }
            set {
                this.filterIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long colAttributeId {
            get {
                return this.colAttributeIdField;
            }
            set {
                this.colAttributeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colAttributeIdSpecified {
            get {
                return this.colAttributeIdFieldSpecified;
            }
            set {
                this.colAttributeIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool calculated {
            get {
                return this.calculatedField;
            }
            set {
                this.calculatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calculatedSpecified {
            get {
                return this.calculatedFieldSpecified;
            }
            set {
                this.calculatedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ColumnDataType colDataType {
            get {
                return this.colDataTypeField;
            }
            set {
                this.colDataTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colDataTypeSpecified {
            get {
                return this.colDataTypeFieldSpecified;
            }
            set {
                this.colDataTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ColumnType colType {
            get {
                return this.colTypeField;
            }
            set {
                this.colTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colTypeSpecified {
            get {
                return this.colTypeFieldSpecified;
            }
            set {
                this.colTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long dimensionId {
            get {
                return this.dimensionIdField;
            }
            set {
                this.dimensionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dimensionIdSpecified {
            get {
                return this.dimensionIdFieldSpecified;
            }
            set {
                this.dimensionIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool dimensionRef {
            get {
                return this.dimensionRefField;
            }
            set {
                this.dimensionRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dimensionRefSpecified {
            get {
                return this.dimensionRefFieldSpecified;
            }
            set {
                this.dimensionRefFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool viewOnlyCol {
            get {
                return this.viewOnlyColField;
            }
            set {
                this.viewOnlyColField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool viewOnlyColSpecified {
            get {
                return this.viewOnlyColFieldSpecified;
            }
            set {
                this.viewOnlyColFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string defaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isSectionViewOnly {
            get {
                return this.isSectionViewOnlyField;
            }
            set {
                this.isSectionViewOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isSectionViewOnlySpecified {
            get {
                return this.isSectionViewOnlyFieldSpecified;
            }
            set {
                this.isSectionViewOnlyFieldSpecified = value;
            }
        }
    }
}
