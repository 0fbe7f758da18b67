using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using LorsaRix.PdfProtectHelper;

namespace LorsaRix.PdfProtect
{
    /// <summary>
    /// The main window's layout and the last folder files were added from, kept per user between
    /// runs. A width or size of 0 means nothing was saved yet.
    /// </summary>
    public class cUISettings
    {
        private const string SECTION = "UI";

        public string strPdfFolder = "";
        public int Col_File = 0;
        public int Col_Type = 0;
        public int Col_Created = 0;
        public int Col_Modified = 0;
        public int Col_Size = 0;
        public int Col_Folder = 0;
        public int Form_Width = 0;
        public int Form_Height = 0;
        public int WindowState = 0;
        public string SortingColumnName = "";
        public string SortingColumnOrder = "";

        public void ReadUICommon()
        {
            strPdfFolder = Interaction.GetSetting(mGlobal.APP_TITLE, SECTION, "PSTFolder", "");
            Col_File = ReadInteger("Col_File");
            Col_Type = ReadInteger("Col_Type");
            Col_Created = ReadInteger("Col_Created");
            Col_Modified = ReadInteger("Col_Modified");
            Col_Size = ReadInteger("Col_Size");
            Col_Folder = ReadInteger("Col_Folder");
            Form_Width = ReadInteger("Form_Width");
            Form_Height = ReadInteger("Form_Height");
            WindowState = ReadInteger("WindowState");
            SortingColumnName = Interaction.GetSetting(mGlobal.APP_TITLE, SECTION, "SortingColumnName", "");
            SortingColumnOrder = Interaction.GetSetting(mGlobal.APP_TITLE, SECTION, "SortingColumnOrder", "");
        }

        public void SaveUICommon()
        {
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "PSTFolder", strPdfFolder);
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "Col_File", Conversions.ToString(Col_File));
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "Col_Type", Conversions.ToString(Col_Type));
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "Col_Created", Conversions.ToString(Col_Created));
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "Col_Modified", Conversions.ToString(Col_Modified));
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "Col_Size", Conversions.ToString(Col_Size));
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "Col_Folder", Conversions.ToString(Col_Folder));
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "Form_Width", Conversions.ToString(Form_Width));
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "Form_Height", Conversions.ToString(Form_Height));
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "WindowState", Conversions.ToString(WindowState));
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "SortingColumnName", SortingColumnName);
            Interaction.SaveSetting(mGlobal.APP_TITLE, SECTION, "SortingColumnOrder", SortingColumnOrder);
        }

        private static int ReadInteger(string strKey)
        {
            return Conversions.ToInteger(Interaction.GetSetting(mGlobal.APP_TITLE, SECTION, strKey, "0"));
        }
    }
}
