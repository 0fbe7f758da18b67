using System;
using System.Drawing;
using System.Windows.Forms;
using LorsaRix.Licensing;
using LorsaRix.PdfProtectHelper;
using Microsoft.VisualBasic;
using Xunit;

namespace LorsaRix.PdfProtect.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheTrialNagThenTheFreeEditionMainWindow()
        {
            string nag = null, title = null, status = null;
            int columns = 0;
            Ui.Run(mMain.Main,
                Ui.When<frmNag>(n => { nag = n.lblDaysLeft.Text; n.cmdContinue.PerformClick(); }),
                Ui.When<fMain>(f => { title = f.Text; columns = f.lvFiles.Columns.Count; status = f.lblFilesInQueue.Text; f.Close(); }));
            Assert.Contains("14 days left", nag);
            Assert.Equal("LorsaRix PDF Protect (" + mFunctions.fncAppVersion() + ") FREE EDITION", title);
            Assert.Equal(6, columns);
            Assert.Equal("Files in Queue List : None", status);
        }

        [Fact]
        public void AfterTheTrialTheProgramEndsAfterTheNag()
        {
            string productCode = "PdfProtect-V" + typeof(fMain).Assembly.GetName().Version.Major;
            string firstRun = null;
            Ui.Run(() =>
            {
                new LicensingLibrary(productCode, "", "", "", "") { TrialDays = 14 }.CheckLicense();
                firstRun = Interaction.GetSetting("LorsaRix Licensing", productCode, "FirstRun", "");
                Interaction.SaveSetting("LorsaRix Licensing", productCode, "FirstRun", DateTime.Today.AddDays(-15).ToString("yyyy-MM-dd"));
            });
            try
            {
                string nag = null;
                Ui.Run(mMain.Main, Ui.When<frmNag>(n => { nag = n.lblDaysLeft.Text; n.cmdContinue.PerformClick(); }));
                Assert.Contains("has ended", nag);
            }
            finally
            {
                Interaction.SaveSetting("LorsaRix Licensing", productCode, "FirstRun", firstRun);
            }
        }

        [Fact]
        public void ColumnWidthAndWindowSizeComeBackAfterARestart()
        {
            Ui.StartProgram(f => { f.lvFiles.Columns["Col_Folder"].Width = 321; f.Size = new Size(911, 622); });
            int width = 0;
            Size size = Size.Empty;
            Ui.StartProgram(f => { width = f.lvFiles.Columns["Col_Folder"].Width; size = f.Size; });
            Assert.Equal(321, width);
            Assert.Equal(new Size(911, 622), size);
        }

        [Fact]
        public void AnErrorInAHandlerIsReportedAndTheProgramGoesOn()
        {
            string report = null;
            bool stillOpen = false;
            Ui.StartProgram(f => { Ui.Call(f, "AddFolder", "/no/such/folder"); stillOpen = f.Visible; },
                Ui.When<frmErrorReport>(r => { report = r.txtError.Text; r.cmdClose.PerformClick(); }));
            Assert.Contains("frmShellOptions.AddFolder", report);
            Assert.True(stillOpen);
        }

        [Fact]
        public void LicenseInformationRefusesAMadeUpKey()
        {
            string result = null;
            Ui.StartProgram(f => f.LicenseInformationToolStripMenuItem.PerformClick(),
                Ui.When<frmRegistration>(r =>
                {
                    r.txtEmail.Text = "user@example.com";
                    r.txtKey.Text = "MADE-UP-KEY";
                    r.cmdRegister.PerformClick();
                    result = r.lblResult.Text;
                    r.Close();
                }));
            Assert.Contains("invalid", result);
        }

        [Fact]
        public void AboutShowsTheProductAndTheTrialState()
        {
            string info = null;
            Ui.StartProgram(f => f.AboutToolStripMenuItem.PerformClick(),
                Ui.When<LorsaRix.Common.Gui.frmAbout>(a => { info = a.lblInfo.Text; a.Close(); }));
            Assert.Contains("lorsaRix PdfProtect 1.0", info);
            Assert.Contains("support@vendor.example", info);
            Assert.Contains("14 days left", info);
        }
    }
}
