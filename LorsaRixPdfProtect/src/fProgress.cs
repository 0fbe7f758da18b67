using System;
using System.ComponentModel;
using System.Windows.Forms;
using LorsaRix.PdfProtectHelper;

namespace LorsaRix.PdfProtect
{
    /// <summary>
    /// Loads the chosen security profile, protects the queued files on a background worker, shows
    /// how far it got, and closes when the work ends. Cancel stops after the file in progress.
    /// </summary>
    public class fProgress : Form
    {
        public fProgress()
        {
            InitializeComponent();
            Shown += fProgress_Shown;
        }

        private void InitializeComponent()
        {
            lblStatus = new System.Windows.Forms.Label();
            pbProgress = new System.Windows.Forms.ProgressBar();
            cmdCancel = new System.Windows.Forms.Button();
            BackgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            lblStatus.Location = new System.Drawing.Point(12, 12);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(400, 20);
            // 
            // pbProgress
            // 
            pbProgress.Location = new System.Drawing.Point(12, 38);
            pbProgress.Name = "pbProgress";
            pbProgress.Size = new System.Drawing.Size(400, 20);
            // 
            // cmdCancel
            // 
            cmdCancel.Location = new System.Drawing.Point(312, 68);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(100, 28);
            cmdCancel.Text = "&Cancel";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // BackgroundWorker1
            // 
            BackgroundWorker1.WorkerReportsProgress = true;
            BackgroundWorker1.WorkerSupportsCancellation = true;
            BackgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            BackgroundWorker1.ProgressChanged += BackgroundWorker1_ProgressChanged;
            BackgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            // 
            // fProgress
            // 
            ClientSize = new System.Drawing.Size(424, 108);
            Controls.Add(lblStatus);
            Controls.Add(pbProgress);
            Controls.Add(cmdCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "fProgress";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = mLanguages.LANG_PROGRESS_STATUS;
            this.ResumeLayout(false);
        }

        internal Label lblStatus;
        internal ProgressBar pbProgress;
        internal Button cmdCancel;
        internal BackgroundWorker BackgroundWorker1;

        private void fProgress_Shown(object sender, EventArgs e)
        {
            mMain.InitializeWatermarkSecurity();
            BackgroundWorker1.RunWorkerAsync();
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker objWorker = (BackgroundWorker)sender;
            mMain.ToPDF(ref objWorker, ref e, lblStatus);
        }

        private void BackgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            mFileHandling.ControlWithText objProgress = (mFileHandling.ControlWithText)e.UserState;
            lblStatus.Text = objProgress.Text;
            pbProgress.Maximum = objProgress.Maximum;
            pbProgress.Value = e.ProgressPercentage;
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Ending the modal loop by its result: Mono ignores Close() while another modal
            // window (fMain) is the active one.
            DialogResult = DialogResult.OK;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            cmdCancel.Enabled = false;
            BackgroundWorker1.CancelAsync();
        }
    }
}
