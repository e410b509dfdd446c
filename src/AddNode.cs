/*
 * Callback signature for a new node: its GUID, parent GUID, sort flag.
 */
namespace Oracle.SmartView.SDMExtension
{
    public delegate void OnAddNodeHandler(string sNewNodeGUID, string sParentNodeGUID, bool bSort);
}
