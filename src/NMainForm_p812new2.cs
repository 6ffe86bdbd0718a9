/*
 * Edits panel data and loads it onto a device over a serial port. The constructor fills the port
 * list and two frame grids, and memberFormClosing copies the form's field values into
 * dataGridView3 so they can be saved. metroButton3_Click picks a layout byte string from the model
 * and layout combo boxes and starts import0 on a worker thread with a "port,model" argument. On
 * the UI thread it then polls the shared fields burn and machstatus as a watchdog, and both sides
 * close the shared port. import0 first sends a read request and checks the model text in the
 * reply, patching the chosen layout into a copy. It then reopens the port and sends 64 frames of
 * 116 bytes, each answered by an 8-byte reply.
 */
namespace TALBETO
{
    using MetroFramework.Controls;
    using MetroFramework.Forms;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.DirectoryServices;
    using System.Globalization;
    using System.IO;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class NMainForm_p812new2 : MetroForm
    {
        /// <summary>
        /// The shared connection. import0 replaces and uses it on the worker thread, while
        /// metroButton3_Click discards its buffers, closes and disposes it on the UI thread. No
        /// lock guards either side.
        /// </summary>
        SerialPort port;
        /// <summary>
        /// The outgoing frame. The read request and every block are written from it in full, all
        /// 116 bytes.
        /// </summary>
        byte[] data = new byte[116];
        /// <summary>
        /// Holds the 110-byte reply to the read request. rparser prefixes it with six header bytes,
        /// giving 116 tokens in total.
        /// </summary>
        byte[] data_receiver1 = new byte[110];
        /// <summary>
        /// Holds the 8-byte reply to each block. receiveData and receiveDatao read into the same
        /// buffer.
        /// </summary>
        byte[] data_receiver = new byte[8];
        /// <summary>
        /// Filled step by step by DataReceivedHandler, with Rcved as the next free index.
        /// </summary>
        byte[] Buffer = new byte[8];
        int Rcved;
        /// <summary>
        /// burn is the block being sent and 0 when idle; machstatus is the last block whose reply
        /// was read. counter is zeroed per received byte and counted up by timer1. All three are
        /// written by the worker and read by the UI without locks.
        /// </summary>
        int burn, machstatus, counter;
        /// <summary>
        /// Row number that memberFormClosing passes to getdata; 0 is turned into 1 there.
        /// </summary>
        int defaultmetro;
        /// <summary>
        /// error_stg set to "1" stops a second error box in the same import0 run. error_tag records
        /// which check failed: "1" no 3F byte, "2" model text, "3" bad block reply. replacestr is
        /// the layout chosen in metroButton3_Click. rparser is the read-back with its header, and
        /// rparser2 is the same text with the layout slice replaced.
        /// </summary>
        string error_stg = "", error_tag = "", receiveString = "", rparser = "", rparser2 = "", replacestr = "";
        /// <summary>
        /// FileName seeds the save dialog on close. savestatus becomes "1" once that save has gone
        /// through.
        /// </summary>
        string FileName = "", savestatus = "";
        char[] letters = "0123456789ABCDEFabcdef-".ToCharArray();

        /// <summary>
        /// Fills the port selector and both frame grids before the form is shown. import0 reads
        /// dataGridView2 for P112 and P812 and dataGridView1 for other models.
        /// </summary>
        public NMainForm_p812new2()
        {
            InitializeComponent();
            PanelTables.FillPorts(SelComPort);
            PanelTables.FillFrames(dataGridView1);
            PanelTables.FillFrames(dataGridView2);
        }

        /// <summary>
        /// Returns row i of dataGridView1 as text. import0 trims it, splits it on spaces and parses
        /// the first 115 tokens as hex bytes.
        /// </summary>
        string ReadDataGrid(int i)
        {
            return PanelTables.ReadRow(dataGridView1, i);
        }

        /// <summary>
        /// Same as ReadDataGrid but for dataGridView2, the grid used for P112 and P812.
        /// </summary>
        string ReadDataGridp112(int i)
        {
            return PanelTables.ReadRow(dataGridView2, i);
        }

        /// <summary>
        /// Copies the current field values into row n of dataGridView3. The arguments go in the
        /// same order as the fields memberFormClosing checks, so a new field needs adding in both
        /// places.
        /// </summary>
        void getdata(int n)
        {
            PanelTables.SetRow(dataGridView3, n, metroTextBox5.Text, metroTextBox1.Text, cmbrelay.Text, Keybtn.Text, comboBox1.Text, comboBox2.Text,
                metroTextBox7.Text, metroTextBox8.Text, comboBox3.Text, comboBox4.Text, checkBox4.Checked, metroTrackBar1.Value, comboBox5.Text, txtnote.Text, checkBox1.Checked);
        }

        /// <summary>
        /// Saves dataGridView3 to path. memberFormClosing ignores the bool result and marks the
        /// save as done either way.
        /// </summary>
        bool WriteFile(string path)
        {
            return PanelTables.WriteFile(dataGridView3, path);
        }

        /// <summary>
        /// Asks before closing, and answering No cancels the close. Otherwise it checks whether any
        /// field differs from its blank state: text empty, the first combo entry, unchecked, or a
        /// track bar at 0. If one does, the values go into the grid and the user may save them.
        /// </summary>
        private void memberFormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("是否關閉程式?", "GALMERIA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                // The else-if chain stops at the first field found non-blank. isdata only needs to
                // know whether at least one field holds data.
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
                // The local copy hides the field, so the field keeps its value. 0 maps to row 1:
                // defaultmetro 0 writes row 1, while 3 writes row 3.
                int defaultmetro = this.defaultmetro;
                if (defaultmetro == 0)
                {
                    defaultmetro = 1;
                }
                if (isdata == "1")
                {
                    // The values are copied into the grid before the save question, so the grid
                    // holds them even if the user answers No.
                    this.getdata(defaultmetro);
                    if (MessageBox.Show("是否儲存檔案?", "GALMERIA Panel Editor", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The dialog starts at the last file name. Cancelling it writes nothing
                        // and leaves savestatus unchanged.
                        this.saveFileDialog1.FileName = this.FileName;
                        if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                        {
                            this.WriteFile(this.saveFileDialog1.FileName);
                            this.savestatus = "1";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Answering Yes sets Cancel and keeps the form open; answering No lets closing go on
        /// without saving anything here.
        /// </summary>
        private void NMainForm_p812new2_Closing(object sender, CancelEventArgs e)
        {
            if (MessageBox.Show("Do you want to save changes to your text?", "GALMERIA Panel Editor", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        private void download()
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Opens the address with the shell's default handler, then closes the form, which
            // raises the form's closing events.
            Process.Start("http://downloads.example/C-8821F-2.exe");
            base.Close();
        }

        protected override void OnShown(EventArgs e)
        {
            // Focus goes to the first input box before the base handler runs. Clearing TopMost
            // afterwards lets other windows cover the form again.
            this.metroTextBox5.Focus();
            base.OnShown(e);
            base.TopMost = false;
        }

        /// <summary>
        /// Changes only the shown text to upper case. The cell's stored value stays as typed.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                e.Value = e.Value.ToString().ToUpper();
                e.FormattingApplied = true;
            }
        }

        private void dataGridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                e.Value = e.Value.ToString().ToUpper();
                e.FormattingApplied = true;
            }
        }

        private void dataGridView3_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                e.Value = e.Value.ToString().ToUpper();
                e.FormattingApplied = true;
            }
        }

        private void RunSample02(object o)
        {
            // A non-string argument throws InvalidCastException here; a null argument stays null.
            string str = (string)o;
            if (str == null)
            {
                str = (string)o;
            }
        }

        /// <summary>
        /// Runs on a worker thread started by metroButton3_Click. Phase one sends a read request,
        /// keeps the reply, patches the layout and checks the model text. Phase two reopens the
        /// port and sends 64 blocks, reading an 8-byte reply to each. Error messages are shown from
        /// this thread, and the UI follows progress only through burn and machstatus.
        /// </summary>
        public void import0(object ob)
        {
            // Resets the shared state so that burn 0 means "not started yet" to the UI's 700 ms
            // check, and the watchdog starts from block 0.
            this.error_stg = "";
            this.burn = 0;
            this.machstatus = 0;
            string param = (string)ob;
            // For "COM3,P812" this gives ["COM3","P812"]. More than two parts overflow
            // portAndModel and throw here. Fewer than two leave portAndModel[1] null, so ToString
            // throws. Both happen outside any try.
            string[] parts = param.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] portAndModel = new string[2];
            for (int index = 0; index < parts.Length; index++)
            {
                portAndModel[index] = parts[index];
            }
            string model = portAndModel[1].ToString();

            try
            {
                // Opens the port at 19200 baud, 8 data bits, no parity, one stop bit. The
                // same settings are used again for the block transfer below.
                this.port = new SerialPort(portAndModel[0], 19200, Parity.None, 8, StopBits.One);
                this.port.Open();
                string readRequest = "0A AA A0 17 0D FE 00 52 45 41 44 2D 45 40 FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF";
                // Each space-separated token is parsed as hex into data at the same index,
                // starting at 0, before the whole buffer is written.
                string[] requestHex = readRequest.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < requestHex.Length; i++)
                {
                    this.data[i] = byte.Parse(requestHex[i], NumberStyles.AllowHexSpecifier);
                }
                this.port.Write(this.data, 0, this.data.Length);
                // The pause gives the device time to reply. ReadByte then blocks until each byte
                // arrives or the port's ReadTimeout expires.
                Thread.Sleep(50);
                for (int i = 0; i < this.data_receiver1.Length; i++)
                {
                    try
                    {
                        this.data_receiver1[i] = (byte)this.port.ReadByte();
                    }
                    catch (IOException)
                    {
                        // Closing here makes the next ReadByte throw on the closed port. The outer
                        // catch then shows the connection error and ends the load.
                        this.port.Close();
                        this.port.Dispose();
                    }
                }
                // BitConverter gives upper-case "XX-XX-..." text, so byte k of rparser starts at
                // character 3k. That is why the slice offsets below are multiples of three.
                this.receiveString = BitConverter.ToString(this.data_receiver1);
                this.rparser = "0A-AA-A0-17-0D-F4-" + this.receiveString;
                // Offset 84 characters = 84 / 3 = byte 28 of rparser, which is byte 22 of
                // the reply. Length 143 = 48 bytes × 3 − 1, so the slice covers 48 bytes
                // without a trailing dash.
                int layoutStart = 84;
                int layoutLength = 143;
                string oldLayout = this.rparser.Substring(layoutStart, layoutLength);
                // Every occurrence of the slice text is replaced. A 48-token replacestr keeps
                // rparser2 at 116 tokens. An empty replacestr deletes the slice instead and leaves
                // fewer tokens than block 64 needs.
                this.rparser2 = this.rparser.Replace(oldLayout, this.replacestr);
                // Tokens are joined by dashes, so "3F" can match only a byte that is exactly 3F.
                // error_tag is recorded, but the load goes on.
                bool has3F = this.rparser.Contains("3F");
                if (!has3F)
                {
                    this.error_tag = "1";
                }
                bool model_check = false;
                // For P112 and P812 the model text is looked for in the patched copy; for other
                // models, in the unpatched reply.
                if ((model == "P112") || (model == "P812"))
                {
                    model_check = this.rparser2.Contains("57-44-48-20-43-2D-50-31-31-32");
                }
                else
                {
                    model_check = this.rparser.Contains("57-44-48-20-43-2D-39-38-32-31");
                }
                if (!model_check)
                {
                    this.error_tag = "2";
                    if (this.error_stg == "")
                    {
                        MessageBox.Show("版本錯誤");
                        this.error_stg = "1";
                    }
                    this.port.Close();
                    this.port.Dispose();
                    return;
                }
                Thread.Sleep(20);
            }
            catch
            {
                this.port.Close();
                this.port.Dispose();
                MessageBox.Show("硬體連接錯誤");
                return;
            }
            // The port is closed between the two phases, and a new SerialPort object takes its
            // place.
            this.port.Close();
            try
            {
                this.port = new SerialPort(portAndModel[0], 19200, Parity.None, 8, StopBits.One);
                this.port.Open();
                // Sends blocks j = 1 … 64, which is 64 frames on one open port. burn is set
                // before each frame, so the UI can tell the transfer has begun.
                for (int j = 1; j < 65; j++)
                {
                    this.burn = j;
                    string row = "";
                    if ((model == "P112") || (model == "P812"))
                    {
                        // TrimEnd drops trailing whitespace so the row splits into hex tokens
                        // only.
                        row = this.ReadDataGridp112(j).TrimEnd();
                    }
                    else
                    {
                        row = this.ReadDataGrid(j).TrimEnd();
                    }
                    string[] rowHex = row.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Blocks 1–63 come from the grid. Each needs at least 115 tokens, or
                    // byte.Parse and the indexing throw, and the outer catch ends the transfer.
                    // Byte 115 (the 116th) is always FF.
                    if (j < 64)
                    {
                        for (int k = 0; k < 115; k++)
                        {
                            this.data[k] = byte.Parse(rowHex[k], NumberStyles.AllowHexSpecifier);
                            this.data[115] = byte.Parse("FF", NumberStyles.AllowHexSpecifier);
                        }
                    }
                    // Both arrays hold one hex token per element. They are used only when j is 64,
                    // where rparser has exactly 6 + 110 = 116 tokens, one per byte of data.
                    string[] replyHex = this.rparser.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] patchedHex = this.rparser2.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    // The last block (j = 64) does not come from the grid. It is the first
                    // 116 bytes of the read-back, including the six-byte header. P112/P812 use the
                    // copy with the new layout patched in, so the chosen layout is what gets
                    // written.
                    if (j == 64)
                    {
                        if ((model == "P112") || (model == "P812"))
                        {
                            // byte.Parse with AllowHexSpecifier accepts the lower-case tokens that
                            // replacestr brings in. Fewer than 116 tokens throws here, and the
                            // outer catch ends the transfer with no message.
                            for (int m = 0; m < this.data.Length; m++)
                            {
                                this.data[m] = byte.Parse(patchedHex[m], NumberStyles.AllowHexSpecifier);
                            }
                        }
                        else
                        {
                            for (int n = 0; n < this.data.Length; n++)
                            {
                                this.data[n] = byte.Parse(replyHex[n], NumberStyles.AllowHexSpecifier);
                            }
                        }
                    }
                    this.port.Write(this.data, 0, this.data.Length);
                    // The reply to block j is read into a cleared buffer; once read, it counts as
                    // the acknowledgement of block j. machstatus follows it so the UI watchdog can
                    // see progress. counter is reset per byte so timer1 restarts its count.
                    Array.Clear(this.data_receiver, 0, this.data_receiver.Length);
                    for (int r = 0; r < this.data_receiver.Length; r++)
                    {
                        try
                        {
                            this.counter = 0;
                            // A ReadTimeout raises TimeoutException, not EndOfStreamException. It
                            // therefore goes to the outer catch and ends the transfer without
                            // reaching machstatus = j.
                            this.data_receiver[r] = (byte)this.port.ReadByte();
                            this.receiveString = System.BitConverter.ToString(this.data_receiver);
                            // The test runs on the whole receive buffer, not on the byte just
                            // read. Once any "4F" of this reply has been received, later bytes pass
                            // the test. If the first byte is not 4F, block j is rejected at once.
                            if (!this.receiveString.Contains("4F"))
                            {
                                this.error_tag = "3";
                                MessageBox.Show("回傳錯誤");
                                this.port.Close();
                                return;
                            }
                        }
                        catch (EndOfStreamException exception)
                        {
                            // Stops reading this reply early. The block still counts as
                            // acknowledged, because machstatus is set below.
                            MessageBox.Show(exception.ToString());
                            break;
                        }
                    }
                    this.machstatus = j;
                    // burn only reaches 64 on the last loop pass, so the completion message
                    // appears once, after the final block is acknowledged.
                    if (this.burn == 64)
                    {
                        MessageBox.Show("載入完成");
                        this.machstatus = 64;
                    }
                    if (this.data_receiver == null)
                    {
                        if (this.error_stg == "")
                        {
                            MessageBox.Show("硬體連接錯誤");
                            this.error_stg = "1";
                        }
                        this.port.Close();
                        return;
                    }
                }
            }
            catch (Exception)
            {
                this.port.Close();
                this.port.Dispose();
            }
            // burn goes back to 0 on both the success and the failure path, and the worker's copy
            // of the port is closed.
            this.burn = 0;
            this.port.Close();
            this.port.Dispose();
        }

        public void DoWork(object data)
        {
            string str = (string)data;
            // BeginInvoke runs the update on the label's UI thread and returns without waiting for
            // it.
            this.label1.BeginInvoke((Action) (() => this.label1.Text = "載入中"));
        }

        public void testThread1(object o)
        {
            int count = 0;
            // Post-increment makes count 1 to 10 inside the loop. The lambda captures the variable
            // itself, so a delayed update can show a later count.
            while (count++ < 10)
            {
                Thread.Sleep(1000);
                this.label1.BeginInvoke((Action) (() => this.label1.Text = "Thread 1 Executed " + count + " times\r\n"));
                Thread.Sleep(1);
            }
        }

        public void testThread21(object o)
        {
            // Hides progressBar1 only when called off the UI thread. Called on the UI thread it
            // does nothing.
            if (this.progressBar1.InvokeRequired)
            {
                this.progressBar1.BeginInvoke((Action) (() => this.progressBar1.Visible = false));
            }
        }

        /// <summary>
        /// Started as the second thread by metroButton3_Click; it returns at once.
        /// </summary>
        public void testThread2(object o)
        {
        }

        /// <summary>
        /// Runs on the UI thread. It chooses the layout bytes, asks for confirmation, disables the
        /// button and starts import0 on a worker thread. Each await lets the window keep handling
        /// messages. After 700 ms, burn 0 is treated as failure. Otherwise the loop polls
        /// machstatus until block 64 is acknowledged, a watchdog rule fires, or 200 ticks pass.
        /// </summary>
        private async void metroButton3_Click(object sender, EventArgs e)
        {
            // Throws when no model is selected, before the button is disabled and outside the try.
            string model = this.metroComboBox1.SelectedItem.ToString();
            // SelectedItem is an object, so == compares references with the literal. It matches
            // because metroComboBox1_SelectedIndexChanged adds these same interned literals; items
            // built at run time would never match. When nothing matches, replacestr keeps its
            // previous value.
            if (this.metroComboBox2.SelectedItem == "1X1")
            {
                this.replacestr = "3c-3c-c4-c4-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (this.metroComboBox2.SelectedItem == "1X2")
            {
                this.replacestr = "2c-8c-d4-d4-2c-2c-d4-74-2c-2c-d4-4c-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (this.metroComboBox2.SelectedItem == "1X3")
            {
                this.replacestr = "2c-b4-d4-d4-2c-70-d4-90-2c-2c-d4-4c-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (this.metroComboBox2.SelectedItem == "2X2")
            {
                this.replacestr = "2c-94-74-d4-2c-2c-74-6c-94-94-d4-d4-94-2c-d4-74-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (this.metroComboBox2.SelectedItem == "2X3")
            {
                this.replacestr = "2c-b4-74-d4-2c-70-74-90-2c-2c-74-4c-8c-b4-d4-d4-8c-70-d4-90-8c-2c-d4-4c-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (this.metroComboBox2.SelectedItem == "2X4")
            {
                this.replacestr = "2c-bc-74-d4-2c-8c-74-a4-2c-5c-74-74-2c-2c-74-44-8c-bc-d4-d4-8c-8c-d4-a4-8c-5c-d4-74-8c-2c-d4-44-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (this.metroComboBox2.SelectedItem == "3X3")
            {
                this.replacestr = "2c-a4-54-d4-2c-6c-54-94-2c-2c-54-54-6c-a4-94-d4-6c-6c-94-94-6c-2c-94-54-ac-ac-d4-d4-ac-6c-d4-94-ac-2c-d4-54-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (this.metroComboBox2.SelectedItem == "3X4")
            {
                // This string has 48 tokens, the same count as the slice import0 replaces, so the
                // patched reply keeps 116 tokens.
                this.replacestr = "2c-bc-54-d4-2c-8c-54-a4-2c-5c-54-74-2c-2c-54-44-6c-bc-94-d4-6c-8c-94-a4-6c-5c-94-74-6c-2c-94-44-ac-bc-d4-d4-ac-8c-d4-a4-ac-5c-d4-74-ac-2c-d4-44";
            }
            this.label1.Text = "";
            DialogResult result = MessageBox.Show("請確認硬體後確定             ", "資料載入", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (result != DialogResult.Yes)
            {
                return;
            }
            // The button stays off until the load's wait below has ended.
            this.metroButton3.Enabled = false;
            try
            {
                Thread.Sleep(1);
                ParameterizedThreadStart start = new ParameterizedThreadStart(this.import0);
                ParameterizedThreadStart start2 = new ParameterizedThreadStart(this.testThread2);
                // Both threads get the same argument, and testThread2 ignores it. import0 runs
                // alongside this handler, sharing burn, machstatus and port with it.
                Thread[] threads = new Thread[] { new Thread(start), new Thread(start2) };
                foreach (Thread worker in threads)
                {
                    // The "port,model" text is what import0 splits on commas. A null port
                    // selection throws here, and the outer catch hides the bar.
                    worker.Start(this.SelComPort.SelectedItem.ToString() + "," + this.metroComboBox1.SelectedItem.ToString());
                }
                // By now a non-zero burn means import0 has passed the read-back and model check
                // and started sending blocks. If the read-back is still running, the else branch
                // reports failure.
                await Task.Delay(700);
                if (this.burn != 0)
                {
                    this.label1.Text = "載入中";
                    // The watchdog ticks 200 times at about 100 ms, so roughly 20 s in all, while
                    // the window goes on handling its messages. progressBar2 must have a Maximum of at least 199, or
                    // setting Value throws and the outer catch hides the bar.
                    for (int i = 0; i < 200; i++)
                    {
                        this.progressBar2.Visible = true;
                        this.progressBar2.Step = 20;
                        this.progressBar2.Value = i;
                        await Task.Delay(100);
                        // lag is how far the UI tick has got ahead of the last acknowledged
                        // block. Each rule pairs a lead with a minimum block number. For example,
                        // at tick 20 with machstatus 2, lag = 18 > 4 and 2 < 3, so the transfer
                        // is reported as interrupted. Later rules allow more lead as blocks
                        // advance. At tick 150 with machstatus 50, lag = 100 fails only the 158
                        // rule if lag were above 158.
                        int lag = i - this.machstatus;
                        if ((lag > 4) && (this.machstatus < 3))
                        {
                            MessageBox.Show("硬體中斷");
                            // DiscardOutBuffer throws when the port is already closed, for example
                            // by import0's catch. The outer catch then hides the bar without a
                            // message, and finally still re-enables the button.
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 5) && (this.machstatus < 4))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 8) && (this.machstatus < 5))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 10) && (this.machstatus < 6))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 13) && (this.machstatus < 7))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 16) && (this.machstatus < 8))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 19) && (this.machstatus < 9))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 22) && (this.machstatus < 10))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 25) && (this.machstatus < 11))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 28) && (this.machstatus < 12))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 31) && (this.machstatus < 13))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 32) && (this.machstatus < 14))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 35) && (this.machstatus < 15))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 38) && (this.machstatus < 16))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 41) && (this.machstatus < 17))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 44) && (this.machstatus < 18))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 47) && (this.machstatus < 19))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 50) && (this.machstatus < 20))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 53) && (this.machstatus < 21))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 56) && (this.machstatus < 22))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 59) && (this.machstatus < 23))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 62) && (this.machstatus < 24))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 65) && (this.machstatus < 25))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 68) && (this.machstatus < 26))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        // After block 26 the rules move in steps of 10 blocks and 30 ticks of
                        // lead. At tick 130 with machstatus 40, lag is 90: not above 98, and not
                        // above 128 or 158, so the load goes on.
                        if ((lag > 98) && (this.machstatus < 36))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 128) && (this.machstatus < 46))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        if ((lag > 158) && (this.machstatus < 56))
                        {
                            MessageBox.Show("硬體中斷");
                            this.port.DiscardOutBuffer();
                            this.port.DiscardInBuffer();
                            this.port.Close();
                            this.port.Dispose();
                            return;
                        }
                        // Success is read only from machstatus reaching 64, which import0 sets
                        // after the last block. The label check stops the finish steps from
                        // running twice.
                        if (this.machstatus == 64)
                        {
                            if (this.label1.Text != "載入完成")
                            {
                                this.label1.Text = "載入完成";
                                this.progressBar2.Visible = false;
                                // The UI closes the port object that import0 also closes at its
                                // end. Both close calls act on the same field.
                                this.port.Close();
                                this.port.Dispose();
                            }
                            return;
                        }
                        // The last tick without block 64 acknowledged ends the load as failed.
                        if (i == 199)
                        {
                            this.label1.Text = "載入失敗";
                            try
                            {
                                this.port.DiscardOutBuffer();
                                this.port.DiscardInBuffer();
                                this.port.Close();
                                this.port.Dispose();
                            }
                            catch
                            {
                                // A new top-most Form is given as owner so the box shows above
                                // other windows. This catch path returns, while the try path lets
                                // the loop end and the bar be hidden at the bottom.
                                MessageBox.Show(new Form { TopMost = true, TopLevel = true }, "載入失敗");
                                this.label1.Text = "載入失敗";
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // burn was still 0 after 700 ms. Whether or not closing the port throws, the
                    // user sees "load failed" once and the label shows it.
                    try
                    {
                        this.port.DiscardOutBuffer();
                        this.port.DiscardInBuffer();
                        this.port.Close();
                        this.port.Dispose();
                    }
                    catch
                    {
                        MessageBox.Show(new Form { TopMost = true, TopLevel = true }, "載入失敗");
                        this.label1.Text = "載入失敗";
                        return;
                    }
                    MessageBox.Show(new Form { TopMost = true, TopLevel = true }, "載入失敗");
                    this.label1.Text = "載入失敗";
                    return;
                }
            }
            catch
            {
                this.progressBar2.Visible = false;
                return;
            }
            finally
            {
                // Runs on every exit, including the returns inside the loop, so the button is
                // always enabled again.
                this.metroButton3.Enabled = true;
            }
            // Reached only when all 200 ticks ran without a return, that is, after the i == 199
            // failure path closed the port without throwing.
            this.progressBar2.Visible = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // counter counts ticks since import0 last zeroed it. The tenth tick with no byte
            // received resets it and stops the timer.
            this.counter++;
            if (this.counter == 10)
            {
                this.counter = 0;
                this.timer1.Enabled = false;
            }
        }

        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                SerialPort port = (SerialPort)sender;
                // Reads at most the space left in Buffer, starting at Rcved. With Rcved 3, up to 5
                // bytes go into Buffer[3..7], and Rcved rises by the count actually read.
                // Exceptions are swallowed, so a failed read leaves Rcved unchanged.
                this.Rcved += port.Read(this.Buffer, this.Rcved, this.Buffer.Length - this.Rcved);
            }
            catch
            {
            }
        }

        private static void DataReceivedHandler2(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort port = (SerialPort)sender;
            // Drains whatever the port has buffered. The text is not kept.
            string str = port.ReadExisting();
        }

        public string receiveData()
        {
            // Clearing first means that bytes not received stay 0. If only B6 arrives before an
            // exception, the result is "B6-00-00-00-00-00-00-00".
            Array.Clear(this.data_receiver, 0, this.data_receiver.Length);
            for (int i = 0; i < this.data_receiver.Length; i++)
            {
                try
                {
                    this.data_receiver[i] = (byte)this.port.ReadByte();
                    continue;
                }
                catch (Exception)
                {
                    break;
                }
            }
            this.receiveString = System.BitConverter.ToString(this.data_receiver);
            // Returns the dashed text only when the first byte is B6. A reply starting 4F gives
            // "".
            if (!this.receiveString.Split(new[] { '-' })[0].Equals("B6"))
                return "";
            return this.receiveString;
        }

        public string receiveDatao()
        {
            for (int i = 0; i < this.data_receiver.Length; i++)
            {
                // Reads exactly 8 bytes with no catch, so a timeout reaches the caller. The result
                // is the first byte in decimal: 0x4F gives "79".
                this.data_receiver[i] = (byte)this.port.ReadByte();
            }
            return this.data_receiver[0].ToString();
        }

        private void SelCom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any entry except the first enables the load button. Picking the first entry leaves
            // the button as it was.
            if (this.SelComPort.SelectedIndex != 0)
            {
                this.metroButton3.Enabled = true;
            }
        }

        private void InitializeComponent2()
        {
        }

        public void check(string check)
        {
        }

        private void metroComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string model = this.metroComboBox1.SelectedItem.ToString();
            // For P112 and P812 this adds the eight layout literals and selects the first, so a
            // layout is always chosen. For other models the list stays empty, and
            // metroButton3_Click then keeps the previous replacestr.
            this.metroComboBox2.Items.Clear();
            if ((model == "P112") || (model == "P812"))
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
    }
}
