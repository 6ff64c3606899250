/*
 * Switches the APDU tab control to the page at index 4 and colours the first-generate combo box
 * red; all three branches do the same, so the cryptogram type passed in never changes the result.
 */
using System.Windows.Forms;

namespace TorteRix 
{ 
	public partial class PBCARDForm 
	{
		private void First_GenerateAC(int Type_Crypto)
		{
			if (Type_Crypto == AAC_Crypto)
			{
				tabControlApdu.SelectedIndex = 4;
				comboBox_firstGenerate.BackColor = System.Drawing.Color.Red;
			} else if (Type_Crypto == ARQC_Crypto)
			{
				tabControlApdu.SelectedIndex = 4;
				comboBox_firstGenerate.BackColor = System.Drawing.Color.Red;
			} else {
				tabControlApdu.SelectedIndex = 4;
				comboBox_firstGenerate.BackColor = System.Drawing.Color.Red;
			}
		}
	}
}
