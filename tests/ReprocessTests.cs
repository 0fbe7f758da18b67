using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorsaRix.PdfProtectHelper;
using Xunit;

namespace LorsaRix.PdfProtect.Tests
{
    public class ReprocessTests
    {
        /// <summary>A one-page PDF with a red box and text; optionally already protected.</summary>
        public static string MakePdf(string folder, string name, string openPassword = null, string permissionsPassword = null)
        {
            string path = Path.Combine(folder, name);
            using (FileStream output = new FileStream(path, FileMode.Create))
            {
                Document document = new Document(PageSize.A6);
                PdfWriter writer = PdfWriter.GetInstance(document, output);
                if (permissionsPassword != null)
                {
                    writer.SetEncryption(PdfWriter.ENCRYPTION_AES_128, openPassword, permissionsPassword, PdfWriter.ALLOW_PRINTING);
                }
                document.Open();
                PdfContentByte content = writer.DirectContent;
                content.SetColorFill(BaseColor.Red);
                content.Rectangle(20, 20, 200, 300);
                content.Fill();
                document.Add(new Paragraph("Coloured page"));
                document.Close();
            }
            return path;
        }

        internal static void SaveProfile(string name, mSecurityWatermark.sPDFSecurity profile)
        {
            mTemplatesSecurity.SaveTemplateSecurity(Path.Combine(mSecurityWatermark.GetTemplatesFolder(), name + ".sprofile"), profile);
        }

        private static readonly mSecurityWatermark.sPDFSecurity PrintOnly = new mSecurityWatermark.sPDFSecurity
        {
            blnOpenPassword = true, strOpenPassword = "open1",
            blnPermissionsPassword = true, strPermissionsPassword = "owner1",
            blnAllowPrinting = true,
        };

        /// <summary>Lists the files, saves the profile, and reprocesses them with these options.</summary>
        private static void Reprocess(string[] files, mSecurityWatermark.sPDFSecurity profile, Action<fSaveFilesAsPdf> options, Action<fMain> after = null, params Ui.Step[] more)
        {
            Ui.StartProgram(f =>
            {
                SaveProfile("Test profile", profile);
                Ui.Call(f, "ListFilesInLV", new object[] { files });
                // The user's window manager gives the main window the focus.
                Ui.Xdotool("windowfocus --sync " + f.Handle).WaitForExit();
                f.cmdReprocessPdfs.PerformClick();
                after?.Invoke(f);
            }, new[] { Ui.When<fSaveFilesAsPdf>(d =>
            {
                d.optOriginalFile.Checked = true;
                d.chkIgnorePassword.Checked = false;
                d.chkPDFGrayscale.Checked = false;
                d.lbTemplatesSecurity.SelectedItem = "Test profile";
                options(d);
                d.cmdConvert.PerformClick();
            }) }.Concat(more).ToArray());
        }

        private static PdfReader Open(string path, string password = "")
        {
            return new PdfReader(path, Encoding.UTF8.GetBytes(password));
        }

        private static Bitmap Render(string path, string password)
        {
            string prefix = Path.Combine(Path.GetDirectoryName(path), Guid.NewGuid().ToString("N"));
            Process render = Process.Start(new ProcessStartInfo("pdftoppm", "-r 20 -png -singlefile -upw " + password + " \"" + path + "\" " + prefix) { UseShellExecute = false });
            render.WaitForExit();
            return new Bitmap(prefix + ".png");
        }

        private static bool HasColour(Bitmap page)
        {
            for (int x = 0; x < page.Width; x++)
                for (int y = 0; y < page.Height; y++)
                {
                    Color c = page.GetPixel(x, y);
                    if (Math.Max(Math.Abs(c.R - c.G), Math.Max(Math.Abs(c.G - c.B), Math.Abs(c.R - c.B))) > 8) return true;
                }
            return false;
        }

        [Fact]
        public void OpenAndPermissionsPasswordsWithPrintingOnlyProtectEachCheckedFile()
        {
            string folder = Ui.NewFolder();
            string[] files = { MakePdf(folder, "a.pdf"), MakePdf(folder, "b.pdf") };
            string progress = null;
            Reprocess(files, PrintOnly, d => { }, f => progress = mMain.frmProgress.lblStatus.Text);
            foreach (string file in files)
            {
                Assert.Throws<BadPasswordException>(() => Open(file));
                PdfReader reader = Open(file, "open1");
                Assert.True((reader.Permissions & PdfWriter.ALLOW_PRINTING) == PdfWriter.ALLOW_PRINTING);
                Assert.Equal(0, reader.Permissions & (PdfWriter.ALLOW_COPY | PdfWriter.ALLOW_MODIFY_CONTENTS));
                reader.Close();
                Assert.True(HasColour(Render(file, "open1")));
            }
            Assert.Matches(@"^2 of 2 \([ab]\.pdf\)$", progress);
            Assert.False(File.Exists(files[0] + ".tmp"));
        }

