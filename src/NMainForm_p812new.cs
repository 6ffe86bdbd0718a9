/*
 * Loads a panel configuration into a device over a serial port, and offers to save the editor
 * fields when the form closes. metroButton3_Click picks a 48-byte layout block, asks for
 * confirmation, then starts import0 on a worker thread with a "port,model" string and watches its
 * progress from the UI thread. import0 first sends a fixed read request and checks the 110-byte
 * reply. It then sends 64 packets of 116 bytes: 63 built from grid rows, and a last one built from
 * that reply, each answered by an 8-byte acknowledgement. The two threads share port, burn,
 * machstatus, replacestr and rparser through plain fields; burn and machstatus are how the
 * watchdog sees progress.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Net.NetworkInformation;
using System.DirectoryServices;
using Microsoft.Win32;
using System.Globalization;
using System.Diagnostics;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Components;
using MetroFramework.Drawing;
using MetroFramework.Forms;



namespace TALBETO
{
    public partial class NMainForm_p812new : MetroForm
    {
        /// <summary>
        /// Shared by import0 and the UI thread's watchdog. import0 creates a new SerialPort for
        /// each of its two phases, and either thread may close and dispose the current one.
        /// </summary>
        SerialPort port;
        /// <summary>
        /// One outgoing packet of 116 bytes. The read request, each grid row (115 bytes plus a
        /// final FF) and the final packet built from the reply all go out at exactly this length.
        /// </summary>
        byte[] data = new byte[116];
        /// <summary>
        /// Reply to the read request. Its 110 bytes plus the six header bytes that import0 adds
        /// make 116 tokens, the length of the last packet.
        /// </summary>
        byte[] data_receiver1 = new byte[110];
        /// <summary>
        /// Eight-byte acknowledgement read after every packet. import0 and receiveData clear it
        /// first, so any slot not read stays 00.
        /// </summary>
        byte[] data_receiver = new byte[8];
        /// <summary>
        /// Filled by DataReceivedHandler from offset Rcved, which counts the bytes already held.
        /// </summary>
        byte[] Buffer = new byte[8];
        int Rcved;
        /// <summary>
        /// burn is the packet import0 is sending (1 to 64) and returns to 0 when import0 ends.
        /// machstatus is the last packet acknowledged, and 64 means done. import0 zeroes counter
        /// before each acknowledgement byte, and timer1_Tick advances it.
        /// </summary>
        int burn, machstatus, counter;
        int defaultmetro;
        /// <summary>
        /// error_tag holds the last failure: 1 when the reply has no 3F byte, 2 on a model
        /// mismatch, 3 on a bad acknowledgement. rparser is the reply as hyphenated hex, and
        /// rparser2 is the same text with the layout block swapped for replacestr.
        /// </summary>
        string error_stg = "", error_tag = "", receiveString = "", rparser = "", rparser2 = "", replacestr = "";
        /// <summary>
        /// savestatus becomes "1" once the save dialog on closing returns OK.
        /// </summary>
        string FileName = "", savestatus = "";
        char[] letters = "0123456789ABCDEFabcdef-".ToCharArray();

        /// <summary>
        /// Fills SelComPort and the first two grids through PanelTables before any handler reads
        /// them. import0 later reads rows 1 to 64 of those grids as packet data.
        /// </summary>
        public NMainForm_p812new()
        {
            InitializeComponent();
            PanelTables.FillPorts(SelComPort);
            PanelTables.FillFrames(dataGridView1);
            PanelTables.FillFrames(dataGridView2);
        }

        /// <summary>
        /// Row i of dataGridView1 as text, used as the packet source for models other than P112 and
        /// P812.
        /// </summary>
        string ReadDataGrid(int i)
        {
            return PanelTables.ReadRow(dataGridView1, i);
        }

        /// <summary>
        /// Row i of dataGridView2 as text, used as the packet source for P112 and P812.
        /// </summary>
        string ReadDataGridp112(int i)
        {
            return PanelTables.ReadRow(dataGridView2, i);
        }

        /// <summary>
        /// Copies the editor fields, in this fixed order, into row n of dataGridView3, which
        /// WriteFile later saves.
        /// </summary>
        void getdata(int n)
        {
            PanelTables.SetRow(dataGridView3, n, metroTextBox5.Text, metroTextBox1.Text, cmbrelay.Text, Keybtn.Text, comboBox1.Text, comboBox2.Text,
                metroTextBox7.Text, metroTextBox8.Text, comboBox3.Text, comboBox4.Text, checkBox4.Checked, metroTrackBar1.Value, comboBox5.Text, txtnote.Text, checkBox1.Checked);
        }

        /// <summary>
        /// Saves dataGridView3 to path through PanelTables and returns its success flag.
        /// </summary>
        bool WriteFile(string path)
        {
            return PanelTables.WriteFile(dataGridView3, path);
        }

        /// <summary>
        /// Asks before closing, and No cancels the close. On Yes, if any editor field differs from
        /// its empty or first-item default, the fields go into dataGridView3 and the user may save
        /// that grid. Declining the save prompt or the file dialog still lets the form close.
        /// </summary>
        private void memberFormClosing(object sender, FormClosingEventArgs e)
        {

            DialogResult dialogResult = MessageBox.Show("是否關閉程式?", "WDH", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.No)
            {
                e.Cancel = true; 
            }
               else 
            {
                String isdata = "";
                // isdata becomes "1" as soon as any one field differs from its default. The else-if
                // chain stops at the first field that differs.
                if (metroTextBox5.Text != "") { isdata = "1"; }
                else if (metroTextBox1.Text != "") { isdata = "1"; }
                else if (cmbrelay.SelectedIndex != 0) { isdata = "1"; }
                else if (Keybtn.SelectedIndex != 0) { isdata = "1"; }
                else if (comboBox1.SelectedIndex != 0) { isdata = "1"; }
                else if (comboBox2.Text != "") { isdata = "1"; }
                else if (metroTextBox7.Text != "") { isdata = "1"; }
                else if (metroTextBox8.Text != "") { isdata = "1"; }
                else if (comboBox3.Text != "") { isdata = "1"; }
                else if (comboBox4.Text != "") { isdata = "1"; }
                else if (checkBox4.Checked == true) { isdata = "1"; }
                else if (metroTrackBar1.Value.ToString() != "0") { isdata = "1"; }
                else if (comboBox5.Text != "") { isdata = "1"; }
                else if (txtnote.Text != "") { isdata = "1"; }
                else if (checkBox1.Checked == true) { isdata = "1"; }

                // A zero defaultmetro maps to row 1, so the editor fields are written to row 1
                // instead of row 0.
                int df = defaultmetro;
                if (df == 0) { df = 1; }
                if (isdata =="1")
                {
              
                    getdata(df);
                    DialogResult dialogResult1 = MessageBox.Show("是否儲存檔案?", "WDH Panel Editor", MessageBoxButtons.YesNo);
                    if (dialogResult1 == DialogResult.Yes)
                    {
                        // Pre-fills the dialog with the last known file name.
                        saveFileDialog1.FileName = FileName;
                        if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                        {

                            // savestatus is set whenever the dialog returns OK, whatever WriteFile
                            // returns.
                            WriteFile(saveFileDialog1.FileName);
                            savestatus = "1";
                        }

                    }

                }

            }
        }

        /// <summary>
        /// Answering Yes cancels the close and No lets it go on; nothing is saved in this handler.
        /// </summary>
        private void NMainForm_p812new_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

            DialogResult r = MessageBox.Show("Do you want to save changes to your text?", "WDH Panel Editor", MessageBoxButtons.YesNo);
            if (r == DialogResult.Yes)
            {
                e.Cancel = true;
            }


        }

        void download()
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Opens the download address through the shell's default handler, then closes this
            // form.
            System.Diagnostics.Process.Start("http://downloads.example/C-8821F-2.exe");
            this.Close();
        }    
        /// <summary>
        /// Puts focus on the first editor field once the window is visible, and drops TopMost so
        /// the form no longer stays above other windows.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            metroTextBox5.Focus();
            base.OnShown(e);
            this.TopMost = false;
        }       

        /// <summary>
        /// Shows every non-null cell in upper case. Only the displayed text changes, not the stored
        /// value, and FormattingApplied tells the grid not to format it further.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                e.Value = e.Value.ToString().ToUpper();
                e.FormattingApplied = true;

            }
        }

        /// <summary>
        /// Same upper-case display rule for dataGridView2.
        /// </summary>
        private void dataGridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                e.Value = e.Value.ToString().ToUpper();
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Same upper-case display rule for dataGridView3.
        /// </summary>
        private void dataGridView3_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                e.Value = e.Value.ToString().ToUpper();
                e.FormattingApplied = true;
            }
        }

        void RunSample02(object o)
        {
            string iString = (string)o;
            if (iString == null)
            {
                iString = (string)o;
            }
        }
        /// <summary>
        /// Worker-thread body that does the whole transfer. ob must be "port,model"; for example
        /// "COM3,P812" gives port COM3 and model P812. Progress and failure are reported only
        /// through burn, machstatus, error_tag and message boxes, never by a return value.
        /// </summary>
        public void import0(object ob)
        {

            // Resets the progress fields so the UI's checks start from zero for this run.
            error_stg = "";
            burn = 0;
            machstatus = 0;
            string param = (string)ob;
            string[] parts = param.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] portAndModel = new string[2];
            for (int i = 0; i < parts.Length; i++)
            {
                portAndModel[i] = parts[i];
            }
            string model = portAndModel[1].ToString();

            try
            {
                // 19200 baud, no parity, 8 data bits, one stop bit; both phases open the port with
                // these same settings.
                port = new System.IO.Ports.SerialPort(portAndModel[0],
                          19200,
                          System.IO.Ports.Parity.None,
                          8,
                          System.IO.Ports.StopBits.One);

                port.Open();
                String readRequest = "0A AA A0 17 0D FE 00 52 45 41 44 2D 45 40 FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF";
                // Each space-separated hex token becomes one byte of data, in order from index 0.
                string[] requestHex = readRequest.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                for (int j = 0; j < requestHex.Length; j++)
                {
                    this.data[j] = byte.Parse(requestHex[j], System.Globalization.NumberStyles.AllowHexSpecifier);

                }

                // The whole 116-byte buffer is sent. The 50 ms pause gives the device time to
                // start answering before the read loop begins.
                port.Write(this.data, 0, this.data.Length);
                Thread.Sleep(50);

                int i1;
                // Reads 110 bytes, one at a time. ReadByte waits as long as the port's ReadTimeout
                // allows, which SerialPort leaves infinite unless it is set, so a silent device
                // holds this thread here.
                for (i1 = 0; i1 < this.data_receiver1.Length; i1++)
                {
                    try
                    {
                        data_receiver1[i1] = (byte)port.ReadByte();
                    }
                    catch (System.IO.IOException exp)
                    {
                        // After an IOException the port is closed. The next ReadByte then throws
                        // InvalidOperationException, which this inner catch does not take, so the
                        // outer catch reports a connection error.
                        port.Close();
                        port.Dispose();
                    }

                }

                // BitConverter gives uppercase hex joined by hyphens; for example, bytes 0A AA
                // become "0A-AA". The six fixed header bytes put in front make rparser spell a
                // full 116-byte packet.
                receiveString = BitConverter.ToString(this.data_receiver1);
                rparser = "0A-AA-A0-17-0D-F4-" + receiveString;
                // Each byte takes three characters ("XX-"), so offset 84 is the start of byte 28.
                // 143 characters are 48 bytes without the trailing hyphen, which covers bytes 28
                // to 75. String.Replace swaps every occurrence of that text, and a 48-byte
                // replacement such as the 3X4 block keeps rparser2 at 116 tokens.
                int layoutStart = 84;
                int layoutLength = 143;
                string oldLayout = rparser.Substring(layoutStart, layoutLength);
                rparser2 = rparser.Replace(oldLayout, (replacestr));

                // Contains works on the hex text. Because bytes are separated by hyphens, "3F" can
                // only match a whole 3F byte. A reply with no 3F sets error_tag 1, but the load
                // still goes on.
                bool has3F = rparser.Contains("3F");
                if (has3F == false)
                {
                    error_tag = "1";

                }
                bool model_check = false;


                // P112 and P812 are checked against the patched text rparser2, other models
                // against the unpatched rparser, each for its own fixed byte sequence.
                if (model == "P112" || model == "P812")
                {
                    model_check = rparser2.Contains("57-44-48-20-43-2D-50-31-31-32");
                }
                else
                {
                    model_check = rparser.Contains("57-44-48-20-43-2D-39-38-32-31");
                }

                // A mismatch shows the version message at most once per run (guarded by error_stg)
                // and ends import0 with burn still 0. The UI's 700 ms check reads that as a failed
                // load.
                if (model_check == false)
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
                // Any other failure in this phase, such as a port that cannot open, closes the
                // port and shows the connection error.
                port.Close();
                port.Dispose();

                MessageBox.Show("硬體連接錯誤");

                return;
            }
    
            // Closed between phases; the send phase opens a fresh SerialPort on the same name.
            port.Close();
          
            try
            {
 
                port = new System.IO.Ports.SerialPort(portAndModel[0],
                          19200,
                          System.IO.Ports.Parity.None,
                          8,
                          System.IO.Ports.StopBits.One);

                port.Open();

                // Sends packets 1 to 64 in order. burn is set before a packet is sent and
                // machstatus after its acknowledgement, so burn runs at most one packet ahead of
                // what the watchdog sees in machstatus.
                for (int i = 1; i < 65; i++)
                {
                    burn = i;
                    string row = "";

                    if (model == "P112" || model == "P812")
                    {
                        row = ReadDataGridp112(i).TrimEnd();
                    }
                    else
                    {
                        row = ReadDataGrid(i).TrimEnd();
                    }
                    string[] rowHex = row.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);



                    int sendindex1 = 0;
                    // Packets 1 to 63 take the first 115 tokens of their row, and byte 115 is
                    // always FF. A row with fewer than 115 tokens, or with a token that is not
                    // hex, throws, and the outer catch ends the load after only closing the port.
                    if (i < 64)
                    {
                        while (sendindex1 < 115)
                        {
                            data[sendindex1] = byte.Parse(rowHex[sendindex1], System.Globalization.NumberStyles.AllowHexSpecifier);
                            data[115] = byte.Parse("FF", System.Globalization.NumberStyles.AllowHexSpecifier);
                            sendindex1++;
                        }
                    }
                    // Both reply texts are split on every pass, but only packet 64 uses them.
                    string[] replyHex = rparser.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] patchedHex = rparser2.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

                    // Packet 64 is the 116-token reply itself: patched with the layout block for
                    // P112 and P812, and unchanged for other models. Row 64 of the grid is read
                    // above but not sent.
                    if (i == 64)
                    {
                        if (model == "P112" || model == "P812")
                        {
                            int sendindex21 = 0;
                            while (sendindex21 < data.Length)
                            {
                                data[sendindex21] = byte.Parse(patchedHex[sendindex21], System.Globalization.NumberStyles.AllowHexSpecifier);
                                sendindex21++;
                            }
                        }

                        else
                        {
                            int sendindex2 = 0;
                            while (sendindex2 < data.Length)
                            {
                                data[sendindex2] = byte.Parse(replyHex[sendindex2], System.Globalization.NumberStyles.AllowHexSpecifier);
                                sendindex2++;
                            }
                        }

                    }
   
                    port.Write(this.data, 0, this.data.Length);
                    // Cleared before each reply so the 4F test sees only this packet's bytes.
                    Array.Clear(this.data_receiver, 0, this.data_receiver.Length);
                    int receivedindex = 0;
                    while (receivedindex < this.data_receiver.Length)
                    {
                        try
                        {
                            // Restarts the tick count that timer1_Tick keeps in counter.
                            counter = 0;
                            data_receiver[receivedindex] = (byte)port.ReadByte();
                            receiveString = BitConverter.ToString(data_receiver);
                            // The check runs on the hex text of the whole receive buffer after
                            // each byte, so it passes as soon as any byte in the buffer is 4F.
                            // The buffer is cleared before each packet's reply, so only that
                            // reply's bytes count.
                            if (receiveString.Contains("4F") == false)
                            {
                                error_tag = "3";
                                MessageBox.Show("回傳錯誤");
                                port.Close();
                                return;
                            }
                        }
                        catch (System.IO.EndOfStreamException ex)
                        {
                            // An end-of-stream error shows its text and stops reading this reply,
                            // but the packet still counts as acknowledged below.
                            MessageBox.Show(ex.ToString());
                            break;
                        }
                        receivedindex++;
                    }
                    // machstatus advances only after all eight bytes passed the 4F test, or after
                    // an end-of-stream break.
                    machstatus = i;
                    // burn is 64 only on the last packet, so completion is shown once. machstatus
                    // is then fixed at 64, which the watchdog treats as success.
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
            catch (Exception em)
            {
                // A failure while sending closes the port without any message. The UI learns of it
                // only because machstatus stops advancing.
                port.Close();
                port.Dispose();
            }
            // burn returns to 0 on the normal path and after a caught send failure; the early
            // returns above leave it as it was.
            burn = 0;
            port.Close();
            port.Dispose();
        }

        /// <summary>
        /// Posts the label change to the UI thread with BeginInvoke, so it can be called from a
        /// worker thread.
        /// </summary>
        public void DoWork(object data)
        {

            string message = (string)data;
            label1.BeginInvoke(
                new Action(
                    () => this.label1.Text = ("載入中"
                )))
            ;
        }

        /// <summary>
        /// Updates label1 ten times, about once a second, each change posted to the UI thread, so
        /// it can run on a worker thread.
        /// </summary>
        public void testThread1(object o)
        {
            int count = 0;
            while (count++ < 10)
            {
                Thread.Sleep(1000);
                label1.BeginInvoke(
                    new Action(
                        () => this.label1.Text = ("Thread 1 Executed " + count + " times" + "/r/n"
                    )));
                Thread.Sleep(1);
            }

        }

        public void testThread21(object o)
        {

            if (this.progressBar1.InvokeRequired)

                this.progressBar1.BeginInvoke(
                 new Action(
                     () => this.progressBar1.Visible = false
                )); ;
        }

        /// <summary>
        /// Runs as the second worker started beside import0 and returns at once.
        /// </summary>
        public void testThread2(object o)
        {
        }

        /// <summary>
        /// Runs one load. It chooses replacestr from the layout combo, asks for confirmation,
        /// starts import0, gives it 700 ms to get past the read request, then polls machstatus
        /// every 100 ms for about 20 seconds. The button is disabled from the start of the load
        /// until the handler ends.
        /// </summary>
        private async void metroButton3_Click(object sender, EventArgs e)
        {
           

            string model = metroComboBox1.SelectedItem.ToString();
            // SelectedItem is an object, so == here compares references. It matches because the
            // items were added from the same string literals, which C# interns. With no layout
            // selected, replacestr keeps its previous value.
            if (metroComboBox2.SelectedItem=="1X1"){
                replacestr = "3c-3c-c4-c4-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (metroComboBox2.SelectedItem == "1X2")
            {
                replacestr = "2c-8c-d4-d4-2c-2c-d4-74-2c-2c-d4-4c-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (metroComboBox2.SelectedItem == "1X3")
            {
                replacestr = "2c-b4-d4-d4-2c-70-d4-90-2c-2c-d4-4c-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (metroComboBox2.SelectedItem == "2X2")
            {
                replacestr = "2c-94-74-d4-2c-2c-74-6c-94-94-d4-d4-94-2c-d4-74-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (metroComboBox2.SelectedItem == "2X3")
            {
                replacestr = "2c-b4-74-d4-2c-70-74-90-2c-2c-74-4c-8c-b4-d4-d4-8c-70-d4-90-8c-2c-d4-4c-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (metroComboBox2.SelectedItem == "2X4")
            {
                replacestr = "2c-bc-74-d4-2c-8c-74-a4-2c-5c-74-74-2c-2c-74-44-8c-bc-d4-d4-8c-8c-d4-a4-8c-5c-d4-74-8c-2c-d4-44-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (metroComboBox2.SelectedItem == "3X3")
            {
                replacestr = "2c-a4-54-d4-2c-6c-54-94-2c-2c-54-54-6c-a4-94-d4-6c-6c-94-94-6c-2c-94-54-ac-ac-d4-d4-ac-6c-d4-94-ac-2c-d4-54-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff-ff";
            }
            if (metroComboBox2.SelectedItem == "3X4")
            {
                replacestr = "2c-bc-54-d4-2c-8c-54-a4-2c-5c-54-74-2c-2c-54-44-6c-bc-94-d4-6c-8c-94-a4-6c-5c-94-74-6c-2c-94-44-ac-bc-d4-d4-ac-8c-d4-a4-ac-5c-d4-74-ac-2c-d4-44";
            }

            // Clears any result left from a previous run. The success check below depends on the
            // label not already reading as complete.
            label1.Text = "";
                      
           

            // Any answer but Yes leaves before the button is disabled or any thread starts.
            DialogResult dr = MessageBox.Show("請確認硬體後確定             ", "資料載入", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            switch (dr)
            {
                case DialogResult.Yes:
                    break;

                default: return;

            }
 
 
            
     

            // The button stays off until the load's wait below has ended.
            metroButton3.Enabled = false;
            try
            {

                Thread.Sleep(1);
                // Both threads get the same "port,model" argument. They are foreground threads, so
                // a running import0 keeps the process alive after the form closes.
                ParameterizedThreadStart start = new ParameterizedThreadStart(import0);
                ParameterizedThreadStart start2 = new ParameterizedThreadStart(testThread2);

                Thread[] threads = new Thread[2];
                threads[0] = new Thread(start);
                threads[1] = new Thread(start2);

                foreach (Thread worker in threads)
                {
                    worker.Start(SelComPort.SelectedItem.ToString() + "," + metroComboBox1.SelectedItem.ToString());
                }

                // Lets import0 finish the read request and model check. burn becomes nonzero only
                // once packet sending has started.
                await Task.Delay(700);

                // burn still 0 means import0 failed, was rejected or is still reading. If port is
                // null or already closed, the Discard calls throw and the catch shows the failure
                // instead, so both paths end the same way.
                if (burn == 0) {
                 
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

                label1.Text = "載入中";

                // Watchdog on the UI thread: up to 200 ticks of 100 ms, about 20 seconds, while the
                // window goes on handling its messages. The progress value follows the tick count,
                // not the packets sent.
                for (int i = 0; i < 200; i++)
                {
                    // The bar's value is the tick number, not the packet count.
                    progressBar2.Visible = true;
                    progressBar2.Step = 20;
                    progressBar2.Value = i;
                
                    await Task.Delay(100);
                    // lag is how many ticks the device is behind the tick count. For example, at
                    // tick i = 10 with machstatus = 2, lag = 8. That passes the first test (lag > 4
                    // with machstatus < 3), and the transfer is reported as interrupted.
                    int lag = i - machstatus;
                    // Each rung allows more lag once the device is further along. For example, lag
                    // 5 is tolerated once machstatus is 3, and lag 17 fails only while machstatus
                    // is below 8.
                    if (lag > 4 && machstatus<3)
                    {
                        MessageBox.Show("硬體中斷");
                        // If the worker has already closed the port, these calls throw after the
                        // message is shown, and the outer catch hides the progress bar.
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
                    
                    // Past machstatus 25 only the wider rungs at 36, 46 and 56 remain. From 56 up,
                    // only the final tick can end the wait.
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

                    // machstatus is 64 only after packet 64 is acknowledged. The label, progress
                    // bar and port are updated once, and the wait ends.
                    if (machstatus == 64)
                    {
                        if (label1.Text != "載入完成")
                        {
                            label1.Text = "載入完成";
                            progressBar2.Visible = false;
         
                            port.Close();
                            port.Dispose();
                            
                        }
                  
                        return;
                    }

                    // The last tick without packet 64 answered ends the load as failed.
                    if (i == 199)
                    {
                        // The label shows the failure first, so it is set even when the port calls
                        // below succeed.
                        label1.Text = "載入失敗";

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
                // Any exception during the wait, such as a Discard on a closed port, hides the
                // progress bar and leaves. The finally still re-enables the button.
                progressBar2.Visible = false;

                return;
            }
            finally
            {
                // Runs on every exit from the try, including the early returns, so the button
                // always comes back.
                metroButton3.Enabled = true;
            }
            // Reached after the last tick has passed without success.
            progressBar2.Visible = false;

        }

        /// <summary>
        /// Counts ticks and, on the tenth since counter was last zeroed, resets it and stops the
        /// timer. import0 also zeroes counter before each acknowledgement byte, which starts that
        /// count again.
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
        /// <summary>
        /// Adds incoming bytes to Buffer from offset Rcved and asks only for the space still free,
        /// so Rcved counts the bytes held. Exceptions are dropped.
        /// </summary>
        private void DataReceivedHandler(
                        object sender,
                        SerialDataReceivedEventArgs e)
        {
            try
            {
                SerialPort sp = (SerialPort)sender;
                Rcved += sp.Read(Buffer, Rcved, Buffer.Length - Rcved);
            }
            catch
            { }
        }
        /// <summary>
        /// Reads whatever is waiting in the port, which empties the input; the text is not kept.
        /// </summary>
        private static void DataReceivedHandler2(
                    object sender,
                    SerialDataReceivedEventArgs e)
        {
            SerialPort sp = (SerialPort)sender;
            string indata = sp.ReadExisting();
        }

        /// <summary>
        /// Reads up to 8 bytes and stops at the first exception, leaving the rest as 00. It returns
        /// the hex text only when the first byte is B6, for example "B6-01-00-00-00-00-00-00";
        /// otherwise it returns an empty string.
        /// </summary>
        public string receiveData()
        {
            Array.Clear(data_receiver, 0, data_receiver.Length);
            int receivedindex = 0;
            while (receivedindex < this.data_receiver.Length)
            {
                try
                {
                    data_receiver[receivedindex] = (byte)port.ReadByte();
                }
                catch (Exception e1)
                {
                    break;
                }
                receivedindex++;
            }

            receiveString = BitConverter.ToString(this.data_receiver);
            string[] words3 = receiveString.Split(new char[] { '-' });
            if (words3[0].Equals("B6"))
            {

                return receiveString;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Reads exactly 8 bytes and returns the first one in decimal; a 4F byte, for example,
        /// gives "79".
        /// </summary>
        public string receiveDatao()
        {
            for (int indexer = 0; indexer < this.data_receiver.Length; indexer++)
            {
                data_receiver[indexer] = (byte)port.ReadByte();
            }
            return data_receiver[0].ToString();
        }
    
        /// <summary>
        /// Choosing any port but the first item enables the load button. Nothing here disables it
        /// again.
        /// </summary>
        private void SelCom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelComPort.SelectedIndex != 0)
            {
                metroButton3.Enabled = true;
            }
           
        }

        private void InitializeComponent2()
        {
        }

        public void check(string check)
        {

        }

        /// <summary>
        /// Rebuilds the layout list for the chosen model. Only P112 and P812 get the eight layouts
        /// with the first one selected; any other model leaves the list empty, so no layout block
        /// is chosen on load.
        /// </summary>
        private void metroComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

            string model = metroComboBox1.SelectedItem.ToString();
            metroComboBox2.Items.Clear();
            if (model == "P112" || model == "P812")
            {
                metroComboBox2.Items.Add("1X1");
                metroComboBox2.Items.Add("1X2");
                metroComboBox2.Items.Add("1X3");
                metroComboBox2.Items.Add("2X2");
                metroComboBox2.Items.Add("2X3");
                metroComboBox2.Items.Add("2X4");
                metroComboBox2.Items.Add("3X3");
                metroComboBox2.Items.Add("3X4");
                this.metroComboBox2.SelectedIndex = 0;
            }
        }



    }
}
