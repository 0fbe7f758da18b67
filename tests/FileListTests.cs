using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LorsaRix.PdfProtectHelper;
using Xunit;

namespace LorsaRix.PdfProtect.Tests
{
    public class FileListTests
    {
        private static string MakeFile(string folder, string name, int bytes)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, new byte[bytes]);
            return path;
        }

        private static string[] Names(fMain f)
        {
            return f.lvFiles.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text).ToArray();
        }

        [Fact]
        public void AddFilesListsTheChosenPdfsOnceWithTheirDetailsAndRemembersTheFolder()
        {
            string folder = Ui.NewFolder();
            MakeFile(folder, "a.pdf", 1536);
            MakeFile(folder, "b.pdf", 10);
            string filter = null, remembered = null;
            string[][] rows = null;
            string status = null;
            Ui.StartProgram(f =>
            {
                f.cmdAddFiles.PerformClick();
                f.cmdAddFiles.PerformClick();
                rows = f.lvFiles.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
                status = f.lblFilesInQueue.Text;
                filter = f.OpenFileDialog1.Filter;
                remembered = mMain.objUISettings.strPdfFolder;
            },
                Ui.WhenTitled("Open", d => ChooseFiles(d, folder, "a.pdf", "b.pdf")),
                Ui.WhenTitled("Open", d => ChooseFiles(d, folder, "a.pdf")));
            Assert.Equal(" Adobe Portable (*.pdf)|*.pdf", filter);
            Assert.Equal(new[] { "a.pdf", "1.50 KB", "PDF File" }, rows[0].Take(3));
            Assert.Equal(folder, rows[0][5]);
            Assert.Equal(2, rows.Length);
            Assert.Equal("Files in Queue List : 2", status);
            Assert.Equal(folder, remembered);
        }

        private static void ChooseFiles(Form dialog, string folder, params string[] names)
        {
            ComboBox fileName = Ui.Find<ComboBox>(dialog, c => c.Name == "fileNameComboBox" || c.DropDownStyle == ComboBoxStyle.DropDown);
            fileName.Text = folder;
            Ui.Find<Button>(dialog, b => b.Text == "Open").PerformClick();
            fileName.Text = string.Join(" ", names.Select(n => "\"" + n + "\""));
            Ui.Find<Button>(dialog, b => b.Text == "Open").PerformClick();
        }

        [Fact]
        public void AddFolderTakesItsPdfsAndItsSubfoldersOnlyWhenSet()
        {
            string folder = Ui.NewFolder();
            MakeFile(folder, "top.pdf", 5);
            MakeFile(folder, "notes.txt", 5);
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            MakeFile(Path.Combine(folder, "sub"), "inner.PDF", 5);
            string[] without = null, with = null;
            Ui.StartProgram(f =>
            {
                mGlobal.objGlobalSettings.intIncludeSubFolders = 0;
                Ui.Call(f, "AddFolder", folder);
                without = Names(f);
                mGlobal.objGlobalSettings.intIncludeSubFolders = 1;
                Ui.Call(f, "AddFolder", folder);
                with = Names(f);
            });
            Assert.Equal(new[] { "top.pdf" }, without);
            Assert.Equal(new[] { "inner.PDF", "top.pdf" }, with.OrderBy(n => n));
        }

        [Fact]
        public void DroppingFilesAndAFolderAddsTheirPdfs()
        {
            string folder = Ui.NewFolder();
            MakeFile(folder, "one.pdf", 5);
            MakeFile(folder, "skip.doc", 5);
            string other = Ui.NewFolder();
            string two = MakeFile(other, "two.pdf", 5);
            string[] names = null;
            Ui.StartProgram(f =>
            {
                DataObject drop = new DataObject(DataFormats.FileDrop, new[] { folder, two });
                Ui.Call(f, "lvFiles_DragDrop", f.lvFiles, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                names = Names(f);
            });
            Assert.Equal(new[] { "one.pdf", "two.pdf" }, names.OrderBy(n => n));
        }

        [Fact]
        public void DraggingAListedFileOntoAnotherMovesItBeforeIt()
        {
            string folder = Ui.NewFolder();
            string[] files = new[] { "a.pdf", "b.pdf", "c.pdf" }.Select(n => MakeFile(folder, n, 5)).ToArray();
            string[] names = null;
            string key = null, size = null;
            Process drag = null;
            // The program's own loop runs the drag: c.pdf is pressed, dragged onto a.pdf and
            // released, then the empty part of the list is clicked.
            Ui.Run(mMain.Main, Ui.When<LorsaRix.Licensing.frmNag>(n => n.cmdContinue.PerformClick()), Ui.When<fMain>(f =>
            {
                Ui.Call(f, "ListFilesInLV", new object[] { files });
                Point from = Centre(f, 2), to = Centre(f, 0), empty = f.lvFiles.PointToScreen(new Point(f.lvFiles.Width / 2, f.lvFiles.Height - 30));
                drag = Ui.Xdotool($"mousemove {from.X} {from.Y} mousedown 1 sleep 0.2 mousemove {from.X} {from.Y - 6} sleep 0.2 mousemove {to.X} {to.Y + 6} sleep 0.2 mousemove {to.X} {to.Y} sleep 0.2 mouseup 1 sleep 0.3 mousemove {empty.X} {empty.Y} click 1 sleep 0.3");
            }), new Ui.Step { Name = "the end of the drag", Match = f => f is fMain && drag.HasExited, Act = f =>
            {
                fMain main = (fMain)f;
                names = Names(main);
                key = main.lvFiles.Items[0].Name;
                size = main.lvFiles.Items[0].SubItems[1].Text;
                main.Close();
            } });
            Assert.Equal(new[] { "c.pdf", "a.pdf", "b.pdf" }, names);
            Assert.Equal(files[2], key);
            Assert.Equal("5.00 bytes", size);
        }

        private static Point Centre(fMain f, int index)
        {
            Rectangle item = f.lvFiles.Items[index].Bounds;
            return f.lvFiles.PointToScreen(new Point(item.X + 60, item.Y + item.Height / 2));
        }

        [Fact]
        public void RemoveSelectAllNoneCheckAllAndClearList()
        {
            string folder = Ui.NewFolder();
            string[] files = new[] { "1.pdf", "2.pdf", "3.pdf", "4.pdf" }.Select(n => MakeFile(folder, n, 5)).ToArray();
            int afterRemove = 0, selectedAll = 0, selectedNone = 0, checkedAfterHeader = -1, afterDeleteKey = -1, afterClear = -1;
            string status = null;
            Ui.StartProgram(f =>
            {
                Ui.Call(f, "ListFilesInLV", new object[] { files });
                f.lvFiles.Items[0].Selected = true;
                f.cmdDelete.PerformClick();
                afterRemove = f.lvFiles.Items.Count;
                Ui.Call(f, "lvFiles_KeyDown", f.lvFiles, new KeyEventArgs(Keys.A | Keys.Control));
                selectedAll = f.lvFiles.SelectedItems.Count;
                Ui.Call(f, "lvFiles_KeyDown", f.lvFiles, new KeyEventArgs(Keys.Z | Keys.Control));
                selectedNone = f.lvFiles.SelectedItems.Count;
                f.chkAllFiles.Checked = false;
                checkedAfterHeader = f.lvFiles.CheckedItems.Count;
                f.lvFiles.Items[0].Selected = true;
                f.lvFiles.Items[1].Selected = true;
                Ui.Call(f, "lvFiles_KeyDown", f.lvFiles, new KeyEventArgs(Keys.Delete));
                afterDeleteKey = f.lvFiles.Items.Count;
                f.cmdClearList.PerformClick();
                afterClear = f.lvFiles.Items.Count;
                status = f.lblFilesInQueue.Text;
            });
            Assert.Equal(3, afterRemove);
            Assert.Equal(3, selectedAll);
            Assert.Equal(0, selectedNone);
            Assert.Equal(0, checkedAfterHeader);
            Assert.Equal(1, afterDeleteKey);
            Assert.Equal(0, afterClear);
            Assert.Equal("Files in Queue List : 0", status);
        }

        [Fact]
        public void ClickingAColumnSortsItAgainReversesAndTheOrderComesBackAfterARestart()
        {
            string folder = Ui.NewFolder();
            string[] files = { MakeFile(folder, "big.pdf", 10240), MakeFile(folder, "small.pdf", 900), MakeFile(folder, "mid.pdf", 1536) };
            string[] first = null, second = null, restarted = null;
            string header = null;
            Ui.StartProgram(f =>
            {
                Ui.Call(f, "ListFilesInLV", new object[] { files });
                Ui.Call(f, "lvFiles_ColumnClick", f.lvFiles, new ColumnClickEventArgs(1));
                first = Names(f);
                Ui.Call(f, "lvFiles_ColumnClick", f.lvFiles, new ColumnClickEventArgs(1));
                second = Names(f);
                header = f.lvFiles.Columns[1].Text;
            });
            Ui.StartProgram(f =>
            {
                Ui.Call(f, "ListFilesInLV", new object[] { files });
                restarted = Names(f);
            });
            Assert.Equal(new[] { "small.pdf", "mid.pdf", "big.pdf" }, first);
            Assert.Equal(new[] { "big.pdf", "mid.pdf", "small.pdf" }, second);
            Assert.Equal("< Size", header);
            Assert.Equal(second, restarted);
        }
    }
}
