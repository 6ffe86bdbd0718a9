/*
 * Checks the RX2 code typed into metroTextBox8 against a layout of two-character groups joined by
 * dashes. When the code breaks that layout, newlblone shows a format-error message; otherwise the
 * code is split into its groups. The checks run in a fixed order: first a test of the last
 * character alone, chosen by the text's length, then PanelTables.FollowsLayout over the whole
 * text, which can only turn a pass into a failure. The local msgstatus carries the verdict from
 * the checks to the split, empty meaning valid and "1" meaning the error is showing. For a valid
 * text the group count goes to RXTID2, and a group chosen by the text's length is taken out in
 * upper case.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;
using System.Linq;
using System.Dynamic;
using System.Net.Sockets;
using MetroFramework.Forms;
using Newtonsoft.Json;

namespace TALBETO
{
    public partial class NMainForm_p812new3   : MetroForm
    {
		/// <summary>
		/// Runs on each click of the box, so the verdict follows whatever text is there at that
		/// moment. Every length takes exactly one of the branches below, and each of them writes
		/// newlblone, so a message from an earlier click does not outlive a valid text.
		/// </summary>
		private void metroTextBox8_Click(object sender, EventArgs e)
        {
            // Each failing check sets this to "1" and each passing last-character check resets it
            // to empty. That is why FollowsLayout runs last and only ever sets it.
            string msgstatus="";
            string lastword="";
            // With three or more characters, the last character's place in the layout decides what
            // it must be. For a text of length n the last index is n-1, and n%3==0 puts that index
            // at 2 mod 3, a dash place. For example, "AB-" has n=3, so its last character must be
            // '-'.
            if(metroTextBox8.Text.Length>2)
            {
	            if(metroTextBox8.Text.Length%3==0)
	            {
	            	lastword=metroTextBox8.Text.Substring((metroTextBox8.Text.Length-1),1);
	            	if(lastword !="-")
	            	{
	            		newlblone.Text="RX2輸入格式錯誤,請重新輸入";
	            		msgstatus="1";
	            	}
	            	else
	            	{
	            		newlblone.Text="";
	            		msgstatus="";
	            	}
	            }
	            else
	            {
	            	// Any other length puts the last character inside a group, so it must be one
	            	// of letters; for example, "AB-C" has n=4 and checks 'C'.
	            	lastword=metroTextBox8.Text.Substring((metroTextBox8.Text.Length-1),1);
	            	if(lastword.IndexOfAny(letters)<0)
	            	{
	            		newlblone.Text="RX2輸入格式錯誤,請重新輸入";
	            		msgstatus="1";
	            	}
	            	else
	            	{
	            		newlblone.Text="";
	            		msgstatus="";
	            	}
	            }
            }
			// One or two characters are still inside the first group, so the last one must again
			// be one of letters. The length bounds keep this block and the one above apart, so for
			// any non-empty text exactly one of them runs.
			if(metroTextBox8.Text.Length>0 && !(metroTextBox8.Text.Length>2))
			{
				lastword=metroTextBox8.Text.Substring((metroTextBox8.Text.Length-1),1);
	            	if(lastword.IndexOfAny(letters)<0)
	            	{
	            		newlblone.Text="RX2輸入格式錯誤,請重新輸入";
	            		msgstatus="1";
	            	}
	            	else
	            	{
	            		newlblone.Text="";
	            		msgstatus="";
	            	}
			}
			// An empty box clears the message. FollowsLayout then returns true for "" because All
			// holds over no characters, so the split runs and RXTID2 shows 0.
			if(metroTextBox8.Text.Length==0)
            {
				newlblone.Text="";
	            msgstatus="";
            }
			// The tests above look at one character only, so a text such as "ABCD" passes the test
			// on 'D' yet has no dash at index 2. This walk over the whole text catches it and
			// overrides their verdict.
			if(!PanelTables.FollowsLayout(metroTextBox8.Text, letters))
			{
				newlblone.Text="RX2輸入格式錯誤,請重新輸入";
				msgstatus="1";
			}
            if(msgstatus=="")
			{
				// Puts the selection start at the end of the text before the split.
				metroTextBox8.Select(metroTextBox8.Text.Length, (metroTextBox8.Text.Length-1));
				try
	            {
	            	string[] mydata2= new string[] { };
					string b= metroTextBox8.Text ;
		
					// RemoveEmptyEntries drops the empty piece after a trailing dash, so "AB-CD-"
					// gives two groups, not three. A partial group still counts, so "AB-C" gives
					// {"AB","C"}.
					mydata2  = b.Split(new Char[] { '-' }, StringSplitOptions.RemoveEmptyEntries); 
	            	int hj=mydata2.Length;
		            string rx1_txt="";
		            // The group count is shown before the length test, so it is updated for every
		            // valid text, including one too long for the switch.
		            RXTID2.Text = hj.ToString();
		            // Texts of 144 characters or more get the byte-limit message in newlblone
		            // instead of a group pick.
		            if (b.Length<144)
				    {
				    	// For lengths 5 to 112 each case takes the group at index (n-2)/3. For
				    	// example, n=8 ("AB-CD-EF") gives 6/3=2, the third group "EF". Lengths
				    	// below 5 have no case and leave rx1_txt empty.
				    	switch(b.Length)
					      {
					    	
					    	  // Lengths 5 to 7 cover "AB-C" through "AB-CD-" with a following
					    	  // character, and each of them has a second group at index 1.
					    	  case 5:rx1_txt=mydata2[1].ToUpper();
					      		break;
							 

							  case 6:rx1_txt=mydata2[1].ToUpper();
					      		break;
							  
							  case 7:rx1_txt=mydata2[1].ToUpper();
					      		break;
							

					    	  // Lengths 8 to 10 are the first to hold a third group, so they take
					    	  // index 2.
					    	  case 8:rx1_txt=mydata2[2].ToUpper();
					      		break;
							  

							  case 9:rx1_txt=mydata2[2].ToUpper();
					      		break;

							
							  case 10:rx1_txt=mydata2[2].ToUpper();
					      		break;
								

					    	  case 11:rx1_txt=mydata2[3].ToUpper();
					      		break;
							 

							  case 12:rx1_txt=mydata2[3].ToUpper();
					      		break;
							  
							  case 13:rx1_txt=mydata2[3].ToUpper();
					      		break;
							

					    	  case 14:rx1_txt=mydata2[4].ToUpper();
					      		break;
							  

							  case 15:rx1_txt=mydata2[4].ToUpper();
					      		break;

							
							  case 16:rx1_txt=mydata2[4].ToUpper();
					      		break;
								

					    	  case 17:rx1_txt=mydata2[5].ToUpper();
					      		break;
							 

							  case 18:rx1_txt=mydata2[5].ToUpper();
					      		break;
							  
							  case 19:rx1_txt=mydata2[5].ToUpper();
					      		break;
							

					    	  case 20:rx1_txt=mydata2[6].ToUpper();
					      		break;
							  

							  case 21:rx1_txt=mydata2[6].ToUpper();
					      		break;

							
							  case 22:rx1_txt=mydata2[6].ToUpper();
					      		break;
								

					    	  case 23:rx1_txt=mydata2[7].ToUpper();
					      		break;
							 

							  case 24:rx1_txt=mydata2[7].ToUpper();
					      		break;
							  
							  case 25:rx1_txt=mydata2[7].ToUpper();
					      		break;
							

					    	  case 26:rx1_txt=mydata2[8].ToUpper();
					      		break;
							  

							  case 27:rx1_txt=mydata2[8].ToUpper();
					      		break;

							
							  case 28:rx1_txt=mydata2[8].ToUpper();
					      		break;
								

					    	  case 29:rx1_txt=mydata2[9].ToUpper();
					      		break;
							 

							  case 30:rx1_txt=mydata2[9].ToUpper();
					      		break;
							  
							  case 31:rx1_txt=mydata2[9].ToUpper();
					      		break;
							

					    	  case 32:rx1_txt=mydata2[10].ToUpper();
					      		break;
							  

							  case 33:rx1_txt=mydata2[10].ToUpper();
					      		break;

							
							  case 34:rx1_txt=mydata2[10].ToUpper();
					      		break;
								

					    	  case 35:rx1_txt=mydata2[11].ToUpper();
					      		break;
							 

							  case 36:rx1_txt=mydata2[11].ToUpper();
					      		break;
							  
							  case 37:rx1_txt=mydata2[11].ToUpper();
					      		break;
							

					    	  case 38:rx1_txt=mydata2[12].ToUpper();
					      		break;
							  

							  case 39:rx1_txt=mydata2[12].ToUpper();
					      		break;

							
							  case 40:rx1_txt=mydata2[12].ToUpper();
					      		break;
								

					    	  case 41:rx1_txt=mydata2[13].ToUpper();
					      		break;
							 

							  case 42:rx1_txt=mydata2[13].ToUpper();
					      		break;
							  
							  case 43:rx1_txt=mydata2[13].ToUpper();
					      		break;
							

					    	  case 44:rx1_txt=mydata2[14].ToUpper();
					      		break;
							  

							  case 45:rx1_txt=mydata2[14].ToUpper();
					      		break;

							
							  case 46:rx1_txt=mydata2[14].ToUpper();
					      		break;
								

					    	  case 47:rx1_txt=mydata2[15].ToUpper();
					      		break;
							 

							  case 48:rx1_txt=mydata2[15].ToUpper();
					      		break;
							  
							  case 49:rx1_txt=mydata2[15].ToUpper();
					      		break;
							

					    	  case 50:rx1_txt=mydata2[16].ToUpper();
					      		break;
							  

							  case 51:rx1_txt=mydata2[16].ToUpper();
					      		break;

							
							  case 52:rx1_txt=mydata2[16].ToUpper();
					      		break;
								

					    	  case 53:rx1_txt=mydata2[17].ToUpper();
					      		break;
							 

							  case 54:rx1_txt=mydata2[17].ToUpper();
					      		break;
							  
							  case 55:rx1_txt=mydata2[17].ToUpper();
					      		break;
							

					    	  case 56:rx1_txt=mydata2[18].ToUpper();
					      		break;
							  

							  case 57:rx1_txt=mydata2[18].ToUpper();
					      		break;

							
							  case 58:rx1_txt=mydata2[18].ToUpper();
					      		break;
								

					    	  case 59:rx1_txt=mydata2[19].ToUpper();
					      		break;
							 

							  case 60:rx1_txt=mydata2[19].ToUpper();
					      		break;
							  
							  case 61:rx1_txt=mydata2[19].ToUpper();
					      		break;
							

					    	  case 62:rx1_txt=mydata2[20].ToUpper();
					      		break;
							  

							  case 63:rx1_txt=mydata2[20].ToUpper();
					      		break;

							
							  case 64:rx1_txt=mydata2[20].ToUpper();
					      		break;
								

					    	  case 65:rx1_txt=mydata2[21].ToUpper();
					      		break;
							 

							  case 66:rx1_txt=mydata2[21].ToUpper();
					      		break;
							  
							  case 67:rx1_txt=mydata2[21].ToUpper();
					      		break;
							

					    	  case 68:rx1_txt=mydata2[22].ToUpper();
					      		break;
							  

							  case 69:rx1_txt=mydata2[22].ToUpper();
					      		break;

							
							  case 70:rx1_txt=mydata2[22].ToUpper();
					      		break;
								

					    	  case 71:rx1_txt=mydata2[23].ToUpper();
					      		break;
							 

							  case 72:rx1_txt=mydata2[23].ToUpper();
					      		break;
							  
							  case 73:rx1_txt=mydata2[23].ToUpper();
					      		break;
							

					    	  case 74:rx1_txt=mydata2[24].ToUpper();
					      		break;
							  

							  case 75:rx1_txt=mydata2[24].ToUpper();
					      		break;

							
							  case 76:rx1_txt=mydata2[24].ToUpper();
					      		break;
								

					    	  case 77:rx1_txt=mydata2[25].ToUpper();
					      		break;
							 

							  case 78:rx1_txt=mydata2[25].ToUpper();
					      		break;
							  
							  case 79:rx1_txt=mydata2[25].ToUpper();
					      		break;
							

					    	  case 80:rx1_txt=mydata2[26].ToUpper();
					      		break;
							  

							  case 81:rx1_txt=mydata2[26].ToUpper();
					      		break;

							
							  case 82:rx1_txt=mydata2[26].ToUpper();
					      		break;
								

					    	  case 83:rx1_txt=mydata2[27].ToUpper();
					      		break;
							 

							  case 84:rx1_txt=mydata2[27].ToUpper();
					      		break;
							  
							  case 85:rx1_txt=mydata2[27].ToUpper();
					      		break;
							

					    	  case 86:rx1_txt=mydata2[28].ToUpper();
					      		break;
							  

							  case 87:rx1_txt=mydata2[28].ToUpper();
					      		break;

							
							  case 88:rx1_txt=mydata2[28].ToUpper();
					      		break;
								

					    	  case 89:rx1_txt=mydata2[29].ToUpper();
					      		break;
							 

							  case 90:rx1_txt=mydata2[29].ToUpper();
					      		break;
							  
							  case 91:rx1_txt=mydata2[29].ToUpper();
					      		break;
							

					    	  case 92:rx1_txt=mydata2[30].ToUpper();
					      		break;
							  

							  case 93:rx1_txt=mydata2[30].ToUpper();
					      		break;

							
							  case 94:rx1_txt=mydata2[30].ToUpper();
					      		break;
								

					    	  case 95:rx1_txt=mydata2[31].ToUpper();
					      		break;
							 

							  case 96:rx1_txt=mydata2[31].ToUpper();
					      		break;
							  
							  case 97:rx1_txt=mydata2[31].ToUpper();
					      		break;
							

					    	  case 98:rx1_txt=mydata2[32].ToUpper();
					      		break;
							  

							  case 99:rx1_txt=mydata2[32].ToUpper();
					      		break;

							
							  case 100:rx1_txt=mydata2[32].ToUpper();
					      		break;
								

					    	  case 101:rx1_txt=mydata2[33].ToUpper();
					      		break;
							 

							  case 102:rx1_txt=mydata2[33].ToUpper();
					      		break;
							  
							  case 103:rx1_txt=mydata2[33].ToUpper();
					      		break;
							

					    	  case 104:rx1_txt=mydata2[34].ToUpper();
					      		break;
							  

							  case 105:rx1_txt=mydata2[34].ToUpper();
					      		break;

							
							  case 106:rx1_txt=mydata2[34].ToUpper();
					      		break;
								

					    	  case 107:rx1_txt=mydata2[35].ToUpper();
					      		break;
							 

							  case 108:rx1_txt=mydata2[35].ToUpper();
					      		break;
							  
							  case 109:rx1_txt=mydata2[35].ToUpper();
					      		break;
							

					    	  case 110:rx1_txt=mydata2[36].ToUpper();
					      		break;
							  

							  case 111:rx1_txt=mydata2[36].ToUpper();
					      		break;

							
							  case 112:rx1_txt=mydata2[36].ToUpper();
					      		break;
								


							  // From length 114 on, each run of three lengths starts one later
							  // than (n-2)/3 gives. So 114 to 116 take index 37, and 141 to 143
							  // take index 46.
							  case 114:rx1_txt=mydata2[37].ToUpper();
					      		break;
							 

							  case 115:rx1_txt=mydata2[37].ToUpper();
					      		break;
							  
							  case 116:rx1_txt=mydata2[37].ToUpper();
					      		break;
							

					    	  case 117:rx1_txt=mydata2[38].ToUpper();
					      		break;
							  

							  case 118:rx1_txt=mydata2[38].ToUpper();
					      		break;

							
							  case 119:rx1_txt=mydata2[38].ToUpper();
					      		break;
								

					    	  case 120:rx1_txt=mydata2[39].ToUpper();
					      		break;
							 

							  case 121:rx1_txt=mydata2[39].ToUpper();
					      		break;
							  
							  case 122:rx1_txt=mydata2[39].ToUpper();
					      		break;
							

					    	  case 123:rx1_txt=mydata2[40].ToUpper();
					      		break;
							  

							  case 124:rx1_txt=mydata2[40].ToUpper();
					      		break;

							
							  case 125:rx1_txt=mydata2[40].ToUpper();
					      		break;
								

					    	  case 126:rx1_txt=mydata2[41].ToUpper();
					      		break;
							 

							  case 127:rx1_txt=mydata2[41].ToUpper();
					      		break;
							  
							  case 128:rx1_txt=mydata2[41].ToUpper();
					      		break;
							

					    	  case 129:rx1_txt=mydata2[42].ToUpper();
					      		break;
							  

							  case 130:rx1_txt=mydata2[42].ToUpper();
					      		break;

							
							  case 131:rx1_txt=mydata2[42].ToUpper();
					      		break;
								

					    	  case 132:rx1_txt=mydata2[43].ToUpper();
					      		break;
							 

							  case 133:rx1_txt=mydata2[43].ToUpper();
					      		break;
							  
							  case 134:rx1_txt=mydata2[43].ToUpper();
					      		break;
							

					    	  case 135:rx1_txt=mydata2[44].ToUpper();
					      		break;
							  

							  case 136:rx1_txt=mydata2[44].ToUpper();
					      		break;

							
							  case 137:rx1_txt=mydata2[44].ToUpper();
					      		break;
								

					    	  case 138:rx1_txt=mydata2[45].ToUpper();
					      		break;
							 

							  case 139:rx1_txt=mydata2[45].ToUpper();
					      		break;
							  
							  case 140:rx1_txt=mydata2[45].ToUpper();
					      		break;
							

					    	  case 141:rx1_txt=mydata2[46].ToUpper();
					      		break;
							  

							  case 142:rx1_txt=mydata2[46].ToUpper();
					      		break;

							
							  case 143:rx1_txt=mydata2[46].ToUpper();
					      		break;
								
							    case 144:rx1_txt=mydata2[46].ToUpper();
					      		break;
						      }
				    }
				    else
				    {
				        newlblone.Text="超過byte限制";
				    }
		            metroTextBox8.Enabled=true;
		            metroTextBox8.Enabled=true;
		        }
		        catch
		        {
		        }
	    	}
	    	else
			{
				// A failed check skips the split and leaves RXTID2 as it was, only moving the
				// selection.
				metroTextBox8.Select(metroTextBox8.Text.Length, (metroTextBox8.Text.Length));
			}
        }
        void metroTextBox5_Click(object sender, EventArgs e)
        {

        }
        void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
			
        }
    }
}
