/*
 * Validates the text in one TX field and two RX fields whenever each field's handler runs, and
 * keeps an item count for each field in TXTID, RXTID or RXTID2. Each handler copies the field's
 * characters and checks every one against the letters collection; if any fails, it clears that
 * field and zeroes its count. Text that survives is split on "-" with empty pieces dropped, and
 * the number of pieces becomes the count. The handler then reads one piece chosen by the text
 * length, and too few pieces make that read throw, which the catch reports as a format error. The
 * TX handler also requires "-" at the end of lengths 3 to 42 that divide by three, and reads
 * pieces only below 144 characters, against 48 for the RX fields; all handlers share the newlblone
 * and lblT1status labels and enable the other fields once their own input passes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MetroFramework.Forms;
using MetroFramework.Controls;

namespace TALBETO
{
    public partial class NMainForm_p812new2 : MetroForm
    {
        /// <summary>
        /// Validates the TX field in three stages: the separator position at lengths that are
        /// multiples of three, every character against letters, and then the split into items,
        /// which sets the byte count in TXTID. Passing input enables both RX fields.
        /// </summary>
        private void metroTextBox1_Click(object sender, EventArgs e)
        {
            string[] paths = new String[] { };

            // buffertext keeps the text as it was when the handler started, and the first split
            // below works on this copy rather than on the box.
            string buffertext = this.metroTextBox1.Text;
            // checkstr starts at "1", which blocks the split and count further down. Only the
            // second character loop can set it to "0", so if that loop never runs, nothing is
            // counted through that path.
            string checkstr = "1";
            // checksp marks a failed separator check. Each branch that sets it returns at once, so
            // control never reaches the code below with it set.
            string checksp = "";
            // Inputs of one or two characters skip both the separator check and the first split,
            // and go straight to the character checks.
            if (this.metroTextBox1.Text.Length > 2)
            {
                // Only lengths divisible by three get a separator check, and only at the last
                // position. Text built from two characters and a "-" ends in "-" exactly at those
                // lengths. For example, "AB-CD-" (6 characters) passes, while "AB-CDE" (also 6)
                // fails.
                if ((this.metroTextBox1.Text.Length % 3 == 0))
                {
                    string b1 = "";
                    // The cases run from 3 to 42 in steps of three. A longer length that divides
                    // by three, such as 45, matches no case and continues without any separator
                    // test.
                    switch (this.metroTextBox1.Text.Length)
                    {
                        case 3:
                            // Substring(Length - 1, 1) takes the last character. The length is at
                            // least 3 inside this block, so the start index is always in range.
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            // For "ABC" the last character is "C", so the field is wiped, its
                            // count is set to zero and the handler returns before any character
                            // check runs.
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                // The same message is used for a wrong separator and for a
                                // character outside letters, so the label alone does not show
                                // which of the two checks failed.
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                // Returning here also skips the final empty-text check at the end
                                // of the handler. That check is not needed on this path, because
                                // TXTID has just been set to zero.
                                return;
                            }

                            break;
                        case 6:
                            // Same test at length 6: "AB-CD-" keeps its text, while "AB-CDE" is
                            // wiped.
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        case 9:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        case 12:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        case 15:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        case 18:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        case 21:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        case 24:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        case 27:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        case 30:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        case 33:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        case 36:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        case 39:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                        // 42 is the last length with a separator test. From 45 on, a length
                        // divisible by three reaches the split whatever its last character is.
                        case 42:
                            b1 = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (b1 != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                metroTextBox1.Text = "";
                                checksp = "1";
                                return;
                            }

                            break;
                    }
                }

                // The split below runs on the unchanged text only when no separator check rejected
                // the input.
                if (checksp != "1")
                {
                    try
                    {
                        // RemoveEmptyEntries drops the empty piece after a trailing "-" and
                        // between doubled separators. So "AB--CD-" yields just two items, AB and
                        // CD.
                        paths = buffertext.Split(new char[] {'-'}, StringSplitOptions.RemoveEmptyEntries);
                    }
                    catch
                    {
                        // If the split throws, the field is cleared and its count reset, in the
                        // same way as the other error paths, and the handler returns.
                        this.metroTextBox1.Text = "";
                        TXTID.Text = "0";
                        newlblone.Text = "TX輸入錯誤字元";
                        return;
                    }
                }

            }

            // ToCharArray makes a copy, so clearing the box inside the loop below does not shorten
            // the array. The loop still runs once per original character.
            var chars = this.metroTextBox1.Text.ToCharArray();
            // Empty text skips the character check. The later length test then fails too, and the
            // final check at the end sets TXTID to zero.
            if (chars.Length != 0)
            {
                for (int i = 0; i < chars.Length; i++)
                {
                    // Every character is compared against letters, whatever the loop index. When
                    // all are in letters, the two RX fields are enabled so they can be filled once
                    // TX input is accepted.
                    if (chars.All(c => letters.Contains(c)))
                    {

                        // Enabling the RX fields here does not depend on the length or on the
                        // split. A single valid character is enough to unlock them.
                        this.metroTextBox7.Enabled = true;
                        this.metroTextBox8.Enabled = true;
                    }
                    else
                    {
                        // A character outside letters clears the TX field and resets its byte
                        // count to zero.
                        newlblone.Text = "TX輸入錯誤字元";
                        // Clearing the text here makes the later length test fail, so the split
                        // and count are skipped for rejected input.
                        metroTextBox1.Text = "";
                        TXTID.Text = "0";
                    }
                }
            }
            else
            {

            }

            // From here on the length is read again from the box, so text cleared above counts as
            // empty and skips the split.
            // Fewer than three characters cannot hold a byte and separator, so only the status
            // label is reset.
            if (this.metroTextBox1.Text.Length > 2)
            {
                // paths1 is replaced by the split result before any item is read, so this empty
                // initial value is never indexed.
                string[] paths1 = {};
                // t1 is taken after the character loop. Text rejected there has already been
                // cleared and cannot reach this block, so t1 equals the text that passed the
                // check.
                string t1 = this.metroTextBox1.Text;
                // checkstr ends up reflecting the last pass of this loop. Since every pass tests
                // the same characters, all passes agree.
                for (int i = 0; i < chars.Length; i++)
                {
                    if (chars.All(c => letters.Contains(c)))
                    {
                        // Clearing the shared label here removes an error message left by an
                        // earlier run once the input is valid.
                        newlblone.Text = "";
                        this.metroTextBox7.Enabled = true;
                        this.metroTextBox8.Enabled = true;
                        // A value of "0" means the characters passed, which allows the split
                        // and count below.
                        checkstr = "0";
                    }
                    else
                    {
                        newlblone.Text = "TX輸入錯誤字元";
                        metroTextBox1.Text = "";
                        TXTID.Text = "0";
                        checkstr = "1";
                    }


                }

                // The split, the count, the length limit and the item read all run inside one try.
                // An exception from any of them, including a read past the last item, lands in the
                // same catch.
                if (checkstr == "0")
                {
                    try
                    {
                        // For "AB-CD-EF" the split gives three items, AB, CD and EF.
                        paths1 = t1.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        // The count is the number of non-empty items, not the number of
                        // characters. "AB-CD-" has 6 characters but counts 2.
                        var getMaxLength1 = paths1.Length;
                        string textT1tmp = "";
                        // TXTID is written before the length limit and the item read. If the read
                        // fails, the catch overwrites it with zero.
                        TXTID.Text = getMaxLength1.ToString();
                        // Text of 144 characters or more skips the item read and gets only the
                        // over-limit message. TXTID keeps the count written above, and the RX
                        // fields are still enabled below.
                        if (t1.Length < 144)
                        {
                            // The item index grows by one for roughly every three characters of
                            // length, so the read only succeeds when the text holds at least that
                            // many items. Otherwise IndexOutOfRangeException reaches the catch.
                            // Lengths 3 and 4 match no case, so "AB-C" is counted as two items
                            // with no read.
                            switch (t1.Length)
                            {
                                case 5:
                                    // Length 5 reads item 1. "AB-CD" splits into two items and
                                    // passes, while "ABCD-" gives one item and is rejected by the
                                    // catch.
                                    textT1tmp = paths1[1].ToUpper();
                                    break;
                                case 6:
                                    // At length 6, "AB-CD-" has two items and passes. "ABCDE-"
                                    // passes the separator check but splits into one item, so
                                    // reading item 1 throws.
                                    textT1tmp = paths1[1].ToUpper();
                                    break;
                                case 7:
                                    // ToUpper changes only the local copy; the text in the box
                                    // keeps the case it was typed in.
                                    textT1tmp = paths1[1].ToUpper();
                                    break;
                                case 8:
                                    // Length 8 needs three items, as in "AB-CD-EF". "ABCDE-FG" has
                                    // only two, so reading item 2 fails and the field is cleared.
                                    textT1tmp = paths1[2].ToUpper();
                                    break;
                                case 9:
                                    textT1tmp = paths1[2].ToUpper();
                                    break;
                                case 10:
                                    textT1tmp = paths1[2].ToUpper();
                                    break;
                                case 11:
                                    textT1tmp = paths1[3].ToUpper();
                                    break;
                                case 12:
                                    textT1tmp = paths1[3].ToUpper();
                                    break;
                                case 13:
                                    textT1tmp = paths1[3].ToUpper();
                                    break;
                                case 14:
                                    textT1tmp = paths1[4].ToUpper();
                                    break;
                                case 15:
                                    textT1tmp = paths1[4].ToUpper();
                                    break;
                                case 16:
                                    textT1tmp = paths1[4].ToUpper();
                                    break;
                                case 17:
                                    textT1tmp = paths1[5].ToUpper();
                                    break;
                                case 18:
                                    textT1tmp = paths1[5].ToUpper();
                                    break;
                                case 19:
                                    textT1tmp = paths1[5].ToUpper();
                                    break;
                                case 20:
                                    textT1tmp = paths1[6].ToUpper();
                                    break;
                                case 21:
                                    textT1tmp = paths1[6].ToUpper();
                                    break;
                                case 22:
                                    textT1tmp = paths1[6].ToUpper();
                                    break;
                                case 23:
                                    textT1tmp = paths1[7].ToUpper();
                                    break;
                                case 24:
                                    textT1tmp = paths1[7].ToUpper();
                                    break;
                                case 25:
                                    textT1tmp = paths1[7].ToUpper();
                                    break;
                                case 26:
                                    textT1tmp = paths1[8].ToUpper();
                                    break;
                                case 27:
                                    textT1tmp = paths1[8].ToUpper();
                                    break;
                                case 28:
                                    textT1tmp = paths1[8].ToUpper();
                                    break;
                                case 29:
                                    textT1tmp = paths1[9].ToUpper();
                                    break;
                                case 30:
                                    textT1tmp = paths1[9].ToUpper();
                                    break;
                                case 31:
                                    textT1tmp = paths1[9].ToUpper();
                                    break;
                                case 32:
                                    // Length 32 reads item 10, so at least eleven items are
                                    // needed. Eleven two-character items joined by ten separators
                                    // take exactly 32 characters.
                                    textT1tmp = paths1[10].ToUpper();
                                    break;
                                case 33:
                                    textT1tmp = paths1[10].ToUpper();
                                    break;
                                case 34:
                                    textT1tmp = paths1[10].ToUpper();
                                    break;
                                case 35:
                                    textT1tmp = paths1[11].ToUpper();
                                    break;
                                case 36:
                                    textT1tmp = paths1[11].ToUpper();
                                    break;
                                case 37:
                                    textT1tmp = paths1[11].ToUpper();
                                    break;
                                case 38:
                                    textT1tmp = paths1[12].ToUpper();
                                    break;
                                case 39:
                                    textT1tmp = paths1[12].ToUpper();
                                    break;
                                case 40:
                                    textT1tmp = paths1[12].ToUpper();
                                    break;
                                case 41:
                                    textT1tmp = paths1[13].ToUpper();
                                    break;
                                case 42:
                                    textT1tmp = paths1[13].ToUpper();
                                    break;
                                case 43:
                                    textT1tmp = paths1[13].ToUpper();
                                    break;
                                case 44:
                                    textT1tmp = paths1[14].ToUpper();
                                    break;
                                case 45:
                                    textT1tmp = paths1[14].ToUpper();
                                    break;
                                case 46:
                                    textT1tmp = paths1[14].ToUpper();
                                    break;
                                case 47:
                                    textT1tmp = paths1[15].ToUpper();
                                    break;
                                case 48:
                                    textT1tmp = paths1[15].ToUpper();
                                    break;
                                case 49:
                                    textT1tmp = paths1[15].ToUpper();
                                    break;
                                case 50:
                                    textT1tmp = paths1[16].ToUpper();
                                    break;
                                case 51:
                                    textT1tmp = paths1[16].ToUpper();
                                    break;
                                case 52:
                                    textT1tmp = paths1[16].ToUpper();
                                    break;
                                case 53:
                                    textT1tmp = paths1[17].ToUpper();
                                    break;
                                case 54:
                                    textT1tmp = paths1[17].ToUpper();
                                    break;
                                case 55:
                                    textT1tmp = paths1[17].ToUpper();
                                    break;
                                case 56:
                                    textT1tmp = paths1[18].ToUpper();
                                    break;
                                case 57:
                                    textT1tmp = paths1[18].ToUpper();
                                    break;
                                case 58:
                                    textT1tmp = paths1[18].ToUpper();
                                    break;
                                case 59:
                                    textT1tmp = paths1[19].ToUpper();
                                    break;
                                case 60:
                                    textT1tmp = paths1[19].ToUpper();
                                    break;
                                case 61:
                                    textT1tmp = paths1[19].ToUpper();
                                    break;
                                case 62:
                                    textT1tmp = paths1[20].ToUpper();
                                    break;
                                case 63:
                                    textT1tmp = paths1[20].ToUpper();
                                    break;
                                case 64:
                                    textT1tmp = paths1[20].ToUpper();
                                    break;
                                case 65:
                                    textT1tmp = paths1[21].ToUpper();
                                    break;
                                case 66:
                                    textT1tmp = paths1[21].ToUpper();
                                    break;
                                case 67:
                                    textT1tmp = paths1[21].ToUpper();
                                    break;
                                case 68:
                                    textT1tmp = paths1[22].ToUpper();
                                    break;
                                case 69:
                                    textT1tmp = paths1[22].ToUpper();
                                    break;
                                case 70:
                                    textT1tmp = paths1[22].ToUpper();
                                    break;
                                case 71:
                                    textT1tmp = paths1[23].ToUpper();
                                    break;
                                case 72:
                                    textT1tmp = paths1[23].ToUpper();
                                    break;
                                case 73:
                                    textT1tmp = paths1[23].ToUpper();
                                    break;
                                case 74:
                                    textT1tmp = paths1[24].ToUpper();
                                    break;
                                case 75:
                                    textT1tmp = paths1[24].ToUpper();
                                    break;
                                case 76:
                                    textT1tmp = paths1[24].ToUpper();
                                    break;
                                case 77:
                                    textT1tmp = paths1[25].ToUpper();
                                    break;
                                case 78:
                                    textT1tmp = paths1[25].ToUpper();
                                    break;
                                case 79:
                                    textT1tmp = paths1[25].ToUpper();
                                    break;
                                case 80:
                                    textT1tmp = paths1[26].ToUpper();
                                    break;
                                case 81:
                                    textT1tmp = paths1[26].ToUpper();
                                    break;
                                case 82:
                                    textT1tmp = paths1[26].ToUpper();
                                    break;
                                case 83:
                                    textT1tmp = paths1[27].ToUpper();
                                    break;
                                case 84:
                                    textT1tmp = paths1[27].ToUpper();
                                    break;
                                case 85:
                                    textT1tmp = paths1[27].ToUpper();
                                    break;
                                case 86:
                                    textT1tmp = paths1[28].ToUpper();
                                    break;
                                case 87:
                                    textT1tmp = paths1[28].ToUpper();
                                    break;
                                case 88:
                                    textT1tmp = paths1[28].ToUpper();
                                    break;
                                case 89:
                                    textT1tmp = paths1[29].ToUpper();
                                    break;
                                case 90:
                                    textT1tmp = paths1[29].ToUpper();
                                    break;
                                case 91:
                                    textT1tmp = paths1[29].ToUpper();
                                    break;
                                case 92:
                                    textT1tmp = paths1[30].ToUpper();
                                    break;
                                case 93:
                                    textT1tmp = paths1[30].ToUpper();
                                    break;
                                case 94:
                                    textT1tmp = paths1[30].ToUpper();
                                    break;
                                case 95:
                                    textT1tmp = paths1[31].ToUpper();
                                    break;
                                case 96:
                                    textT1tmp = paths1[31].ToUpper();
                                    break;
                                case 97:
                                    textT1tmp = paths1[31].ToUpper();
                                    break;
                                case 98:
                                    textT1tmp = paths1[32].ToUpper();
                                    break;
                                case 99:
                                    textT1tmp = paths1[32].ToUpper();
                                    break;
                                case 100:
                                    textT1tmp = paths1[32].ToUpper();
                                    break;
                                case 101:
                                    textT1tmp = paths1[33].ToUpper();
                                    break;
                                case 102:
                                    textT1tmp = paths1[33].ToUpper();
                                    break;
                                case 103:
                                    textT1tmp = paths1[33].ToUpper();
                                    break;
                                case 104:
                                    textT1tmp = paths1[34].ToUpper();
                                    break;
                                case 105:
                                    textT1tmp = paths1[34].ToUpper();
                                    break;
                                case 106:
                                    textT1tmp = paths1[34].ToUpper();
                                    break;
                                case 107:
                                    textT1tmp = paths1[35].ToUpper();
                                    break;
                                case 108:
                                    textT1tmp = paths1[35].ToUpper();
                                    break;
                                case 109:
                                    textT1tmp = paths1[35].ToUpper();
                                    break;
                                case 110:
                                    // At 110 characters item 36 must exist, meaning the text needs
                                    // at least 37 non-empty items.
                                    textT1tmp = paths1[36].ToUpper();
                                    break;
                                case 111:
                                    textT1tmp = paths1[36].ToUpper();
                                    break;
                                case 112:
                                    textT1tmp = paths1[36].ToUpper();
                                    break;
                                case 114:
                                    // Lengths 114, 115 and 116 read item 37, so these lengths need
                                    // at least 38 items.
                                    textT1tmp = paths1[37].ToUpper();
                                    break;
                                case 115:
                                    textT1tmp = paths1[37].ToUpper();
                                    break;
                                case 116:
                                    textT1tmp = paths1[37].ToUpper();
                                    break;
                                case 117:
                                    textT1tmp = paths1[38].ToUpper();
                                    break;
                                case 118:
                                    textT1tmp = paths1[38].ToUpper();
                                    break;
                                case 119:
                                    textT1tmp = paths1[38].ToUpper();
                                    break;
                                case 120:
                                    textT1tmp = paths1[39].ToUpper();
                                    break;
                                case 121:
                                    textT1tmp = paths1[39].ToUpper();
                                    break;
                                case 122:
                                    textT1tmp = paths1[39].ToUpper();
                                    break;
                                case 123:
                                    textT1tmp = paths1[40].ToUpper();
                                    break;
                                case 124:
                                    textT1tmp = paths1[40].ToUpper();
                                    break;
                                case 125:
                                    textT1tmp = paths1[40].ToUpper();
                                    break;
                                case 126:
                                    textT1tmp = paths1[41].ToUpper();
                                    break;
                                case 127:
                                    textT1tmp = paths1[41].ToUpper();
                                    break;
                                case 128:
                                    textT1tmp = paths1[41].ToUpper();
                                    break;
                                case 129:
                                    textT1tmp = paths1[42].ToUpper();
                                    break;
                                case 130:
                                    textT1tmp = paths1[42].ToUpper();
                                    break;
                                case 131:
                                    textT1tmp = paths1[42].ToUpper();
                                    break;
                                case 132:
                                    textT1tmp = paths1[43].ToUpper();
                                    break;
                                case 133:
                                    textT1tmp = paths1[43].ToUpper();
                                    break;
                                case 134:
                                    textT1tmp = paths1[43].ToUpper();
                                    break;
                                case 135:
                                    textT1tmp = paths1[44].ToUpper();
                                    break;
                                case 136:
                                    textT1tmp = paths1[44].ToUpper();
                                    break;
                                case 137:
                                    textT1tmp = paths1[44].ToUpper();
                                    break;
                                case 138:
                                    textT1tmp = paths1[45].ToUpper();
                                    break;
                                case 139:
                                    textT1tmp = paths1[45].ToUpper();
                                    break;
                                case 140:
                                    textT1tmp = paths1[45].ToUpper();
                                    break;
                                case 141:
                                    // Lengths 141 to 143 read item 46, the highest index in this
                                    // table, so these lengths need at least 47 items.
                                    textT1tmp = paths1[46].ToUpper();
                                    break;
                                case 142:
                                    textT1tmp = paths1[46].ToUpper();
                                    break;
                                case 143:
                                    textT1tmp = paths1[46].ToUpper();
                                    break;
                                case 144:
                                    textT1tmp = paths1[46].ToUpper();
                                    break;
                            }
                        }
                        else
                        {
                            // Unlike the error paths, the over-limit message leaves the text and
                            // the count in place.
                            newlblone.Text = "超過byte限制";
                        }

                        // Reached both after a successful item read and after the over-limit
                        // message, so both RX fields end up enabled either way.
                        this.metroTextBox7.Enabled = true;
                        this.metroTextBox8.Enabled = true;
                    }

                    catch
                    {
                        // Mainly catches the IndexOutOfRangeException from a missing item. This
                        // message differs from the character-error text, so a format failure can
                        // be told apart from a bad character.
                        newlblone.Text = "輸入字串格式錯誤";
                        metroTextBox1.Text = "";
                        TXTID.Text = "0";
                        // Returning skips the final empty-text check, which would only set the
                        // same zero again.
                        return;
                    }
                }
            }
            else
            {
                // Text of one or two characters leaves TXTID as it was and only shows the status
                // label with empty text.
                lblT1status.Visible = true;
                lblT1status.Text = "";
            }
            // Covers each path that ends with an empty box without returning: input that was empty
            // from the start, or text wiped by the second character loop.
            if (this.metroTextBox1.Text == "")
            {
                TXTID.Text = "0";
            }
        }

        /// <summary>
        /// Checks the first RX field: every character must be in letters, then it counts the
        /// non-empty "-"-separated items within the RX length limit. Valid characters enable the
        /// TX and second RX fields.
        /// </summary>
        private void metroTextBox7_Click(object sender, EventArgs e)
        {

            // The array is a copy, so clearing the box inside the loop leaves its length, and the
            // number of passes, unchanged.
            var chars = this.metroTextBox7.Text.ToCharArray();
            // Empty input only clears the label here. The length test below then fails and the
            // status-label branch runs.
            if (chars.Length != 0)
            {
                for (int i = 0; i < chars.Length; i++)
                {
                    // As in the TX check, every character is tested on every pass.
                    if (chars.All(c => letters.Contains(c)))
                    {
                        newlblone.Text = "";
                        // A valid RX value re-enables the TX field and the second RX field,
                        // whatever its length or split result.
                        this.metroTextBox1.Enabled = true;
                        this.metroTextBox8.Enabled = true;
                    }
                    else
                    {
                        // An invalid character clears this RX field and sets its count to
                        // zero, leaving the TX field as it is.
                        newlblone.Text = "RX輸入錯誤字元";
                        // Only this field and RXTID are reset; the TX text and its count stay as
                        // they are.
                        metroTextBox7.Text = "";
                        RXTID.Text = "0";
                    }
                }
            }
            else
            {
                newlblone.Text = "";
            }
            // There is no separator-position check and no flag here. Text rejected above is
            // cleared to length zero and skips this block, so reaching it means every character
            // passed.
            if (this.metroTextBox7.Text.Length > 2)
            {
                string[] paths2 = {};
                string t2 = this.metroTextBox7.Text;
                try
                {
                    // Same split as for the TX field: "AB-CD-EF" gives three items, and RXTID
                    // shows 3.
                    paths2 = t2.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    var getMaxLength2 = paths2.Length;
                    string textT2tmp = "";
                    // RXTID is set before the item read, so a failing read leaves it at zero after
                    // the catch.
                    RXTID.Text = getMaxLength2.ToString();
                    // The RX limit is 48 characters against 144 for TX. At 48 or more the item
                    // read is skipped and only the over-limit message is shown, keeping both the
                    // text and the count.
                    if (t2.Length < 48)
                    {
                        // Same index pattern as the TX table, without the shift at higher lengths:
                        // lengths 5 to 7 read item 1, 8 to 10 read item 2, and so on, up to item
                        // 15 at length 47. Items are read without ToUpper.
                        switch (t2.Length)
                        {
                            case 5:
                                // Length 5: "AB-CD" has two items and passes, while "ABCD-" has
                                // one, so this read throws and the field is cleared.
                                textT2tmp = paths2[1];
                                break;
                            case 6:
                                textT2tmp = paths2[1];
                                break;
                            case 7:
                                textT2tmp = paths2[1];
                                break;
                            case 8:
                                textT2tmp = paths2[2];
                                break;
                            case 9:
                                textT2tmp = paths2[2];
                                break;
                            case 10:
                                textT2tmp = paths2[2];
                                break;
                            case 11:
                                textT2tmp = paths2[3];
                                break;
                            case 12:
                                textT2tmp = paths2[3];
                                break;
                            case 13:
                                textT2tmp = paths2[3];
                                break;
                            case 14:
                                textT2tmp = paths2[4];
                                break;
                            case 15:
                                textT2tmp = paths2[4];
                                break;
                            case 16:
                                textT2tmp = paths2[4];
                                break;
                            case 17:
                                textT2tmp = paths2[5];
                                break;
                            case 18:
                                textT2tmp = paths2[5];
                                break;
                            case 19:
                                textT2tmp = paths2[5];
                                break;
                            case 20:
                                textT2tmp = paths2[6];
                                break;
                            case 21:
                                textT2tmp = paths2[6];
                                break;
                            case 22:
                                textT2tmp = paths2[6];
                                break;
                            case 23:
                                // Length 23 needs eight items, for example eight two-character
                                // items joined by seven separators (16 + 7 = 23).
                                textT2tmp = paths2[7];
                                break;
                            case 24:
                                textT2tmp = paths2[7];
                                break;
                            case 25:
                                textT2tmp = paths2[7];
                                break;
                            case 26:
                                textT2tmp = paths2[8];
                                break;
                            case 27:
                                textT2tmp = paths2[8];
                                break;
                            case 28:
                                textT2tmp = paths2[8];
                                break;
                            case 29:
                                textT2tmp = paths2[9];
                                break;
                            case 30:
                                textT2tmp = paths2[9];
                                break;
                            case 31:
                                textT2tmp = paths2[9];
                                break;
                            case 32:
                                textT2tmp = paths2[10];
                                break;
                            case 33:
                                textT2tmp = paths2[10];
                                break;
                            case 34:
                                textT2tmp = paths2[10];
                                break;
                            case 35:
                                textT2tmp = paths2[11];
                                break;
                            case 36:
                                textT2tmp = paths2[11];
                                break;
                            case 37:
                                textT2tmp = paths2[11];
                                break;
                            case 38:
                                textT2tmp = paths2[12];
                                break;
                            case 39:
                                textT2tmp = paths2[12];
                                break;
                            case 40:
                                textT2tmp = paths2[12];
                                break;
                            case 41:
                                textT2tmp = paths2[13];
                                break;
                            case 42:
                                textT2tmp = paths2[13];
                                break;
                            case 43:
                                textT2tmp = paths2[13];
                                break;
                            case 44:
                                textT2tmp = paths2[14];
                                break;
                            case 45:
                                textT2tmp = paths2[14];
                                break;
                            case 46:
                                textT2tmp = paths2[14];
                                break;
                            case 47:
                                // 47 is the longest length that gets an item read. It needs 16
                                // items, which sixteen two-character items joined by fifteen
                                // separators exactly fill (32 + 15 = 47).
                                textT2tmp = paths2[15];
                                break;
                            case 48:
                                textT2tmp = paths2[15];
                                break;
                            case 49:
                                textT2tmp = paths2[15];
                                break;

                        }
                    }
                    else
                    {
                        // Over-limit input keeps its text and the count already written to RXTID.
                        newlblone.Text = "超過byte限制";
                    }
                }
                catch
                {
                    // No return is needed because nothing follows. The fields enabled in the
                    // character loop stay enabled even though this field is cleared.
                    newlblone.Text = "輸入字串格式錯誤";
                    metroTextBox7.Text = "";
                    RXTID.Text = "0";
                }
            }
            else
            {
                // One or two characters, or an empty field, only touch the shared status label;
                // RXTID is not changed on this path.
                lblT1status.Visible = true;
                lblT1status.Text = "";
            }
        }

        /// <summary>
        /// Checks the second RX field with the same rules and limit as the first, reporting through
        /// RXTID2. Valid characters enable the TX and first RX fields.
        /// </summary>
        private void metroTextBox8_Click(object sender, EventArgs e)
        {
            // Same copy behaviour as the first RX field: clearing the box inside the loop does not
            // shorten the array or the loop.
            var chars = this.metroTextBox8.Text.ToCharArray();
            if (chars.Length != 0)
            {
                for (int i = 0; i < chars.Length; i++)
                {
                    // Every character is tested on every pass.
                    if (chars.All(c => letters.Contains(c)))
                    {
                        // All three handlers write to newlblone, so clearing it here can also
                        // remove a message set by the TX or first RX handler.
                        newlblone.Text = "";
                        this.metroTextBox7.Enabled = true;
                        this.metroTextBox1.Enabled = true;
                    }
                    else
                    {
                        // An invalid character clears only this field and its own count.
                        newlblone.Text = "RX2輸入錯誤字元";
                        // Only this field and RXTID2 are reset; the other RX field and its RXTID
                        // count are left alone.
                        metroTextBox8.Text = "";
                        RXTID2.Text = "0";
                    }
                }
            }
            else
            {
                newlblone.Text = "";
            }

            // With more than two characters this block is reached only if every character passed,
            // since a failed check empties the box.
            if (this.metroTextBox8.Text.Length > 2)
            {
                string[] paths2 = {};
                string t2 = this.metroTextBox8.Text;
                try
                {
                    // "AB-CD-EF-GH" gives four items, so RXTID2 shows 4.
                    paths2 = t2.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    var getMaxLength2 = paths2.Length;
                    string textT2tmp = "";
                    // RXTID2 is this field's own count. A failing item read below sets it back to
                    // zero in the catch.
                    RXTID2.Text = getMaxLength2.ToString();
                    // Same 48-character limit as the first RX field; longer text gets only the
                    // over-limit message.
                    if (t2.Length < 48)
                    {
                        // Length 14 reads item 4. "AB-CD-EF-GH-IJ" is 14 characters with five
                        // items and passes, while "ABCDEFGHIJK-LM" has two items and is cleared.
                        switch (t2.Length)
                        {
                            case 5:
                                textT2tmp = paths2[1];
                                break;
                            case 6:
                                textT2tmp = paths2[1];
                                break;
                            case 7:
                                textT2tmp = paths2[1];
                                break;
                            case 8:
                                textT2tmp = paths2[2];
                                break;
                            case 9:
                                textT2tmp = paths2[2];
                                break;
                            case 10:
                                textT2tmp = paths2[2];
                                break;
                            case 11:
                                textT2tmp = paths2[3];
                                break;
                            case 12:
                                textT2tmp = paths2[3];
                                break;
                            case 13:
                                textT2tmp = paths2[3];
                                break;
                            case 14:
                                textT2tmp = paths2[4];
                                break;
                            case 15:
                                textT2tmp = paths2[4];
                                break;
                            case 16:
                                textT2tmp = paths2[4];
                                break;
                            case 17:
                                // Seventeen characters made of six two-character items and five
                                // separators (12 + 5) contain item 5, so the read succeeds.
                                textT2tmp = paths2[5];
                                break;
                            case 18:
                                textT2tmp = paths2[5];
                                break;
                            case 19:
                                textT2tmp = paths2[5];
                                break;
                            case 20:
                                textT2tmp = paths2[6];
                                break;
                            case 21:
                                textT2tmp = paths2[6];
                                break;
                            case 22:
                                textT2tmp = paths2[6];
                                break;
                            case 23:
                                textT2tmp = paths2[7];
                                break;
                            case 24:
                                textT2tmp = paths2[7];
                                break;
                            case 25:
                                textT2tmp = paths2[7];
                                break;
                            case 26:
                                textT2tmp = paths2[8];
                                break;
                            case 27:
                                textT2tmp = paths2[8];
                                break;
                            case 28:
                                textT2tmp = paths2[8];
                                break;
                            case 29:
                                textT2tmp = paths2[9];
                                break;
                            case 30:
                                textT2tmp = paths2[9];
                                break;
                            case 31:
                                textT2tmp = paths2[9];
                                break;
                            case 32:
                                textT2tmp = paths2[10];
                                break;
                            case 33:
                                textT2tmp = paths2[10];
                                break;
                            case 34:
                                textT2tmp = paths2[10];
                                break;
                            case 35:
                                textT2tmp = paths2[11];
                                break;
                            case 36:
                                textT2tmp = paths2[11];
                                break;
                            case 37:
                                textT2tmp = paths2[11];
                                break;
                            case 38:
                                textT2tmp = paths2[12];
                                break;
                            case 39:
                                textT2tmp = paths2[12];
                                break;
                            case 40:
                                textT2tmp = paths2[12];
                                break;
                            case 41:
                                textT2tmp = paths2[13];
                                break;
                            case 42:
                                textT2tmp = paths2[13];
                                break;
                            case 43:
                                textT2tmp = paths2[13];
                                break;
                            case 44:
                                textT2tmp = paths2[14];
                                break;
                            case 45:
                                textT2tmp = paths2[14];
                                break;
                            case 46:
                                textT2tmp = paths2[14];
                                break;
                            case 47:
                                textT2tmp = paths2[15];
                                break;
                            case 48:
                                textT2tmp = paths2[15];
                                break;
                            case 49:
                                textT2tmp = paths2[15];
                                break;

                        }
                    }
                    else
                    {
                        // As in the first RX handler, over-limit text and its count are kept.
                        newlblone.Text = "超過byte限制";
                    }

                }
                catch
                {
                    // A missing item clears only this field and RXTID2.
                    newlblone.Text = "輸入字串格式錯誤";
                    metroTextBox8.Text = "";
                    RXTID2.Text = "0";
                }
            }
            else
            {
                // Short or empty text only shows the shared status label with empty text; RXTID2
                // keeps its value.
                lblT1status.Visible = true;
                lblT1status.Text = "";
            }
        }

        /// <summary>
        /// The body is empty, so running this handler checks nothing and changes no state.
        /// </summary>
        private void metroTextBox5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing this selection has no effect through this handler.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty as well; a new selection here changes nothing.
        /// </summary>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty; this handler leaves every field and label untouched.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
