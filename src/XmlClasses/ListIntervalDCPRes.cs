namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("res_ListIntervalDCP", Namespace="", IsNullable=false)]
    public class ListIntervalDCPRes : BaseResponse {
        
        private Dcp[] dcpField;
        
        [System.Xml.Serialization.XmlElementAttribute("dcp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Dcp[] dcp {
            get {
                return this.dcpField;
            }
            set {
                this.dcpField = value;
            }
        }
    }
}
