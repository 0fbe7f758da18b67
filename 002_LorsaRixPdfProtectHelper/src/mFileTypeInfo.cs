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
	}
}
