/*
 * Shows an ErrorDialogForm modally with a message and detail text, blocking until it closes.
 */
using System.Windows.Forms;

namespace ZaldeZa.Core
{
	public class MessageManager
	{
		public static void ShowError(string message,string detailMessage)
		{
			ErrorDialogForm form = new ErrorDialogForm();
			form.Message = message;
			form.DetailMessage = detailMessage;
			form.ShowDialog();
		}
	}
}
