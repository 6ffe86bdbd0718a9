/*
 * Adds a menu item click handler with an empty body to the partial Metro form.
 */
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TALBETO
{
    public partial class NMainForm_p812new3 : MetroForm
    {
        /// <summary>
        /// Empty body, so this handler takes no action when it runs.
        /// </summary>
        private void FileFToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
