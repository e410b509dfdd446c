// Stand-in for the Visual Basic 6 compatibility library (Microsoft.VisualBasic.Compatibility),
// which is not on this machine: the one member the add-in calls, handed on to the add-in's own
// picture wrapper, since Mono has no OLE pictures.
using System.Drawing;

namespace Microsoft.VisualBasic.Compatibility.VB6
{
    public static class Support
    {
        public static object ImageToIPictureDisp(Image image)
        {
            return Oracle.SmartView.SDMExtension.Native.ImageToPictureDisp(image);
        }
    }
}
