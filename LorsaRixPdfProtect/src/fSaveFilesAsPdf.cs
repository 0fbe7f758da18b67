using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;    
using System.Windows.Forms;
using LorsaRix.PdfProtectHelper;


namespace LorsaRix.PdfProtect
{
    [DesignerGenerated()]
    public class fSaveFilesAsPdf : Form
    {
        public fSaveFilesAsPdf()
        {
            Load += fSaveFilesAsPdf_Load;
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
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

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fSaveFilesAsPdf));
            Label2 = new System.Windows.Forms.Label();
            tbDestinationFolder = new System.Windows.Forms.TextBox();
            cmdBrowse = new System.Windows.Forms.Button();
            cmdConvert = new System.Windows.Forms.Button();
            lblWarning = new System.Windows.Forms.Label();
            FBD = new System.Windows.Forms.FolderBrowserDialog();
            cmdCancel = new System.Windows.Forms.Button();
            PictureBox1 = new System.Windows.Forms.PictureBox();
            GroupBox4 = new System.Windows.Forms.GroupBox();
            chkIgnorePassword = new System.Windows.Forms.CheckBox();
            chkPDFGrayscale = new System.Windows.Forms.CheckBox();
            Label1 = new System.Windows.Forms.Label();
            optOriginalFile = new System.Windows.Forms.RadioButton();
            optBackUpFile = new System.Windows.Forms.RadioButton();
            optCustomFolder = new System.Windows.Forms.RadioButton();
            ilProfileButtons = new System.Windows.Forms.ImageList(components);
            Label14 = new System.Windows.Forms.Label();
            cbRemoveSecurity = new System.Windows.Forms.Button();
            cbNewSecurity = new System.Windows.Forms.Button();
            cbEditSecurity = new System.Windows.Forms.Button();
            lbTemplatesSecurity = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(PictureBox1)).BeginInit();
            GroupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label2
            // 
            Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label2.Location = new System.Drawing.Point(67, 22);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(703, 39);
            Label2.TabIndex = 0;
            Label2.Text = "Reprocess PDF files with the following options";
            // 
            // tbDestinationFolder
            // 
            tbDestinationFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbDestinationFolder.Location = new System.Drawing.Point(40, 409);
            tbDestinationFolder.Name = "tbDestinationFolder";
            tbDestinationFolder.Size = new System.Drawing.Size(594, 23);
            tbDestinationFolder.TabIndex = 11;
            // 
            // cmdBrowse
            // 
            cmdBrowse.Image = (System.Drawing.Image)resources.GetObject("cmdBrowse.Image");
            cmdBrowse.Location = new System.Drawing.Point(640, 405);
            cmdBrowse.Name = "cmdBrowse";
            cmdBrowse.Size = new System.Drawing.Size(128, 30);
            cmdBrowse.TabIndex = 12;
            cmdBrowse.Text = "Browse...";
            cmdBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            cmdBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            cmdBrowse.UseVisualStyleBackColor = true;
            // 
            // cmdConvert
            // 
            cmdConvert.Image = (System.Drawing.Image)resources.GetObject("cmdConvert.Image");
            cmdConvert.Location = new System.Drawing.Point(484, 468);
            cmdConvert.Name = "cmdConvert";
            cmdConvert.Size = new System.Drawing.Size(142, 35);
            cmdConvert.TabIndex = 14;
            cmdConvert.Text = "Reprocess";
            cmdConvert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            cmdConvert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            cmdConvert.UseVisualStyleBackColor = true;
            // 
            // lblWarning
            // 
            lblWarning.ForeColor = System.Drawing.Color.Red;
            lblWarning.Location = new System.Drawing.Point(16, 468);
            lblWarning.Name = "lblWarning";
            lblWarning.Size = new System.Drawing.Size(444, 40);
            lblWarning.TabIndex = 13;
            lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(632, 468);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(142, 35);
            cmdCancel.TabIndex = 15;
            cmdCancel.Text = "&Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            // 
            // PictureBox1
            // 
            PictureBox1.BackColor = System.Drawing.Color.Silver;
            PictureBox1.Location = new System.Drawing.Point(4, 448);
            PictureBox1.Name = "PictureBox1";
            PictureBox1.Size = new System.Drawing.Size(770, 1);
            PictureBox1.TabIndex = 41;
            PictureBox1.TabStop = false;
            // 
            // GroupBox4
            // 
            GroupBox4.Controls.Add(chkIgnorePassword);
            GroupBox4.Controls.Add(chkPDFGrayscale);
            GroupBox4.Location = new System.Drawing.Point(17, 261);
            GroupBox4.Name = "GroupBox4";
            GroupBox4.Size = new System.Drawing.Size(753, 47);
            GroupBox4.TabIndex = 6;
            GroupBox4.TabStop = false;
            GroupBox4.Text = "Other Options";
            // 
            // chkIgnorePassword
            // 
            chkIgnorePassword.Location = new System.Drawing.Point(243, 19);
            chkIgnorePassword.Name = "chkIgnorePassword";
            chkIgnorePassword.Size = new System.Drawing.Size(264, 17);
            chkIgnorePassword.TabIndex = 1;
            chkIgnorePassword.Text = "Ignore password protected PDF files";
            chkIgnorePassword.UseVisualStyleBackColor = true;
            // 
            // chkPDFGrayscale
            // 
            chkPDFGrayscale.AutoSize = true;
            chkPDFGrayscale.Location = new System.Drawing.Point(15, 19);
            chkPDFGrayscale.Name = "chkPDFGrayscale";
            chkPDFGrayscale.Size = new System.Drawing.Size(174, 17);
            chkPDFGrayscale.TabIndex = 0;
            chkPDFGrayscale.Text = "Render PDF to Grayscale Color";
            chkPDFGrayscale.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            Label1.Location = new System.Drawing.Point(14, 321);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(58, 13);
            Label1.TabIndex = 7;
            Label1.Text = "Output File";
            // 
            // optOriginalFile
            // 
            optOriginalFile.AutoSize = true;
            optOriginalFile.Location = new System.Drawing.Point(28, 340);
            optOriginalFile.Name = "optOriginalFile";
            optOriginalFile.Size = new System.Drawing.Size(142, 17);
            optOriginalFile.TabIndex = 8;
            optOriginalFile.TabStop = true;
            optOriginalFile.Text = "Overwrite the Original file";
            optOriginalFile.UseVisualStyleBackColor = true;
            // 
            // optBackUpFile
            // 
            optBackUpFile.AutoSize = true;
            optBackUpFile.Location = new System.Drawing.Point(28, 363);
            optBackUpFile.Name = "optBackUpFile";
            optBackUpFile.Size = new System.Drawing.Size(178, 17);
            optBackUpFile.TabIndex = 9;
            optBackUpFile.TabStop = true;
            optBackUpFile.Text = "Save Original file as .backup.pdf";
            optBackUpFile.UseVisualStyleBackColor = true;
            // 
            // optCustomFolder
            // 
            optCustomFolder.AutoSize = true;
            optCustomFolder.Location = new System.Drawing.Point(28, 386);
            optCustomFolder.Name = "optCustomFolder";
            optCustomFolder.Size = new System.Drawing.Size(152, 17);
            optCustomFolder.TabIndex = 10;
            optCustomFolder.TabStop = true;
            optCustomFolder.Text = "Save in the following folder";
            optCustomFolder.UseVisualStyleBackColor = true;
            // 
            // ilProfileButtons
            // 
            ilProfileButtons.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ilProfileButtons.ImageStream");
            ilProfileButtons.TransparentColor = System.Drawing.Color.Transparent;
            ilProfileButtons.Images.SetKeyName(0, "save");
            ilProfileButtons.Images.SetKeyName(1, "new");
            ilProfileButtons.Images.SetKeyName(2, "delete");
            ilProfileButtons.Images.SetKeyName(3, "image");
            ilProfileButtons.Images.SetKeyName(4, "edit");
            // 
            // Label14
            // 
            Label14.BackColor = System.Drawing.SystemColors.InactiveCaption;
            Label14.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label14.Location = new System.Drawing.Point(16, 71);
            Label14.Name = "Label14";
            Label14.Size = new System.Drawing.Size(775, 15);
            Label14.TabIndex = 1;
            Label14.Text = "Available Profiles";
            // 
            // cbRemoveSecurity
            // 
            cbRemoveSecurity.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            cbRemoveSecurity.ImageKey = "delete";
            cbRemoveSecurity.ImageList = ilProfileButtons;
            cbRemoveSecurity.Location = new System.Drawing.Point(436, 158);
            cbRemoveSecurity.Name = "cbRemoveSecurity";
            cbRemoveSecurity.Size = new System.Drawing.Size(96, 24);
            cbRemoveSecurity.TabIndex = 5;
            cbRemoveSecurity.Text = "Delete";
            cbRemoveSecurity.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            cbRemoveSecurity.UseVisualStyleBackColor = true;
            // 
            // cbNewSecurity
            // 
            cbNewSecurity.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            cbNewSecurity.ImageKey = "new";
            cbNewSecurity.ImageList = ilProfileButtons;
            cbNewSecurity.Location = new System.Drawing.Point(436, 128);
            cbNewSecurity.Name = "cbNewSecurity";
            cbNewSecurity.Size = new System.Drawing.Size(96, 24);
            cbNewSecurity.TabIndex = 4;
            cbNewSecurity.Text = "New";
            cbNewSecurity.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            cbNewSecurity.UseVisualStyleBackColor = true;
            // 
            // cbEditSecurity
            // 
            cbEditSecurity.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            cbEditSecurity.ImageKey = "edit";
            cbEditSecurity.ImageList = ilProfileButtons;
            cbEditSecurity.Location = new System.Drawing.Point(436, 98);
            cbEditSecurity.Name = "cbEditSecurity";
            cbEditSecurity.Size = new System.Drawing.Size(96, 24);
            cbEditSecurity.TabIndex = 3;
            cbEditSecurity.Text = "Edit";
            cbEditSecurity.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            cbEditSecurity.UseVisualStyleBackColor = true;
            // 
            // lbTemplatesSecurity
            // 
            lbTemplatesSecurity.FormattingEnabled = true;
            lbTemplatesSecurity.Location = new System.Drawing.Point(16, 89);
            lbTemplatesSecurity.Name = "lbTemplatesSecurity";
            lbTemplatesSecurity.Size = new System.Drawing.Size(405, 160);
            lbTemplatesSecurity.TabIndex = 2;
            // 
            // fSaveFilesAsPdf
            // 
            AcceptButton = cmdConvert;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(784, 520);
            Controls.Add(Label14);
            Controls.Add(cbRemoveSecurity);
            Controls.Add(cbNewSecurity);
            Controls.Add(cbEditSecurity);
            Controls.Add(lbTemplatesSecurity);
            Controls.Add(optCustomFolder);
            Controls.Add(optBackUpFile);
            Controls.Add(optOriginalFile);
            Controls.Add(Label1);
            Controls.Add(GroupBox4);
            Controls.Add(cmdCancel);
            Controls.Add(PictureBox1);
            Controls.Add(lblWarning);
            Controls.Add(cmdConvert);
            Controls.Add(Label2);
            Controls.Add(cmdBrowse);
            Controls.Add(tbDestinationFolder);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "fSaveFilesAsPdf";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "PDF Options";
            ((System.ComponentModel.ISupportInitialize)(PictureBox1)).EndInit();
            GroupBox4.ResumeLayout(false);
            GroupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        internal Label Label2 { get; set; }
        internal TextBox tbDestinationFolder { get; set; }
        private Button _cmdBrowse;

        internal Button cmdBrowse
        {
            get
            {
                return _cmdBrowse;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = cmdBrowse_Click;
                Button withEventsField__cmdBrowse = _cmdBrowse;
                if (withEventsField__cmdBrowse != null)
                {
                    withEventsField__cmdBrowse.Click -= value1;
                }
                _cmdBrowse = value;
                withEventsField__cmdBrowse = _cmdBrowse;
                if (withEventsField__cmdBrowse != null)
                {
                    withEventsField__cmdBrowse.Click += value1;
                }
            }
        }

        private Button _cmdConvert;
        internal Button cmdConvert
        {
            get
            {
                return _cmdConvert;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = cmdConvert_Click;
                Button withEventsField__cmdConvert = _cmdConvert;
                if (withEventsField__cmdConvert != null)
                {
                    withEventsField__cmdConvert.Click -= value1;
                }
                _cmdConvert = value;
                withEventsField__cmdConvert = _cmdConvert;
                if (withEventsField__cmdConvert != null)
                {
                    withEventsField__cmdConvert.Click += value1;
                }
            }
        }

        internal FolderBrowserDialog FBD { get; set; }
        internal Label lblWarning { get; set; }
        internal Button cmdCancel { get; set; }
        internal PictureBox PictureBox1 { get; set; }
        internal GroupBox GroupBox4 { get; set; }
        internal CheckBox chkIgnorePassword { get; set; }
        internal CheckBox chkPDFGrayscale { get; set; }
        internal Label Label1 { get; set; }
        internal RadioButton optOriginalFile { get; set; }
        internal RadioButton optBackUpFile { get; set; }
        internal RadioButton optCustomFolder { get; set; }
        internal ImageList ilProfileButtons { get; set; }
        internal Label Label14 { get; set; }
        private Button _cbRemoveSecurity;

        internal Button cbRemoveSecurity
        {
            get
            {
                return _cbRemoveSecurity;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = cbRemoveSecurity_Click;
                Button withEventsField__cbRemoveSecurity = _cbRemoveSecurity;
                if (withEventsField__cbRemoveSecurity != null)
                {
                    withEventsField__cbRemoveSecurity.Click -= value1;
                }
                _cbRemoveSecurity = value;
                withEventsField__cbRemoveSecurity = _cbRemoveSecurity;
                if (withEventsField__cbRemoveSecurity != null)
                {
                    withEventsField__cbRemoveSecurity.Click += value1;
                }
            }
        }

        private Button _cbNewSecurity;

        internal Button cbNewSecurity
        {
            get
            {
                return _cbNewSecurity;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = cbNewSecurity_Click;
                Button withEventsField__cbNewSecurity = _cbNewSecurity;
                if (withEventsField__cbNewSecurity != null)
                {
                    withEventsField__cbNewSecurity.Click -= value1;
                }
                _cbNewSecurity = value;
                withEventsField__cbNewSecurity = _cbNewSecurity;
                if (withEventsField__cbNewSecurity != null)
                {
                    withEventsField__cbNewSecurity.Click += value1;
                }
            }
        }

        private Button _cbEditSecurity;

        internal Button cbEditSecurity
        {
            get
            {
                return _cbEditSecurity;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = cbEditSecurity_Click;
                Button withEventsField__cbEditSecurity = _cbEditSecurity;
                if (withEventsField__cbEditSecurity != null)
                {
                    withEventsField__cbEditSecurity.Click -= value1;
                }
                _cbEditSecurity = value;
                withEventsField__cbEditSecurity = _cbEditSecurity;
                if (withEventsField__cbEditSecurity != null)
                {
                    withEventsField__cbEditSecurity.Click += value1;
                }
            }
            
        }
        internal ListBox lbTemplatesSecurity { get; set; }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                optCustomFolder.Checked = true;
                FBD.Description = "Choose the destination folder where the PDF files will be saved";
                if (FBD.ShowDialog() == DialogResult.OK)
                    tbDestinationFolder.Text = FBD.SelectedPath;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "DocumentProcess.cmdBrowse_Click");
                ProjectData.ClearProjectError();
            }
        }
        private void cmdConvert_Click(object sender, EventArgs e)
        {
            try
            {
                if (lbTemplatesSecurity.Items.Count == 0)
                {
                    lblWarning.Text = "You need to define at least one security profile continue. Click 'New' button to create one";
                    return;
                }

                if (Operators.CompareString(lbTemplatesSecurity.Text, "", false) == 0)
                {
                    lblWarning.Text = "You need to choose a security profile from the list above to continue.";
                    return;
                }
               
                if (optOriginalFile.Checked)
                    mGlobal.objGlobalSettings.intOutputChoice = 0;
                else if (optBackUpFile.Checked)
                    mGlobal.objGlobalSettings.intOutputChoice = 1;
                else
                {
                    if (Operators.CompareString(tbDestinationFolder.Text, "", false) == 0)
                    {
                        lblWarning.Text = "Please choose a destination folder where the processed PDF files will be saved. Click 'Browse' to continue.";
                        return;
                    }
                    if (!My.MyProject.Computer.FileSystem.DirectoryExists(tbDestinationFolder.Text))
                    {
                        lblWarning.Text = "The folder you had entered is not valid. Click 'Browse' to continue.";
                        return;
                    }
                    mGlobal.objGlobalSettings.intOutputChoice = 2;
                }
                mGlobal.objGlobalSettings.FolderDestinationFolder = tbDestinationFolder.Text;
                mGlobal.objGlobalSettings.DefaultTemplateSecurity1 = lbTemplatesSecurity.Text;
                mGlobal.objGlobalSettings.intIgnorePassword = 0 - (chkIgnorePassword.Checked ? 1 : 0);
                mGlobal.objGlobalSettings.intPDFGrayscale = 0 - (chkPDFGrayscale.Checked ? 1 : 0);
                mGlobal.objGlobalSettings.WriteSettings();

                this.DialogResult = DialogResult.OK;
                
                this.Hide();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "DocumentProcess.cmdBrowse_Click");
                ProjectData.ClearProjectError();
            }
        }
        private void RememberChosenTemplateComboBoxesValues()
        {
            try
            {
                mGlobal.objGlobalSettings.DefaultTemplateSecurity1 = lbTemplatesSecurity.Text;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fSettings.RememberChosenTemplateComboBoxesValues");
                ProjectData.ClearProjectError();
            }
        }

        private void LoadTemplatesToComboBox(bool blnReload = false)
        {
            try
            {
                if (blnReload)
                    RememberChosenTemplateComboBoxesValues();

                lbTemplatesSecurity.Items.Clear();
                
                string strTemp = Conversions.ToString(mFunctions.fNZ(mSecurityWatermark.GetTemplatesFolder(), VariantType.Char));
                if (Operators.CompareString(strTemp, "", false) == 0)
                    return;

                foreach (string strFile in My.MyProject.Computer.FileSystem.GetFiles(strTemp))
                {
                    string s = mFileHandling.GetFileNameWithoutExtension(strFile);
                    if (Operators.CompareString(Strings.LCase(Strings.Right(strFile, Strings.Len(".sprofile"))), ".sprofile", false) == 0)
                        lbTemplatesSecurity.Items.Add(s);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmSettings.LoadTemplatesToComboBox");
                ProjectData.ClearProjectError();
                return;
            }

            try
            {
                if (Operators.CompareString(Strings.Trim(mGlobal.objGlobalSettings.DefaultTemplateSecurity1), "", false) != 0)
                {
                    lbTemplatesSecurity.Text = mGlobal.objGlobalSettings.DefaultTemplateSecurity1;
                }
            }
            catch (Exception)
            {
            }
        }
        private void fSaveFilesAsPdf_Load(System.Object sender, EventArgs e)
        {
            subloadOtherOptions();
        }
        private void subloadOtherOptions()
        {
            try
            {
                LoadTemplatesToComboBox(false);
                switch (mGlobal.objGlobalSettings.intOutputChoice)
                {
                    case 0:
                        optOriginalFile.Checked = true;
                        break;
                    case 1:
                        optBackUpFile.Checked = true;
                        break;
                    case 2:
                        optCustomFolder.Checked = true;
                        break;
                }
                tbDestinationFolder.Text = mGlobal.objGlobalSettings.FolderDestinationFolder;
                chkIgnorePassword.Checked = Convert.ToBoolean(mGlobal.objGlobalSettings.intIgnorePassword);
                chkPDFGrayscale.Checked = Convert.ToBoolean(mGlobal.objGlobalSettings.intPDFGrayscale);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmSettings.subloadOtherOptions");
                ProjectData.ClearProjectError();
            }
        }

        private void cbEditSecurity_Click(object sender, EventArgs e)
        {
            try
            {
                String strProfileName = "";
                frmSecurity fTemplateSecurity;

                strProfileName = Conversions.ToString(lbTemplatesSecurity.SelectedItem);
                if (Operators.CompareString(strProfileName, "", false) != 0)
                {
                    fTemplateSecurity = new frmSecurity();
                    fTemplateSecurity.TemplateNameToEdit = strProfileName;
                    fTemplateSecurity.ShowDialog();
                    try
                    {
                        fTemplateSecurity.Close();
                        fTemplateSecurity.Dispose();
                    }
                    catch (Exception ex)
                    {
                    }
                    finally
                    {
                        fTemplateSecurity = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fSettings.cbEditSecurity_Click");
                ProjectData.ClearProjectError();
            }
        }

        private void cbNewSecurity_Click(object sender, EventArgs e)
        {
            try
            {
                string strProfileName = "";
                frmSecurity fTemplateSecurity;

                strProfileName = Interaction.InputBox("Enter a name for the Profile", "New Profile", "Profile1", -1, -1);
                fTemplateSecurity = new frmSecurity();
                fTemplateSecurity.TemplateNameToEdit = strProfileName;
                if (fTemplateSecurity.ShowDialog() == DialogResult.OK)
                {
                    LoadTemplatesToComboBox(true);
                }
                try
                {
                    fTemplateSecurity.Close();
                    fTemplateSecurity.Dispose();
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    fTemplateSecurity = null;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fSettings.cbNewSecurity_Click");
                ProjectData.ClearProjectError();
            }
        }

        private void cbRemoveSecurity_Click(object sender, EventArgs e)
        {
            try
            {
                String strProfileName = "";
                String strProfileFullName = "";

                strProfileName = Conversions.ToString(lbTemplatesSecurity.SelectedItem);
                if (Operators.CompareString(strProfileName, "", false) != 0)
                {
                    strProfileFullName = mFileHandling.fncClearEndSlash(mSecurityWatermark.GetTemplatesFolder()) + @"\" + strProfileName + ".sprofile";
                    if (My.MyProject.Computer.FileSystem.FileExists(strProfileFullName))
                    {
                        My.MyProject.Computer.FileSystem.DeleteFile(strProfileFullName);
                    }
                    LoadTemplatesToComboBox(true);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fSettings.cbRemoveSecurity_Click");
                ProjectData.ClearProjectError();
            }
        }
    }
}
