namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("res_GetDefaultPOV", Namespace="", IsNullable=false)]
    public class GetDefaultPOVRes : BaseResponse {
    }
}
