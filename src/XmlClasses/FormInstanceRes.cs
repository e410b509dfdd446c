namespace Oracle.SmartView.SDMExtension.XmlClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("res_GetFormInstance", Namespace="", IsNullable=false)]
    public class FormInstanceRes : BaseResponse {
        
        private long formInstanceIdField;
        
        private DCIDimMemArtifact[] dciDimListField;
        
        private string postStatusField;
        
        private string postBatchField;
        
        private string preparerNameField;
        
        private bool preparerField;

        private bool preparerFieldSpecified;

        private bool approverField;

        private bool approverFieldSpecified;

        private bool integratorField;

        private bool integratorFieldSpecified;
        
        private bool isReadOnlyFormField;

        private bool isReadOnlyFormFieldSpecified;
        
        private bool canSaveField;

        private bool canSaveFieldSpecified;
        
        private bool canRevertField;

        private bool canRevertFieldSpecified;
        
        private bool canSubmitField;

        private bool canSubmitFieldSpecified;
        
        private bool canApproveField;

        private bool canApproveFieldSpecified;
        
        private bool canRejectField;

        private bool canRejectFieldSpecified;
        
        private bool canPostField;

        private bool canPostFieldSpecified;
        
        private bool canUnPostField;

        private bool canUnPostFieldSpecified;
        
        private bool canInsertField;

        private bool canInsertFieldSpecified;
        
        private bool canDeleteField;

        private bool canDeleteFieldSpecified;
        
        private bool canReleaseField;

        private bool canReleaseFieldSpecified;
        
        private bool canClaimField;

        private bool canClaimFieldSpecified;
        
        private bool isClaimedField;

        private bool isClaimedFieldSpecified;

        private bool canPerformActionField;

        private bool canPerformActionFieldSpecified;
        
        private long intervalIdField;
        
        private FAPSectionData[] fapSectionDataField;
        
        private bool isAdhocField;
        
        public long formInstanceId {
            get {
                return this.formInstanceIdField;
            }
            set {
                this.formInstanceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("dim", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public DCIDimMemArtifact[] dciDimList {
            get {
                return this.dciDimListField;
            }
            set {
                this.dciDimListField = value;
            }
        }
        
        public string postStatus {
            get {
                return this.postStatusField;
            }
            set {
                this.postStatusField = value;
            }
        }
        
        public string postBatch {
            get {
                return this.postBatchField;
            }
            set {
                this.postBatchField = value;
            }
        }
        
        public string preparerName {
            get {
                return this.preparerNameField;
            }
            set {
                this.preparerNameField = value;
            }
        }
        
        public bool preparer {
            get {
                return this.preparerField;
            }
            set {
                this.preparerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool preparerSpecified {
            get {
                return this.preparerFieldSpecified;
            }
            set {
                this.preparerFieldSpecified = value;
            }
        }
        
        public bool approver {
            get {
                return this.approverField;
            }
            set {
                this.approverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool approverSpecified {
            get {
                return this.approverFieldSpecified;
            }
            set {
                this.approverFieldSpecified = value;
            }
        }
        
        public bool integrator {
            get {
                return this.integratorField;
            }
            set {
                this.integratorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool integratorSpecified {
            get {
                return this.integratorFieldSpecified;
            }
            set {
                this.integratorFieldSpecified = value;
            }
        }
        
        public bool isReadOnlyForm {
            get {
                return this.isReadOnlyFormField;
            }
            set {
                this.isReadOnlyFormField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isReadOnlyFormSpecified {
            get {
                return this.isReadOnlyFormFieldSpecified;
            }
            set {
                this.isReadOnlyFormFieldSpecified = value;
            }
        }
        
        public bool canSave {
            get {
                return this.canSaveField;
            }
            set {
                this.canSaveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canSaveSpecified {
            get {
                return this.canSaveFieldSpecified;
            }
            set {
                this.canSaveFieldSpecified = value;
            }
        }
        
        public bool canRevert {
            get {
                return this.canRevertField;
            }
            set {
                this.canRevertField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canRevertSpecified {
            get {
                return this.canRevertFieldSpecified;
            }
            set {
                this.canRevertFieldSpecified = value;
            }
        }
        
        public bool canSubmit {
            get {
                return this.canSubmitField;
            }
            set {
                this.canSubmitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canSubmitSpecified {
            get {
                return this.canSubmitFieldSpecified;
            }
            set {
                this.canSubmitFieldSpecified = value;
            }
        }
        
        public bool canApprove {
            get {
                return this.canApproveField;
            }
            set {
                this.canApproveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canApproveSpecified {
            get {
                return this.canApproveFieldSpecified;
            }
            set {
                this.canApproveFieldSpecified = value;
            }
        }
        
        public bool canReject {
            get {
                return this.canRejectField;
            }
            set {
                this.canRejectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canRejectSpecified {
            get {
                return this.canRejectFieldSpecified;
            }
            set {
                this.canRejectFieldSpecified = value;
            }
        }
        
        public bool canPost {
            get {
                return this.canPostField;
            }
            set {
                this.canPostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canPostSpecified {
            get {
                return this.canPostFieldSpecified;
            }
            set {
                this.canPostFieldSpecified = value;
            }
        }
        
        public bool canUnPost {
            get {
                return this.canUnPostField;
            }
            set {
                this.canUnPostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canUnPostSpecified {
            get {
                return this.canUnPostFieldSpecified;
            }
            set {
                this.canUnPostFieldSpecified = value;
            }
        }
        
        public bool canInsert {
            get {
                return this.canInsertField;
            }
            set {
                this.canInsertField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canInsertSpecified {
            get {
                return this.canInsertFieldSpecified;
            }
            set {
                this.canInsertFieldSpecified = value;
            }
        }
        
        public bool canDelete {
            get {
                return this.canDeleteField;
            }
            set {
                this.canDeleteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canDeleteSpecified {
            get {
                return this.canDeleteFieldSpecified;
            }
            set {
                this.canDeleteFieldSpecified = value;
            }
        }
        
        public bool canRelease {
            get {
                return this.canReleaseField;
            }
            set {
                this.canReleaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canReleaseSpecified {
            get {
                return this.canReleaseFieldSpecified;
            }
            set {
                this.canReleaseFieldSpecified = value;
            }
        }
        
        public bool canClaim {
            get {
                return this.canClaimField;
            }
            set {
                this.canClaimField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canClaimSpecified {
            get {
                return this.canClaimFieldSpecified;
            }
            set {
                this.canClaimFieldSpecified = value;
            }
        }
        
        public bool isClaimed {
            get {
                return this.isClaimedField;
            }
            set {
                this.isClaimedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isClaimedSpecified {
            get {
                return this.isClaimedFieldSpecified;
            }
            set {
                this.isClaimedFieldSpecified = value;
            }
        }
        
        public bool canPerformAction {
            get {
                return this.canPerformActionField;
            }
            set {
                this.canPerformActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canPerformActionSpecified {
            get {
                return this.canPerformActionFieldSpecified;
            }
            set {
                this.canPerformActionFieldSpecified = value;
            }
        }
        
        public long intervalId {
            get {
                return this.intervalIdField;
            }
            set {
                this.intervalIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fapSectionData")]
        public FAPSectionData[] fapSectionData {
            get {
                return this.fapSectionDataField;
            }
            set {
                this.fapSectionDataField = value;
            }
        }
        
        public bool isAdhoc {
            get {
                return this.isAdhocField;
            }
            set {
                this.isAdhocField = value;
            }
        }
    }
}
