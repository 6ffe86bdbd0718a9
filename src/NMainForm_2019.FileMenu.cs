/*
 * Adds an empty click event handler to the partial main form class.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace TALBETO
{
    public partial class NMainForm_2019 : MetroForm
    {
        private void FileFToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
