namespace Oracle.SmartView.SDMExtension.XmlClasses
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum WorkflowAction {
        
        /// <remarks/>
        Submit,
        
        /// <remarks/>
        Approve,
        
        /// <remarks/>
        Reject,
        
        /// <remarks/>
        Post,
        
        /// <remarks/>
        Claim,
        
        /// <remarks/>
        Release,
        
        /// <remarks/>
        ForceClose,
        
        /// <remarks/>
        DeleteInstance,
    }
}
