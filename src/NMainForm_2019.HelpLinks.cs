using MetroFramework.Forms;
using MetroFramework;
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Diagnostics;

using Newtonsoft.Json;
using System.Media;

namespace TALBETO
{
    public partial class NMainForm_2019 : MetroForm
    {
        //換算查詢
        private void 換算查詢ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start with a URL hands it to the shell, so the PDF opens in the default
            // browser or viewer; it throws if no handler is registered or the process cannot
            // start.
            System.Diagnostics.Process.Start("http://www.vendor.example/SW/DHB-ASCII.pdf");
        }

        //編輯說明
        private void 編輯說明ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The manual is online, so it opens in the default browser and needs network access.
            System.Diagnostics.Process.Start("http://www.vendor.example/SW/PLManual.htm");
        }

    }
}
