using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Information;
using LorsaRix;
using LorsaRix.PdfProtectHelper;
namespace LorsaRix.PdfProtectHelper
{
	public static class mErrorHandling
	{
		
		
		/// <summary>
		/// Created once, when this class is first touched, and then shared by every caller in the
		/// process.
		/// </summary>
		private static frmErrorReport fErrorReport = new frmErrorReport();
		/// <summary>
		/// Shared by all callers, so any caller may overwrite it; read it back right after setting
		/// it.
		/// </summary>
		public static string strErrorMessage;
		
		/// <summary>
		/// Shows the error in the shared report window instead of letting it end the program.
		/// </summary>
		public static void subGlobalErrorHandler(string strDescription, long lngNumber, int intLine, string strProcedure)
		{
			strErrorMessage = "Error " + Conversions.ToString(lngNumber) + " in " + strProcedure + " (line " + Conversions.ToString(intLine) + "):" + "\r\n" + strDescription;
			fErrorReport.txtError.Text = strErrorMessage;
			fErrorReport.ShowDialog();
		}
		
	}
}
