/*
 * Handles the on-screen keypad and the OK and correction keys of a transaction form, plus an
 * inventory search, a contact lookup and delete, and the collection of mail recipients. Each digit
 * key first offers its digit to Saisie_PIN, then routes it by the string state Choix_transaction:
 * "NEUTRE" builds the account number, "Virement" builds the account to credit, and any other mode
 * builds an amount. ToucheOk_Click reads the same state to either show the operation buttons or
 * build a ticket. The database methods each open their own OleDb connection to the local Access
 * file, fill a DataSet, and copy results into grids or text boxes. A UI timer and a modal
 * information dialog are also built here.
 */
#region Using directives

using System;
using System.IO;
using System.Data.OleDb;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Threading;

#endregion

namespace TorteRix
{
	public partial class PBCARDForm : System.Windows.Forms.Form
	{
	  /// <summary>
	  /// Digit 4. The same routing is repeated in each digit handler below, so a change to one
	  /// usually needs copying to all of them.
	  /// </summary>
	  private void Touche4_Click(object sender, EventArgs e)
		{    
			// When Saisie_PIN accepts the digit, the handler stops and the digit reaches no other
			// field.
			if (Saisie_PIN('4')) return;
			// In neutral mode the digit goes both to the account number box and to the display
			// box, so the two grow together.
			if(Choix_transaction.CompareTo("NEUTRE")==0)
				{
					LentextBox.Text=LentextBox.Text+"4";
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"4";
				}
			else if(Choix_transaction.CompareTo("Virement")==0)
				{
					// In transfer mode only the account-to-credit label grows; the amount display
					// is left alone.
					COmpte_Crediter_label.Text=COmpte_Crediter_label.Text+"4";
				}
			else
				{
					// An amount is appended only while it has 6 characters or fewer, so it tops
					// out at 7: "123456" becomes "1234567", and the next press adds nothing.
					if(ValueAsciitextBox.Text.Length<=6)
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"4";
					// The font is reset on every press in amount mode, including presses rejected
					// by the length check.
					ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
				}
		}
		/// <summary>
		/// Digit 5, routed exactly as in Touche4_Click.
		/// </summary>
		private void Touche5_Click(object sender, EventArgs e)
		{    
			if (Saisie_PIN('5')) return;
			if(Choix_transaction.CompareTo("NEUTRE")==0)
				{
					LentextBox.Text=LentextBox.Text+"5";
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"5";
				}
			else if(Choix_transaction.CompareTo("Virement")==0)
				{
					COmpte_Crediter_label.Text=COmpte_Crediter_label.Text+"5";
				}
			else
				{
					if(ValueAsciitextBox.Text.Length<=6)
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"5";
					ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
				}
		}
		
		/// <summary>
		/// Digit 6, routed exactly as in Touche4_Click.
		/// </summary>
		private void Touche6_Click(object sender, EventArgs e)
		{    
			if (Saisie_PIN('6')) return;
			if(Choix_transaction.CompareTo("NEUTRE")==0)
				{
					LentextBox.Text=LentextBox.Text+"6";
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"6";
				}
			else if(Choix_transaction.CompareTo("Virement")==0)
				{
					COmpte_Crediter_label.Text=COmpte_Crediter_label.Text+"6";
				}
			else
				{
					if(ValueAsciitextBox.Text.Length<=6)
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"6";
					ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
				}
			
		}
		
		/// <summary>
		/// Digit 7, routed exactly as in Touche4_Click.
		/// </summary>
		private void Touche7_Click(object sender, EventArgs e)
		{    
			if (Saisie_PIN('7')) return;
			if(Choix_transaction.CompareTo("NEUTRE")==0)
				{
					LentextBox.Text=LentextBox.Text+"7";
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"7";
				}
			else if(Choix_transaction.CompareTo("Virement")==0)
				{
					COmpte_Crediter_label.Text=COmpte_Crediter_label.Text+"7";
				}
			else
				{
					if(ValueAsciitextBox.Text.Length<=6)
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"7";
					ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
				}
			
		}
		
