/*
 * Callback signature receiving the GUID of the node to select.
 */
namespace Oracle.SmartView.SDMExtension
{
    public delegate void SelectNodeHandler(string sNodeGUID);
}
