/*
 * Builds a readable line for one cardholder verification rule from a six-character method code and
 * a two-character condition code, and stores it in the form field CVM_Descript. The amount fields
 * X_Montant and Y_Montant are pasted into the text for the amount-based conditions. Whatever the
 * codes, it then ticks terminal box 17 and highlights its description.
 */
using System.Windows.Forms;


namespace TorteRix 
{ 
	public partial class PBCARDForm 
	{
		/// <summary>
		/// Six method codes are recognised, each with the same condition table: the text names the
		/// verification method of the method code, then the condition of CVM_Condition. Matching is exact string equality, so "00010" or " 000010" matches nothing. An
		/// unknown method code, or a condition other than 00, 01, 02, 03, 06, 07, 08 and 09 (for
		/// example "04" or "05"), writes nothing, leaving CVM_Descript with whatever an earlier
		/// call put there.
		/// </summary>
		private void Verification_CVM(string CVM_Methodes, string CVM_Condition)
		{
			// The method codes tested are all different, so at most one block, and within it at
			// most one condition line, can match. The ifs are not chained with else, so every test
			// is still evaluated.
			if(CVM_Methodes == "000001")
			{ 
				if(CVM_Condition == "00"){CVM_Descript = CVM_Methodes +": Plaintext PIN Verification   '00': Always";}
				if(CVM_Condition == "01"){CVM_Descript =CVM_Methodes + ": Plaintext PIN Verification   '01': Cash/cashback";}
				if(CVM_Condition == "02"){CVM_Descript = CVM_Methodes +": Plaintext PIN Verification   '02': no Cash/cashback";}
				if(CVM_Condition == "03"){CVM_Descript = CVM_Methodes +": Plaintext PIN Verification   '03': If terminal supports";}
				// Example: ("000001", "06") with X_Montant holding 50 gives "000001: Plaintext
				// PIN Verification   '06': under 50Value", built exactly as concatenated here.
				if(CVM_Condition == "06"){CVM_Descript =CVM_Methodes + ": Plaintext PIN Verification   '06': under " + X_Montant.Text+ "Value";}
				if(CVM_Condition == "07"){CVM_Descript = CVM_Methodes +": Plaintext PIN Verification   '07': Over " + X_Montant.Text+ "Value";}
				// Conditions 08 and 09 take Y_Montant, while 06 and 07 take X_Montant; each is
				// inserted as the text it holds when this runs.
				if(CVM_Condition == "08"){CVM_Descript = CVM_Methodes +": Plaintext PIN Verification  '08': under "+ Y_Montant.Text+ "Value";}
				if(CVM_Condition == "09"){CVM_Descript = CVM_Methodes +": Plaintext PIN Verification   '09': Over " + Y_Montant.Text+ "Value";}
			}
			if(CVM_Methodes == "000010")
			{ 
				if(CVM_Condition == "00"){CVM_Descript = CVM_Methodes +": Enciphered PIN Online   '00': Always";}
				if(CVM_Condition == "01"){CVM_Descript =CVM_Methodes + ": Enciphered PIN Online   '01': Cash/cashback";}
				if(CVM_Condition == "02"){CVM_Descript = CVM_Methodes +": Enciphered PIN Online   '02': no Cash/cashback";}
				if(CVM_Condition == "03"){CVM_Descript = CVM_Methodes +": Enciphered PIN Online   '03': If terminal supports";}
				if(CVM_Condition == "06"){CVM_Descript =CVM_Methodes + ": Enciphered PIN Online   '06': under " + X_Montant.Text+ "Value";}
				if(CVM_Condition == "07"){CVM_Descript = CVM_Methodes +": Enciphered PIN Online   '07': Over " + X_Montant.Text+ "Value";}
				if(CVM_Condition == "08"){CVM_Descript = CVM_Methodes +": Enciphered PIN Online  '08': under "+ Y_Montant.Text+ "Value";}
				if(CVM_Condition == "09"){CVM_Descript = CVM_Methodes +": Enciphered PIN Online   '09': Over " + Y_Montant.Text+ "Value";}
			}
			if(CVM_Methodes == "000011")
			{ 
				if(CVM_Condition == "00"){CVM_Descript = CVM_Methodes +": Plaintext PIN + Signature   '00': Always";}
				if(CVM_Condition == "01"){CVM_Descript =CVM_Methodes + ": Plaintext PIN + Signature   '01': Cash/cashback";}
				if(CVM_Condition == "02"){CVM_Descript = CVM_Methodes +": Plaintext PIN + Signature   '02': no Cash/cashback";}
				if(CVM_Condition == "03"){CVM_Descript = CVM_Methodes +": Plaintext PIN + Signature   '03': If terminal supports";}
				if(CVM_Condition == "06"){CVM_Descript =CVM_Methodes + ": Plaintext PIN + Signature   '06': under " + X_Montant.Text+ "Value";}
				if(CVM_Condition == "07"){CVM_Descript = CVM_Methodes +": Plaintext PIN + Signature   '07': Over " + X_Montant.Text+ "Value";}
				if(CVM_Condition == "08"){CVM_Descript = CVM_Methodes +": Plaintext PIN + Signature  '08': under "+ Y_Montant.Text+ "Value";}
				if(CVM_Condition == "09"){CVM_Descript = CVM_Methodes +": Plaintext PIN + Signature   '09': Over " + Y_Montant.Text+ "Value";}
			}
			if(CVM_Methodes == "000101")
			{ 
				if(CVM_Condition == "00"){CVM_Descript = CVM_Methodes +": Enciphered PIN + Signature   '00': Always";}
				if(CVM_Condition == "01"){CVM_Descript =CVM_Methodes + ": Enciphered PIN + Signature   '01': Cash/cashback";}
				if(CVM_Condition == "02"){CVM_Descript = CVM_Methodes +": Enciphered PIN + Signature   '02': no Cash/cashback";}
				if(CVM_Condition == "03"){CVM_Descript = CVM_Methodes +": Enciphered PIN + Signature   '03': If terminal supports";}
				if(CVM_Condition == "06"){CVM_Descript =CVM_Methodes + ": Enciphered PIN + Signature   '06': under " + X_Montant.Text+ "Value";}
				if(CVM_Condition == "07"){CVM_Descript = CVM_Methodes +": Enciphered PIN + Signature   '07': Over " + X_Montant.Text+ "Value";}
				if(CVM_Condition == "08"){CVM_Descript = CVM_Methodes +": Enciphered PIN + Signature  '08': under "+ Y_Montant.Text+ "Value";}
				if(CVM_Condition == "09"){CVM_Descript = CVM_Methodes +": Enciphered PIN + Signature   '09': Over " + Y_Montant.Text+ "Value";}
			}
			// The last two recognised codes are the methods that need no PIN.
			if(CVM_Methodes == "011110")
			{ 
				if(CVM_Condition == "00"){CVM_Descript = CVM_Methodes +": Signature   '00': Always";}
				if(CVM_Condition == "01"){CVM_Descript =CVM_Methodes + ": Signature   '01': Cash/cashback";}
				if(CVM_Condition == "02"){CVM_Descript = CVM_Methodes +": Signature   '02': no Cash/cashback";}
				if(CVM_Condition == "03"){CVM_Descript = CVM_Methodes +": Signature   '03': If terminal supports";}
				if(CVM_Condition == "06"){CVM_Descript =CVM_Methodes + ": Signature   '06': under " + X_Montant.Text+ "Value";}
				if(CVM_Condition == "07"){CVM_Descript = CVM_Methodes +": Signature   '07': Over " + X_Montant.Text+ "Value";}
				if(CVM_Condition == "08"){CVM_Descript = CVM_Methodes +": Signature  '08': under "+ Y_Montant.Text+ "Value";}
				if(CVM_Condition == "09"){CVM_Descript = CVM_Methodes +": Signature   '09': Over " + Y_Montant.Text+ "Value";}
			}
			if(CVM_Methodes == "011111")
			{ 
				if(CVM_Condition == "00"){CVM_Descript = CVM_Methodes +": No CVM Required   '00': Always";}
				if(CVM_Condition == "01"){CVM_Descript =CVM_Methodes + ": No CVM Required   '01': Cash/cashback";}
				if(CVM_Condition == "02"){CVM_Descript = CVM_Methodes +": No CVM Required   '02': no Cash/cashback";}
				if(CVM_Condition == "03"){CVM_Descript = CVM_Methodes +": No CVM Required   '03': If terminal supports";}
				if(CVM_Condition == "06"){CVM_Descript =CVM_Methodes + ": No CVM Required   '06': under " + X_Montant.Text+ "Value";}
				if(CVM_Condition == "07"){CVM_Descript = CVM_Methodes +": No CVM Required   '07': Over " + X_Montant.Text+ "Value";}
				if(CVM_Condition == "08"){CVM_Descript = CVM_Methodes +": No CVM Required  '08': under "+ Y_Montant.Text+ "Value";}
				if(CVM_Condition == "09"){CVM_Descript = CVM_Methodes +": No CVM Required   '09': Over " + Y_Montant.Text+ "Value";}
			}

			// These two lines run after all the matching and whatever its outcome, so
			// TVRterminal17 is ticked and Description17 turns yellow even when no description was
			// written. Nothing in this method clears them again.
			TVRterminal17.CheckState = System.Windows.Forms.CheckState.Checked;
			Description17.BackColor = System.Drawing.Color.Yellow;
		}
	}
}