		/// <summary>
		/// Digit 8, routed exactly as in Touche4_Click.
		/// </summary>
		private void Touche8_Click(object sender, EventArgs e)
		{  
			if (Saisie_PIN('8')) return;
			if(Choix_transaction.CompareTo("NEUTRE")==0)
				{
					LentextBox.Text=LentextBox.Text+"8";
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"8";
				}
			else if(Choix_transaction.CompareTo("Virement")==0)
				{
					COmpte_Crediter_label.Text=COmpte_Crediter_label.Text+"8";
				}
			else
				{
					if(ValueAsciitextBox.Text.Length<=6)
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"8";
					ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
				}
		}
		
		/// <summary>
		/// Digit 9, routed exactly as in Touche4_Click.
		/// </summary>
		private void Touche9_Click(object sender, EventArgs e)
		{
			if (Saisie_PIN('9')) return;
			if(Choix_transaction.CompareTo("NEUTRE")==0)
				{
					LentextBox.Text=LentextBox.Text+"9";
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"9";
				}
			else if(Choix_transaction.CompareTo("Virement")==0)
			{
				COmpte_Crediter_label.Text=COmpte_Crediter_label.Text+"9";
			}
			else
				{
					if(ValueAsciitextBox.Text.Length<=6)
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"9";
					ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
				}
		}
		
		/// <summary>
		/// Works only on a single-character amount, turning "5" into "5 000 000"; it skips
		/// Saisie_PIN and ignores the transaction mode.
		/// </summary>
		private void Virgule_Click(object sender, EventArgs e)
		{
			if(ValueAsciitextBox.Text.Length==1)
			ValueAsciitextBox.Text=ValueAsciitextBox.Text+ " 000 000";
		}
		
		/// <summary>
		/// Digit 0, routed exactly as in Touche4_Click.
		/// </summary>
		private void Touche0_Click(object sender, EventArgs e)
		{
			if (Saisie_PIN('0')) return;   
			if(Choix_transaction.CompareTo("NEUTRE")==0)
				{
					LentextBox.Text=LentextBox.Text+"0";
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"0";
				}
			else if(Choix_transaction.CompareTo("Virement")==0)
				{
					COmpte_Crediter_label.Text=COmpte_Crediter_label.Text+"0";
				}
			else
				{
					if(ValueAsciitextBox.Text.Length<=6)
					ValueAsciitextBox.Text=ValueAsciitextBox.Text+"0";
					ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
				}
		}
		
