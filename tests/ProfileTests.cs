using System.IO;
using System.Linq;
using System.Windows.Forms;
using LorsaRix.PdfProtectHelper;
using Xunit;

namespace LorsaRix.PdfProtect.Tests
{
    public class ProfileTests
    {
        private static string ProfileFile(string name)
        {
            return Path.Combine(mSecurityWatermark.GetTemplatesFolder(), name + ".sprofile");
        }

        private static string[] Listed(fSaveFilesAsPdf d)
        {
            return d.lbTemplatesSecurity.Items.Cast<string>().ToArray();
        }

        /// <summary>Opens "Reprocess PDFs..." with one checked file and works in the dialog.</summary>
        private static void InOptionsDialog(System.Action<fSaveFilesAsPdf> act, params Ui.Step[] more)
        {
            string file = ReprocessTests.MakePdf(Ui.NewFolder(), "profile.pdf");
            Ui.StartProgram(f =>
            {
                Ui.Call(f, "ListFilesInLV", new object[] { new[] { file } });
                f.cmdReprocessPdfs.PerformClick();
            }, new[] { Ui.When<fSaveFilesAsPdf>(d => { act(d); if (d.Visible) d.cmdCancel.PerformClick(); }) }.Concat(more).ToArray());
        }

        private static Ui.Step NameBox(string name)
        {
            return Ui.WhenTitled("New Profile", box =>
            {
                Ui.Find<TextBox>(box).Text = name;
                Ui.Find<Button>(box, b => b.Text == (name == "" ? "Cancel" : "OK")).PerformClick();
            });
        }

        [Fact]
        public void NewEditAndDeleteAProfile()
        {
            string[] afterNew = null, afterDelete = null;
            bool startsOff = false, editShowsSaved = false, fileGone = false;
            mSecurityWatermark.sPDFSecurity edited = default;
            InOptionsDialog(d =>
            {
                d.cbNewSecurity.PerformClick();
                afterNew = Listed(d);
                d.lbTemplatesSecurity.SelectedItem = "Office";
                d.cbEditSecurity.PerformClick();
                edited = mTemplatesSecurity.LoadTemplateSecurity(ProfileFile("Office"));
                d.cbRemoveSecurity.PerformClick();
                afterDelete = Listed(d);
                fileGone = !File.Exists(ProfileFile("Office"));
            },
                NameBox("Office"),
                Ui.When<frmSecurity>(s =>
                {
                    startsOff = !s.chkOpenPassword.Checked && !s.chkPermissionsPassword.Checked && !s.chkAllowPrinting.Checked;
                    s.chkOpenPassword.Checked = true;
                    s.txtOpenPassword.Text = "pw";
                    s.chkAllowPrinting.Checked = true;
                    s.cmdOK.PerformClick();
                }),
                Ui.When<frmSecurity>(s =>
                {
                    editShowsSaved = s.chkOpenPassword.Checked && s.txtOpenPassword.Text == "pw" && s.chkAllowPrinting.Checked;
                    s.chkAllowCopy.Checked = true;
                    s.cmdOK.PerformClick();
                }));
            Assert.True(startsOff);
            Assert.Contains("Office", afterNew);
            Assert.True(editShowsSaved);
            Assert.True(edited.blnOpenPassword && edited.strOpenPassword == "pw" && edited.blnAllowPrinting && edited.blnAllowCopy);
            Assert.DoesNotContain("Office", afterDelete);
            Assert.True(fileGone);
        }

        [Fact]
        public void CancelOrABlankNameSavesNothing()
        {
            string[] listed = null;
            InOptionsDialog(d =>
            {
                d.cbNewSecurity.PerformClick();
                d.cbNewSecurity.PerformClick();
                listed = Listed(d);
            },
                NameBox("Cancelled"),
                Ui.When<frmSecurity>(s => { s.chkOpenPassword.Checked = true; s.cmdCancel.PerformClick(); }),
                NameBox(""));
            Assert.DoesNotContain("Cancelled", listed);
            Assert.False(File.Exists(ProfileFile("Cancelled")));
            Assert.False(File.Exists(ProfileFile("")));
        }

        [Fact]
        public void ReprocessNeedsAProfileAndAChosenOne()
        {
            string file = ReprocessTests.MakePdf(Ui.NewFolder(), "profile.pdf");
            string none = null, notChosen = null;
            bool stillOpen = false;
            Ui.StartProgram(f =>
            {
                // A user who has no profile yet, and so never chose one.
                foreach (string profile in Directory.GetFiles(mSecurityWatermark.GetTemplatesFolder())) File.Delete(profile);
                mGlobal.objGlobalSettings.DefaultTemplateSecurity1 = "";
                Ui.Call(f, "ListFilesInLV", new object[] { new[] { file } });
                f.cmdReprocessPdfs.PerformClick();
            },
                Ui.When<fSaveFilesAsPdf>(d =>
                {
                    d.cmdConvert.PerformClick();
                    none = d.lblWarning.Text;
                    d.cbNewSecurity.PerformClick();
                    d.cmdConvert.PerformClick();
                    notChosen = d.lblWarning.Text;
                    stillOpen = d.Visible;
                    d.cmdCancel.PerformClick();
                }),
                NameBox("Unchosen"),
                Ui.When<frmSecurity>(s => s.cmdOK.PerformClick()));
            Assert.StartsWith("You need to define at least one security profile", none);
            Assert.StartsWith("You need to choose a security profile", notChosen);
            Assert.True(stillOpen);
        }

        [Fact]
        public void TheDialogOpensWithItsOptionsAsLastSaved()
        {
            string target = Ui.NewFolder();
            bool restored = false;
            InOptionsDialog(d =>
            {
                ReprocessTests.SaveProfile("Kept", new mSecurityWatermark.sPDFSecurity { blnOpenPassword = true, strOpenPassword = "k" });
                Ui.Call(d, "LoadTemplatesToComboBox", false);
                d.lbTemplatesSecurity.SelectedItem = "Kept";
                d.optCustomFolder.Checked = true;
                d.tbDestinationFolder.Text = target;
                d.chkIgnorePassword.Checked = true;
                d.chkPDFGrayscale.Checked = true;
                d.cmdConvert.PerformClick();
            });
            InOptionsDialog(d => restored = d.optCustomFolder.Checked && d.tbDestinationFolder.Text == target
                && d.chkIgnorePassword.Checked && d.chkPDFGrayscale.Checked && d.lbTemplatesSecurity.Text == "Kept");
            Assert.True(restored);
        }
    }
}
