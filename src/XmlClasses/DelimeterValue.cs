namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://oracle.apps.epm.sdm.svp.common")]
    public class DelimeterValue {
        
        private byte encField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte enc {
            get {
                return this.encField;
            }
            set {
                this.encField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
