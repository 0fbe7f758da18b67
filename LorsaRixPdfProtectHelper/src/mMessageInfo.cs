using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Information;
namespace LorsaRix.PdfProtectHelper
{
	public static class mMessageInfo
	{
		public static void subSendMessage(string strMessage)
		{
			string strMessageDownload = "";
		}
	}
}
