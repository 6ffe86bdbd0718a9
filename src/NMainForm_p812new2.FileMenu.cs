/*
 * Part of the main form class, holding a click handler with no statements.
 */
namespace TALBETO
{

	public partial class NMainForm_p812new2 : MetroFramework.Forms.MetroForm
	{
		private void FileFToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}
	}
}
