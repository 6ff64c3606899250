/*
 * Turns the string held in the form field binaryIac_Denial, read as a row of '0'/'1' characters,
 * into ticks on the forty IacDenial check boxes, one box per character in reading order. It only
 * reads that field and only sets check-box states, so other form code must fill binaryIac_Denial
 * before this runs for the boxes to match it.
 */
using System; 

namespace TorteRix 
{ 
	public partial class PBCARDForm 
	{
		/// <summary>
		/// The character at index i drives check box IacDenial(i+1): index 0 is IacDenial1 and
		/// index 39 is IacDenial40, so the leftmost character is box 1. Boxes are only ever set to
		/// Checked here, so a '0' leaves a box as it was and a tick from an earlier call survives.
		/// The string needs at least 40 characters: with fewer, Substring throws
		/// ArgumentOutOfRangeException once it passes the end, after the earlier boxes have already
		/// been ticked. Characters after index 39 are ignored, and a null field throws
		/// NullReferenceException on the first test.
		/// </summary>
		private void Remplissage_Iac_Denial() 
		{

			// Each test takes a one-character Substring and compares it with the string "1", so a
			// space, a letter or a '2' counts as not set. Example: a string starting "1010" ticks
			// IacDenial1, leaves IacDenial2 as it was, ticks IacDenial3 and leaves IacDenial4.
			if (binaryIac_Denial.Substring(0, 1).Equals("1")== true) { IacDenial1.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(1, 1).Equals("1")== true) { IacDenial2.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(2, 1).Equals("1")== true) { IacDenial3.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(3, 1).Equals("1")== true) { IacDenial4.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(4, 1).Equals("1")== true) { IacDenial5.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(5, 1).Equals("1")== true) { IacDenial6.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(6, 1).Equals("1")== true) { IacDenial7.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(7, 1).Equals("1")== true) { IacDenial8.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(8, 1).Equals("1")== true) { IacDenial9.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(9, 1).Equals("1")== true) { IacDenial10.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(10, 1).Equals("1")== true) { IacDenial11.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(11, 1).Equals("1")== true) { IacDenial12.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(12, 1).Equals("1")== true) { IacDenial13.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(13, 1).Equals("1")== true) { IacDenial14.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(14, 1).Equals("1")== true) { IacDenial15.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(15, 1).Equals("1")== true) { IacDenial16.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(16, 1).Equals("1")== true) { IacDenial17.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(17, 1).Equals("1")== true) { IacDenial18.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(18, 1).Equals("1")== true) { IacDenial19.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(19, 1).Equals("1")== true) { IacDenial20.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(20, 1).Equals("1")== true) { IacDenial21.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(21, 1).Equals("1")== true) { IacDenial22.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(22, 1).Equals("1")== true) { IacDenial23.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(23, 1).Equals("1")== true) { IacDenial24.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(24, 1).Equals("1")== true) { IacDenial25.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(25, 1).Equals("1")== true) { IacDenial26.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(26, 1).Equals("1")== true) { IacDenial27.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(27, 1).Equals("1")== true) { IacDenial28.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(28, 1).Equals("1")== true) { IacDenial29.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(29, 1).Equals("1")== true) { IacDenial30.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(30, 1).Equals("1")== true) { IacDenial31.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(31, 1).Equals("1")== true) { IacDenial32.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(32, 1).Equals("1")== true) { IacDenial33.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(33, 1).Equals("1")== true) { IacDenial34.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(34, 1).Equals("1")== true) { IacDenial35.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(35, 1).Equals("1")== true) { IacDenial36.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(36, 1).Equals("1")== true) { IacDenial37.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(37, 1).Equals("1")== true) { IacDenial38.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Denial.Substring(38, 1).Equals("1")== true) { IacDenial39.CheckState = System.Windows.Forms.CheckState.Checked; }
			// Index 39 is the last position read, so a string of exactly 40 characters is used in
			// full.
			if (binaryIac_Denial.Substring(39, 1).Equals("1")== true) { IacDenial40.CheckState = System.Windows.Forms.CheckState.Checked; }
		}
	}
}
