/*
 * A fixed about dialog that, on load, fills its title, name and version labels from Program; OK
 * closes it.
 */
using System;
using System.Windows.Forms;

namespace dotTraf
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            this.Text = "About " + Program.APP_NAME;
            lblName.Text = Program.APP_NAME;
            lblVersion.Text = Program.GetVersionString();
        }
    }
}
