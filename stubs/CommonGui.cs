// STAND-IN for the maker's shared GUI library (LorsaRix.Common.Gui), which no registry serves:
// the exception dialog, the About box, and the Windows shell's icon for a file type (here one
// plain icon for every type).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaRix.Common.Gui
{
    public static class GuiException
    {
        public static string ProgramName = "";

        public static void HandleException(Exception ex)
        {
            MessageBox.Show(ex.Message, ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public enum ShellIconSize
    {
        SmallIcon
    }

    public static class FileAssociatedIcon
    {
        public static Icon GetIconForExtension(string extension, ShellIconSize size)
        {
            return SystemIcons.WinLogo;
        }
    }

    public class frmAbout : Form
    {
        public frmAbout(string productName, string caption, string companyName, string webSite, string infoEmail, string supportEmail, string additionalInfo)
        {
            Text = "About " + productName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 190);
            lblInfo = new Label { Location = new Point(12, 12), Size = new Size(356, 130) };
            lblInfo.Text = string.Join("\r\n", caption, "\u00a9 " + companyName, webSite, "Information: " + infoEmail, "Support: " + supportEmail, "", additionalInfo);
            Button cmdOK = new Button { Text = "OK", Location = new Point(268, 150), Size = new Size(100, 28), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { lblInfo, cmdOK });
            AcceptButton = cmdOK;
        }

        public Label lblInfo;
    }
}
