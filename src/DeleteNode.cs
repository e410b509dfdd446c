/*
 * Callback signature naming, by GUID, the node that was deleted.
 */
namespace Oracle.SmartView.SDMExtension
{
    public delegate void OnDeleteNodeHandler(string sNodeGUID);
}
