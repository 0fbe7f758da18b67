using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Information;
using LorsaRix;
namespace LorsaRix.PdfProtectHelper
{
	public static partial class mLicense
	{
		
		
		public static void subNagUpgradeToPaidVersion()
		{
			int intErr = -1;
			int lnginstalleVersion = 0;
			int lngCurrentVersion = 0;
			int strLastNagversion = 0;
			if (strLastNagversion != 0)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				return;
			}
		}
		
		/// <summary>
		/// Marks the license state of this process: registered, or the free edition.
		/// </summary>
		public static void subMarkItem(bool blnLicensed)
		{
			blnRegistered = blnLicensed;
			blnEval = !blnLicensed;
		}
		
		/// <summary>
		/// Only the maker's licence service can confirm a stored license key, and none answers
		/// here, so a stored license is never accepted and the free edition stays marked.
		/// </summary>
		public static void subGetLicense()
		{
			subMarkItem(false);
		}
		
		/// <summary>
		/// The support subscription is checked with the licence service, which confirms none here.
		/// </summary>
		public static void subCheckSupportSubscription()
		{
			MessageBox.Show("No valid support subscription was found for this copy.", mGlobal.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		public static DateTime GetInstallationFolderCreationDate()
		{
			return System.IO.Directory.GetCreationTime(mFileHandling.GetAppFolderPath());
		}
		
		public static bool IsTrialOver()
		{
			bool functionReturnValue = false;
			return functionReturnValue;
		}
		
		/// <summary>
		/// Produces year-month-day with the month and day padded to two digits, so month 3 and day
		/// 5 give "-03-05". The year is not padded.
		/// </summary>
		public static string fncISODate(DateTime dteDate)
		{
			string strTmp = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.DateAndTime.Year(dteDate));
			strTmp = strTmp + "-" + fncTwoDigits(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.DateAndTime.DatePart(Microsoft.VisualBasic.DateInterval.Month, dteDate, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1)));
			string functionReturnValue = strTmp + "-" + fncTwoDigits(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.DateAndTime.DatePart(Microsoft.VisualBasic.DateInterval.Day, dteDate, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1)));
			return functionReturnValue;
		}
		
		/// <summary>
		/// Pads only a single character. An empty string, or anything longer, is returned
		/// unchanged.
		/// </summary>
		public static string fncTwoDigits(string strNumber)
		{
			string functionReturnValue = "";
			if (Strings.Len(strNumber) == 1)
			{
				functionReturnValue = "0" + strNumber;
			}
			else
			{
				functionReturnValue = strNumber;
			}
			return functionReturnValue;
		}
		
		/// <summary>
		/// Derived from the installation folder's creation date, so it is the same for every user
		/// of one installation.
		/// </summary>
		public static string fncGetUniqueString()
		{
			return fncISODate(GetInstallationFolderCreationDate());
		}
		
		/// <summary>
		/// The license state is static and shared by the whole process.
		/// </summary>
		public static bool blnRegistered = false;
		public static string strLicensedKey;
		public static string strRegisteredEmail;
		public static string strDateActivated;
		public static bool IsEnterpriseLicense = false;
		public static bool IsLimitedTeamLicense = false;
		
		public static bool IsEnterpriseSetup = false;
		/// <summary>
		/// 9999 days is roughly 27 years.
		/// </summary>
		public const int intTotalTrialDays = 9999;
		public static bool blnEval = false;
		public static int intRemainingdays = 0;
	}
}
