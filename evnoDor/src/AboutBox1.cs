using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace evnoDor
{
    /// <summary>
    /// About box with the assembly's product, version and copyright.
    /// </summary>
    public class AboutBox1 : Form
    {
        public AboutBox1()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string product = ((AssemblyProductAttribute)assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            string copyright = ((AssemblyCopyrightAttribute)assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            Label lblProduct = new Label { Name = "lblProduct", Text = product, Location = new Point(12, 15), Size = new Size(300, 20) };
            Label lblVersion = new Label { Name = "lblVersion", Text = "Version " + assembly.GetName().Version, Location = new Point(12, 40), Size = new Size(300, 20) };
            Label lblCopyright = new Label { Name = "lblCopyright", Text = copyright, Location = new Point(12, 65), Size = new Size(300, 20) };
            Button okButton = new Button { Name = "okButton", Text = "OK", Location = new Point(237, 95), Size = new Size(75, 25) };
            okButton.Click += (sender, e) => this.Close();
            this.Controls.AddRange(new Control[] { lblProduct, lblVersion, lblCopyright, okButton });
            this.AcceptButton = okButton;
            this.ClientSize = new Size(324, 132);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About " + product;
        }
    }
}
