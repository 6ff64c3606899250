/*
 * Handles the APDU console side of the form. It filters hex input in the data and Le boxes before
 * rebuilding the raw APDU text, and keeps the result log scrolled to its end. It saves that log to
 * a script file in which each "Sending" line becomes a '#' comment followed by the bare hex
 * command. Replaying a logged session reads such a file back and passes each hex-only line to
 * RunApdu in file order, so a saved log can be rerun as a script. Other handlers send one byte
 * stepped from 0x00 to 0xFE through RunApdu, run a Desfire authentication with a stored key, copy
 * check box states into form fields, and record each Tac check box's state in its own TabIndex.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace TorteRix
{
	/// <summary>
	/// Summary description for PBCARDForm.
	/// </summary>
	public partial class PBCARDForm : System.Windows.Forms.Form
	{
		//! regexp pour controler que l'on ne saisit que des chiffres
		private void DataintextBox_TextChanged(object sender, System.EventArgs e)
		{
			// The pattern accepts any number of hex digits of either case and nothing else, so an
			// empty box also matches.
			Regex l_Regexp = new Regex("^[0-9a-fA-F]*$");
			// Without braces, the block below belongs to the inner if, so empty text and valid
			// text both fall through to UpdateRawApduText.
			if (DataintextBox.Text.Length>0 )
				if (!l_Regexp.IsMatch(DataintextBox.Text))
			{
				// Drops the last character, on the expectation that the bad one was just typed at
				// the end. Setting Text raises TextChanged again, so the handler runs once more on
				// the shortened text and repeats until the text is valid, then rebuilds the APDU
				// from that nested call.
				DataintextBox.Text=DataintextBox.Text.Remove(DataintextBox.Text.Length-1);
				DataintextBox.Focus() ;
				// Puts the caret back at the end, because reassigning Text moves it.
				DataintextBox.SelectionStart=DataintextBox.Text.Length;
				// Returning here stops the outer call from rebuilding the APDU a second time after
				// the nested call has already done so.
				return;
			}
			UpdateRawApduText() ;
		}

		//! regexp pour controler que l'on ne saisit que des chiffres
		private void LetextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Le must be one or two hex digits, so typing a third digit fails the match. For
			// example "1A3" is cut back to "1A".
			Regex l_Regexp = new Regex("^[0-9a-fA-F]{1,2}$");
			if (LetextBox.Text.Length>0 )
				if (!l_Regexp.IsMatch(LetextBox.Text))
				{
					// As with the data box, shortening Text re-enters this handler, which checks
					// the shorter value again.
					LetextBox.Text=LetextBox.Text.Remove(LetextBox.Text.Length-1);
					LetextBox.Focus() ;
					LetextBox.SelectionStart=LetextBox.Text.Length;
					return;
				}
			UpdateRawApduText() ;
		}

		/// <summary>
		/// Runs on every append to the result box.
		/// </summary>
		private void ResultTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Moves the caret to the end with an empty selection, so ScrollToCaret brings the
			// newest output into view.
			ResultTextBox.Select(ResultTextBox.Text.Length,0);
			ResultTextBox.ScrollToCaret();
		}


		private void splitContainer4_Panel2_Resize(object sender, System.EventArgs e)
		{
			// Pins the clear-history button 36 pixels in from the panel's right edge and 3 pixels
			// from its top whenever the panel is resized.
			buttonClearHisto.Location = new System.Drawing.Point(splitContainer4.Panel2.Width - 36, 3);
		}

		private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// An empty log is never saved and no dialog opens.
			string lines=ResultTextBox.Text;
			if (lines!="")
			{
				// The first save asks for a file name through the dialog, whose FileOk handler
				// stores it and writes. Later saves go straight to writeFile and overwrite that
				// same file without asking again.
				if (ScriptFileName=="")
				{
					saveFileDialog.ShowDialog();
				}
				else
				{
					writeFile();
				}
			}
		}

		private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
		{
			// Keeps the chosen path so later saves skip the dialog.
			ScriptFileName=saveFileDialog.FileName;
			writeFile();
		}

		/// <summary>
		/// Rewrites the result log into a script that openLogFileDialog_FileOk can replay: command
		/// lines end up alone on their own lines, and all other kept lines are either non-hex or
		/// '#' comments.
		/// </summary>
		public void writeFile()
		{
			string total_res = ResultTextBox.Text;
			string[] lines = total_res.Split(delimiterline);

			// LaunchWriting is called with a fixed file name before the script file is opened, so
			// it runs on each save, even if opening the script file then fails.
			LaunchWriting("LogArborescence.xml");

			// FileMode.Create truncates an existing file, so each save replaces the whole script.
			System.IO.Stream fs = new FileStream(ScriptFileName,System.IO.FileMode.Create,System.IO.FileAccess.Write);
			StreamWriter wr = new StreamWriter(fs);
			try
			{
			foreach (string line in lines)
			{
				// Checked on the untrimmed line, unlike the RET test below. For example "Sending :
				// 00A40400" becomes a blank line, then "#Sending : ", then "00A40400" on its own
				// line, which replay skips, skips and sends in that order.
				if (line.StartsWith("Sending :"))
				{
					wr.WriteLine(line.Replace("Sending : ","\r\n#Sending : \r\n"));
				}
				else
				{
					// A RET line is followed by two dashed separator lines. The dashes are not
					// hex, so replay skips them.
					if (line.Trim().StartsWith("RET"))
					{
						wr.WriteLine(line+"\n ----------------------------------------------------------------------------------------------------------- \n \n -----------------------------------------------------------------------------------------------------------");
					}
					else if (line.Trim().Length!=0) wr.WriteLine(line);
				}
			}
			}
			finally
			{
			// The writer is closed before the stream it wraps, and the finally block closes both
			// even if a write throws.
			wr.Close();
			fs.Close();
			}
		}

		/// <summary>
		/// Builds a string of the given length from a 35-character alphabet: the 25 capitals
		/// without I, plus the ten digits.
		/// </summary>
		private static string CreateRandomPassword(int passwordLength)
		{
			string allowedChars = "ABCDEFGHJKLMNOPQRSTUVWXYZ0123456789";
			char[] output = new char[passwordLength];
			// Four bytes are drawn per character so they can be read as one UInt32.
			byte[] randomBytes = new byte[4];

			// Build up the password one character at a time
			using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
			{
				for (int i = 0; i < passwordLength; i++)
				{
					rng.GetBytes(randomBytes);
					// The random UInt32 modulo 35 picks the character. For example, a value of 71
					// gives 71 % 35 = 1, so 'B'.
					output[i] = allowedChars[(int)(BitConverter.ToUInt32(randomBytes, 0) % (uint)allowedChars.Length)];
				}
			}

			// A length of zero gives an empty string.
			return new string(output);
		}


		private void runALoggedSessionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Only opens the dialog. Reading and replaying happen in openLogFileDialog_FileOk.
			openLogFileDialog.ShowDialog();
		}

		private void openLogFileDialog_FileOk(object sender, CancelEventArgs e)
		{
			// Hex digits and spaces only, so "00 A4 04 00" passes, while "Received : ..." lines,
			// RET lines, dashed lines and "Desfire Authenticate" fail on their other characters.
			Regex l_Regexp = new Regex("^[0-9a-fA-F ]*$");
			System.IO.Stream fs = new FileStream(openLogFileDialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			StreamReader rd = new StreamReader(fs);
			// The whole file is read and both readers are closed before any APDU is sent.
			string Stringtotalread = rd.ReadToEnd();
			rd.Close();
			fs.Close();
			String[] lines= Stringtotalread.Split(delimiterline);
			foreach (string line in lines)
			{
				// Blank lines are skipped. The empty branch sends nothing.
				if (line.Trim()=="")
				{
					
				}
				else
				{
					// '#' lines are comments, including those that writeFile makes from "Sending
					// :" lines.
					if (line.Trim().StartsWith("#")) continue;
					if (!l_Regexp.IsMatch(line.Trim())) continue;
					// Each command goes to RunApdu trimmed, in file order, with inner spaces kept.
					RunApdu(line.Trim());
				}
			}

		}

		private void testAllCLAToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// bCLA is a byte, so the loop covers 0x00 through 0xFE, 255 values. After 0xFE it
			// steps to 0xFF, which fails the test and ends the loop, so 0xFF is never sent. For
			// example 0x0A is sent as defaultCLA + "0A000000".
			for( byte bCLA=0x00; bCLA<=0xfe; bCLA++)
				RunApdu( defaultCLA + string.Format("{0:X02}",bCLA) + "000000");
		}

		private void buttonDisco_Click(object sender, System.EventArgs e)
		{
			// This form passes itself to the dialog. ShowDialog blocks this form until the dialog
			// closes.
			DiscoForm t_dform = new DiscoForm(this);
			t_dform.ShowDialog();
		}

        /// <summary>
        /// Writes one exchange to the log in the same "Sending : / Received : " shape as other
        /// commands, then authenticates with keyAuthDesf through pcscAuth.
        /// </summary>
        private void Auth_Desfire()
        {
            // Nothing is set until setDesfKey or setAuthDesfKey runs, so without a key only an
            // error is logged and no card call is made.
            if (keyAuthDesf == null)
            {
                // SelectionColor applies to the text appended next, which is why each colour is
                // set just before its AppendText.
                ResultTextBox.SelectionColor = System.Drawing.Color.Red;
                ResultTextBox.AppendText("\nNo Desfire key provided. Cannot Authenticate");
                return;
            }
            ResultTextBox.SelectionColor = System.Drawing.Color.Black;
            // Once saved, this header becomes a '#' line and "Desfire Authenticate" its own line.
            // That line is not hex, so replaying a saved log does not repeat the authentication.
            ResultTextBox.AppendText("\nSending : ");
            ResultTextBox.SelectionColor = System.Drawing.Color.Blue;
            ResultTextBox.AppendText("Desfire Authenticate");
            ResultTextBox.SelectionColor = System.Drawing.Color.Black;
            ResultTextBox.AppendText("\nReceived : ");
            ResultTextBox.SelectionColor = System.Drawing.Color.Red;

            // Uses the current card handle, the constant 1 and the stored key. Any non-zero return
            // is reported as failure, and zero as success.
            if (pcscAuth((int)scard.CardHandle, 1, keyAuthDesf) != 0)
            {
                    ResultTextBox.AppendText("Desfire authenticate failed");
            }
            else
            {
                ResultTextBox.AppendText("Desfire authenticate succeeded");
            }
            // Both outcomes are written in red, and the line is ended so the next entry starts
            // fresh.
            ResultTextBox.AppendText("\n");
        }

        private void checkBoxAsc_CheckedChanged(object sender, EventArgs e)
        {
        }

		private void checkBoxAutoC_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps AutoConnect equal to the check box on every change.
			AutoConnect = checkBoxAutoC.Checked;
		}


		private void warmRest_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same pattern: warmOrNot follows the WarmReset check box.
			warmOrNot = WarmReset.Checked;
		}

		/// <summary>
		/// Each TacDenial, TacDefault and TacOnline handler stores its check box state as TabIndex
		/// 1 when checked and 0 when not. Code that needs the state can read either Checked or this
		/// 0/1 value. Setting TabIndex also changes the control's place in the keyboard tab order.
		/// </summary>
		private void TacDenial1_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial1.TabIndex=TacDenial1.Checked ? 1 : 0;
		}

		private void TacDenial2_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial2.TabIndex=TacDenial2.Checked ? 1 : 0;
		}

		private void TacDenial3_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial3.TabIndex=TacDenial3.Checked ? 1 : 0;
		}

		private void TacDenial4_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial4.TabIndex=TacDenial4.Checked ? 1 : 0;
		}

		private void TacDenial5_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial5.TabIndex=TacDenial5.Checked ? 1 : 0;
		}

		private void TacDenial6_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial6.TabIndex=TacDenial6.Checked ? 1 : 0;
		}

		private void TacDenial7_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial7.TabIndex=TacDenial7.Checked ? 1 : 0;
		}

		private void TacDenial8_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial8.TabIndex=TacDenial8.Checked ? 1 : 0;
		}

		private void TacDenial9_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial9.TabIndex=TacDenial9.Checked ? 1 : 0;
		}

		private void TacDenial10_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial10.TabIndex=TacDenial10.Checked ? 1 : 0;
		}

		private void TacDenial11_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial11.TabIndex=TacDenial11.Checked ? 1 : 0;
		}

		private void TacDenial12_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial12.TabIndex=TacDenial12.Checked ? 1 : 0;
		}

		private void TacDenial13_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial13.TabIndex=TacDenial13.Checked ? 1 : 0;
		}

		private void TacDenial14_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial14.TabIndex=TacDenial14.Checked ? 1 : 0;
		}

		private void TacDenial15_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial15.TabIndex=TacDenial15.Checked ? 1 : 0;
		}

		private void TacDenial16_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial16.TabIndex=TacDenial16.Checked ? 1 : 0;
		}

		private void TacDenial17_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial17.TabIndex=TacDenial17.Checked ? 1 : 0;
		}

		private void TacDenial18_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial18.TabIndex=TacDenial18.Checked ? 1 : 0;
		}

		private void TacDenial19_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial19.TabIndex=TacDenial19.Checked ? 1 : 0;
		}

		private void TacDenial20_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial20.TabIndex=TacDenial20.Checked ? 1 : 0;
		}

		private void TacDenial21_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial21.TabIndex=TacDenial21.Checked ? 1 : 0;
		}

		private void TacDenial22_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial22.TabIndex=TacDenial22.Checked ? 1 : 0;
		}

		private void TacDenial23_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial23.TabIndex=TacDenial23.Checked ? 1 : 0;
		}

		private void TacDenial24_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial24.TabIndex=TacDenial24.Checked ? 1 : 0;
		}

		private void TacDenial25_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial25.TabIndex=TacDenial25.Checked ? 1 : 0;
		}

		private void TacDenial26_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial26.TabIndex=TacDenial26.Checked ? 1 : 0;
		}

		private void TacDenial27_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial27.TabIndex=TacDenial27.Checked ? 1 : 0;
		}

		private void TacDenial28_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial28.TabIndex=TacDenial28.Checked ? 1 : 0;
		}

		private void TacDenial29_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial29.TabIndex=TacDenial29.Checked ? 1 : 0;
		}

		private void TacDenial30_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial30.TabIndex=TacDenial30.Checked ? 1 : 0;
		}

		private void TacDenial31_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial31.TabIndex=TacDenial31.Checked ? 1 : 0;
		}

		private void TacDenial32_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial32.TabIndex=TacDenial32.Checked ? 1 : 0;
		}

		private void TacDenial33_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial33.TabIndex=TacDenial33.Checked ? 1 : 0;
		}

		private void TacDenial34_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial34.TabIndex=TacDenial34.Checked ? 1 : 0;
		}

		private void TacDenial35_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial35.TabIndex=TacDenial35.Checked ? 1 : 0;
		}

		private void TacDenial36_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial36.TabIndex=TacDenial36.Checked ? 1 : 0;
		}

		private void TacDenial37_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial37.TabIndex=TacDenial37.Checked ? 1 : 0;
		}

		private void TacDenial38_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial38.TabIndex=TacDenial38.Checked ? 1 : 0;
		}

		private void TacDenial39_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial39.TabIndex=TacDenial39.Checked ? 1 : 0;
		}

		private void TacDenial40_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial40.TabIndex=TacDenial40.Checked ? 1 : 0;
		}

		/// <summary>
		/// Same 0/1 TabIndex rule as the TacDenial handlers, for the TacDefault group of 40 boxes.
		/// </summary>
		private void TacDefault1_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault1.TabIndex=TacDefault1.Checked ? 1 : 0;
		}

		private void TacDefault2_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault2.TabIndex=TacDefault2.Checked ? 1 : 0;
		}

		private void TacDefault3_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault3.TabIndex=TacDefault3.Checked ? 1 : 0;
		}

		private void TacDefault4_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault4.TabIndex=TacDefault4.Checked ? 1 : 0;
		}

		private void TacDefault5_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault5.TabIndex=TacDefault5.Checked ? 1 : 0;
		}

		private void TacDefault6_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault6.TabIndex=TacDefault6.Checked ? 1 : 0;
		}

		private void TacDefault7_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault7.TabIndex=TacDefault7.Checked ? 1 : 0;
		}

		private void TacDefault8_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault8.TabIndex=TacDefault8.Checked ? 1 : 0;
		}

		private void TacDefault9_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault9.TabIndex=TacDefault9.Checked ? 1 : 0;
		}

		private void TacDefault10_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault10.TabIndex=TacDefault10.Checked ? 1 : 0;
		}

		private void TacDefault11_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault11.TabIndex=TacDefault11.Checked ? 1 : 0;
		}

		private void TacDefault12_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault12.TabIndex=TacDefault12.Checked ? 1 : 0;
		}

		private void TacDefault13_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault13.TabIndex=TacDefault13.Checked ? 1 : 0;
		}

		private void TacDefault14_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault14.TabIndex=TacDefault14.Checked ? 1 : 0;
		}

		private void TacDefault15_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault15.TabIndex=TacDefault15.Checked ? 1 : 0;
		}

		private void TacDefault16_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault16.TabIndex=TacDefault16.Checked ? 1 : 0;
		}

		private void TacDefault17_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault17.TabIndex=TacDefault17.Checked ? 1 : 0;
		}

		private void TacDefault18_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault18.TabIndex=TacDefault18.Checked ? 1 : 0;
		}

		private void TacDefault19_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault19.TabIndex=TacDefault19.Checked ? 1 : 0;
		}

		private void TacDefault20_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault20.TabIndex=TacDefault20.Checked ? 1 : 0;
		}

		private void TacDefault21_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault21.TabIndex=TacDefault21.Checked ? 1 : 0;
		}

		private void TacDefault22_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault22.TabIndex=TacDefault22.Checked ? 1 : 0;
		}

		private void TacDefault23_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault23.TabIndex=TacDefault23.Checked ? 1 : 0;
		}

		private void TacDefault24_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault24.TabIndex=TacDefault24.Checked ? 1 : 0;
		}

		private void TacDefault25_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault25.TabIndex=TacDefault25.Checked ? 1 : 0;
		}

		private void TacDefault26_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault26.TabIndex=TacDefault26.Checked ? 1 : 0;
		}

		private void TacDefault27_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault27.TabIndex=TacDefault27.Checked ? 1 : 0;
		}

		private void TacDefault28_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault28.TabIndex=TacDefault28.Checked ? 1 : 0;
		}

		private void TacDefault29_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault29.TabIndex=TacDefault29.Checked ? 1 : 0;
		}

		private void TacDefault30_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault30.TabIndex=TacDefault30.Checked ? 1 : 0;
		}

		private void TacDefault31_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault31.TabIndex=TacDefault31.Checked ? 1 : 0;
		}

		private void TacDefault32_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault32.TabIndex=TacDefault32.Checked ? 1 : 0;
		}

		private void TacDefault33_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault33.TabIndex=TacDefault33.Checked ? 1 : 0;
		}

		private void TacDefault34_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault34.TabIndex=TacDefault34.Checked ? 1 : 0;
		}

		private void TacDefault35_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault35.TabIndex=TacDefault35.Checked ? 1 : 0;
		}

		private void TacDefault36_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault36.TabIndex=TacDefault36.Checked ? 1 : 0;
		}

		private void TacDefault37_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault37.TabIndex=TacDefault37.Checked ? 1 : 0;
		}

		private void TacDefault38_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault38.TabIndex=TacDefault38.Checked ? 1 : 0;
		}

		private void TacDefault39_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault39.TabIndex=TacDefault39.Checked ? 1 : 0;
		}

		private void TacDefault40_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault40.TabIndex=TacDefault40.Checked ? 1 : 0;
		}

		/// <summary>
		/// Same 0/1 TabIndex rule again, for the TacOnline group of 40 boxes.
		/// </summary>
		private void TacOnline1_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline1.TabIndex=TacOnline1.Checked ? 1 : 0;
		}

		private void TacOnline2_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline2.TabIndex=TacOnline2.Checked ? 1 : 0;
		}

		private void TacOnline3_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline3.TabIndex=TacOnline3.Checked ? 1 : 0;
		}

		private void TacOnline4_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline4.TabIndex=TacOnline4.Checked ? 1 : 0;
		}

		private void TacOnline5_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline5.TabIndex=TacOnline5.Checked ? 1 : 0;
		}

		private void TacOnline6_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline6.TabIndex=TacOnline6.Checked ? 1 : 0;
		}

		private void TacOnline7_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline7.TabIndex=TacOnline7.Checked ? 1 : 0;
		}

		private void TacOnline8_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline8.TabIndex=TacOnline8.Checked ? 1 : 0;
		}

		private void TacOnline9_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline9.TabIndex=TacOnline9.Checked ? 1 : 0;
		}

		private void TacOnline10_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline10.TabIndex=TacOnline10.Checked ? 1 : 0;
		}

		private void TacOnline11_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline11.TabIndex=TacOnline11.Checked ? 1 : 0;
		}

		private void TacOnline12_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline12.TabIndex=TacOnline12.Checked ? 1 : 0;
		}

		private void TacOnline13_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline13.TabIndex=TacOnline13.Checked ? 1 : 0;
		}

		private void TacOnline14_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline14.TabIndex=TacOnline14.Checked ? 1 : 0;
		}

		private void TacOnline15_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline15.TabIndex=TacOnline15.Checked ? 1 : 0;
		}

		private void TacOnline16_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline16.TabIndex=TacOnline16.Checked ? 1 : 0;
		}

		private void TacOnline17_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline17.TabIndex=TacOnline17.Checked ? 1 : 0;
		}

		private void TacOnline18_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline18.TabIndex=TacOnline18.Checked ? 1 : 0;
		}

		private void TacOnline19_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline19.TabIndex=TacOnline19.Checked ? 1 : 0;
		}

		private void TacOnline20_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline20.TabIndex=TacOnline20.Checked ? 1 : 0;
		}

		private void TacOnline21_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline21.TabIndex=TacOnline21.Checked ? 1 : 0;
		}

		private void TacOnline22_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline22.TabIndex=TacOnline22.Checked ? 1 : 0;
		}

		private void TacOnline23_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline23.TabIndex=TacOnline23.Checked ? 1 : 0;
		}

		private void TacOnline24_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline24.TabIndex=TacOnline24.Checked ? 1 : 0;
		}

		private void TacOnline25_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline25.TabIndex=TacOnline25.Checked ? 1 : 0;
		}

		private void TacOnline26_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline26.TabIndex=TacOnline26.Checked ? 1 : 0;
		}

		private void TacOnline27_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline27.TabIndex=TacOnline27.Checked ? 1 : 0;
		}

		private void TacOnline28_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline28.TabIndex=TacOnline28.Checked ? 1 : 0;
		}

		private void TacOnline29_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline29.TabIndex=TacOnline29.Checked ? 1 : 0;
		}

		private void TacOnline30_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline30.TabIndex=TacOnline30.Checked ? 1 : 0;
		}

		private void TacOnline31_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline31.TabIndex=TacOnline31.Checked ? 1 : 0;
		}

		private void TacOnline32_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline32.TabIndex=TacOnline32.Checked ? 1 : 0;
		}

		private void TacOnline33_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline33.TabIndex=TacOnline33.Checked ? 1 : 0;
		}

		private void TacOnline34_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline34.TabIndex=TacOnline34.Checked ? 1 : 0;
		}

		private void TacOnline35_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline35.TabIndex=TacOnline35.Checked ? 1 : 0;
		}

		private void TacOnline36_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline36.TabIndex=TacOnline36.Checked ? 1 : 0;
		}

		private void TacOnline37_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline37.TabIndex=TacOnline37.Checked ? 1 : 0;
		}

		private void TacOnline38_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline38.TabIndex=TacOnline38.Checked ? 1 : 0;
		}

		private void TacOnline39_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline39.TabIndex=TacOnline39.Checked ? 1 : 0;
		}

		/// <summary>
		/// Last of the 120 Tac handlers. Each one touches only its own check box.
		/// </summary>
		private void TacOnline40_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline40.TabIndex=TacOnline40.Checked ? 1 : 0;
		}

		private void enterANewDesfireKeyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The key form gets this form and is shown without blocking, so the console stays
			// usable while a key is typed. The key comes back through setDesfKey or
			// setAuthDesfKey.
			DesfKeyForm t_DesFKform = new DesfKeyForm(this);
			t_DesFKform.Show();
		}

        /// <summary>
        /// Replaces the stored key without authenticating. The next Auth_Desfire call uses it.
        /// </summary>
        public void setDesfKey(string nkey)
        {
            // The string is turned into bytes by createByteArrayFromStr. The result replaces any
            // earlier key.
            keyAuthDesf = createByteArrayFromStr(nkey);
        }
        /// <summary>
        /// Stores the key as setDesfKey does, then authenticates at once with it.
        /// </summary>
        public void setAuthDesfKey(String nkey)
        {
            keyAuthDesf = createByteArrayFromStr(nkey);
            // The key is set first, so Auth_Desfire passes its null check whenever the conversion
            // returns an array.
            Auth_Desfire();
        }
	}
}
