using System;
using System.IO;

namespace LorsaRix.PdfProtectHelper
{
	public static class mSecurityWatermark
	{
		/// <summary>
		/// A security profile: the two passwords, each with its on/off flag, and the actions a
		/// reader of the protected file is allowed.
		/// </summary>
		public struct sPDFSecurity
		{
			public bool blnOpenPassword;
			public string strOpenPassword;
			public bool blnPermissionsPassword;
			public string strPermissionsPassword;
			public bool blnAllowPrinting;
			public bool blnAllowChanges;
			public bool blnAllowCopy;
			public bool blnAllowAnnotation;
			public bool blnAllowAssembly;
			public bool blnAllowFormFilling;
			public bool blnAllowAccessibility;
		}

		/// <summary>
		/// The current user's folder of security profiles, made when it is missing.
		/// </summary>
		public static string GetTemplatesFolder()
		{
			string strFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LorsaRix", mGlobal.TOOLBARNAME, "Templates");
			Directory.CreateDirectory(strFolder);
			return strFolder;
		}
	}
}
