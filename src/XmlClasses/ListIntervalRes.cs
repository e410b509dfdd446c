namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("res_ListInterval", Namespace="", IsNullable=false)]
    public class ListIntervalRes : BaseResponse {
        
        private Interval[] intervalField;
        
        [System.Xml.Serialization.XmlElementAttribute("interval", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Interval[] interval {
            get {
                return this.intervalField;
            }
            set {
                this.intervalField = value;
            }
        }
    }
}
