/*
 * Stores product rows in a Jet database file and shows them in a grid, creating the file and table
 * when they are missing. It handles the stop key by rotating a transaction log into an archive
 * folder, appending the current ticket, printing it and resetting the form. It also keeps banknote
 * counts with plus and minus buttons, toggles the keypad, hashes strings and highlights
 * description boxes from two bit strings. The methods share the form's controls and the fields
 * Choix_transaction, Code_Pin, Pin_Counter, AUC_Bin and AIP_Bin. sauvegarder_nouveau_resident ends
 * by calling Visualisation_liste, and ToucheStop_Click prints before it clears TicketTextBox.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace TorteRix
{
	public partial class PBCARDForm : Form
	{

		/// <summary>
		/// Inserts one row into JALMERA7. When the file exists, it first tries CREATE TABLE:
		/// success means the table was new, so it closes the connection and calls itself again. On
		/// that second pass the CREATE fails because the table now exists, and the insert runs
		/// inside the catch. When the file is missing, it creates the database and table and then
		/// inserts directly.
		/// </summary>
		private void sauvegarder_nouveau_resident(object sender, EventArgs e)
		{
			// The catalog is only used in the else branch, to create the database file itself.
			ADOX.Catalog catalog = new ADOX.Catalog();
				
				//VERIFIER ET CRAEER S'IL N'Y PAS ENCORE LE FICHIER DANS L'EMPLACEMENT DESIGNE
				
				if (File.Exists(".\\\\Base_de_donnee\\\\Mybase.mdb")==true)  // si le fichier existe
				{
					System.Data.OleDb.OleDbConnection cn;
				
				// The data source is a relative path, so it resolves against the process's current
				// working directory, not the executable's folder.
				cn=new System.Data.OleDb.OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
				System.Data.OleDb.OleDbCommand cmd=new System.Data.OleDb.OleDbCommand();

				
				// DEBUT DE LA CREATION
				try
				{
				    cn.Open();
					cmd.Connection = cn;
					
	
					//Créer la table Produit s'elle n'existe pas
					cmd.CommandText = "CREATE TABLE JALMERA7 (QUANTITE INT NOT NULL, PRODUIT VARCHAR(100) NOT NULL, PRIX_UNITAIRE FLOAT NOT NULL)";
					// Only reached when JALMERA7 did not exist yet; otherwise this throws and
					// control moves to the insert in the catch.
					cmd.ExecuteNonQuery();
					// la table vient d'etre creee : le produit s'enregistre comme dans une table existante
					cn.Close();
					// The return skips the rest of this call, so the grid refresh at the end runs
					// once, inside the recursive call.
					sauvegarder_nouveau_resident(sender, e);
					return;

				}
				catch (System.Data.OleDb.OleDbException Excp)
				{
					// OleDbException.ErrorCode holds an HRESULT, and failure HRESULTs are
					// negative. This branch therefore handles the expected "table already exists"
					// failure by inserting the row.
					if (Excp.ErrorCode<0)
					{
						
							// QUANTITE is fixed at 1. OLE DB binds "?" placeholders by position,
							// not by the @ names, so the order of the two AddWithValue calls
							// decides which box goes to PRODUIT and which to PRIX_UNITAIRE.
							cmd.CommandText = "INSERT INTO JALMERA7 VALUES (1,?,?)";
							cmd.Parameters.AddWithValue("@nom", Nom_box.Text);
							cmd.Parameters.AddWithValue("@prenom", PreNom_box.Text);
						try
						{
							// A price text that Jet cannot turn into a FLOAT makes this throw, and
							// the message is shown below.
							cmd.ExecuteNonQuery();
							
							
							// The button the user presses is not read; the boxes are cleared
							// either way.
							MessageBox.Show("SUCCES!! PRODUIT ENREGISTRE...", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
							
							// VIDER LES STRUCTURES "BOXS_"
							telephone_box.Clear();
							// Clears the entry boxes only after a successful insert, so a failed
							// entry can be corrected without retyping.
							Nom_box.Clear();
							PreNom_box.Clear();
							Batiment_box.Clear();
							Emplacement_parking_box.Clear();
							telephone_box.Clear();
							Mail_box.Clear();
							Profession_box.Clear();
							Remarques_box.Clear();
							Date_sortie_box.Clear();
							ETAT_produit_box.Clear();
						}
						catch (System.Data.OleDb.OleDbException ExcpInsert)
						{
							MessageBox.Show(ExcpInsert.Message);
						}
					}
					// Runs after the catch whether or not the insert was attempted.
					cn.Close();
				}		
				}
				else
				{
					// Creation de la base de donnée
					catalog.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data" +
						" Source=.\\\\Base_de_donnee\\\\Mybase.mdb;Jet OLEDB:Engine Type=5"); 

					
					// Same connection setup as the existing-file branch, now against the file that
					// Catalog.Create just wrote.
					System.Data.OleDb.OleDbConnection cn;
				
					cn=new System.Data.OleDb.OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
					System.Data.OleDb.OleDbCommand cmd=new System.Data.OleDb.OleDbCommand();

					
					// DEBUT DE LA CREATION
				
						cn.Open();
						cmd.Connection = cn;

						//Créer la table Produit s'elle n'existe pas
						cmd.CommandText = "CREATE TABLE JALMERA7 (QUANTITE INT NOT NULL, PRODUIT VARCHAR(100) NOT NULL, PRIX_UNITAIRE FLOAT NOT NULL)";
						try 
						{
							// On a freshly created file this should succeed; any error is shown in
							// full and the insert is still attempted.
							cmd.ExecuteNonQuery();
						}
						catch (System.Data.OleDb.OleDbException Excp)
						{
							MessageBox.Show(Excp.ToString());
						}
				        // Same positional insert as above: Nom_box feeds PRODUIT and PreNom_box
				        // feeds PRIX_UNITAIRE.
				        cmd.CommandText = "INSERT INTO JALMERA7 VALUES (1,?,?)";
				        cmd.Parameters.AddWithValue("@nom", Nom_box.Text);
				        cmd.Parameters.AddWithValue("@prenom", PreNom_box.Text);
				try 
					{
						cmd.ExecuteNonQuery();
						MessageBox.Show("SUCCESS!! INSCRIPTION REUSSIE", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
						
						// VIDER LES STRUCTURES "BOXS_"
						telephone_box.Clear();
						Nom_box.Clear();
						PreNom_box.Clear();
						Batiment_box.Clear();
						Emplacement_parking_box.Clear();
						telephone_box.Clear();
						Mail_box.Clear();
						Profession_box.Clear();
					}
				catch (System.Data.OleDb.OleDbException EX)
				{
					// When the insert fails, the message shown is picked by checking the boxes,
					// not by reading the exception.
					int number;
					// Int32.TryParse rejects anything beyond Int32.MaxValue. For example, an
					// eleven-digit number such as 99999999999 fails to parse and is reported as a
					// missing phone number.
					Boolean canConvert = Int32.TryParse(telephone_box.Text, out number);

					
					// The checks run in a fixed order: name, first name, profession, then phone.
					// Only the first empty field is reported.
					if (Nom_box.Text.Equals(""))
					{
						MessageBox.Show("VEUILLEZ RENSEIGNER LE NOM !!!", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);
					}

					else if (PreNom_box.Text.Equals(""))
					{
						MessageBox.Show("VEUILLEZ RENSEIGNER LE PRENOM!!!", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);
					}
					
					else if (Profession_box.Text.Equals(""))
					{
						MessageBox.Show("VEUILLEZ RENSEIGNER LA PROFESSION!!!", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);
					}
			
					
					else if (telephone_box.Text.Equals("")||canConvert==false)
					{
						MessageBox.Show("VEUILLEZ RENSEIGNER LE NUMERO DE TELEPHONE!!!", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);
					}
					
					else
					{
						// Any failure that passes all four checks is reported as a duplicate phone
						// number, whatever the real cause was.
						MessageBox.Show("CE NUMERO DE TELEPHONE EXISTE DEJA DANS NOTRE BASE DE DONNEE!!!", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);
					}
				}
					
						
						cn.Close();
				}
				// Runs after both branches, so the grid is shown and reloaded after every save
				// attempt.
				dataGrid_base.Visible = true;
				Visualisation_liste();
		}
		
		/// <summary>
		/// Reloads the grid from JALMERA7. When the database file does not exist, it does nothing
		/// and the grid keeps its previous contents.
		/// </summary>
		public void Visualisation_liste()
		{
				
				//VERIFIER ET CRAEER S'IL N'Y PAS ENCORE LE FICHIER DANS L'EMPLACEMENT DESIGNE
				
				if (File.Exists(".\\\\Base_de_donnee\\\\Mybase.mdb")==true)  // si le fichier existe
				{
					System.Data.OleDb.OleDbConnection cn;
				
				cn=new System.Data.OleDb.OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
				System.Data.OleDb.OleDbCommand cmd=new System.Data.OleDb.OleDbCommand();

				
				// DEBUT DE LA CREATION
			try
				{
					// Fill uses this already open connection and leaves it open, which is why it
					// is closed explicitly afterwards.
					cn.Open();
		      		cmd.Connection = cn;
				
					
					
					
				// Creation de la grid	
					string StrSql = " SELECT QUANTITE, PRODUIT, PRIX_UNITAIRE FROM JALMERA7 ORDER BY PRODUIT ASC";
					// Sorting by PRODUIT fixes the grid's initial row order alphabetically by
					// product.
					OleDbDataAdapter dapProduits = new OleDbDataAdapter(StrSql, cn);
					
					DataSet dsProduits = new DataSet(); 
					 
					// fill the DataSet by using the DataAdapter.  
					dapProduits.Fill(dsProduits, "JALMERA7");  
    
					// close the database connection  
					cn.Close();
					
					
					// initialize the DataGrid.
					// DataGrid Control  ===> dataGrid_base
					dataGrid_base.DataSource = dsProduits; 
					 // The DataSet can hold several tables, so DataMember picks the one filled
					 // under the name "JALMERA7".
					 dataGrid_base.DataMember = "JALMERA7";  
        
				
				}
			
						
					catch (Exception Excp)
				{
					// A missing table or a provider error shows up here as a message box rather
					// than stopping the form.
					MessageBox.Show(Excp.Message);
						
				}
				// Closing an already closed OleDbConnection has no effect, so this second Close is
				// harmless after the one in the try block.
				cn.Close();
				}
			
		}
		// FONCTIONS BOUTONS
		// FONCTION TOUCHE STOP
		void ToucheStop_Click(object sender, EventArgs e)
		{
			
			// SYSTEME DE BACK UP AUTOMATIQUE
			
			
			DateTime Date_Actuelle = DateTime.Now;
			// Appending an empty string creates the log file if it is missing without changing its
			// content, so FileInfo below always has a creation time to read.
			File.AppendAllText ("Fichier_Transactions.txt" ,"");
			string Jour_actuel="";
			string Mois_actuel="";
			string Annee_actuel="";
			
			// The log's creation time marks the day its transactions started; the archive name is
			// built from that day, not from today.
			FileInfo fileInfo = new FileInfo("Fichier_Transactions.txt");
         	// The invariant format string fixes the positions: day at 0 to 1, month at 3 to 4,
         	// year at 6 to 9.
         	string dt = fileInfo.CreationTime.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
         	
         	Jour_actuel = dt.Substring(0,2);
         	Mois_actuel = dt.Substring(3,2);
         	Annee_actuel = dt.Substring(6,4);
         	
         	
			// DateTime.ToString with the invariant culture uses month/day/year order, so
			// characters 0 to 1 are today's month here and 3 to 4 are today's day. A different
			// month wipes the archive; the same month on a different day archives the log; the
			// same day appends to the existing log.
			if (dt.Substring(3,2) == Date_Actuelle.ToString(System.Globalization.CultureInfo.InvariantCulture).Substring(0,2))
			{
				// nous sommes dans le meme mois
					if (dt.Substring(0,2) != Date_Actuelle.ToString(System.Globalization.CultureInfo.InvariantCulture).Substring(3,2))
					{
						// changer de jour , il ya donc une deuxieme transaction
						
						// NETTOYER LE DOSSIER 
						if (File.Exists(".\\\\archive\\\\FICHIER-DU-"+Jour_actuel+"-"+Mois_actuel+"-"+Annee_actuel+".txt")==true)  // si le fichier existe
						{
							// LE FICHIER EXISTE DEJA IL FAUT SAUVEGARDER EN CHANGEANT LE NOM 
							// MODIFIE SA DATE DE CREATION
							File.SetCreationTime ("Fichier_Transactions.txt", Date_Actuelle);
							
							// If an archive for that day already exists, the log is saved under an
							// "_old" suffix instead.
							String CheminSource = "Fichier_Transactions.txt";
							String NouveauChemin = ".\\\\archive\\\\FICHIER-DU-"+Jour_actuel+"-"+Mois_actuel+"-"+Annee_actuel+"_old.txt";
							File.Move( CheminSource , NouveauChemin );
						}
						else
						{
							// MODIFIE SA DATE DE CREATION
							File.SetCreationTime ("Fichier_Transactions.txt", Date_Actuelle);
							
							String CheminSource = "Fichier_Transactions.txt";
							String NouveauChemin = ".\\\\archive\\\\FICHIER-DU-"+Jour_actuel+"-"+Mois_actuel+"-"+Annee_actuel+".txt";
							File.Move( CheminSource , NouveauChemin );
							// After the Move the source no longer exists, so the log appended
							// below starts as a new file.
							File.Delete( "Fichier_Transactions.txt" );
						}
						
					}
				
				
			}
			else
			{
				// NOUVEAU MOIT ON DOIT NETTOYER LE DOSSIER ET EN CREER UN NOUVEAU
				
				// DETRUIRE LE DOSSIER EXISTANT !!
				try
					{
						// Deleting recursively removes every archived log from earlier months. A
						// missing folder raises DirectoryNotFoundException, which is an
						// IOException and is caught.
						System.IO.Directory.Delete("archive", true);

					}
					catch (System.IO.IOException err)
					{
						System.Console.WriteLine(err.Message);
					}
					// Recreated empty so that the Move below has a target folder.
					System.IO.Directory.CreateDirectory("archive");
				
				// MODIFIE LA DATE DE CREATION DU FICHIER PUIS LE COPIER
						
						
						// MODIFIE SA DATE DE CREATION
						File.SetCreationTime ("Fichier_Transactions.txt", Date_Actuelle);
						
						String CheminSource = "Fichier_Transactions.txt";
						String NouveauChemin = ".\\\\archive\\\\FICHIER-DU-"+Jour_actuel+"-"+Mois_actuel+"-"+Annee_actuel+".txt";
						// At a month change the archive ends up holding only the log that was just
						// closed.
						File.Move( CheminSource , NouveauChemin );
						File.Delete( "Fichier_Transactions.txt" );
						

			}
			// FIN D'INSTALLATION DE SYSTEME 
			 File.AppendAllText("Fichier_Transactions.txt","\r\n\r\n____________ NOUVELLE TRANSACTION ____________ \r\n \tTICKET COMMERCANT\r\n"+TicketTextBox.Text+"\r\n___________________________________________________\r\n\r\n");
			

			// Fin Backup Automatique
			
			
			
			
			
			// IMPRESSION DU FICHIER TEXTE VIA IMPRIMANTE TICKET 
         	
	         		print();
					
				
				// These clears come after print() returns, because the print handler reads
				// TicketTextBox while drawing the page.
				ValueAsciitextBox.Clear();
				
				
				TicketTextBox.Clear();
				
				LentextBox.Clear();	
				
				// Shows the keypad again in case Fonction_depot hid it; the tab control's moved
				// location is not restored.
				touche_act();
				
				// VIDER LES STRUCTURES STANDARDS
				// MISE A ZERO DES BILLETS
				LN10000_FCFA.Text ="0";
				// The total is set to "0" directly below instead of being recomputed through
				// somme_billet.
				LN5000_FCFA.Text ="0";
				LN2500_FCFA.Text ="0";
				LN2000_FCFA.Text ="0";
				LN1000_FCFA.Text ="0";
				LN500_FCFA.Text ="0";
				
				// mISE A ZERO DU TOTAL
				Total_billet.Text = "0";
				
				// MESSAGES STANDARDS
				ValueAsciitextBox.Text = "\r\n\r\n\tCHOISISSEZ UNE OPERATION A EFFECTUER ...";
				// Afficher_Masquer at the end replaces this prompt, because Choix_transaction is
				// set to "NEUTRE" just before it.
				ValueAsciitextBox.Font = new Font("Bodonit", 12, FontStyle.Bold);
				
				TicketTextBox.Font = new Font("Bodonit", 13, FontStyle.Regular);
				
				TicketTextBox.Text = " \r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n        VOTRE TICKET APPARAITRA ICI ...";
				LentextBox.Text = "";
				
				// INITIALISER LES DONNEES 
				Choix_transaction="NEUTRE";
				
				// CALL FUNCTION WHICH CONTROLS DISPLAY
				Afficher_Masquer();

		}
		// Fonctions touches de la monnaie
		private void somme_billet()
		{
			// The total is each count multiplied by the value in the matching Description box. For
			// example, 2 notes with Description1 at 10000 and 3 notes with Description6 at 500
			// give 20000 + 1500 = 21500.
			int Resultat;
			// Each operand goes through Convert.ToInt16, so a box above 32767 throws
			// OverflowException and non-numeric text throws FormatException; the products
			// themselves are computed as int.
			Resultat = (Convert.ToInt16(LN10000_FCFA.Text) * Convert.ToInt16(Description1.Text)) + (Convert.ToInt16(LN5000_FCFA.Text) * Convert.ToInt16(Description2.Text)) + (Convert.ToInt16(LN2500_FCFA.Text) * Convert.ToInt16(Description3.Text)) + (Convert.ToInt16(LN2000_FCFA.Text) * Convert.ToInt16(Description4.Text)) + (Convert.ToInt16(LN1000_FCFA.Text) * Convert.ToInt16(Description5.Text)) + (Convert.ToInt16(LN500_FCFA.Text) * Convert.ToInt16(Description6.Text));
			Total_billet.Text = Resultat.ToString();
		}
		
		// FONCTIONS Touches +-
		void Add_10000_click(object sender, EventArgs e)
		{
			// Each plus button adds one to its counter and recomputes the total; the matching
			// minus button does the reverse.
			Int32 temporaire = (Convert.ToInt16(LN10000_FCFA.Text))+1;
			LN10000_FCFA.Text = temporaire.ToString();
			somme_billet();
		}
		// FONCTION TOUCHE Del_10000_FCFA
		void Del_10000_click(object sender, EventArgs e)
		{
			// A counter is only decremented from 1 or more, so these buttons never make a count
			// negative.
			if (Convert.ToInt16(LN10000_FCFA.Text)>=1)
			{
				Int32 temporaire = (Convert.ToInt16(LN10000_FCFA.Text))-1;
				LN10000_FCFA.Text = temporaire.ToString();
				somme_billet();
			}	
		}
		void Add_5000_click(object sender, EventArgs e)
		{
			Int32 temporaire = (Convert.ToInt16(LN5000_FCFA.Text))+1;
			LN5000_FCFA.Text = temporaire.ToString();
			somme_billet();
		}
		// FONCTION TOUCHE Del_5000_FCFA
		void Del_5000_click(object sender, EventArgs e)
		{
			if (Convert.ToInt16(LN5000_FCFA.Text)>=1)
			{
				Int32 temporaire = (Convert.ToInt16(LN5000_FCFA.Text))-1;
				LN5000_FCFA.Text = temporaire.ToString();
				somme_billet();
			}	
		}
		
		void Add_2500_click(object sender, EventArgs e)
		{
			Int32 temporaire = (Convert.ToInt16(LN2500_FCFA.Text))+1;
			LN2500_FCFA.Text = temporaire.ToString();
			somme_billet();
		}
		// FONCTION TOUCHE Del_2500_FCFA
		void Del_2500_click(object sender, EventArgs e)
		{
			if (Convert.ToInt16(LN2500_FCFA.Text)>=1)
			{
				Int32 temporaire = (Convert.ToInt16(LN2500_FCFA.Text))-1;
				LN2500_FCFA.Text = temporaire.ToString();
				somme_billet();
			}	
		}
		
		void Add_2000_click(object sender, EventArgs e)
		{
			Int32 temporaire = (Convert.ToInt16(LN2000_FCFA.Text))+1;
			LN2000_FCFA.Text = temporaire.ToString();
			somme_billet();
		}
		// FONCTION TOUCHE Del_2000_FCFA
		void Del_2000_click(object sender, EventArgs e)
		{
			if (Convert.ToInt16(LN2000_FCFA.Text)>=1)
			{
				Int32 temporaire = (Convert.ToInt16(LN2000_FCFA.Text))-1;
				LN2000_FCFA.Text = temporaire.ToString();
				somme_billet();
			}	
		}
		
		void Add_1000_click(object sender, EventArgs e)
		{
			Int32 temporaire = (Convert.ToInt16(LN1000_FCFA.Text))+1;
			LN1000_FCFA.Text = temporaire.ToString();
			somme_billet();
		}
		// FONCTION TOUCHE Del_1000_FCFA
		void Del_1000_click(object sender, EventArgs e)
		{
			if (Convert.ToInt16(LN1000_FCFA.Text)>=1)
			{
				Int32 temporaire = (Convert.ToInt16(LN1000_FCFA.Text))-1;
				LN1000_FCFA.Text = temporaire.ToString();
				somme_billet();
			}	
		}
		
		void Add_500_click(object sender, EventArgs e)
		{
			Int32 temporaire = (Convert.ToInt16(LN500_FCFA.Text))+1;
			LN500_FCFA.Text = temporaire.ToString();
			somme_billet();
			
		}
		// FONCTION TOUCHE Del_500_FCFA
		void Del_500_click(object sender, EventArgs e)
		{
			if (Convert.ToInt16(LN500_FCFA.Text)>=1)
			{
				Int32 temporaire = (Convert.ToInt16(LN500_FCFA.Text))-1;
				LN500_FCFA.Text = temporaire.ToString();
				somme_billet();
			}	
		}
		
		// FONCTION QUI ACTIVE LES BOUTONS DES TOUCHES
		private void active_bouton()
		{
			// Sets up the keypad for entry: digit, comma, double-zero, validate and correct keys
			// are enabled, while the stop key is disabled. The banknote plus and minus buttons
			// that desactive_bouton disables are not re-enabled here.
			Virgule.Enabled = true;
			Virgule.ForeColor = Color.White;
			Virgule.BackColor = Color.Black;
			
			Touche1.Enabled = true;
			Touche1.ForeColor = Color.White;
			Touche1.BackColor = Color.Black;
			
			Touche2.Enabled = true;
			Touche2.ForeColor = Color.White;
			Touche2.BackColor = Color.Black;
			
			Touche3.Enabled = true;
			Touche3.ForeColor = Color.White;
			Touche3.BackColor = Color.Black;
			
			Touche4.Enabled = true;
			Touche4.ForeColor = Color.White;
			Touche4.BackColor = Color.Black;
			
			Touche5.Enabled = true;
			Touche5.ForeColor = Color.White;
			Touche5.BackColor = Color.Black;
			
			Touche6.Enabled = true;
			Touche6.ForeColor = Color.White;
			Touche6.BackColor = Color.Black;
			
			Touche7.Enabled = true;
			Touche7.ForeColor = Color.White;
			Touche7.BackColor = Color.Black;
			
			Touche8.Enabled = true;
			Touche8.ForeColor = Color.White;
			Touche8.BackColor = Color.Black;
			
			Touche9.Enabled = true;
			Touche9.ForeColor = Color.White;
			Touche9.BackColor = Color.Black;
			
			Touche0.Enabled = true;
			Touche0.ForeColor = Color.White;
			Touche0.BackColor = Color.Black;
			
			DoubleZero.Enabled = true;
			DoubleZero.ForeColor = Color.White;
			DoubleZero.BackColor = Color.Black;
			
			ToucheValid.Enabled = true;
			
			ToucheValid.BackColor = Color.Green;
			
			ToucheStop.Enabled = false;
			
			ToucheStop.BackColor = Color.White;
			

			
			
			ToucheCorrige.Enabled = true;
			ToucheCorrige.BackColor = Color.Yellow;
			
		}
		
		// FONCTION QUI DESACTIVE LES BOUTONS DES TOUCHES
		private void desactive_bouton()
		{
			// The reverse of active_bouton: disables and whitens the keypad, enables the stop key,
			// resets the withdraw and deposit colours and disables all twelve banknote buttons.
			ToucheValid.Enabled = false;
			
			Touche0.Enabled = false;
			Touche0.ForeColor = Color.Black;
			Touche0.BackColor = Color.White;
			
			Touche1.Enabled = false;
			Touche1.ForeColor = Color.Black;
			Touche1.BackColor = Color.White;
			
			Touche2.Enabled = false;
			Touche2.ForeColor = Color.Black;
			Touche2.BackColor = Color.White;
			
			Touche3.Enabled = false;
			Touche3.ForeColor = Color.Black;
			Touche3.BackColor = Color.White;
			
			Touche4.Enabled = false;
			Touche4.ForeColor = Color.Black;
			Touche4.BackColor = Color.White;
			
			Touche5.Enabled = false;
			Touche5.ForeColor = Color.Black;
			Touche5.BackColor = Color.White;
			
			Touche6.Enabled = false;
			Touche6.ForeColor = Color.Black;
			Touche6.BackColor = Color.White;
			
			Touche7.Enabled = false;
			Touche7.ForeColor = Color.Black;
			Touche7.BackColor = Color.White;
			
			Touche8.Enabled = false;
			Touche8.ForeColor = Color.Black;
			Touche8.BackColor = Color.White;
			
			Touche9.Enabled = false;
			Touche9.ForeColor = Color.Black;
			Touche9.BackColor = Color.White;
			
			ToucheStop.Enabled = true;
			ToucheStop.BackColor = Color.GreenYellow;
			
			ToucheValid.Enabled = false;
			ToucheValid.ForeColor = Color.Black;
			ToucheValid.BackColor = Color.White;
			
			ToucheCorrige.Enabled = false;
			ToucheCorrige.ForeColor = Color.Black;
			ToucheCorrige.BackColor = Color.White;
			
			Virgule.Enabled = false;
			Virgule.ForeColor = Color.Black;
			Virgule.BackColor = Color.White;
			
			DoubleZero.Enabled = false;
			DoubleZero.ForeColor = Color.Black;
			DoubleZero.BackColor = Color.White;
			
			// RAZ COULEURS BOUTONS
			buttonRetrait.BackColor = Color.White;
			buttonDepot.BackColor = Color.White;
			
			
			// Desactive les touches + et - des billets
			Del_10000.Enabled = false;
			Del_5000.Enabled = false;
			Del_2500.Enabled = false;
			Del_2000.Enabled = false;
			Del_1000.Enabled = false;
			Del_500.Enabled = false;
			
			Add_10000.Enabled = false;
			Add_5000.Enabled = false;
			Add_2500.Enabled = false;
			Add_2000.Enabled = false;
			Add_1000.Enabled = false;
			Add_500.Enabled = false;

		}
		
		
		
		// FONCTIONS D'AFFICHAGE
		// FONCTION DE DESACTIVATION DES BOUTONS
		private void Fonction_depot()
		{
			// Hides the keypad and moves tabControlApdu to (50, 130); touche_act restores
			// visibility only.
			Touche0.Visible = false;
			Touche1.Visible = false;
			Touche2.Visible = false;
			Touche3.Visible = false;
			Touche4.Visible = false;
			Touche5.Visible = false;
			Touche6.Visible = false;
			Touche7.Visible = false;
			Touche8.Visible = false;
			Touche9.Visible = false;

			Virgule.Visible = false;
			DoubleZero.Visible = false;

			tabControlApdu.Location = new Point(50, 130);

		}
		
		// ACTIVE TOUS LES BOUTONS
		private void touche_act()
		{
			
			Touche0.Visible = true;
			Touche1.Visible = true;
			Touche2.Visible = true;
			Touche3.Visible = true;
			Touche4.Visible = true;
			Touche5.Visible = true;
			Touche6.Visible = true;
			Touche7.Visible = true;
			Touche8.Visible = true;
			Touche9.Visible = true;
			
			Virgule.Visible = true;
			DoubleZero.Visible = true;
		
		}
		
		// FONCTION QUI INITIALISE L'AFFCHAGE
		private void Afficher_Masquer()
		{
			// MASQUE
			if (Choix_transaction.CompareTo("NEUTRE")==0)
			{
				Total_billet.Visible=false;
				labelTotal.Visible=false;
				Virgule.Enabled = true;
				
				COmpte_Crediter.Visible=false;
				COmpte_Crediter_label.Visible=false;
				
				ValueAsciitextBox.Text = "\r\n\tVEUILLEZ ENTRER VOTRE NUMERO DE COMPTE !!!\r\n\r\n";
				active_bouton();
			
			}
			
			
			
			
			
		}
		
		
		public void print()
		{
			// A new PrintDocument is created on each call, so the PrintPage handler attached below
			// is never attached twice.
			PrintDialog pd = new PrintDialog();
			PrintDocument pdoc = new PrintDocument();


		    // PaperSize dimensions are in hundredths of an inch; the width and height set below
		    // give 5.2 by 6 inches.
		    PaperSize psize = new PaperSize("Custom", 100, 200);
		    
			pd.Document = pdoc;
			pd.Document.DefaultPageSettings.PaperSize = psize;
			
			pdoc.DefaultPageSettings.PaperSize.Height = 600;
			pdoc.DefaultPageSettings.PaperSize.Width = 520;
			
			
			pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);
		    DialogResult result = pd.ShowDialog();
		    
		    
		    if (result == DialogResult.OK)
		    {
		        
		        //Print Preview
				pdoc.PrintController = new StandardPrintController();
				PrintPreviewDialog printPre = new PrintPreviewDialog();
				printPre.Document = pdoc;
				// The preview renders the page by raising PrintPage, and Print raises it again, so
				// the handler runs once for the preview and once for the printer.
				result = printPre.ShowDialog();
				
		        
		        if (result == DialogResult.OK)
		        {
		            pdoc.Print();
		        }
		    }
		}
		void pdoc_PrintPage(object sender, PrintPageEventArgs e)
		{
		    // Converts the logo to an icon, draws it at (20, 20), then draws the ticket text at
		    // (15, 30), which is the top margin 10 plus 20.
		    Graphics graphics = e.Graphics;
		    int intMarginLeft = 15;
		    int intMarginTop = 10;
		
		   int intLeftMargin = 20;
		    
		    // LOGO ----------------------
		
			PictureToIcon("./icons/logo.png", "./icons/logo.ico", 65);
			
			// Image.FromFile keeps the file locked until the image is disposed; the using block
			// releases it before the next conversion rewrites it.
			using (var image = System.Drawing.Image.FromFile("./icons/logo.ico"))
			{
			    e.Graphics.DrawImage(image, new Point(20,20));
			}
		
		    graphics.DrawString(TicketTextBox.Text, new Font("Bodonit", 14),
		    new SolidBrush(Color.Black), intMarginLeft, intMarginTop + intLeftMargin); //fin du header
		  }

		
		
		 
		
		
		/// <summary>
		/// Concatenates ten random non-negative Int32 values as decimal text. Each adds 1 to 10
		/// digits, so the result is 10 to 100 characters long; min and max take no part.
		/// </summary>
		private string RandomNumber(int min, int max)
		{
			string chiffres="";
			int i=0;
			RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();
			 while (i<10)
			 {
				 byte[] octets = new byte[4];
				 random.GetBytes(octets);
	     		 // Masking with Int32.MaxValue clears the sign bit. For example, bytes that read
	     		 // as -5 (0xFFFFFFFB) become 0x7FFFFFFB, which is 2147483643.
	     		 int nombre_aleatoire = BitConverter.ToInt32(octets, 0) & Int32.MaxValue;
	      
	     		chiffres=chiffres + nombre_aleatoire.ToString();
	     		i++;
			 }
				
				return chiffres;
				 
			
				

		}
		
		//Stocke le code pin
		private void Enregistrer_Code_PIN(char Touche_Entered)
		{
			// Each key press lengthens Code_Pin by one character and raises Pin_Counter by one;
			// neither is reset here, so the caller must clear both between entries.
			Code_Pin=Code_Pin+Touche_Entered;
			Pin_Counter ++;
			
		}
		
		// ENVOIE SON KL010
		private void play_bip(string path)
		  {

		     System.Media.SoundPlayer player = new System.Media.SoundPlayer(path);
		     // Play loads and plays the sound on another thread and returns at once, so the caller
		     // does not wait for the sound to finish.
		     player.Play();
		  }
		
		// FONCTION CRYPTAGE MD5
	   private string MD5encoding(string toencode)
       {
	           UTF8Encoding encoder = new UTF8Encoding();
	           StringBuilder sb = new StringBuilder();

	           MD5CryptoServiceProvider md5hasher = new MD5CryptoServiceProvider();
	           // The string is hashed as UTF-8 bytes, giving a 16-byte MD5 digest.
	           byte[] hashedDataBytes = md5hasher.ComputeHash(encoder.GetBytes(toencode));

	           foreach (byte b in hashedDataBytes)
	           {
	               // "x2" writes each byte as two lowercase hex digits, so the result is always 32
	               // characters.
	               sb.Append(b.ToString("x2"));
	           }

	       return sb.ToString();
       }
		
		
		// FONCTION QUI EXTRAIT LES LIBELLES AID DE LIASTE VERSION USING AID_BIN_DATABASE
		private void Remplissage_AUC()
		{
				// REMPLIR LES TEXTBOX SUIVANTS LE LIBELLE DEMANDER
				if (AUC_Bin.Substring(0,1).Equals("1"))
				{
					AUC_Description1.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(1,1).Equals("1"))
				{
					AUC_Description2.BackColor = Color.Yellow;
				}
				
				if (AUC_Bin.Substring(2,1).Equals("1"))
				{
					AUC_Description3.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(3,1).Equals("1"))
				{
					AUC_Description4.BackColor = Color.Yellow;
				}
				
				if (AUC_Bin.Substring(4,1).Equals("1"))
				{
					AUC_Description5.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(5,1).Equals("1"))
				{
					AUC_Description6.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(6,1).Equals("1"))
				{
					AUC_Description7.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(7,1).Equals("1"))
				{
					AUC_Description8.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(8,1).Equals("1"))
				{
					AUC_Description9.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(9,1).Equals("1"))
				{
					AUC_Description10.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(10,1).Equals("1"))
				{
					AUC_Description11.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(11,1).Equals("1"))
				{
					AUC_Description12.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(12,1).Equals("1"))
				{
					AUC_Description13.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(13,1).Equals("1"))
				{
					AUC_Description14.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(14,1).Equals("1"))
				{
					AUC_Description15.BackColor = Color.Yellow;
				}
				if (AUC_Bin.Substring(15,1).Equals("1"))
				{
					AUC_Description16.BackColor = Color.Yellow;
				}
		}
		
		//EXTRAIT LES AIP
		private void Remplissage_AIP()
		{
				// REMPLIR LES TEXTBOX SUIVANTS LE LIBELLE DEMANDER
				if (AIP_Bin.Substring(0,1).Equals("1"))
				{
					AIP_Description1.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(1,1).Equals("1"))
				{
					AIP_Description2.BackColor = Color.Yellow;
				}
				
				if (AIP_Bin.Substring(2,1).Equals("1"))
				{
					AIP_Description3.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(3,1).Equals("1"))
				{
					AIP_Description4.BackColor = Color.Yellow;
				}
				
				if (AIP_Bin.Substring(4,1).Equals("1"))
				{
					AIP_Description5.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(5,1).Equals("1"))
				{
					AIP_Description6.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(6,1).Equals("1"))
				{
					AIP_Description7.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(7,1).Equals("1"))
				{
					AIP_Description8.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(8,1).Equals("1"))
				{
					AIP_Description9.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(9,1).Equals("1"))
				{
					AIP_Description10.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(10,1).Equals("1"))
				{
					AIP_Description11.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(11,1).Equals("1"))
				{
					AIP_Description12.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(12,1).Equals("1"))
				{
					AIP_Description13.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(13,1).Equals("1"))
				{
					AIP_Description14.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(14,1).Equals("1"))
				{
					AIP_Description15.BackColor = Color.Yellow;
				}
				if (AIP_Bin.Substring(15,1).Equals("1"))
				{
					AIP_Description16.BackColor = Color.Yellow;
				}
		}
		
	}}
