namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("res_GetUserWorkList", Namespace="", IsNullable=false)]
    public class GetUserWorkListRes : BaseResponse {
        
        private WorkList[] userWorkListField;
        
        [System.Xml.Serialization.XmlElementAttribute("userWorkList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WorkList[] userWorkList {
            get {
                return this.userWorkListField;
            }
            set {
                this.userWorkListField = value;
            }
        }
    }
}
