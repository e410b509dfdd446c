namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("req_FAPWorkflowAction", Namespace="", IsNullable=false)]
    public class FAPWorkflowActionReq {
        
        private long formInstanceIdField;
        
        private long intervalIdField;
        
        private WorkflowAction workflowActionField;

        private bool workflowActionFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long formInstanceId {
            get {
                return this.formInstanceIdField;
            }
            set {
                this.formInstanceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long intervalId {
            get {
                return this.intervalIdField;
            }
            set {
                this.intervalIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WorkflowAction workflowAction {
            get {
                return this.workflowActionField;
            }
            set {
                this.workflowActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool workflowActionSpecified {
            get {
                return this.workflowActionFieldSpecified;
            }
            set {
                this.workflowActionFieldSpecified = value;
            }
        }
    }
}
