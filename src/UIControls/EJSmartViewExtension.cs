/*
 * Supplies a worklist subtree for a Smart View connection, plus two listeners that pass dialog
 * callbacks on. The first request for the root's children creates the ArtifactTreeManager and adds
 * one worklist folder node. Expanding that folder sends a GetUserWorkListReq and adds a
 * form-instance node for each returned WorkList, keeping the WorkList on the node. RefreshTree
 * removes the folder's children and rebuilds them, raising delete and add events. Opening a
 * form-instance node asks for its form's sections and passes the first section to
 * FormActionPlanHandler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using Oracle.SmartView.Interop.SVRC;
using Oracle.SmartView.SDMExtension.Common;
using Oracle.SmartView.SDMExtension.Handler;
using Oracle.SmartView.SDMExtension.SDMEnums;
using Oracle.SmartView.SDMExtension.UIControls;
using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.XmlClasses;

namespace Oracle.SmartView.SDMExtension.UIControls
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(_ISVConnectionSubtreeEvents))]
    public class EJConnectionSubTree : ConnectionTree
    {
        #region Events
        private event OnUpdateNodeHandler OnUpdateNode;
        private event OnAddNodeHandler OnAddNode;
        private event OnDeleteNodeHandler OnDeleteNode;
        private event SelectNodeHandler SelectNode;
        #endregion Events

        #region Constructors
        public EJConnectionSubTree(BaseExtension oSdmExtension, SVConnection oParentConnection)
        {
            m_SDMExtension = oSdmExtension;
            m_Connection = oParentConnection;

            // The FormActionPlanHandler singleton must be initialised with the extension before
            // LoadFormInstance hands sections to it, so the constructor does it up front.
            FormActionPlanHandler.GetInstance().Initialize(m_SDMExtension);
        }
        #endregion Constructors

        #region Event Fire
        public void Fire_OnAddNode(string sNewNodeGUID, string sParentNodeGUID)
        {
            // Each Fire_ method does nothing when no handler is attached, so it can be called
            // before any subscriber exists.
            if (OnAddNode != null)
            {
                OnAddNode(sNewNodeGUID, sParentNodeGUID, false);
            }
        }

        public void Fire_OnUpdateNode(string sNodeGUID)
        {
            if (OnUpdateNode != null)
            {
                OnUpdateNode(sNodeGUID, true);
            }
        }

        public void Fire_OnDeleteNode(string sDeleteNodeGUID)
        {
            if (OnDeleteNode != null)
            {
                OnDeleteNode(sDeleteNodeGUID);
            }
        }
        #endregion

        #region ConnectionTree inherit methods
        public override void RefreshTree()
        {
            ArtifactTreeManager mgr = ArtifactTreeManager.GetInstance();
            string NodeGUID = ConnectionTreeID.WorkList.ToString();

            List<string> children = mgr.GetNodeByGuid(NodeGUID).ChildNodes;
            // Walks from the last index down so earlier indexes stay valid while children are
            // removed. A delete event is raised for each child.
            for (int i = children.Count-1 ; i >=0; i--)
            {
                string SingleGUID = children[i];
                mgr.DeleteChildNode(SingleGUID, NodeGUID);
                Fire_OnDeleteNode(SingleGUID);
            }

            // Rebuilds with events on, so the host learns of each node added after the refresh.
            CreateWorkflowItems(true);
        }

        private void CreateWorkflowItems(bool fireEvent)
        {
            ArtifactTreeManager mgr = ArtifactTreeManager.GetInstance();
            string NodeGUID = ConnectionTreeID.WorkList.ToString();

            ArtifactNode parentArtifactNode = mgr.GetNodeByGuid(NodeGUID);
            // Enum.Parse throws ArgumentException if the folder's Type string is not an
            // ArtifactType member name.
            ArtifactType nodeType = (ArtifactType)(Enum.Parse(typeof(ArtifactType), parentArtifactNode.Type));

            {
                GetUserWorkListReq getWorkListReq = new GetUserWorkListReq();
                // The request is sent synchronously and the reply is cast to GetUserWorkListRes.
                GetUserWorkListRes getWorkListRes = (GetUserWorkListRes)SmartViewRequestHelper.SendXMLRequest(m_Connection, getWorkListReq, typeof(GetUserWorkListRes));
                // A null list adds no nodes, leaving the folder empty.
                if (getWorkListRes.userWorkList != null)
                {
                    foreach (WorkList theWorkList in getWorkListRes.userWorkList)
                    {
                        string nodeName = theWorkList.description;
                        string tooltip = theWorkList.toolTip;
                        // The node GUID is the formInstanceId, so GetNode(formInstanceId) in
                        // LoadFormInstance finds this node again.
                        ArtifactNode formPlanNode = mgr.addChildNode(theWorkList.formInstanceId,
                            nodeName, tooltip,
                            "doc_form.png", ArtifactType.FormInstance.ToString(), true, NodeGUID);

                        // Keeps the WorkList on the node because LoadFormInstance reads formId and
                        // formInstanceId from it.
                        formPlanNode.Data = theWorkList;

                        // GetNodeChildren passes false because it returns the children directly.
                        // RefreshTree passes true.
                        if (fireEvent)
                        {
                            Fire_OnAddNode(theWorkList.formInstanceId, NodeGUID);
                        }
                    }
                }
            }
        }

        private void CreateTree()
        {
            // The root request creates the manager instance that the other methods later fetch
            // with GetInstance.
            ArtifactTreeManager mgr = ArtifactTreeManager.CreateInstance();

            string nodeName = ResourceBundle.GetInstance().GetString("WORKLIST");
            string tooltip = ResourceBundle.GetInstance().GetString("WORKLIST_TOOLTIP");
            string NodeGUID = ConnectionTreeID.WorkList.ToString();
            // A null parent adds the folder at top level. Its GUID is the WorkList member name,
            // the same key the other methods look up.
            mgr.addChildNode(NodeGUID, nodeName, tooltip, "listview_ena.png",
                ArtifactType.WorkListFolder.ToString(), false, null);
            
        }

        public override string[] GetNodeChildren(string nodeGUID, out bool bSort)
        {
            bSort = false;
            ArtifactNode artifactNode = null;

            // An empty GUID is the root request: it builds the tree first and then reads the
            // root's children.
            if (nodeGUID == "")
            {
                CreateTree();
                artifactNode = GetNode(nodeGUID);
            }
            else if (GetArtifactType(nodeGUID)== ArtifactType.WorkListFolder)
            {
                // Fetches the worklist from the server again on every expansion of the folder.
                CreateWorkflowItems(false);
                artifactNode = GetNode(nodeGUID);
            }

            List<string> children = artifactNode.ChildNodes;
            string[] array = new string[children.Count];

            // Copies into a new array, so the caller does not hold the node's own list.
            children.CopyTo(array);
            return array;
        }

        public override ActionHookDescriptor[] GetActions(string nodeGUID)
        {
            ArtifactType nodeType = GetArtifactType(nodeGUID);

            // Only form-instance nodes get the single Open action. Every other node gets an empty
            // array.
            if (nodeType == ArtifactType.FormInstance)
            {
                return new ActionHookDescriptor[1] {
                    CreateAction(ActionDescriptor.OPEN_JOURNAL.ToString(), m_ResouceBundle.GetString("OPEN"), 
                    m_ResouceBundle.GetString("OPEN_TOOLTIP"), true, true,Common.ConnectionTree.OPEN_ICON,true)};
            }
            else
            {
                return new ActionHookDescriptor[0];
            }
        }

        public override void OnAction(string nodeGUID, string actionID)
        {
            ArtifactNode artifactNode = GetNode(nodeGUID);
            ArtifactType nodeType = GetArtifactType(nodeGUID);
            if (nodeType == ArtifactType.FormInstance)
            {
                // Opening from the tree action always asks for confirmation.
                LoadFormInstance(nodeGUID, artifactNode,true);
            }
        }

        public void LoadFormInstance(string formInstanceId,bool showConfirmDialog)
        {
            ArtifactNode artifactNode = GetNode(formInstanceId);
            LoadFormInstance(formInstanceId, artifactNode, showConfirmDialog);
        }

        public void LoadFormInstance(string formInstanceId,ArtifactNode artifactNode,bool showConfirmDialog)
        {
            ListFormSectionReq secReq = new ListFormSectionReq();
            WorkList work = (WorkList)artifactNode.Data;
            // long.Parse throws FormatException when formId is not numeric.
            secReq.formID = long.Parse(work.formId);
            ListFormSectionRes secRes = (ListFormSectionRes)(SmartViewRequestHelper.SendXMLRequest(m_Connection, secReq, typeof(ListFormSectionRes)));
            // Only the first section is loaded. An empty or null section array makes this line
            // throw.
            string sectionId = secRes.section[0].id;
            FormActionPlanHandler.GetInstance().LoadFormInstanceSection(work.formInstanceId,
                sectionId, showConfirmDialog, false); 
        }
        #endregion
    }

    /// <summary>
    /// COM-visible listener. NotifyOK is relayed to the dialog given to the constructor.
    /// </summary>
    [ComVisible(true)]
    public class FormValidateListener
    {
        private FormValidateDialog m_ValidateDialog;
        public FormValidateListener(FormValidateDialog dialog)
        {
            m_ValidateDialog = dialog;
        }

        public void NotifyOK()
        {
            m_ValidateDialog.NotifyOK();
        }
    }

    /// <summary>
    /// COM-visible listener that relays creation and cancel notices to its NewAdhocDialog.
    /// </summary>
    [ComVisible(true)]
    public class AdhocListener
    {
        private NewAdhocDialog m_Dialog;
        public AdhocListener(NewAdhocDialog dialog)
        {
            m_Dialog = dialog;
        }

        public void NotifyCreation(string newFormInstanceId)
        {
            m_Dialog.NotifyCreation(newFormInstanceId);
        }
        public void NotifyCancel()
        {
            // Cancelling disposes the dialog instead of notifying it.
            m_Dialog.Dispose();
        }
    }
}
