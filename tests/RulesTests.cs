using System;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using LorsaRix.PdfProtectHelper;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Xunit;

namespace LorsaRix.PdfProtect.Tests
{
    /// <summary>The rules under the jobs: paths, the list's order, and the PDF steps' branches.</summary>
    public class RulesTests
    {
        [Fact]
        public void PathsAreReadWithEitherSeparator()
        {
            Assert.Equal("a.pdf", mFileHandling.fncGetFileName(@"C:\Docs\a.pdf"));
            Assert.Equal("b.PDF", mFileHandling.fncGetFileName("/x/y/b.PDF"));
            Assert.Equal(@"C:\Docs", mFileHandling.fncGetFolderPath(@"C:\Docs\a.pdf"));
            Assert.Equal("/x", mFileHandling.fncGetFolderPath("/x/a.pdf"));
            Assert.Equal("/", mFileHandling.fncGetFolderPath("/a.pdf"));
            Assert.Equal("a.b", mFileHandling.GetFileNameWithoutExtension(@"/x/a.b.pdf"));
            Assert.Equal("", mFileHandling.GetExtensionNameFromFileName("/x.y/file"));
            Assert.Equal("pdf", mFileHandling.GetExtensionNameWithoutDotFromFileName("/x/A.pdf"));
            Assert.True(mFileHandling.IsPdfFile("/x/A.PDF"));
            Assert.False(mFileHandling.IsPdfFile("/x/a.pdf.tmp"));
            Assert.Equal(@"C:\Docs", mFileHandling.fncClearEndSlash(@"C:\Docs\"));
            Assert.Equal("vendor.example", mFileHandling.TrimServerDisplayName("https://Vendor.example/"));
            Assert.Equal("PDF File", mFileTypeInfo.GetFileTypeInfo("/x/a.pdf"));
            Assert.Equal("File", mFileTypeInfo.GetFileTypeInfo("/x/README"));
        }

        [Fact]
        public void ProgressTextShortensLongNamesAndDecodesEscapes()
        {
            Assert.Equal("a very long file name that ...", mFileHandling.GetFileName30characters("a very long file name that is cut.pdf"));
            Assert.Equal("exactly thirty characters.pdf!", mFileHandling.GetFileName30characters("exactly thirty characters.pdf!"));
            Assert.Equal("Q&A: 50%.pdf", mFileHandling.DecodeWindowFileName("Q&A%3A 50%25.pdf"));
        }

        [Fact]
        public void NullBecomesTheEmptyValueOfItsType()
        {
            Assert.Equal("", mFunctions.fNZ(null, VariantType.Char));
            Assert.Equal(0, mFunctions.fNZ(DBNull.Value, VariantType.Integer));
            Assert.Equal("kept", mFunctions.fNZ("kept", VariantType.Char));
        }

        private static int Compare(string x, string y, SortOrder order = SortOrder.Ascending)
        {
            mListViewFunctions.ListViewComparer comparer = new mListViewFunctions.ListViewComparer(1, order);
            return Math.Sign(comparer.Compare(new ListViewItem(new[] { "", x }), new ListViewItem(new[] { "", y })));
        }

        [Fact]
        public void TheListSortsDatesAndSizesByWhatTheySayAndTextWithoutCase()
        {
            Assert.Equal(-1, Compare(mFileHandling.GetFileSizeFromBytes(900), mFileHandling.GetFileSizeFromBytes(1536)));
            Assert.Equal(-1, Compare(mFileHandling.GetFileSizeFromBytes(1536), mFileHandling.GetFileSizeFromBytes(1048576)));
            Assert.Equal(-1, Compare(Conversions.ToString(new DateTime(2026, 2, 1, 9, 0, 0)), Conversions.ToString(new DateTime(2026, 11, 1, 8, 0, 0))));
            Assert.Equal(-1, Compare("apple.pdf", "Banana.pdf"));
            Assert.Equal(1, Compare("apple.pdf", "Banana.pdf", SortOrder.Descending));
        }

        [Fact]
        public void PdfStepsLeaveAloneWhatTheyCannotOrNeedNotWrite()
        {
            string folder = Ui.NewFolder();
            string broken = Path.Combine(folder, "broken.pdf");
            File.WriteAllText(broken, "not a PDF");
            string final = "unset";
            bool processed = false, renamedMissing = true, wroteWithoutPasswords = true;
            string plain = ReprocessTests.MakePdf(folder, "plain.pdf");
            Ui.Run(() =>
            {
                mGlobal.objGlobalSettings = new cSettings();
                processed = mMain.ProcessSecurityAction(broken, broken + ".tmp", ref final);
                renamedMissing = mPdfMerger.RenameOutputTmpToPdf(plain + ".tmp") != "";
                wroteWithoutPasswords = mMain.ApplyPassword(plain, plain + ".tmp", new mSecurityWatermark.sPDFSecurity { blnOpenPassword = true, strOpenPassword = "", blnAllowCopy = true });
            });
            Assert.True(processed);
            Assert.Equal("unset", final);
            Assert.Equal("not a PDF", File.ReadAllText(broken));
            Assert.False(renamedMissing);
            Assert.False(wroteWithoutPasswords);
            Assert.False(File.Exists(plain + ".tmp"));
        }

        [Fact]
        public void AnOpenPasswordAloneAllowsEveryAction()
        {
            string plain = ReprocessTests.MakePdf(Ui.NewFolder(), "open-only.pdf");
            Ui.Run(() => mMain.ApplyPassword(plain, plain + ".tmp", new mSecurityWatermark.sPDFSecurity { blnOpenPassword = true, strOpenPassword = "o" }));
            PdfReader reader = new PdfReader(plain + ".tmp", System.Text.Encoding.UTF8.GetBytes("o"));
            int all = PdfWriter.ALLOW_PRINTING | PdfWriter.ALLOW_MODIFY_CONTENTS | PdfWriter.ALLOW_COPY | PdfWriter.ALLOW_MODIFY_ANNOTATIONS | PdfWriter.ALLOW_FILL_IN | PdfWriter.ALLOW_SCREENREADERS | PdfWriter.ALLOW_ASSEMBLY;
            Assert.Equal(all, reader.Permissions & all);
            reader.Close();
        }
    }
}
