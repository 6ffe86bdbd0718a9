/*
 * Loads one space-separated hex string into a fixed byte buffer and into one grid row when the
 * form is built, after the designer setup has created the grid.
 */
using System;
using MetroFramework;
using MetroFramework.Forms;
using System.Windows.Forms;
using System.Globalization;

namespace TALBETO
{
    public partial class NMainForm_8821 : MetroForm
    {
        byte[] data = new byte[116];

        public NMainForm_8821()
        {
            InitializeComponent();
            initialData();
        }

        /// <summary>
        /// 初始化欄位資料
        /// </summary>
        public void initialData()
        {
            string str = "0A AA A0 17 0D F4 00 58 00 01 03 FF 0A A6 00 00 57 02 00 00 01 00 FE FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF 0A A6 00 00 57 02 00 00 00 00 FE FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF 00 00 00 FF";
            string[] bytes = str.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < bytes.Length; i++)
            {
                // Each token is parsed as base-16 with no prefix, so "FE" becomes 254. There must
                // be no more tokens than the buffer holds.
                data[i] = byte.Parse(bytes[i], NumberStyles.AllowHexSpecifier);
            }
            // The grid row shows the original text tokens, not the parsed bytes.
            dataGridView1.Rows.Add(bytes);
        }
    }
}
