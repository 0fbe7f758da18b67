using System;
using System.Windows.Forms;
using LorsaRix.PdfProtectHelper;

namespace LorsaRix.PdfProtect
{
    /// <summary>
    /// Edits the security profile named TemplateNameToEdit: the open and permissions passwords,
    /// each with its on/off box, and the allowed actions. OK saves it as
    /// "templates folder\name.sprofile"; Cancel, or a blank name, saves nothing.
    /// </summary>
    public class frmSecurity : Form
    {
        public string TemplateNameToEdit = "";

        public frmSecurity()
        {
            Load += frmSecurity_Load;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            chkOpenPassword = new System.Windows.Forms.CheckBox();
            txtOpenPassword = new System.Windows.Forms.TextBox();
            chkPermissionsPassword = new System.Windows.Forms.CheckBox();
            txtPermissionsPassword = new System.Windows.Forms.TextBox();
            GroupBox1 = new System.Windows.Forms.GroupBox();
            chkAllowPrinting = new System.Windows.Forms.CheckBox();
            chkAllowChanges = new System.Windows.Forms.CheckBox();
            chkAllowCopy = new System.Windows.Forms.CheckBox();
            chkAllowAnnotation = new System.Windows.Forms.CheckBox();
            chkAllowAssembly = new System.Windows.Forms.CheckBox();
            chkAllowFormFilling = new System.Windows.Forms.CheckBox();
            chkAllowAccessibility = new System.Windows.Forms.CheckBox();
            cmdOK = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkOpenPassword
            // 
            chkOpenPassword.Location = new System.Drawing.Point(12, 12);
            chkOpenPassword.Name = "chkOpenPassword";
            chkOpenPassword.Size = new System.Drawing.Size(180, 20);
            chkOpenPassword.Text = "Password to open the file";
            // 
            // txtOpenPassword
            // 
            txtOpenPassword.Location = new System.Drawing.Point(200, 12);
            txtOpenPassword.Name = "txtOpenPassword";
            txtOpenPassword.PasswordChar = '*';
            txtOpenPassword.Size = new System.Drawing.Size(200, 20);
            // 
            // chkPermissionsPassword
            // 
            chkPermissionsPassword.Location = new System.Drawing.Point(12, 40);
            chkPermissionsPassword.Name = "chkPermissionsPassword";
            chkPermissionsPassword.Size = new System.Drawing.Size(180, 20);
            chkPermissionsPassword.Text = "Permissions password";
            // 
            // txtPermissionsPassword
            // 
            txtPermissionsPassword.Location = new System.Drawing.Point(200, 40);
            txtPermissionsPassword.Name = "txtPermissionsPassword";
            txtPermissionsPassword.PasswordChar = '*';
            txtPermissionsPassword.Size = new System.Drawing.Size(200, 20);
            // 
            // GroupBox1
            // 
            GroupBox1.Controls.Add(chkAllowPrinting);
            GroupBox1.Controls.Add(chkAllowChanges);
            GroupBox1.Controls.Add(chkAllowCopy);
            GroupBox1.Controls.Add(chkAllowAnnotation);
            GroupBox1.Controls.Add(chkAllowAssembly);
            GroupBox1.Controls.Add(chkAllowFormFilling);
            GroupBox1.Controls.Add(chkAllowAccessibility);
            GroupBox1.Location = new System.Drawing.Point(12, 70);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(388, 110);
            GroupBox1.Text = "Allowed actions (with a permissions password)";
            chkAllowPrinting.Location = new System.Drawing.Point(12, 20);
            chkAllowPrinting.Size = new System.Drawing.Size(170, 20);
            chkAllowPrinting.Text = "Printing";
            chkAllowChanges.Location = new System.Drawing.Point(12, 42);
            chkAllowChanges.Size = new System.Drawing.Size(170, 20);
            chkAllowChanges.Text = "Changing the document";
            chkAllowCopy.Location = new System.Drawing.Point(12, 64);
            chkAllowCopy.Size = new System.Drawing.Size(170, 20);
            chkAllowCopy.Text = "Copying content";
            chkAllowAnnotation.Location = new System.Drawing.Point(12, 86);
            chkAllowAnnotation.Size = new System.Drawing.Size(170, 20);
            chkAllowAnnotation.Text = "Commenting";
            chkAllowAssembly.Location = new System.Drawing.Point(200, 20);
            chkAllowAssembly.Size = new System.Drawing.Size(170, 20);
            chkAllowAssembly.Text = "Document assembly";
            chkAllowFormFilling.Location = new System.Drawing.Point(200, 42);
            chkAllowFormFilling.Size = new System.Drawing.Size(170, 20);
            chkAllowFormFilling.Text = "Filling in forms";
            chkAllowAccessibility.Location = new System.Drawing.Point(200, 64);
            chkAllowAccessibility.Size = new System.Drawing.Size(170, 20);
            chkAllowAccessibility.Text = "Accessibility";
            // 
            // cmdOK
            // 
            cmdOK.Location = new System.Drawing.Point(194, 190);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(100, 28);
            cmdOK.Text = "&OK";
            cmdOK.Click += cmdOK_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(300, 190);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(100, 28);
            cmdCancel.Text = "&Cancel";
            // 
            // frmSecurity
            // 
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(412, 230);
            Controls.Add(chkOpenPassword);
            Controls.Add(txtOpenPassword);
            Controls.Add(chkPermissionsPassword);
            Controls.Add(txtPermissionsPassword);
            Controls.Add(GroupBox1);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSecurity";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal CheckBox chkOpenPassword;
        internal TextBox txtOpenPassword;
        internal CheckBox chkPermissionsPassword;
        internal TextBox txtPermissionsPassword;
        internal GroupBox GroupBox1;
        internal CheckBox chkAllowPrinting;
        internal CheckBox chkAllowChanges;
        internal CheckBox chkAllowCopy;
        internal CheckBox chkAllowAnnotation;
        internal CheckBox chkAllowAssembly;
        internal CheckBox chkAllowFormFilling;
        internal CheckBox chkAllowAccessibility;
        internal Button cmdOK;
        internal Button cmdCancel;

        private string TemplateFile()
        {
            return mFileHandling.fncClearEndSlash(mSecurityWatermark.GetTemplatesFolder()) + "\\" + TemplateNameToEdit + ".sprofile";
        }

        private void frmSecurity_Load(object sender, EventArgs e)
        {
            try
            {
                if (TemplateNameToEdit.Trim() == "")
                {
                    DialogResult = DialogResult.Cancel;
                    return;
                }
                Text = "Security Profile - " + TemplateNameToEdit;
                mSecurityWatermark.sPDFSecurity PDFSecurity = mTemplatesSecurity.LoadTemplateSecurity(TemplateFile());
                chkOpenPassword.Checked = PDFSecurity.blnOpenPassword;
                txtOpenPassword.Text = PDFSecurity.strOpenPassword;
                chkPermissionsPassword.Checked = PDFSecurity.blnPermissionsPassword;
                txtPermissionsPassword.Text = PDFSecurity.strPermissionsPassword;
                chkAllowPrinting.Checked = PDFSecurity.blnAllowPrinting;
                chkAllowChanges.Checked = PDFSecurity.blnAllowChanges;
                chkAllowCopy.Checked = PDFSecurity.blnAllowCopy;
                chkAllowAnnotation.Checked = PDFSecurity.blnAllowAnnotation;
                chkAllowAssembly.Checked = PDFSecurity.blnAllowAssembly;
                chkAllowFormFilling.Checked = PDFSecurity.blnAllowFormFilling;
                chkAllowAccessibility.Checked = PDFSecurity.blnAllowAccessibility;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "frmSecurity.frmSecurity_Load");
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                mSecurityWatermark.sPDFSecurity PDFSecurity = new mSecurityWatermark.sPDFSecurity();
                PDFSecurity.blnOpenPassword = chkOpenPassword.Checked;
                PDFSecurity.strOpenPassword = txtOpenPassword.Text;
                PDFSecurity.blnPermissionsPassword = chkPermissionsPassword.Checked;
                PDFSecurity.strPermissionsPassword = txtPermissionsPassword.Text;
                PDFSecurity.blnAllowPrinting = chkAllowPrinting.Checked;
                PDFSecurity.blnAllowChanges = chkAllowChanges.Checked;
                PDFSecurity.blnAllowCopy = chkAllowCopy.Checked;
                PDFSecurity.blnAllowAnnotation = chkAllowAnnotation.Checked;
                PDFSecurity.blnAllowAssembly = chkAllowAssembly.Checked;
                PDFSecurity.blnAllowFormFilling = chkAllowFormFilling.Checked;
                PDFSecurity.blnAllowAccessibility = chkAllowAccessibility.Checked;
                mTemplatesSecurity.SaveTemplateSecurity(TemplateFile(), PDFSecurity);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "frmSecurity.cmdOK_Click");
            }
        }
    }
}
