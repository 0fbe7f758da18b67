/*
 * Shows a checked list of PDF files that the user fills from a file dialog, from a folder (with
 * optional recursion into subfolders) or by drag and drop, and then hands the checked entries on
 * for reprocessing. Every add path ends in AddFileToList, which keys each row by its full path so
 * the same file is listed once. The folder and file-dialog loops share the progress bar, the
 * cancel flag and a cap of ten rows once mLicense reports the trial as over. On load the form
 * checks the license, then reads UI settings and builds the columns; on closing it writes widths,
 * sort column and window size back. The reprocess command copies the checked rows into the shared
 * mGlobal.PDFParameters.dicFiles dictionary before it opens the progress dialog.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorsaRix.Common.Gui;
using LorsaRix.Licensing;
using LorsaRix.PdfProtectHelper;

namespace LorsaRix.PdfProtect
{
    /// <summary>
    /// Main window. Every designer control is reached through a property whose setter moves event
    /// handlers from the old control to the new one, so handlers follow whichever instance is
    /// assigned.
    /// </summary>
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class fMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds only the major version number as text. For an assembly version 3.2, this is "3",
        /// the product code becomes "PdfProtect-V3" and the caption text ends in "3.2", so minor
        /// releases share one product code for licensing.
        /// </summary>
        private string _version;
        private string _productCode;
        private string _productName;
        private string _webSite;
        private string _formCaption;
        private string _companyName;
        /// <summary>
        /// Trial length in days, set on every LicensingLibrary instance the form creates, in Load,
        /// About and License Information.
        /// </summary>
        private int _trialDays;
        /// <summary>
        /// Empty means there is nothing to clean up; when it holds a path, SaveUISettings deletes
        /// that directory permanently on close and resets the field to empty.
        /// </summary>
        private string strTempSubFolder = "";
        /// <summary>
        /// Shared stop flag for the loading loops. ListFilesInLV and AddFolder set it to false on
        /// entry, the Cancel button sets it to true, and the loops test it after each file.
        /// </summary>
        private bool blnCancelLoading = false;
        /// <summary>
        /// Item under the cursor when items are dropped inside the list. lvFiles_DragDrop sets it,
        /// and lvFiles_MouseMove reads it after DoDragDrop returns to decide whether the dragged
        /// originals must be removed; it is cleared again after that.
        /// </summary>
        private ListViewItem hitItem = null;
        /// <summary>
        /// Starts true and is set to false in fMain_Load once the license object reports a licensed
        /// user, either at once or after the nag dialog.
        /// </summary>
        private bool _trialMode = true;

        public fMain()
        {
            // Load and FormClosing are wired here in code rather than through a designer property,
            // so they are attached once per form instance.
            Load += fMain_Load;
            FormClosing += fMain_FormClosing;
            InitializeComponent();
            // Only Major is taken, so the product code below does not change between minor
            // versions.
            _version = Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
            _productCode = "PdfProtect-V" + _version;
            _productName = "lorsaRix PdfProtect";
            _webSite = "http://vendor.example/";
            // The caption joins the product name with Major and Minor, for example "... 3.2"; it
            // is passed to the About dialog, while the window title itself is set later in
            // ReadUISettings.
            _formCaption = _productName + " " + _version + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();
            _companyName = "LorsaRix";
            _trialDays = 14;
            // Static setting on GuiException, so it applies to every later
            // GuiException.HandleException call, including the one in fMain_Load.
            GuiException.ProgramName = "lorsaRix PdfProtect";
        }

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // base.Dispose sits in finally so the form's own disposal still runs if disposing the
            // component container throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            this.lvFiles = new System.Windows.Forms.ListView();
            this.ilFiles = new System.Windows.Forms.ImageList(this.components);
            this.sbBar = new System.Windows.Forms.StatusStrip();
            this.lblFilter = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblFilesInQueue = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblLoadingFolder = new System.Windows.Forms.ToolStripStatusLabel();
            this.pbLoadingFolder = new System.Windows.Forms.ToolStripProgressBar();
            this.cbCancelLoading = new System.Windows.Forms.ToolStripSplitButton();
            this.tb = new System.Windows.Forms.ToolStrip();
            this.cmdAddFiles = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdAddFolders = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdClearList = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdReprocessPdfs = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.HelpManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ProductWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FAQsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.LicenseInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckSupportValidityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpFolder = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFolderTop = new System.Windows.Forms.TableLayoutPanel();
            this.chkAllFiles = new System.Windows.Forms.CheckBox();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.FBD = new System.Windows.Forms.FolderBrowserDialog();
            this.sbBar.SuspendLayout();
            this.tb.SuspendLayout();
            this.tlpFolder.SuspendLayout();
            this.tlpFolderTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvFiles
            // 
            this.lvFiles.AllowColumnReorder = true;
            this.lvFiles.AllowDrop = true;
            this.lvFiles.CheckBoxes = true;
            this.lvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.Location = new System.Drawing.Point(0, 30);
            this.lvFiles.Margin = new System.Windows.Forms.Padding(0, 2, 3, 0);
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.Size = new System.Drawing.Size(872, 521);
            this.lvFiles.SmallImageList = this.ilFiles;
            this.lvFiles.TabIndex = 1;
            this.lvFiles.UseCompatibleStateImageBehavior = false;
            this.lvFiles.View = System.Windows.Forms.View.Details;
            // 
            // ilFiles
            // 
            this.ilFiles.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilFiles.ImageSize = new System.Drawing.Size(16, 16);
            this.ilFiles.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // sbBar
            // 
            this.sbBar.Items.AddRange(new ToolStripItem[] { this.lblFilter, this.lblFilesInQueue, this.lblVersion, this.lblLoadingFolder, this.pbLoadingFolder, this.cbCancelLoading });
            this.sbBar.Location = new System.Drawing.Point(0, 605);
            this.sbBar.Name = "sbBar";
            this.sbBar.Size = new System.Drawing.Size(875, 22);
            this.sbBar.TabIndex = 2;
            this.sbBar.Text = "StatusStrip1";
            // 
            // lblFilter
            // 
            this.lblFilter.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(0, 17);
            this.lblFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFilesInQueue
            // 
            this.lblFilesInQueue.AutoSize = false;
            this.lblFilesInQueue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblFilesInQueue.Name = "lblFilesInQueue";
            this.lblFilesInQueue.Size = new System.Drawing.Size(200, 17);
            this.lblFilesInQueue.Text = "Files in Queue List : None";
            this.lblFilesInQueue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = false;
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(150, 17);
            this.lblVersion.Text = "FREE VERSION";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLoadingFolder
            // 
            this.lblLoadingFolder.Name = "lblLoadingFolder";
            this.lblLoadingFolder.Size = new System.Drawing.Size(117, 17);
            this.lblLoadingFolder.Text = "Please wait... loading";
            this.lblLoadingFolder.Visible = false;
            // 
            // pbLoadingFolder
            // 
            this.pbLoadingFolder.AutoSize = false;
            this.pbLoadingFolder.Name = "pbLoadingFolder";
            this.pbLoadingFolder.Size = new System.Drawing.Size(250, 16);
            this.pbLoadingFolder.Visible = false;
            // 
            // cbCancelLoading
            // 
            this.cbCancelLoading.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.cbCancelLoading.Image = (System.Drawing.Image)resources.GetObject("cbCancelLoading.Image");
            this.cbCancelLoading.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cbCancelLoading.Name = "cbCancelLoading";
            this.cbCancelLoading.Size = new System.Drawing.Size(59, 20);
            this.cbCancelLoading.Text = "Cancel";
            this.cbCancelLoading.Visible = false;
            // 
            // tb
            // 
            this.tb.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tb.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tb.Items.AddRange(new ToolStripItem[] { this.cmdAddFiles, this.ToolStripSeparator1, this.cmdAddFolders, this.ToolStripSeparator2, this.cmdClearList, this.ToolStripSeparator8, this.cmdDelete, this.ToolStripSeparator3, this.cmdReprocessPdfs, this.ToolStripSeparator7, this.cmdHelp });
            this.tb.Location = new System.Drawing.Point(0, 0);
            this.tb.Name = "tb";
            this.tb.Size = new System.Drawing.Size(875, 54);
            this.tb.TabIndex = 0;
            this.tb.Text = "ToolStrip1";
            // 
            // cmdAddFiles
            // 
            this.cmdAddFiles.Image = (System.Drawing.Image)resources.GetObject("cmdAddFiles.Image");
            this.cmdAddFiles.ImageScaling = ToolStripItemImageScaling.None;
            this.cmdAddFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddFiles.Name = "cmdAddFiles";
            this.cmdAddFiles.Size = new System.Drawing.Size(57, 51);
            this.cmdAddFiles.Text = "Add files";
            this.cmdAddFiles.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdAddFiles.ToolTipText = " Add files or documents to the queue list from your local or network drives";
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 54);
            // 
            // cmdAddFolders
            // 
            this.cmdAddFolders.Image = (System.Drawing.Image)resources.GetObject("cmdAddFolders.Image");
            this.cmdAddFolders.ImageScaling = ToolStripItemImageScaling.None;
            this.cmdAddFolders.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddFolders.Name = "cmdAddFolders";
            this.cmdAddFolders.Size = new System.Drawing.Size(69, 51);
            this.cmdAddFolders.Text = "Add Folder";
            this.cmdAddFolders.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdAddFolders.ToolTipText = "Add a folder containing files and documents to the queue list below from your local or network drives";
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(6, 54);
            // 
            // cmdClearList
            // 
            this.cmdClearList.Image = (System.Drawing.Image)resources.GetObject("cmdClearList.Image");
            this.cmdClearList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdClearList.Name = "cmdClearList";
            this.cmdClearList.Size = new System.Drawing.Size(59, 51);
            this.cmdClearList.Text = "Clear List";
            this.cmdClearList.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdClearList.ToolTipText = "Clear all the files from the queue list to start with a new list";
            // 
            // ToolStripSeparator8
            // 
            this.ToolStripSeparator8.Name = "ToolStripSeparator8";
            this.ToolStripSeparator8.Size = new System.Drawing.Size(6, 54);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Image = (System.Drawing.Image)resources.GetObject("cmdDelete.Image");
            this.cmdDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(54, 51);
            this.cmdDelete.Text = "Remove";
            this.cmdDelete.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdDelete.ToolTipText = "Remove the selected files from the queue list";
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(6, 54);
            // 
            // cmdReprocessPdfs
            // 
            this.cmdReprocessPdfs.Image = (System.Drawing.Image)resources.GetObject("cmdReprocessPdfs.Image");
            this.cmdReprocessPdfs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdReprocessPdfs.Name = "cmdReprocessPdfs";
            this.cmdReprocessPdfs.Size = new System.Drawing.Size(102, 51);
            this.cmdReprocessPdfs.Text = "Reprocess PDFs...";
            this.cmdReprocessPdfs.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdReprocessPdfs.ToolTipText = "Combine the checked Files to One PDF file";
            // 
            // ToolStripSeparator7
            // 
            this.ToolStripSeparator7.Name = "ToolStripSeparator7";
            this.ToolStripSeparator7.Size = new System.Drawing.Size(6, 54);
            // 
            // cmdHelp
            // 
            this.cmdHelp.DropDownItems.AddRange(new ToolStripItem[] { this.HelpManualToolStripMenuItem, this.ProductWebsiteToolStripMenuItem, this.FAQsToolStripMenuItem, this.ToolStripMenuItem8, this.LicenseInformationToolStripMenuItem, this.CheckSupportValidityToolStripMenuItem, this.ToolStripMenuItem7, this.AboutToolStripMenuItem });
            this.cmdHelp.Image = (System.Drawing.Image)resources.GetObject("cmdHelp.Image");
            this.cmdHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(45, 51);
            this.cmdHelp.Text = "Help";
            this.cmdHelp.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // HelpManualToolStripMenuItem
            // 
            this.HelpManualToolStripMenuItem.Name = "HelpManualToolStripMenuItem";
            this.HelpManualToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.HelpManualToolStripMenuItem.Text = "Help Manual";
            this.HelpManualToolStripMenuItem.Visible = false;
            this.HelpManualToolStripMenuItem.Enabled = false;
            // 
            // ProductWebsiteToolStripMenuItem
            // 
            this.ProductWebsiteToolStripMenuItem.Name = "ProductWebsiteToolStripMenuItem";
            this.ProductWebsiteToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.ProductWebsiteToolStripMenuItem.Text = "Product Website";
            // 
            // FAQsToolStripMenuItem
            // 
            this.FAQsToolStripMenuItem.Name = "FAQsToolStripMenuItem";
            this.FAQsToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.FAQsToolStripMenuItem.Text = "FAQs";
            // 
            // ToolStripMenuItem8
            // 
            this.ToolStripMenuItem8.Name = "ToolStripMenuItem8";
            this.ToolStripMenuItem8.Size = new System.Drawing.Size(190, 6);
            // 
            // LicenseInformationToolStripMenuItem
            // 
            this.LicenseInformationToolStripMenuItem.Name = "LicenseInformationToolStripMenuItem";
            this.LicenseInformationToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.LicenseInformationToolStripMenuItem.Text = "License Information";
            // 
            // CheckSupportValidityToolStripMenuItem
            // 
            this.CheckSupportValidityToolStripMenuItem.Name = "CheckSupportValidityToolStripMenuItem";
            this.CheckSupportValidityToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.CheckSupportValidityToolStripMenuItem.Text = "Check Support validity";
            this.CheckSupportValidityToolStripMenuItem.Visible = false;
            this.CheckSupportValidityToolStripMenuItem.Enabled = false;
            // 
            // ToolStripMenuItem7
            // 
            this.ToolStripMenuItem7.Name = "ToolStripMenuItem7";
            this.ToolStripMenuItem7.Size = new System.Drawing.Size(190, 6);
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.AboutToolStripMenuItem.Text = "About";
            // 
            // tlpFolder
            // 
            this.tlpFolder.ColumnCount = 1;
            this.tlpFolder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tlpFolder.Controls.Add(this.lvFiles, 0, 1);
            this.tlpFolder.Controls.Add(this.tlpFolderTop, 0, 0);
            this.tlpFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFolder.Location = new System.Drawing.Point(0, 54);
            this.tlpFolder.Name = "tlpFolder";
            this.tlpFolder.RowCount = 2;
            this.tlpFolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28.0F));
            this.tlpFolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tlpFolder.Size = new System.Drawing.Size(875, 551);
            this.tlpFolder.TabIndex = 1;
            // 
            // tlpFolderTop
            // 
            this.tlpFolderTop.ColumnCount = 2;
            this.tlpFolderTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tlpFolderTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150.0F));
            this.tlpFolderTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20.0F));
            this.tlpFolderTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20.0F));
            this.tlpFolderTop.Controls.Add(this.chkAllFiles, 0, 0);
            this.tlpFolderTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFolderTop.Location = new System.Drawing.Point(0, 1);
            this.tlpFolderTop.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tlpFolderTop.Name = "tlpFolderTop";
            this.tlpFolderTop.RowCount = 1;
            this.tlpFolderTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tlpFolderTop.Size = new System.Drawing.Size(875, 27);
            this.tlpFolderTop.TabIndex = 0;
            // 
            // chkAllFiles
            // 
            this.chkAllFiles.AutoSize = true;
            this.chkAllFiles.Checked = true;
            this.chkAllFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkAllFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAllFiles.Location = new System.Drawing.Point(3, 3);
            this.chkAllFiles.Name = "chkAllFiles";
            this.chkAllFiles.Size = new System.Drawing.Size(719, 21);
            this.chkAllFiles.TabIndex = 0;
            this.chkAllFiles.Text = "List of PDF files";
            this.chkAllFiles.UseVisualStyleBackColor = true;
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            this.OpenFileDialog1.Multiselect = true;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(875, 627);
            this.Controls.Add(this.tlpFolder);
            this.Controls.Add(this.tb);
            this.Controls.Add(this.sbBar);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "fMain";
            this.Text = "LorsaRix PDF Protector";
            this.sbBar.ResumeLayout(false);
            this.sbBar.PerformLayout();
            this.tb.ResumeLayout(false);
            this.tb.PerformLayout();
            this.tlpFolder.ResumeLayout(false);
            this.tlpFolderTop.ResumeLayout(false);
            this.tlpFolderTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Backing field for the file list; code always reaches the control through the lvFiles
        /// property so that handler wiring stays in one place.
        /// </summary>
        private System.Windows.Forms.ListView _lvFiles;
        /// <summary>
        /// The setter unhooks the five list handlers from the previous control and hooks them onto
        /// the new one. SortFilesList assigns the same instance back, and this detach-then-attach
        /// order keeps exactly one subscription per event instead of stacking duplicates.
        /// </summary>
        internal System.Windows.Forms.ListView lvFiles
        {
            get
            {
                return _lvFiles;
            }

            // Synchronized locks on the form instance for the duration of the setter, so two
            // concurrent assignments cannot interleave their detach and attach steps.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // New delegate objects are built from the method groups on each set; removing them
                // from the old control still works because delegates compare equal when target and
                // method match.
                System.Windows.Forms.ColumnClickEventHandler value1 = lvFiles_ColumnClick;
                System.Windows.Forms.KeyEventHandler value2 = lvFiles_KeyDown;
                var value3 = new DragEventHandler(lvFiles_DragEnter);
                var value4 = new DragEventHandler(lvFiles_DragDrop);
                var value5 = new MouseEventHandler(lvFiles_MouseMove);
                // The old control is read into a local first so its handlers are removed before
                // the field is overwritten.
                System.Windows.Forms.ListView tempLvFiles = _lvFiles;
                if (tempLvFiles != null)
                {
                    tempLvFiles.ColumnClick -= value1;
                    tempLvFiles.KeyDown -= value2;
                    tempLvFiles.DragEnter -= value3;
                    tempLvFiles.DragDrop -= value4;
                    tempLvFiles.MouseMove -= value5;
                }

                // After the field is replaced, the new value is re-read and wired; a null value
                // leaves no handlers attached anywhere.
                _lvFiles = value;
                tempLvFiles = _lvFiles;
                if (tempLvFiles != null)
                {
                    tempLvFiles.ColumnClick += value1;
                    tempLvFiles.KeyDown += value2;
                    tempLvFiles.DragEnter += value3;
                    tempLvFiles.DragDrop += value4;
                    tempLvFiles.MouseMove += value5;
                }
            }
        }

        /// <summary>
        /// Column the list is currently sorted by, or null if none has been chosen or restored.
        /// When it is set, each load path calls lvFiles.Sort() so new rows follow the current
        /// order, and its header text carries a "&gt; " or "&lt; " marker that SaveUISettings
        /// persists.
        /// </summary>
        private System.Windows.Forms.ColumnHeader m_SortingColumn;
        private System.Windows.Forms.StatusStrip _sbBar;

        /// <summary>
        /// Properties like this one that have no event handlers only store the field; their setters
        /// still take the instance lock.
        /// </summary>
        internal System.Windows.Forms.StatusStrip sbBar
        {
            get
            {
                return _sbBar;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _sbBar = value;
        }

        private System.Windows.Forms.ToolStrip _tb;

        internal System.Windows.Forms.ToolStrip tb
        {
            get
            {
                return _tb;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _tb = value;
        }

        private System.Windows.Forms.ToolStripButton _cmdAddFiles;

        /// <summary>
        /// Clicking Add files runs cmdOpen_Click through the handler this setter keeps attached.
        /// </summary>
        internal System.Windows.Forms.ToolStripButton cmdAddFiles
        {
            get
            {
                return _cmdAddFiles;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = cmdOpen_Click;
                System.Windows.Forms.ToolStripButton tempCmdAddFiles = _cmdAddFiles;
                if (tempCmdAddFiles != null)
                {
                    tempCmdAddFiles.Click -= value1;
                }

                _cmdAddFiles = value;
                tempCmdAddFiles = _cmdAddFiles;
                if (tempCmdAddFiles != null)
                {
                    tempCmdAddFiles.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;

        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1
        {
            get
            {
                return _ToolStripSeparator1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _ToolStripSeparator1 = value;
        }

        private System.Windows.Forms.SaveFileDialog _SaveFileDialog1;

        internal System.Windows.Forms.SaveFileDialog SaveFileDialog1
        {
            get
            {
                return _SaveFileDialog1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _SaveFileDialog1 = value;
        }

        private System.Windows.Forms.OpenFileDialog _OpenFileDialog1;

        internal System.Windows.Forms.OpenFileDialog OpenFileDialog1
        {
            get
            {
                return _OpenFileDialog1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _OpenFileDialog1 = value;
        }

        private System.Windows.Forms.TableLayoutPanel _tlpFolder;

        internal System.Windows.Forms.TableLayoutPanel tlpFolder
        {
            get
            {
                return _tlpFolder;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _tlpFolder = value;
        }

        private System.Windows.Forms.TableLayoutPanel _tlpFolderTop;

        internal System.Windows.Forms.TableLayoutPanel tlpFolderTop
        {
            get
            {
                return _tlpFolderTop;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _tlpFolderTop = value;
        }

        private System.Windows.Forms.CheckBox _chkAllFiles;

        /// <summary>
        /// CheckedChanged on this box drives chkAllFiles_CheckedChanged, which pushes its state to
        /// every row in the list.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkAllFiles
        {
            get
            {
                return _chkAllFiles;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = chkAllFiles_CheckedChanged;
                System.Windows.Forms.CheckBox tempChkAllFiles = _chkAllFiles;
                if (tempChkAllFiles != null)
                {
                    tempChkAllFiles.CheckedChanged -= value1;
                }

                _chkAllFiles = value;
                tempChkAllFiles = _chkAllFiles;
                if (tempChkAllFiles != null)
                {
                    tempChkAllFiles.CheckedChanged += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator3;

        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator3
        {
            get
            {
                return _ToolStripSeparator3;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _ToolStripSeparator3 = value;
        }

        private System.Windows.Forms.ToolStripDropDownButton _cmdHelp;

        internal System.Windows.Forms.ToolStripDropDownButton cmdHelp
        {
            get
            {
                return _cmdHelp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _cmdHelp = value;
        }

        private System.Windows.Forms.ToolStripMenuItem _HelpManualToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem HelpManualToolStripMenuItem
        {
            get
            {
                return _HelpManualToolStripMenuItem;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = HelpManualToolStripMenuItem_Click;
                System.Windows.Forms.ToolStripMenuItem tempHelpManualToolStripMenuItem = _HelpManualToolStripMenuItem;
                if (tempHelpManualToolStripMenuItem != null)
                {
                    tempHelpManualToolStripMenuItem.Click -= value1;
                }

                _HelpManualToolStripMenuItem = value;
                tempHelpManualToolStripMenuItem = _HelpManualToolStripMenuItem;
                if (tempHelpManualToolStripMenuItem != null)
                {
                    tempHelpManualToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _ProductWebsiteToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem ProductWebsiteToolStripMenuItem
        {
            get
            {
                return _ProductWebsiteToolStripMenuItem;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = ProductWebsiteToolStripMenuItem_Click;
                System.Windows.Forms.ToolStripMenuItem tempProductWebsiteToolStripMenuItem = _ProductWebsiteToolStripMenuItem;
                if (tempProductWebsiteToolStripMenuItem != null)
                {
                    tempProductWebsiteToolStripMenuItem.Click -= value1;
                }

                _ProductWebsiteToolStripMenuItem = value;
                tempProductWebsiteToolStripMenuItem = _ProductWebsiteToolStripMenuItem;
                if (tempProductWebsiteToolStripMenuItem != null)
                {
                    tempProductWebsiteToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _FAQsToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem FAQsToolStripMenuItem
        {
            get
            {
                return _FAQsToolStripMenuItem;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = FAQsToolStripMenuItem_Click;
                System.Windows.Forms.ToolStripMenuItem tempFAQsToolStripMenuItem = _FAQsToolStripMenuItem;
                if (tempFAQsToolStripMenuItem != null)
                {
                    tempFAQsToolStripMenuItem.Click -= value1;
                }

                _FAQsToolStripMenuItem = value;
                tempFAQsToolStripMenuItem = _FAQsToolStripMenuItem;
                if (tempFAQsToolStripMenuItem != null)
                {
                    tempFAQsToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem8;

        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem8
        {
            get
            {
                return _ToolStripMenuItem8;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _ToolStripMenuItem8 = value;
        }

        private System.Windows.Forms.ToolStripMenuItem _LicenseInformationToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem LicenseInformationToolStripMenuItem
        {
            get
            {
                return _LicenseInformationToolStripMenuItem;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = LicenseInformationToolStripMenuItem_Click;
                System.Windows.Forms.ToolStripMenuItem tempLicenseInformationToolStripMenuItem = _LicenseInformationToolStripMenuItem;
                if (tempLicenseInformationToolStripMenuItem != null)
                {
                    tempLicenseInformationToolStripMenuItem.Click -= value1;
                }

                _LicenseInformationToolStripMenuItem = value;
                tempLicenseInformationToolStripMenuItem = _LicenseInformationToolStripMenuItem;
                if (tempLicenseInformationToolStripMenuItem != null)
                {
                    tempLicenseInformationToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _CheckSupportValidityToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem CheckSupportValidityToolStripMenuItem
        {
            get
            {
                return _CheckSupportValidityToolStripMenuItem;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = CheckSupportValidityToolStripMenuItem_Click;
                System.Windows.Forms.ToolStripMenuItem tempCheckSupportValidityToolStripMenuItem = _CheckSupportValidityToolStripMenuItem;
                if (tempCheckSupportValidityToolStripMenuItem != null)
                {
                    tempCheckSupportValidityToolStripMenuItem.Click -= value1;
                }

                _CheckSupportValidityToolStripMenuItem = value;
                tempCheckSupportValidityToolStripMenuItem = _CheckSupportValidityToolStripMenuItem;
                if (tempCheckSupportValidityToolStripMenuItem != null)
                {
                    tempCheckSupportValidityToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem7;

        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem7
        {
            get
            {
                return _ToolStripMenuItem7;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _ToolStripMenuItem7 = value;
        }

        private System.Windows.Forms.ToolStripMenuItem _AboutToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem
        {
            get
            {
                return _AboutToolStripMenuItem;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = AboutToolStripMenuItem_Click;
                System.Windows.Forms.ToolStripMenuItem tempAboutToolStripMenuItem = _AboutToolStripMenuItem;
                if (tempAboutToolStripMenuItem != null)
                {
                    tempAboutToolStripMenuItem.Click -= value1;
                }

                _AboutToolStripMenuItem = value;
                tempAboutToolStripMenuItem = _AboutToolStripMenuItem;
                if (tempAboutToolStripMenuItem != null)
                {
                    tempAboutToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _cmdAddFolders;

        internal System.Windows.Forms.ToolStripButton cmdAddFolders
        {
            get
            {
                return _cmdAddFolders;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = cmdAddFolders_Click;
                System.Windows.Forms.ToolStripButton tempCmdAddFolders = _cmdAddFolders;
                if (tempCmdAddFolders != null)
                {
                    tempCmdAddFolders.Click -= value1;
                }

                _cmdAddFolders = value;
                tempCmdAddFolders = _cmdAddFolders;
                if (tempCmdAddFolders != null)
                {
                    tempCmdAddFolders.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator2;

        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator2
        {
            get
            {
                return _ToolStripSeparator2;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _ToolStripSeparator2 = value;
        }

        private System.Windows.Forms.ToolStripStatusLabel _lblFilesInQueue;

        internal System.Windows.Forms.ToolStripStatusLabel lblFilesInQueue
        {
            get
            {
                return _lblFilesInQueue;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _lblFilesInQueue = value;
        }

        private System.Windows.Forms.ToolStripStatusLabel _lblLoadingFolder;

        internal System.Windows.Forms.ToolStripStatusLabel lblLoadingFolder
        {
            get
            {
                return _lblLoadingFolder;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _lblLoadingFolder = value;
        }

        private System.Windows.Forms.ToolStripProgressBar _pbLoadingFolder;

        internal System.Windows.Forms.ToolStripProgressBar pbLoadingFolder
        {
            get
            {
                return _pbLoadingFolder;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _pbLoadingFolder = value;
        }

        private System.Windows.Forms.ToolStripSplitButton _cbCancelLoading;

        /// <summary>
        /// Bound to ButtonClick rather than Click, so only the main part of the split button sets
        /// the cancel flag.
        /// </summary>
        internal System.Windows.Forms.ToolStripSplitButton cbCancelLoading
        {
            get
            {
                return _cbCancelLoading;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = cbCancelLoading_ButtonClick;
                System.Windows.Forms.ToolStripSplitButton tempCbCancelLoading = _cbCancelLoading;
                if (tempCbCancelLoading != null)
                {
                    tempCbCancelLoading.ButtonClick -= value1;
                }

                _cbCancelLoading = value;
                tempCbCancelLoading = _cbCancelLoading;
                if (tempCbCancelLoading != null)
                {
                    tempCbCancelLoading.ButtonClick += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _lblVersion;

        internal System.Windows.Forms.ToolStripStatusLabel lblVersion
        {
            get
            {
                return _lblVersion;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _lblVersion = value;
        }

        private System.Windows.Forms.ToolStripStatusLabel _lblFilter;

        internal System.Windows.Forms.ToolStripStatusLabel lblFilter
        {
            get
            {
                return _lblFilter;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _lblFilter = value;
        }

        private System.Windows.Forms.FolderBrowserDialog _FBD;

        internal System.Windows.Forms.FolderBrowserDialog FBD
        {
            get
            {
                return _FBD;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _FBD = value;
        }

        private System.Windows.Forms.ImageList _ilFiles;

        internal System.Windows.Forms.ImageList ilFiles
        {
            get
            {
                return _ilFiles;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _ilFiles = value;
        }

        private System.Windows.Forms.ToolStripButton _cmdDelete;

        /// <summary>
        /// Remove button; shares RemoveFiles with the Delete key handler in lvFiles_KeyDown.
        /// </summary>
        internal System.Windows.Forms.ToolStripButton cmdDelete
        {
            get
            {
                return _cmdDelete;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = cmdDelete_Click;
                System.Windows.Forms.ToolStripButton tempCmdDelete = _cmdDelete;
                if (tempCmdDelete != null)
                {
                    tempCmdDelete.Click -= value1;
                }

                _cmdDelete = value;
                tempCmdDelete = _cmdDelete;
                if (tempCmdDelete != null)
                {
                    tempCmdDelete.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _cmdReprocessPdfs;

        /// <summary>
        /// Reprocess button; its handler runs subReprocessPDFs, which does nothing unless at least
        /// one row is checked.
        /// </summary>
        internal System.Windows.Forms.ToolStripButton cmdReprocessPdfs
        {
            get
            {
                return _cmdReprocessPdfs;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = cmdReprocessPdfs_Click;
                System.Windows.Forms.ToolStripButton tempCmdReprocessPdfs = _cmdReprocessPdfs;
                if (tempCmdReprocessPdfs != null)
                {
                    tempCmdReprocessPdfs.Click -= value1;
                }

                _cmdReprocessPdfs = value;
                tempCmdReprocessPdfs = _cmdReprocessPdfs;
                if (tempCmdReprocessPdfs != null)
                {
                    tempCmdReprocessPdfs.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator7;

        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator7
        {
            get
            {
                return _ToolStripSeparator7;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _ToolStripSeparator7 = value;
        }

        private System.Windows.Forms.ToolStripButton _cmdClearList;

        /// <summary>
        /// Clear List button; its handler empties the whole list regardless of check or selection
        /// state.
        /// </summary>
        internal System.Windows.Forms.ToolStripButton cmdClearList
        {
            get
            {
                return _cmdClearList;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = cmdClearList_Click;
                System.Windows.Forms.ToolStripButton tempCmdClearList = _cmdClearList;
                if (tempCmdClearList != null)
                {
                    tempCmdClearList.Click -= value1;
                }

                _cmdClearList = value;
                tempCmdClearList = _cmdClearList;
                if (tempCmdClearList != null)
                {
                    tempCmdClearList.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator8;

        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator8
        {
            get
            {
                return _ToolStripSeparator8;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
                => _ToolStripSeparator8 = value;
        }

        // Reports an error through the shared error handler.
        private static void HandleError(Exception ex, string strProcedure)
        {
            // SetProjectError loads the exception into the VB Err object so that Err().Description
            // and Err().Number read from it; the procedure name is passed along so the report
            // names the caller.
            ProjectData.SetProjectError(ex);
            mErrorHandling.subGlobalErrorHandler(Information.Err().Description, (long)Information.Err().Number, Information.Erl(), strProcedure);
            // Clearing the project error afterwards stops a later Err() read from seeing this
            // exception again.
            ProjectData.ClearProjectError();
        }

        /// <summary>
        /// The shared sorter takes the list and the sort column by ref, so both go through locals.
        /// The helper may replace m_SortingColumn, and the list is written back through the
        /// property setter, which re-binds its handlers.
        /// </summary>
        private void SortFilesList(int columnIndex)
        {
            System.Windows.Forms.ListView listView = lvFiles;
            mListViewFunctions.SortListViewByColumn(ref listView, ref m_SortingColumn, columnIndex);
            lvFiles = listView;
        }

        /// <summary>
        /// Lets the user pick PDF files and adds them. OpenFileFromDisk returns null when the
        /// dialog is cancelled or fails, and both that case and an empty selection end here without
        /// touching the list.
        /// </summary>
        private void cmdOpen_Click(object sender, EventArgs e)
        {
            try
            {
                string[] files = null;
                // Filter string in the OpenFileDialog "description|pattern" form; the leading
                // space is shown as part of the description.
                string filter = " Adobe Portable (*.pdf)|*.pdf";
                files = OpenFileFromDisk(filter);
                if (files == null)
                {
                    return;
                }

                if (files.Count() == 0)
                {
                    return;
                }

                ListFilesInLV(files);
            }
            catch (Exception ex)
            {
                HandleError(ex, "FileOI.cmdOpen_Click");
            }
        }

        /// <summary>
        /// Adds the given paths to the list with progress and cancel support. Paths that are not
        /// PDFs are skipped but still advance the progress bar, so the bar reaches its maximum when
        /// the loop finishes without a break.
        /// </summary>
        private void ListFilesInLV(string[] strFiles)
        {
            try
            {
                blnCancelLoading = false;
                int fileCount = 0;
                // listCount starts at the rows already present and is raised for each PDF handed
                // to AddFileToList, including ones it then skips because they are missing or
                // already listed.
                int listCount = lvFiles.Items.Count;
                fileCount = strFiles.Count();
                if (fileCount > 0)
                {
                    // The bar's maximum is the number of paths passed in, PDF or not, matching the
                    // one-step-per-path increment below.
                    pbLoadingFolder.Maximum = fileCount;
                    pbLoadingFolder.Visible = true;
                    lblLoadingFolder.Visible = true;
                    cbCancelLoading.Visible = true;
                    int progress = 0;
                    foreach (string file in strFiles)
                    {
                        if (mFileHandling.IsPdfFile(file))
                        {
                            // Trial cap: once the trial is over, no more PDFs are added after the
                            // count reaches ten. For example, with 8 rows and 5 PDFs chosen, two
                            // are added (count 8 to 10), the third shows the upgrade nag and the
                            // loop stops.
                            if (mLicense.IsTrialOver() && listCount >= 10)
                            {
                                mLicense.subNagUpgradeToPaidVersion();
                                break;
                            }

                            AddFileToList(file);
                            listCount = checked(listCount + 1);
                        }

                        // Cancel is tested after the current file has been handled, so the file
                        // being processed when the flag is set is still added.
                        if (blnCancelLoading)
                        {
                            break;
                        }

                        progress = checked(progress + 1);
                        pbLoadingFolder.Value = progress;
                    }

                    // The loading indicators are hidden after any exit from the loop, whether it
                    // completed, was cancelled or hit the trial cap.
                    pbLoadingFolder.Visible = false;
                    lblLoadingFolder.Visible = false;
                    cbCancelLoading.Visible = false;
                    // New rows are appended at the end, so the list is re-sorted if a sort column
                    // is active.
                    if (m_SortingColumn != null)
                    {
                        lvFiles.Sort();
                    }

                    // The queue count is refreshed only when at least one path was passed in; an
                    // empty array leaves the label as it was.
                    UpdateCount();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "FileOI.ListEmailsInLV");
            }
        }

        /// <summary>
        /// Asks for a folder and loads it; nothing happens when the dialog is dismissed without OK.
        /// </summary>
        private void cmdAddFolders_Click(object sender, EventArgs e)
        {
            try
            {
                string folderPath = "";
                FBD.Description = "Choose a folder from your disk where your PDF files are located.";
                if (FBD.ShowDialog() == DialogResult.OK)
                {
                    folderPath = FBD.SelectedPath;
                    AddFolder(folderPath);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "frmShellOptions.cmdAddFolders_Click");
            }
        }

        /// <summary>
        /// Loads the PDFs directly inside a folder, then recurses into subfolders when the global
        /// setting allows it. The progress bar, cancel flag and trial cap work as in ListFilesInLV,
        /// but counts and limits are kept per call.
        /// </summary>
        private void AddFolder(string strFolderPath)
        {
            try
            {
                blnCancelLoading = false;
                int fileCount = 0;
                bool limitReached = false;
                DirectoryInfo folder = new DirectoryInfo(strFolderPath);
                bool addFile = true;
                // GetFiles is called here only to size the progress bar, and again by the loop
                // below; every file is counted, PDF or not.
                fileCount = folder.GetFiles().Count();
                string subFolderPath;
                if (fileCount > 0)
                {
                    pbLoadingFolder.Maximum = fileCount;
                    pbLoadingFolder.Visible = true;
                    lblLoadingFolder.Visible = true;
                    cbCancelLoading.Visible = true;
                    // listCount is read from the list at the start of each call, so a recursive
                    // call picks up the rows its parent has already added.
                    int listCount = lvFiles.Items.Count;
                    int progress = 0;
                    foreach (FileInfo file in folder.GetFiles())
                    {
                        // addFile is reset per file so a decision made for one file does not carry
                        // over to the next.
                        addFile = true;
                        if (mFileHandling.IsPdfFile(file.FullName))
                        {
                            // Reaching the trial limit sets limitReached, which also stops
                            // recursion into subfolders; so does a cancel.
                            if (mLicense.IsTrialOver() && listCount >= 10)
                            {
                                mLicense.subNagUpgradeToPaidVersion();
                                limitReached = true;
                                break;
                            }

                            if (mLicense.IsTrialOver())
                            {
                                if (!mFileHandling.IsPdfFile(file.FullName))
                                {
                                    addFile = false;
                                }
                            }

                            if (addFile)
                            {
                                listCount = checked(listCount + 1);
                                AddFileToList(file.FullName);
                            }
                        }

                        // Cancel ends this folder's loop and also stops the subfolder loop below,
                        // because that loop tests the same flag before each recursive call.
                        if (blnCancelLoading)
                        {
                            break;
                        }

                        progress = checked(progress + 1);
                        pbLoadingFolder.Value = progress;
                    }

                    // An empty folder never enters this block, so its call skips the progress
                    // display, sort and count update and goes straight to the subfolder step.
                    pbLoadingFolder.Visible = false;
                    lblLoadingFolder.Visible = false;
                    cbCancelLoading.Visible = false;
                    if (m_SortingColumn != null)
                    {
                        lvFiles.Sort();
                    }

                    UpdateCount();
                }

                subFolderPath = "";
                // Subfolders are included only when the global setting is non-zero; each one is
                // handled by a recursive call that resets blnCancelLoading and keeps its own
                // listCount taken from the list at that moment, so a cancel is checked before each.
                if (mGlobal.objGlobalSettings.intIncludeSubFolders != 0)
                {
                    // limitReached belongs to this call only; when a subfolder's call hits the
                    // cap, this loop still moves on, and the next subfolder's call checks the cap
                    // again at its first PDF.
                    if (!limitReached)
                    {
                        foreach (DirectoryInfo subFolder in folder.GetDirectories())
                        {
                            if (blnCancelLoading)
                            {
                                break;
                            }

                            subFolderPath = subFolder.FullName;
                            AddFolder(subFolderPath);
                        }
                    }
                }

                folder = null;
            }
            catch (Exception ex)
            {
                HandleError(ex, "frmShellOptions.AddFolder");
            }
        }

        /// <summary>
        /// Writes the current row count into the status bar, for example "Files in Queue List : 3",
        /// replacing the designer's "None" text.
        /// </summary>
        private void UpdateCount()
        {
            try
            {
                // Counts rows, not checked rows, so unchecked files are included in the number
                // shown.
                lblFilesInQueue.Text = "Files in Queue List : " + Conversions.ToString(lvFiles.Items.Count);
            }
            catch (Exception ex)
            {
                HandleError(ex, "frmShellOptions.UpdateCount");
            }
        }

        /// <summary>
        /// Adds one file row, keyed by its full path. A missing file or a path already present as a
        /// key returns quietly, so every caller may pass duplicates without extra checks.
        /// </summary>
        private void AddFileToList(string strFile)
        {
            try
            {
                ListViewItem item = null;
                string extension = "";
                string extensionWithoutDot = "";
                if (!File.Exists(strFile))
                {
                    return;
                }

                if (lvFiles.Items.ContainsKey(strFile))
                {
                    return;
                }

                // Two forms of the extension are read: the first is used to look up the image list
                // and ask the shell for an icon, and the second is the key the image is stored
                // under and the row's image key.
                extension = mFileHandling.GetExtensionNameFromFileName(strFile);
                extensionWithoutDot = mFileHandling.GetExtensionNameWithoutDotFromFileName(strFile);
                if (!ilFiles.Images.ContainsKey(extension))
                {
                    // The shell icon lookup may throw; in that case a blank resource image is
                    // stored under the same key, and if that also fails the row is added with an
                    // image key that has no image.
                    try
                    {
                        System.Drawing.Icon fileIcon = FileAssociatedIcon.GetIconForExtension(extension, ShellIconSize.SmallIcon);
                        ilFiles.Images.Add(extensionWithoutDot, fileIcon);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            ilFiles.Images.Add(extensionWithoutDot, My.Resources.files.blank);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                FileInfo fileInfo = new FileInfo(strFile);
                // The row's Name is the full path, which makes it the key that ContainsKey and
                // IndexOfKey use elsewhere; the visible text is the file name only.
                item = lvFiles.Items.Add(strFile, mFileHandling.fncGetFileName(strFile), extensionWithoutDot);
                item.Tag = strFile;
                // The sub-items are added in the same order as the columns created in
                // ReadUISettings: Size, Type, Created, Modified, Folder. Length is never negative,
                // so the checked cast to ulong does not throw.
                item.SubItems.Add(mFileHandling.GetFileSizeFromBytes(checked((ulong)fileInfo.Length)));
                item.SubItems.Add(mFileTypeInfo.GetFileTypeInfo(strFile));
                item.SubItems.Add(Conversions.ToString(fileInfo.CreationTime));
                item.SubItems.Add(Conversions.ToString(fileInfo.LastWriteTime));
                item.SubItems.Add(mFileHandling.fncGetFolderPath(strFile));
                // New rows always start checked, whatever state the select-all box is in.
                item.Checked = true;
            }
            catch (Exception ex)
            {
                HandleError(ex, "frmShellOptions.AddFileToList");
            }
        }

        /// <summary>
        /// Shows a multi-select open dialog and returns the chosen paths, or null on cancel or
        /// error. On OK it remembers the folder of the first chosen file and saves the UI settings
        /// at once, so the next dialog opens there.
        /// </summary>
        public string[] OpenFileFromDisk(string strFilter)
        {
            string[] result = null;
            try
            {
                string[] files = null;
                // Relies on mMain.objUISettings, which ReadUISettings creates at load; if it is
                // null the exception is caught below and null is returned.
                if (Directory.Exists(mMain.objUISettings.strPdfFolder))
                {
                    OpenFileDialog1.InitialDirectory = mMain.objUISettings.strPdfFolder;
                }

                OpenFileDialog1.Filter = strFilter;
                // Clearing FileName keeps the designer's placeholder text "OpenFileDialog1" out of
                // the dialog's name box.
                OpenFileDialog1.FileName = "";
                if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    files = OpenFileDialog1.FileNames;
                    string firstFile = "";
                    if (files.Count() > 0)
                    {
                        firstFile = files[0];
                        // Only the first path is checked for existence, because it alone decides
                        // the remembered folder.
                        if (File.Exists(firstFile))
                        {
                            mMain.objUISettings.strPdfFolder = mFileHandling.fncGetFolderPath(firstFile);
                            mMain.objUISettings.SaveUICommon();
                        }
                    }
                }

                result = files;
            }
            catch (Exception ex)
            {
                HandleError(ex, "FileOI.OpenFileFromDisk");
            }

            return result;
        }

        /// <summary>
        /// License checking and settings loading sit in separate try blocks, so a licensing
        /// exception is reported by GuiException and the settings and columns are still read.
        /// </summary>
        private void fMain_Load(object sender, EventArgs e)
        {
            try
            {
                // License check runs before any UI settings are read; if the user dismisses the
                // nag dialog without a valid license, CheckLicense returns false and
                // Application.Exit is posted to run after this load, so the second try block
                // below still runs ReadUISettings before the closing form saves them.
                LicensingLibrary license = new LicensingLibrary(_productCode, _productName, _webSite, string.Empty, string.Empty);
                license.TrialDays = _trialDays;
                // The result of this first check is not used; the decision rests on LicensedUser,
                // which the call is expected to update.
                license.CheckLicense();
                if (!license.LicensedUser)
                {
                    // The nag dialog is modal, so the second CheckLicense call sees whatever the
                    // user entered there.
                    new frmNag(license, "http://vendor.example").ShowDialog(this);
                    if (!license.CheckLicense())
                    {
                        // Exit is posted through BeginInvoke instead of being called here, so it
                        // runs only after Load has returned to the message loop.
                        BeginInvoke(new MethodInvoker(Application.Exit));
                    }

                    if (license.LicensedUser)
                    {
                        _trialMode = false;
                    }
                }
                else
                {
                    // An already licensed user skips the nag entirely and leaves trial mode
                    // straight away.
                    _trialMode = false;
                }
            }
            catch (Exception ex)
            {
                // Licensing failures go to GuiException rather than to HandleError, which every
                // other handler in this form uses.
                GuiException.HandleException(ex);
            }

            try
            {
                // ReadUISettings must run first: it creates the settings object and adds the named
                // columns that the lookup below depends on.
                ReadUISettings();
                // m_SortingColumn is null on a fresh form, so the saved column is looked up by
                // name; the saved order marker is flipped because SortFilesList toggles the arrow
                // when it sorts, and the sort below turns it back to the saved order.
                if (m_SortingColumn == null)
                {
                    if (lvFiles.Columns.ContainsKey(mMain.objUISettings.SortingColumnName))
                    {
                        m_SortingColumn = lvFiles.Columns[mMain.objUISettings.SortingColumnName];
                        if (m_SortingColumn != null)
                        {
                            string prefix = "";
                            // SaveUISettings stores the marker with a trailing space, such as ">
                            // ", so it is trimmed before comparison. Saved "> " gives the header
                            // "< File Name" before the sort, and any other saved value adds no
                            // marker.
                            if (Strings.Trim(mMain.objUISettings.SortingColumnOrder) == ">")
                            {
                                prefix = "< ";
                            }
                            else if (Strings.Trim(mMain.objUISettings.SortingColumnOrder) == "<")
                            {
                                prefix = "> ";
                            }

                            m_SortingColumn.Text = prefix + m_SortingColumn.Text;
                            SortFilesList(m_SortingColumn.Index);
                        }
                    }
                }
                else
                {
                    // This branch only flips the marker text and does not sort again.
                    if (m_SortingColumn.Text.StartsWith("> "))
                    {
                        m_SortingColumn.Text = Strings.Replace(m_SortingColumn.Text, "> ", "< ", 1, -1, CompareMethod.Binary);
                    }
                    else if (m_SortingColumn.Text.StartsWith("< "))
                    {
                        m_SortingColumn.Text = Strings.Replace(m_SortingColumn.Text, "< ", "> ", 1, -1, CompareMethod.Binary);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "FileOI.fMain_Load");
            }
        }

        /// <summary>
        /// Settings are written on every close, including the exit posted from fMain_Load when the
        /// license check fails.
        /// </summary>
        private void fMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveUISettings();
        }

        /// <summary>
        /// Creates a new settings object, reads it, sets the title and edition label, adds the six
        /// list columns with stored widths and restores the window state. Every call adds six more
        /// columns, and Load calls it once.
        /// </summary>
        private void ReadUISettings()
        {
            try
            {
                mMain.objUISettings = new cUISettings();
                mMain.objUISettings.ReadUICommon();
                string edition = "";
                // The edition text comes from mLicense.blnRegistered, not from the
                // LicensingLibrary object checked in fMain_Load.
                if (mLicense.blnRegistered)
                {
                    edition = "LORSARIX";
                }
                else
                {
                    edition = "FREE EDITION";
                }

                lblVersion.Text = edition;
                this.Text = string.Concat("LorsaRix PDF Protect (", mFunctions.fncAppVersion(), ") ", edition);
                int colFile = mMain.objUISettings.Col_File;
                int colType = mMain.objUISettings.Col_Type;
                int colCreated = mMain.objUISettings.Col_Created;
                int colModified = mMain.objUISettings.Col_Modified;
                int colSize = mMain.objUISettings.Col_Size;
                int colFolder = mMain.objUISettings.Col_Folder;
                // A stored width of zero is treated as unset and replaced by a default: 200 for
                // File and Folder, 150 for Created and Modified, 100 for Size and Type.
                if (colFile == 0)
                {
                    colFile = 200;
                }

                if (colCreated == 0)
                {
                    colCreated = 150;
                }

                if (colModified == 0)
                {
                    colModified = 150;
                }

                if (colFolder == 0)
                {
                    colFolder = 200;
                }

                if (colSize == 0)
                {
                    colSize = 100;
                }

                if (colType == 0)
                {
                    colType = 100;
                }

                // Each column's key and Tag is the same string that SaveUISettings uses to read
                // widths back and that fMain_Load looks up as the saved sort column.
                lvFiles.Columns.Add("Col_File", "File Name", colFile).Tag = "Col_File";
                lvFiles.Columns.Add("Col_Size", "Size", colSize).Tag = "Col_Size";
                lvFiles.Columns.Add("Col_Type", "Type", colType).Tag = "Col_Type";
                lvFiles.Columns.Add("Col_Created", "Created", colCreated).Tag = "Col_Created";
                lvFiles.Columns.Add("Col_Modified", "Modified", colModified).Tag = "Col_Modified";
                lvFiles.Columns.Add("Col_Folder", "Folder", colFolder).Tag = "Col_Folder";
                int formWidth = mMain.objUISettings.Form_Width;
                int formHeight = mMain.objUISettings.Form_Height;
                // The saved size is raised to at least 800 by 500; for example, a stored 640 by
                // 480 opens as 800 by 500.
                if (formWidth < 800)
                {
                    formWidth = 800;
                }

                if (formHeight < 500)
                {
                    formHeight = 500;
                }

                // The stored integer is cast straight to FormWindowState. Zero is Normal, so a
                // missing value gives a normal window.
                WindowState = (FormWindowState)mMain.objUISettings.WindowState;
                if (WindowState == FormWindowState.Minimized)
                {
                    // A minimized state becomes Normal, and in that branch the saved width and
                    // height are not applied, so the designer size is kept.
                    WindowState = FormWindowState.Normal;
                }
                else
                {
                    this.Width = formWidth;
                    this.Height = formHeight;
                }

                // On a fresh form m_SortingColumn is still null here, so this sort runs only if a
                // sort column was set before the call.
                if (m_SortingColumn != null)
                {
                    SortFilesList(m_SortingColumn.Index);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "FileOI.ReadUISettings");
            }
        }

        /// <summary>
        /// Deletes the temporary folder if one is recorded, then stores column widths, sort column
        /// and order, window state and size, and saves. An exception at any step, such as a missing
        /// column key, is reported and skips the final save.
        /// </summary>
        private void SaveUISettings()
        {
            try
            {
                if (strTempSubFolder != "")
                {
                    if (Directory.Exists(strTempSubFolder))
                    {
                        try
                        {
                            // Deletion errors are swallowed so a locked or vanished folder does
                            // not stop the settings from being saved.
                            Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(strTempSubFolder, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.DeletePermanently);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    strTempSubFolder = "";
                }

                // Widths are read by column key; if ReadUISettings failed before adding the
                // columns, this line throws and the catch below takes over.
                mMain.objUISettings.Col_File = lvFiles.Columns["Col_File"].Width;
                mMain.objUISettings.Col_Type = lvFiles.Columns["Col_Type"].Width;
                mMain.objUISettings.Col_Created = lvFiles.Columns["Col_Created"].Width;
                mMain.objUISettings.Col_Modified = lvFiles.Columns["Col_Modified"].Width;
                mMain.objUISettings.Col_Size = lvFiles.Columns["Col_Size"].Width;
                mMain.objUISettings.Col_Folder = lvFiles.Columns["Col_Folder"].Width;
                if (m_SortingColumn != null)
                {
                    // The column's Name is saved, which is the key fMain_Load searches for, not
                    // the header text with its marker.
                    mMain.objUISettings.SortingColumnName = m_SortingColumn.Name;
                    if (m_SortingColumn.Text.StartsWith("> "))
                    {
                        mMain.objUISettings.SortingColumnOrder = "> ";
                    }
                    else if (m_SortingColumn.Text.StartsWith("< "))
                    {
                        mMain.objUISettings.SortingColumnOrder = "< ";
                    }
                }

                // A minimized state is never stored, so the window cannot come back minimized.
                if (WindowState != FormWindowState.Minimized)
                {
                    mMain.objUISettings.WindowState = (int)WindowState;
                }

                // The size is stored only in the Normal state, so closing while maximized keeps
                // the last normal size for the next start.
                if (WindowState == FormWindowState.Normal)
                {
                    mMain.objUISettings.Form_Width = this.Width;
                    mMain.objUISettings.Form_Height = this.Height;
                }

                mMain.objUISettings.SaveUICommon();
            }
            catch (Exception ex)
            {
                HandleError(ex, "frmShellOptions.SaveUISettings");
            }
        }

        /// <summary>
        /// Sets every row's check box to match the select-all box. It acts only on rows present
        /// now; rows added later start checked anyway.
        /// </summary>
        private void chkAllFiles_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in lvFiles.Items)
                {
                    item.Checked = chkAllFiles.Checked;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "MSOffice.lblFolderName_CheckedChanged");
            }
        }

        /// <summary>
        /// With at least one row checked, shows the save-options dialog and, on OK, builds the file
        /// queue and then opens the progress dialog modally. The queue is built before the progress
        /// form exists, and that form is kept in mMain.frmProgress.
        /// </summary>
        private void subReprocessPDFs()
        {
            try
            {
                if (lvFiles.CheckedItems.Count > 0)
                {
                    fSaveFilesAsPdf saveDialog = new fSaveFilesAsPdf();
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        UpdateFilesQueue();
                        mMain.frmProgress = new fProgress();
                        mMain.frmProgress.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "MSOffice.subReprocessPDFs");
            }
        }

        /// <summary>
        /// Rebuilds mGlobal.PDFParameters.dicFiles from the checked rows, giving each a source path
        /// and a ".pdf.tmp" output path chosen by the global output choice. Choices 0 and 1 write
        /// beside the source, with 1 also copying the source to a "-backup.pdf" file first; choice
        /// 2 uses the configured destination folder.
        /// </summary>
        private void UpdateFilesQueue()
        {
            try
            {
                ListViewItem item = null;
                string sourceFile = "";
                string outputFile = "";
                string outputFolder = "";
                string backupFile = "";
                // The dictionary is cleared first, so only the current checked rows are queued.
                mGlobal.PDFParameters.dicFiles.Clear();
                foreach (ListViewItem checkedItem in lvFiles.CheckedItems)
                {
                    item = checkedItem;
                    mGlobal.cFileInfo fileInfo = new mGlobal.cFileInfo();
                    sourceFile = item.Name;
                    switch (mGlobal.objGlobalSettings.intOutputChoice)
                    {
                        case 0:
                            outputFolder = mFileHandling.fncGetFolderPath(sourceFile);
                            break;
                        case 1:
                            outputFolder = mFileHandling.fncGetFolderPath(sourceFile);
                            // Example for choice 1: source C:\Docs\a.pdf gives backup
                            // C:\Docs\a-backup.pdf, made with SafeFileCopy before any processing.
                            backupFile = mFileHandling.fncClearEndSlash(outputFolder) + "\\" + mFileHandling.GetFileNameWithoutExtension(sourceFile) + "-backup.pdf";
                            mFileHandling.SafeFileCopy(sourceFile, backupFile);
                            break;
                        case 2:
                            outputFolder = mGlobal.objGlobalSettings.FolderDestinationFolder;
                            break;
                    }

                    // Example: source C:\Docs\a.pdf with choice 0 gives C:\Docs\a.pdf.tmp. With
                    // choice 2 and a destination of D:\Out, it gives D:\Out\a.pdf.tmp, and the
                    // source is copied there first.
                    outputFile = mFileHandling.fncClearEndSlash(outputFolder) + "\\" + mFileHandling.GetFileNameWithoutExtension(sourceFile) + ".pdf.tmp";
                    if (mGlobal.objGlobalSettings.intOutputChoice == 2)
                    {
                        mFileHandling.SafeFileCopy(sourceFile, outputFile);
                    }

                    if (sourceFile == "")
                    {
                        sourceFile = Conversions.ToString(item.Tag);
                    }

                    fileInfo.SourceFile = sourceFile;
                    fileInfo.OutputFile = outputFile;
                    // The dictionary is keyed by source path; a second row with the same path is
                    // not added again.
                    if (!mGlobal.PDFParameters.dicFiles.ContainsKey(sourceFile))
                    {
                        mGlobal.PDFParameters.dicFiles.Add(sourceFile, fileInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "frmShellOptions.UpdateFilesQueue");
            }
        }

        /// <summary>
        /// A header click sorts by that column through the shared helper, which also updates
        /// m_SortingColumn.
        /// </summary>
        private void lvFiles_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                SortFilesList(e.Column);
            }
            catch (Exception ex)
            {
                HandleError(ex, "MSOffice.lvEmails_ColumnClick");
            }
        }

        /// <summary>
        /// Sets the flag only; the running loop sees it at its next per-file check.
        /// </summary>
        private void cbCancelLoading_ButtonClick(object sender, EventArgs e)
        {
            blnCancelLoading = true;
        }

        /// <summary>
        /// Builds and checks a fresh license object on each open, only to pass its AdditionalInfo
        /// text to the About dialog.
        /// </summary>
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LicensingLibrary license = new LicensingLibrary(_productCode, _productName, _webSite, string.Empty, string.Empty);
            license.TrialDays = _trialDays;
            license.CheckLicense();
            new frmAbout(_productName, _formCaption, _companyName, _webSite, "info@vendor.example", "support@vendor.example", license.AdditionalInfo).ShowDialog(this);
        }

        private void ProductWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mUrl.ProductUrl();
        }

        private void FAQsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mUrl.KnowledgeBaseUrl();
        }

        private void CheckSupportValidityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mLicense.subCheckSupportSubscription();
        }

        /// <summary>
        /// Passes a fresh license object, set up with the product values and trial days but not
        /// checked, to the registration dialog.
        /// </summary>
        private void LicenseInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LicensingLibrary license = new LicensingLibrary(_productCode, _productName, _webSite, string.Empty, string.Empty);
            license.TrialDays = _trialDays;
            new frmRegistration(license).ShowDialog(this);
        }

        private void HelpManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mMain.OpenHelpPDFFile();
        }

        /// <summary>
        /// Ctrl+A selects every row, Ctrl+Z clears the selection, and Delete removes the selected
        /// rows; other keys are ignored.
        /// </summary>
        private void lvFiles_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.A && e.Control)
                {
                    if (lvFiles.Items.Count > 0)
                    {
                        foreach (ListViewItem item in lvFiles.Items)
                        {
                            item.Selected = true;
                        }
                    }
                }
                else if (e.KeyCode == Keys.Z && e.Control)
                {
                    if (lvFiles.Items.Count > 0)
                    {
                        foreach (ListViewItem item in lvFiles.Items)
                        {
                            item.Selected = false;
                        }
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    RemoveFiles();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "lvEmails_KeyDown");
            }
        }

        /// <summary>
        /// Removes the selected rows and refreshes the count; with no selection nothing happens and
        /// the count is left unchanged. The list of names is used only to decide that there is
        /// something to remove.
        /// </summary>
        private void RemoveFiles()
        {
            try
            {
                if (lvFiles.SelectedItems.Count > 0)
                {
                    ListViewItem item = null;
                    string fileName = "";
                    if (lvFiles.SelectedItems.Count == 1)
                    {
                        item = lvFiles.SelectedItems[0];
                        item.Remove();
                    }
                    else
                    {
                        List<string> fileNames = new List<string>();
                        foreach (ListViewItem selectedItem in lvFiles.SelectedItems)
                        {
                            item = selectedItem;
                            fileName = item.Name;
                            fileNames.Add(fileName);
                        }

                        if (fileNames.Count > 0)
                        {
                            foreach (ListViewItem selectedItem in lvFiles.SelectedItems)
                            {
                                item = selectedItem;
                                item.Remove();
                            }
                        }
                    }

                    UpdateCount();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "RemoveMsgFiles");
            }
        }

        private void cmdReprocessPdfs_Click(object sender, EventArgs e)
        {
            subReprocessPDFs();
        }

        /// <summary>
        /// Dropped files or folders from outside are accepted as a copy. A drag of this list's own
        /// selected rows is a copy when the Ctrl flag is set in KeyState and a move otherwise. Any
        /// other data leaves the effect at None, so the drop is refused.
        /// </summary>
        private void lvFiles_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else if (e.Data.GetDataPresent(typeof(System.Windows.Forms.ListView.SelectedListViewItemCollection)))
                {
                    // 8 is the CTRL key state flag
                    if ((e.KeyState & 8) == 8)
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "frmShellOptions.lvFiles_DragEnter");
            }
        }

        /// <summary>
        /// Handles both kinds of drop. External files go to LoadDraggedFilesToListView; otherwise
        /// the dragged rows are cloned and inserted before the row under the cursor, and the move
        /// is finished later in lvFiles_MouseMove.
        /// </summary>
        private void lvFiles_DragDrop(object sender, DragEventArgs e)
        {
            System.Windows.Forms.ListView listView = null;
            ListViewHitTestInfo hitInfo = null;
            System.Windows.Forms.ListView.SelectedListViewItemCollection draggedItems = null;
            try
            {
                listView = (System.Windows.Forms.ListView)sender;
                // The cursor position is converted to list coordinates, because HitTest needs
                // client coordinates.
                Point clientPoint = listView.PointToClient(Cursor.Position);
                hitInfo = listView.HitTest(clientPoint);
                // hitItem is cleared on every drop, so lvFiles_MouseMove removes nothing unless
                // this drop lands on a row.
                hitItem = null;
                draggedItems = (System.Windows.Forms.ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(System.Windows.Forms.ListView.SelectedListViewItemCollection));
                string[] files = null;
                // For a drag of the list's own rows there is no file-drop data, so files is null,
                // Count() throws and the catch moves on to the reorder step.
                files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files.Count() > 0)
                {
                    LoadDraggedFilesToListView(files);
                    return;
                }
            }
            catch (Exception)
            {
                // No dropped files: the list items are being reordered
            }

            try
            {
                // The item sorter is removed so that inserting clones does not re-sort the list
                // and move them away from the drop point.
                lvFiles.ListViewItemSorter = null;
                ListViewItem insertedItem = null;
                if (hitInfo != null)
                {
                    hitItem = hitInfo.Item;
                }

                // A drop on empty space below the last row leaves hitItem null, so no clones are
                // inserted and the originals stay where they are.
                if (hitItem != null)
                {
                    // Each clone goes in at the target's current index, and the target shifts down
                    // after each insert, so the clones keep the dragged order. For example, with
                    // the target at index 2 and rows A, B dragged, A goes to 2, the target moves
                    // to 3, and B goes to 3.
                    foreach (ListViewItem draggedItem in draggedItems)
                    {
                        string itemName = draggedItem.Name;
                        // Clones are inserted before the item under the cursor and keep the
                        // original Name so they stay keyed by full path; they are left unselected
                        // (Mono's Clone copies the selection), so the drag source removes only the
                        // originals.
                        insertedItem = listView.Items.Insert(hitItem.Index, (ListViewItem)draggedItem.Clone());
                        insertedItem.Name = itemName;
                        insertedItem.Selected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "frmShellOptions.lvFiles_DragDrop");
            }
        }

        /// <summary>
        /// Adds dropped paths: a folder contributes only the PDFs directly inside it, with no
        /// recursion, and a file is added if it is a PDF. There is no progress bar, cancel check or
        /// re-sort here.
        /// </summary>
        private void LoadDraggedFilesToListView(string[] files)
        {
            try
            {
                string path = "";
                DirectoryInfo folder = null;
                bool addFile = true;
                // One count is shared across all dropped paths, so the trial cap of ten covers the
                // whole drop, not each folder.
                int listCount = lvFiles.Items.Count;
                for (int index = 0; index < files.Length; index++)
                {
                    path = files[index];
                    if (Directory.Exists(path))
                    {
                        folder = new DirectoryInfo(path);
                        if (folder != null)
                        {
                            foreach (FileInfo file in folder.GetFiles())
                            {
                                addFile = true;
                                if (mFileHandling.IsPdfFile(file.FullName))
                                {
                                    if (mLicense.IsTrialOver() && listCount >= 10)
                                    {
                                        mLicense.subNagUpgradeToPaidVersion();
                                        // This break leaves only the current folder's file loop;
                                        // the outer loop goes on to the next dropped path, which
                                        // meets the cap again at its first PDF.
                                        break;
                                    }

                                    if (mLicense.IsTrialOver())
                                    {
                                        if (!mFileHandling.IsPdfFile(file.FullName))
                                        {
                                            addFile = false;
                                        }
                                    }

                                    if (addFile)
                                    {
                                        listCount = checked(listCount + 1);
                                        AddFileToList(file.FullName);
                                    }
                                }
                            }
                        }

                        folder = null;
                    }
                    else
                    {
                        addFile = true;
                        if (mFileHandling.IsPdfFile(path))
                        {
                            if (mLicense.IsTrialOver() && listCount >= 10)
                            {
                                mLicense.subNagUpgradeToPaidVersion();
                                // In the single-file branch the break ends the outer loop, so no
                                // later dropped paths are handled.
                                break;
                            }

                            if (mLicense.IsTrialOver())
                            {
                                if (!mFileHandling.IsPdfFile(path))
                                {
                                    addFile = false;
                                }
                            }

                            if (addFile)
                            {
                                listCount = checked(listCount + 1);
                                AddFileToList(path);
                            }
                        }
                    }
                }

                // The count is refreshed once after all dropped paths have been processed.
                UpdateCount();
            }
            catch (Exception ex)
            {
                HandleError(ex, "frmShellOptions.LoadDraggedFilesToListView");
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            RemoveFiles();
        }

        /// <summary>
        /// Any movement with the left button held starts a drag of the selected rows. DoDragDrop
        /// does not return until the drop finishes, so lvFiles_DragDrop has already run and set
        /// hitItem by the time its result is checked here.
        /// </summary>
        private void lvFiles_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    System.Windows.Forms.ListView listView = (System.Windows.Forms.ListView)sender;
                    if (listView.DoDragDrop(listView.SelectedItems, DragDropEffects.Copy | DragDropEffects.Move) == DragDropEffects.Move)
                    {
                        // hitItem is set only when the drop landed on a row of this list, so a
                        // move onto another target or onto empty space leaves the originals in
                        // place.
                        if (hitItem != null)
                        {
                            foreach (ListViewItem item in listView.SelectedItems)
                            {
                                // Removing the original leaves its clone as the only row with that
                                // key, so IndexOfKey on the next line finds the clone's position.
                                listView.Items.Remove(item);
                                // The original then takes its clone's place: Mono's list still
                                // holds the pressed item after the drag and reads it at the next
                                // click.
                                listView.Items[listView.Items.IndexOfKey(item.Name)] = item;
                            }

                            // Cleared so the next drag starts without a stale target.
                            hitItem = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, "frmShellOptions.lvFiles_MouseMove");
            }
        }

        /// <summary>
        /// Removes every row, checked or not, and sets the count label to 0; the sort column and
        /// settings are left as they are.
        /// </summary>
        private void cmdClearList_Click(object sender, EventArgs e)
        {
            lvFiles.Items.Clear();
            UpdateCount();
        }
    }
}
