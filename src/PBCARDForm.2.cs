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
			Regex l_Regexp = new Regex("^[0-9a-fA-F]*$");
			if (DataintextBox.Text.Length>0 )
				if (!l_Regexp.IsMatch(DataintextBox.Text))
			{
				DataintextBox.Text=DataintextBox.Text.Remove(DataintextBox.Text.Length-1);
				DataintextBox.Focus() ;
				DataintextBox.SelectionStart=DataintextBox.Text.Length;
				return;
			}
			UpdateRawApduText() ;
		}

		//! regexp pour controler que l'on ne saisit que des chiffres
		private void LetextBox_TextChanged(object sender, System.EventArgs e)
		{
			Regex l_Regexp = new Regex("^[0-9a-fA-F]{1,2}$");
			if (LetextBox.Text.Length>0 )
				if (!l_Regexp.IsMatch(LetextBox.Text))
				{
					LetextBox.Text=LetextBox.Text.Remove(LetextBox.Text.Length-1);
					LetextBox.Focus() ;
					LetextBox.SelectionStart=LetextBox.Text.Length;
					return;
				}
			UpdateRawApduText() ;
		}

		private void ResultTextBox_TextChanged(object sender, System.EventArgs e)
		{
			ResultTextBox.Select(ResultTextBox.Text.Length,0);
			ResultTextBox.ScrollToCaret();
		}


		private void splitContainer4_Panel2_Resize(object sender, System.EventArgs e)
		{
			buttonClearHisto.Location = new System.Drawing.Point(splitContainer4.Panel2.Width - 36, 3);
		}

		private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string lines=ResultTextBox.Text;
			if (lines!="")
			{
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
			ScriptFileName=saveFileDialog.FileName;
			writeFile();
		}

		public void writeFile()
		{
			string total_res = ResultTextBox.Text;
			string[] lines = total_res.Split(delimiterline);

			LaunchWriting("LogArborescence.xml");

			System.IO.Stream fs = new FileStream(ScriptFileName,System.IO.FileMode.Create,System.IO.FileAccess.Write);
			StreamWriter wr = new StreamWriter(fs);

			foreach (string line in lines)
			{
				if (line.StartsWith("Sending :"))
				{
					wr.WriteLine(line.Replace("Sending : ","\r\n#Sending : \r\n"));
				}
				else
				{
					if (line.Trim().StartsWith("RET"))
					{
						wr.WriteLine(line.ToString()+"\n ----------------------------------------------------------------------------------------------------------- \n \n -----------------------------------------------------------------------------------------------------------");
					}
					else if (line.Trim().Length!=0) wr.WriteLine(line.Insert(0,""));
				}
			}

			wr.Close();
			fs.Close();
		}

		private static string CreateRandomPassword(int passwordLength)
		{
			string AssociativeIntArray = "ABCDEFGHJKLMNOPQRSTUVWXYZ0123456789";
			char[] output = new char[passwordLength];
			byte[] randomBytes = new byte[4];

			// Build up the password one character at a time
			using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
			{
				for (int i = 0; i < passwordLength; i++)
				{
					rng.GetBytes(randomBytes);
					output[i] = AssociativeIntArray[(int)(BitConverter.ToUInt32(randomBytes, 0) % (uint)AssociativeIntArray.Length)];
				}
			}

			return new string(output);
		}


		private void runALoggedSessionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			openLogFileDialog.ShowDialog();
		}

		private void openLogFileDialog_FileOk(object sender, CancelEventArgs e)
		{
			Regex l_Regexp = new Regex("^[0-9a-fA-F ]*$");
			System.IO.Stream fs = new FileStream(openLogFileDialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			StreamReader wr = new StreamReader(fs);
			string Stringtotalread = wr.ReadToEnd();
			wr.Close();
			fs.Close();
			String[] lines= Stringtotalread.Split(delimiterline);
			foreach (string line in lines)
			{
				if (line.Trim()=="")
				{
					
				}
				else
				{
					if (line.Trim().StartsWith("#")) continue;
					if (!l_Regexp.IsMatch(line.Trim())) continue;
					RunApdu(line.Trim());
				}
			}

		}

		private void testAllCLAToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			for( byte bCLA=0x00; bCLA<=0xfe; bCLA++)
				RunApdu( defaultCLA + string.Format("{0:X02}",bCLA) + "000000");
		}

		private void buttonDisco_Click(object sender, System.EventArgs e)
		{
			DiscoForm t_dform = new DiscoForm(this);
			t_dform.ShowDialog();
		}

        private void Auth_Desfire()
        {
            if (keyAuthDesf == null)
            {
                ResultTextBox.SelectionColor = System.Drawing.Color.Red;
                ResultTextBox.AppendText("\nNo Desfire key provided. Cannot Authenticate");
                return;
            }
            ResultTextBox.SelectionColor = System.Drawing.Color.Black;
            ResultTextBox.AppendText("\nSending : ");
            ResultTextBox.SelectionColor = System.Drawing.Color.Blue;
            ResultTextBox.AppendText("Desfire Authenticate");
            ResultTextBox.SelectionColor = System.Drawing.Color.Black;
            ResultTextBox.AppendText("\nReceived : ");
            ResultTextBox.SelectionColor = System.Drawing.Color.Red;

            if (pcscAuth((int)scard.CardHandle, 1, keyAuthDesf) != 0)
            {
                    ResultTextBox.AppendText("Desfire authenticate failed");
            }
            else
            {
                ResultTextBox.AppendText("Desfire authenticate succeeded");
            }
            ResultTextBox.AppendText("\n");
        }

        private void checkBoxAsc_CheckedChanged(object sender, EventArgs e)
        {
        }

		private void checkBoxAutoC_CheckedChanged(object sender, System.EventArgs e)
		{
			AutoConnect = checkBoxAutoC.Checked;
		}


		private void warmRest_CheckedChanged(object sender, System.EventArgs e)
		{
			warmOrNot = WarmReset.Checked;
            warmOrNot = true;
		}

		private void TacDenial1_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial1.CheckState=CheckState.Checked;
			TacDenial1.TabIndex=1;
		}

		private void TacDenial2_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial2.CheckState=CheckState.Checked;
			TacDenial2.TabIndex=1;
		}

		private void TacDenial3_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial3.CheckState=CheckState.Checked;
			TacDenial3.TabIndex=1;
		}

		private void TacDenial4_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial4.CheckState=CheckState.Checked;
			TacDenial4.TabIndex=1;
		}

		private void TacDenial5_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial5.CheckState=CheckState.Checked;
			TacDenial5.TabIndex=1;
		}

		private void TacDenial6_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial6.CheckState=CheckState.Checked;
			TacDenial6.TabIndex=1;
		}

		private void TacDenial7_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial7.CheckState=CheckState.Checked;
			TacDenial7.TabIndex=1;
		}

		private void TacDenial8_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial8.CheckState=CheckState.Checked;
			TacDenial8.TabIndex=1;
		}

		private void TacDenial9_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial9.CheckState=CheckState.Checked;
			TacDenial9.TabIndex=1;
		}

		private void TacDenial10_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial10.CheckState=CheckState.Checked;
			TacDenial10.TabIndex=1;
		}

		private void TacDenial11_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial11.CheckState=CheckState.Checked;
			TacDenial11.TabIndex=1;
		}

		private void TacDenial12_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial12.CheckState=CheckState.Checked;
			TacDenial12.TabIndex=1;
		}

		private void TacDenial13_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial13.CheckState=CheckState.Checked;
			TacDenial13.TabIndex=1;
		}

		private void TacDenial14_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial14.CheckState=CheckState.Checked;
			TacDenial14.TabIndex=1;
		}

		private void TacDenial15_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial15.CheckState=CheckState.Checked;
			TacDenial15.TabIndex=1;
		}

		private void TacDenial16_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial16.CheckState=CheckState.Checked;
			TacDenial16.TabIndex=1;
		}

		private void TacDenial17_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial17.CheckState=CheckState.Checked;
			TacDenial17.TabIndex=1;
		}

		private void TacDenial18_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial18.CheckState=CheckState.Checked;
			TacDenial18.TabIndex=1;
		}

		private void TacDenial19_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial19.CheckState=CheckState.Checked;
			TacDenial19.TabIndex=1;
		}

		private void TacDenial20_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial20.CheckState=CheckState.Checked;
			TacDenial20.TabIndex=1;
		}

		private void TacDenial21_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial21.CheckState=CheckState.Checked;
			TacDenial21.TabIndex=1;
		}

		private void TacDenial22_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial22.CheckState=CheckState.Checked;
			TacDenial22.TabIndex=1;
		}

		private void TacDenial23_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial23.CheckState=CheckState.Checked;
			TacDenial23.TabIndex=1;
		}

		private void TacDenial24_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial24.CheckState=CheckState.Checked;
			TacDenial24.TabIndex=1;
		}

		private void TacDenial25_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial25.CheckState=CheckState.Checked;
			TacDenial25.TabIndex=1;
		}

		private void TacDenial26_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial26.CheckState=CheckState.Checked;
			TacDenial26.TabIndex=1;
		}

		private void TacDenial27_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial27.CheckState=CheckState.Checked;
			TacDenial27.TabIndex=1;
		}

		private void TacDenial28_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial28.CheckState=CheckState.Checked;
			TacDenial28.TabIndex=1;
		}

		private void TacDenial29_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial29.CheckState=CheckState.Checked;
			TacDenial29.TabIndex=1;
		}

		private void TacDenial30_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial30.CheckState=CheckState.Checked;
			TacDenial30.TabIndex=1;
		}

		private void TacDenial31_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial31.CheckState=CheckState.Checked;
			TacDenial31.TabIndex=1;
		}

		private void TacDenial32_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial32.CheckState=CheckState.Checked;
			TacDenial32.TabIndex=1;
		}

		private void TacDenial33_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial33.CheckState=CheckState.Checked;
			TacDenial33.TabIndex=1;
		}

		private void TacDenial34_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial34.CheckState=CheckState.Checked;
			TacDenial34.TabIndex=1;
		}

		private void TacDenial35_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial35.CheckState=CheckState.Checked;
			TacDenial35.TabIndex=1;
		}

		private void TacDenial36_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial36.CheckState=CheckState.Checked;
			TacDenial36.TabIndex=1;
		}

		private void TacDenial37_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial37.CheckState=CheckState.Checked;
			TacDenial37.TabIndex=1;
		}

		private void TacDenial38_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial38.CheckState=CheckState.Checked;
			TacDenial38.TabIndex=1;
		}

		private void TacDenial39_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial39.CheckState=CheckState.Checked;
			TacDenial39.TabIndex=1;
		}

		private void TacDenial40_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDenial40.CheckState=CheckState.Checked;
			TacDenial40.TabIndex=1;
		}

		private void TacDefault1_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault1.CheckState=CheckState.Checked;
			TacDefault1.TabIndex=1;
		}

		private void TacDefault2_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault2.CheckState=CheckState.Checked;
			TacDefault2.TabIndex=1;
		}

		private void TacDefault3_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault3.CheckState=CheckState.Checked;
			TacDefault3.TabIndex=1;
		}

		private void TacDefault4_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault4.CheckState=CheckState.Checked;
			TacDefault4.TabIndex=1;
		}

		private void TacDefault5_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault5.CheckState=CheckState.Checked;
			TacDefault5.TabIndex=1;
		}

		private void TacDefault6_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault6.CheckState=CheckState.Checked;
			TacDefault6.TabIndex=1;
		}

		private void TacDefault7_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault7.CheckState=CheckState.Checked;
			TacDefault7.TabIndex=1;
		}

		private void TacDefault8_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault8.CheckState=CheckState.Checked;
			TacDefault8.TabIndex=1;
		}

		private void TacDefault9_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault9.CheckState=CheckState.Checked;
			TacDefault9.TabIndex=1;
		}

		private void TacDefault10_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault10.CheckState=CheckState.Checked;
			TacDefault10.TabIndex=1;
		}

		private void TacDefault11_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault11.CheckState=CheckState.Checked;
			TacDefault11.TabIndex=1;
		}

		private void TacDefault12_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault12.CheckState=CheckState.Checked;
			TacDefault12.TabIndex=1;
		}

		private void TacDefault13_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault13.CheckState=CheckState.Checked;
			TacDefault13.TabIndex=1;
		}

		private void TacDefault14_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault14.CheckState=CheckState.Checked;
			TacDefault14.TabIndex=1;
		}

		private void TacDefault15_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault15.CheckState=CheckState.Checked;
			TacDefault15.TabIndex=1;
		}

		private void TacDefault16_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault16.CheckState=CheckState.Checked;
			TacDefault16.TabIndex=1;
		}

		private void TacDefault17_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault17.CheckState=CheckState.Checked;
			TacDefault17.TabIndex=1;
		}

		private void TacDefault18_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault18.CheckState=CheckState.Checked;
			TacDefault18.TabIndex=1;
		}

		private void TacDefault19_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault19.CheckState=CheckState.Checked;
			TacDefault19.TabIndex=1;
		}

		private void TacDefault20_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault20.CheckState=CheckState.Checked;
			TacDefault20.TabIndex=1;
		}

		private void TacDefault21_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault21.CheckState=CheckState.Checked;
			TacDefault21.TabIndex=1;
		}

		private void TacDefault22_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault22.CheckState=CheckState.Checked;
			TacDefault22.TabIndex=1;
		}

		private void TacDefault23_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault23.CheckState=CheckState.Checked;
			TacDefault23.TabIndex=1;
		}

		private void TacDefault24_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault24.CheckState=CheckState.Checked;
			TacDefault24.TabIndex=1;
		}

		private void TacDefault25_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault25.CheckState=CheckState.Checked;
			TacDefault25.TabIndex=1;
		}

		private void TacDefault26_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault26.CheckState=CheckState.Checked;
			TacDefault26.TabIndex=1;
		}

		private void TacDefault27_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault27.CheckState=CheckState.Checked;
			TacDefault27.TabIndex=1;
		}

		private void TacDefault28_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault28.CheckState=CheckState.Checked;
			TacDefault28.TabIndex=1;
		}

		private void TacDefault29_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault29.CheckState=CheckState.Checked;
			TacDefault29.TabIndex=1;
		}

		private void TacDefault30_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault30.CheckState=CheckState.Checked;
			TacDefault30.TabIndex=1;
		}

		private void TacDefault31_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault31.CheckState=CheckState.Checked;
			TacDefault31.TabIndex=1;
		}

		private void TacDefault32_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault32.CheckState=CheckState.Checked;
			TacDefault32.TabIndex=1;
		}

		private void TacDefault33_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault33.CheckState=CheckState.Checked;
			TacDefault33.TabIndex=1;
		}

		private void TacDefault34_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault34.CheckState=CheckState.Checked;
			TacDefault34.TabIndex=1;
		}

		private void TacDefault35_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault35.CheckState=CheckState.Checked;
			TacDefault35.TabIndex=1;
		}

		private void TacDefault36_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault36.CheckState=CheckState.Checked;
			TacDefault36.TabIndex=1;
		}

		private void TacDefault37_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault37.CheckState=CheckState.Checked;
			TacDefault37.TabIndex=1;
		}

		private void TacDefault38_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault38.CheckState=CheckState.Checked;
			TacDefault38.TabIndex=1;
		}

		private void TacDefault39_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault39.CheckState=CheckState.Checked;
			TacDefault39.TabIndex=1;
		}

		private void TacDefault40_CheckedChanged(object sender, System.EventArgs e)
		{
			TacDefault40.CheckState=CheckState.Checked;
			TacDefault40.TabIndex=1;
		}

		private void TacOnline1_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline1.CheckState=CheckState.Checked;
			TacOnline1.TabIndex=1;
		}

		private void TacOnline2_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline2.CheckState=CheckState.Checked;
			TacOnline2.TabIndex=1;
		}

		private void TacOnline3_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline3.CheckState=CheckState.Checked;
			TacOnline3.TabIndex=1;
		}

		private void TacOnline4_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline4.CheckState=CheckState.Checked;
			TacOnline4.TabIndex=1;
		}

		private void TacOnline5_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline5.CheckState=CheckState.Checked;
			TacOnline5.TabIndex=1;
		}

		private void TacOnline6_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline6.CheckState=CheckState.Checked;
			TacOnline6.TabIndex=1;
		}

		private void TacOnline7_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline7.CheckState=CheckState.Checked;
			TacOnline7.TabIndex=1;
		}

		private void TacOnline8_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline8.CheckState=CheckState.Checked;
			TacOnline8.TabIndex=1;
		}

		private void TacOnline9_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline9.CheckState=CheckState.Checked;
			TacOnline9.TabIndex=1;
		}

		private void TacOnline10_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline10.CheckState=CheckState.Checked;
			TacOnline10.TabIndex=1;
		}

		private void TacOnline11_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline11.CheckState=CheckState.Checked;
			TacOnline11.TabIndex=1;
		}

		private void TacOnline12_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline12.CheckState=CheckState.Checked;
			TacOnline12.TabIndex=1;
		}

		private void TacOnline13_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline13.CheckState=CheckState.Checked;
			TacOnline13.TabIndex=1;
		}

		private void TacOnline14_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline14.CheckState=CheckState.Checked;
			TacOnline14.TabIndex=1;
		}

		private void TacOnline15_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline15.CheckState=CheckState.Checked;
			TacOnline15.TabIndex=1;
		}

		private void TacOnline16_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline16.CheckState=CheckState.Checked;
			TacOnline16.TabIndex=1;
		}

		private void TacOnline17_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline17.CheckState=CheckState.Checked;
			TacOnline17.TabIndex=1;
		}

		private void TacOnline18_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline18.CheckState=CheckState.Checked;
			TacOnline18.TabIndex=1;
		}

		private void TacOnline19_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline19.CheckState=CheckState.Checked;
			TacOnline19.TabIndex=1;
		}

		private void TacOnline20_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline20.CheckState=CheckState.Checked;
			TacOnline20.TabIndex=1;
		}

		private void TacOnline21_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline21.CheckState=CheckState.Checked;
			TacOnline21.TabIndex=1;
		}

		private void TacOnline22_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline22.CheckState=CheckState.Checked;
			TacOnline22.TabIndex=1;
		}

		private void TacOnline23_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline23.CheckState=CheckState.Checked;
			TacOnline23.TabIndex=1;
		}

		private void TacOnline24_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline24.CheckState=CheckState.Checked;
			TacOnline24.TabIndex=1;
		}

		private void TacOnline25_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline25.CheckState=CheckState.Checked;
			TacOnline25.TabIndex=1;
		}

		private void TacOnline26_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline26.CheckState=CheckState.Checked;
			TacOnline26.TabIndex=1;
		}

		private void TacOnline27_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline27.CheckState=CheckState.Checked;
			TacOnline27.TabIndex=1;
		}

		private void TacOnline28_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline28.CheckState=CheckState.Checked;
			TacOnline28.TabIndex=1;
		}

		private void TacOnline29_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline29.CheckState=CheckState.Checked;
			TacOnline29.TabIndex=1;
		}

		private void TacOnline30_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline30.CheckState=CheckState.Checked;
			TacOnline30.TabIndex=1;
		}

		private void TacOnline31_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline31.CheckState=CheckState.Checked;
			TacOnline31.TabIndex=1;
		}

		private void TacOnline32_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline32.CheckState=CheckState.Checked;
			TacOnline32.TabIndex=1;
		}

		private void TacOnline33_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline33.CheckState=CheckState.Checked;
			TacOnline33.TabIndex=1;
		}

		private void TacOnline34_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline34.CheckState=CheckState.Checked;
			TacOnline34.TabIndex=1;
		}

		private void TacOnline35_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline35.CheckState=CheckState.Checked;
			TacOnline35.TabIndex=1;
		}

		private void TacOnline36_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline36.CheckState=CheckState.Checked;
			TacOnline36.TabIndex=1;
		}

		private void TacOnline37_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline37.CheckState=CheckState.Checked;
			TacOnline37.TabIndex=1;
		}

		private void TacOnline38_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline38.CheckState=CheckState.Checked;
			TacOnline38.TabIndex=1;
		}

		private void TacOnline39_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline39.CheckState=CheckState.Checked;
			TacOnline39.TabIndex=1;
		}

		private void TacOnline40_CheckedChanged(object sender, System.EventArgs e)
		{
			TacOnline40.CheckState=CheckState.Checked;
			TacOnline40.TabIndex=1;
		}

		private void enterANewDesfireKeyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DesfKeyForm t_DesFKform = new DesfKeyForm(this);
			t_DesFKform.Show();
		}

        public void setDesfKey(string nkey)
        {
            keyAuthDesf = createByteArrayFromStr(nkey);
        }
        public void setAuthDesfKey(String nkey)
        {
            keyAuthDesf = createByteArrayFromStr(nkey);
            Auth_Desfire();
        }
	}
}
