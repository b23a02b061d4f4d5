using System.Drawing;
using System.Windows.Forms;
using WebPrint;

namespace gartaRixWebPrint
{
    /// <summary>
    /// Dialog for a new or an edited fax server. Form1 reads txtServerName, txtServerUrl and
    /// chkWinAuth from Controls after OK, so they are direct children of the form.
    /// </summary>
    public class SvrFrm : Form
    {
        private TextBox txtServerName;
        private TextBox txtServerUrl;
        private CheckBox chkWinAuth;

        public SvrFrm(fServer server, FServers servers)
        {
            this.InitializeComponent();
            if (server != null)
            {
                txtServerName.Text = server.WelsaRixServerName;
                txtServerUrl.Text = server.WelsaRixServerUrl;
                chkWinAuth.Checked = server.WindowsaAuthentication;
            }
        }

        private void InitializeComponent()
        {
            this.txtServerName = new TextBox { Name = "txtServerName", Location = new Point(110, 15), Size = new Size(250, 20), TabIndex = 0 };
            this.txtServerUrl = new TextBox { Name = "txtServerUrl", Location = new Point(110, 45), Size = new Size(250, 20), TabIndex = 1 };
            this.chkWinAuth = new CheckBox { Name = "chkWinAuth", Text = "Windows authentication", Location = new Point(110, 75), Size = new Size(250, 20), TabIndex = 2 };
            Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(204, 110), Size = new Size(75, 25), TabIndex = 3 };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(285, 110), Size = new Size(75, 25), TabIndex = 4 };
            this.Controls.Add(new Label { Text = "Name:", Location = new Point(12, 18), Size = new Size(95, 20) });
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(new Label { Text = "URL:", Location = new Point(12, 48), Size = new Size(95, 20) });
            this.Controls.Add(this.txtServerUrl);
            this.Controls.Add(this.chkWinAuth);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(375, 148);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