		/// <summary>
		/// Appends three zeros only when the amount holds 1 to 4 characters, so "12" becomes
		/// "12000" and a 5-character amount is left as is; like the comma key it bypasses
		/// Saisie_PIN and the mode check.
		/// </summary>
		private void DoubleZero_Click(object sender, EventArgs e)
		{
			if(ValueAsciitextBox.Text.Length >= 1 && ValueAsciitextBox.Text.Length <= 4)
			ValueAsciitextBox.Text=ValueAsciitextBox.Text+"000";
			ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
				
		}
		//--------------------------------------------------AFFICHAGE HEURE REEL ET INFORMATION LOGICIEL ET DEVELOPPEUR----------------------
		private void affiche_info()
			{
				// Builds a fixed-size, non-resizable information dialog entirely in code, with no
				// designer file behind it.
				Form f2 = new Form();
				f2.Size = new System.Drawing.Size(500,500);
				f2.StartPosition = FormStartPosition.CenterScreen;
				f2.ShowIcon=true;
				f2.ShowInTaskbar=false;
				f2.FormBorderStyle = FormBorderStyle.FixedDialog;
                f2.MinimizeBox = false;
                f2.MaximizeBox = false;
					
				TextBox contact_box = new TextBox();
                    contact_box.Size = new System.Drawing.Size(450,140);
                    contact_box.Location = new System.Drawing.Point(20, 350);
                    contact_box.Multiline=true;
                    contact_box.ReadOnly=true;
                    contact_box.Text = "                         00000 VILLE \r\n\r\nMail: support@logiciel.example \r\n\r\n https://profil.example/page";
                    contact_box.ForeColor= Color.Blue;
                    contact_box.Font = new Font("Bodonit", 11, FontStyle.Italic);
                    contact_box.BorderStyle=BorderStyle.None;
                    contact_box.SelectionLength=1;
                    
				PictureBox logo_box = new PictureBox();
                    logo_box.Location = new System.Drawing.Point(180, 20);
                    logo_box.Size = new System.Drawing.Size(120, 120);
                    logo_box.BackColor = System.Drawing.Color.Transparent;
				// The logo is loaded from a path relative to the working directory, so the program
				// must start from the folder that holds the icons directory.
				System.Drawing.Image logo = System.Drawing.Image.FromFile("./icons/logo_MELNOVEL.png", true);
				// The image is redrawn into a 120x120 ARGB bitmap so it fits the picture box and
				// keeps transparency; the source image and the Graphics are disposed once the copy
				// is drawn.
				Bitmap logo_bitmap = new Bitmap(120,120,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				Graphics logo_graphics = Graphics.FromImage(logo_bitmap);
                logo_graphics.DrawImage(logo,0, 0, 120, 120);
                logo_graphics.Dispose();
                logo.Dispose();
                logo_box.Image = logo_bitmap;
					
				TextBox copyright_box = new TextBox();
                    copyright_box.Size = new System.Drawing.Size(450,170);
                    copyright_box.Multiline=true;
                    copyright_box.Location = new System.Drawing.Point(20, 150);
                    copyright_box.ReadOnly=true;
                    copyright_box.Text = "     Ce logiciel est la propriété du développeur. \r\nToute reproduction de ce logiciel sans autorisation est interdite. \r\nPour toutes vos questions, remarques ou SAV n'hésitez pas à nous contacter via les adresses ci-dessous.\r\nNous sommes à votre disposition 24H/24. \r\n\r\n\t\tCopyright © 2015.";                
                    copyright_box.BackColor = System.Drawing.Color.SpringGreen;
                    copyright_box.Font = new Font("Bodonit", 12, FontStyle.Italic);
                    copyright_box.SelectionLength=1;
					
				f2.Controls.Add(contact_box);
				f2.Controls.Add(logo_box);
                f2.Controls.Add(copyright_box);
                
				// ShowDialog blocks until the user closes the dialog, and only then is the form
				// disposed.
				f2.ShowDialog();
				f2.Dispose();
			}
			//-----------------------------------------------------------------------------------------------------------------------
			private void affiche_Heure()
		{
			// The WinForms timer raises Tick on the UI thread, so the lambda can write to the
			// label directly.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Tick += new EventHandler((s,e)=>
			{
			      // First line is the long date, second line is the 24-hour time, indented with
			      // spaces.
			      Heure_reel.Text=" "+DateTime.Now.ToLongDateString()+"\r\n                "+DateTime.Now.ToString("HH:mm:ss");
			});
			// 333 ms gives about three ticks a second, so the shown seconds lag the clock by at
			// most about a third of a second.
			timer.Interval = 333;
			timer.Start();
		}
		//------------------------------------------- BOUTON OK  ENVOIE -----------------------------------------------------------
		private void ToucheOk_Click(object sender, EventArgs e)
		{
			// The establishment name is read from a file relative to the working directory on
			// every OK press; if the file is missing, ReadAllText throws.
			string nom_etablissement=File.ReadAllText("Nom_etablissement.txt");                 //ON PREND LE NOM DE L'ETABLISSEMENT ECRIT DANS NOM_ETABLISSEMENT.TXT
			nom_etablissement="\r\n"+nom_etablissement+"\r\n";
			DateTime date = DateTime.Now;
			// An account number of 4 or more characters is required; "1234" passes, while "123"
			// falls through to the else branch, which clears the box.
			if(LentextBox.Text.Length>3)
			{
			// In neutral mode OK does not print anything: it reveals the operation buttons and
			// asks the user to pick one.
			if(Choix_transaction.CompareTo("NEUTRE")==0)
				{
					buttonRetrait.Visible=true;
					buttonDepot.Visible=true;
					buttonTransfert.Visible=true;
					buttonVirement.Visible=true;
					buttonVirement.Enabled= true ;
					ValueAsciitextBox.Text="\r\n\r\n\tCHOISISSEZ UNE OPERATION A EFFECTUER ...";
					// desactive_bouton runs before the deposit and withdrawal buttons are set, so
					// those two lines decide their final state whatever it changed.
					desactive_bouton();
					
					buttonDepot.Enabled= true ;
					buttonDepot.ForeColor= Color.Black;
					buttonDepot.BackColor= Color.Red;
					
					buttonRetrait.Enabled= true;
					buttonRetrait.ForeColor= Color.Black;
					buttonRetrait.BackColor= Color.Thistle;
					
					ToucheStop.Enabled= false ;
					ToucheStop.BackColor= Color.White;
				}
			else
				{
					if(Choix_transaction.CompareTo("Virement")==0)    // imprimer ticket virement
						{
							// code must hold at least 10 characters, or Substring throws and no
							// ticket is built.
							TicketTextBox.Text=nom_etablissement+"\r\n\r\n NUMERO DE TICKET : "+code.Substring(0,10)+"\r\n=============================\r\nOPERATION DE "+Choix_transaction.ToUpper()+"\r\n\r\nDATE DE "+Choix_transaction.ToUpper()+": "+date.ToString(System.Globalization.CultureInfo.InvariantCulture)+"\r\n\r\nN° COMPTE : "+LentextBox.Text+"\r\n\r\nCOMPTE A CREDITER : "+COmpte_Crediter_label.Text+"\r\n\r\n============================\r\nMERCI DE VOTRE VISITE ET A BIENTOT ...";
							ToucheStop.Enabled= true;
							ToucheStop.BackColor= Color.GreenYellow;
							
							ToucheValid.Enabled= false;
							ToucheValid.ForeColor= Color.Black;
							ToucheValid.BackColor= Color.White;
							buttonHome.Visible=false;
							desactive_bouton();
						}
					else if(Choix_transaction.CompareTo("DEPOT")==0 && Total_billet.Text.Length>1)   //imprime ticket depot (avec montant a deposer) et confirme transaction
						{
							ToucheStop.Enabled= true;
							ToucheStop.BackColor= Color.GreenYellow;
							
							ToucheValid.Enabled= false;
							ToucheValid.ForeColor= Color.Black;
							ToucheValid.BackColor= Color.White;
							buttonHome.Visible=false;
							// Lists, for each of the six note values, the count label followed by
							// its description label, then the total.
							string aff="\r\n"+LN10000_FCFA.Text+"    Billets de ====> "+Description1.Text+" FCFA\r\n"+LN5000_FCFA.Text+"    Billets de ====> "+Description2.Text+" FCFA\r\n"+LN2500_FCFA.Text+"    Billets de ====> "+Description3.Text+" FCFA\r\n"+LN2000_FCFA.Text+"    Billets de ====> "+Description4.Text+" FCFA\r\n"+LN1000_FCFA.Text+"    Billets de ====> "+Description5.Text+" FCFA\r\n"+LN500_FCFA.Text+"    Billets de ====> "+Description6.Text+" FCFA\r\n\r\nTOTAL DEPOT =  "+Total_billet.Text+"  FCFA\r\n";
							TicketTextBox.Text=nom_etablissement+"\r\n\r\n NUMERO DE TICKET : "+code.Substring(0,10)+"\r\n=============================\r\nOPERATION DE "+Choix_transaction+"\r\n\r\nDATE DE "+Choix_transaction+": "+date.ToString(System.Globalization.CultureInfo.InvariantCulture)+"\r\n\r\nN° COMPTE : "+LentextBox.Text+"\r\n"+aff+"\r\n============================\r\nMERCI DE VOTRE VISITE ET A BIENTOT ...";
							ValueAsciitextBox.Text="\r\n\t\tOPERATION REUSSIE\r\n\r\n   ENVOYEZ VOTRE DEMANDE (APPUYER SUR ENVOYEZ) ... ";
							TicketTextBox.Font = new Font("Bodonit", 10, FontStyle.Regular);
						}
					else if(Choix_transaction.CompareTo("RETRAIT")==0)    // imprimer ticket retrait (avec montant a retirer)
						{
					
							// An empty amount makes OK do nothing in withdrawal mode.
							if(ValueAsciitextBox.Text.Length !=0)
							{
								buttonHome.Visible=false;
								// The formatted amount must be written before the ticket is built,
								// because the ticket copies this box's text; the box is then
								// overwritten with the success message.
								ValueAsciitextBox.Text="\r\nMONTANT : "+ValueAsciitextBox.Text+" FCFA";
								ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
								TicketTextBox.Font = new Font("Bodonit", 12, FontStyle.Regular);
								TicketTextBox.Text=nom_etablissement+"\r\n\r\n NUMERO DE TICKET : "+code.Substring(0,10)+"\r\n=============================\r\nOPERATION DE "+Choix_transaction+"\r\n\r\nDATE DE "+Choix_transaction+": "+date.ToString(System.Globalization.CultureInfo.InvariantCulture)+"\r\n\r\nN° COMPTE : "+LentextBox.Text+"\r\n"+ValueAsciitextBox.Text+"\r\n============================\r\nMERCI DE VOTRE VISITE ET A BIENTOT ...";
								ValueAsciitextBox.Text="\r\n\t\tOPERATION REUSSIE\r\n\r\n   ENVOYEZ VOTRE DEMANDE (APPUYER SUR ENVOYEZ) ... ";
								desactive_bouton();
							}
						}
				}  //ELSE
			}
			else
				{
					// Clearing the short account number and calling Afficher_Masquer restarts
					// entry.
					LentextBox.Clear();
					Afficher_Masquer();
					
				}
		}
		//---------------------------------BOUTON CORRECTION -------------------------------------------------------------------
		private void ToucheCor_Click(object sender, EventArgs e)
		{  
			// Outside transfer mode the last character of the display is removed, but only while
			// an account number is present.
			if(ValueAsciitextBox.Text.Length!=0 && Choix_transaction.CompareTo("Virement")!=0 && LentextBox.Text.Length !=0)
			{
				ValueAsciitextBox.Text=ValueAsciitextBox.Text.Remove(ValueAsciitextBox.Text.Length-1,1); // efface dernier caractere du message Ascii
			}
			// In neutral mode both the display and the account number lose a character, matching
			// how digits were added to both.
			if(Choix_transaction.CompareTo("NEUTRE")==0 && LentextBox.Text.Length !=0)
			{
				LentextBox.Text=LentextBox.Text.Remove(LentextBox.Text.Length-1,1);     //efface dernier caractere du N° du compte
			}
			// In transfer mode only the account-to-credit label is shortened.
			if(Choix_transaction.CompareTo("Virement")==0 && COmpte_Crediter_label.Text.Length !=0)
			{
				COmpte_Crediter_label.Text=COmpte_Crediter_label.Text.Remove(COmpte_Crediter_label.Text.Length-1,1);     //efface dernier caractere du N° du compte à créditer
			}
		}
			private void Suppression_personne_click(object sender, EventArgs e)
		{
			
			// When the database file is absent, the method returns silently with no message.
			if (File.Exists(".\\\\Base_de_donnee\\\\Mybase.mdb"))
			{
				OleDbConnection conn = new OleDbConnection
				("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
				OleDbCommand objcmd = new OleDbCommand();
				try
				{
					// Nothing touches the database until the user confirms with Yes.
					DialogResult dialogResult2 = MessageBox.Show("VOULEZ VOUS SUPPRIMER LE CONTACT "+telephone_box_mod.Text+" ?","", MessageBoxButtons.YesNo);
					
					if (dialogResult2 == DialogResult.Yes)
					{
						conn.Open();
						objcmd.Connection=conn;
						// The DELETE runs as the adapter's select command through Fill, with the
						// phone number bound to the positional "?" parameter.
						string Chaine2= "DELETE * FROM JALMERA7 WHERE TELEPHONE = ?";
					     OleDbDataAdapter maDA2 =new OleDbDataAdapter(Chaine2,conn);
						 maDA2.SelectCommand.Parameters.AddWithValue("?", telephone_box_mod.Text);
						 DataSet dt2 =new DataSet();
						 maDA2.Fill(dt2,"JALMERA7");
						 MessageBox.Show("SUPPRESSION EFFECTUEE !!!" ,"",MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
						telephone_box_mod.ReadOnly=false;
						Nom_box_mod.Visible=false;
						PreNom_box_mod.Visible=false;
						Mail_box_mod.Visible=false;
						Profession_box_mod.Visible=false;
						Emplacement_parking_box_mod.Visible=false;
						Batiment_box_mod.Visible=false;
						Nom_mod.Visible=false;
						PreNom_mod.Visible=false;
						Mail_mod.Visible=false;
						Profession_mod.Visible=false;
						Emplacement_parking_mod.Visible=false;
						Batiment_mod.Visible=false;
						Rech_Mod_Resident.Visible=true;
						Suppression_button.Visible=false;
						// The edit fields are emptied so the next search starts from blank boxes,
						// which the not-found check in Recherche_envoi_sms relies on.
						Nom_box_mod.Clear();                   // efface tous les anciens textes affiches car nouvelle recherche
						PreNom_box_mod.Clear();
						Batiment_box_mod.Clear();
						Emplacement_parking_box_mod.Clear();
						telephone_box_mod.Clear();
						Mail_box_mod.Clear();
						Profession_box_mod.Clear();
						objcmd.Connection.Close();
						// The list is refreshed after the connection is closed so it shows the
						// table without the removed row.
						Visualisation_liste();
					
					}
					else
						{
						// Choosing No restores the same search layout as a successful delete,
						// without any database change.
						telephone_box_mod.ReadOnly=false;
						Nom_box_mod.Visible=false;
						PreNom_box_mod.Visible=false;
						Mail_box_mod.Visible=false;
						Profession_box_mod.Visible=false;
						Emplacement_parking_box_mod.Visible=false;
						Batiment_box_mod.Visible=false;
						Nom_mod.Visible=false;
						PreNom_mod.Visible=false;
						Mail_mod.Visible=false;
						Profession_mod.Visible=false;
						Emplacement_parking_mod.Visible=false;
						Batiment_mod.Visible=false;
						Rech_Mod_Resident.Visible=true;
						Suppression_button.Visible=false;
						Nom_box_mod.Clear();                   // efface tous les anciens textes affiches car nouvelle recherche
						PreNom_box_mod.Clear();
						Batiment_box_mod.Clear();
						Emplacement_parking_box_mod.Clear();
						telephone_box_mod.Clear();
						Mail_box_mod.Clear();
						Profession_box_mod.Clear();
						}
						
					
					
				}
				catch (System.Exception ep2)
				{
					// Any exception, from opening the file or from the delete, is shown as a plain
					// message.
					MessageBox.Show(ep2.Message);
				}
				
			}
			
		}
		//-------------------------BOUTON RECHERCHE clientele contact ------------------------------------
		private void recherche_personne_click(object sender, EventArgs e)
		{
			
			// No file means no search and no message.
			if (File.Exists(".\\\\Base_de_donnee\\\\Mybase.mdb"))
			{
				OleDbConnection conn = new OleDbConnection
				("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
				OleDbCommand objcmd = new OleDbCommand();
				try
			    {
					conn.Open();
					objcmd.Connection=conn;
					// choix_de_recherche comes from SelectChoix_recherche: 1 product, 2 barcode, 3
					// entry date, 4 all products; any other value, such as before a choice is
					// made, runs no query.
					if(choix_de_recherche==1)
					{
						if(Recherche_box.Text!="")
						{
						string Chaine1= "SELECT * FROM JALMERA7 WHERE PRODUIT = ?";
					     OleDbDataAdapter maDA1 =new OleDbDataAdapter(Chaine1,conn);
						 maDA1.SelectCommand.Parameters.AddWithValue("?", Recherche_box.Text);
						 DataSet dt1 =new DataSet();
						 maDA1.Fill(dt1,"JALMERA7");
						 conn.Close();
						dataGrid_base.DataSource=dt1;
						dataGrid_base.DataMember="JALMERA7";
						}
						else
							{
							MessageBox.Show("ENTRER UN PRODUIT !!!" ,"",MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
							}
						
						
					}
					
					if(choix_de_recherche==2)
					{
						if(Recherche_box.Text!="")
						{
						string Chaine1= "SELECT * FROM JALMERA7 WHERE CODE_BARRE = ?";
					     OleDbDataAdapter maDA1 =new OleDbDataAdapter(Chaine1,conn);
						 maDA1.SelectCommand.Parameters.AddWithValue("?", Recherche_box.Text);
						 DataSet dt1 =new DataSet();
						 maDA1.Fill(dt1,"JALMERA7");
						 conn.Close();
						dataGrid_base.DataSource=dt1;
						dataGrid_base.DataMember="JALMERA7";
						}
						else
							{
							MessageBox.Show("ENTRER UN CODE_BARRE !!!" ,"",MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
							}
						
						
					}
					
					if(choix_de_recherche==3)
					{
						if(Recherche_box.Text!="")
						{
						// The entry date is passed as the raw text typed, so it only matches
						// values the provider compares equal to that string.
						string Chaine1= "SELECT * FROM JALMERA7 WHERE DATE_ENTREE = ?";
					     OleDbDataAdapter maDA1 =new OleDbDataAdapter(Chaine1,conn);
						 maDA1.SelectCommand.Parameters.AddWithValue("?", Recherche_box.Text);
						 DataSet dt1 =new DataSet();
						 maDA1.Fill(dt1,"JALMERA7");
						 conn.Close();
						dataGrid_base.DataSource=dt1;
						dataGrid_base.DataMember="JALMERA7";
						}
						else
							{
							MessageBox.Show("ENTRER UNE DATE D'ENTREE !!!","" ,MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
							}
						
						
					}
					
				// Mode 4 needs no input and returns a fixed column list sorted by product name.
				if(choix_de_recherche==4)
					{
						String Requete= " SELECT PRODUIT, RANGEMENT ,ETAT_PRODUIT, CODE_BARRE,PRIX_UNITAIRE, QUANTITE,PRIX_TOTAL, DATE_ENTREE, DATE_SORTIE, REMARQUES FROM JALMERA7 ORDER BY PRODUIT ASC";                                   
		                OleDbDataAdapter maDA1=new OleDbDataAdapter(Requete, conn);
						 DataSet dt1 =new DataSet();
						 maDA1.Fill(dt1,"JALMERA7");
						 conn.Close();
						dataGrid_base.DataSource=dt1;
						dataGrid_base.DataMember="JALMERA7";
					}
			    }
				catch (System.Exception ep2)
				{
					MessageBox.Show(ep2.Message);
				}
				// Closing again after a branch already closed it has no effect, and it also covers
				// the cases where an error or empty input skipped the branch's own close.
				conn.Close();
				
				
				
			}
			
		}
		
			//----------------------------------SELECTION DE RECHERCHE---------------------------------------------------------
		 		private void SelectChoix_recherche(object sender, EventArgs e)
		{
			// Maps the selected item text to the numeric search mode; text matching none of the
			// four leaves the previous mode in place.
			if(Choix_recherche.SelectedItem.ToString()=="PRODUIT")
			{
				choix_de_recherche=1;
				Value_Server.Text="PRODUIT";
				Recherche_box.Enabled=true;
			}
			if(Choix_recherche.SelectedItem.ToString()=="CODE BARRE")
			{
				choix_de_recherche=2;
				Value_Server.Text="CODE BARRE";
				Recherche_box.Enabled=true;
			}
			if(Choix_recherche.SelectedItem.ToString()=="DATE D'ENTREE")
			{
				Recherche_box.Enabled=true;
				choix_de_recherche=3;
				Value_Server.Text="DATE D'ENTREE";
				
			}
			if(Choix_recherche.SelectedItem.ToString()=="TOUS LES PRODUITS")
			{
				choix_de_recherche=4;
				Value_Server.Text="TOUS LES PRODUITS";
				// The search box is cleared and disabled because mode 4 ignores it.
				Recherche_box.Clear();
				Recherche_box.Enabled=false;
				
			}
		}
		
		
		//-----------------------BOUTON RECHERCHE DU RESIDENT DANS LA CLIENTELE POUR MODIFIER ET ENVOYER -----------------
		private void Recherche_envoi_sms(object sender, EventArgs e)
		{
			// Unlike the other database handlers, this one does not check that the file exists; a
			// missing file surfaces through the OleDbException handler.
			OleDbConnection conn = new OleDbConnection
											("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
				OleDbCommand objcmd = new OleDbCommand();
				try
			    {
					conn.Open();
					objcmd.Connection=conn;
						string Chaine1= "SELECT * FROM JALMERA7 WHERE TELEPHONE = ?";
					     OleDbDataAdapter maDA1 =new OleDbDataAdapter(Chaine1,conn);
						 maDA1.SelectCommand.Parameters.AddWithValue("?", telephone_box_mod.Text);
						 DataSet dt1 =new DataSet();
						 maDA1.Fill(dt1,"JALMERA7");
					
					// If several rows share the phone number, each overwrites the boxes, so the
					// last row's values are shown.
					for(int i2 = 0; i2 < dt1.Tables["JALMERA7"].Rows.Count ; i2++)
					{
						Nom_box_mod.Text=dt1.Tables["JALMERA7"].Rows[i2]["NOM"].ToString();
						PreNom_box_mod.Text=dt1.Tables["JALMERA7"].Rows[i2]["PRENOM"].ToString();
						Mail_box_mod.Text=dt1.Tables["JALMERA7"].Rows[i2]["MAIL"].ToString();
						Profession_box_mod.Text=dt1.Tables["JALMERA7"].Rows[i2]["PROFESSION"].ToString();
						Emplacement_parking_box_mod.Text=dt1.Tables["JALMERA7"].Rows[i2]["PLACE_PARKING"].ToString();
						Batiment_box_mod.Text=dt1.Tables["JALMERA7"].Rows[i2]["BATIMENT"].ToString();                                     
					}
					// When no row matches, the boxes keep their earlier text, so this not-found
					// test holds only if they were empty on entry.
					if(Nom_box_mod.Text=="" && PreNom_box_mod.Text=="")      //si personne introuvable dans le repertoire
					{
						MessageBox.Show("CE NUMERO DE TELEPHONE N'EXISTE PAS DANS LA RESIDENCE !!!" ,"",MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
					}
					else                                                     //si personne trouvée dans le repertoire
						{
							Nom_box_mod.Visible=true;
							PreNom_box_mod.Visible=true;
							Mail_box_mod.Visible=true;
							Profession_box_mod.Visible=true;
							Emplacement_parking_box_mod.Visible=true;
							Batiment_box_mod.Visible=true;
							Nom_mod.Visible=true;
							PreNom_mod.Visible=true;
							Mail_mod.Visible=true;
							Profession_mod.Visible=true;
							Emplacement_parking_mod.Visible=true;
							Batiment_mod.Visible=true;
							Rech_Mod_Resident.Visible=false;
							Mod_Resident.Visible=true;
							Suppression_button.Visible=true;
							// The phone number is locked while a contact is shown, so delete and
							// modify act on the number that was looked up.
							telephone_box_mod.ReadOnly=true;
						}
					

					conn.Close();
			    }
				catch (OleDbException)
				{
					// Only OleDbException is caught here; other exceptions propagate to the
					// caller.
					MessageBox.Show("CE NUMERO DE TELEPHONE N'EXISTE PAS DANS NOTRE REPERTOIRE !!!" ,"",MessageBoxButtons.OKCancel, MessageBoxIcon.Error);				    
				}
				
			
		}
		
		
		//RECUP MAIL DANS BASE POUR ENVOI MAIL-------------------------------------------------------
		private void Remplissage_MAIL()
		{
			
			OleDbConnection conn = new OleDbConnection
											("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
				OleDbCommand objcmd = new OleDbCommand();
				try
			    {
					conn.Open();
					objcmd.Connection=conn;
					// Only rows with a non-empty MAIL field are read.
					string Chaine1= "SELECT * FROM JALMERA7 WHERE MAIL <> ''";
					     OleDbDataAdapter maDA1 =new OleDbDataAdapter(Chaine1,conn);
						 DataSet dt1 =new DataSet();
						 maDA1.Fill(dt1,"JALMERA7");
					
					for(int i1 = 0; i1 < dt1.Tables["JALMERA7"].Rows.Count ; i1++)
					{
						// Addresses are appended with a trailing space and the box is never reset
						// first, so repeated calls keep adding to the existing list.
						Destinataire_mail.Text=Destinataire_mail.Text+dt1.Tables["JALMERA7"].Rows[i1]["MAIL"].ToString()+" ";    
						Expediteur_mail.Text=telephone_box_MAIL.Text;
					}

						// Removes the sender's own address from the recipients: with "a@x b@y "
						// and sender "a@x", the list becomes "b@y ".
						if(Destinataire_mail.Text.Contains(telephone_box_MAIL.Text))
                     	{
							Destinataire_mail.Text=Destinataire_mail.Text.Replace(telephone_box_MAIL.Text+" ","");
						}


						conn.Close();
			    }
				catch (OleDbException)
				{
					// The connection is closed here as well, because the try block's close is
					// skipped when the query throws.
					MessageBox.Show("MAIL INTROUVABLE...","" ,MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
					conn.Close();
				}
			
		}
		
		
		
		
		
		
	}
}
