using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Information;
namespace LorsaRix.PdfProtectHelper
{
	public static class mLanguages
	{
		/// <summary>
		/// "[X]" is a placeholder that callers replace before showing the text. These are fields
		/// rather than constants, so they can be reassigned at runtime.
		/// </summary>
		public static string LANG_OVERWRITE_CONFIRMATION = "'[X]' already exists! Do you want to overwrite it?";



		public static string LANG_LICENSE_DESC = "This product can be used for free. However, premium features can be tested for [X] days only.";

		public static string LANG_DAYS_LEFT = "You have [X] days left to evaluate the premium features of the product.";

		public static string LANG_REGISTER = "Register";

		public static string LANG_LICENSE_INFORMATION = "License Information";

		public static string LANG_LICENSE_ENTER_AGAIN = "Registered Email and license key are required fields!";

		public static string LANG_LICENSE_INVALID = "Invalid License Information!";

		public static string LANG_LICENSE_FAILED_POSSIBLE_REASON = "Possible Reason: Please check your internet connection!";

		public static string LANG_TRAIL_EXTENDED = "The premium features of this product is successfully extended for use for 15 more days";

		public static string LANG_LICENSE_APPLIED_SUCCESSFULLY = "License succesfully applied for all users of this product";

		public static string CONST_TEMPORARY_LICENSE_ALREADY_USED = "Sorry, the temporary license has already been used!";

		/// <summary>
		/// A constant, unlike the fields above, so its text is fixed when the program is built.
		/// </summary>
		public const string LANG_PROGRESS_STATUS = "Progress Status";
	}
}
