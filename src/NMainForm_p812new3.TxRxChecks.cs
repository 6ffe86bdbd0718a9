/*
 * Checks the text in two MetroTextBox fields, metroTextBox1 for TX and metroTextBox7 for RX,
 * against a layout of character pairs from the shared letters set joined by '-'. Each handler
 * first applies a rule to the last character, chosen by the text length, then lets
 * PanelTables.FollowsLayout reject the text, and keeps its verdict in a local msgstatus string. On
 * a pass it splits the text on '-', writes the piece count to TXTID or RXTID, checks a
 * 143-character ceiling, and enables metroTextBox7 and metroTextBox8. Both handlers write the same
 * label, newlblone, so the handler that ran last decides the message shown.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Forms;
using MetroFramework.Controls;

namespace TALBETO
{
    public partial class NMainForm_p812new3 : MetroForm
    {
        /// <summary>
        /// Checks the TX string one character at a time. While the text stays valid, it refreshes
        /// the byte count in TXTID and enables metroTextBox7 and metroTextBox8. The last character
        /// is inspected first, then every earlier one against the layout, so text that arrives in
        /// one step is judged whole.
        /// </summary>
        private void metroTextBox1_Click(object sender, EventArgs e)
        {
            // Local verdict read only by the final if: "1" marks a failed check and "" a pass. It
            // starts as "", so a check that is never reached cannot fail the text.
            string msgstatus = "";

            // Holds just the final character as a one-character string, so it can be compared with
            // "-" or searched with IndexOfAny.
            string lastword = "";




            // The three length ranges tested below (more than 2, 1 to 2, exactly 0) do not
            // overlap. Exactly one of them sets the verdict before the FollowsLayout call.
            if (metroTextBox1.Text.Length > 2)
            {
                // Lengths 3, 6, 9 and so on end right after a pair, so the separator must be
                // there. "AB-" passes here, while "ABC" fails.
                if (metroTextBox1.Text.Length % 3 == 0)
                {
                    
                    lastword = metroTextBox1.Text.Substring(metroTextBox1.Text.Length - 1, 1);
                    if (lastword != "-")
                    {
                        // Failing message for TX. It stays on screen until a later run of either
                        // handler overwrites newlblone.
                        this.newlblone.Text = "TX輸入格式錯誤,請重新輸入";
                        msgstatus = "1";

                    }
                    else
                    {
                        // Clears a message left by an earlier run, because newlblone keeps its
                        // text between runs.
                        this.newlblone.Text = "";
                        msgstatus = "";
                    }
                }
                else
                {

                    // Lengths not divisible by 3 end inside a pair, so the last character must
                    // come from letters. "AB-C" (length 4) is judged on 'C', and "AB-CD" (length
                    // 5) on 'D'.
                    lastword = metroTextBox1.Text.Substring(metroTextBox1.Text.Length - 1, 1);
                    // IndexOfAny returns -1 when no character of letters occurs. Since lastword
                    // holds one character, this is a membership test for that character.
                    if (lastword.IndexOfAny(letters) < 0)
                    {
                        this.newlblone.Text = "TX輸入格式錯誤,請重新輸入";
                        msgstatus = "1";
                        
                    }
                    else
                    {
                        this.newlblone.Text = "";
                        msgstatus = "";
                    }
                }
            }

            // The first pair has no separator before it, so lengths 1 and 2 only need a character
            // from letters. "A" is judged on 'A' and "AB" on 'B'.
            if (metroTextBox1.Text.Length > 0 && metroTextBox1.Text.Length <= 2)
            {
                // Same last-character test as the branch above, applied to the first pair.
                lastword = metroTextBox1.Text.Substring(metroTextBox1.Text.Length - 1,1);
                if (lastword.IndexOfAny(letters) < 0)
                {
                    this.newlblone.Text = "TX輸入格式錯誤,請重新輸入";
                    msgstatus = "1";
                }
                
                else
                {
                    this.newlblone.Text = "";
                    msgstatus = "";
                }
            }

            // Empty text clears the message and counts as a pass unless FollowsLayout rejects it
            // below.
            if (metroTextBox1.Text.Length == 0)
            {
                this.newlblone.Text = "";
                msgstatus = "";
            }

            // The characters before the last one are held to the same layout.
            if (!PanelTables.FollowsLayout(metroTextBox1.Text, letters))
            {
                // This runs after the length rules and can only set the failing state. It
                // overrules a pass from them but never turns a failure back into a pass.
                this.newlblone.Text = "TX輸入格式錯誤,請重新輸入";
                msgstatus = "1";
            }

            // A pass needs both the last-character rule and FollowsLayout to accept the text. Any
            // failure skips counting and enabling and only moves the selection in the else branch.
            if (msgstatus == "")
            { 
                    
                    // The selection starts at Text.Length, after the last character, so the caret
                    // stays at the end of what was typed.
                    metroTextBox1.Select(metroTextBox1.Text.Length, metroTextBox1.Text.Length - 1);
                     

                    // Splitting, counting and the piece lookup all sit inside this try. A thrown
                    // index ends in the catch message instead of leaving the handler.
                    try
                    {
                        // Only a placeholder, replaced by the Split result below.
                        string[] inputBytes = new string[0];

                        string str = metroTextBox1.Text;
                        // RemoveEmptyEntries drops the empty piece after a trailing '-' and
                        // between doubled dashes. "AB-CD-" and "AB-CD" therefore both give 2
                        // pieces.
                        inputBytes = str.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        int strcount = inputBytes.Length;
                        string bihex = "";

                        // Written before the length limit is checked, so over-long text still
                        // shows its piece count. "AB-CD-E" shows 3, because the unfinished last
                        // piece counts too.
                        this.TXTID.Text = strcount.ToString();
                        // In the pair-and-dash layout, 143 characters hold 48 full pairs ("XX"
                        // plus 47 times "-XX"). The dash that would follow the 48th pair brings
                        // the length to 144, which goes to the limit branch.
                        if (str.Length < 144)
                        {



                            // For most case labels the chosen piece is (Length - 2) / 3, which in
                            // the layout is the last complete pair. Length 8, "AB-CD-EF", gives (8
                            // - 2) / 3 = 2, which is "EF". Length 7, "AB-CD-E", gives 5 / 3 = 1,
                            // which is "CD", because "E" is not yet a full pair.
                            switch (str.Length)
                            {

                                // Lengths 1 to 4 match no label, so bihex stays "" for them. The
                                // lookup begins once a second pair is complete at length 5,
                                // "AB-CD", which gives piece 1.
                                case 5:
                                    // If the text has fewer pieces than the index a label asks
                                    // for, the array access throws IndexOutOfRangeException.
                                    // Control then jumps to the catch, skipping the enabling
                                    // lines.
                                    bihex = inputBytes[1].ToUpper(); break;
                                case 6:
                                    bihex = inputBytes[1].ToUpper(); break;
                                case 7:
                                    bihex = inputBytes[1].ToUpper(); break;
                                case 8:
                                    // From length 8 the index moves up by one every three
                                    // characters, once per added "-XX" group.
                                    bihex = inputBytes[2].ToUpper(); break;
                                case 9:
                                    bihex = inputBytes[2].ToUpper(); break;
                                case 10:
                                    bihex = inputBytes[2].ToUpper(); break;
                                case 11:
                                    bihex = inputBytes[3].ToUpper(); break;
                                case 12:
                                    bihex = inputBytes[3].ToUpper(); break;
                                case 13:
                                    bihex = inputBytes[3].ToUpper(); break;
                                case 14:
                                    bihex = inputBytes[4].ToUpper(); break;
                                case 15:
                                    bihex = inputBytes[4].ToUpper(); break;
                                case 16:
                                    bihex = inputBytes[4].ToUpper(); break;
                                case 17:
                                    bihex = inputBytes[5].ToUpper(); break;
                                case 18:
                                    bihex = inputBytes[5].ToUpper(); break;
                                case 19:
                                    bihex = inputBytes[5].ToUpper(); break;
                                case 20:
                                    bihex = inputBytes[6].ToUpper(); break;
                                case 21:
                                    bihex = inputBytes[6].ToUpper(); break;
                                case 22:
                                    bihex = inputBytes[6].ToUpper(); break;
                                case 23:
                                    bihex = inputBytes[7].ToUpper(); break;
                                case 24:
                                    bihex = inputBytes[7].ToUpper(); break;
                                case 25:
                                    bihex = inputBytes[7].ToUpper(); break;
                                case 26:
                                    bihex = inputBytes[8].ToUpper(); break;
                                case 27:
                                    bihex = inputBytes[8].ToUpper(); break;
                                case 28:
                                    bihex = inputBytes[8].ToUpper(); break;
                                case 29:
                                    bihex = inputBytes[9].ToUpper(); break;
                                case 30:
                                    bihex = inputBytes[9].ToUpper(); break;
                                case 31:
                                    bihex = inputBytes[9].ToUpper(); break;
                                case 32:
                                    bihex = inputBytes[10].ToUpper(); break;
                                case 33:
                                    bihex = inputBytes[10].ToUpper(); break;
                                case 34:
                                    bihex = inputBytes[10].ToUpper(); break;
                                case 35:
                                    bihex = inputBytes[11].ToUpper(); break;
                                case 36:
                                    bihex = inputBytes[11].ToUpper(); break;
                                case 37:
                                    bihex = inputBytes[11].ToUpper(); break;
                                case 38:
                                    bihex = inputBytes[12].ToUpper(); break;
                                case 39:
                                    bihex = inputBytes[12].ToUpper(); break;
                                case 40:
                                    bihex = inputBytes[12].ToUpper(); break;
                                case 41:
                                    bihex = inputBytes[13].ToUpper(); break;
                                case 42:
                                    bihex = inputBytes[13].ToUpper(); break;
                                case 43:
                                    bihex = inputBytes[13].ToUpper(); break;
                                case 44:
                                    bihex = inputBytes[14].ToUpper(); break;
                                case 45:
                                    bihex = inputBytes[14].ToUpper(); break;
                                case 46:
                                    bihex = inputBytes[14].ToUpper(); break;
                                case 47:
                                    bihex = inputBytes[15].ToUpper(); break;
                                case 48:
                                    bihex = inputBytes[15].ToUpper(); break;
                                case 49:
                                    bihex = inputBytes[15].ToUpper(); break;
                                case 50:
                                    bihex = inputBytes[16].ToUpper(); break;
                                case 51:
                                    bihex = inputBytes[16].ToUpper(); break;
                                case 52:
                                    bihex = inputBytes[16].ToUpper(); break;
                                case 53:
                                    bihex = inputBytes[17].ToUpper(); break;
                                case 54:
                                    bihex = inputBytes[17].ToUpper(); break;
                                case 55:
                                    bihex = inputBytes[17].ToUpper(); break;
                                case 56:
                                    bihex = inputBytes[18].ToUpper(); break;
                                case 57:
                                    bihex = inputBytes[18].ToUpper(); break;
                                case 58:
                                    bihex = inputBytes[18].ToUpper(); break;
                                case 59:
                                    bihex = inputBytes[19].ToUpper(); break;
                                case 60:
                                    bihex = inputBytes[19].ToUpper(); break;
                                case 61:
                                    bihex = inputBytes[19].ToUpper(); break;
                                case 62:
                                    bihex = inputBytes[20].ToUpper(); break;
                                case 63:
                                    bihex = inputBytes[20].ToUpper(); break;
                                case 64:
                                    bihex = inputBytes[20].ToUpper(); break;
                                case 65:
                                    bihex = inputBytes[21].ToUpper(); break;
                                case 66:
                                    bihex = inputBytes[21].ToUpper(); break;
                                case 67:
                                    bihex = inputBytes[21].ToUpper(); break;
                                case 68:
                                    bihex = inputBytes[22].ToUpper(); break;
                                case 69:
                                    bihex = inputBytes[22].ToUpper(); break;
                                case 70:
                                    bihex = inputBytes[22].ToUpper(); break;
                                case 71:
                                    bihex = inputBytes[23].ToUpper(); break;
                                case 72:
                                    bihex = inputBytes[23].ToUpper(); break;
                                case 73:
                                    bihex = inputBytes[23].ToUpper(); break;
                                case 74:
                                    bihex = inputBytes[24].ToUpper(); break;
                                case 75:
                                    bihex = inputBytes[24].ToUpper(); break;
                                case 76:
                                    bihex = inputBytes[24].ToUpper(); break;
                                case 77:
                                    bihex = inputBytes[25].ToUpper(); break;
                                case 78:
                                    bihex = inputBytes[25].ToUpper(); break;
                                case 79:
                                    bihex = inputBytes[25].ToUpper(); break;
                                case 80:
                                    bihex = inputBytes[26].ToUpper(); break;
                                case 81:
                                    bihex = inputBytes[26].ToUpper(); break;
                                case 82:
                                    bihex = inputBytes[26].ToUpper(); break;
                                case 83:
                                    bihex = inputBytes[27].ToUpper(); break;
                                case 84:
                                    bihex = inputBytes[27].ToUpper(); break;
                                case 85:
                                    bihex = inputBytes[27].ToUpper(); break;
                                case 86:
                                    bihex = inputBytes[28].ToUpper(); break;
                                case 87:
                                    bihex = inputBytes[28].ToUpper(); break;
                                case 88:
                                    bihex = inputBytes[28].ToUpper(); break;
                                case 89:
                                    bihex = inputBytes[29].ToUpper(); break;
                                case 90:
                                    bihex = inputBytes[29].ToUpper(); break;
                                case 91:
                                    bihex = inputBytes[29].ToUpper(); break;
                                case 92:
                                    bihex = inputBytes[30].ToUpper(); break;
                                case 93:
                                    bihex = inputBytes[30].ToUpper(); break;
                                case 94:
                                    bihex = inputBytes[30].ToUpper(); break;
                                case 95:
                                    bihex = inputBytes[31].ToUpper(); break;
                                case 96:
                                    bihex = inputBytes[31].ToUpper(); break;
                                case 97:
                                    bihex = inputBytes[31].ToUpper(); break;
                                case 98:
                                    bihex = inputBytes[32].ToUpper(); break;
                                case 99:
                                    bihex = inputBytes[32].ToUpper(); break;
                                case 100:
                                    bihex = inputBytes[32].ToUpper(); break;
                                case 101:
                                    bihex = inputBytes[33].ToUpper(); break;
                                case 102:
                                    bihex = inputBytes[33].ToUpper(); break;
                                case 103:
                                    bihex = inputBytes[33].ToUpper(); break;
                                case 104:
                                    bihex = inputBytes[34].ToUpper(); break;
                                case 105:
                                    bihex = inputBytes[34].ToUpper(); break;
                                case 106:
                                    bihex = inputBytes[34].ToUpper(); break;
                                case 107:
                                    bihex = inputBytes[35].ToUpper(); break;
                                case 108:
                                    bihex = inputBytes[35].ToUpper(); break;
                                case 109:
                                    bihex = inputBytes[35].ToUpper(); break;
                                case 110:
                                    bihex = inputBytes[36].ToUpper(); break;
                                case 111:
                                    bihex = inputBytes[36].ToUpper(); break;
                                case 112:
                                    bihex = inputBytes[36].ToUpper(); break;
                                case 114:
                                    bihex = inputBytes[37].ToUpper(); break;
                                case 115:
                                    bihex = inputBytes[37].ToUpper(); break;
                                case 116:
                                    bihex = inputBytes[37].ToUpper(); break;
                                case 117:
                                    bihex = inputBytes[38].ToUpper(); break;
                                case 118:
                                    bihex = inputBytes[38].ToUpper(); break;
                                case 119:
                                    bihex = inputBytes[38].ToUpper(); break;
                                case 120:
                                    bihex = inputBytes[39].ToUpper(); break;
                                case 121:
                                    bihex = inputBytes[39].ToUpper(); break;
                                case 122:
                                    bihex = inputBytes[39].ToUpper(); break;
                                case 123:
                                    bihex = inputBytes[40].ToUpper(); break;
                                case 124:
                                    bihex = inputBytes[40].ToUpper(); break;
                                case 125:
                                    bihex = inputBytes[40].ToUpper(); break;
                                case 126:
                                    bihex = inputBytes[41].ToUpper(); break;
                                case 127:
                                    bihex = inputBytes[41].ToUpper(); break;
                                case 128:
                                    bihex = inputBytes[41].ToUpper(); break;
                                case 129:
                                    bihex = inputBytes[42].ToUpper(); break;
                                case 130:
                                    bihex = inputBytes[42].ToUpper(); break;
                                case 131:
                                    bihex = inputBytes[42].ToUpper(); break;
                                case 132:
                                    bihex = inputBytes[43].ToUpper(); break;
                                case 133:
                                    bihex = inputBytes[43].ToUpper(); break;
                                case 134:
                                    bihex = inputBytes[43].ToUpper(); break;
                                case 135:
                                    bihex = inputBytes[44].ToUpper(); break;
                                case 136:
                                    bihex = inputBytes[44].ToUpper(); break;
                                case 137:
                                    bihex = inputBytes[44].ToUpper(); break;
                                case 138:
                                    bihex = inputBytes[45].ToUpper(); break;
                                case 139:
                                    bihex = inputBytes[45].ToUpper(); break;
                                case 140:
                                    bihex = inputBytes[45].ToUpper(); break;
                                case 141:
                                    bihex = inputBytes[46].ToUpper(); break;
                                case 142:
                                    bihex = inputBytes[46].ToUpper(); break;
                                case 143:
                                    bihex = inputBytes[46].ToUpper(); break;
                                case 144:
                                    bihex = inputBytes[46].ToUpper(); break;
                            }


                        }
                        else
                        {
                            // Only the message changes here, and msgstatus is not read again.
                            // Execution goes on to the enabling lines below even for over-long
                            // text.
                            this.newlblone.Text = "超過byte限制";
                        }




                        // Reached on both the within-limit and over-limit paths, but not when the
                        // try throws. metroTextBox7 and metroTextBox8 become usable only after the
                        // TX text has passed once.
                        this.metroTextBox7.Enabled = true;
                        this.metroTextBox8.Enabled = true;
                    }
                    catch 
                    {
                        // Replaces whatever message the checks left. The enabling lines above do
                        // not run, because the throw left the try before reaching them.
                        this.newlblone.Text = "TRX輸入格式錯誤,請重新輸入";
                    }






               
            }

            else
            {
                // On failure the selection also starts at the end of the text, here with length
                // Text.Length. TXTID is not written on this path, so it keeps the count from the
                // last passing run.
                metroTextBox1.Select(metroTextBox1.Text.Length, metroTextBox1.Text.Length);
            }


        }
        /// <summary>
        /// Applies the same length rules, FollowsLayout check, splitting and lookup to
        /// metroTextBox7, with RX messages and the count written to RXTID. Its catch is empty. A
        /// thrown lookup therefore leaves newlblone as the checks set it, which is empty on a pass,
        /// and skips enabling with no message. newlblone is the same label the TX handler writes,
        /// so a passing RX run clears a TX error that is still on screen.
        /// </summary>
        private void metroTextBox7_Click(object sender, EventArgs e)
        {
            // Verdict flag for the RX text, with the same meaning as in the TX handler: "1" for a
            // failed check, "" for a pass.
            string msgstatus = "";

            // Holds the final character of the RX text as a one-character string.
            string lastword = "";




            // The three length ranges (more than 2, 1 to 2, exactly 0) do not overlap, so exactly
            // one sets the verdict before FollowsLayout runs.
            if (metroTextBox7.Text.Length > 2)
            {
                // Lengths that are multiples of 3 must end with the separator. "AB-CD-" passes
                // here, while "AB-CDE" fails on 'E'.
                if (metroTextBox7.Text.Length % 3 == 0)
                {

                    lastword = metroTextBox7.Text.Substring(metroTextBox7.Text.Length - 1, 1);
                    if (lastword != "-")
                    {
                        // RX failing message. It overwrites any TX message in the shared label.
                        this.newlblone.Text = "RX輸入格式錯誤,請重新輸入";
                        msgstatus = "1";

                    }
                    else
                    {
                        // Clears the shared label, including a message the TX handler may have
                        // left.
                        this.newlblone.Text = "";
                        msgstatus = "";
                    }
                }
                else
                {

                    // Lengths not divisible by 3 end inside a pair, so the last character must
                    // come from letters. For example, "AB-C" is judged on 'C'.
                    lastword = metroTextBox7.Text.Substring(metroTextBox7.Text.Length - 1, 1);
                    if (lastword.IndexOfAny(letters) < 0)
                    {
                        this.newlblone.Text = "RX輸入格式錯誤,請重新輸入";
                        msgstatus = "1";

                    }
                    else
                    {
                        this.newlblone.Text = "";
                        msgstatus = "";
                    }
                }
            }

            // The first pair has no separator yet, so lengths 1 and 2 only need a character from
            // letters.
            if (metroTextBox7.Text.Length > 0 && metroTextBox7.Text.Length <= 2)
            {
                lastword = metroTextBox7.Text.Substring(metroTextBox7.Text.Length - 1, 1);
                if (lastword.IndexOfAny(letters) < 0)
                {
                    this.newlblone.Text = "RX輸入格式錯誤,請重新輸入";
                    msgstatus = "1";
                }

                else
                {
                    this.newlblone.Text = "";
                    msgstatus = "";
                }
            }

            // Empty RX text clears the shared label and counts as a pass unless FollowsLayout
            // rejects it.
            if (metroTextBox7.Text.Length == 0)
            {
                this.newlblone.Text = "";
                msgstatus = "";
            }

            // The characters before the last one are held to the same layout.
            if (!PanelTables.FollowsLayout(metroTextBox7.Text, letters))
            {
                // Runs after the length rules and can only set the failing state, so it overrules
                // a pass but never undoes a failure.
                this.newlblone.Text = "RX輸入格式錯誤,請重新輸入";
                msgstatus = "1";
            }

            // "" means the text passed. Each branch above keeps newlblone and msgstatus in step.
            if (msgstatus == "")
            {

                // The selection starts after the last character, as in the TX handler.
                metroTextBox7.Select(metroTextBox7.Text.Length, metroTextBox7.Text.Length - 1);


                // Splitting, counting and the piece lookup are guarded here. A throw skips the
                // enabling lines and shows nothing.
                try
                {
                    string[] inputBytes = new string[0];

                    string str = metroTextBox7.Text;
                    // Empty pieces are dropped, so a trailing or doubled '-' adds nothing to the
                    // count: "AB-CD-" gives 2.
                    inputBytes = str.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    int strcount = inputBytes.Length;
                    string bihex = "";

                    // Written before the limit check, so over-long RX text still shows its piece
                    // count. "AB-CD-E" gives 3.
                    this.RXTID.Text = strcount.ToString();
                    // The same 143-character ceiling as TX, which holds 48 two-character pairs
                    // joined by dashes.
                    if (str.Length < 144)
                    {



                        // Same lookup as the TX handler. For most labels the piece is (Length - 2)
                        // / 3, the last complete pair. Length 11, "AB-CD-EF-GH", gives 9 / 3 = 3,
                        // which is "GH".
                        switch (str.Length)
                        {

                            // Lengths 1 to 4 match no label, so bihex stays "". An index past the
                            // last piece throws into the empty catch.
                            case 5:
                                bihex = inputBytes[1].ToUpper(); break;
                            case 6:
                                bihex = inputBytes[1].ToUpper(); break;
                            case 7:
                                bihex = inputBytes[1].ToUpper(); break;
                            case 8:
                                bihex = inputBytes[2].ToUpper(); break;
                            case 9:
                                bihex = inputBytes[2].ToUpper(); break;
                            case 10:
                                bihex = inputBytes[2].ToUpper(); break;
                            case 11:
                                bihex = inputBytes[3].ToUpper(); break;
                            case 12:
                                bihex = inputBytes[3].ToUpper(); break;
                            case 13:
                                bihex = inputBytes[3].ToUpper(); break;
                            case 14:
                                bihex = inputBytes[4].ToUpper(); break;
                            case 15:
                                bihex = inputBytes[4].ToUpper(); break;
                            case 16:
                                bihex = inputBytes[4].ToUpper(); break;
                            case 17:
                                bihex = inputBytes[5].ToUpper(); break;
                            case 18:
                                bihex = inputBytes[5].ToUpper(); break;
                            case 19:
                                bihex = inputBytes[5].ToUpper(); break;
                            case 20:
                                bihex = inputBytes[6].ToUpper(); break;
                            case 21:
                                bihex = inputBytes[6].ToUpper(); break;
                            case 22:
                                bihex = inputBytes[6].ToUpper(); break;
                            case 23:
                                bihex = inputBytes[7].ToUpper(); break;
                            case 24:
                                bihex = inputBytes[7].ToUpper(); break;
                            case 25:
                                bihex = inputBytes[7].ToUpper(); break;
                            case 26:
                                bihex = inputBytes[8].ToUpper(); break;
                            case 27:
                                bihex = inputBytes[8].ToUpper(); break;
                            case 28:
                                bihex = inputBytes[8].ToUpper(); break;
                            case 29:
                                bihex = inputBytes[9].ToUpper(); break;
                            case 30:
                                bihex = inputBytes[9].ToUpper(); break;
                            case 31:
                                bihex = inputBytes[9].ToUpper(); break;
                            case 32:
                                bihex = inputBytes[10].ToUpper(); break;
                            case 33:
                                bihex = inputBytes[10].ToUpper(); break;
                            case 34:
                                bihex = inputBytes[10].ToUpper(); break;
                            case 35:
                                bihex = inputBytes[11].ToUpper(); break;
                            case 36:
                                bihex = inputBytes[11].ToUpper(); break;
                            case 37:
                                bihex = inputBytes[11].ToUpper(); break;
                            case 38:
                                bihex = inputBytes[12].ToUpper(); break;
                            case 39:
                                bihex = inputBytes[12].ToUpper(); break;
                            case 40:
                                bihex = inputBytes[12].ToUpper(); break;
                            case 41:
                                bihex = inputBytes[13].ToUpper(); break;
                            case 42:
                                bihex = inputBytes[13].ToUpper(); break;
                            case 43:
                                bihex = inputBytes[13].ToUpper(); break;
                            case 44:
                                bihex = inputBytes[14].ToUpper(); break;
                            case 45:
                                bihex = inputBytes[14].ToUpper(); break;
                            case 46:
                                bihex = inputBytes[14].ToUpper(); break;
                            case 47:
                                bihex = inputBytes[15].ToUpper(); break;
                            case 48:
                                bihex = inputBytes[15].ToUpper(); break;
                            case 49:
                                bihex = inputBytes[15].ToUpper(); break;
                            case 50:
                                bihex = inputBytes[16].ToUpper(); break;
                            case 51:
                                bihex = inputBytes[16].ToUpper(); break;
                            case 52:
                                bihex = inputBytes[16].ToUpper(); break;
                            case 53:
                                bihex = inputBytes[17].ToUpper(); break;
                            case 54:
                                bihex = inputBytes[17].ToUpper(); break;
                            case 55:
                                bihex = inputBytes[17].ToUpper(); break;
                            case 56:
                                bihex = inputBytes[18].ToUpper(); break;
                            case 57:
                                bihex = inputBytes[18].ToUpper(); break;
                            case 58:
                                bihex = inputBytes[18].ToUpper(); break;
                            case 59:
                                bihex = inputBytes[19].ToUpper(); break;
                            case 60:
                                bihex = inputBytes[19].ToUpper(); break;
                            case 61:
                                bihex = inputBytes[19].ToUpper(); break;
                            case 62:
                                bihex = inputBytes[20].ToUpper(); break;
                            case 63:
                                bihex = inputBytes[20].ToUpper(); break;
                            case 64:
                                bihex = inputBytes[20].ToUpper(); break;
                            case 65:
                                bihex = inputBytes[21].ToUpper(); break;
                            case 66:
                                bihex = inputBytes[21].ToUpper(); break;
                            case 67:
                                bihex = inputBytes[21].ToUpper(); break;
                            case 68:
                                bihex = inputBytes[22].ToUpper(); break;
                            case 69:
                                bihex = inputBytes[22].ToUpper(); break;
                            case 70:
                                bihex = inputBytes[22].ToUpper(); break;
                            case 71:
                                bihex = inputBytes[23].ToUpper(); break;
                            case 72:
                                bihex = inputBytes[23].ToUpper(); break;
                            case 73:
                                bihex = inputBytes[23].ToUpper(); break;
                            case 74:
                                bihex = inputBytes[24].ToUpper(); break;
                            case 75:
                                bihex = inputBytes[24].ToUpper(); break;
                            case 76:
                                bihex = inputBytes[24].ToUpper(); break;
                            case 77:
                                bihex = inputBytes[25].ToUpper(); break;
                            case 78:
                                bihex = inputBytes[25].ToUpper(); break;
                            case 79:
                                bihex = inputBytes[25].ToUpper(); break;
                            case 80:
                                bihex = inputBytes[26].ToUpper(); break;
                            case 81:
                                bihex = inputBytes[26].ToUpper(); break;
                            case 82:
                                bihex = inputBytes[26].ToUpper(); break;
                            case 83:
                                bihex = inputBytes[27].ToUpper(); break;
                            case 84:
                                bihex = inputBytes[27].ToUpper(); break;
                            case 85:
                                bihex = inputBytes[27].ToUpper(); break;
                            case 86:
                                bihex = inputBytes[28].ToUpper(); break;
                            case 87:
                                bihex = inputBytes[28].ToUpper(); break;
                            case 88:
                                bihex = inputBytes[28].ToUpper(); break;
                            case 89:
                                bihex = inputBytes[29].ToUpper(); break;
                            case 90:
                                bihex = inputBytes[29].ToUpper(); break;
                            case 91:
                                bihex = inputBytes[29].ToUpper(); break;
                            case 92:
                                bihex = inputBytes[30].ToUpper(); break;
                            case 93:
                                bihex = inputBytes[30].ToUpper(); break;
                            case 94:
                                bihex = inputBytes[30].ToUpper(); break;
                            case 95:
                                bihex = inputBytes[31].ToUpper(); break;
                            case 96:
                                bihex = inputBytes[31].ToUpper(); break;
                            case 97:
                                bihex = inputBytes[31].ToUpper(); break;
                            case 98:
                                bihex = inputBytes[32].ToUpper(); break;
                            case 99:
                                bihex = inputBytes[32].ToUpper(); break;
                            case 100:
                                bihex = inputBytes[32].ToUpper(); break;
                            case 101:
                                bihex = inputBytes[33].ToUpper(); break;
                            case 102:
                                bihex = inputBytes[33].ToUpper(); break;
                            case 103:
                                bihex = inputBytes[33].ToUpper(); break;
                            case 104:
                                bihex = inputBytes[34].ToUpper(); break;
                            case 105:
                                bihex = inputBytes[34].ToUpper(); break;
                            case 106:
                                bihex = inputBytes[34].ToUpper(); break;
                            case 107:
                                bihex = inputBytes[35].ToUpper(); break;
                            case 108:
                                bihex = inputBytes[35].ToUpper(); break;
                            case 109:
                                bihex = inputBytes[35].ToUpper(); break;
                            case 110:
                                bihex = inputBytes[36].ToUpper(); break;
                            case 111:
                                bihex = inputBytes[36].ToUpper(); break;
                            case 112:
                                bihex = inputBytes[36].ToUpper(); break;
                            case 114:
                                bihex = inputBytes[37].ToUpper(); break;
                            case 115:
                                bihex = inputBytes[37].ToUpper(); break;
                            case 116:
                                bihex = inputBytes[37].ToUpper(); break;
                            case 117:
                                bihex = inputBytes[38].ToUpper(); break;
                            case 118:
                                bihex = inputBytes[38].ToUpper(); break;
                            case 119:
                                bihex = inputBytes[38].ToUpper(); break;
                            case 120:
                                bihex = inputBytes[39].ToUpper(); break;
                            case 121:
                                bihex = inputBytes[39].ToUpper(); break;
                            case 122:
                                bihex = inputBytes[39].ToUpper(); break;
                            case 123:
                                bihex = inputBytes[40].ToUpper(); break;
                            case 124:
                                bihex = inputBytes[40].ToUpper(); break;
                            case 125:
                                bihex = inputBytes[40].ToUpper(); break;
                            case 126:
                                bihex = inputBytes[41].ToUpper(); break;
                            case 127:
                                bihex = inputBytes[41].ToUpper(); break;
                            case 128:
                                bihex = inputBytes[41].ToUpper(); break;
                            case 129:
                                bihex = inputBytes[42].ToUpper(); break;
                            case 130:
                                bihex = inputBytes[42].ToUpper(); break;
                            case 131:
                                bihex = inputBytes[42].ToUpper(); break;
                            case 132:
                                bihex = inputBytes[43].ToUpper(); break;
                            case 133:
                                bihex = inputBytes[43].ToUpper(); break;
                            case 134:
                                bihex = inputBytes[43].ToUpper(); break;
                            case 135:
                                bihex = inputBytes[44].ToUpper(); break;
                            case 136:
                                bihex = inputBytes[44].ToUpper(); break;
                            case 137:
                                bihex = inputBytes[44].ToUpper(); break;
                            case 138:
                                bihex = inputBytes[45].ToUpper(); break;
                            case 139:
                                bihex = inputBytes[45].ToUpper(); break;
                            case 140:
                                bihex = inputBytes[45].ToUpper(); break;
                            case 141:
                                bihex = inputBytes[46].ToUpper(); break;
                            case 142:
                                bihex = inputBytes[46].ToUpper(); break;
                            case 143:
                                bihex = inputBytes[46].ToUpper(); break;
                            case 144:
                                bihex = inputBytes[46].ToUpper(); break;
                        }


                    }
                    else
                    {
                        // Sets the limit message without changing msgstatus, so execution still
                        // reaches the enabling lines below.
                        this.newlblone.Text = "超過byte限制";
                    }




                    // Reached on both the within-limit and over-limit paths, but skipped when the
                    // try throws. These lines keep both boxes enabled after an RX pass.
                    this.metroTextBox7.Enabled = true;
                    this.metroTextBox8.Enabled = true;
                }
                catch
                {}






            }

            else
            {
                // On failure the selection starts at the end of the text, with length Text.Length.
                // RXTID keeps the count from the last passing run.
                metroTextBox7.Select(metroTextBox7.Text.Length, metroTextBox7.Text.Length);
            }
        }
    }
}
