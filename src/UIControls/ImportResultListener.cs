/*
 * Passes a close notification from the dialog's HTML content to the ImportResultDialog it was
 * created with.
 */
using System.Windows.Forms;

namespace Oracle.SmartView.SDMExtension.UIControls
{
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public class ImportResultListener
	{
		private ImportResultDialog m_Dialog;

		public ImportResultListener(ImportResultDialog dialog)
		{
			m_Dialog = dialog;
		}
		// Methods visible from HTML
		public void NotifyClose()
		{
			m_Dialog.NotifyClose();
		}
	}
}
