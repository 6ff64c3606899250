/*
 * Drives the EMV steps of a card session on this form. It ticks the IAC default boxes from a bit
 * string and runs a PIN VERIFY through RunApdu. It composes the data for the first and second
 * GENERATE AC from the tags named in the CDOL1 and CDOL2 text, and splits a CVM list into up to
 * five rules. Both GENERATE AC methods only build hex text and log it with a fixed reply.
 * Found_Cdol1 must run before Found_Cdol2, because the second reuses the amount that the first
 * leaves in the montant_temp field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Globalization;


namespace TorteRix 
{
	public partial class PBCARDForm : System.Windows.Forms.Form
	{

/*********************************************************************************************************************/
		
		#region Operation_EMV
		
		private void Remplissage_Iac_Default()																												// FILL IAC DEFAULT CHECKBOXES FROM BINARY VALUE
		{
			// The array order maps index i to the i-th character of binaryIac_Default, counted
			// from the left.
			CheckBox[] iacDefault = new CheckBox[] {
				IacDefault1, IacDefault2, IacDefault3, IacDefault4, IacDefault5, IacDefault6, IacDefault7, IacDefault8,
				IacDefault9, IacDefault10, IacDefault11, IacDefault12, IacDefault13, IacDefault14, IacDefault15, IacDefault16,
				IacDefault17, IacDefault18, IacDefault19, IacDefault20, IacDefault21, IacDefault22, IacDefault23, IacDefault24,
				IacDefault25, IacDefault26, IacDefault27, IacDefault28, IacDefault29, IacDefault30, IacDefault31, IacDefault32,
				IacDefault33, IacDefault34, IacDefault35, IacDefault36, IacDefault37, IacDefault38, IacDefault39, IacDefault40 };
			
			// binaryIac_Default must hold at least 40 characters, or Substring throws
			// ArgumentOutOfRangeException.
			for(int i = 0; i < iacDefault.Length; i++)
			{
				// Only a "1" changes a box, and it only sets Checked. A box that is already
				// checked stays checked when its bit is "0".
				if(binaryIac_Default.Substring(i,1).Equals("1"))
				{
					iacDefault[i].CheckState = CheckState.Checked;
				}
			}
		}
		//............................................................................................................................................
		private void Verify()																																// VERIFY CODE PIN
		{
			String Xpin = Code_Pin;
			// Code_Pin needs at least four characters. "1234" becomes "12 34" so it can be placed
			// in the spaced hex APDU text.
			Xpin = Xpin.Substring(0,2) + " " + Xpin.Substring(2,2);
			
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n ACTION : ");
			ResultTextBox.SelectionColor = Color.Green;
			ResultTextBox.AppendText("VERIFY PIN");
			ResultTextBox.SelectionColor = Color.Black;
			// This is a VERIFY command: INS 20, P2 80 for a plaintext PIN, and Lc 08 for an
			// eight-byte PIN block. The block starts with 24 (format 2, four digits), and FF bytes
			// fill it to eight bytes, so only a four-digit PIN fits.
			RunApdu("00 20 00 80 08 24 " + Xpin + " FF FF FF FF FF");
			
			// This clears the output of any earlier GENERATE AC run, so the new session starts
			// with empty result boxes.
			Value_Server.Clear();
			Value2_Generate.Clear();
			ValueFirst_Generate.Clear();
			
			// Success is decided by comparing Code_Pin with a fixed string, not by the status word
			// that RunApdu gets back.
			if(Code_Pin.Equals("9232"))
			{
				ValueAsciitextBox.Text = ValueAsciitextBox.Text + "\r\nPIN OK ...\r\n";
				// Setting Step to 1 moves the step-by-step sequence on, and the button labels now
				// offer the first GENERATE AC as the next action.
				Step = 1;
				buttonConvAscii.Enabled = true;
				buttonStepByStepNow.Text = "    VERIFY   ";
				buttonStepByStep.Text = "    FIRST GENERATE AC   ";
			}
			
			else
			{
				ValueAsciitextBox.Text = ValueAsciitextBox.Text + "\r\nINCORRECT PIN ...\r\n";
				ValueAsciitextBox.Text = ValueAsciitextBox.Text + "ENTER PIN ...\r\n";
				// Clearing Code_Pin makes the next attempt start from an empty entry.
				Code_Pin = "";
				ResultTextBox.AppendText("\r\nPIN TRY NUMBER\r\n");
				
				ResultTextBox.SelectionColor = Color.Black;
				// This is a GET DATA command for tag 9F17, the PIN Try Counter, with Le 04.
				RunApdu("80 CA 9F 17 04");
			}
		}
		//............................................................................................................................................
		private void Found_Cdol1(int type_cryp)																												// CREATION DATA FOR FIRST GENERATE AC
		{
			// Cdol1_Temp is rebuilt on every call. montant_temp is a shared field that Found_Cdol2
			// reads later.
			Cdol1_Temp = "" ;					
			montant_temp = tag_montant;
			
			// Tag presence is tested by substring match on the Cdol1 text. Fields are always
			// appended in the order of these checks, whatever order Cdol1 lists them in.
			if(Cdol1.Contains("9F02"))
			{
				if(montant_temp.Contains("."))
				{ montant_temp = montant_temp.Replace(".","");}
				if (montant_temp.Contains("\r\n"))
				{montant_temp = montant_temp.Replace("\r\n","");}
				if (montant_temp.Contains("\n"))
				{montant_temp = montant_temp.Replace("\n","");}
				if (montant_temp.Contains(" "))
				{montant_temp = montant_temp.Replace(" ","");}
				
				// For example, "12.50" is stripped to "1250", padded to "000000001250", and then
				// grouped as "00 00 00 00 12 50 ", six bytes with a trailing space.
				montant_temp = montant_temp.PadLeft(12,'0');
				montant_temp = montant_temp.ToUpper();
				montant_temp = montant_temp.Substring(0,2) + " "+ montant_temp.Substring(2,2) + " " + montant_temp.Substring(4,2) + " " + montant_temp.Substring(6,2) + " " + montant_temp.Substring(8,2) + " " + montant_temp.Substring(10,2) + " ";
				Cdol1_Temp += montant_temp;
			}
			if(Cdol1.Contains("9F03")) 	 
			{	
				// 9F03 receives the same value as 9F02. When 9F02 is absent, montant_temp is still
				// the unformatted tag_montant.
				Cdol1_Temp += montant_temp;
			}
			
			if(Cdol1.Contains("9F1A")) 	 
			{ Cdol1_Temp += " 02 50 ";}
			
			if(Cdol1.Contains("95")) 	 
			{
				// This builds a 44-character binary string: "1111" followed by one TabIndex digit
				// per TVR box. Each TabIndex must be 0 or 1 so that the string stays binary and 44
				// characters long.
				string TVR_Temp_O = "1111" + TVRterminal1.TabIndex.ToString() + TVRterminal2.TabIndex.ToString() + TVRterminal3.TabIndex.ToString()+TVRterminal4.TabIndex.ToString()
					+TVRterminal5.TabIndex.ToString()+TVRterminal6.TabIndex.ToString()+TVRterminal7.TabIndex.ToString()+TVRterminal8.TabIndex.ToString()
					+TVRterminal9.TabIndex.ToString()+TVRterminal10.TabIndex.ToString()+TVRterminal11.TabIndex.ToString()+TVRterminal12.TabIndex.ToString()
					+TVRterminal13.TabIndex.ToString()+TVRterminal14.TabIndex.ToString()+TVRterminal15.TabIndex.ToString()+TVRterminal16.TabIndex.ToString()
					+TVRterminal17.TabIndex.ToString()+TVRterminal18.TabIndex.ToString()+TVRterminal19.TabIndex.ToString()+TVRterminal20.TabIndex.ToString()
					+TVRterminal21.TabIndex.ToString()+TVRterminal22.TabIndex.ToString()+TVRterminal23.TabIndex.ToString()+TVRterminal24.TabIndex.ToString()
					+TVRterminal25.TabIndex.ToString()+TVRterminal26.TabIndex.ToString()+TVRterminal27.TabIndex.ToString()+TVRterminal28.TabIndex.ToString()
					+TVRterminal29.TabIndex.ToString()+TVRterminal30.TabIndex.ToString()+TVRterminal31.TabIndex.ToString()+TVRterminal32.TabIndex.ToString()
					+TVRterminal33.TabIndex.ToString()+TVRterminal34.TabIndex.ToString()+TVRterminal35.TabIndex.ToString()+TVRterminal36.TabIndex.ToString()
					+TVRterminal37.TabIndex.ToString()+TVRterminal38.TabIndex.ToString()+TVRterminal39.TabIndex.ToString()+TVRterminal40.TabIndex.ToString()		;
				// The "1111" prefix keeps the leading zeros through the conversion. All bits clear
				// gives "1111" plus 40 zeros, which is F0000000000 in hex. Remove then drops the F
				// and leaves ten hex digits, which is five bytes.
				TVR_Temp = Convert.ToString(Convert.ToInt64(TVR_Temp_O,2),16);
				TVR_Temp = TVR_Temp.ToUpper();
				TVR_Temp = TVR_Temp.Remove(0,1);

				// If fewer than ten digits remain, five zero bytes are used in their place.
				if (TVR_Temp.Length < 10)
				{
					TVR_Temp = "0000000000";
				}
				// The ten digits are split into five space-separated bytes, each followed by a
				// space.
				TVR_Temp = TVR_Temp.Substring(0,2) + " "+ TVR_Temp.Substring(2,2) + " " + TVR_Temp.Substring(4,2) + " " + TVR_Temp.Substring(6,2) + " " + TVR_Temp.Substring(8,2) + " ";
				Cdol1_Temp += TVR_Temp;
			}
			
			if(Cdol1.Contains("5F2A")) 	 
			{ Cdol1_Temp += " 09 78 ";}
			
			if(Cdol1.Contains("9A"))
			{ Cdol1_Temp += date1.ToString("yy MM dd ", CultureInfo.InvariantCulture) ;}
			
			if(Cdol1.Contains("9C")) 	 
			{ Cdol1_Temp += " 00 ";}
			
			if(Cdol1.Contains("9F37")) 	 
			{ Cdol1_Temp +=	 "00 00 00 00 ";}
			
			// These replacements run over the whole accumulated string, not just the date. ":" and
			// "/" become spaces, and "2013" is split into two bytes.
			if(Cdol1_Temp.Contains(":"))
			{Cdol1_Temp = Cdol1_Temp.Replace(":"," ");}
			if(Cdol1_Temp.Contains("/")) 	 
			{Cdol1_Temp = Cdol1_Temp.Replace("/"," ");}
			if(Cdol1_Temp.Contains("2013")) 	 
			{Cdol1_Temp = Cdol1_Temp.Replace("2013","20 13");}
			
			buttonStepByStepNow.Text = "    FIRST GENERATE AC  ";
			buttonStepByStep.Text = "    2nd GENERATE AC  ";
			
			// type_cryp is compared with each of three constants. If it matches none of them,
			// ValueFirst_Generate stays as it was cleared in Verify.
			if(type_cryp == ARQC_Crypto)
			{ValueFirst_Generate.Text = "1st GENERATE AC\r\n\r\nARQC\r\n80 " + L_Cdol1 + Cdol1_Temp;}
			if(type_cryp == AAC_Crypto)
			{ValueFirst_Generate.Text = "1st GENERATE AC\r\n\r\nAAC\r\n80 " + L_Cdol1 + Cdol1_Temp;}
			if(type_cryp == TC_Crypto)
			{ValueFirst_Generate.Text = "1st GENERATE AC\r\n\r\nTC\r\n80 " + L_Cdol1 + Cdol1_Temp;}
			
			// The log shows the composed command. The RECEIVED and RETURN CODE lines are fixed
			// text, not a response read from the card.
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n ACTION : ");
			ResultTextBox.SelectionColor = Color.Green;
			ResultTextBox.AppendText(" FIRST GENERATE AC");
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n SEND : ");
			ResultTextBox.SelectionColor = Color.Blue;
			ResultTextBox.AppendText("80 "+ L_Cdol1 + " " + Cdol1_Temp);
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n RECEIVED : ");
			ResultTextBox.SelectionColor = Color.Red;
			ResultTextBox.AppendText(" 80 FC FC 1E 18 06 00 00 00 90 00");
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n RETURN CODE: ");
			ResultTextBox.SelectionColor = Color.Green;
			ResultTextBox.AppendText(" 9000 -Success\r\n\r\n");
		}
		//............................................................................................................................................
		private void Found_Cdol2()																															// CREATION DATA FOR SECOND GENERATE AC
		{
			// Cdol2_Temp is rebuilt on every call, and it uses montant_temp as Found_Cdol1 left
			// it.
			Cdol2_Temp = "" ;
			// The 8A field always gets the single byte 00.
			if(Cdol2.Contains("8A")) 	 
			{ Cdol2_Temp += " 00 ";}
			
			if(Cdol2.Contains("9F02"))
			{
				if(montant_temp.Contains("."))
				{ montant_temp = montant_temp.Replace(".","");}
				if (montant_temp.Contains("\r\n"))
				{montant_temp = montant_temp.Replace("\r\n","");}
				// When CDOL1 held 9F02, montant_temp is already padded and grouped, so it is used
				// as is. Otherwise it is padded to twelve digits and grouped into six bytes here.
				// This path removes only "." and "\r\n", not lone "\n" or spaces.
				if(!Cdol1.Contains("9F02"))
				{ montant_temp = montant_temp.PadLeft(12,'0'); montant_temp = montant_temp.Substring(0,2) + " "+ montant_temp.Substring(2,2) + " " + montant_temp.Substring(4,2) + " " + montant_temp.Substring(6,2) + " " + montant_temp.Substring(8,2) + " " + montant_temp.Substring(10,2) + " ";}
				Cdol2_Temp += montant_temp;
			}
			
			
			if(Cdol2.Contains("9F03")) 	 
			{	
				Cdol2_Temp += montant_temp;
			}
			
			if(Cdol2.Contains("9F1A")) 	 
			{ Cdol2_Temp += " 02 50 ";}
			
			// This builds the same TVR as in Found_Cdol1, from the same TabIndex digits, with the
			// same conditions on its digits and its five-byte output.
			if(Cdol2.Contains("95")) 	 
			{
				string TVR_Temp_O = "1111" + TVRterminal1.TabIndex.ToString() + TVRterminal2.TabIndex.ToString() + TVRterminal3.TabIndex.ToString()+TVRterminal4.TabIndex.ToString()
					+TVRterminal5.TabIndex.ToString()+TVRterminal6.TabIndex.ToString()+TVRterminal7.TabIndex.ToString()+TVRterminal8.TabIndex.ToString()
					+TVRterminal9.TabIndex.ToString()+TVRterminal10.TabIndex.ToString()+TVRterminal11.TabIndex.ToString()+TVRterminal12.TabIndex.ToString()
					+TVRterminal13.TabIndex.ToString()+TVRterminal14.TabIndex.ToString()+TVRterminal15.TabIndex.ToString()+TVRterminal16.TabIndex.ToString()
					+TVRterminal17.TabIndex.ToString()+TVRterminal18.TabIndex.ToString()+TVRterminal19.TabIndex.ToString()+TVRterminal20.TabIndex.ToString()
					+TVRterminal21.TabIndex.ToString()+TVRterminal22.TabIndex.ToString()+TVRterminal23.TabIndex.ToString()+TVRterminal24.TabIndex.ToString()
					+TVRterminal25.TabIndex.ToString()+TVRterminal26.TabIndex.ToString()+TVRterminal27.TabIndex.ToString()+TVRterminal28.TabIndex.ToString()
					+TVRterminal29.TabIndex.ToString()+TVRterminal30.TabIndex.ToString()+TVRterminal31.TabIndex.ToString()+TVRterminal32.TabIndex.ToString()
					+TVRterminal33.TabIndex.ToString()+TVRterminal34.TabIndex.ToString()+TVRterminal35.TabIndex.ToString()+TVRterminal36.TabIndex.ToString()
					+TVRterminal37.TabIndex.ToString()+TVRterminal38.TabIndex.ToString()+TVRterminal39.TabIndex.ToString()+TVRterminal40.TabIndex.ToString()		;
				TVR_Temp = Convert.ToString(Convert.ToInt64(TVR_Temp_O,2),16);
				TVR_Temp = TVR_Temp.ToUpper();
				TVR_Temp = TVR_Temp.Remove(0,1);

				if (TVR_Temp.Length < 10)
				{
					TVR_Temp = "0000000000";
				}
				TVR_Temp = TVR_Temp.Substring(0,2) + " "+ TVR_Temp.Substring(2,2) + " " + TVR_Temp.Substring(4,2) + " " + TVR_Temp.Substring(6,2) + " " + TVR_Temp.Substring(8,2) + " ";
				
				Cdol2_Temp += TVR_Temp;
			}
			
			if(Cdol2.Contains("5F2A")) 	 
			{ Cdol2_Temp += " 09 78 ";}
			
			if(Cdol2.Contains("9A"))
			{ Cdol2_Temp += date1.ToString("yy MM dd ", CultureInfo.InvariantCulture) ;}
			
			if(Cdol2.Contains("9C")) 	 
			{ Cdol2_Temp += " 00 ";}
			
			// This is the last field, so it is appended without a trailing space.
			if(Cdol2.Contains("9F37")) 	 
			{ Cdol2_Temp +=	 "00 00 00 00";}
			
			if(Cdol2_Temp.Contains(":"))
			{Cdol2_Temp = Cdol2_Temp.Replace(":"," ");}
			if(Cdol2_Temp.Contains("/")) 	 
			{Cdol2_Temp = Cdol2_Temp.Replace("/"," ");}
			// As in Found_Cdol1, this cleanup applies to the whole Cdol2_Temp string.
			if(Cdol2_Temp.Contains("2013")) 	 
			{Cdol2_Temp = Cdol2_Temp.Replace("2013","20 13");}
			
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n ACTION : ");
			ResultTextBox.SelectionColor = Color.Green;
			ResultTextBox.AppendText(" SECOND GENERATE AC");
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n SEND : ");
			ResultTextBox.SelectionColor = Color.Blue;
			ResultTextBox.AppendText("80 "+ L_Cdol2 + " " + Cdol2_Temp);
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n RECEIVED : ");
			ResultTextBox.SelectionColor = Color.Red;
			// The RECEIVED text is a fixed string, the same as the first GENERATE AC reply except
			// for its first byte.
			ResultTextBox.AppendText(" 00 FC FC 1E 18 06 00 00 00 90 00");
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n RETURN CODE: ");
			ResultTextBox.SelectionColor = Color.Green;
			ResultTextBox.AppendText("9000 -Success \r\n\r\n");
		}
		//............................................................................................................................................
		private void Remplissage_CVM_list()
		{
			// Cvm_list is read as hex text without spaces: 8 characters for X, 8 characters for Y,
			// then 4 characters per rule (2 for the code, 2 for the condition), for up to five
			// rules.
			string X_Value = "";
			string Y_Value = "";
			string cvm_p1;
			string cvm_c1;
			string cvm_p2 = "";
			string cvm_c2 = "";
			string cvm_p3 = "";
			string cvm_c3 = "";
			string cvm_p4 = "";
			string cvm_c4 = "";
			string cvm_p5 = "";
			string cvm_c5 = "";
		
			// All five rows are cleared first, so rows past the end of the list stay empty.
			CVM1.Clear();Cond1.Clear();
			CVM2.Clear();Cond2.Clear();
			CVM3.Clear();Cond3.Clear();
			CVM4.Clear();Cond4.Clear();
			CVM5.Clear();Cond5.Clear();
			
			
			CVR1_bit1.Clear();CVR1_bit2.Clear();CVR1_bit3.Clear();CVR1_bit4.Clear();CVR1_bit5.Clear();CVR1_bit6.Clear();CVR1_bit7.Clear();CVR1_bit8.Clear();CVR1.Clear();
			CVR2_bit1.Clear();CVR2_bit2.Clear();CVR2_bit3.Clear();CVR2_bit4.Clear();CVR2_bit5.Clear();CVR2_bit6.Clear();CVR2_bit7.Clear();CVR2_bit8.Clear();CVR2.Clear();
			CVR3_bit1.Clear();CVR3_bit2.Clear();CVR3_bit3.Clear();CVR3_bit4.Clear();CVR3_bit5.Clear();CVR3_bit6.Clear();CVR3_bit7.Clear();CVR3_bit8.Clear();CVR3.Clear();
			CVR4_bit1.Clear();CVR4_bit2.Clear();CVR4_bit3.Clear();CVR4_bit4.Clear();CVR4_bit5.Clear();CVR4_bit6.Clear();CVR4_bit7.Clear();CVR4_bit8.Clear();CVR4.Clear();
			CVR5_bit1.Clear();CVR5_bit2.Clear();CVR5_bit3.Clear();CVR5_bit4.Clear();CVR5_bit5.Clear();CVR5_bit6.Clear();CVR5_bit7.Clear();CVR5_bit8.Clear();CVR5.Clear();
			CVM_Description1.Clear();
			CVM_Description2.Clear();
			CVM_Description3.Clear();
			CVM_Description4.Clear();
			CVM_Description5.Clear();
			
			X_Montant.Clear();
			Y_Montant.Clear();
			
			// X and Y are shown as raw hex text, with no numeric conversion.
			X_Value = Cvm_list.Substring(0,8);
			X_Montant.Text = X_Value;
			
			Y_Value = Cvm_list.Substring(8,8);
			Y_Montant.Text = Y_Value;
			
			cvm_p1 = Cvm_list.Substring(16,2);
			cvm_c1 = Cvm_list.Substring(18,2);
			
			CVM1.Text = cvm_p1;
			Cond1.Text = cvm_c1;
			
			// The "F" prefix makes the binary string 12 bits long with a known top nibble. For
			// example, code "1E" gives "F1E", which is 111100011110 in binary. Remove(0,4) leaves
			// "00011110", keeping the leading zeros of the byte.
			string word_p1 = Convert.ToString(Convert.ToInt32("F"+CVM1.Text,16),2);
			word_p1 = word_p1.Remove(0,4);
			// The first bit box always shows 0, whatever the top bit of the code is.
			CVR1_bit1.Text = "0";
			CVR1_bit2.Text = word_p1.Substring(1,1);
			CVR1_bit3.Text = word_p1.Substring(2,1);
			CVR1_bit4.Text = word_p1.Substring(3,1);
			CVR1_bit5.Text = word_p1.Substring(4,1);
			CVR1_bit6.Text = word_p1.Substring(5,1);
			CVR1_bit7.Text = word_p1.Substring(6,1);
			CVR1_bit8.Text = word_p1.Substring(7,1);
			
			CVR1.Text = Cond1.Text;
			
			// Verification_CVM receives the low six bits of the code and the condition byte. It
			// leaves its text in CVM_Descript, which is read on the next line, so this call has to
			// come first.
			Verification_CVM(word_p1.Substring(2,6), CVR1.Text);
			CVM_Description1.Text = CVM_Descript;
			
			// Each later rule is read only when the list runs past the previous entry. Its
			// Substring calls need the full four characters, so entries are expected to be whole.
			// Anything after the fifth rule is ignored.
			if(Cvm_list.Length > 21)
			{
				cvm_p2 = Cvm_list.Substring(20,2);
				cvm_c2 = Cvm_list.Substring(22,2);
				
				CVM2.Text = cvm_p2;
				Cond2.Text = cvm_c2;
				
				string word_p2 = Convert.ToString(Convert.ToInt32("F" + CVM2.Text,16),2);
				word_p2 = word_p2.Remove(0,4);
				CVR2_bit1.Text = "0";
				CVR2_bit2.Text = word_p2.Substring(1,1);
				CVR2_bit3.Text = word_p2.Substring(2,1);
				CVR2_bit4.Text = word_p2.Substring(3,1);
				CVR2_bit5.Text = word_p2.Substring(4,1);
				CVR2_bit6.Text = word_p2.Substring(5,1);
				CVR2_bit7.Text = word_p2.Substring(6,1);
				CVR2_bit8.Text = word_p2.Substring(7,1);
				
				CVR2.Text = Cond2.Text;
				
				Verification_CVM(word_p2.Substring(2,6), CVR2.Text);
				CVM_Description2.Text = CVM_Descript;
			}
			
			if(Cvm_list.Length > 25)
			{
				cvm_p3 = Cvm_list.Substring(24,2);
				cvm_c3 = Cvm_list.Substring(26,2);
				
				CVM3.Text = cvm_p3;
				Cond3.Text = cvm_c3;
				
				string word_p3 = Convert.ToString(Convert.ToInt32("F" + CVM3.Text,16),2);
				word_p3 = word_p3.Remove(0,4);
				CVR3_bit1.Text = "0";
				CVR3_bit2.Text = word_p3.Substring(1,1);
				CVR3_bit3.Text = word_p3.Substring(2,1);
				CVR3_bit4.Text = word_p3.Substring(3,1);
				CVR3_bit5.Text = word_p3.Substring(4,1);
				CVR3_bit6.Text = word_p3.Substring(5,1);
				CVR3_bit7.Text = word_p3.Substring(6,1);
				CVR3_bit8.Text = word_p3.Substring(7,1);
				
				CVR3.Text = Cond3.Text;
				
				Verification_CVM(word_p3.Substring(2,6), CVR3.Text);
				CVM_Description3.Text = CVM_Descript;
			}
			
			if(Cvm_list.Length > 29)
			{
				cvm_p4 = Cvm_list.Substring(28,2);
				cvm_c4 = Cvm_list.Substring(30,2);
				
				CVM4.Text = cvm_p4;
				Cond4.Text = cvm_c4;
				
				string word_p4 = Convert.ToString(Convert.ToInt32("F" + CVM4.Text,16),2);
				word_p4 = word_p4.Remove(0,4);
				CVR4_bit1.Text = "0";
				CVR4_bit2.Text = word_p4.Substring(1,1);
				CVR4_bit3.Text = word_p4.Substring(2,1);
				CVR4_bit4.Text = word_p4.Substring(3,1);
				CVR4_bit5.Text = word_p4.Substring(4,1);
				CVR4_bit6.Text = word_p4.Substring(5,1);
				CVR4_bit7.Text = word_p4.Substring(6,1);
				CVR4_bit8.Text = word_p4.Substring(7,1);
				
				CVR4.Text = Cond4.Text;
				
				Verification_CVM(word_p4.Substring(2,6), CVR4.Text);
				CVM_Description4.Text = CVM_Descript;
			}
			
			if(Cvm_list.Length > 33)
			{
				cvm_p5 = Cvm_list.Substring(32,2);
				cvm_c5 = Cvm_list.Substring(34,2);
				
				CVM5.Text = cvm_p5;
				Cond5.Text = cvm_c5;
				
				string word_p5 = Convert.ToString(Convert.ToInt32("F" + CVM5.Text,16),2);
				word_p5 = word_p5.Remove(0,4);
				CVR5_bit1.Text = "0";
				CVR5_bit2.Text = word_p5.Substring(1,1);
				CVR5_bit3.Text = word_p5.Substring(2,1);
				CVR5_bit4.Text = word_p5.Substring(3,1);
				CVR5_bit5.Text = word_p5.Substring(4,1);
				CVR5_bit6.Text = word_p5.Substring(5,1);
				CVR5_bit7.Text = word_p5.Substring(6,1);
				CVR5_bit8.Text = word_p5.Substring(7,1);
				
				CVR5.Text = Cond5.Text;
				// Like the rows above it, the fifth description comes from the shared
				// CVM_Descript, filled by this call.
				Verification_CVM(word_p5.Substring(2,6), CVR5.Text);
				CVM_Description5.Text = CVM_Descript;
			}
		}
		#endregion
	}
}
