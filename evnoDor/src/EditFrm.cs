using System.Drawing;
using System.Windows.Forms;
using WebClient.Security;
using WebPrint;

namespace gartaRixWebPrint
{
    /// <summary>
    /// Dialog for a new or an edited profile. Form1 reads its fields from Controls after OK and
    /// encrypts the password itself, so the dialog shows it decrypted; a profile stores it only
    /// when "Save password" is checked.
    /// </summary>
    public class EditFrm : Form
    {
        private TextBox txtProfile;
        private TextBox txtCompany;
        private TextBox txtSender;
        private TextBox txtUser;
        private TextBox txtPass;
        private CheckBox chkRememberPass;
        private CheckBox chkAutoClose;
        private CheckBox chkRawFax;

        public EditFrm(bool isNew, fProfile profile)
        {
            this.InitializeComponent();
            if (profile != null)
            {
                txtProfile.Text = profile.ProfileName;
                txtCompany.Text = profile.CompanyName;
                txtSender.Text = profile.SenderName;
                txtUser.Text = profile.FXUserName;
                if (profile.SavePassword)
                {
                    txtPass.Text = Secure.FXCDecrypt(profile.FXPass, profile.FXUserName);
                }
                chkRememberPass.Checked = profile.SavePassword;
                chkAutoClose.Checked = profile.AutoClose;
                chkRawFax.Checked = profile.ManualRawFax;
            }
        }

        private TextBox Field(string name, string label, int row)
        {
            this.Controls.Add(new Label { Text = label, Location = new Point(12, 18 + row * 30), Size = new Size(95, 20) });
            TextBox box = new TextBox { Name = name, Location = new Point(110, 15 + row * 30), Size = new Size(250, 20), TabIndex = row };
            this.Controls.Add(box);
            return box;
        }

        private CheckBox Check(string name, string text, int row)
        {
            CheckBox box = new CheckBox { Name = name, Text = text, Location = new Point(110, 15 + row * 25 + 25), Size = new Size(250, 20), TabIndex = row };
            this.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.txtProfile = Field("txtProfile", "Profile:", 0);
            this.txtCompany = Field("txtCompany", "Company:", 1);
            this.txtSender = Field("txtSender", "Sender:", 2);
            this.txtUser = Field("txtUser", "User name:", 3);
            this.txtPass = Field("txtPass", "Password:", 4);
            this.txtPass.PasswordChar = '*';
            this.chkRememberPass = Check("chkRememberPass", "Save password", 5);
            this.chkAutoClose = Check("chkAutoClose", "Close when sent", 6);
            this.chkRawFax = Check("chkRawFax", "Manual raw fax", 7);
            Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(204, 240), Size = new Size(75, 25), TabIndex = 8 };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(285, 240), Size = new Size(75, 25), TabIndex = 9 };
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(375, 278);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
