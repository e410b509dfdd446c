namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("res_GetSSOToken", Namespace="", IsNullable=false)]
    public class GetSSOTokenRes : BaseResponse {
        
        private string assertionTokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string assertionToken {
            get {
                return this.assertionTokenField;
            }
            set {
                this.assertionTokenField = value;
            }
        }
    }
}
