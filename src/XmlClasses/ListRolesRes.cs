namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("res_ListRoles", Namespace="", IsNullable=false)]
    public class ListRolesRes : BaseResponse {
        
        private UserRole[] roleField;
        
        [System.Xml.Serialization.XmlElementAttribute("role", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UserRole[] role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
    }
}
