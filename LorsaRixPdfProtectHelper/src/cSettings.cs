using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace LorsaRix.PdfProtectHelper
{
	/// <summary>
	/// The program's options, kept per user between runs under the application's name.
	/// </summary>
	public class cSettings
	{
		private const string SECTION = "Settings";

		public string strLicenseXML = "";
		public string DefaultTemplateSecurity1 = "";
		public int intIncludeSubFolders = 0;
		public int intOutputChoice = 0;
		public string FolderDestinationFolder = "";
		public int intIgnorePassword = 0;
		public int intPDFGrayscale = 0;

		public void ReadSettings()
		{
			strLicenseXML = Interaction.GetSetting(mGlobal.APP_TITLE, SECTION, "LicenseXML", "");
			DefaultTemplateSecurity1 = Interaction.GetSetting(mGlobal.APP_TITLE, SECTION, "DefaultTemplateSecurity1", "");
			intIncludeSubFolders = Conversions.ToInteger(Interaction.GetSetting(mGlobal.APP_TITLE, SECTION, "IncludeSubFolders", "0"));
			intOutputChoice = Conversions.ToInteger(Interaction.GetSetting(mGlobal.APP_TITLE, SECTION, "OutputChoice", "0"));
			FolderDestinationFolder = Interaction.GetSetting(mGlobal.APP_TITLE, SECTION, "FolderDestinationFolder", "");
			intIgnorePassword = Conversions.ToInteger(Interaction.GetSetting(mGlobal.APP_TITLE, SECTION, "IgnorePassword", "0"));
			intPDFGrayscale = Conversions.ToInteger(Interaction.GetSetting(mGlobal.APP_TITLE, SECTION, "PDFGrayscale", "0"));
		}

		public void WriteSettings()
		{
			Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "LicenseXML", strLicenseXML);
			Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "DefaultTemplateSecurity1", DefaultTemplateSecurity1);
			Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "IncludeSubFolders", Conversions.ToString(intIncludeSubFolders));
			Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "OutputChoice", Conversions.ToString(intOutputChoice));
			Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "FolderDestinationFolder", FolderDestinationFolder);
			Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "IgnorePassword", Conversions.ToString(intIgnorePassword));
			Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "PDFGrayscale", Conversions.ToString(intPDFGrayscale));
		}
	}
}
