/*
 * Drives each window variant that Program.OpenWindow opens from its argument, through the Window
 * helper. Tests set control texts or combo selections, raise clicks by reflection, and read back
 * labels, grids and fields. The close tests pair a window with Dialogs, which records message box
 * texts in order and answers them, so each asserted array is the exact sequence of prompts. Each
 * test opens and disposes its own window. One test also reads the JSON file that the window writes
 * to the FileName it is given, and another needs a Panel serving a serial port.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TALBETO.Tests
{
    public class WindowTests
    {
        [Theory]
        [InlineData("2019", "NMainForm_2019")]
        [InlineData("p812", "NMainForm_p812")]
        [InlineData("p812new", "NMainForm_p812new")]
        [InlineData("p812new2", "NMainForm_p812new2")]
        [InlineData("p812new3", "NMainForm_p812new3")]
        [InlineData("8821", "NMainForm_8821")]
        public void EachWindowOpensFromItsArgument(string argument, string window)
        {
            using (var w = new Window(argument))
            {
                Assert.Equal(window, w.Form.GetType().Name);
                // Window has already called Show, so the form must be visible before the
                // assertion.
                Assert.True(w.Form.Visible);
            }
        }

        /// <summary>
        /// The wording of the error differs between variants. The count field names the label that
        /// shows how many pairs passed.
        /// </summary>
        [Theory]
        [InlineData("2019", "metroTextBox1", "TXTID", "TX輸入格式錯誤,請重新輸入")]
        [InlineData("2019", "metroTextBox7", "RXTID", "RX輸入格式錯誤,請重新輸入")]
        [InlineData("2019", "metroTextBox8", "RXTID2", "RX2輸入格式錯誤,請重新輸入")]
        [InlineData("p812new", "metroTextBox1", "TXTID", "TX輸入錯誤字元")]
        [InlineData("p812new", "metroTextBox7", "RXTID", "RX輸入錯誤字元")]
        [InlineData("p812new", "metroTextBox8", "RXTID2", "RX2輸入錯誤字元")]
        [InlineData("p812new2", "metroTextBox1", "TXTID", "TX輸入錯誤字元")]
        [InlineData("p812new2", "metroTextBox7", "RXTID", "RX輸入錯誤字元")]
        [InlineData("p812new2", "metroTextBox8", "RXTID2", "RX2輸入錯誤字元")]
        [InlineData("p812new3", "metroTextBox1", "TXTID", "TX輸入格式錯誤,請重新輸入")]
        [InlineData("p812new3", "metroTextBox7", "RXTID", "RX輸入格式錯誤,請重新輸入")]
        [InlineData("p812new3", "metroTextBox8", "RXTID2", "RX2輸入格式錯誤,請重新輸入")]
        public void PatternCheckOnClick(string argument, string box, string count, string message)
        {
            using (var w = new Window(argument))
            {
                var text = w.Get<TextBox>(box);
                var label = w.Get<Label>("newlblone");

                // An empty box is no error, so the label stays empty.
                text.Text = "";
                w.Click(box);
                Assert.Equal("", label.Text);

                // Pasted in one step: a wrong character before the last one counts too.
                text.Text = "0G-1B";
                w.Click(box);
                Assert.Equal(message, label.Text);

                // Three hyphen-separated pairs, 0A, 1B and 2C, pass the check, so the message is
                // cleared and the count label reads 3.
                text.Text = "0A-1B-2C";
                w.Click(box);
                Assert.Equal("", label.Text);
                Assert.Equal("3", w.Get<Label>(count).Text);

                // After a valid entry, a wrong character in the second pair (G) must set the
                // message again.
                text.Text = "0A-1G";
                w.Click(box);
                Assert.Equal(message, label.Text);
            }
        }

        [Fact]
        public void PassingSendCodeEnablesTheReceiveCodes()
        {
            using (var w = new Window("2019"))
            {
                // The receive boxes stay disabled until the send code passes its check.
                Assert.False(w.Get<TextBox>("metroTextBox7").Enabled);
                w.Get<TextBox>("metroTextBox1").Text = "0A-1B";
                w.Click("metroTextBox1");
                Assert.True(w.Get<TextBox>("metroTextBox7").Enabled);
                Assert.True(w.Get<TextBox>("metroTextBox8").Enabled);
            }
        }

        /// <summary>
        /// The p812 rows give no layouts, so layouts9821 is an empty array and choosing 9821 must
        /// leave the list empty. For 2019 the list holds only 3X3.
        /// </summary>
        [Theory]
        [InlineData("2019", "3X3")]
        [InlineData("p812")]
        [InlineData("p812new")]
        [InlineData("p812new2")]
        [InlineData("p812new3")]
        public void ChoosingAModelFillsItsLayouts(string argument, params string[] layouts9821)
        {
            using (var w = new Window(argument))
            {
                var layouts = w.Get<ComboBox>("metroComboBox2");
                w.Choose("metroComboBox1", "9821");
                Assert.Equal(layouts9821, layouts.Items.Cast<string>());
                w.Choose("metroComboBox1", "P812");
                Assert.Equal(new[] { "1X1", "1X2", "1X3", "2X2", "2X3", "2X4", "3X3", "3X4" }, layouts.Items.Cast<string>());
                // Choosing P812 fills its eight layouts and selects the first one.
                Assert.Equal(0, layouts.SelectedIndex);
            }
        }

        [Theory]
        [InlineData("2019")]
        [InlineData("p812")]
        [InlineData("p812new")]
        [InlineData("p812new2")]
        [InlineData("p812new3")]
        public void ChoosingAPortEnablesLoading(string argument)
        {
            // The panel serves its default port, which must then appear among the SelComPort items
            // for Choose to pass. The window is disposed before the panel.
            using (var panel = new Panel("P112"))
            using (var w = new Window(argument))
            {
                var load = w.Get<Button>("metroButton3");
                Assert.False(load.Enabled);
                w.Choose("SelComPort", panel.Port);
                Assert.True(load.Enabled);
            }
        }

        [Theory]
        [InlineData("2019")]
        [InlineData("p812")]
        [InlineData("p812new")]
        [InlineData("p812new2")]
        [InlineData("p812new3")]
        public void ClosingAfterAnEditSavesTheEntry(string argument)
        {
            // The file is deleted first, so reading it afterwards proves this close wrote it.
            // File.Delete does not throw when the file is missing.
            var path = Path.Combine(Path.GetTempPath(), "entry-" + argument + ".json");
            File.Delete(path);
            using (var w = new Window(argument))
            using (var dialogs = new Dialogs(text => text.StartsWith("Do you want") ? DialogResult.No : DialogResult.Yes))
            {
                // The lower-case b checks that the saved entry keeps the text as typed.
                w.Get<TextBox>("metroTextBox1").Text = "0A-1b";
                w.Set("FileName", path);
                w.Form.Close();
                // The first prompt is answered No and the close and save prompts Yes, so the
                // window closes and saves to FileName.
                Assert.Equal(new[] { "Do you want to save changes to your text?", "是否關閉程式?", "是否儲存檔案?" }, dialogs.Texts);
            }
            // The file is read after both usings have ended, once the window is disposed and the
            // dialog thread has stopped.
            var rows = JArray.Parse(File.ReadAllText(path));
            Assert.Equal("0A-1b", (string)rows[0][1]);
        }

        [Theory]
        [InlineData("2019")]
        [InlineData("p812")]
        [InlineData("p812new")]
        [InlineData("p812new2")]
        [InlineData("p812new3")]
        public void ClosingWithoutAnEditAsksNoSave(string argument)
        {
            using (var w = new Window(argument))
            using (var dialogs = new Dialogs(text => text.StartsWith("Do you want") ? DialogResult.No : DialogResult.Yes))
            {
                w.Form.Close();
                // Without an edit, no save prompt follows, and the Yes to close disposes the form.
                Assert.Equal(new[] { "Do you want to save changes to your text?", "是否關閉程式?" }, dialogs.Texts);
                Assert.True(w.Form.IsDisposed);
            }
        }

        [Theory]
        [InlineData("2019")]
        [InlineData("p812")]
        [InlineData("p812new")]
        [InlineData("p812new2")]
        [InlineData("p812new3")]
        public void TablesShowUpperCaseAndKeepWhatWasTyped(string argument)
        {
            using (var w = new Window(argument))
            {
                w.Get<TextBox>("metroTextBox5").Text = "key a";
                w.Form.GetType().GetMethod("getdata", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(w.Form, new object[] { 1 });
                foreach (var grid in new[] { "dataGridView1", "dataGridView2", "dataGridView3" })
                {
                    var cell = w.Get<DataGridView>(grid).Rows[0].Cells[0];
                    // Setting a lower-case value must show upper case, while Value keeps what was
                    // typed.
                    cell.Value = "key a";
                    Assert.Equal("KEY A", cell.FormattedValue);
                    Assert.Equal("key a", cell.Value);
                }
            }
        }

        [Fact]
        public void Window8821ShowsTheSampleFrame()
        {
            using (var w = new Window("8821"))
            {
                // Casting to string requires every cell to hold a string or null. The first row
                // has 116 cells, and its last one reads FF.
                var cells = w.Get<DataGridView>("dataGridView1").Rows[0].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray();
                Assert.Equal(116, cells.Length);
                Assert.Equal(new[] { "0A", "AA", "A0", "17", "0D", "F4", "00", "58" }, cells.Take(8));
                Assert.Equal("FF", cells[115]);
            }
        }
    }
}
