/*
 * Checks the hyphen-separated RX2 entry in metroTextBox8 each time the box is clicked, and reports
 * the result in the newlblone label. metroTextBox8_Click first tests the last character against a
 * rule chosen by the text's length. It then lets PanelTables.FollowsLayout test the whole text,
 * and keeps the outcome in the local msgstatus flag. Only while that flag stays empty does it
 * split the text on hyphens, show the group count in RXTID2 and pick one group by the text's
 * length, under a 143-character cap. The other four handlers run no code.
 */
namespace TALBETO
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using MetroFramework.Forms;
    using MetroFramework.Controls;
    using Newtonsoft.Json;
    using System.Security.Cryptography;
    using System.Security.AccessControl;

    public partial class NMainForm_2019 : MetroForm
    {
        /// <summary>
        /// Validates metroTextBox8 on every click and reports problems in newlblone. The expected
        /// text is groups of two characters joined by "-", as in "AB-CD-EF". msgstatus works as an
        /// error flag: "1" means the format check failed, and "" means it passed. The flag alone
        /// decides whether the segment count and caret update run.
        /// </summary>
        private void metroTextBox8_Click(object sender, EventArgs e)
        {
            // Every path below writes this flag. The length rule sets it to "1" or "", and the
            // layout check after it can only set "1". So the layout check can turn a pass into a
            // failure but never the reverse, and the final value decides which of the two
            // selection calls at the end runs.
            string msgstatus = "";
            // Holds the final character as a one-character string. Each Substring(Length - 1, 1)
            // below runs only under a guard that makes the text at least one character long, so
            // the start index can never be -1.
            string lastword = "";
            //判斷輸入後的資料格式是否正確
            if (metroTextBox8.Text.Length > 2)
            {
                // In the layout "AB-CD-EF" every third position (the 3rd, 6th, 9th and so on) is a
                // hyphen. A length divisible by three therefore means the last character sits in a
                // hyphen slot. Lengths 4, 5, 7, 8 and so on go to the else branch, where the last
                // character belongs to a group.
                if (metroTextBox8.Text.Length % 3 == 0)
                { //新增檢查是不是半形  -
                    // The final character is checked here; the earlier ones are checked against
                    // the whole layout further down, so text pasted in one step is judged whole.
                    lastword = metroTextBox8.Text.Substring(metroTextBox8.Text.Length - 1, 1);
                    // Only a literal "-" passes here. For example "AB-" (length 3) passes, while
                    // "AB-CDE" (length 6) ends in "E" where a hyphen belongs and sets the error
                    // flag.
                    if (lastword != "-")
                    {
                        newlblone.Text = "RX2輸入格式錯誤,請重新輸入";
                        msgstatus = "1";
                    }
                    else { newlblone.Text = ""; msgstatus = ""; }
                }
                else
                {
                    lastword = metroTextBox8.Text.Substring(metroTextBox8.Text.Length - 1, 1);
                    // IndexOfAny returns -1 when the one character is not found in the letters
                    // array, so any final character outside that array fails. For "AB-C" (length
                    // 4), the test is whether "C" is in letters.
                    if (lastword.IndexOfAny(letters) < 0)
                    {
                        newlblone.Text = "RX2輸入格式錯誤,請重新輸入";
                        msgstatus = "1";
                    }
                    else { newlblone.Text = ""; msgstatus = ""; }
                }
            }
            if (metroTextBox8.Text.Length > 0)
            {
                // Text of one or two characters is the first group, which the branch above skips
                // because it needs more than two characters. Only the last character is looked up
                // here: for "AB", "B" is tested, and "A" is left to the layout check below.
                if (metroTextBox8.Text.Length <= 2)
                {
                    lastword = metroTextBox8.Text.Substring(metroTextBox8.Text.Length - 1, 1);
                    if (lastword.IndexOfAny(letters) < 0)
                    {
                        newlblone.Text = "RX2輸入格式錯誤,請重新輸入";
                        msgstatus = "1";
                    }
                    else { newlblone.Text = ""; msgstatus = ""; }
                }
            }
            // Empty text clears the label and counts as a pass. If the layout check also accepts
            // it, the block below splits "" into no groups and RXTID2 shows 0.
            if (metroTextBox8.Text.Length == 0) { newlblone.Text = ""; msgstatus = ""; }
            // The characters before the last one are held to the same layout.
            if (!PanelTables.FollowsLayout(metroTextBox8.Text, letters)) { newlblone.Text = "RX2輸入格式錯誤,請重新輸入"; msgstatus = "1"; }

            // This is the gate for the segment step. On any failure, RXTID2 keeps the count from
            // the last click that passed, and newlblone keeps the error text written above.
            if (msgstatus == "")
            {
                // Starts the selection at the end of the text. This call sits outside the try
                // block, so an exception from it is not swallowed by the catch below.
                metroTextBox8.Select(metroTextBox8.Text.Length, metroTextBox8.Text.Length - 1);
                // Every exception inside this block is swallowed, and the handler ends silently.
                // Text with groups shorter than two characters, as with "A-B-C", which would index
                // past the last segment, is already stopped by the layout check. The label keeps
                // whatever the format check wrote.
                try
                {
                    string[] text2Array = new string[0];
                    string tmp = metroTextBox8.Text;
                    // RemoveEmptyEntries drops the empty piece a trailing hyphen would leave, so
                    // "AB-CD-" splits into ["AB", "CD"], not three entries. As a result, the count
                    // does not grow until a character of the next group is typed.
                    text2Array = tmp.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

                    int num_cnt = text2Array.Length;
                    string text4 = "";
                    // The count is written before the length cap is tested, so text of 144
                    // characters or more still updates RXTID2 before the over-limit message
                    // replaces the label. For "AB-CD-E" the split gives ["AB", "CD", "E"], and
                    // RXTID2 shows 3.
                    RXTID2.Text = num_cnt.ToString();
                    // 143 characters fit 48 two-character groups and the 47 hyphens between them
                    // (48 × 2 + 47 = 143). One more character, such as a trailing hyphen, reaches
                    // 144 and takes the else branch.
                    if (tmp.Length < 144)
                    {
                        // The case is chosen by the total text length, not by the group count, and
                        // names one index into text2Array; text4 gets that group in upper case.
                        // Lengths 1 to 4 match no case, so text4 stays empty for them. An index
                        // past the end of the array would throw, and the catch below would end the
                        // handler quietly.
                        switch (tmp.Length)
                        {
                            // Lengths 5 to 7 ("AB-CD", "AB-CD-", "AB-CD-E") all take index 1, the
                            // second group "CD". This holds even at length 7, where the split also
                            // yields a third entry "E".
                            case 5:
                                text4 = text2Array[1].ToUpper();
                                break;
                            case 6:
                                text4 = text2Array[1].ToUpper();
                                break;
                            case 7:
                                text4 = text2Array[1].ToUpper();
                                break;
                            // Lengths 8 to 10 take index 2: "AB-CD-EF" (length 8) gives "EF", and
                            // "AB-CD-EF-G" (length 10) still gives "EF" rather than "G". Length 11
                            // moves on to index 3 in the same way.
                            case 8:
                                text4 = text2Array[2].ToUpper();
                                break;
                            case 9:
                                text4 = text2Array[2].ToUpper();
                                break;
                            case 10:
                                text4 = text2Array[2].ToUpper();
                                break;
                            case 11:
                                text4 = text2Array[3].ToUpper();
                                break;
                            case 12:
                                text4 = text2Array[3].ToUpper();
                                break;
                            case 13:
                                text4 = text2Array[3].ToUpper();
                                break;
                            case 14:
                                text4 = text2Array[4].ToUpper();
                                break;
                            case 15:
                                text4 = text2Array[4].ToUpper();
                                break;
                            case 16:
                                text4 = text2Array[4].ToUpper();
                                break;
                            case 17:
                                text4 = text2Array[5].ToUpper();
                                break;
                            case 18:
                                text4 = text2Array[5].ToUpper();
                                break;
                            case 19:
                                text4 = text2Array[5].ToUpper();
                                break;
                            case 20:
                                text4 = text2Array[6].ToUpper();
                                break;
                            case 21:
                                text4 = text2Array[6].ToUpper();
                                break;
                            case 22:
                                text4 = text2Array[6].ToUpper();
                                break;
                            case 23:
                                text4 = text2Array[7].ToUpper();
                                break;
                            case 24:
                                text4 = text2Array[7].ToUpper();
                                break;
                            case 25:
                                text4 = text2Array[7].ToUpper();
                                break;
                            case 26:
                                text4 = text2Array[8].ToUpper();
                                break;
                            case 27:
                                text4 = text2Array[8].ToUpper();
                                break;
                            case 28:
                                text4 = text2Array[8].ToUpper();
                                break;
                            case 29:
                                text4 = text2Array[9].ToUpper();
                                break;
                            case 30:
                                text4 = text2Array[9].ToUpper();
                                break;
                            case 31:
                                text4 = text2Array[9].ToUpper();
                                break;
                            case 32:
                                text4 = text2Array[10].ToUpper();
                                break;
                            case 33:
                                text4 = text2Array[10].ToUpper();
                                break;
                            case 34:
                                text4 = text2Array[10].ToUpper();
                                break;
                            case 35:
                                text4 = text2Array[11].ToUpper();
                                break;
                            case 36:
                                text4 = text2Array[11].ToUpper();
                                break;
                            case 37:
                                text4 = text2Array[11].ToUpper();
                                break;
                            case 38:
                                text4 = text2Array[12].ToUpper();
                                break;
                            case 39:
                                text4 = text2Array[12].ToUpper();
                                break;
                            case 40:
                                text4 = text2Array[12].ToUpper();
                                break;
                            case 41:
                                text4 = text2Array[13].ToUpper();
                                break;
                            case 42:
                                text4 = text2Array[13].ToUpper();
                                break;
                            case 43:
                                text4 = text2Array[13].ToUpper();
                                break;
                            case 44:
                                text4 = text2Array[14].ToUpper();
                                break;
                            case 45:
                                text4 = text2Array[14].ToUpper();
                                break;
                            case 46:
                                text4 = text2Array[14].ToUpper();
                                break;
                            case 47:
                                text4 = text2Array[15].ToUpper();
                                break;
                            case 48:
                                text4 = text2Array[15].ToUpper();
                                break;
                            case 49:
                                text4 = text2Array[15].ToUpper();
                                break;
                            case 50:
                                text4 = text2Array[16].ToUpper();
                                break;
                            case 51:
                                text4 = text2Array[16].ToUpper();
                                break;
                            case 52:
                                text4 = text2Array[16].ToUpper();
                                break;
                            case 53:
                                text4 = text2Array[17].ToUpper();
                                break;
                            case 54:
                                text4 = text2Array[17].ToUpper();
                                break;
                            case 55:
                                text4 = text2Array[17].ToUpper();
                                break;
                            case 56:
                                text4 = text2Array[18].ToUpper();
                                break;
                            case 57:
                                text4 = text2Array[18].ToUpper();
                                break;
                            case 58:
                                text4 = text2Array[18].ToUpper();
                                break;
                            case 59:
                                text4 = text2Array[19].ToUpper();
                                break;
                            case 60:
                                text4 = text2Array[19].ToUpper();
                                break;
                            case 61:
                                text4 = text2Array[19].ToUpper();
                                break;
                            case 62:
                                text4 = text2Array[20].ToUpper();
                                break;
                            case 63:
                                text4 = text2Array[20].ToUpper();
                                break;
                            case 64:
                                text4 = text2Array[20].ToUpper();
                                break;
                            case 65:
                                text4 = text2Array[21].ToUpper();
                                break;
                            case 66:
                                text4 = text2Array[21].ToUpper();
                                break;
                            case 67:
                                text4 = text2Array[21].ToUpper();
                                break;
                            case 68:
                                text4 = text2Array[22].ToUpper();
                                break;
                            case 69:
                                text4 = text2Array[22].ToUpper();
                                break;
                            case 70:
                                text4 = text2Array[22].ToUpper();
                                break;
                            case 71:
                                text4 = text2Array[23].ToUpper();
                                break;
                            case 72:
                                text4 = text2Array[23].ToUpper();
                                break;
                            case 73:
                                text4 = text2Array[23].ToUpper();
                                break;
                            case 74:
                                text4 = text2Array[24].ToUpper();
                                break;
                            case 75:
                                text4 = text2Array[24].ToUpper();
                                break;
                            case 76:
                                text4 = text2Array[24].ToUpper();
                                break;
                            case 77:
                                text4 = text2Array[25].ToUpper();
                                break;
                            case 78:
                                text4 = text2Array[25].ToUpper();
                                break;
                            case 79:
                                text4 = text2Array[25].ToUpper();
                                break;
                            case 80:
                                text4 = text2Array[26].ToUpper();
                                break;
                            case 81:
                                text4 = text2Array[26].ToUpper();
                                break;
                            case 82:
                                text4 = text2Array[26].ToUpper();
                                break;
                            case 83:
                                text4 = text2Array[27].ToUpper();
                                break;
                            case 84:
                                text4 = text2Array[27].ToUpper();
                                break;
                            case 85:
                                text4 = text2Array[27].ToUpper();
                                break;
                            case 86:
                                text4 = text2Array[28].ToUpper();
                                break;
                            case 87:
                                text4 = text2Array[28].ToUpper();
                                break;
                            case 88:
                                text4 = text2Array[28].ToUpper();
                                break;
                            case 89:
                                text4 = text2Array[29].ToUpper();
                                break;
                            case 90:
                                text4 = text2Array[29].ToUpper();
                                break;
                            case 91:
                                text4 = text2Array[29].ToUpper();
                                break;
                            case 92:
                                text4 = text2Array[30].ToUpper();
                                break;
                            case 93:
                                text4 = text2Array[30].ToUpper();
                                break;
                            case 94:
                                text4 = text2Array[30].ToUpper();
                                break;
                            case 95:
                                text4 = text2Array[31].ToUpper();
                                break;
                            case 96:
                                text4 = text2Array[31].ToUpper();
                                break;
                            case 97:
                                text4 = text2Array[31].ToUpper();
                                break;
                            case 98:
                                text4 = text2Array[32].ToUpper();
                                break;
                            case 99:
                                text4 = text2Array[32].ToUpper();
                                break;
                            case 100:
                                text4 = text2Array[32].ToUpper();
                                break;
                            case 101:
                                text4 = text2Array[33].ToUpper();
                                break;
                            case 102:
                                text4 = text2Array[33].ToUpper();
                                break;
                            case 103:
                                text4 = text2Array[33].ToUpper();
                                break;
                            case 104:
                                text4 = text2Array[34].ToUpper();
                                break;
                            case 105:
                                text4 = text2Array[34].ToUpper();
                                break;
                            case 106:
                                text4 = text2Array[34].ToUpper();
                                break;
                            case 107:
                                text4 = text2Array[35].ToUpper();
                                break;
                            case 108:
                                text4 = text2Array[35].ToUpper();
                                break;
                            case 109:
                                text4 = text2Array[35].ToUpper();
                                break;
                            case 110:
                                text4 = text2Array[36].ToUpper();
                                break;
                            case 111:
                                text4 = text2Array[36].ToUpper();
                                break;
                            case 112:
                                text4 = text2Array[36].ToUpper();
                                break;
                            case 114:
                                text4 = text2Array[37].ToUpper();
                                break;
                            case 115:
                                text4 = text2Array[37].ToUpper();
                                break;
                            case 116:
                                text4 = text2Array[37].ToUpper();
                                break;
                            case 117:
                                text4 = text2Array[38].ToUpper();
                                break;
                            case 118:
                                text4 = text2Array[38].ToUpper();
                                break;
                            case 119:
                                text4 = text2Array[38].ToUpper();
                                break;
                            case 120:
                                text4 = text2Array[39].ToUpper();
                                break;
                            case 121:
                                text4 = text2Array[39].ToUpper();
                                break;
                            case 122:
                                text4 = text2Array[39].ToUpper();
                                break;
                            case 123:
                                text4 = text2Array[40].ToUpper();
                                break;
                            case 124:
                                text4 = text2Array[40].ToUpper();
                                break;
                            case 125:
                                text4 = text2Array[40].ToUpper();
                                break;
                            case 126:
                                text4 = text2Array[41].ToUpper();
                                break;
                            case 127:
                                text4 = text2Array[41].ToUpper();
                                break;
                            case 128:
                                text4 = text2Array[41].ToUpper();
                                break;
                            case 129:
                                text4 = text2Array[42].ToUpper();
                                break;
                            case 130:
                                text4 = text2Array[42].ToUpper();
                                break;
                            case 131:
                                text4 = text2Array[42].ToUpper();
                                break;
                            case 132:
                                text4 = text2Array[43].ToUpper();
                                break;
                            case 133:
                                text4 = text2Array[43].ToUpper();
                                break;
                            case 134:
                                text4 = text2Array[43].ToUpper();
                                break;
                            case 135:
                                text4 = text2Array[44].ToUpper();
                                break;
                            case 136:
                                text4 = text2Array[44].ToUpper();
                                break;
                            case 137:
                                text4 = text2Array[44].ToUpper();
                                break;
                            case 138:
                                text4 = text2Array[45].ToUpper();
                                break;
                            case 139:
                                text4 = text2Array[45].ToUpper();
                                break;
                            case 140:
                                text4 = text2Array[45].ToUpper();
                                break;
                            case 141:
                                text4 = text2Array[46].ToUpper();
                                break;
                            case 142:
                                text4 = text2Array[46].ToUpper();
                                break;
                            case 143:
                                text4 = text2Array[46].ToUpper();
                                break;
                            case 144:
                                text4 = text2Array[46].ToUpper();
                                break;
                        }
                    }
                    else
                    {
                        // Replaces whatever the format check wrote, including an empty label after
                        // a pass, and skips the switch, so text4 stays empty. RXTID2 still shows
                        // the count written above.
                        newlblone.Text = "超過byte限制";
                    }
                    // Leaves the box enabled after a passing click, whether or not the cap was
                    // hit. If the split or the switch throws, the catch skips this step.
                    metroTextBox8.Enabled = true;
                    metroTextBox8.Enabled = true;
                }
                catch { }
            }
            else
            {
                // This is the failure path. The selection again starts at the end of the text,
                // here with the whole text length as its length. Nothing else runs, so RXTID2 and
                // text4 are not touched.
                metroTextBox8.Select(metroTextBox8.Text.Length, metroTextBox8.Text.Length);
            }
        }
        private void metroTextBox5_Click(object sender, EventArgs e)
        {
        }
        private void comboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
        private void comboBox4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
        private void comboBox5_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
    }
}
