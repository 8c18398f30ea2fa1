/*
 * Shows a fixed-size About dialog with the product name, the running assembly's version and a link
 * that opens the change log through Utils.showChangeLog.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DorlaDex.Code
{
    /// <summary>
    /// The About dialog: product name and version, and a link to the change log.
    /// </summary>
    public class FAbout : Form
    {
        private Label lblProduct;
        private Label lblVersion;
        private LinkLabel llbChangeLog;
        private Button cmdOK;

        public FAbout()
        {
            InitializeComponent();
            // The version comes from the executing assembly, so it always matches the running
            // build.
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblVersion = new Label();
            this.llbChangeLog = new LinkLabel();
            this.cmdOK = new Button();
            this.SuspendLayout();
            this.lblProduct.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.lblProduct.Location = new Point(20, 20);
            this.lblProduct.Size = new Size(300, 24);
            this.lblProduct.Text = "Northwind Remote Desktop Client";
            this.lblVersion.Location = new Point(20, 52);
            this.lblVersion.Size = new Size(300, 20);
            this.llbChangeLog.Location = new Point(20, 80);
            this.llbChangeLog.Size = new Size(300, 20);
            this.llbChangeLog.Text = "Show change log";
            this.llbChangeLog.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llbChangeLog_LinkClicked);
            this.cmdOK.DialogResult = DialogResult.OK;
            this.cmdOK.Location = new Point(245, 110);
            this.cmdOK.Size = new Size(75, 25);
            this.cmdOK.Text = "OK";
            this.AcceptButton = this.cmdOK;
            this.ClientSize = new Size(340, 150);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.llbChangeLog);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }

        private void llbChangeLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utils.showChangeLog();
        }
    }
}
