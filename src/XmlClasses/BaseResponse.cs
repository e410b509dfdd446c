namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://oracle.apps.epm.sdm.svp")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobStatusRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListIntervalDCPRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListIntervalRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListFormSectionRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetDataSetDataRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SVPExceptionRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OpenApplicationRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LogoutRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListServersRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListRolesRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FAPWorkflowActionRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FAPSubmitDataRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormInstanceRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetUserWorkListRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListFormsRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListFormQuestionsRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListDocumentsRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListDataSetsRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListColumnsRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListApplicationsRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSSOTokenRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetDefaultPOVRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetAvailableServicesRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EditFormRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CreateFormRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConnectToProviderRes))]
    public abstract class BaseResponse {
    }
}
