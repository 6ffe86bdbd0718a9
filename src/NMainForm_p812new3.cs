/*
 * Windows Forms editor that holds frame tables in grids and uploads 64 frames to a device over a
 * serial port. metroButton3_Click picks a 48-byte layout patch into replacestr and starts import0
 * on a worker thread. import0 reads a reply from the device, checks it for a model signature, then
 * sends 63 grid rows plus a rebuilt reply frame, waiting for an acknowledgement after each. The UI
 * and worker share port, burn and machstatus without locking: the UI polls machstatus every 100 ms
 * and aborts when the device falls too far behind. Closing the form can copy the input fields into
 * dataGridView3 and save them through PanelTables.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO.Ports;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO;

namespace TALBETO
{
    public partial class NMainForm_p812new3 : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Serial port shared by the worker (import0) and the UI handler (metroButton3_Click).
        /// import0 replaces it on each run, and either side may close and dispose it.
        /// </summary>
        SerialPort port;
        /// <summary>
        /// Outgoing frame buffer: every frame written to the device is exactly 116 bytes, and each
        /// step in import0 fills it before writing.
        /// </summary>
        byte[] data = new byte[116];
        /// <summary>
        /// Reply to the read request. Prefixed with a 6-byte header, its 110 bytes rebuild a full
        /// 116-byte frame.
        /// </summary>
        byte[] data_receiver1 = new byte[110];
        /// <summary>
        /// Eight-byte acknowledgement buffer, cleared before each read so unread slots stay zero.
        /// </summary>
        byte[] data_receiver = new byte[8];
        /// <summary>
        /// Receive buffer for DataReceivedHandler; Rcved is the offset of the next free byte in it.
        /// </summary>
        byte[] Buffer = new byte[8];
        int Rcved;
        /// <summary>
        /// burn is the frame being sent (1 to 64) and is 0 when no download is running; the UI
        /// reads it once, 700 ms after start. machstatus is the last acknowledged frame, set to 64
        /// on completion. counter is set to 0 by import0 on each acknowledgement byte and
        /// incremented by timer1_Tick.
        /// </summary>
        int burn, machstatus, counter;
        /// <summary>
        /// Row used when closing saves the fields into dataGridView3; 0 is treated as row 1.
        /// </summary>
        int defaultmetro;
        /// <summary>
        /// error_stg makes a connection or model message show only once per import0 run. error_tag
        /// records the last failure: "1" no 3F byte, "2" model mismatch, "3" bad acknowledgement.
        /// rparser holds the rebuilt reply as hyphen-separated hex, rparser2 the same with the
        /// layout patch applied, and replacestr the patch itself.
        /// </summary>
        string error_stg = "", error_tag = "", receiveString = "", rparser = "", rparser2 = "", replacestr = "";
        /// <summary>
        /// FileName seeds the save dialog on close; savestatus is set to "1" after that save.
        /// </summary>
        string FileName = "", savestatus = "";
        /// <summary>
        /// Web page opened after an accepted update; when empty, a fixed fallback page opens
        /// instead.
        /// </summary>
        string Defurl = "";
        char[] letters = "0123456789ABCDEFabcdef".ToCharArray();

        /// <summary>
        /// Fills the port selector and loads the frame tables into both upload grids before the
        /// form is shown.
        /// </summary>
        public NMainForm_p812new3()
        {
            InitializeComponent();
            PanelTables.FillPorts(SelComPort);
            PanelTables.FillFrames(dataGridView1);
            PanelTables.FillFrames(dataGridView2);
        }

        /// <summary>
        /// Returns row i of dataGridView1 as text. import0 splits it on spaces into hex byte tokens
        /// for models other than P112/P812.
        /// </summary>
        string ReadDataGrid(int i)
        {
            return PanelTables.ReadRow(dataGridView1, i);
        }

        /// <summary>
        /// Same as ReadDataGrid but for dataGridView2, the table import0 uses for P112 and P812.
        /// </summary>
        string ReadDataGridp112(int i)
        {
            return PanelTables.ReadRow(dataGridView2, i);
        }

        /// <summary>
        /// Copies the current input fields into row n of dataGridView3, the table WriteFile saves.
        /// </summary>
        void getdata(int n)
        {
            PanelTables.SetRow(dataGridView3, n, metroTextBox5.Text, metroTextBox1.Text, cmbrelay.Text, Keybtn.Text, comboBox1.Text, comboBox2.Text,
                metroTextBox7.Text, metroTextBox8.Text, comboBox3.Text, comboBox4.Text, checkBox4.Checked, metroTrackBar1.Value, comboBox5.Text, txtnote.Text, checkBox1.Checked);
        }

        bool WriteFile(string path)
        {
            return PanelTables.WriteFile(dataGridView3, path);
        }

        /// <summary>
        /// Fetches a JSON version record and compares it with the "version" app setting. Any
        /// exception in this path shows the network-check message, including a download failure,
        /// bad JSON or a missing setting.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    var json = wc.DownloadString("http://updates.example/webservice/service.php");
                    var latest = JsonConvert.DeserializeObject<JsonString>(json);
                    string version = ConfigurationManager.AppSettings["version"].ToString();
                    // Versions are compared as plain strings, so any difference, not only a higher
                    // number, offers an update.
                    if (version != latest.version)
                    {
                        DialogResult result;
                        result = MessageBox.Show("已有新版軟體是否要更新?", "WDH 軟體更新", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == DialogResult.Yes)
                        {
                            Process.Start("http://updates.example/Upload/WDH_KeyPad_Editor.exe");
                            if (Defurl != "")
                            {
                                Process.Start(Defurl);
                            }
                            else
                            {
                                Process.Start("http://www.vendor.example");
                            }
                            // Closes the form after both pages are launched, so the close prompts
                            // still run.
                            Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show("已是最新版本");
                    }
                }
            }
            catch
            {
                MessageBox.Show("請檢查網路連線");
            }
        }
        
        /// <summary>
        /// First asks to confirm the close; answering No cancels it. Otherwise it looks for any
        /// field that differs from its empty or default state. If one does, it stores all fields
        /// into dataGridView3 and offers to save that table to a file.
        /// </summary>
        private void memberFormClosing(Object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("是否關閉程式?", "WDH", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                // The chain stops at the first non-default field; isdata becomes "1" if any field
                // was touched. Checks are against empty text, index 0, an unchecked box or a track
                // bar at 0.
                string isdata = "";
                if (this.metroTextBox5.Text != "")
                {
                    isdata = "1";
                }
                else if (this.metroTextBox1.Text != "")
                {
                    isdata = "1";
                }
                else if (this.cmbrelay.SelectedIndex != 0)
                {
                    isdata = "1";
                }
                else if (this.Keybtn.SelectedIndex != 0)
                {
                    isdata = "1";
                }
                else if (this.comboBox1.SelectedIndex != 0)
                {
                    isdata = "1";
                }
                else if (this.comboBox2.Text != "")
                {
                    isdata = "1";
                }
                else if (this.metroTextBox7.Text != "")
                {
                    isdata = "1";
                }
                else if (this.metroTextBox8.Text != "")
                {
                    isdata = "1";
                }
                else if (this.comboBox3.Text != "")
                {
                    isdata = "1";
                }
                else if (this.comboBox4.Text != "")
                {
                    isdata = "1";
                }
                else if (this.checkBox4.Checked)
                {
                    isdata = "1";
                }
                else if (this.metroTrackBar1.Value.ToString() != "0")
                {
                    isdata = "1";
                }
                else if (this.comboBox5.Text != "")
                {
                    isdata = "1";
                }
                else if (this.txtnote.Text != "")
                {
                    isdata = "1";
                }
                else if (this.checkBox1.Checked)
                {
                    isdata = "1";
                }
                int findmetro;
                findmetro = defaultmetro;
                // defaultmetro 0 falls back to row 1, so getdata always gets a row index of at
                // least 1.
                if (findmetro == 0)
                {
                    findmetro = 1;
                }
                if (isdata == "1")
                {
                    getdata(findmetro);
                    if (MessageBox.Show("是否儲存檔案?", "WDH Panel Editor", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        saveFileDialog1.FileName = this.FileName;
                        // Cancelling the save dialog leaves savestatus unchanged and lets the
                        // close continue.
                        if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                        {
                            this.WriteFile(saveFileDialog1.FileName);

                            savestatus = "1";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Answering Yes to this prompt cancels the close; No lets it proceed.
        /// </summary>
        private void NMainForm_p812new3_Closing(object sender, CancelEventArgs e)
        {
            if (MessageBox.Show("Do you want to save changes to your text?", "WDH Panel Editor",
              MessageBoxButtons.YesNo) == DialogResult.Yes)
            { 
                e.Cancel = true;
            }   
        }
 
        private void download()
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Process.Start("http://updates.example/C-8821F-2.exe");
            Close();
        }

        /// <summary>
        /// Focuses the first input field once the form is visible. TopMost is cleared after
        /// base.OnShown, so the form does not stay above other windows.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            metroTextBox5.Focus();
            base.OnShown(e);
            this.TopMost = false;
        }
        #region dataGridView Event
        /// <summary>
        /// Shows cell values upper-cased. Setting FormattingApplied makes the grid use this display
        /// value; the stored cell value is left unchanged.
        /// </summary>
        private void dataGridView1_CellFormatting(Object sender,
            DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                e.Value = e.Value.ToString().ToUpper();
                e.FormattingApplied = true;
                
            }
        }

        private void dataGridView2_CellFormatting(Object sender,
            DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                e.Value = e.Value.ToString().ToUpper();
                e.FormattingApplied = true;
            }
        }

        private void dataGridView3_CellFormatting(Object sender,
            DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                e.Value = e.Value.ToString().ToUpper();
                e.FormattingApplied = true;
            }
        }
        #endregion
        #region metttrol
        private void RunSample02(Object o)
        {
            string msg = (string)o;

            if (msg != null)
                msg = (string)o;
        }
        #endregion

        #region port import
        /// <summary>
        /// Worker-thread entry point; ob is "port,model". Phase one sends a read request and checks
        /// the reply for a model signature. Phase two sends 64 frames, each followed by an 8-byte
        /// acknowledgement. Progress goes through burn and machstatus, and failures close the port
        /// and return. Message boxes are shown from this worker thread.
        /// </summary>
        public void import0(Object ob)
        {
             // Resets shared state so the UI's polling starts from frame 0 on every run.
             error_stg = "";
             burn = 0;
             machstatus = 0;
            string param = (string)ob;
            // RemoveEmptyEntries drops blank pieces. "COM3,P812" gives ["COM3","P812"], copied
            // into the two-slot array.
            string[] parts = param.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] portAndModel = new string[2];
            for (int i = 0; i < parts.Length; i++)
            {
                portAndModel[i] = parts[i];
            }
            string model = portAndModel[1].ToString();
            try
            {
                // 19200 baud, 8 data bits, no parity, one stop bit, the same settings used again
                // for the download phase.
                port = new SerialPort(portAndModel[0], 19200, Parity.None, 8, StopBits.One);
                port.Open();
                
                //------------------------------------READ 3F data---------------------------------

                string readRequest = "0A AA A0 17 0D FE 00 52 45 41 44 2D 45 40 FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF";
                string[] requestHex = readRequest.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < requestHex.Length; i++)
                {
                    // Fills data from the hex tokens of the fixed request; any byte past the last
                    // token keeps its previous value.
                    data[i] = byte.Parse(requestHex[i], System.Globalization.NumberStyles.AllowHexSpecifier);
                }

                port.Write(data, 0, data.Length);
                // Short pause before reading so the device can start replying; ReadByte then
                // blocks for each of the 110 bytes.
                Thread.Sleep(50);
                for (int i = 0; i < data_receiver1.Length; i++)
                {
                    try
                    {
                        data_receiver1[i] = (byte)port.ReadByte();
                        
                    }
                    catch (System.IO.IOException ex)
                    {
                        // After this close, the next ReadByte throws InvalidOperationException.
                        // That is not caught here, so control reaches the outer catch, which shows
                        // the connection error.
                        port.Close();
                        port.Dispose();
                    }
                }
                // BitConverter gives upper-case "XX-XX-..." text: 110 bytes become 329 characters.
                receiveString = System.BitConverter.ToString(data_receiver1);
                // Prepends a 6-byte header, so rparser describes 116 bytes (347 characters). This
                // matches data.Length, which the 64th frame relies on.
                rparser = "0A-AA-A0-17-0D-F4-" + receiveString;
                //receiveString.Substring => (start,leng)
                int layoutStart = 84;
                int layoutLength = 143;
                string oldLayout = rparser.Substring(layoutStart,layoutLength);
                rparser2 = rparser.Replace(oldLayout, replacestr);
                // Only records error_tag "1"; a reply without a 3F byte still continues to the
                // model check.
                bool has3F = rparser.Contains("3F");
                if (!has3F)
                {
                    error_tag = "1";
                }
                bool model_check = false;
                // P112 and P812 are checked against the patched copy, other models against the raw
                // reply. For other models rparser2 is not used again.
                if ((model == "P112") || (model == "P812"))
                {
                    model_check = rparser2.Contains("57-44-48-20-43-2D-50-31-31-32");
                }
                else
                {
                    model_check = rparser.Contains("57-44-48-20-43-2D-39-38-32-31");
                }
                // On a mismatch burn stays 0, which the UI treats as a failed load when it checks
                // after 700 ms.
                if (!model_check)
                {
                    error_tag = "2";
                    if (error_stg == "")
                    {
                        MessageBox.Show("版本錯誤");
                        error_stg = "1";                        
                    }
                    port.Close();
                    port.Dispose();
                    return;
                }
                Thread.Sleep(20);
            }
            catch
            {
                port.Close();
                port.Dispose();
                MessageBox.Show("硬體連接錯誤");
                return;
            }
            // The port is closed between phases and reopened, so phase two starts on a fresh
            // SerialPort.
            port.Close();
            
            //----------------------------------download data---------------------
            try
            {
                port = new SerialPort(portAndModel[0], 19200, Parity.None, 8, StopBits.One);
                port.Open();
                // Frames 1 to 63 come from grid rows; frame 64 is rebuilt from the device reply.
                // burn is set before sending so the UI can tell the download has begun.
                for (int i = 1; i < 65; i++)
                {
                    burn = i;
                    string row = "";
                    if ((model == "P112") || (model == "P812"))
                    {
                        row = ReadDataGridp112(i).TrimEnd();
                    }
                    else
                    {
                        row = ReadDataGrid(i).TrimEnd();
                    }
                    
                    string[] rowHex = row.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Rows 1 to 63 must hold at least 115 hex tokens; byte 116 is always FF. A
                    // shorter row throws, and the outer catch closes the port with no message.
                    if (i < 64)
                    {
                        for (int u = 0; u < 115; u++)
                        {
                            data[u] = byte.Parse(rowHex[u], System.Globalization.NumberStyles.AllowHexSpecifier);
                            data[115] = byte.Parse("FF", System.Globalization.NumberStyles.AllowHexSpecifier);
                        }
                    }
                    string[] replyHex = rparser.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] patchedHex = rparser2.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    // The 64th frame resends the device reply as read in phase one: patched with
                    // the chosen layout for P112/P812, unchanged for other models. The grid row
                    // read for i = 64 is not used.
                    if (i == 64)
                    {
                        if ((model == "P112") || (model == "P812"))
                        {
                            for (int u = 0; u < data.Length; u++)
                            {
                                data[u] = byte.Parse(patchedHex[u], System.Globalization.NumberStyles.AllowHexSpecifier);
                            }
                        }
                        else
                        {
                            for (int u = 0; u < data.Length; u++)
                            {
                                data[u] = byte.Parse(replyHex[u], System.Globalization.NumberStyles.AllowHexSpecifier);
                            }
                        }
                    }
                    port.Write(data, 0, data.Length);
                    //----------------------------------Receive data---------------------
                    Array.Clear(data_receiver, 0, data_receiver.Length);
                    for (int p = 0; p < data_receiver.Length; p++)
                    {
                        try
                        {
                            counter = 0;
                            data_receiver[p] = (byte)port.ReadByte();
                            receiveString = System.BitConverter.ToString(data_receiver);
                            // Checked after every byte over the bytes so far plus zeros. After
                            // byte 0 the text contains "4F" only if that byte is 0x4F, so the
                            // first acknowledgement byte must be 0x4F; later bytes pass once it
                            // is.
                            if (!receiveString.Contains("4F"))
                            {
                                error_tag = "3";
                                MessageBox.Show("回傳錯誤");
                                port.Close();
                                return;
                            }
                        }
                        catch (System.IO.EndOfStreamException ex)
                        {
                            MessageBox.Show(ex.ToString());
                            break;
                        }
                    }
                    // machstatus advances only after all 8 acknowledgement bytes are read (or an
                    // EndOfStreamException breaks the loop). The UI measures lag against this
                    // value.
                    machstatus = i;
                    if (burn == 64)
                        {
                            MessageBox.Show("載入完成");                            
                            machstatus = 64;
                        }
                    if (data_receiver == null)
                    {
                        if (error_stg == "")
                        {
                            MessageBox.Show("硬體連接錯誤");
                            error_stg = "1";
                        }
                        port.Close();
                        return;
                    }
                }
            }
            catch (Exception excp)
            {
                port.Close();
                port.Dispose();
            }
            burn = 0;
            port.Close();
            port.Dispose();
        }
        #endregion
        #region thread
        /// <summary>
        /// Marshals the label update onto the UI thread with BeginInvoke, because worker threads
        /// must not touch controls directly.
        /// </summary>
        public void DoWork(Object data)
        {
            string info = (string)data;
            label1.BeginInvoke(new Action(() => label1.Text = "載入中"));
        }
        
        /// <summary>
        /// Updates label1 ten times, about one second apart, from a background thread. The lambda
        /// captures count itself, so the text shows count's value when the UI thread runs it.
        /// </summary>
        public void testThread1(Object o)
        {
            int count = 0;
            while (count++ < 10)
            {
                Thread.Sleep(1000);
                label1.BeginInvoke(new Action(() => label1.Text = "Thread 1 Executed " + count + " times\r\n"));
                Thread.Sleep(1);
            }
        }
        /// <summary>
        /// Hides progressBar1 only when called off the UI thread; on the UI thread InvokeRequired
        /// is false and nothing happens.
        /// </summary>
        public void testThread21(Object o)
        {
            if (this.progressBar1.InvokeRequired)
                this.progressBar1.BeginInvoke(new Action(() => this.progressBar1.Visible = false));
        }
        public void testThread2(Object o)
        {
        }
        #endregion
        #region button
        /// <summary>
        /// Upload button handler. It picks the layout patch, asks for confirmation, and starts
        /// import0 on a new thread. It then polls the shared progress for up to about 20 s (200
        /// ticks of 100 ms). Awaiting Task.Delay keeps the UI responsive, and the code after each
        /// await resumes on the UI thread.
        /// </summary>
        private async void metroButton3_Click(object sender, EventArgs e)
        {
            string model = this.metroComboBox1.SelectedItem.ToString();
            // Maps the layout choice to the 48-byte patch import0 writes over bytes 28 to 75 of
            // the reply. If nothing matches, replacestr keeps its previous value, which only
            // matters for P112/P812.
            if ((string)metroComboBox2.SelectedItem == "1X1")
            {
                replacestr = "3c-3c-c4-c4-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if ((string)metroComboBox2.SelectedItem == "1X2")
            {
                replacestr = "2c-8c-d4-d4-2c-2c-d4-74-2c-2c-d4-4c-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if ((string)metroComboBox2.SelectedItem == "1X3")
            {
                replacestr = "2c-b4-d4-d4-2c-70-d4-90-2c-2c-d4-4c-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if ((string)metroComboBox2.SelectedItem == "2X2")
            {
                replacestr = "2c-94-74-d4-2c-2c-74-6c-94-94-d4-d4-94-2c-d4-74-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if ((string)metroComboBox2.SelectedItem == "2X3")
            {
                replacestr = "2c-b4-74-d4-2c-70-74-90-2c-2c-74-4c-8c-b4-d4-d4-8c-70-d4-90-8c-2c-d4-4c-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if ((string)metroComboBox2.SelectedItem == "2X4")
            {
                replacestr = "2c-bc-74-d4-2c-8c-74-a4-2c-5c-74-74-2c-2c-74-44-8c-bc-d4-d4-8c-8c-d4-a4-8c-5c-d4-74-8c-2c-d4-44-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if ((string)metroComboBox2.SelectedItem == "3X3")
            {
                replacestr = "2c-a4-54-d4-2c-6c-54-94-2c-2c-54-54-6c-a4-94-d4-6c-6c-94-94-6c-2c-94-54-ac-ac-d4-d4-ac-6c-d4-94-ac-2c-d4-54-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if ((string)metroComboBox2.SelectedItem == "3X4")
            {
                replacestr = "2c-bc-54-d4-2c-8c-54-a4-2c-5c-54-74-2c-2c-54-44-6c-bc-94-d4-6c-8c-94-a4-6c-5c-94-74-6c-2c-94-44-ac-bc-d4-d4-ac-8c-d4-a4-ac-5c-d4-74-ac-2c-d4-44";
            }
            label1.Text = "";
            DialogResult result;
            result = MessageBox.Show("請確認硬體後確定             ", "資料載入", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result == DialogResult.Yes)
            {
            }
            else
            {
                return;
            }

            // Disabled during the load; the finally block re-enables it on every exit from the
            // try.
            metroButton3.Enabled = false;
            try
            {
                Thread.Sleep(1);
                ParameterizedThreadStart start = new ParameterizedThreadStart(import0);

                ParameterizedThreadStart start2 = new ParameterizedThreadStart(testThread2);

                Thread[] threads = new Thread[2];

                threads[0] = new Thread(start);

                threads[1] = new Thread(start2);

                // Both threads get the same "port,model" argument. A null selection throws here
                // and is handled by the catch below.
                foreach (Thread worker in threads)
                {
                    worker.Start(SelComPort.SelectedItem.ToString() + "," + metroComboBox1.SelectedItem.ToString());
                }
                await Task.Delay(700);

                // After 700 ms, burn is still 0 if the worker failed in phase one or has not
                // reached phase two yet. The port is then closed; if it is already closed or
                // disposed, DiscardOutBuffer throws and the catch shows the same failure message.
                if (burn == 0)
                {
                    try
                    {
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                    }
                    catch
                    {
                        MessageBox.Show(new Form { TopMost = true, TopLevel = true }, "載入失敗");
                        label1.Text = "載入失敗";
                        return;
                    }
                    MessageBox.Show(new Form { TopMost = true, TopLevel = true }, "載入失敗");
                    label1.Text = "載入失敗";
                    return;
                }
                // While the port is open, closing it here or in any abort branch below makes later
                // port calls from the worker throw, which ends import0 through its catch.
                label1.Text = "載入中";
                for (int i = 0; i < 200; i++)
                {
                    progressBar2.Visible = true;
                    progressBar2.Step = 20;
                    progressBar2.Value = i;
                    await Task.Delay(100);
                    // lag is how many 100 ms ticks the UI is ahead of the last acknowledged frame.
                    // Each check pairs a lag limit with a frame count, and the first one that
                    // matches aborts. For example, at tick 80 with machstatus 20, lag is 60 > 53
                    // with machstatus < 21, so the load stops.
                    int lag = i - machstatus;
                    if (lag > 4 && machstatus < 3)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 5 && machstatus < 4)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 8 && machstatus < 5)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 10 && machstatus < 6)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 13 && machstatus < 7)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 16 && machstatus < 8)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 19 && machstatus < 9)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 22 && machstatus < 10)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 25 && machstatus < 11)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 28 && machstatus < 12)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 31 && machstatus < 13)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 32 && machstatus < 14)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 35 && machstatus < 15)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 38 && machstatus < 16)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 41 && machstatus < 17)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 44 && machstatus < 18)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 47 && machstatus < 19)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 50 && machstatus < 20)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 53 && machstatus < 21)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 56 && machstatus < 22)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 59 && machstatus < 23)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 62 && machstatus < 24)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 65 && machstatus < 25)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 68 && machstatus < 26)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    // Above 26 frames the checks thin out to steps of about ten frames. Frames 56
                    // to 63 are covered only by the i == 199 timeout.
                    if (lag > 98 && machstatus < 36)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 128 && machstatus < 46)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    if (lag > 158 && machstatus < 56)
                    {
                        MessageBox.Show("硬體中斷");
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        port.Close();
                        port.Dispose();
                        return;
                    }
                    // The worker sets 64 after the last acknowledgement. Completion is shown and
                    // the port closed only once, guarded by the label text, and then the handler
                    // returns.
                    if (machstatus == 64)
                    {
                        if (this.label1.Text != "載入完成")
                        {
                            this.label1.Text = "載入完成";
                            progressBar2.Visible = false;
                            port.Close();
                            port.Dispose();

                        }
                        return;
                    }
                    
                    // Last tick with no completion: the load is reported failed, and the loop then
                    // ends normally.
                    if (i == 199)
                    {
                        this.label1.Text = "載入失敗";
                        try
                        {
                            port.DiscardOutBuffer();
                            port.DiscardInBuffer();
                            port.Close();
                            port.Dispose();
                        }
                        catch
                        {
                            MessageBox.Show(new Form { TopMost = true, TopLevel = true }, "載入失敗");
                            label1.Text = "載入失敗";
                            return;
                        }
                    }
                }
            }
            catch
            {
                progressBar2.Visible = false;
                
                return;
            }
            finally
            {
                metroButton3.Enabled = true;
            }
            progressBar2.Visible = false;

        }
        #endregion       
        #region timer event
        /// <summary>
        /// Counts ticks while the timer runs. On the tenth tick counter is reset and the timer
        /// stops itself. import0 also resets counter for each acknowledgement byte.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            counter++;

            if (counter == 10)
            {
                counter = 0;
                timer1.Enabled = false;
            }
        }
        #endregion        
        #region port event        
        /// <summary>
        /// Appends whatever bytes have arrived to Buffer at offset Rcved, asking for at most the
        /// space left of its 8 bytes. Exceptions are swallowed.
        /// </summary>
        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                SerialPort sp = (SerialPort)sender;
                Rcved += sp.Read(Buffer, Rcved, Buffer.Length - Rcved);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reads all pending input as text and drops it, which empties the port's receive buffer.
        /// </summary>
        private static void DataReceivedHandler2(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort sys = (SerialPort)sender;
            string dd = sys.ReadExisting();
        }
        #endregion
        #region data receive 
        /// <summary>
        /// Reads up to 8 bytes; any read exception, such as a timeout, stops early and leaves the
        /// rest zero. Returns the hyphenated hex text only when the first byte is B6, for example
        /// "B6-01-00-..."; otherwise returns "".
        /// </summary>
        public string receiveData()
        {
            Array.Clear(data_receiver, 0, data_receiver.Length);
            for (int i = 0; i < data_receiver.Length; i++)
            {
                try
                {
                    data_receiver[i] = (byte)port.ReadByte();
                }
                catch (Exception ex)
                {
                    break;
                }
            }

            receiveString = System.BitConverter.ToString(data_receiver);
            if (receiveString.Split(new char[] { '-' })[0].Equals("B6"))
            {
                return receiveString;
            }
            else
                return "";
        }

        /// <summary>
        /// Reads exactly 8 bytes with no error handling and returns the first as decimal text, so
        /// 0x4F gives "79".
        /// </summary>
        public string receiveDatao()
        {
            for (int i = 0; i < data_receiver.Length; i++)
            {
                data_receiver[i] = (byte)port.ReadByte();
            }

            return data_receiver[0].ToString();
        }
        #endregion
        #region selcom
        /// <summary>
        /// Any port other than the first list entry enables the upload button; choosing the first
        /// entry again does not disable it.
        /// </summary>
        private void SelCom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelComPort.SelectedIndex != 0)
            {
                metroButton3.Enabled = true;
            }
        }
        #endregion

        #region InitializeComponent
        private void InitializeComponent2()
        {
        }
        #endregion
        #region port
        public void check(string check)
        {
        }
        #endregion

        #region metro combo
        /// <summary>
        /// Rebuilds the layout list for the chosen model. P112 and P812 get the eight layouts that
        /// metroButton3_Click maps to patches, with the first one selected. Other models leave the
        /// list empty, since their final frame is not patched.
        /// </summary>
        private void metroComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string model = this.metroComboBox1.SelectedItem.ToString();
            metroComboBox2.Items.Clear();
            if (model == "P112" || model == "P812")
            {
                this.metroComboBox2.Items.Add("1X1");
                this.metroComboBox2.Items.Add("1X2");
                this.metroComboBox2.Items.Add("1X3");
                this.metroComboBox2.Items.Add("2X2");
                this.metroComboBox2.Items.Add("2X3");
                this.metroComboBox2.Items.Add("2X4");
                this.metroComboBox2.Items.Add("3X3");
                this.metroComboBox2.Items.Add("3X4");
                this.metroComboBox2.SelectedIndex = 0;
            }
        }
        #endregion
    }
}