        [Fact]
        public void OnlyAPermissionsPasswordOpensFreelyAndAllowsTheChosenActionsAlone()
        {
            string file = MakePdf(Ui.NewFolder(), "c.pdf");
            mSecurityWatermark.sPDFSecurity copyOnly = new mSecurityWatermark.sPDFSecurity { blnPermissionsPassword = true, strPermissionsPassword = "owner2", blnAllowCopy = true };
            Reprocess(new[] { file }, copyOnly, d => { });
            PdfReader reader = Open(file);
            Assert.True(reader.IsEncrypted());
            Assert.Equal(PdfWriter.ALLOW_COPY, reader.Permissions & (PdfWriter.ALLOW_COPY | PdfWriter.ALLOW_PRINTING | PdfWriter.ALLOW_MODIFY_CONTENTS | PdfWriter.ALLOW_FILL_IN));
            reader.Close();
        }

        [Fact]
        public void BackupChoiceKeepsTheOriginalBesideTheProtectedFile()
        {
            string folder = Ui.NewFolder();
            string file = MakePdf(folder, "d.pdf");
            byte[] original = File.ReadAllBytes(file);
            Reprocess(new[] { file }, PrintOnly, d => d.optBackUpFile.Checked = true);
            Assert.Equal(original, File.ReadAllBytes(Path.Combine(folder, "d-backup.pdf")));
            Assert.Throws<BadPasswordException>(() => Open(file));
        }

        [Fact]
        public void FolderChoiceWritesIntoTheFolderAndLeavesTheOriginal()
        {
            string file = MakePdf(Ui.NewFolder(), "e.pdf");
            byte[] original = File.ReadAllBytes(file);
            string target = Ui.NewFolder();
            Reprocess(new[] { file }, PrintOnly, d => { d.optCustomFolder.Checked = true; d.tbDestinationFolder.Text = target; });
            Assert.Equal(original, File.ReadAllBytes(file));
            Assert.Throws<BadPasswordException>(() => Open(Path.Combine(target, "e.pdf")));
            Assert.Equal(new[] { "e.pdf" }, Directory.GetFiles(target).Select(Path.GetFileName));
        }

        [Fact]
        public void AMissingOrEmptyCustomFolderIsRefusedWithAWarning()
        {
            string file = MakePdf(Ui.NewFolder(), "f.pdf");
            string empty = null, missing = null;
            bool stillOpen = false;
            Ui.StartProgram(f =>
            {
                SaveProfile("Test profile", PrintOnly);
                Ui.Call(f, "ListFilesInLV", new object[] { new[] { file } });
                f.cmdReprocessPdfs.PerformClick();
            }, Ui.When<fSaveFilesAsPdf>(d =>
            {
                d.lbTemplatesSecurity.SelectedItem = "Test profile";
                d.optCustomFolder.Checked = true;
                d.tbDestinationFolder.Text = "";
                d.cmdConvert.PerformClick();
                empty = d.lblWarning.Text;
                d.tbDestinationFolder.Text = "/no/such/folder";
                d.cmdConvert.PerformClick();
                missing = d.lblWarning.Text;
                stillOpen = d.Visible;
                d.cmdCancel.PerformClick();
            }));
            Assert.Contains("Please choose a destination folder", empty);
            Assert.Contains("is not valid", missing);
            Assert.True(stillOpen);
        }

        [Fact]
        public void GrayscaleOutputRendersWithoutColourAndKeepsItsPasswords()
        {
            string file = MakePdf(Ui.NewFolder(), "g.pdf");
            Reprocess(new[] { file }, PrintOnly, d => d.chkPDFGrayscale.Checked = true);
            Assert.Throws<BadPasswordException>(() => Open(file));
            PdfReader reader = Open(file, "open1");
            Assert.Equal(0, reader.Permissions & PdfWriter.ALLOW_COPY);
            reader.Close();
            Assert.False(HasColour(Render(file, "open1")));
        }

        [Fact]
        public void ProtectedFilesAreLeftAsTheyAreOrGetTheNewProtectionAsChosen()
        {
            string folder = Ui.NewFolder();
            string locked = MakePdf(folder, "locked.pdf", "secret", "secret-owner");
            string permissionsOnly = MakePdf(folder, "permissions.pdf", "", "other-owner");
            byte[] lockedBytes = File.ReadAllBytes(locked), permissionsBytes = File.ReadAllBytes(permissionsOnly);
            Reprocess(new[] { locked, permissionsOnly }, PrintOnly, d => d.chkIgnorePassword.Checked = true);
            Assert.Equal(lockedBytes, File.ReadAllBytes(locked));
            Assert.Equal(permissionsBytes, File.ReadAllBytes(permissionsOnly));
            Reprocess(new[] { locked, permissionsOnly }, PrintOnly, d => d.chkIgnorePassword.Checked = false);
            Assert.Equal(lockedBytes, File.ReadAllBytes(locked));
            Assert.Throws<BadPasswordException>(() => Open(permissionsOnly));
            Open(permissionsOnly, "open1").Close();
        }

        [Fact]
        public void CancelStopsAfterTheFileInProgress()
        {
            string folder = Ui.NewFolder();
            string[] files = Enumerable.Range(1, 40).Select(i => MakePdf(folder, "many" + i + ".pdf")).ToArray();
            bool closed = false;
            Reprocess(files, PrintOnly, d => { }, f => closed = !mMain.frmProgress.Visible,
                Ui.When<fProgress>(p => p.cmdCancel.PerformClick()));
            int protectedFiles = files.Count(file => Open(file, "open1").IsEncrypted());
            Assert.InRange(protectedFiles, 0, files.Length - 1);
            Assert.Empty(Directory.GetFiles(folder, "*.tmp"));
            Assert.True(closed);
        }
    }
}
