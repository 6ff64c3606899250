/*
 * Reads the form field binaryIac_Online as a row of '0'/'1' characters and ticks each IacOnline
 * check box whose position holds '1'. Only that field is read and only check-box states are
 * written, so it must be filled by other form code before this is called for the boxes to reflect
 * it.
 */
using System; 

namespace TorteRix 
{ 
	public partial class PBCARDForm 
	{
		/// <summary>
		/// Position i of the string maps to IacOnline(i+1), so the leftmost character controls
		/// IacOnline1 and the fortieth controls IacOnline40, and anything past the fortieth is
		/// never read. A '0' leaves a box in its current state, so ticks from an earlier call stay
		/// until something else clears them. With fewer than 40 characters, the first out-of-range
		/// Substring throws ArgumentOutOfRangeException after the boxes before it have been set. A
		/// null field throws NullReferenceException at once.
		/// </summary>
		private void Remplissage_Iac_Online() 
		{

			// Only the exact one-character string "1" ticks a box. Example: a string starting
			// "0110" leaves IacOnline1 as it was, ticks IacOnline2 and IacOnline3, and leaves
			// IacOnline4 untouched.
			if (binaryIac_Online.Substring(0, 1).Equals("1")== true) { IacOnline1.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(1, 1).Equals("1")== true) { IacOnline2.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(2, 1).Equals("1")== true) { IacOnline3.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(3, 1).Equals("1")== true) { IacOnline4.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(4, 1).Equals("1")== true) { IacOnline5.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(5, 1).Equals("1")== true) { IacOnline6.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(6, 1).Equals("1")== true) { IacOnline7.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(7, 1).Equals("1")== true) { IacOnline8.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(8, 1).Equals("1")== true) { IacOnline9.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(9, 1).Equals("1")== true) { IacOnline10.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(10, 1).Equals("1")== true) { IacOnline11.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(11, 1).Equals("1")== true) { IacOnline12.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(12, 1).Equals("1")== true) { IacOnline13.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(13, 1).Equals("1")== true) { IacOnline14.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(14, 1).Equals("1")== true) { IacOnline15.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(15, 1).Equals("1")== true) { IacOnline16.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(16, 1).Equals("1")== true) { IacOnline17.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(17, 1).Equals("1")== true) { IacOnline18.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(18, 1).Equals("1")== true) { IacOnline19.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(19, 1).Equals("1")== true) { IacOnline20.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(20, 1).Equals("1")== true) { IacOnline21.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(21, 1).Equals("1")== true) { IacOnline22.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(22, 1).Equals("1")== true) { IacOnline23.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(23, 1).Equals("1")== true) { IacOnline24.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(24, 1).Equals("1")== true) { IacOnline25.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(25, 1).Equals("1")== true) { IacOnline26.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(26, 1).Equals("1")== true) { IacOnline27.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(27, 1).Equals("1")== true) { IacOnline28.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(28, 1).Equals("1")== true) { IacOnline29.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(29, 1).Equals("1")== true) { IacOnline30.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(30, 1).Equals("1")== true) { IacOnline31.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(31, 1).Equals("1")== true) { IacOnline32.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(32, 1).Equals("1")== true) { IacOnline33.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(33, 1).Equals("1")== true) { IacOnline34.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(34, 1).Equals("1")== true) { IacOnline35.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(35, 1).Equals("1")== true) { IacOnline36.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(36, 1).Equals("1")== true) { IacOnline37.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(37, 1).Equals("1")== true) { IacOnline38.CheckState = System.Windows.Forms.CheckState.Checked; }
			if (binaryIac_Online.Substring(38, 1).Equals("1")== true) { IacOnline39.CheckState = System.Windows.Forms.CheckState.Checked; }
			// Index 39 is the last position used, so a 40-character string is read in full.
			if (binaryIac_Online.Substring(39, 1).Equals("1")== true) { IacOnline40.CheckState = System.Windows.Forms.CheckState.Checked; }
		}
	}
}
