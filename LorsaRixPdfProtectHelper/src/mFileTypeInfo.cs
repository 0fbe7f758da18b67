using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Information;
using LorsaRix;
using LorsaRix.PdfProtectHelper;
namespace LorsaRix.PdfProtectHelper
{
	public static class mFileTypeInfo
	{
		/// <summary>
		/// The type description of a file. With no shell to ask, it is named from the extension,
		/// as the Windows shell names a type it does not know: "PDF File", or "File" with none.
		/// </summary>
		public static string GetFileTypeInfo(string strPath)
		{
			string strExtension = mFileHandling.GetExtensionNameWithoutDotFromFileName(strPath);
			return strExtension == "" ? "File" : Strings.UCase(strExtension) + " File";
		}
	}
}
