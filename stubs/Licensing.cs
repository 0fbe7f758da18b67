// STAND-IN for the maker's licensing library (LorsaRix.Licensing), which no registry serves and
// which asks the maker's licence service. That service always refuses here: LicensedUser is always
// false and no key is ever accepted. The trial is real: it runs for TrialDays days from the first
// run of the product code, remembered per user.
using System;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace LorsaRix.Licensing
{
    public class LicensingLibrary
    {
        private const string SETTINGS_APP = "LorsaRix Licensing";
        private readonly string _productCode;
        private readonly string _productName;
        private readonly string _webSite;

        public LicensingLibrary(string productCode, string productName, string webSite, string licenseKey, string email)
        {
            _productCode = productCode;
            _productName = productName;
            _webSite = webSite;
        }

        public int TrialDays { get; set; }

        public string ProductName => _productName;

        /// <summary>No key is ever confirmed, so no user is licensed.</summary>
        public bool LicensedUser => false;

        /// <summary>True while the trial still runs.</summary>
        public bool CheckLicense()
        {
            return DaysLeft > 0;
        }

        /// <summary>Days of the trial left, counted from the first run of this product code.</summary>
        public int DaysLeft
        {
            get
            {
                string strFirstRun = Interaction.GetSetting(SETTINGS_APP, _productCode, "FirstRun", "");
                DateTime dteFirstRun;
                if (!DateTime.TryParseExact(strFirstRun, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dteFirstRun))
                {
                    dteFirstRun = DateTime.Today;
                    Interaction.SaveSetting(SETTINGS_APP, _productCode, "FirstRun", dteFirstRun.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                }
                return Math.Max(0, TrialDays - (int)(DateTime.Today - dteFirstRun).TotalDays);
            }
        }

        public string AdditionalInfo => DaysLeft > 0 ? "Trial version: " + DaysLeft + " days left." : "Trial version: the trial has ended.";

        /// <summary>The licence service refuses every key.</summary>
        public bool Register(string email, string key)
        {
            return false;
        }
    }

    /// <summary>Tells how many trial days are left; the user goes on or opens the registration.</summary>
    public class frmNag : Form
    {
        private readonly LicensingLibrary _license;

        public frmNag(LicensingLibrary license, string url)
        {
            _license = license;
            Text = license.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 130);
            lblDaysLeft = new Label { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(396, 60) };
            lblDaysLeft.Text = license.DaysLeft > 0
                ? "You have " + license.DaysLeft + " days left to evaluate " + license.ProductName + ".\r\nBuy a license at " + url
                : "The trial of " + license.ProductName + " has ended.\r\nBuy a license at " + url;
            cmdRegister = new Button { Text = "Register...", Location = new System.Drawing.Point(196, 88), Size = new System.Drawing.Size(100, 28) };
            cmdRegister.Click += (sender, e) => new frmRegistration(_license).ShowDialog(this);
            cmdContinue = new Button { Text = "Continue", Location = new System.Drawing.Point(308, 88), Size = new System.Drawing.Size(100, 28), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { lblDaysLeft, cmdRegister, cmdContinue });
            AcceptButton = cmdContinue;
        }

        public Label lblDaysLeft;
        public Button cmdRegister;
        public Button cmdContinue;
    }

    /// <summary>Takes an email and a key; the licence service refuses them all.</summary>
    public class frmRegistration : Form
    {
        private readonly LicensingLibrary _license;

        public frmRegistration(LicensingLibrary license)
        {
            _license = license;
            Text = "License Information";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 150);
            Controls.Add(new Label { Text = "Registered Email", Location = new System.Drawing.Point(12, 15), Size = new System.Drawing.Size(110, 20) });
            txtEmail = new TextBox { Location = new System.Drawing.Point(128, 12), Size = new System.Drawing.Size(280, 20) };
            Controls.Add(new Label { Text = "License Key", Location = new System.Drawing.Point(12, 45), Size = new System.Drawing.Size(110, 20) });
            txtKey = new TextBox { Location = new System.Drawing.Point(128, 42), Size = new System.Drawing.Size(280, 20) };
            lblResult = new Label { Location = new System.Drawing.Point(12, 75), Size = new System.Drawing.Size(396, 20), ForeColor = System.Drawing.Color.Red };
            cmdRegister = new Button { Text = "Register", Location = new System.Drawing.Point(196, 108), Size = new System.Drawing.Size(100, 28) };
            cmdRegister.Click += cmdRegister_Click;
            cmdClose = new Button { Text = "Close", Location = new System.Drawing.Point(308, 108), Size = new System.Drawing.Size(100, 28), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtEmail, txtKey, lblResult, cmdRegister, cmdClose });
            CancelButton = cmdClose;
        }

        public TextBox txtEmail;
        public TextBox txtKey;
        public Label lblResult;
        public Button cmdRegister;
        public Button cmdClose;

        private void cmdRegister_Click(object sender, EventArgs e)
        {
            if (txtEmail.Text.Trim() == "" || txtKey.Text.Trim() == "")
            {
                lblResult.Text = "Both the registered email and the license key are required.";
            }
            else if (!_license.Register(txtEmail.Text, txtKey.Text))
            {
                lblResult.Text = "The license information is invalid.";
            }
        }
    }
}
