using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Information;
using LorsaRix;
using LorsaRix.PdfProtectHelper;
namespace LorsaRix.PdfProtectHelper
{
	/// <summary>
	/// Declares no members here, so it exists only as a named static class in this namespace.
	/// </summary>
	public static class mEncrypt
	{
	}
}
