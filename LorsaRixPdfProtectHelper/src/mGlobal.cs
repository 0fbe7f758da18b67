using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Information;
using LorsaRix;
using LorsaRix.PdfProtectHelper;
namespace LorsaRix.PdfProtectHelper
{
	public static class mGlobal
	{
		
		
		/// <summary>
		/// Pairs an input path with the path it is written to.
		/// </summary>
		public class cFileInfo
		{
			
			
			public string SourceFile;
			public string OutputFile;
			
		}
		public struct PDFparams
		{
			
			/// <summary>
			/// Starts as null inside a new struct, so it must be assigned before files are added.
			/// </summary>
			public Dictionary<string, cFileInfo> dicFiles;
		}
		
		
		public const string APP_CODE = "PP";
		public const string TOOLBARNAME = "PDF Protect";
		public const string APP_TITLE = "LorsaRix PDF Protect";
		
		public const string LANG_FREE_EDITION = "FREE EDITION";
		public const string LANG_REGISTERED_EDITION = "LORSARIX";
		
		
		public static int intOutlookVersion = 0;
		public static cSettings objGlobalSettings;
		
		public const string EMAIL_HTML_FILE_NAME = "_EMAILPARENT.htm";
		public const string EXPORT_WORD_PDF = " Adobe Portable (*.pdf)";
		
		public const string EXEMPTED_FILE = "ExtLst.txt";
		public static mSecurityWatermark.sPDFSecurity PDFSecurity;
		
		public const string CONST_PDF_EXTENSION = ".pdf";
		
		public const string CONST_TMP_EXTENSION = ".tmp";
		
		/// <summary>
		/// A combined suffix, so a temporary copy of a.pdf is named a.pdf.tmp.
		/// </summary>
		public const string CONST_PDF_TMP_EXTENSION = ".pdf.tmp";
		
		public const string CONST_BACK_UP_TAG = "-backup.pdf";
		
		public const string CONST_PASSWORD_EXTENSION = ".PASSWORD";
		
		/// <summary>
		/// The edition limit value used by the free edition.
		/// </summary>
		public const int CONST_FREE_LIMIT = 10;
		public static PDFparams PDFParameters;
		
		/// <summary>
		/// Holds the same text as CONST_PASSWORD_EXTENSION.
		/// </summary>
		public const string PASSWORD_EXT = ".PASSWORD";
		
		public const string HELPCHM = "PdfProtectManual.pdf";
	}
}
