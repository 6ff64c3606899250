/*
 * Fills a receipt template with the current card and transaction values and shows it in
 * TicketTextBox, choosing the approved or the abandoned template from the argument. Placeholder
 * words are swapped for form fields, and the card number is masked before it is inserted.
 */
using System;
using System.Windows.Forms;
using System.IO ;
using System.Globalization;


namespace TorteRix 
{ 
	public partial class PBCARDForm 
	{
		/// <summary>
		/// Both template files are read from the working directory on every call, although only one
		/// is used, so if either is missing ReadAllText throws before anything is shown. Any value
		/// other than TICKET_CHOICE_APPROUVED takes the abandon branch.
		/// </summary>
		private void Affiche_Ticket(int ApprouvedOrDenied)
		{
			string TicketTextApp = System.IO.File.ReadAllText("ticket_Approuved.txt");
			string TicketTextAban = System.IO.File.ReadAllText("ticket_Abandon.txt");
			
			// Remplacement des valeurs
			if (ApprouvedOrDenied == TICKET_CHOICE_APPROUVED){ // Si transaction approuvée
				// Replacements run in this order on the result of the previous one, so a value
				// inserted earlier that contains a later placeholder word such as "PAN" is
				// replaced again.
				if (TicketTextApp.Contains("AID")){ TicketTextApp = TicketTextApp.Replace("AID", tag_AID); }
				if (TicketTextApp.Contains("EXPIRATION")){ TicketTextApp = TicketTextApp.Replace("EXPIRATION", tag_expiration); }
				if (TicketTextApp.Contains("LABEL")){ TicketTextApp =TicketTextApp.Replace("LABEL", tag_label); }
				if (TicketTextApp.Contains("DATE")){ TicketTextApp = TicketTextApp.Replace("DATE", date1.ToString(CultureInfo.InvariantCulture)); }
				if (TicketTextApp.Contains("ENSEIGNE")){TicketTextApp = TicketTextApp.Replace("ENSEIGNE", "BOUTIQUE EXEMPLE"); }
				if (TicketTextApp.Contains("TARIF")){ TicketTextApp = TicketTextApp.Replace("TARIF", tag_montant); }
				if (TicketTextApp.Contains("AUTHO")){ TicketTextApp = TicketTextApp.Replace("AUTHO", tag_auto); }
				if (TicketTextApp.Contains("PAN"))
				{ 
					// tag_PAN itself is overwritten with the masked value. Example with
					// "4000123456789010": the first five characters become "xxxxx", giving
					// "xxxxx23456789010". Then the text from index 11 to the end, "89010", becomes
					// "xxxxx", giving "xxxxx234567xxxxx". Any tail becomes exactly five x's; both act
					// on positions, so a digit group found elsewhere in the number stays.
					tag_PAN = "xxxxx" + tag_PAN.Substring(5);  // remplace les 5 premiers char par xxxxx
					tag_PAN = tag_PAN.Substring(0,11) + "xxxxx";
					TicketTextApp = TicketTextApp.Replace("PAN",tag_PAN);
				}
					
				// affichage du ticket
				TicketTextBox.Text = TicketTextBox.Text + TicketTextApp;
			} else {
				if (TicketTextAban.Contains("AID")){ TicketTextAban = TicketTextAban.Replace("AID", tag_AID); }
				if (TicketTextAban.Contains("EXPIRATION")){ TicketTextAban = TicketTextAban.Replace("EXPIRATION", tag_expiration); }
				if (TicketTextAban.Contains("LABEL")){ TicketTextAban =TicketTextAban.Replace("LABEL", tag_label); }
				if (TicketTextAban.Contains("DATE")){ TicketTextAban = TicketTextAban.Replace("DATE", date1.ToString(CultureInfo.InvariantCulture)); }
				if (TicketTextAban.Contains("ENSEIGNE")){TicketTextAban = TicketTextAban.Replace("ENSEIGNE", "BOUTIQUE EXEMPLE"); }
				if (TicketTextAban.Contains("TARIF")){ TicketTextAban = TicketTextAban.Replace("TARIF", tag_montant); }
				if (TicketTextAban.Contains("AUTHO")){ TicketTextAban = TicketTextAban.Replace("AUTHO", tag_auto); }
				if (TicketTextAban.Contains("PAN"))
				{ 
					tag_PAN = "xxxxx" + tag_PAN.Substring(5);  // remplace les 5 premiers char par xxxxx
					tag_PAN = tag_PAN.Substring(0,11) + "xxxxx";
					TicketTextAban = TicketTextAban.Replace("PAN",tag_PAN);
				}
					
				// affichage du ticket
				TicketTextBox.Clear();
				// Unlike the approved branch, which appends to what the box holds, the abandon
				// ticket is shown alone because the box is cleared first.
				TicketTextBox.Text = TicketTextBox.Text + TicketTextAban;
			}
		}
	}
}
