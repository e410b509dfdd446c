/*
 * Host kinds counted from zero; None jumps to 99, leaving a gap.
 */
namespace Oracle.SmartView.ExtensionHelper
{
    public enum OfficeApplications
    {
        Excel,
        Word,
        Powerpoint,
        Other,
        None = 99
    }
}
