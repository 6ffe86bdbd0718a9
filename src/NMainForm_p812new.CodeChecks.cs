/*
 * Checks three dash-separated text entries when their boxes are clicked: metroTextBox1 feeds the
 * TX count in TXTID, and metroTextBox7 and metroTextBox8 feed RXTID and RXTID2. Each handler first
 * tests every character against the form's letters collection. On rejection it empties its box,
 * zeroes its count label and posts a message to newlblone. Accepted text longer than two
 * characters is split on '-' with empty entries dropped, the token count goes to the matching
 * label, and one token is picked by an index worked out from the text length; an index past the
 * end is caught as a format error. A successful check in any box enables the other two boxes, and
 * every handler overwrites the shared status labels newlblone and lblT1status.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.DirectoryServices;
using Microsoft.Win32;
using MetroFramework;
using MetroFramework.Forms;
using Newtonsoft.Json.Linq;

namespace TALBETO
{
    public partial class NMainForm_p812new : MetroForm
    {
        /// <summary>
        /// Runs the TX checks in a fixed order: a dash-position check for lengths divisible by
        /// three, then a character scan against letters, then, for text longer than two characters,
        /// the token count into TXTID and the length-based token pick. A rejection in the dash
        /// check returns at once. A rejection in the character scan empties metroTextBox1, so the
        /// later length test sees zero and control goes to the short-input branch and the final
        /// TXTID reset.
        /// </summary>
        private void metroTextBox1_Click(object sender, EventArgs e)
        {
            // Starts as an empty array so it has a value even when the split below is skipped for
            // text of two characters or fewer.
            string[] TXOUT = new string[0];
            // Holds the text as it was before any check ran; the split in the first block works on
            // this value rather than re-reading the box.
            string t1 = this.metroTextBox1.Text;
            // Holds "1" after a rejection and "0" after the characters pass, as a string
            // flag rather than a bool.
            string errorMsgTrue = "";//錯誤訊息

            // The dash check and the first split apply only past two characters; shorter text goes
            // straight to the character scan.
            if (this.metroTextBox1.Text.Length > 2)
            {

                // Only lengths that are multiples of three reach the dash check, which expects
                // two-character groups each followed by '-'; for example "AB-CD-" (length 6)
                // passes because its sixth character is '-'.
                if (this.metroTextBox1.Text.Length % 3 == 0)
                {
                    string textstr = "";
                    // Each case reads only the final character, so a dash missing earlier in the
                    // text, as in "ABCDE-", is not caught here. Multiples of three above 42 fall
                    // to default and get no dash check at all.
                    switch (this.metroTextBox1.Text.Length)
                    {
                        // Length 3: "AB-" passes, while "ABC" is rejected because its last
                        // character is 'C'.
                        case 3:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                // Rejection resets the TX count label, shows the TX
                                // wrong-character message and empties the box before leaving the
                                // handler, so neither scan nor either split runs for this input.
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;
                            }
                            break;
                        case 6:
                            // Length 6: "AB-CDE" is rejected because its sixth character is 'E',
                            // and the handler returns without counting tokens.
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 9:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 12:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 15:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 18:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 21:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 24:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 27:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 30:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 33:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 36:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 39:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        case 42:
                            textstr = this.metroTextBox1.Text.Substring(this.metroTextBox1.Text.Length - 1, 1);
                            if (textstr != "-")
                            {
                                TXTID.Text = "0";
                                newlblone.Text = "TX輸入錯誤字元";
                                this.metroTextBox1.Text = "";
                                errorMsgTrue = "1";
                                return;

                            }
                            break;
                        default:
                            break;
                    }
                }
                if (errorMsgTrue != "1")
                {
                    try
                    {
                        // Splitting on '-' with RemoveEmptyEntries drops the empty pieces that
                        // doubled or trailing dashes produce, so "AB--CD-" yields two tokens, "AB"
                        // and "CD".
                        TXOUT = t1.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    catch
                    {
                        // A failure here is handled like a bad character: the input is thrown
                        // away, the TX count goes back to "0" and nothing further in the handler
                        // runs.
                        this.metroTextBox1.Text = "";
                        TXTID.Text = "0";
                        newlblone.Text = "TX輸入錯誤字元";
                        return;
                    }
                }
            }

            // The array is taken once, from the text as it stands after the dash check. Clearing
            // the box inside the loop below does not change it, and the second scan further down
            // reuses this same array.
            char[] character = this.metroTextBox1.Text.ToCharArray();
            // Empty text skips the scan entirely; the TXTID reset at the end of the handler covers
            // that case.
            if (character.Length > 0)
            {
                // Runs once per character. On rejection every pass clears the box and zeroes TXTID
                // again, which leaves the same end state as a single pass would.
                for (int i = 0; i < character.Length; i++)
                {

                    // Every character is tested against letters, and the same test repeats on
                    // every pass of the loop.
                    if (character.All(c => letters.Contains(c)))
                    {


                        // Accepting the TX text unlocks both RX boxes, metroTextBox7 and
                        // metroTextBox8.
                        this.metroTextBox7.Enabled = true;

                        this.metroTextBox8.Enabled = true;

                    }
                    else
                    {
                        // On rejection the box is emptied. This makes the length test below fail,
                        // so control goes to the short-input branch and then to the final TXTID
                        // reset.
                        newlblone.Text = "TX輸入錯誤字元";
                        this.metroTextBox1.Text = "";
                        TXTID.Text = "0";
                    }
                }
            }

            // Re-reads the box length, so this block is reached only when the scan above left the
            // text in place and it is longer than two characters.
            if (this.metroTextBox1.Text.Length > 2)
            {
                // Kept apart from TXOUT; both the token count and the token pick come from this
                // second split.
                string[] TXOUT1 = new string[0];
                // Read after the scans, so it holds the text that passed them; the split and the
                // length switch both work from this value.
                string t2 = this.metroTextBox1.Text;
                for (int i = 0; i < character.Length; i++)
                {

                    // Re-tests the array captured before the first scan. A rejection there emptied
                    // the box and skipped this block, so the text here is the same text that scan
                    // accepted.
                    if (character.All(c => letters.Contains(c)))
                    {
                        // Clears any earlier message from newlblone, including one left by another
                        // box's handler, since all three handlers share that label.
                        newlblone.Text = "";

                        this.metroTextBox7.Enabled = true;

                        this.metroTextBox8.Enabled = true;

                        // The flag is still "" at this point, so this assignment is what opens the
                        // gate to the split and count below.
                        errorMsgTrue = "0";

                    }
                    else
                    {
                        // Rejection here empties the box and sets the flag to "1", which keeps the
                        // split and count below from running.
                        newlblone.Text = "TX輸入錯誤字元";
                        this.metroTextBox1.Text = "";
                        TXTID.Text = "0";
                        errorMsgTrue = "1";

                    }
                }

                // The split, the count and the token pick run only after a pass has recorded "0".
                if (errorMsgTrue == "0")
                {
                    try
                    {
                        // Same split rules as above: empty pieces are dropped, so the count below
                        // is the number of non-empty tokens, not the number of dashes plus one.
                        TXOUT1 = t2.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        // Counts the non-empty tokens for the TXTID display; "AB-CD-EF-" gives 3.
                        int NumLenth1 = TXOUT1.Length;
                        // Stays as the empty string when the length matches no case in the switch.
                        string TXPATTID = "";
                        // TXTID shows the token count even for input that later hits the
                        // over-limit branch or fails the token pick. In the failure case the catch
                        // resets it to "0".
                        this.TXTID.Text = NumLenth1.ToString();
                        // Only text under 144 characters gets a token pick. At 144 or more,
                        // newlblone shows the byte-limit message, while the count in TXTID and the
                        // enabling of the RX boxes still happen.
                        if (t2.Length < 144)
                        {
                            // Each case picks the token index from the length alone, assuming
                            // two-character tokens joined by single dashes. For the lengths up to
                            // 140 the index is (length − 2) / 3 in integer division, so it rises
                            // by one every three characters starting at length 5.
                            switch (t2.Length)
                            {
                                // Length 5 picks index 1: "AB-CD" gives "CD", the last token.
                                // "A-B-C" also has length 5 and gives "B", because the index
                                // ignores where the dashes actually are.
                                case 5: TXPATTID = TXOUT1[1].ToUpper();
                                    break;
                                // Every TX pick is upper-cased with ToUpper, so "ab-cd-" stores
                                // "CD"; the RX handlers below keep the token's original case.
                                case 6: TXPATTID = TXOUT1[1].ToUpper();
                                    break;
                                case 7: TXPATTID = TXOUT1[1].ToUpper();
                                    break;
                                // Length 8: (8 − 2) / 3 = 2, so "AB-CD-EF" gives "EF", and
                                // "AB-CD-E-" (also length 8) gives "E". If the scan accepts
                                // "ABCDEFGH", which has no dash, it splits into one token, so
                                // index 2 throws and the catch treats it as a format error.
                                case 8: TXPATTID = TXOUT1[2].ToUpper();
                                    break;
                                case 9: TXPATTID = TXOUT1[2].ToUpper();
                                    break;
                                case 10: TXPATTID = TXOUT1[2].ToUpper();
                                    break;
                                // Length 11: (11 − 2) / 3 = 3. "AB-CD-EF-GH" has four tokens and
                                // index 3 is "GH"; with a trailing dash, "AB-CD-EF-GH-" is length
                                // 12 and picks the same token.
                                case 11: TXPATTID = TXOUT1[3].ToUpper();
                                    break;
                                case 12: TXPATTID = TXOUT1[3].ToUpper();
                                    break;
                                // Length 13 still reads index 3, so for "AB-CD-EF-GH-I" the pick
                                // is "GH" and the trailing "I" is not the token chosen.
                                case 13: TXPATTID = TXOUT1[3].ToUpper();
                                    break;
                                case 14: TXPATTID = TXOUT1[4].ToUpper();
                                    break;
                                case 15: TXPATTID = TXOUT1[4].ToUpper();
                                    break;
                                case 16: TXPATTID = TXOUT1[4].ToUpper();
                                    break;
                                case 17: TXPATTID = TXOUT1[5].ToUpper();
                                    break;
                                case 18: TXPATTID = TXOUT1[5].ToUpper();
                                    break;
                                case 19: TXPATTID = TXOUT1[5].ToUpper();
                                    break;
                                case 20: TXPATTID = TXOUT1[6].ToUpper();
                                    break;
                                case 21: TXPATTID = TXOUT1[6].ToUpper();
                                    break;
                                case 22: TXPATTID = TXOUT1[6].ToUpper();
                                    break;
                                case 23: TXPATTID = TXOUT1[7].ToUpper();
                                    break;
                                case 24: TXPATTID = TXOUT1[7].ToUpper();
                                    break;
                                case 25: TXPATTID = TXOUT1[7].ToUpper();
                                    break;
                                case 26: TXPATTID = TXOUT1[8].ToUpper();
                                    break;
                                case 27: TXPATTID = TXOUT1[8].ToUpper();
                                    break;
                                case 28: TXPATTID = TXOUT1[8].ToUpper();
                                    break;
                                case 29: TXPATTID = TXOUT1[9].ToUpper();
                                    break;
                                case 30: TXPATTID = TXOUT1[9].ToUpper();
                                    break;
                                case 31: TXPATTID = TXOUT1[9].ToUpper();
                                    break;
                                case 32: TXPATTID = TXOUT1[10].ToUpper();
                                    break;
                                case 33: TXPATTID = TXOUT1[10].ToUpper();
                                    break;
                                case 34: TXPATTID = TXOUT1[10].ToUpper();
                                    break;
                                case 35: TXPATTID = TXOUT1[11].ToUpper();
                                    break;
                                case 36: TXPATTID = TXOUT1[11].ToUpper();
                                    break;
                                case 37: TXPATTID = TXOUT1[11].ToUpper();
                                    break;
                                case 38: TXPATTID = TXOUT1[12].ToUpper();
                                    break;
                                case 39: TXPATTID = TXOUT1[12].ToUpper();
                                    break;
                                case 40: TXPATTID = TXOUT1[12].ToUpper();
                                    break;
                                case 41: TXPATTID = TXOUT1[13].ToUpper();
                                    break;
                                case 42: TXPATTID = TXOUT1[13].ToUpper();
                                    break;
                                case 43: TXPATTID = TXOUT1[13].ToUpper();
                                    break;
                                case 44: TXPATTID = TXOUT1[14].ToUpper();
                                    break;
                                case 45: TXPATTID = TXOUT1[14].ToUpper();
                                    break;
                                case 46: TXPATTID = TXOUT1[14].ToUpper();
                                    break;
                                case 47: TXPATTID = TXOUT1[15].ToUpper();
                                    break;
                                case 48: TXPATTID = TXOUT1[15].ToUpper();
                                    break;
                                case 49: TXPATTID = TXOUT1[15].ToUpper();
                                    break;
                                case 50: TXPATTID = TXOUT1[16].ToUpper();
                                    break;
                                case 51: TXPATTID = TXOUT1[16].ToUpper();
                                    break;
                                case 52: TXPATTID = TXOUT1[16].ToUpper();
                                    break;
                                case 53: TXPATTID = TXOUT1[17].ToUpper();
                                    break;
                                case 54: TXPATTID = TXOUT1[17].ToUpper();
                                    break;
                                case 55: TXPATTID = TXOUT1[17].ToUpper();
                                    break;
                                case 56: TXPATTID = TXOUT1[18].ToUpper();
                                    break;
                                case 57: TXPATTID = TXOUT1[18].ToUpper();
                                    break;
                                case 58: TXPATTID = TXOUT1[18].ToUpper();
                                    break;
                                case 59: TXPATTID = TXOUT1[19].ToUpper();
                                    break;
                                case 60: TXPATTID = TXOUT1[19].ToUpper();
                                    break;
                                case 61: TXPATTID = TXOUT1[19].ToUpper();
                                    break;
                                case 62: TXPATTID = TXOUT1[20].ToUpper();
                                    break;
                                case 63: TXPATTID = TXOUT1[20].ToUpper();
                                    break;
                                case 64: TXPATTID = TXOUT1[20].ToUpper();
                                    break;
                                case 65: TXPATTID = TXOUT1[21].ToUpper();
                                    break;
                                case 66: TXPATTID = TXOUT1[21].ToUpper();
                                    break;
                                case 67: TXPATTID = TXOUT1[21].ToUpper();
                                    break;
                                case 68: TXPATTID = TXOUT1[22].ToUpper();
                                    break;
                                case 69: TXPATTID = TXOUT1[22].ToUpper();
                                    break;
                                case 70: TXPATTID = TXOUT1[22].ToUpper();
                                    break;
                                case 71: TXPATTID = TXOUT1[23].ToUpper();
                                    break;
                                case 72: TXPATTID = TXOUT1[23].ToUpper();
                                    break;
                                case 73: TXPATTID = TXOUT1[23].ToUpper();
                                    break;
                                case 74: TXPATTID = TXOUT1[24].ToUpper();
                                    break;
                                case 75: TXPATTID = TXOUT1[24].ToUpper();
                                    break;
                                case 76: TXPATTID = TXOUT1[24].ToUpper();
                                    break;
                                case 77: TXPATTID = TXOUT1[25].ToUpper();
                                    break;
                                case 78: TXPATTID = TXOUT1[25].ToUpper();
                                    break;
                                case 79: TXPATTID = TXOUT1[25].ToUpper();
                                    break;
                                case 80: TXPATTID = TXOUT1[26].ToUpper();
                                    break;
                                case 81: TXPATTID = TXOUT1[26].ToUpper();
                                    break;
                                case 82: TXPATTID = TXOUT1[26].ToUpper();
                                    break;
                                case 83: TXPATTID = TXOUT1[27].ToUpper();
                                    break;
                                case 84: TXPATTID = TXOUT1[27].ToUpper();
                                    break;
                                case 85: TXPATTID = TXOUT1[27].ToUpper();
                                    break;
                                case 86: TXPATTID = TXOUT1[28].ToUpper();
                                    break;
                                case 87: TXPATTID = TXOUT1[28].ToUpper();
                                    break;
                                case 88: TXPATTID = TXOUT1[28].ToUpper();
                                    break;
                                case 89: TXPATTID = TXOUT1[29].ToUpper();
                                    break;
                                case 90: TXPATTID = TXOUT1[29].ToUpper();
                                    break;
                                case 91: TXPATTID = TXOUT1[29].ToUpper();
                                    break;
                                case 92: TXPATTID = TXOUT1[30].ToUpper();
                                    break;
                                case 93: TXPATTID = TXOUT1[30].ToUpper();
                                    break;
                                case 94: TXPATTID = TXOUT1[30].ToUpper();
                                    break;
                                case 95: TXPATTID = TXOUT1[31].ToUpper();
                                    break;
                                case 96: TXPATTID = TXOUT1[31].ToUpper();
                                    break;
                                case 97: TXPATTID = TXOUT1[31].ToUpper();
                                    break;
                                case 98: TXPATTID = TXOUT1[32].ToUpper();
                                    break;
                                case 99: TXPATTID = TXOUT1[32].ToUpper();
                                    break;
                                case 100: TXPATTID = TXOUT1[32].ToUpper();
                                    break;
                                case 101: TXPATTID = TXOUT1[33].ToUpper();
                                    break;
                                case 102: TXPATTID = TXOUT1[33].ToUpper();
                                    break;
                                case 103: TXPATTID = TXOUT1[33].ToUpper();
                                    break;
                                case 104: TXPATTID = TXOUT1[34].ToUpper();
                                    break;
                                case 105: TXPATTID = TXOUT1[34].ToUpper();
                                    break;
                                case 106: TXPATTID = TXOUT1[34].ToUpper();
                                    break;
                                case 107: TXPATTID = TXOUT1[35].ToUpper();
                                    break;
                                case 108: TXPATTID = TXOUT1[35].ToUpper();
                                    break;
                                case 109: TXPATTID = TXOUT1[35].ToUpper();
                                    break;
                                case 110: TXPATTID = TXOUT1[36].ToUpper();
                                    break;
                                case 111: TXPATTID = TXOUT1[36].ToUpper();
                                    break;
                                case 112: TXPATTID = TXOUT1[36].ToUpper();
                                    break;
                                // The same (length − 2) / 3 rule continues here: length 114 gives
                                // 112 / 3 = 37.
                                case 114: TXPATTID = TXOUT1[37].ToUpper();
                                    break;
                                case 115: TXPATTID = TXOUT1[37].ToUpper();
                                    break;
                                case 116: TXPATTID = TXOUT1[37].ToUpper();
                                    break;
                                case 117: TXPATTID = TXOUT1[38].ToUpper();
                                    break;
                                case 118: TXPATTID = TXOUT1[38].ToUpper();
                                    break;
                                case 119: TXPATTID = TXOUT1[38].ToUpper();
                                    break;
                                case 120: TXPATTID = TXOUT1[39].ToUpper();
                                    break;
                                case 121: TXPATTID = TXOUT1[39].ToUpper();
                                    break;
                                case 122: TXPATTID = TXOUT1[39].ToUpper();
                                    break;
                                case 123: TXPATTID = TXOUT1[40].ToUpper();
                                    break;
                                case 124: TXPATTID = TXOUT1[40].ToUpper();
                                    break;
                                case 125: TXPATTID = TXOUT1[40].ToUpper();
                                    break;
                                case 126: TXPATTID = TXOUT1[41].ToUpper();
                                    break;
                                case 127: TXPATTID = TXOUT1[41].ToUpper();
                                    break;
                                case 128: TXPATTID = TXOUT1[41].ToUpper();
                                    break;
                                case 129: TXPATTID = TXOUT1[42].ToUpper();
                                    break;
                                case 130: TXPATTID = TXOUT1[42].ToUpper();
                                    break;
                                case 131: TXPATTID = TXOUT1[42].ToUpper();
                                    break;
                                case 132: TXPATTID = TXOUT1[43].ToUpper();
                                    break;
                                case 133: TXPATTID = TXOUT1[43].ToUpper();
                                    break;
                                case 134: TXPATTID = TXOUT1[43].ToUpper();
                                    break;
                                case 135: TXPATTID = TXOUT1[44].ToUpper();
                                    break;
                                case 136: TXPATTID = TXOUT1[44].ToUpper();
                                    break;
                                case 137: TXPATTID = TXOUT1[44].ToUpper();
                                    break;
                                case 138: TXPATTID = TXOUT1[45].ToUpper();
                                    break;
                                case 139: TXPATTID = TXOUT1[45].ToUpper();
                                    break;
                                case 140: TXPATTID = TXOUT1[45].ToUpper();
                                    break;
                                case 141: TXPATTID = TXOUT1[46].ToUpper();
                                    break;
                                case 142: TXPATTID = TXOUT1[46].ToUpper();
                                    break;
                                case 143: TXPATTID = TXOUT1[46].ToUpper();
                                    break;
                                case 144: TXPATTID = TXOUT1[46].ToUpper();
                                    break;

                                // Lengths 3 and 4 match no case and leave TXPATTID empty without
                                // reading the token array, so a short entry such as "AB-" cannot
                                // throw here.
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // Text at or over the limit is still counted and its RX boxes still
                            // enabled; this message is the only thing that marks it.
                            newlblone.Text = "超過byte限制";
                        }
                        // Both RX boxes are enabled whether or not the length was under the limit,
                        // because these lines sit after the if/else.
                        this.metroTextBox7.Enabled = true;

                        this.metroTextBox8.Enabled = true;
                    }
                    catch
                    {
                        // An index past the end of the token array lands here. For example,
                        // "ABCDE" with no dash (if the scan accepts it) splits into one token,
                        // while length 5 asks for index 1. The input is discarded, the count is
                        // reset and the handler returns before the final checks.
                        newlblone.Text = "輸入字串格式錯誤";
                        this.metroTextBox1.Text = "";
                        TXTID.Text = "0";
                        return;
                    }
                }

            }
            else
            {
                // Reached for text of one or two characters and for a box a rejection has just
                // emptied. It shows lblT1status with no text and leaves TXTID alone, so after one
                // or two accepted characters it still holds the value from an earlier click.
                lblT1status.Visible = true;
                lblT1status.Text = "";
               
            }

            
            // Catches a box that was empty from the start as well as any path that emptied it, so
            // TXTID reads "0" whenever the box ends this handler empty.
            if (metroTextBox1.Text == "")
            {
                TXTID.Text = "0";
            }
        }
        /// <summary>
        /// Checks metroTextBox7 the same way as the TX box, but with no dash-position check, no
        /// upper-casing and a 48-character limit. Results go to RXTID, and an accepted entry
        /// enables the TX box and metroTextBox8.
        /// </summary>
        private void metroTextBox7_Click(object sender, EventArgs e)
        {
            // Captured once, so emptying the box inside the loop does not change the characters
            // being scanned on later passes.
            char[] character = this.metroTextBox7.Text.ToCharArray();
            if (character.Length > 0)
            {
                // One pass per character; on rejection each pass repeats the same clearing, so the
                // end state matches a single rejection.
                for (int i = 0; i < character.Length; i++)
                {

                    // Every character is compared against letters.
                    if (character.All(c => letters.Contains(c)))
                    {
                        newlblone.Text = "";
                        // Unlike the TX handler, acceptance here enables metroTextBox1 as well as
                        // the second RX box.
                        this.metroTextBox1.Enabled = true;
                        this.metroTextBox8.Enabled = true;

                    }
                    else
                    {
                        // Rejection empties the box and zeroes RXTID; the length test below then
                        // sees zero and only the short-input branch runs.
                        newlblone.Text = "RX輸入錯誤字元";
                        this.metroTextBox7.Text = "";
                        RXTID.Text = "0";

                    }
                }
            }
            else
            {
                // An empty box only clears newlblone. RXTID is not reset on this path, so it keeps
                // whatever count it last held.
                newlblone.Text = "";
            }

            // Reached with accepted text longer than two characters; shorter or just-emptied text
            // goes to the lblT1status branch.
            if (this.metroTextBox7.Text.Length > 2)
            {
                // Starts empty so the array has a value before the split assigns it.
                string[] RXOUT = new string[0];
                string t2 = this.metroTextBox7.Text;

                try
                {
                    // Empty pieces are dropped, so "AB--CD" counts as two tokens in RXTID.
                    RXOUT = t2.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    int RXNUMCOUNT = RXOUT.Length;
                    // Stays as the empty string for lengths 3 and 4, which have no case below.
                    string RXPATTID = "";
                    // The count is written before the length check, so it stays even when the
                    // byte-limit message is shown.
                    RXTID.Text = RXNUMCOUNT.ToString();
                    // The RX limit is 48 characters, a third of the TX limit. At 48 or more,
                    // newlblone shows the byte-limit message and no token is picked, but RXTID
                    // keeps the count.
                    if (t2.Length < 48)
                    {
                        // Uses the same length-to-index rule as TX, index = (length − 2) / 3 from
                        // length 5; for example, length 20 gives 18 / 3 = 6. The token keeps its
                        // original case.
                        switch (t2.Length)
                        {
                            // Length 5: "ab-cd" picks "cd" unchanged. "abcde" has one token, so
                            // index 1 throws and the catch below handles it.
                            case 5: RXPATTID = RXOUT[1];
                                break;
                            case 6: RXPATTID = RXOUT[1];
                                break;
                            case 7: RXPATTID = RXOUT[1];
                                break;
                            case 8: RXPATTID = RXOUT[2];
                                break;
                            case 9: RXPATTID = RXOUT[2];
                                break;
                            case 10: RXPATTID = RXOUT[2];
                                break;
                            case 11: RXPATTID = RXOUT[3];
                                break;
                            case 12: RXPATTID = RXOUT[3];
                                break;
                            case 13: RXPATTID = RXOUT[3];
                                break;
                            case 14: RXPATTID = RXOUT[4];
                                break;
                            case 15: RXPATTID = RXOUT[4];
                                break;
                            case 16: RXPATTID = RXOUT[4];
                                break;
                            case 17: RXPATTID = RXOUT[5];
                                break;
                            case 18: RXPATTID = RXOUT[5];
                                break;
                            case 19: RXPATTID = RXOUT[5];
                                break;
                            case 20: RXPATTID = RXOUT[6];
                                break;
                            case 21: RXPATTID = RXOUT[6];
                                break;
                            case 22: RXPATTID = RXOUT[6];
                                break;
                            case 23: RXPATTID = RXOUT[7];
                                break;
                            case 24: RXPATTID = RXOUT[7];
                                break;
                            case 25: RXPATTID = RXOUT[7];
                                break;
                            case 26: RXPATTID = RXOUT[8];
                                break;
                            case 27: RXPATTID = RXOUT[8];
                                break;
                            case 28: RXPATTID = RXOUT[8];
                                break;
                            case 29: RXPATTID = RXOUT[9];
                                break;
                            case 30: RXPATTID = RXOUT[9];
                                break;
                            case 31: RXPATTID = RXOUT[9];
                                break;
                            case 32: RXPATTID = RXOUT[10];
                                break;
                            case 33: RXPATTID = RXOUT[10];
                                break;
                            case 34: RXPATTID = RXOUT[10];
                                break;
                            case 35: RXPATTID = RXOUT[11];
                                break;
                            case 36: RXPATTID = RXOUT[11];
                                break;
                            case 37: RXPATTID = RXOUT[11];
                                break;
                            case 38: RXPATTID = RXOUT[12];
                                break;
                            case 39: RXPATTID = RXOUT[12];
                                break;
                            case 40: RXPATTID = RXOUT[12];
                                break;
                            case 41: RXPATTID = RXOUT[13];
                                break;
                            case 42: RXPATTID = RXOUT[13];
                                break;
                            case 43: RXPATTID = RXOUT[13];
                                break;
                            case 44: RXPATTID = RXOUT[14];
                                break;
                            case 45: RXPATTID = RXOUT[14];
                                break;
                            case 46: RXPATTID = RXOUT[14];
                                break;
                            // Length 47: (47 − 2) / 3 = 15, the highest index that text under the
                            // limit can ask for, which needs at least 16 tokens.
                            case 47: RXPATTID = RXOUT[15];
                                break;
                            case 48: RXPATTID = RXOUT[15];
                                break;
                            case 49: RXPATTID = RXOUT[15];
                                break;

                            // Lengths 3 and 4 land here and pick nothing, so a short entry such as
                            // "AB-" never reaches the token array.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        newlblone.Text = "超過byte限制";
                    }
                }
                catch
                {
                    // An out-of-range token index lands here, and the box is emptied and RXTID
                    // zeroed. The catch has no return, but nothing else in the method follows it.
                    newlblone.Text = "輸入字串格式錯誤";
                    this.metroTextBox7.Text = "";
                    RXTID.Text = "0";
                }
            }
            else
            {
                // Short or just-emptied RX text shows lblT1status with no text. RXTID keeps its
                // earlier value unless the rejection path above zeroed it.
                lblT1status.Visible = true;
                lblT1status.Text = "";
              
            }
        }

        /// <summary>
        /// Runs the same checks as the metroTextBox7 handler, but writes the count to RXTID2 and
        /// uses the RX2 wrong-character message; acceptance enables metroTextBox7 and
        /// metroTextBox1.
        /// </summary>
        private void metroTextBox8_Click(object sender, EventArgs e)
        {
            // The text is captured once; as in the other handlers, clearing the box during the
            // scan leaves this array unchanged.
            char[] character = this.metroTextBox8.Text.ToCharArray();
            if (character.Length > 0)
            {
                for (int i = 0; i < character.Length; i++)
                {

                    // Every character is compared against letters.
                    if (character.All(c => letters.Contains(c)))
                    {
                        // Clears a message possibly left by the TX or first RX handler, since
                        // newlblone is shared by all three.
                        newlblone.Text = "";

                        // Acceptance in the second RX box unlocks the first RX box and the TX box.
                        this.metroTextBox7.Enabled = true;
                        this.metroTextBox1.Enabled = true;
                    }
                    else
                    {
                        // Messages here name RX2, so the shared newlblone shows which box rejected
                        // the input.
                        newlblone.Text = "RX2輸入錯誤字元";
                        this.metroTextBox8.Text = "";
                        RXTID2.Text = "0";
                    }
                }
            }
            else
            {
                // An empty box only clears the message; RXTID2 keeps its previous count on this
                // path.
                newlblone.Text = "";
            }

            if (this.metroTextBox8.Text.Length > 2)
            {
                string[] RX2OUT = new string[0];
                // Read after the scan, so it is the text that passed it; both the split and the
                // length switch use this value.
                string t2 = this.metroTextBox8.Text;

                try
                {
                    // Splits on '-' with empty entries removed; "AB-CD-EF" gives three tokens, so
                    // RXTID2 shows "3".
                    RX2OUT = t2.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    int RX2NUMCOUNT = RX2OUT.Length;
                    string RXPATTID = "";
                    RXTID2.Text = RX2NUMCOUNT.ToString();
                    // Uses the same 48-character limit as metroTextBox7; longer text keeps its
                    // count in RXTID2 but gets only the byte-limit message.
                    if (t2.Length < 48)
                    {
                        // Index from length as in the other handlers: length 14 gives (14 − 2) / 3
                        // = 4, so "AB-CD-EF-GH-IJ" picks "IJ".
                        switch (t2.Length)
                        {
                            case 5: RXPATTID = RX2OUT[1];
                                break;
                            case 6: RXPATTID = RX2OUT[1];
                                break;
                            case 7: RXPATTID = RX2OUT[1];
                                break;
                            case 8: RXPATTID = RX2OUT[2];
                                break;
                            case 9: RXPATTID = RX2OUT[2];
                                break;
                            case 10: RXPATTID = RX2OUT[2];
                                break;
                            case 11: RXPATTID = RX2OUT[3];
                                break;
                            case 12: RXPATTID = RX2OUT[3];
                                break;
                            case 13: RXPATTID = RX2OUT[3];
                                break;
                            case 14: RXPATTID = RX2OUT[4];
                                break;
                            case 15: RXPATTID = RX2OUT[4];
                                break;
                            case 16: RXPATTID = RX2OUT[4];
                                break;
                            case 17: RXPATTID = RX2OUT[5];
                                break;
                            case 18: RXPATTID = RX2OUT[5];
                                break;
                            case 19: RXPATTID = RX2OUT[5];
                                break;
                            case 20: RXPATTID = RX2OUT[6];
                                break;
                            case 21: RXPATTID = RX2OUT[6];
                                break;
                            case 22: RXPATTID = RX2OUT[6];
                                break;
                            case 23: RXPATTID = RX2OUT[7];
                                break;
                            case 24: RXPATTID = RX2OUT[7];
                                break;
                            case 25: RXPATTID = RX2OUT[7];
                                break;
                            case 26: RXPATTID = RX2OUT[8];
                                break;
                            case 27: RXPATTID = RX2OUT[8];
                                break;
                            case 28: RXPATTID = RX2OUT[8];
                                break;
                            case 29: RXPATTID = RX2OUT[9];
                                break;
                            case 30: RXPATTID = RX2OUT[9];
                                break;
                            case 31: RXPATTID = RX2OUT[9];
                                break;
                            case 32: RXPATTID = RX2OUT[10];
                                break;
                            case 33: RXPATTID = RX2OUT[10];
                                break;
                            case 34: RXPATTID = RX2OUT[10];
                                break;
                            case 35: RXPATTID = RX2OUT[11];
                                break;
                            case 36: RXPATTID = RX2OUT[11];
                                break;
                            case 37: RXPATTID = RX2OUT[11];
                                break;
                            case 38: RXPATTID = RX2OUT[12];
                                break;
                            case 39: RXPATTID = RX2OUT[12];
                                break;
                            case 40: RXPATTID = RX2OUT[12];
                                break;
                            case 41: RXPATTID = RX2OUT[13];
                                break;
                            case 42: RXPATTID = RX2OUT[13];
                                break;
                            case 43: RXPATTID = RX2OUT[13];
                                break;
                            case 44: RXPATTID = RX2OUT[14];
                                break;
                            case 45: RXPATTID = RX2OUT[14];
                                break;
                            case 46: RXPATTID = RX2OUT[14];
                                break;
                            // Length 47 asks for index 15, the highest index reachable under the
                            // limit.
                            case 47: RXPATTID = RX2OUT[15];
                                break;
                            case 48: RXPATTID = RX2OUT[15];
                                break;
                            case 49: RXPATTID = RX2OUT[15];
                                break;

                            // Lengths 3 and 4 pick nothing and so cannot throw.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        newlblone.Text = "超過byte限制";
                    }
                }

                catch
                {
                    // A missing token index lands here; the box is emptied and RXTID2 zeroed,
                    // which ends the handler.
                    newlblone.Text = "輸入字串格式錯誤";
                    this.metroTextBox8.Text = "";
                    RXTID2.Text = "0";
                }
            }
            else
            {
                // Short or just-emptied text shows the shared lblT1status with no text.
                lblT1status.Visible = true;
                lblT1status.Text = "";
               
            }
        }

        /// <summary>
        /// The body is empty, so the event this method handles triggers no action in this form.
        /// </summary>
        private void metroTextBox5_Click(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// The body is empty; a selection change routed here has no effect.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// The body is empty; a selection change routed here has no effect.
        /// </summary>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// The body is empty; a selection change routed here has no effect.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }
     }

    }
