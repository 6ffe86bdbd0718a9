/*
 * Loads a 64-frame table onto a serial device, and also edits a set of fields that can be saved
 * through a third grid when the form closes. The load button's handler picks a layout byte string
 * and starts import0 on a worker thread with a "port,model" argument. It then polls the shared
 * fields burn and machstatus every 100 ms. import0 sends a read request and checks the device's
 * reply. It then writes 63 grid rows and a patched copy of that reply, waiting for an 8-byte
 * answer after each frame. Both threads use the port field; the UI side only reads the two
 * counters and closes the port when it gives up.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.IO.Ports;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;
using MetroFramework.Components;
using System.Net.Mail;
using Newtonsoft.Json;

namespace TALBETO
{
	public partial class NMainForm_p812 : MetroFramework.Forms.MetroForm
	{
		public int defaultmetro;

		/// <summary>
		/// Opened and replaced by import0 on the worker thread, and also closed by the load
		/// button's handler on the UI thread when a load is abandoned.
		/// </summary>
		SerialPort port;
		/// <summary>
		/// Outgoing frame of 116 bytes: first the read request, then each of the 64 load frames in
		/// turn.
		/// </summary>
		byte[] data = new byte[116];
		/// <summary>
		/// The device's answer to the read request, 110 bytes read one at a time.
		/// </summary>
		byte[] data_receiver1 = new byte[110];
		/// <summary>
		/// Per-frame answer of 8 bytes, cleared before each frame so the text check sees only that
		/// frame's bytes.
		/// </summary>
		byte[] data_receiver = new byte[8];
		byte[] Buffer = new byte[8];
		int Rcved;
		/// <summary>
		/// burn is the frame being sent and machstatus the last frame answered, both 1 to 64, with
		/// 0 meaning none; the UI thread polls them. counter is zeroed before each answer byte and
		/// counted up by timer1_Tick.
		/// </summary>
		int burn, machstatus, counter;
		/// <summary>
		/// rparser holds the read reply as dash-separated hex with a six-byte header in front.
		/// rparser2 is the same text with one span swapped for replacestr, which the load button
		/// sets from the chosen layout. error_stg set to "1" keeps a second error box from showing.
		/// </summary>
		string error_stg = "", error_tag = "", receiveString = "", rparser = "", rparser2 = "", replacestr = "";
		string FileName = "", savestatus = "";

		public NMainForm_p812()
		{
			InitializeComponent();
			// dataGridView1 feeds models other than P112 and P812 in import0, and dataGridView2
			// feeds those two.
			PanelTables.FillPorts(SelComPort);
			PanelTables.FillFrames(dataGridView1);
			PanelTables.FillFrames(dataGridView2);
		}

		string ReadDataGrid(int i)
		{
			// import0 splits the returned row on spaces and needs at least 115 hex tokens for rows
			// 1 to 63.
			return PanelTables.ReadRow(dataGridView1, i);
		}

		string ReadDataGridp112(int i)
		{
			return PanelTables.ReadRow(dataGridView2, i);
		}

		void getdata(int n)
		{
			// Copies every editor field into row n of dataGridView3, which WriteFile then saves.
			PanelTables.SetRow(dataGridView3, n, metroTextBox5.Text, metroTextBox1.Text, cmbrelay.Text, Keybtn.Text, comboBox1.Text, comboBox2.Text,
				metroTextBox7.Text, metroTextBox8.Text, comboBox3.Text, comboBox4.Text, checkBox4.Checked, metroTrackBar1.Value, comboBox5.Text, txtnote.Text, checkBox1.Checked);
		}

		bool WriteFile(string path)
		{
			return PanelTables.WriteFile(dataGridView3, path);
		}

		private void memberFormClosing(object sender, FormClosingEventArgs e)
		{
			DialogResult dr1;
			// Asks two questions: first whether to close at all, then whether to save, but only
			// when some field differs from its empty or first-item state.
			dr1 = MessageBox.Show("是否關閉程式?", "GALMERIA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dr1 == DialogResult.No)
			{
				e.Cancel = true;
			}
			else
			{
				String isdata;
				isdata = "";
				// The chain stops at the first field that holds input; any one of them is enough
				// to mark the editor as having data.
				if (metroTextBox5.Text != "")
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
				else if (checkBox1.Checked == true)
				{
					isdata = "1";
				}
				int newdefaultmetro;
				newdefaultmetro = defaultmetro;
				// Row 0 is never used for the store; a defaultmetro of 0 goes to row 1.
				if (newdefaultmetro == 0)
				{
					newdefaultmetro = 1;
				}
				if (isdata == "1")
				{
					// The fields go into the grid before the save prompt, so they are stored there
					// even when saving is declined.
					getdata(newdefaultmetro);
					if (MessageBox.Show("是否儲存檔案?", "GALMERIA Panel Editor", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						saveFileDialog1.FileName = FileName;
						if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
						{
							WriteFile(saveFileDialog1.FileName);
							savestatus = "1";
						}
					}
				}
			}
		}

		private void NMainForm_p812_Closing(object sender, CancelEventArgs e)
		{
			// Answering Yes sets Cancel, which keeps the form open; No lets the close go on.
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
			// Hands a fixed web location to the shell, then closes this form, which runs the
			// closing prompts.
			Process.Start("http://update.example/C-8821F-2.exe");
			this.Close();

		}

		protected override void OnShown(EventArgs e)
		{
			metroTextBox5.Focus();
			base.OnShown(e);
			// TopMost is cleared only after the base Shown handling has run.
			this.TopMost = false;
		}

		private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.Value != null)
			{
				// Upper-cases only the shown text; FormattingApplied stops further formatting, and
				// the stored cell value keeps its case.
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

		private void RunSample02(Object o)
		{
			var val2 = (string)o;
			if (val2 == null)
			{
				val2 = (String)o;
			}
		}

		/// <summary>
		/// Runs on a worker thread. The argument is "port,model", for example "COM3,P812". Anything
		/// other than exactly two comma-separated parts either throws here, outside the try, or
		/// leaves portAndModel[1] null.
		/// </summary>
		public void import0(object ob)
		{
			// Reset first so the UI thread's watchdog sees burn and machstatus as 0 until the
			// first frame is sent and answered.
			error_stg = "";
			burn = 0;
			machstatus = 0;

			string param = (string)ob;
			// RemoveEmptyEntries drops blanks, so "COM3,,P812" still gives two parts.
			string[] parts = param.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			string[] portAndModel = new string[2];
			for (int ls = 0; ls < parts.Length; ls++)
			{
				portAndModel[ls] = parts[ls];
			}
			// With only one part, portAndModel[1] is null and ToString throws before the try.
			string model = portAndModel[1].ToString();
			try
			{
				// 19200 baud, no parity, 8 data bits and one stop bit; the second open uses the
				// same settings.
				port = new SerialPort(portAndModel[0], 19200, Parity.None, 8, StopBits.One);
				port.Open();
				String readRequest = "0A AA A0 17 0D FE 00 52 45 41 44 2D 45 40 FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF";
				string[] requestHex = readRequest.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				// Each space-separated hex pair becomes one byte of data, starting at index 0.
				for (int i = 0; i < requestHex.Length; ++i)
				{
					data[i] = byte.Parse(requestHex[i], System.Globalization.NumberStyles.AllowHexSpecifier);
				}
				// The whole 116-byte buffer goes out. ReadByte then blocks under the port's
				// default infinite read timeout, so a silent device holds the worker here and only
				// the UI thread's lag checks notice.
				port.Write(data, 0, data.Length);
				Thread.Sleep(50);
				for (int i = 0; i < data_receiver1.Length; i++)
				{
					try
					{
						data_receiver1[i] = (byte)port.ReadByte();
					}
					catch (System.IO.IOException)
					{
						// After an IOException the port is closed, so the next ReadByte throws
						// outside this inner catch and lands in the outer one.
						port.Close();
						port.Dispose();
					}
				}
				// BitConverter gives upper-case pairs joined by dashes, for example 3F-4F. With
				// the six header bytes in front, rparser spells 116 bytes in 347 characters.
				receiveString = BitConverter.ToString(data_receiver1);
				rparser = "0A-AA-A0-17-0D-F4-" + receiveString;
				// Each byte takes three characters, so character 84 is the start of byte 28, and
				// 143 characters are 48 bytes without the last dash: bytes 28 to 75.
				var layoutStart = 84;
				int layoutLength = 143;
				var oldLayout = rparser.Substring(layoutStart, layoutLength);
				// Every layout string in metroButton3_Click is 48 lower-case pairs, exactly 143
				// characters, so rparser2 keeps the same byte count. byte.Parse with
				// AllowHexSpecifier reads either case.
				rparser2 = rparser.Replace(oldLayout, replacestr);


				// A reply with no 3F pair only sets error_tag; the load goes on.
				var has3F = rparser.Contains("3F");
				if (has3F == false)
				{
					error_tag = "1";
				}
				var model_check = false;
				// P112 and P812 are checked on the patched text and other models on the raw reply.
				// A mismatch returns with burn still 0, which the UI thread reports as a failed
				// load.
				if (((model == "P112") || (model == "P812")))
				{
					model_check = (rparser2.Contains("57-44-48-20-43-2D-50-31-31-32"));
				}
			
					else
				{
					model_check = (rparser.Contains("57-44-48-20-43-2D-39-38-32-31"));
				}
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
				// Any failure in the read phase, including a missing port, ends the load here with
				// burn at 0.
				port.Close();
				port.Dispose();
				MessageBox.Show("硬體連接錯誤");
				return;
			}
			// The port is closed and opened again before the frames are written.
			port.Close();
			try
			{
				port = new SerialPort(portAndModel[0], 19200, Parity.None, 8, StopBits.One);
				port.Open();
				// burn is set before a frame is sent and machstatus after its answer, so burn is
				// at most one ahead of machstatus.
				for (int i = 1; i < 65; i++)
				{

					burn = i;

					var row = "";
					if ((model == "P112") || (model == "P812"))
					{
						row= ReadDataGridp112(i).TrimEnd();
					}else
					{
						 row = ReadDataGrid(i).TrimEnd();
					}
					


					string[] rowHex = row.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					// For rows 1 to 63, the first 115 hex tokens become bytes 0 to 114, and byte
					// 115 is always FF. A short row throws, and the outer catch ends the load.
					if (i < 64)
					{
						for (int j = 0; j < 115; ++j)
						{
							data[j] = byte.Parse(rowHex[j], System.Globalization.NumberStyles.AllowHexSpecifier);
							data[115] = byte.Parse("FF", System.Globalization.NumberStyles.AllowHexSpecifier);
						}
					}
					// Both splits give 116 tokens from 347 characters, one for each byte of data.
					string[] replyHex = rparser.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
					string[] patchedHex = rparser2.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
					// Frame 64 does not come from a grid. It resends the read reply, patched with
					// the layout for P112 and P812 and unchanged for other models.
					if (i == 64)
					{

						if ((model == "P112") || (model == "P812"))
						{
							for (int j = 0; j < data.Length; ++j)
							{
								data[j] = byte.Parse(patchedHex[j], System.Globalization.NumberStyles.AllowHexSpecifier);
							}
						}
					
						else
						{
							for (int j = 0; j < data.Length; ++j)
							{
								data[j] = byte.Parse(replyHex[j], System.Globalization.NumberStyles.AllowHexSpecifier);
							}
						}
					}
					port.Write(data, 0, data.Length);
					Array.Clear(data_receiver, 0, data_receiver.Length);
					// Reads the 8-byte answer one byte at a time; an end-of-stream error shows the
					// exception and leaves the rest of the buffer zero.
					for (int j = 0; j < data_receiver.Length; ++j)
					{
						try
						{
							counter = 0;
							data_receiver[j] = (byte)port.ReadByte();
							receiveString = BitConverter.ToString(data_receiver);
							// The check runs on the whole buffer as text, cleared before this
							// frame's reply, so one matching byte of the reply passes.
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
							MessageBox.Show(ex.ToString());
							break;
						}
					}
					// Set only after the answer, so the UI's lag check counts acknowledged frames.
					machstatus = i;
					if (burn == 64)
					{
						// This box blocks the worker until dismissed, but the UI thread already
						// sees machstatus as 64 and finishes on its own.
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
				// Any error while writing ends the frame loop; the port is closed here.
				port.Close();
				port.Dispose();
			}
			// burn goes back to 0 so that a later load starts from a clean state.
			burn = 0;
			port.Close();
			port.Dispose();
		}

		public void DoWork(object data)
		{
			string data1 = (string)data;
			// BeginInvoke posts the label change to the UI thread and returns at once.
			label1.BeginInvoke(new Action(() => label1.Text = "載入中"));
		}

		public void testThread1(object o)
		{
			int count = 0;
			while (count++ < 10)
			{
				Thread.Sleep(1000);
				// The lambda captures count itself, so the text shows the value count has when the
				// UI thread runs the lambda.
				label1.BeginInvoke(new Action(() => label1.Text = "Thread 1 Executed " + count + " times\r\n")); ; //must use inevoke to update the ui 
				Thread.Sleep(1);
			}
		}

		public void testThread21(object o)
		{
			// Posts the change only when called from a thread other than the UI thread.
			if (progressBar1.InvokeRequired) progressBar1.BeginInvoke(new Action(() => progressBar1.Visible = false));
		}
		public void testThread2(object o)
		{
		}

		/// <summary>
		/// Starts the load on a worker thread and then polls its progress on the UI thread, for up
		/// to about 20 seconds, while the window goes on handling its messages.
		/// </summary>
		private async void metroButton3_Click(object sender, EventArgs e)
		{
			var model = metroComboBox1.SelectedItem.ToString();
			// Each layout string is 48 hex pairs, which import0 writes over bytes 28 to 75 of the
			// read reply. If no case matches, replacestr keeps its previous value.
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
			DialogResult dr = MessageBox.Show("請確認硬體後確定             ", "資料載入", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
			if (dr == DialogResult.Yes)
			{ }
			else
			{
				// Any answer other than Yes ends the click before the button is turned off.
				return;
			}
			// The button stays off until the load's wait below has ended.
			metroButton3.Enabled = false;
			try
			{

				Thread.Sleep(1);
				ParameterizedThreadStart start = import0;
				ParameterizedThreadStart start2 = new ParameterizedThreadStart(testThread2);

				Thread[] threads = { new Thread(start), new Thread(start2) };

				foreach (Thread worker in threads)
				{
					// The worker gets "port,model", for example "COM3,P812". Both lists need a
					// selection, or ToString throws and the outer catch ends the click.
					worker.Start(SelComPort.SelectedItem.ToString() + "," + metroComboBox1.SelectedItem.ToString());
				}
				await Task.Delay(700);

				// After 700 ms, a burn of 0 means import0 has not yet sent frame 1: it failed the
				// check, hit an error, or is still reading the reply.
				if (burn == 0)
				{
					try
					{
						// If the worker never created the port or has already disposed it, these
						// calls throw, and the catch shows the same failure message.
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
					}
					catch
					{
						// A new top-most owner form keeps the box above other windows.
						MessageBox.Show(new Form { TopMost = true, TopLevel = true }, "載入失敗");
						label1.Text = "載入失敗";
						return;
					}
					MessageBox.Show(new Form { TopMost = true, TopLevel = true }, "載入失敗");
					label1.Text = "載入失敗";
					return;
				}
				label1.Text = "載入中";
				for (int i = 0; i < 200; i++)
				{
					progressBar2.Visible = true;
					progressBar2.Step = 20;
					// The bar follows the tick count i, not the number of frames confirmed.
					progressBar2.Value = i;
					await Task.Delay(100);
					// Each tick is about 100 ms, and lag is ticks minus frames confirmed. For
					// example, at tick 10 with machstatus 2, lag is 8, which is more than 4 with
					// machstatus under 3, so the load stops as interrupted. Later branches allow
					// more lag as more frames are confirmed.
					var lag = i - machstatus;
					// For example, at tick 140 with machstatus 40, lag is 100. The branches up to
					// machstatus 26 fail their frame tests, lag 100 passes the 98 test but 40 is
					// not under 36, and the 128 and 158 tests fail, so polling goes on. Above
					// machstatus 26, 30 more ticks of lag are allowed for each 10 more frames.
					if ((lag > 4) && (machstatus < 3))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 5) && (machstatus < 4))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 8) && (machstatus < 5))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 10) && (machstatus < 6))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 13) && (machstatus < 7))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 16) && (machstatus < 8))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 19) && (machstatus < 9))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 22) && (machstatus < 10))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 25) && (machstatus < 11))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 28) && (machstatus < 12))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 31) && (machstatus < 13))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 32) && (machstatus < 14))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 35) && (machstatus < 15))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 38) && (machstatus < 16))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 41) && (machstatus < 17))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 44) && (machstatus < 18))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 47) && (machstatus < 19))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 50) && (machstatus < 20))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 53) && (machstatus < 21))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 56) && (machstatus < 22))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 59) && (machstatus < 23))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 62) && (machstatus < 24))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 65) && (machstatus < 25))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 68) && (machstatus < 26))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 98) && (machstatus < 36))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 128) && (machstatus < 46))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if ((lag > 158) && (machstatus < 56))
					{
						MessageBox.Show("硬體中斷");
						port.DiscardOutBuffer();
						port.DiscardInBuffer();
						port.Close();
						port.Dispose();
						return;
					}
					else if (machstatus == 64)
					{
						// Reached only when no lag branch fired. The UI side closes the port once
						// frame 64 is answered.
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
						// This branch does not return, but i is 199, so the loop ends and the bar
						// is hidden after the try.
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
				// Also covers throws from the port calls in the lag branches; the finally still
				// re-enables the button.
				progressBar2.Visible = false;
				return;
			}
			finally
			{
				// Runs on every return inside the try, so each path leaves the button enabled.
				metroButton3.Enabled = true;
			}
			progressBar2.Visible = false;
		}

		void timer1_Tick(object sender, EventArgs e)
		{
			// import0 zeroes counter before each answer byte, so the timer turns itself off only
			// after ten ticks with no reset in between.
			counter++;
			if (counter == 10)
			{
				counter = 0;
				timer1.Enabled = false;
			}
		}

		void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				SerialPort sp = (SerialPort)sender;
				// Reads into the free tail of Buffer; once Rcved reaches 8, the count to read is
				// 0. Exceptions are swallowed.
				Rcved += sp.Read(Buffer, Rcved, Buffer.Length - Rcved);
			}
			catch { }
		}


		private static void DataReceivedHandler2(object sender, SerialDataReceivedEventArgs e)
		{
			SerialPort sp = (SerialPort)sender;
			// Reads and drops whatever text is waiting.
			string indata = sp.ReadExisting();
		}


		public string receiveData()
		{
			// Cleared first, so a read that fails partway leaves zeros in the remaining positions.
			Array.Clear(data_receiver, 0, data_receiver.Length);
			for (int i = 0; i < data_receiver.Length; ++i)
			{
				try
				{
					data_receiver[i] = (byte)port.ReadByte();
				}
				catch (Exception)
				{
					break;
				}
			}
			receiveString = BitConverter.ToString(data_receiver);

			var strArr = receiveString.Split(new Char[] { '-' });

			var cdataone = strArr[0];
			// Only an answer starting with B6 is returned, as dash-hex text such as
			// B6-00-00-00-00-00-00-00; any other answer gives an empty string.
			if (cdataone.Equals("B6")==true)
			{
				return receiveString;
			}
			else { return "";}
	
		}

		public string receiveDatao()
		{
			for (int i = 0; i < data_receiver.Length; ++i)
			{
				// Reads all 8 bytes with no catch and returns the first as decimal text, so 0x4F
				// gives "79".
				data_receiver[i] = (byte)port.ReadByte();
			}
			return data_receiver[0].ToString();
		}

		private void SelCom_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 leaves the button's state as it is.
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

		private void metroComboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			var model = metroComboBox1.SelectedItem.ToString();
			metroComboBox2.Items.Clear();
			// Only P112 and P812 get layouts, with the first one selected. For other models the
			// list stays empty, so the load button's handler matches no layout.
			if ((model == "P112")||(model=="P812"))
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

		}
	}
}
