namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://oracle.apps.epm.sdm.svp.commonschema")]
    public class FAPSectionColumn {
        
        private string colLabelField;
        
        private string colDescField;
        
        private ColumnType colTypeField;

        private bool colTypeFieldSpecified;
        
        private ColumnDataType colDataTypeField;

        private bool colDataTypeFieldSpecified;
        
        private string[] colValuesField;
        
        private bool viewOnlyColField;

        private bool viewOnlyColFieldSpecified;
        
        private bool calculatedField;

        private bool calculatedFieldSpecified;
        
        private int displayColumnNumberField;
        
        private bool useDefaultValueField;
        
        private string defaultValueField;
        
        private string formatField;
        
        private int decimalPlacesField;

        private bool decimalPlacesFieldSpecified;
        
        private bool thousandSeparatorField;
        
        private bool percentageField;
        
        private string currencyCodeField;
        
        private string negativeNumberFormatField;
        
        private string[] allowedValuesField;
        
        private bool dimensionRefField;

        private bool dimensionRefFieldSpecified;
        
        private long dimensionIdField;

        private bool dimensionIdFieldSpecified;
        
        private TotalMethod totalingMethodField;
        
        private string validatationTotalField;
        
        private int colWidthField;

        private bool colWidthFieldSpecified;
        
        private bool keyColField;

        private bool keyColFieldSpecified;
        
        private long filterIdField;

        private bool filterIdFieldSpecified;
        
        private long colAttributeIdField;

        private bool colAttributeIdFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string colLabel {
            get {
                return this.colLabelField;
            }
            set {
                this.colLabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string colDesc {
            get {
                return this.colDescField;
            }
            set {
                this.colDescField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("colValues", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] colValues {
            get {
                return this.colValuesField;
            }
            set {
                this.colValuesField = value;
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
        public int displayColumnNumber {
            get {
                return this.displayColumnNumberField;
            }
            set {
                this.displayColumnNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool useDefaultValue {
            get {
                return this.useDefaultValueField;
            }
            set {
                this.useDefaultValueField = value;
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
        public string format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int decimalPlaces {
            get {
                return this.decimalPlacesField;
            }
            set {
                this.decimalPlacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool decimalPlacesSpecified {
            get {
                return this.decimalPlacesFieldSpecified;
            }
            set {
                this.decimalPlacesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool thousandSeparator {
            get {
                return this.thousandSeparatorField;
            }
            set {
                this.thousandSeparatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool percentage {
            get {
                return this.percentageField;
            }
            set {
                this.percentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string currencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string negativeNumberFormat {
            get {
                return this.negativeNumberFormatField;
            }
            set {
                this.negativeNumberFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("allowedValues", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] allowedValues {
            get {
                return this.allowedValuesField;
            }
            set {
                this.allowedValuesField = value;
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
        public TotalMethod totalingMethod {
            get {
                return this.totalingMethodField;
            }
            set {
                this.totalingMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string validatationTotal {
            get {
                return this.validatationTotalField;
            }
            set {
                this.validatationTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int colWidth {
            get {
                return this.colWidthField;
            }
            set {
                this.colWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colWidthSpecified {
            get {
                return this.colWidthFieldSpecified;
            }
            set {
                this.colWidthFieldSpecified = value;
            }
        }
        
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
    }
}
