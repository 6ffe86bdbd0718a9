/*
 * Loads a panel configuration into hardware over a serial port and keeps an editor whose fields
 * can be saved on close. The constructor fills the port list and two frame tables through
 * PanelTables. metroButton3_Click picks a layout string, starts import0 on a worker thread with
 * "port,model", then polls burn and machstatus on the UI thread to show progress or stop a stalled
 * load. import0 first sends a read request and checks the reply for a model signature. It then
 * reopens the port and writes 64 frames of 116 bytes, each needing an acknowledgement that
 * contains 4F.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows;
using System.Linq;
using Newtonsoft.Json;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Form = System.Windows.Forms.Form;
using MessageBox = System.Windows.Forms.MessageBox;

namespace TALBETO
{
    /// <summary>
    /// Summary for MainForm_2019
    /// </summary>
    public partial class NMainForm_2019 : MetroForm
    {
		/// <summary>
		/// Opened and replaced by import0 on the worker thread; metroButton3_Click also closes and
		/// disposes it from the UI thread.
		/// </summary>
		SerialPort port;
		/// <summary>
		/// One outgoing frame: 115 bytes from a grid row plus a trailing FF, or for frame 64 all
		/// 116 tokens of the parsed reply.
		/// </summary>
		byte[] data = new byte[116];
		/// <summary>
		/// Reply to the read request; its 110 bytes plus the six prefix bytes added in import0 give
		/// the 116 tokens frame 64 needs.
		/// </summary>
		byte[] data_receiver1 = new byte[110];
		/// <summary>
		/// Eight-byte acknowledgement buffer, cleared before each frame's reply and reused by
		/// receiveData and receiveDatao.
		/// </summary>
		byte[] data_receiver = new byte[8];
		/// <summary>
		/// Filled by DataReceivedHandler, with Rcved as both the write offset and the count
		/// received so far.
		/// </summary>
		byte[] Buffer = new byte[8];
		int Rcved;
		/// <summary>
		/// burn is the frame import0 is sending (0 before writing starts and after it ends);
		/// machstatus is the last acknowledged frame; metroButton3_Click reads both while it waits.
		/// </summary>
		int burn, machstatus, counter;
		/// <summary>
		/// Row of dataGridView3 that memberFormClosing stores the fields in; 0 is mapped to row 1.
		/// </summary>
		int defaultmetro;
		/// <summary>
		/// replacestr is set by metroButton3_Click before the worker starts and is read by import0
		/// when it builds rparser2.
		/// </summary>
		string error_stg = "", error_tag = "", receiveString = "", rparser = "", rparser2 = "", replacestr = "";
		string FileName = "", savestatus = "";
		char[] letters = "0123456789ABCDEFabcdef".ToCharArray();

		/// <summary>
		/// InitializeComponent must run first so that SelComPort and the grids exist before
		/// PanelTables fills them.
		/// </summary>
		public NMainForm_2019()
		{
			InitializeComponent();
			PanelTables.FillPorts(SelComPort);
			PanelTables.FillFrames(dataGridView1);
			PanelTables.FillFrames(dataGridView2);
		}

		/// <summary>
		/// Returns row i of dataGridView1 as text; import0 splits it on spaces into hex tokens for
		/// models other than P112 and P812.
		/// </summary>
		string ReadDataGrid(int i)
		{
			return PanelTables.ReadRow(dataGridView1, i);
		}

		/// <summary>
		/// Same as ReadDataGrid, but reads dataGridView2, which import0 uses for P112 and P812.
		/// </summary>
		string ReadDataGridp112(int i)
		{
			return PanelTables.ReadRow(dataGridView2, i);
		}

		/// <summary>
		/// Copies every editor field, in this fixed order, into row n of dataGridView3 so WriteFile
		/// can save them.
		/// </summary>
		void getdata(int n)
		{
			PanelTables.SetRow(dataGridView3, n, metroTextBox5.Text, metroTextBox1.Text, cmbrelay.Text, Keybtn.Text, comboBox1.Text, comboBox2.Text,
				metroTextBox7.Text, metroTextBox8.Text, comboBox3.Text, comboBox4.Text, checkBox4.Checked, metroTrackBar1.Value, comboBox5.Text, txtnote.Text, checkBox1.Checked);
		}

		/// <summary>
		/// Saves dataGridView3 to path; memberFormClosing ignores the returned flag.
		/// </summary>
		bool WriteFile(string path)
		{
			return PanelTables.WriteFile(dataGridView3, path);
		}

		/// <summary>
		/// Answering No cancels the close. Otherwise, if a field has changed, the fields are stored
		/// in a row and a save dialog opens prefilled with FileName; declining or cancelling it
		/// still lets the form close.
		/// </summary>
		private void memberFormClosing(object sender, FormClosingEventArgs e)
		{

			if (MessageBox.Show("是否關閉程式?", "GALMERIA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				e.Cancel = true;
			}
			else
			{
				// isdata becomes "1" when any field differs from its empty default. The chain stops
				// at the first changed field.
				string isdata = "";
				if (this.metroTextBox5.Text != "")
				{
					isdata = "1";
				}
				else if (metroTextBox1.Text != "")
				{
					isdata = "1";
				}
				else if (cmbrelay.SelectedIndex != 0)
				{
					isdata = "1";
				}
				else if (Keybtn.SelectedIndex != 0)
				{
					isdata = "1";
				}
				else if (comboBox1.SelectedIndex != 0)
				{
					isdata = "1";
				}
				else if (comboBox2.Text != "")
				{
					isdata = "1";
				}
				else if (metroTextBox7.Text != "")
				{
					isdata = "1";
				}
				else if (metroTextBox8.Text != "")
				{
					isdata = "1";
				}
				else if (comboBox3.Text != "")
				{
					isdata = "1";
				}
				else if (comboBox4.Text != "")
				{
					isdata = "1";
				}
				else if (checkBox4.Checked)
				{
					isdata = "1";
				}
				else if (metroTrackBar1.Value.ToString() != "0")
				{
					isdata = "1";
				}
				else if (comboBox5.Text != "")
				{
					isdata = "1";
				}
				else if (txtnote.Text != "")
				{
					isdata = "1";
				}
				else if (checkBox1.Checked)
				{
					isdata = "1";
				}
				// Row 0 is never the target; a defaultmetro of 0 stores into row 1.
				int defaultbtn = defaultmetro;
				if (defaultbtn == 0)
				{
					defaultbtn = 1;
				}
				if (isdata == "1")
				{
					getdata(defaultbtn);
					if (MessageBox.Show("是否儲存檔案?", "GALMERIA Panel Editor", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						saveFileDialog1.FileName = FileName;
						if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
						{
							WriteFile(saveFileDialog1.FileName);
							// Set only after the dialog returns OK, whatever WriteFile reports.
							savestatus = "1";
						}
					}
				}
			}
		}

		private void NMainForm_2019_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
			// A Yes answer cancels the close; No lets it go on.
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
			// Opens a fixed web address with the shell, then closes the form, which still raises
			// the closing prompts.
			System.Diagnostics.Process.Start("http://event.vendor.example/C-8821F-2.exe");
			Close();
		}

        /// <summary>
        /// TopMost is cleared after base handling, so the form stops staying above other windows
        /// once shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
			metroTextBox5.Focus();
			base.OnShown(e);
			TopMost = false;
		}

		/// <summary>
		/// Only the displayed value is uppercased; the cell's stored value keeps its case.
		/// FormattingApplied tells the grid to skip its own formatting.
		/// </summary>
		private void dataGridView1_CellFormatting(object sender,
		DataGridViewCellFormattingEventArgs e)
		{
			if (e.Value != null)
			{
				e.Value = e.Value.ToString().ToUpper();
				e.FormattingApplied = true;
			}
			
		}

		/// <summary>
		/// Same uppercase display as dataGridView1_CellFormatting.
		/// </summary>
		private void dataGridView2_CellFormatting(object sender,
		DataGridViewCellFormattingEventArgs e)
		{
			if (e.Value != null)
			{
				e.Value = e.Value.ToString().ToUpper();
				e.FormattingApplied = true;
			}
			
		}

		/// <summary>
		/// Same uppercase display as dataGridView1_CellFormatting.
		/// </summary>
		private void dataGridView3_CellFormatting(object sender,
		DataGridViewCellFormattingEventArgs e)
		{
			if (e.Value != null)
			{
				e.Value = e.Value.ToString().ToUpper();
				e.FormattingApplied = true;
			}

		}

		private void RunSample02(object o)
		{
			string fn = (string)o;
			if (fn is null)
			{ fn = (string)o; };
		}

		/// <summary>
		/// Runs on a worker thread started by metroButton3_Click. Phase one opens the port at 19200
		/// baud 8N1, sends the read request, reads the reply and checks the model signature. Phase
		/// two reopens the port and sends 64 frames, publishing progress through burn and
		/// machstatus. Error codes go to error_tag, and message boxes are shown from this thread.
		/// </summary>
		public void import0(object ob)
		{
			error_stg = "";
			burn = 0;
			machstatus = 0;
			string param = (string)ob;
			// The parameter is "port,model". portAndModel has room for two parts, so a third
			// comma-separated part throws.
			string[] parts = param.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			string[] portAndModel = new string[2];
			for (int n = 0; n < parts.Length; n++)
			{
				portAndModel[n] = parts[n];
			}

			// The model is the second comma-separated part, for example "P112" in "COM3,P112".
			string model = portAndModel[1].ToString();

			try
			{
				port = new SerialPort(portAndModel[0], 19200, Parity.None, 8, StopBits.One);
				port.Open();

				// Each space-separated token is one hex byte; the loop below parses them into
				// requestBytes with the same count.
				string readRequest = "0A AA A0 17 0D FE 00 52 45 41 44 2D 45 40 FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF";

				string[] requestHex = readRequest.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

				byte[] requestBytes = new byte[requestHex.Length];

				for (int i = 0; i < requestHex.Length; i++)
				{
					requestBytes[i] = byte.Parse(requestHex[i], System.Globalization.NumberStyles.AllowHexSpecifier);
				}
				port.Write(requestBytes, 0, requestBytes.Length);

				// The 50 ms pause comes before the blocking byte-by-byte reads of the reply.
				System.Threading.Thread.Sleep(50);

				for (int i = 0; i < data_receiver1.Length; i++)
				{
					try
					{
						data_receiver1[i] = (byte)port.ReadByte();
					}
					catch (IOException)
					{
						port.Close();
						port.Dispose();
					}
				}
				// BitConverter.ToString gives uppercase pairs joined by dashes, for example {0x0A,
				// 0xFF} gives "0A-FF"; 110 bytes give 329 characters.
				receiveString = BitConverter.ToString(data_receiver1);

				// The six prefix bytes, together with the reply, make up the 116 tokens that frame
				// 64 reads from replyHex or patchedHex.
				rparser = "0A-AA-A0-17-0D-F4-" + receiveString;
				// Each token takes three characters, so offset 84 is token 28, and 143 characters
				// cover 48 tokens without the last dash (48 × 3 − 1). The 3X4 string in
				// metroButton3_Click, for one, has the matching 48 tokens, so the token count
				// stays 116.
				int layoutStart = 84;
				int layoutLength = 143;
				string oldLayout;
				oldLayout = rparser.Substring(layoutStart, layoutLength);
				// string.Replace swaps every occurrence of oldLayout and is case-sensitive, and
				// replacestr is lowercase. A later byte.Parse with AllowHexSpecifier accepts
				// either case.
				rparser2 = rparser.Replace(oldLayout, replacestr);

				// A missing 3F only records error_tag "1"; the load goes on.
				bool has3F = rparser.Contains("3F");
				if (!has3F)
				{
					error_tag = "1";

				}

				// P112 and P812 are checked against rparser2, after the layout swap; other models
				// against the unmodified rparser. On a mismatch burn stays 0, which
				// metroButton3_Click reports as a failed load.
				bool model_check = false;
				if (model == "P112" || model == "P812")
				{
					model_check = rparser2.Contains("57-44-48-20-43-2D-50-31-31-32");
				}
				else
				{
					model_check = rparser.Contains("57-44-48-20-43-2D-39-38-32-31");
				}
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
				System.Threading.Thread.Sleep(20);
			}
			catch
            {
				port.Close();
				port.Dispose();
				MessageBox.Show("硬體連接錯誤");
				return;
			}

			// The verification port is closed, and a new SerialPort on the same name is opened for
			// the write phase.
			port.Close();

			try
            {
				port = new SerialPort(portAndModel[0], 19200, Parity.None, 8, StopBits.One);
				port.Open();

				for (int i = 1; i < 65; i++)
				{
					// burn becomes nonzero before the first frame is written, which is what
					// metroButton3_Click checks for after its 700 ms wait.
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

					// Frames 1 to 63 need at least 115 tokens in their row; a shorter row throws
					// IndexOutOfRangeException, which the outer catch turns into a silent stop.
					if (i < 64)
					{
						for (int ix = 0; ix < 115; ix++)
						{
							data[ix] = byte.Parse(rowHex[ix], System.Globalization.NumberStyles.AllowHexSpecifier);
							data[115] = byte.Parse("FF", System.Globalization.NumberStyles.AllowHexSpecifier);
						}
					}
					
					string[] replyHex = rparser.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
					string[] patchedHex = rparser2.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
					// Frame 64 is the whole 116-token reply, patched with replacestr for P112 and
					// P812. Both arrays are rebuilt on every pass but read only here.
					if (i == 64)
					{
						if (model == "P112" || model == "P812")
						{
							for (int ix = 0; ix < data.Length; ix++)
							{
								data[ix] = byte.Parse(patchedHex[ix], System.Globalization.NumberStyles.AllowHexSpecifier);
							}
						}
						else
						{
							for (int ix = 0; ix < data.Length; ix++)
							{
								data[ix] = byte.Parse(replyHex[ix], System.Globalization.NumberStyles.AllowHexSpecifier);
							}
						}
					}

					port.Write(data, 0, data.Length);

					// After each byte, the receive buffer is rendered and searched for "4F". It is
					// cleared first, so only this frame's reply counts: once one of its bytes reads
					// 4F, the remaining reads pass this check.
					Array.Clear(data_receiver, 0, data_receiver.Length);
					for (int r = 0; r < data_receiver.Length; r++)
					{
						//Answer 4F
						try
						{
							// Resetting counter on each read restarts the count that timer1_Tick
							// keeps.
							counter = 0;
							data_receiver[r] = (byte)port.ReadByte();
							receiveString = BitConverter.ToString(data_receiver);

							Boolean has4F = receiveString.Contains("4F");
							if (!has4F)
							{
								error_tag = "3";
								MessageBox.Show("回傳錯誤");
								port.Close();
								return;
							}
						}
						catch (EndOfStreamException exception)
						{
							// EndOfStreamException only ends this frame's reads; the frame is
							// still counted in machstatus. Other exceptions reach the outer catch.
							MessageBox.Show(exception.ToString());
							break;
						}
					}
					// machstatus trails burn: it is updated only after the frame's reply loop
					// ends, and reaching 64 is what stops the UI's wait.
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
			catch (Exception)
			{
				port.Close();
				port.Dispose();
			}
			// Reached after the loop or after the catch; burn goes back to 0.
			burn = 0;
			port.Close();
			port.Dispose();
		}

		public void DoWork(object data)
        {
			string param = (string)data;
			// BeginInvoke queues the label change onto the UI thread, so this can be called from a
			// worker thread.
			label1.BeginInvoke((Action)(() => label1.Text = "載入中"));
		}

        //回圈        
        public void testThread1(object o)
        {
        	// Ten iterations about one second apart, each queuing a label update through
        	// BeginInvoke.
        	int count = 0;
        	while (count++ < 10)
        	{
        		System.Threading.Thread.Sleep(1000);		
        		label1.BeginInvoke((Action)(() => label1.Text = "Thread 1 Executed " + count + " times\r\n"));
        		System.Threading.Thread.Sleep(1);
        	}
        }

		public void testThread21(object o)
		{
			// Acts only off the UI thread; on the UI thread InvokeRequired is false and the bar is
			// left as it is.
			if (progressBar1.InvokeRequired) progressBar1.BeginInvoke((Action)(() => progressBar1.Visible = false));
		}
		//主
		public void testThread2(object o)
		{
			
		}

        //開始載入按鈕
        private async void metroButton3_Click(object sender, EventArgs e)
        {
			// SelectedItem is typed as object, so == compares references; it matches because the
			// items were added from the same string literals, which the runtime interns. If no
			// case matches, replacestr keeps its previous value.
			var model = metroComboBox1.SelectedItem.ToString();
			if (metroComboBox2.SelectedItem == "1X1")
			{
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
			
			label1.Text = "";
            String msg = "請確認硬體後確定             ";
            String caption = "資料載入";
            MessageBoxButtons button = MessageBoxButtons.YesNo;
            MessageBoxIcon icon = MessageBoxIcon.Asterisk;

            DialogResult result = MessageBox.Show(msg, caption, button, icon);
            // 判定使用者所做的選擇。

         	if (result == DialogResult.Yes)
         	{
			}
			else
			{
				// Returning here happens before the button is disabled.
				return;
			}

			// The button stays off until the load's wait below has ended.
			metroButton3.Enabled = false;
			try
			{
				System.Threading.Thread.Sleep(1);

				// Both threads receive the same "port,model" argument; import0 does the load.
				ParameterizedThreadStart start = new ParameterizedThreadStart(import0);

				ParameterizedThreadStart start2 = new ParameterizedThreadStart(testThread2);
				Thread[] threads = new Thread[2];
				threads[0] = new Thread(start);
				threads[1] = new Thread(start2);
				foreach (Thread worker in threads)
				{
					worker.Start(SelComPort.SelectedItem.ToString() + "," + metroComboBox1.SelectedItem.ToString());

				}
				// If burn is still 0 after 700 ms, import0 has not reached the write phase, and
				// the load is reported as failed.
				await Task.Delay(700);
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
						MessageBox.Show(new Form() { TopMost = true, TopLevel = true }, "載入失敗");
						label1.Text = "載入失敗";
						return;
					}
					MessageBox.Show(new Form() { TopMost = true, TopLevel = true }, "載入失敗");
					label1.Text = "載入失敗";
					return;
				}
				else
				{
					label1.Text = "載入中";

					// This waits up to 200 ticks of 100 ms (about 20 s), while the window goes on
					// handling its messages, so the label and progress bar repaint. lag is
					// ticks elapsed minus frames acknowledged. Example: at i = 10 with machstatus
					// = 2, lag = 8, which is greater than 4 while machstatus is below 3, so the
					// load stops as interrupted.
					for (int i = 0; i < 200; i++)
					{
						progressBar2.Visible = true;

						progressBar2.Step = 20;

						progressBar2.Value = i;

						await Task.Delay(100);

						int lag = i - machstatus;
						// Each later branch allows more lag for a higher acknowledged frame. The
						// checks stop at machstatus 56, so past frame 56 only the 200-tick limit
						// applies. Example: with machstatus 30 and lag 70, no branch matches and
						// the wait goes on.
						if (lag > 4 && machstatus < 3)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 5 && machstatus < 4)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 8 && machstatus < 5)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 10 && machstatus < 6)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 13 && machstatus < 7)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 16 && machstatus < 8)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 19 && machstatus < 9)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 22 && machstatus < 10)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 25 && machstatus < 11)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 28 && machstatus < 12)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 31 && machstatus < 13)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 32 && machstatus < 14)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 35 && machstatus < 15)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 38 && machstatus < 16)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 41 && machstatus < 17)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 44 && machstatus < 18)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 47 && machstatus < 19)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 50 && machstatus < 20)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 53 && machstatus < 21)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 56 && machstatus < 22)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 59 && machstatus < 23)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 62 && machstatus < 24)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 65 && machstatus < 25)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 68 && machstatus < 26)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 98 && machstatus < 36)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 128 && machstatus < 46)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
						else if (lag > 158 && machstatus < 56)
						{
							MessageBox.Show("硬體中斷");
							port.DiscardOutBuffer();
							port.DiscardInBuffer();
							port.Close();
							port.Dispose();

							return;
						}
							
						// machstatus is set to 64 by import0 once frame 64's acknowledgement loop
						// has ended.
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
						
						// The last tick without frame 64 acknowledged ends the load as failed.
						else if (i == 199)
						{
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
								MessageBox.Show(new Form() { TopMost = true, TopLevel = true }, "載入失敗");
								label1.Text = "載入失敗";
								return;
							}

						}

					}
				}
			}
			catch
            {
				// Every exit from the try, including the early returns above, passes through
				// finally, which re-enables the button.
				progressBar2.Visible = false;
				return;
			}
			finally
			{
				metroButton3.Enabled = true;
			}
			
			progressBar2.Visible = false;
		}

        //計時器
        private void timer1_Tick(object sender, EventArgs e)
        {
			// Disables the timer on the tenth tick and resets counter; import0 writing counter
			// back to 0 restarts the count.
			counter++;
			if (counter == 10)
            {
				counter = 0;
				timer1.Enabled = false;
			}
			
		}

        /// <summary>
        /// Reads no more than the space left in Buffer, so Rcved tops out at 8; when full, Read is
        /// asked for zero bytes. Rcved is not reset here, and exceptions are swallowed.
        /// </summary>
        private void DataReceivedHandler(
		object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				SerialPort sp = (SerialPort)sender;
				int expectedLength = Buffer.Length;
				Rcved += sp.Read(Buffer, Rcved, expectedLength - Rcved);
			}
			catch
			{ }
		}

		/// <summary>
		/// Reads and discards whatever data is pending.
		/// </summary>
		static void DataReceivedHandler2(object sender, SerialDataReceivedEventArgs e)
		{
			// 取得 SerialPort 物件
			SerialPort SP = (SerialPort)sender;

			// 事件發生時讀出 SerialPort 裡的所有資料 
			string SPdata = SP.ReadExisting();
		}

		/// <summary>
		/// Reads up to eight bytes and stops at the first exception; unread positions stay 0 from
		/// the Clear. The dash-joined text is returned only when the first byte is B6, otherwise an
		/// empty string.
		/// </summary>
		public  string receiveData()
		{
			Array.Clear(data_receiver, 0, data_receiver.Length);
			for (int i = 0; i < data_receiver.Length; i++)
			{
				try
				{
					data_receiver[i] = (byte)port.ReadByte();
				}
				catch (Exception e)
				{
					break;
				}
			}
			receiveString = BitConverter.ToString(data_receiver);
			string hex = receiveString.Split(new char[] { '-' })[0];
			if (hex.Equals("B6"))
			{
				return receiveString;

			}
			return "";
		}

		/// <summary>
		/// Needs all eight bytes, with no exception handling, and returns the first byte in
		/// decimal, for example 0x4F gives "79".
		/// </summary>
		public  string receiveDatao()
		{
			
			for (int i = 0; i < data_receiver.Length; i++)
			{
				data_receiver[i] = (byte)port.ReadByte();
			}		 
			
			return data_receiver[0].ToString();
		} 

		private void SelCom_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing index 0 again does not disable the button.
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
        /// The arrangement list depends on the model: P112 and P812 get eight entries, 8821 only
        /// 2X4 and 9821 only 3X3. Any other model leaves the list empty, so no case in
        /// metroButton3_Click matches.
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
				metroComboBox2.SelectedIndex = 0;

			}
			if (model == "8821")
			{
				metroComboBox2.Items.Add("2X4");
				metroComboBox2.SelectedIndex = 0;
			}
			if (model == "9821")
			{
				metroComboBox2.Items.Add("3X3");
				metroComboBox2.SelectedIndex = 0;
			}
		}
    }
}
