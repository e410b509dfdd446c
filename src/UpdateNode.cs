/*
 * Callback for a changed node's GUID and whether its subnodes refresh too.
 */
namespace Oracle.SmartView.SDMExtension
{
    public delegate void OnUpdateNodeHandler(string sNodeGUID, bool bRefreshSubnodes);
}
