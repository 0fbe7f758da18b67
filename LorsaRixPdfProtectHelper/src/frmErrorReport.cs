using System.Windows.Forms;

namespace LorsaRix.PdfProtectHelper
{
	/// <summary>
	/// The window in which mErrorHandling reports an error to the user.
	/// </summary>
	public class frmErrorReport : Form
	{
		public frmErrorReport()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			lblTitle = new System.Windows.Forms.Label();
			txtError = new System.Windows.Forms.TextBox();
			cmdClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			lblTitle.Location = new System.Drawing.Point(12, 9);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new System.Drawing.Size(460, 20);
			lblTitle.Text = "An error occurred. The program goes on; the details are below.";
			// 
			// txtError
			// 
			txtError.Location = new System.Drawing.Point(12, 32);
			txtError.Multiline = true;
			txtError.Name = "txtError";
			txtError.ReadOnly = true;
			txtError.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			txtError.Size = new System.Drawing.Size(460, 120);
			txtError.TabIndex = 0;
			// 
			// cmdClose
			// 
			cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			cmdClose.Location = new System.Drawing.Point(372, 160);
			cmdClose.Name = "cmdClose";
			cmdClose.Size = new System.Drawing.Size(100, 28);
			cmdClose.TabIndex = 1;
			cmdClose.Text = "&Close";
			// 
			// frmErrorReport
			// 
			AcceptButton = cmdClose;
			CancelButton = cmdClose;
			ClientSize = new System.Drawing.Size(484, 200);
			Controls.Add(lblTitle);
			Controls.Add(txtError);
			Controls.Add(cmdClose);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmErrorReport";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = mGlobal.APP_TITLE + " - Error Report";
			this.ResumeLayout(false);
		}

		internal Label lblTitle;
		internal TextBox txtError;
		internal Button cmdClose;
	}
}
