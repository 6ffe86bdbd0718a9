/*
 * Two Click handlers check the text in the TX box (metroTextBox1) and the RX box (metroTextBox7)
 * against a layout of two characters then a hyphen, repeated, and show the result in the shared
 * newlblone label. Each handler first tests only the final character, with a rule chosen by the
 * text length. It then passes the whole text, with the shared letters array, to
 * PanelTables.FollowsLayout, and keeps the outcome in a string flag. When the text passes, it is
 * split on hyphens, the group count goes to TXTID or RXTID, a switch on the length picks one
 * group, and metroTextBox7 and metroTextBox8 are enabled. When it fails, only the caret moves;
 * neither handler calls the other.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TALBETO
{
    public partial class NMainForm_2019 : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Runs each time metroTextBox1 is clicked, not as the user types, so the label reflects
        /// the text only as of the last click. It works in three stages: a last-character check
        /// picked by length, the whole-text layout check, then, only if both pass, the split, the
        /// group lookup and the enabling of the two other boxes. It reads the shared letters field
        /// and writes TXTID, newlblone and the Enabled state of metroTextBox7 and metroTextBox8,
        /// and returns nothing.
        /// </summary>
        private void metroTextBox1_Click(object sender, EventArgs e)
        {
            // The flag is a string, not a bool, and is later compared with "" exactly. Starting at
            // "1" means that a path which set nothing would count as an error, but lengths above
            // 2, 1 to 2 and 0 each have a branch below that overwrites it.
            string msgstatus = "1"; //1:error, 空字串:正常
            // Holds a one-character string cut from the end of the text, so IndexOfAny on it tests
            // that single character against letters. It stays "" for an empty text, because the
            // empty-text branch never reads it.
            string lastword = "";

            // The final character of the text is judged first. Lengths that are multiples of 3
            // are the hyphen slots of the "xx-" layout, so texts of length 3, 6 or 9 must end in
            // '-'. Any other length above 2 must end in a character from letters.
            if (metroTextBox1.Text.Length > 2)
            {
                #region 3 char
                // In repeated "xx-" groups the zero-based position i holds a hyphen when (i + 1) %
                // 3 == 0, so the last character must be a hyphen when the length is a multiple of
                // 3. For example, "ab-cd-ef-gh-" has length 12 and its character at index 11 must
                // be '-'.
                if (metroTextBox1.Text.Length % 3 == 0)
                {
                    // The enclosing Length > 2 check keeps Length - 1 at 2 or more, so the
                    // Substring start is always inside the string.
                    lastword = metroTextBox1.Text.Substring(metroTextBox1.Text.Length - 1, 1);
                    // This is an exact string comparison, so only the ASCII hyphen-minus passes. A
                    // dash that merely looks similar is reported as an error.
                    if (lastword != "-")
                    {
                        // For this length no later branch clears the label again. Only the layout
                        // check can still write to it, and it writes the same message, so the user
                        // sees one message whichever check failed.
                        newlblone.Text = "TX輸入格式錯誤,請重新輸入"; msgstatus = "1";
                    }
                    else
                    {
                        // Clearing the label here wipes out an error left by an earlier click. The
                        // layout check that follows can still put it back.
                        newlblone.Text = ""; msgstatus = "";
                    }
                }
                #endregion                
                #region 2 char
                else
                {
                    // Reached for lengths above 2 that are not multiples of 3, such as 4 ("ab-c")
                    // or 5 ("ab-cd"), where the last character falls inside a group and not on a
                    // hyphen slot.
                    lastword = metroTextBox1.Text.Substring(metroTextBox1.Text.Length - 1, 1);
                    // IndexOfAny returns -1 when the single character is not one of letters, and
                    // that is the error case. Which characters pass therefore depends entirely on
                    // the letters array.
                    if (lastword.IndexOfAny(letters) < 0)
                    {
                        // This is the same message as a misplaced or missing hyphen, so the label
                        // does not tell the user which position is wrong.
                        newlblone.Text = "TX輸入格式錯誤,請重新輸入"; msgstatus = "1";
                    }
                    else
                    {
                        // The text is cleared here only provisionally. The layout check that
                        // follows decides the final state.
                        newlblone.Text = ""; msgstatus = "";
                    }
                }
                #endregion
            }

            // Covers lengths 1 and 2, the characters of the first group, where no hyphen slot has
            // been reached yet. It is a separate if, not an else of the branch above, and its
            // second condition keeps lengths above 2 out.
            if (metroTextBox1.Text.Length > 0 && !(metroTextBox1.Text.Length > 2))
            {
                // For "a" this reads "a", and for "ab" it reads "b". Only the final character is
                // tested here, so the first character of a two-character text is left to the
                // layout check that follows.
                lastword = metroTextBox1.Text.Substring(metroTextBox1.Text.Length - 1, 1);
                if (lastword.IndexOfAny(letters) < 0)
                {
                    newlblone.Text = "TX輸入格式錯誤,請重新輸入"; msgstatus = "1";
                }
                else
                {
                    newlblone.Text = ""; msgstatus = "";
                }
            }
            // An empty text counts as valid and clears the label. A click on an empty box
            // therefore takes the success path, where the split yields no groups, TXTID shows 0,
            // no switch case matches, and the two boxes are still enabled.
            if (metroTextBox1.Text.Length == 0) { newlblone.Text = ""; msgstatus = ""; }
            // The characters before the last one are held to the same layout.
            if (!PanelTables.FollowsLayout(metroTextBox1.Text, letters)) { newlblone.Text = "TX輸入格式錯誤,請重新輸入"; msgstatus = "1"; }
           

            // Exactly one of the three branches above sets msgstatus, because their length ranges
            // (above 2, 1 to 2, and 0) do not overlap, and the layout check can only set it to
            // "1". It is "" here only when the text passed.
            if (msgstatus == "")
            {
                // Passing the text length as the start index puts the caret after the last
                // character. The handler does this on both the success and the failure path.
                metroTextBox1.Select(metroTextBox1.Text.Length, metroTextBox1.Text.Length - 1);

                // The split, the indexing in the switch and the enabling all sit inside this try.
                // Any exception jumps to the catch and skips the enabling of metroTextBox7 and
                // metroTextBox8.
                try
                {
                    // This empty array is replaced by the Split result two lines later, so its
                    // value never reaches the switch.
                    string[] ary = new string[0];
                    string ordvalue = metroTextBox1.Text;
                    // RemoveEmptyEntries drops the empty piece after a trailing hyphen, so
                    // "ab-cd-" gives ["ab","cd"], the same as "ab-cd". A lone "ab" gives one
                    // element, and "" gives none.
                    ary = ordvalue.Split(new Char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

                    // This counts groups, not characters: "ab-cd-e" gives 3, because the partial
                    // group "e" counts as one element.
                    int aryleng = ary.Length;

                    string showtxt = "";

                    // For "ab-cd-ef" TXTID shows 3, and for an empty text it shows 0. The count is
                    // written before any indexing in the switch.
                    TXTID.Text = aryleng.ToString();

                    // Texts of 144 characters or more skip the switch entirely, so 143 is the
                    // longest text whose group is looked up. A 143-character text enters the
                    // switch and a 144-character one goes to the else branch.
                    if (ordvalue.Length < 144)
                    {

                        #region switch
                        // Each case reads one group by index and uppercases it into showtxt. From
                        // 5 to 112 the three lengths 3k + 2, 3k + 3 and 3k + 4 share index k; for
                        // example, 8, 9 and 10 all read ary[2]. Lengths 1 to 4 match no case and
                        // leave showtxt empty, which is why a short text cannot throw here.
                        switch (ordvalue.Length)
                        {
                            case 5:
                                // The index assumes every earlier group is two characters followed
                                // by one hyphen, which the layout check above has made sure of.
                                // Were ary shorter, the IndexOutOfRangeException would land in the
                                // catch below, with TXTID already updated and metroTextBox7 and
                                // metroTextBox8 not enabled.
                                showtxt = ary[1].ToUpper();
                                break;
                            // "ab-cd-" splits to ["ab","cd"] once the trailing empty piece is
                            // dropped, so ary holds exactly two elements here and ary[1] is "cd".
                            case 6:
                                showtxt = ary[1].ToUpper();
                                break;
                            // "ab-cd-e" gives ["ab","cd","e"]. Index 1 reads the second complete
                            // group, "cd", not the partial third group "e".
                            case 7:
                                showtxt = ary[1].ToUpper();
                                break;
                            // "ab-cd-ef" is the first length at which the third group is complete,
                            // and ary[2] is "ef", uppercased to "EF".
                            case 8:
                                showtxt = ary[2].ToUpper();
                                break;
                            // "ab-cd-ef-" still has three elements after the trailing empty piece
                            // is dropped, so index 2 is the last one.
                            case 9:
                                showtxt = ary[2].ToUpper();
                                break;
                            // "ab-cd-ef-g" has four elements. Index 2 again picks the last
                            // complete group, "ef".
                            case 10:
                                showtxt = ary[2].ToUpper();
                                break;
                            case 11:
                                showtxt = ary[3].ToUpper();
                                break;
                            case 12:
                                showtxt = ary[3].ToUpper();
                                break;
                            case 13:
                                showtxt = ary[3].ToUpper();
                                break;
                            case 14:
                                showtxt = ary[4].ToUpper();
                                break;
                            case 15:
                                showtxt = ary[4].ToUpper();
                                break;
                            case 16:
                                showtxt = ary[4].ToUpper();
                                break;
                            case 17:
                                showtxt = ary[5].ToUpper();
                                break;
                            case 18:
                                showtxt = ary[5].ToUpper();
                                break;
                            case 19:
                                showtxt = ary[5].ToUpper();
                                break;
                            // Twenty characters are six "xx-" groups (18 characters) plus two
                            // more, seven elements in all, so ary[6] is the seventh group.
                            case 20:
                                showtxt = ary[6].ToUpper();
                                break;
                            case 21:
                                showtxt = ary[6].ToUpper();
                                break;
                            case 22:
                                showtxt = ary[6].ToUpper();
                                break;
                            case 23:
                                showtxt = ary[7].ToUpper();
                                break;
                            case 24:
                                showtxt = ary[7].ToUpper();
                                break;
                            case 25:
                                showtxt = ary[7].ToUpper();
                                break;
                            case 26:
                                showtxt = ary[8].ToUpper();
                                break;
                            case 27:
                                showtxt = ary[8].ToUpper();
                                break;
                            case 28:
                                showtxt = ary[8].ToUpper();
                                break;
                            case 29:
                                showtxt = ary[9].ToUpper();
                                break;
                            case 30:
                                showtxt = ary[9].ToUpper();
                                break;
                            case 31:
                                showtxt = ary[9].ToUpper();
                                break;
                            case 32:
                                showtxt = ary[10].ToUpper();
                                break;
                            case 33:
                                showtxt = ary[10].ToUpper();
                                break;
                            case 34:
                                showtxt = ary[10].ToUpper();
                                break;
                            case 35:
                                showtxt = ary[11].ToUpper();
                                break;
                            case 36:
                                showtxt = ary[11].ToUpper();
                                break;
                            case 37:
                                showtxt = ary[11].ToUpper();
                                break;
                            case 38:
                                showtxt = ary[12].ToUpper();
                                break;
                            case 39:
                                showtxt = ary[12].ToUpper();
                                break;
                            case 40:
                                showtxt = ary[12].ToUpper();
                                break;
                            case 41:
                                showtxt = ary[13].ToUpper();
                                break;
                            case 42:
                                showtxt = ary[13].ToUpper();
                                break;
                            case 43:
                                showtxt = ary[13].ToUpper();
                                break;
                            case 44:
                                showtxt = ary[14].ToUpper();
                                break;
                            case 45:
                                showtxt = ary[14].ToUpper();
                                break;
                            case 46:
                                showtxt = ary[14].ToUpper();
                                break;
                            case 47:
                                showtxt = ary[15].ToUpper();
                                break;
                            case 48:
                                showtxt = ary[15].ToUpper();
                                break;
                            case 49:
                                showtxt = ary[15].ToUpper();
                                break;
                            // Fifty characters are sixteen full groups (48 characters) plus two,
                            // so the split gives 17 elements and (50 - 2) / 3 = 16 is the last
                            // index.
                            case 50:
                                showtxt = ary[16].ToUpper();
                                break;
                            case 51:
                                showtxt = ary[16].ToUpper();
                                break;
                            case 52:
                                showtxt = ary[16].ToUpper();
                                break;
                            case 53:
                                showtxt = ary[17].ToUpper();
                                break;
                            case 54:
                                showtxt = ary[17].ToUpper();
                                break;
                            case 55:
                                showtxt = ary[17].ToUpper();
                                break;
                            case 56:
                                showtxt = ary[18].ToUpper();
                                break;
                            case 57:
                                showtxt = ary[18].ToUpper();
                                break;
                            case 58:
                                showtxt = ary[18].ToUpper();
                                break;
                            case 59:
                                showtxt = ary[19].ToUpper();
                                break;
                            case 60:
                                showtxt = ary[19].ToUpper();
                                break;
                            case 61:
                                showtxt = ary[19].ToUpper();
                                break;
                            case 62:
                                showtxt = ary[20].ToUpper();
                                break;
                            case 63:
                                showtxt = ary[20].ToUpper();
                                break;
                            case 64:
                                showtxt = ary[20].ToUpper();
                                break;
                            case 65:
                                showtxt = ary[21].ToUpper();
                                break;
                            case 66:
                                showtxt = ary[21].ToUpper();
                                break;
                            case 67:
                                showtxt = ary[21].ToUpper();
                                break;
                            case 68:
                                showtxt = ary[22].ToUpper();
                                break;
                            case 69:
                                showtxt = ary[22].ToUpper();
                                break;
                            case 70:
                                showtxt = ary[22].ToUpper();
                                break;
                            case 71:
                                showtxt = ary[23].ToUpper();
                                break;
                            case 72:
                                showtxt = ary[23].ToUpper();
                                break;
                            case 73:
                                showtxt = ary[23].ToUpper();
                                break;
                            case 74:
                                showtxt = ary[24].ToUpper();
                                break;
                            case 75:
                                showtxt = ary[24].ToUpper();
                                break;
                            case 76:
                                showtxt = ary[24].ToUpper();
                                break;
                            case 77:
                                showtxt = ary[25].ToUpper();
                                break;
                            case 78:
                                showtxt = ary[25].ToUpper();
                                break;
                            case 79:
                                showtxt = ary[25].ToUpper();
                                break;
                            case 80:
                                showtxt = ary[26].ToUpper();
                                break;
                            case 81:
                                showtxt = ary[26].ToUpper();
                                break;
                            case 82:
                                showtxt = ary[26].ToUpper();
                                break;
                            case 83:
                                showtxt = ary[27].ToUpper();
                                break;
                            case 84:
                                showtxt = ary[27].ToUpper();
                                break;
                            case 85:
                                showtxt = ary[27].ToUpper();
                                break;
                            case 86:
                                showtxt = ary[28].ToUpper();
                                break;
                            case 87:
                                showtxt = ary[28].ToUpper();
                                break;
                            case 88:
                                showtxt = ary[28].ToUpper();
                                break;
                            case 89:
                                showtxt = ary[29].ToUpper();
                                break;
                            case 90:
                                showtxt = ary[29].ToUpper();
                                break;
                            case 91:
                                showtxt = ary[29].ToUpper();
                                break;
                            case 92:
                                showtxt = ary[30].ToUpper();
                                break;
                            case 93:
                                showtxt = ary[30].ToUpper();
                                break;
                            case 94:
                                showtxt = ary[30].ToUpper();
                                break;
                            case 95:
                                showtxt = ary[31].ToUpper();
                                break;
                            case 96:
                                showtxt = ary[31].ToUpper();
                                break;
                            case 97:
                                showtxt = ary[31].ToUpper();
                                break;
                            case 98:
                                showtxt = ary[32].ToUpper();
                                break;
                            case 99:
                                showtxt = ary[32].ToUpper();
                                break;
                            // One hundred characters are 33 full groups plus one character, 34
                            // elements, and (100 - 2) / 3 = 32 reads the last complete group.
                            case 100:
                                showtxt = ary[32].ToUpper();
                                break;
                            case 101:
                                showtxt = ary[33].ToUpper();
                                break;
                            case 102:
                                showtxt = ary[33].ToUpper();
                                break;
                            case 103:
                                showtxt = ary[33].ToUpper();
                                break;
                            case 104:
                                showtxt = ary[34].ToUpper();
                                break;
                            case 105:
                                showtxt = ary[34].ToUpper();
                                break;
                            case 106:
                                showtxt = ary[34].ToUpper();
                                break;
                            case 107:
                                showtxt = ary[35].ToUpper();
                                break;
                            case 108:
                                showtxt = ary[35].ToUpper();
                                break;
                            case 109:
                                showtxt = ary[35].ToUpper();
                                break;
                            case 110:
                                showtxt = ary[36].ToUpper();
                                break;
                            case 111:
                                showtxt = ary[36].ToUpper();
                                break;
                            // A 112-character text is 37 full groups plus one character, 38
                            // elements; index 36 is the last complete two-character group.
                            case 112:
                                showtxt = ary[36].ToUpper();
                                break;
                            // A 114-character text is 38 full "xx-" groups ending in a hyphen, so
                            // the split yields 38 elements and ary[37] is the last of them.
                            case 114:
                                showtxt = ary[37].ToUpper();
                                break;
                            case 115:
                                showtxt = ary[37].ToUpper();
                                break;
                            case 116:
                                showtxt = ary[37].ToUpper();
                                break;
                            case 117:
                                showtxt = ary[38].ToUpper();
                                break;
                            case 118:
                                showtxt = ary[38].ToUpper();
                                break;
                            case 119:
                                showtxt = ary[38].ToUpper();
                                break;
                            case 120:
                                showtxt = ary[39].ToUpper();
                                break;
                            case 121:
                                showtxt = ary[39].ToUpper();
                                break;
                            case 122:
                                showtxt = ary[39].ToUpper();
                                break;
                            case 123:
                                showtxt = ary[40].ToUpper();
                                break;
                            case 124:
                                showtxt = ary[40].ToUpper();
                                break;
                            case 125:
                                showtxt = ary[40].ToUpper();
                                break;
                            case 126:
                                showtxt = ary[41].ToUpper();
                                break;
                            case 127:
                                showtxt = ary[41].ToUpper();
                                break;
                            case 128:
                                showtxt = ary[41].ToUpper();
                                break;
                            case 129:
                                showtxt = ary[42].ToUpper();
                                break;
                            case 130:
                                showtxt = ary[42].ToUpper();
                                break;
                            case 131:
                                showtxt = ary[42].ToUpper();
                                break;
                            case 132:
                                showtxt = ary[43].ToUpper();
                                break;
                            case 133:
                                showtxt = ary[43].ToUpper();
                                break;
                            case 134:
                                showtxt = ary[43].ToUpper();
                                break;
                            case 135:
                                showtxt = ary[44].ToUpper();
                                break;
                            case 136:
                                showtxt = ary[44].ToUpper();
                                break;
                            case 137:
                                showtxt = ary[44].ToUpper();
                                break;
                            case 138:
                                showtxt = ary[45].ToUpper();
                                break;
                            case 139:
                                showtxt = ary[45].ToUpper();
                                break;
                            case 140:
                                showtxt = ary[45].ToUpper();
                                break;
                            case 141:
                                showtxt = ary[46].ToUpper();
                                break;
                            case 142:
                                showtxt = ary[46].ToUpper();
                                break;
                            case 143:
                                showtxt = ary[46].ToUpper();
                                break;
                            case 144:
                                showtxt = ary[46].ToUpper();
                                break;
                        }
                        #endregion
                    }
                    else
                    {
                        // The check counts string characters through Length. The try block carries
                        // on to the enabling lines below, so this message is shown while both
                        // boxes are still enabled.
                        newlblone.Text = "超過byte限制";
                    }
                    
                        // These lines run only when validation passed and nothing in the try
                        // threw. Neither handler here ever sets Enabled back to false, so a later
                        // click that fails leaves the boxes as an earlier success left them.
                        metroTextBox7.Enabled = true;
                        metroTextBox8.Enabled = true;
                }
                catch
                {
                    // The bare catch takes any exception type, not only index errors. Its message
                    // reads "TRX", unlike the "TX" validation message, so the two ways of failing
                    // can be told apart in the label.
                    newlblone.Text = "TRX輸入格式錯誤,請重新輸入";
                }
            }
            else
            {
                // On failure only the caret moves. TXTID, showtxt and the two boxes keep whatever
                // state an earlier successful click left them in.
                metroTextBox1.Select(metroTextBox1.Text.Length, metroTextBox1.Text.Length);
            }
        }

        /// <summary>
        /// Runs the same three-stage check as the TX handler on metroTextBox7, with "RX" messages,
        /// and writes the group count to RXTID. On success it enables metroTextBox7 itself as well
        /// as metroTextBox8. Its catch is empty, so an exception leaves newlblone as validation
        /// left it, and on that path validation has always cleared it to "".
        /// </summary>
        private void metroTextBox7_Click(object sender, EventArgs e)
        {
            // The flag and lastword play the same roles as in the TX handler. The rules are
            // written out twice, so a change to the accepted layout has to be made in both
            // handlers to keep them in step.
            string msgstatus = "1"; //1:error, 空字串:正常
            // Stays "" for an empty text, because only the branches for lengths of 1 or more fill
            // it.
            string lastword = "";

            // The last character is checked first. Multiples of 3 are hyphen slots, and other
            // lengths above 2 must end in a character from letters.
            if (metroTextBox7.Text.Length > 2)
            {
                #region 3 char
                // For example, "xy-zw-" (length 6) must end in '-', while "xy-zw-q" (length 7)
                // goes to the else branch and must end in a character from letters.
                if (metroTextBox7.Text.Length % 3 == 0)
                {
                    // The Length > 2 guard keeps Length - 1 at 2 or more, so the Substring start
                    // is always inside the string.
                    lastword = metroTextBox7.Text.Substring(metroTextBox7.Text.Length - 1, 1);
                    if (lastword != "-")
                    {
                        // The RX messages match the TX ones except for their prefix, which is how
                        // the user tells from the one shared label which box failed.
                        newlblone.Text = "RX輸入格式錯誤,請重新輸入"; msgstatus = "1";
                    }
                    else
                    {
                        // This only clears the label provisionally; the layout check below can
                        // still set the error again.
                        newlblone.Text = ""; msgstatus = "";
                    }
                }
                #endregion                
                #region 2 char
                else
                {
                    // Handles lengths such as 4 ("xy-z") or 8 ("xy-zw-uv"), where the final
                    // character must come from letters.
                    lastword = metroTextBox7.Text.Substring(metroTextBox7.Text.Length - 1, 1);
                    if (lastword.IndexOfAny(letters) < 0)
                    {
                        // A character absent from letters at a group position fails here, because
                        // IndexOfAny then returns -1.
                        newlblone.Text = "RX輸入格式錯誤,請重新輸入"; msgstatus = "1";
                    }
                    else
                    {
                        newlblone.Text = ""; msgstatus = "";
                    }
                }
                #endregion
            }

            // Lengths 1 and 2 lie before the first hyphen slot, so only the letters rule applies.
            // The second condition keeps longer texts out even though this is not an else.
            if (metroTextBox7.Text.Length > 0 && !(metroTextBox7.Text.Length > 2))
            {
                // For "x" this reads "x", and for "xy" it reads "y"; the first character of a
                // two-character text is not examined by this branch.
                lastword = metroTextBox7.Text.Substring(metroTextBox7.Text.Length - 1, 1);
                if (lastword.IndexOfAny(letters) < 0)
                {
                    newlblone.Text = "RX輸入格式錯誤,請重新輸入"; msgstatus = "1";
                }
                else
                {
                    newlblone.Text = ""; msgstatus = "";
                }
            }
            // An empty RX text is accepted as well: RXTID becomes 0, no switch case matches, and
            // both boxes are enabled.
            if (metroTextBox7.Text.Length == 0) { newlblone.Text = ""; msgstatus = ""; }
            // The characters before the last one are held to the same layout.
            if (!PanelTables.FollowsLayout(metroTextBox7.Text, letters)) { newlblone.Text = "RX輸入格式錯誤,請重新輸入"; msgstatus = "1"; }

            // Only one of the length branches above set msgstatus, because their length ranges do
            // not overlap; the layout check can only set it to "1".
            if (msgstatus == "")
            {
                // The start index equal to the text length places the caret after the last
                // character, as in the TX handler.
                metroTextBox7.Select(metroTextBox7.Text.Length, metroTextBox7.Text.Length - 1);

                // An exception anywhere inside this try, including an index past the end of ary,
                // skips the enabling below without any message, because the catch is empty.
                try
                {
                    // This placeholder is overwritten by the Split on the next lines.
                    string[] ary = new string[0];
                    string ordvalue = metroTextBox7.Text;
                    // "xy-zw-" and "xy-zw" both give ["xy","zw"], because RemoveEmptyEntries drops
                    // the empty piece after the trailing hyphen.
                    ary = ordvalue.Split(new Char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

                    // This is the number of hyphen-separated elements, counting a partial last
                    // group: "xy-zw-u" gives 3.
                    int aryleng = ary.Length;

                    string showtxt = "";

                    // RXTID is updated before the switch indexes ary, so it shows the new count
                    // even if the lookup throws.
                    RXTID.Text = aryleng.ToString();

                    // The same character limit as the TX box applies: 143 characters enter the
                    // switch, and 144 or more go to the else branch.
                    if (ordvalue.Length < 144)
                    {
                        #region switch
                        // This uses the same index rule as the TX switch. For lengths 5 to 112,
                        // ary[(length - 2) / 3] is the last complete group, e.g. 7 "xx-xx-x" gives
                        // ary[1]. From 114 the index is (length - 3) / 3. The layout check above
                        // keeps malformed earlier groups out, so ary is long enough.
                        switch (ordvalue.Length)
                        {
                            // "xy-zw" gives ["xy","zw"], so ary[1] is "zw". The parameterless
                            // ToUpper uses the current culture and turns it into "ZW".
                            case 5:
                                showtxt = ary[1].ToUpper();
                                break;
                            case 6:
                                showtxt = ary[1].ToUpper();
                                break;
                            case 7:
                                showtxt = ary[1].ToUpper();
                                break;
                            // "xy-zw-uv" gives three elements and reads ary[2], "uv"; lengths 9
                            // and 10 read the same index.
                            case 8:
                                showtxt = ary[2].ToUpper();
                                break;
                            case 9:
                                showtxt = ary[2].ToUpper();
                                break;
                            case 10:
                                showtxt = ary[2].ToUpper();
                                break;
                            case 11:
                                showtxt = ary[3].ToUpper();
                                break;
                            case 12:
                                showtxt = ary[3].ToUpper();
                                break;
                            case 13:
                                showtxt = ary[3].ToUpper();
                                break;
                            case 14:
                                showtxt = ary[4].ToUpper();
                                break;
                            case 15:
                                showtxt = ary[4].ToUpper();
                                break;
                            case 16:
                                showtxt = ary[4].ToUpper();
                                break;
                            case 17:
                                showtxt = ary[5].ToUpper();
                                break;
                            case 18:
                                showtxt = ary[5].ToUpper();
                                break;
                            case 19:
                                showtxt = ary[5].ToUpper();
                                break;
                            // Twenty characters are six full groups plus two, seven elements, so
                            // ary[6] is the seventh group.
                            case 20:
                                showtxt = ary[6].ToUpper();
                                break;
                            case 21:
                                showtxt = ary[6].ToUpper();
                                break;
                            case 22:
                                showtxt = ary[6].ToUpper();
                                break;
                            case 23:
                                showtxt = ary[7].ToUpper();
                                break;
                            case 24:
                                showtxt = ary[7].ToUpper();
                                break;
                            case 25:
                                showtxt = ary[7].ToUpper();
                                break;
                            case 26:
                                showtxt = ary[8].ToUpper();
                                break;
                            case 27:
                                showtxt = ary[8].ToUpper();
                                break;
                            case 28:
                                showtxt = ary[8].ToUpper();
                                break;
                            case 29:
                                showtxt = ary[9].ToUpper();
                                break;
                            case 30:
                                showtxt = ary[9].ToUpper();
                                break;
                            case 31:
                                showtxt = ary[9].ToUpper();
                                break;
                            case 32:
                                showtxt = ary[10].ToUpper();
                                break;
                            case 33:
                                showtxt = ary[10].ToUpper();
                                break;
                            case 34:
                                showtxt = ary[10].ToUpper();
                                break;
                            case 35:
                                showtxt = ary[11].ToUpper();
                                break;
                            case 36:
                                showtxt = ary[11].ToUpper();
                                break;
                            case 37:
                                showtxt = ary[11].ToUpper();
                                break;
                            case 38:
                                showtxt = ary[12].ToUpper();
                                break;
                            case 39:
                                showtxt = ary[12].ToUpper();
                                break;
                            case 40:
                                showtxt = ary[12].ToUpper();
                                break;
                            case 41:
                                showtxt = ary[13].ToUpper();
                                break;
                            case 42:
                                showtxt = ary[13].ToUpper();
                                break;
                            case 43:
                                showtxt = ary[13].ToUpper();
                                break;
                            case 44:
                                showtxt = ary[14].ToUpper();
                                break;
                            case 45:
                                showtxt = ary[14].ToUpper();
                                break;
                            case 46:
                                showtxt = ary[14].ToUpper();
                                break;
                            case 47:
                                showtxt = ary[15].ToUpper();
                                break;
                            case 48:
                                showtxt = ary[15].ToUpper();
                                break;
                            case 49:
                                showtxt = ary[15].ToUpper();
                                break;
                            // Fifty characters give 17 elements (16 full groups plus two
                            // characters), and index 16 is the last.
                            case 50:
                                showtxt = ary[16].ToUpper();
                                break;
                            case 51:
                                showtxt = ary[16].ToUpper();
                                break;
                            case 52:
                                showtxt = ary[16].ToUpper();
                                break;
                            case 53:
                                showtxt = ary[17].ToUpper();
                                break;
                            case 54:
                                showtxt = ary[17].ToUpper();
                                break;
                            case 55:
                                showtxt = ary[17].ToUpper();
                                break;
                            case 56:
                                showtxt = ary[18].ToUpper();
                                break;
                            case 57:
                                showtxt = ary[18].ToUpper();
                                break;
                            case 58:
                                showtxt = ary[18].ToUpper();
                                break;
                            case 59:
                                showtxt = ary[19].ToUpper();
                                break;
                            case 60:
                                showtxt = ary[19].ToUpper();
                                break;
                            case 61:
                                showtxt = ary[19].ToUpper();
                                break;
                            case 62:
                                showtxt = ary[20].ToUpper();
                                break;
                            case 63:
                                showtxt = ary[20].ToUpper();
                                break;
                            case 64:
                                showtxt = ary[20].ToUpper();
                                break;
                            case 65:
                                showtxt = ary[21].ToUpper();
                                break;
                            case 66:
                                showtxt = ary[21].ToUpper();
                                break;
                            case 67:
                                showtxt = ary[21].ToUpper();
                                break;
                            case 68:
                                showtxt = ary[22].ToUpper();
                                break;
                            case 69:
                                showtxt = ary[22].ToUpper();
                                break;
                            case 70:
                                showtxt = ary[22].ToUpper();
                                break;
                            case 71:
                                showtxt = ary[23].ToUpper();
                                break;
                            case 72:
                                showtxt = ary[23].ToUpper();
                                break;
                            case 73:
                                showtxt = ary[23].ToUpper();
                                break;
                            case 74:
                                showtxt = ary[24].ToUpper();
                                break;
                            case 75:
                                showtxt = ary[24].ToUpper();
                                break;
                            case 76:
                                showtxt = ary[24].ToUpper();
                                break;
                            case 77:
                                showtxt = ary[25].ToUpper();
                                break;
                            case 78:
                                showtxt = ary[25].ToUpper();
                                break;
                            case 79:
                                showtxt = ary[25].ToUpper();
                                break;
                            case 80:
                                showtxt = ary[26].ToUpper();
                                break;
                            case 81:
                                showtxt = ary[26].ToUpper();
                                break;
                            case 82:
                                showtxt = ary[26].ToUpper();
                                break;
                            case 83:
                                showtxt = ary[27].ToUpper();
                                break;
                            case 84:
                                showtxt = ary[27].ToUpper();
                                break;
                            case 85:
                                showtxt = ary[27].ToUpper();
                                break;
                            case 86:
                                showtxt = ary[28].ToUpper();
                                break;
                            case 87:
                                showtxt = ary[28].ToUpper();
                                break;
                            case 88:
                                showtxt = ary[28].ToUpper();
                                break;
                            case 89:
                                showtxt = ary[29].ToUpper();
                                break;
                            case 90:
                                showtxt = ary[29].ToUpper();
                                break;
                            case 91:
                                showtxt = ary[29].ToUpper();
                                break;
                            case 92:
                                showtxt = ary[30].ToUpper();
                                break;
                            case 93:
                                showtxt = ary[30].ToUpper();
                                break;
                            case 94:
                                showtxt = ary[30].ToUpper();
                                break;
                            case 95:
                                showtxt = ary[31].ToUpper();
                                break;
                            case 96:
                                showtxt = ary[31].ToUpper();
                                break;
                            case 97:
                                showtxt = ary[31].ToUpper();
                                break;
                            case 98:
                                showtxt = ary[32].ToUpper();
                                break;
                            case 99:
                                showtxt = ary[32].ToUpper();
                                break;
                            // One hundred characters are 33 full groups plus one character, 34
                            // elements; index 32 reads the last complete group, not the
                            // one-character element at index 33.
                            case 100:
                                showtxt = ary[32].ToUpper();
                                break;
                            case 101:
                                showtxt = ary[33].ToUpper();
                                break;
                            case 102:
                                showtxt = ary[33].ToUpper();
                                break;
                            case 103:
                                showtxt = ary[33].ToUpper();
                                break;
                            case 104:
                                showtxt = ary[34].ToUpper();
                                break;
                            case 105:
                                showtxt = ary[34].ToUpper();
                                break;
                            case 106:
                                showtxt = ary[34].ToUpper();
                                break;
                            case 107:
                                showtxt = ary[35].ToUpper();
                                break;
                            case 108:
                                showtxt = ary[35].ToUpper();
                                break;
                            case 109:
                                showtxt = ary[35].ToUpper();
                                break;
                            case 110:
                                showtxt = ary[36].ToUpper();
                                break;
                            case 111:
                                showtxt = ary[36].ToUpper();
                                break;
                            // 112 characters give 38 elements, the last being a single character,
                            // and index 36 is the last complete group.
                            case 112:
                                showtxt = ary[36].ToUpper();
                                break;
                            // A 114-character text is 38 full groups ending in a hyphen, 38
                            // elements, so ary[37] is the last.
                            case 114:
                                showtxt = ary[37].ToUpper();
                                break;
                            case 115:
                                showtxt = ary[37].ToUpper();
                                break;
                            case 116:
                                showtxt = ary[37].ToUpper();
                                break;
                            case 117:
                                showtxt = ary[38].ToUpper();
                                break;
                            case 118:
                                showtxt = ary[38].ToUpper();
                                break;
                            case 119:
                                showtxt = ary[38].ToUpper();
                                break;
                            case 120:
                                showtxt = ary[39].ToUpper();
                                break;
                            case 121:
                                showtxt = ary[39].ToUpper();
                                break;
                            case 122:
                                showtxt = ary[39].ToUpper();
                                break;
                            case 123:
                                showtxt = ary[40].ToUpper();
                                break;
                            case 124:
                                showtxt = ary[40].ToUpper();
                                break;
                            case 125:
                                showtxt = ary[40].ToUpper();
                                break;
                            case 126:
                                showtxt = ary[41].ToUpper();
                                break;
                            case 127:
                                showtxt = ary[41].ToUpper();
                                break;
                            case 128:
                                showtxt = ary[41].ToUpper();
                                break;
                            case 129:
                                showtxt = ary[42].ToUpper();
                                break;
                            case 130:
                                showtxt = ary[42].ToUpper();
                                break;
                            case 131:
                                showtxt = ary[42].ToUpper();
                                break;
                            case 132:
                                showtxt = ary[43].ToUpper();
                                break;
                            case 133:
                                showtxt = ary[43].ToUpper();
                                break;
                            case 134:
                                showtxt = ary[43].ToUpper();
                                break;
                            case 135:
                                showtxt = ary[44].ToUpper();
                                break;
                            case 136:
                                showtxt = ary[44].ToUpper();
                                break;
                            case 137:
                                showtxt = ary[44].ToUpper();
                                break;
                            case 138:
                                showtxt = ary[45].ToUpper();
                                break;
                            case 139:
                                showtxt = ary[45].ToUpper();
                                break;
                            case 140:
                                showtxt = ary[45].ToUpper();
                                break;
                            case 141:
                                showtxt = ary[46].ToUpper();
                                break;
                            case 142:
                                showtxt = ary[46].ToUpper();
                                break;
                            // 143 is the longest length that passes the limit above, and it reads
                            // index 46.
                            case 143:
                                showtxt = ary[46].ToUpper();
                                break;
                            case 144:
                                showtxt = ary[46].ToUpper();
                                break;
                        }
                        #endregion

                    }
                    else
                    {
                        // As in the TX handler, execution continues to the enabling lines after
                        // this message, so the boxes are enabled even though the text went past
                        // the limit.
                        newlblone.Text = "超過byte限制";
                    }
                    
                      // Enabling metroTextBox7 here touches the box whose Click runs this handler.
                      // metroTextBox8 is enabled on the same condition as in the TX handler.
                      metroTextBox7.Enabled = true;
                      metroTextBox8.Enabled = true;
                }
                catch
                {
                }
            }
            else
            {
                // On failure only the caret moves to the end. RXTID and the Enabled state of both
                // boxes stay as an earlier click left them.
                metroTextBox7.Select(metroTextBox7.Text.Length, metroTextBox7.Text.Length);
            }
        }
    }
}
