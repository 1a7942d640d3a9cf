using System;
using System.Windows.Forms;

namespace LORROTEC.Neural
{
    /// <summary>
    /// Simple window showing overview of the program.
    /// </summary>
    public partial class NeuralParametricDemoAboutWindowOld : Form
    {
        public NeuralParametricDemoAboutWindowOld ()
        {
            InitializeComponent();
        }

        private void btnAboutClose_Click (object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows help. No manual comes with the program, so the About window is shown.
        /// </summary>
        public void ShowHelp ()
        {
            this.ShowDialog();
        }

        /// <summary>
        /// Shows the program's web page. No address is known, so the About window is shown.
        /// </summary>
        public void ShowWebPage ()
        {
            this.ShowDialog();
        }

        private void NeuralParametricDemoOldAboutWindow_Click (object sender, EventArgs e)
        {
            // Click may be raised with a plain EventArgs rather than MouseEventArgs; then the cast
            // gives null and the window stays open.
            MouseEventArgs mouseEventArgs = (e as MouseEventArgs);
            if (mouseEventArgs != null)
            {
                if (mouseEventArgs.Button == MouseButtons.Middle)
                {
                    this.Close();
                }
            }
        }

        private void NeuralParametricDemoOldAboutWindow_MouseUp (object sender, MouseEventArgs e)
        {
            MouseEventArgs mouseEventArgs = e;
            if (mouseEventArgs != null)
            {
                // Only a middle-button release closes the window; other buttons are ignored.
                if (mouseEventArgs.Button == MouseButtons.Middle)
                {
                    this.Close();
                }
            }
        }
    }
}
