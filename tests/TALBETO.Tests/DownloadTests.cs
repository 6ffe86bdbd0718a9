/*
 * Drives each panel window through a load against a test panel on a port, then checks which frames
 * reach the panel, what the status label shows and which message boxes appear, in order. Prepare
 * opens a window and fills its model, layout and port choices. Each test then presses metroButton3
 * or calls Load while a Dialogs instance records the box texts. The cases cover a full load,
 * another model's setup, a model mismatch, a panel that stops answering, a second load, a port
 * with nothing behind it and a user who answers No.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TALBETO.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// The 48 bytes that the 2X2 layout must put at positions 28 to 75 of the 64th frame, as
        /// checked in LoadSendsTheFramesAndTheChosenLayout.
        /// </summary>
        const string Layout2X2 = "2C 94 74 D4 2C 2C 74 6C 94 94 D4 D4 94 2C D4 74 FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF";

        static Window Prepare(string argument, Panel panel, string model, string layout)
        {
            var w = new Window(argument);
            w.Choose("metroComboBox1", model);
            // A null layout skips the layout choice, as the 9821 test does.
            if (layout != null)
            {
                w.Choose("metroComboBox2", layout);
            }
            w.Choose("SelComPort", panel.Port);
            return w;
        }

        /// <summary>
        /// Holds the boxes that the load worker shows until Release, as a user answers them only
        /// after 開始載入 has returned.
        /// </summary>
        static Dialogs LoadDialogs()
        {
            // Only the box whose text starts "Do you want", the save prompt shown on closing, gets
            // No. Every other box, including the closing question, gets Yes, so Close can finish.
            return new Dialogs(text => text.StartsWith("Do you want") ? DialogResult.No : DialogResult.Yes, "載入完成", "版本錯誤");
        }

        static void AnswerAndClose(Window w, Dialogs dialogs)
        {
            // Releasing before Close lets the worker's held boxes be answered, so the closing
            // prompts follow them in Texts.
            dialogs.Release();
            w.Form.Close();
            Assert.True(w.Form.IsDisposed);
        }

        static string[] Frame(Window w, string grid, int row)
        {
            // Cells are compared by FormattedValue, the text the grid shows, so they match the
            // frame's space-separated strings.
            return w.Get<DataGridView>(grid).Rows[row].Cells.Cast<DataGridViewCell>().Select(c => (string)c.FormattedValue).ToArray();
        }

        [Theory]
        [InlineData("2019")]
        [InlineData("p812")]
        [InlineData("p812new")]
        [InlineData("p812new2")]
        [InlineData("p812new3")]
        public void LoadSendsTheFramesAndTheChosenLayout(string argument)
        {
            using (var panel = new Panel("P112"))
            using (var w = Prepare(argument, panel, "P112", "2X2"))
            using (var dialogs = LoadDialogs())
            {
                var label = w.Get<Label>("label1");
                // The lowercase "5a" comes back as "5A" in the same frame below, which shows that
                // the load sends the grid's bytes in upper case.
                w.Get<DataGridView>("dataGridView2").Rows[4].Cells[10].Value = "5a";
                w.Get<Button>("metroButton3").PerformClick();

                // The window goes on answering while the frames go out, and shows the load.
                w.RunUntil(() => label.Text == "載入中");
                // Fewer than 64 frames while the label reads 載入中 shows that the UI thread keeps
                // running during the send.
                Assert.True(panel.Record["frames"].Count() < 64);
                w.RunUntil(() => label.Text == "載入完成");
                var frames = panel.Record["frames"].Select(f => ((string)f).Split(' ')).ToArray();
                // 64 frames in all: one for each of the 63 grid rows, then the setup frame that
                // carries the layout.
                Assert.Equal(64, frames.Length);
                for (int i = 0; i < 63; i++)
                {
                    Assert.Equal(Frame(w, "dataGridView2", i), frames[i]);
                }
                Assert.Equal("5A", frames[4][10]);
                Assert.Equal(Layout2X2, string.Join(" ", frames[63].Skip(28).Take(48)));
                AnswerAndClose(w, dialogs);
                Assert.Equal(new[] { "請確認硬體後確定", "載入完成", "Do you want to save changes to your text?", "是否關閉程式?" }, dialogs.Texts);
            }
        }

        [Fact]
        public void LoadOfAnotherModelSendsItsSetupUnchanged()
        {
            using (var panel = new Panel("9821"))
            using (var w = Prepare("p812new2", panel, "9821", null))
            using (var dialogs = LoadDialogs())
            {
                // The setup is read before the grid is edited; the 64th frame must still be the
                // header followed by that setup unchanged.
                var setup = (string)panel.Record["setup"];
                w.Get<DataGridView>("dataGridView1").Rows[0].Cells[7].Value = "12";
                w.Load("載入完成");

                dialogs.Release("載入完成");
                var frames = panel.Record["frames"].Select(f => (string)f).ToArray();
                Assert.Equal(string.Join(" ", Frame(w, "dataGridView1", 0)), frames[0]);
                Assert.Equal("0A AA A0 17 0D F4 " + setup, frames[63]);
            }
        }

        [Theory]
        [InlineData("p812")]
        [InlineData("p812new")]
        [InlineData("p812new2")]
        [InlineData("p812new3")]
        public void LoadOfTheWrongModelSendsNoFrame(string argument)
        {
            using (var panel = new Panel("9821"))
            using (var w = Prepare(argument, panel, "P112", "1X1"))
            using (var dialogs = LoadDialogs())
            {
                // On a model mismatch the window reports 版本錯誤, then 載入失敗, and sends no frame.
                w.Load("載入失敗");

                AnswerAndClose(w, dialogs);
                Assert.Equal(new[] { "請確認硬體後確定", "版本錯誤", "載入失敗", "Do you want to save changes to your text?", "是否關閉程式?" }, dialogs.Texts);
                Assert.Empty(panel.Record["frames"]);
            }
        }

        [Theory]
        [InlineData("2019")]
        [InlineData("p812")]
        [InlineData("p812new")]
        [InlineData("p812new2")]
        [InlineData("p812new3")]
        public void LoadOfAPanelThatStallsLateFails(string argument)
        {
            // The panel answers 56 frames, so the 57th goes out and waits for an answer that never
            // comes; hence the count of 57.
            using (var panel = new Panel("P112", frames: 56))
            using (var w = Prepare(argument, panel, "P112", "1X1"))
            using (var dialogs = new Dialogs())
            {
                w.Load("載入失敗");

                // The window has closed the port that the worker waits on for the 57th answer.
                // The worker ends before this test opens a file that could take the port's
                // descriptor number, such as the panel's record.
                w.RunUntilTheWorkerEnds();
                Assert.Equal(57, panel.Record["frames"].Count());
                Assert.Equal(new[] { "請確認硬體後確定" }, dialogs.Texts);
            }
        }

        [Theory]
        [InlineData("2019")]
        [InlineData("p812")]
        [InlineData("p812new")]
        [InlineData("p812new2")]
        [InlineData("p812new3")]
        public void LoadAfterALoadWatchesItsOwnFrames(string argument)
        {
            var panel = new Panel("P112");
            try
            {
                using (var w = Prepare(argument, panel, "P112", "1X1"))
                using (var dialogs = new Dialogs())
                {
                    w.Load("載入完成");
                    dialogs.Release("載入完成");

                    // The panel, started again, answers no frame of the next load.
                    panel.Dispose();
                    // Restarted with frames: 0, the panel answers nothing, so the second load must
                    // report 硬體中斷 from its own frames while the label still reads 載入中.
                    panel = new Panel("P112", frames: 0);
                    w.Get<Button>("metroButton3").PerformClick();
                    w.RunUntil(() => dialogs.Texts.Contains("硬體中斷"));
                    Assert.Equal("載入中", w.Get<Label>("label1").Text);

                    panel.Dispose();
                    w.RunUntilTheWorkerEnds();
                }
            }
            finally
            {
                panel.Dispose();
            }
        }

        [Fact]
        public void LoadWithNothingBehindThePortFails()
        {
            File.Delete("/dev/ttyUSB8");
            // socat links /dev/ttyUSB8 to a pty whose other end nothing reads or writes, so the
            // port opens but never answers.
            var cable = Root.Start("socat", "pty,raw,echo=0,link=/dev/ttyUSB8 pty,raw,echo=0,link=/tmp/nothing");
            try
            {
                while (!File.Exists("/dev/ttyUSB8"))
                {
                    Thread.Sleep(50);
                }
                using (var w = new Window("p812"))
                using (var dialogs = new Dialogs())
                {
                    w.Choose("SelComPort", "/dev/ttyUSB8");
                    w.Load("載入失敗");

                    Assert.Contains("載入失敗", dialogs.Texts);
                    w.Choose("metroComboBox1", "P812");
                    // After the failed load, choosing P812 still fills 8 layouts, so the window
                    // stays usable while the worker waits.
                    Assert.Equal(8, w.Get<ComboBox>("metroComboBox2").Items.Count);

                    // The worker, still reading the silent port, reports the cable's loss.
                    cable.Kill();
                    dialogs.Release("硬體連接錯誤");
                }
            }
            finally
            {
                if (!cable.HasExited)
                {
                    cable.Kill();
                }
                cable.WaitForExit();
                File.Delete("/dev/ttyUSB8");
            }
        }

        [Fact]
        public void AnsweringNoSendsNothing()
        {
            using (var panel = new Panel("P112"))
            using (var w = Prepare("p812new", panel, "P112", "1X1"))
            using (var dialogs = new Dialogs(text => DialogResult.No))
            {
                w.Get<Button>("metroButton3").PerformClick();

                // Answering No to the hardware prompt ends the click there: no further box appears
                // and the panel records no read.
                Assert.Equal(new[] { "請確認硬體後確定" }, dialogs.Texts);
                Assert.Equal(0, (int)panel.Record["reads"]);
            }
        }
    }
}
