namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("res_JobStatus", Namespace="", IsNullable=false)]
    public class JobStatusRes : BaseResponse {
        
        private string jobStatusDescField;
        
        private int jobStatusCodeField;
        
        private int perCompleteField;
        
        private string messageField;
        
        private bool isCompletedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string jobStatusDesc {
            get {
                return this.jobStatusDescField;
            }
            set {
                this.jobStatusDescField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int jobStatusCode {
            get {
                return this.jobStatusCodeField;
            }
            set {
                this.jobStatusCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int perComplete {
            get {
                return this.perCompleteField;
            }
            set {
                this.perCompleteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isCompleted {
            get {
                return this.isCompletedField;
            }
            set {
                this.isCompletedField = value;
            }
        }
    }
}
