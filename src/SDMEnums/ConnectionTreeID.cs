/*
 * Two tree identifiers, WorkList as zero and Collection as one.
 */
namespace Oracle.SmartView.SDMExtension.SDMEnums
{
    public enum ConnectionTreeID
    {
        WorkList = 0,
        Collection = 1
    };
}
