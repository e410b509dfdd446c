// Stand-in for the add-in host's interop assembly (namespace Oracle.SmartView.Interop.SVRC),
// which cannot be had here. Declarations only, of the members that the add-in and the host
// call on each other; stubs/AddinHost plays the host.
using System;
using stdole;

namespace Oracle.SmartView.Interop.SVRC
{
    public interface ISVConnOffice
    {
        object GetOfficeApplication();
        void InvalidateControls(string[] controlIds, CONTROL_TYPE controlType);
    }

    public interface ISVConnOffice8 : ISVConnOffice
    {
        void AddProviderWithoutCubeSupport(string providerName);
    }

    /// <summary>
    /// The add-in creates this class itself (new SVConnOffice()); every instance reaches the one
    /// running host, which the host program installs at start.
    /// </summary>
    public class SVConnOffice : ISVConnOffice8
    {
        public static ISVConnOffice8 RunningHost;

        public object GetOfficeApplication()
        {
            return RunningHost == null ? null : RunningHost.GetOfficeApplication();
        }

        public void InvalidateControls(string[] controlIds, CONTROL_TYPE controlType)
        {
            RunningHost.InvalidateControls(controlIds, controlType);
        }

        public void AddProviderWithoutCubeSupport(string providerName)
        {
            RunningHost.AddProviderWithoutCubeSupport(providerName);
        }
    }

    public enum CONTROL_TYPE
    {
        CONTROL_TYPE_UNKNOWN = 0,
        CONTROL_TYPE_BUTTON = 1,
        CONTROL_TYPE_LABEL = 2
    }

    public interface ISVConnection3
    {
        string URL { get; }
        string XML { get; }
        string Name { get; }
        bool IsConnected();
        void Connect();
    }

    public interface SVConnection : ISVConnection3
    {
    }

    public interface Connection : SVConnection
    {
    }

    public class SVExtensionDescriptor
    {
        public string Caption;
        public string Description;
        public string GUID;
        public string versionString;
    }

    public class UIProviderDescriptor
    {
    }

    public interface ISVDataProvider
    {
    }

    public interface ISVExtensionDocumentContents
    {
    }

    public interface ISVConnExtension
    {
        SVExtensionDescriptor descriptor { get; }
        void StartUp(SVConnOffice svcInstance);
        void ShutDown();
        ISVConnectionSubtree GetConnectionSubtree(SVConnection connection);
    }

    public interface ISVConnExtension2 : ISVConnExtension
    {
        ISVRibbonHandler RibbonHandler { get; }
    }

    public interface ISVConnExtension3 : ISVConnExtension2
    {
        void OnDataSourceConnection(Connection Connection, bool bConnected);
    }

    public interface ISVConnExtension4 : ISVConnExtension3
    {
    }

    public enum NodeID4MRU
    {
        SVMRU_NID_NONE = 0
    }

    public struct ActionHookDescriptor
    {
        public string sActionID;
        public string sCaption;
        public string sToolTip;
        public int bAlwaysVisible;
        public int bAddToMRU;
        public int bDefaultActon;
        public IPictureDisp pIcon;
    }

    public interface ISVConnectionSubtree
    {
        string[] GetNodeChildren(string nodeGUID, out bool bSort);
        string GetNodeName(string nodeGUID);
        string GetNodeTooltip(string nodeGUID);
        bool IsLeafNode(string nodeGUID);
        ActionHookDescriptor[] GetActions(string nodeGUID);
        void OnAction(string nodeGUID, string actionID);
    }

    /// <summary>
    /// The tree's events, by name: a subtree class names this interface in ComSourceInterfaces and
    /// the host subscribes to its events of the same names.
    /// </summary>
    public interface _ISVConnectionSubtreeEvents
    {
        void OnAddNode(string sNewNodeGUID, string sParentNodeGUID, bool bSort);
        void OnUpdateNode(string sNodeGUID, bool bRefreshSubnodes);
        void OnDeleteNode(string sNodeGUID);
        void SelectNode(string sNodeGUID);
    }

    public enum RIBBON_ITEM_TYPE
    {
        RIBBON_ITEM_TYPE_BUTTON = 0,
        RIBBON_LABEL = 1,
        RIBBON_SEPARATOR = 2
    }

    public struct RibbonGroup
    {
        public string groupID;
        public string tabID;
    }

    public struct RibbonItem
    {
        public RIBBON_ITEM_TYPE type;
        public string groupID;
        public string ID;
    }

    public struct RibbonElement
    {
        public string ID;
        public string Label;
    }

    public struct RibbonDropDown
    {
        public string ID;
    }

    public struct RibbonDropDownItem
    {
        public string ID;
    }

    public struct RibbonMenuItem
    {
        public string ID;
    }

    public struct RibbonGroupButton
    {
        public string ID;
    }

    public interface ISVRibbonHandler
    {
        void GetRibbonDescriptor(out RibbonGroup[] groups, out RibbonItem[] items);
        void OnClick(string id, bool fIsSet);
        string GetLabel(string id);
        bool IsVisible(string id);
        bool IsEnabled(string id);
        bool IsLarge(string id);
        IPictureDisp GetImage(string id);
    }

    public interface ISVRibbonHandler2 : ISVRibbonHandler
    {
        bool GetShowLabel(string id);
        bool GetShowImage(string id);
    }
}
