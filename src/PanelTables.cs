using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace TALBETO
{
    /// <summary>
    /// The port list, frame tables and file buffer that the panel windows fill and read alike.
    /// </summary>
    static class PanelTables
    {
        /// <summary>
        /// A blank frame: the data frame header, then FF in the other 110 bytes.
        /// </summary>
        static readonly string[] BlankFrame = "0A AA A0 17 0D F4".Split(' ').Concat(Enumerable.Repeat("FF", 110)).ToArray();

        public static void FillPorts(ComboBox ports)
        {
            ports.Items.AddRange(SerialPort.GetPortNames());
        }

        /// <summary>
        /// Frames 1 to 63, one row a frame and one hex byte a cell.
        /// </summary>
        public static void FillFrames(DataGridView frames)
        {
            for (int i = 1; i < 64; i++)
            {
                frames.Rows.Add(BlankFrame);
            }
        }

        /// <summary>
        /// Row i-1 as its cells' texts, each followed by a space; "" past the last row.
        /// </summary>
        public static string ReadRow(DataGridView table, int i)
        {
            if (i > table.Rows.Count)
            {
                return "";
            }
            return string.Concat(table.Rows[i - 1].Cells.Cast<DataGridViewCell>().Select(c => c.Value + " "));
        }

        /// <summary>
        /// Writes the values into row n-1, adding rows as needed.
        /// </summary>
        public static void SetRow(DataGridView table, int n, params object[] values)
        {
            while (table.Rows.Count < n)
            {
                table.Rows.Add();
            }
            table.Rows[n - 1].SetValues(values.Select(v => v.ToString()).ToArray());
        }

        /// <summary>
        /// True when each character of the code stands where the "XX-XX-..." layout puts it: a dash
        /// in every third place, a character of letters in the others.
        /// </summary>
        public static bool FollowsLayout(string code, char[] letters)
        {
            return code.Select((c, i) => i % 3 == 2 ? c == '-' : letters.Contains(c)).All(fits => fits);
        }

        /// <summary>
        /// Writes the table to path as JSON: an array holding one array of cell texts per row.
        /// </summary>
        public static bool WriteFile(DataGridView table, string path)
        {
            var rows = table.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value + ""));
            File.WriteAllText(path, JsonConvert.SerializeObject(rows));
            return true;
        }
    }
}
