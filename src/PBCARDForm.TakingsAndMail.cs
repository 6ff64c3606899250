/*
 * Produces takings reports, encrypts and decrypts files, sends mail, prepares SMS recipient lists
 * and looks up residents in a Jet database. Each takings report decrypts a DES-encrypted file from
 * the archive folder into a temporary plain-text file, then reads it as one integer amount per
 * line. It sums the amounts into ResultTextBox and deletes the temporary file, so DecryptFile must
 * finish before the file is read. The daily and past-day reports share one temporary file name;
 * the monthly report uses its own. The database handlers open a new OleDb connection on each call
 * and pass the typed telephone number as a positional parameter.
 */
using System;
using System.Data;
using System.IO;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows;
using System.Drawing.Printing;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Text;
using System.Net.Mail;
using System.Net;




namespace TorteRix
{
	public partial class PBCARDForm : System.Windows.Forms.Form
	{

	void recherche_recette_passe_click(object sender, EventArgs e)
		{
			// The loop below appends to ResultTextBox.Text, so clearing it first keeps an earlier
			// report from being mixed into this one.
			ResultTextBox.Clear();
			int total_prix = 0;
			
			// The dialog is built in code each time. Only the button's DialogResult.OK lets the
			// search run; closing the window with its title-bar button returns Cancel and does
			// nothing.
			Form myForm = new Form();
			myForm.Size = new Size(300 , 150);
			myForm.StartPosition = FormStartPosition.CenterScreen;
			myForm.ShowIcon = true;
			myForm.ShowInTaskbar = false;
			myForm.FormBorderStyle = FormBorderStyle.FixedSingle;
			myForm.MinimizeBox = false;
		    myForm.MaximizeBox = false;
		    
		    TextBox Date_box = new TextBox();
			Date_box.Size = new Size(250, 40);
			Date_box.Location = new Point(10, 10);
			Date_box.Font = new Font("Bodonit", 12, FontStyle.Italic);
			// The hint text sent to the empty box shows the form the typed text must take, because
			// that text becomes part of an archive file name as it stands.
			SendMessage(Date_box.Handle, EM_SETCUEBANNER, 10,"20-10-2015");
			            
			Button Recherche_button = new Button();
			Recherche_button.Text = "RECHERCHER";
			Recherche_button.Size = new Size(150, 40);
			Recherche_button.Location = new Point(70, 60);
			Recherche_button.BackColor = Color.DeepSkyBlue;
			Recherche_button.Font = new Font("Bodonit", 12, FontStyle.Bold);
			Recherche_button.DialogResult = DialogResult.OK;
			myForm.Controls.Add(Recherche_button);
			myForm.Controls.Add(Date_box);
		
			DialogResult myResult2 = myForm.ShowDialog();
			if (myResult2 == DialogResult.OK)
			{
			// The typed text is used directly as the file name, so typing "X" looks for X.txt in
			// the archive folder. If it exists, it is opened with its default associated program.
			if (File.Exists(@".\\archive\\" + Date_box.Text + ".txt"))
                                                        	{
                                                        	Process.Start(@".\\archive\\" + Date_box.Text + ".txt");
                                                        	
                                                        	//lire le fichier texte chiffré
                                                        	if (!File.Exists(@".\\archive\\win32_config" + Date_box.Text + ".txt"))
																				{
																		   File.AppendAllText(@".\\archive\\historique_commande_recette_temp.txt", "");
																		   }
																		   else
																		   {
																				DecryptFile(@".\\archive\\win32_config" + Date_box.Text + ".txt", @".\\archive\\historique_commande_recette_temp.txt", sSecretKey);
																			}
												
													   	// Every line must be an integer. Convert.ToInt32
													   	// throws on anything else, including a blank line.
													   	// That exception is not caught here, so the Delete
													   	// at the end is skipped.
													   	string[] montants = File.ReadAllLines(@".\\archive\\historique_commande_recette_temp.txt");					   	
													   	for (int i = 0; i < montants.Length; ++i)
					{
				    						// Example: lines "1500" and "2500" give a total of
				    						// 4000. Each line is also appended to the box as its
				    						// own row, followed by the currency label.
				    						total_prix = total_prix + Convert.ToInt32(montants[i]);
				    						ResultTextBox.Text = ResultTextBox.Text + "\r\n" + "  " + montants[i] + "       FCFA";
			                                                   		}
													   	// The header with the typed text and the footer with
													   	// the sum are wrapped around the rows collected in
													   	// the loop.
													   	ResultTextBox.Text = "\r\n" + "RECETTE DU " + Date_box.Text + "\r\n_____________________________________\r\n" + ResultTextBox.Text + "\r\n_____________________________________\r\n" + "SOMME TOTALE  =     " + total_prix.ToString() + " FCFA" ;
													   
													   
													   // Deleting the temporary file keeps the decrypted
													   // amounts from staying on disk. The daily report
													   // also writes to this same name.
													   File.Delete(@".\\archive\\historique_commande_recette_temp.txt");
													   
											   
													   }
													    else
													   {
        													     // This message appears only when the plain archive
        													     // file is missing; the encrypted file is not checked
        													     // in that case.
        													     System.Windows.Forms.MessageBox.Show("Ce fichier n'existe pas !!!", "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Error);   
													   }
			} 
       		}
	
       		

	
	void rectte_mensuelle_click(object sender, EventArgs e)
		{
			ResultTextBox.Clear();
			int total_prix = 0;
			// The monthly report reads the "_30" encrypted file and decrypts it to its own "_30"
			// temporary file. It never touches the temporary file used by the daily and past-day
			// reports.
			if (!File.Exists(@".\\archive\\win32_config_30.txt"))
																				{
																		   File.AppendAllText(@".\\archive\\historique_commande_recette_temp_30.txt", "");
																		   }
																		   else
																		   {
																				DecryptFile(@".\\archive\\win32_config_30.txt", @".\\archive\\historique_commande_recette_temp_30.txt", sSecretKey);
																			}
			
												   	string[] montants = File.ReadAllLines(@".\\archive\\historique_commande_recette_temp_30.txt");
				    for (int i = 0; i < montants.Length; ++i)
					{
				    						// As in the other reports, a line that is not an
				    						// integer throws here, and the temporary file is left
				    						// in place.
				    						total_prix = total_prix + Convert.ToInt32(montants[i]);
				    						ResultTextBox.Text = ResultTextBox.Text + "\r\n" + "  " + montants[i] + "       FCFA";
			                                                   	}
													   	ResultTextBox.Text = "\r\n" + "SUIVI DES VENTES DU MOIS" + "\r\n_____________________________________\r\n" + ResultTextBox.Text + "\r\n_____________________________________\r\n" + "SOMME TOTALE  =     " + total_prix.ToString() + " FCFA" ;
													   
													   
													   File.Delete(@".\\archive\\historique_commande_recette_temp_30.txt");
		}

void rectte_journaliere_click(object sender, EventArgs e)
		{
			ResultTextBox.Clear();
			int total_prix = 0;
			// The daily report decrypts the unsuffixed file into the temporary name it shares with
			// the past-day search. Each report deletes that file before returning normally.
			if (!File.Exists(@".\\archive\\win32_config.txt"))
																				{
																		   File.AppendAllText(@".\\archive\\historique_commande_recette_temp.txt", "");
																		   }
																		   else
																		   {
																				DecryptFile(@".\\archive\\win32_config.txt", @".\\archive\\historique_commande_recette_temp.txt", sSecretKey);
																			}
			
												   	string[] montants = File.ReadAllLines(@".\\archive\\historique_commande_recette_temp.txt");
				    for (int i = 0; i < montants.Length; ++i)
					{
				    						total_prix = total_prix + Convert.ToInt32(montants[i]);
				    						ResultTextBox.Text = ResultTextBox.Text + "\r\n" + "  " + montants[i] + "       FCFA";
			                                                   	}
													   	ResultTextBox.Text = "\r\n" + "SUIVI DES VENTES DE LA JOURNEE" + "\r\n_____________________________________\r\n" + ResultTextBox.Text + "\r\n_____________________________________\r\n" + "SOMME TOTALE  =     " + total_prix.ToString() + " FCFA" ;
													   
													   
													   File.Delete(@".\\archive\\historique_commande_recette_temp.txt");
		}



	void Actualisation_click(object sender, EventArgs e)
		{
		// An empty history file is created when none exists, so that Process.Start has a file to
		// open in the default program.
		if (!File.Exists(@".\\archive\\historique_commande.txt"))
																		   {
																		   File.AppendAllText (@".\\archive\\historique_commande.txt", "");
																		  }
																		Process.Start(@".\\archive\\historique_commande.txt");
		}
		
		//creation_carte
	void creation_carte_click(object sender, EventArgs e)
	{
		
		// Collects a surname, a first name and a credit amount of at most five characters. On OK
		// it only shows a message; this method does not save the typed values anywhere.
		Form myForm = new Form();
		myForm.Size = new Size(500 , 300);
		myForm.StartPosition = FormStartPosition.CenterScreen;
	    myForm.ShowIcon = true;
	    myForm.ShowInTaskbar = false;
	    myForm.FormBorderStyle = FormBorderStyle.FixedSingle;
	    myForm.MinimizeBox = false;
	    myForm.MaximizeBox = false;
	    
	   Label label_nom = new Label();
		label_nom.Size = new Size(150, 40);
		label_nom.Location = new Point(10, 10);
		label_nom.Text = "NOM";
		label_nom.Font = new Font("Bodonit", 12, FontStyle.Bold);
	    
	    Label label_prenom = new Label();
		label_prenom.Size = new Size(150, 50);
		label_prenom.Location = new Point(10, 50);
		label_prenom.Text = "PRENOM";
		label_prenom.Font = new Font("Bodonit", 12, FontStyle.Bold);
	    
	    Label montant_point_label = new Label();
		montant_point_label.Size = new Size(250, 40);
		montant_point_label.Location = new Point(10, 100);
		montant_point_label.Text = "CREDIT SUR LA CARTE";
		montant_point_label.Font = new Font("Bodonit", 12, FontStyle.Bold);
	    
	    Label fcfa_label = new Label();
		fcfa_label.Size = new Size(70, 40);
		fcfa_label.Location = new Point(410, 105);
		fcfa_label.Text = "FCFA";
		fcfa_label.Font = new Font("Bodonit", 12, FontStyle.Bold);
	    
	    
	        TextBox Nom_box = new TextBox();
			Nom_box.Size = new Size(250, 40);
			Nom_box.Location = new Point(160, 10);
			Nom_box.Font = new Font("Bodonit", 12, FontStyle.Bold);
	        
	        TextBox PreNom_box = new TextBox();
			PreNom_box.Size = new Size(250, 40);
			PreNom_box.Location = new Point(160, 50);
			PreNom_box.Font = new Font("Bodonit", 12, FontStyle.Bold);
	        
	        TextBox Montant_point_box = new TextBox();
			Montant_point_box.Size = new Size(150, 40);
			Montant_point_box.Location = new Point(260, 100);
			Montant_point_box.Text = "0";
			Montant_point_box.Font = new Font("Bodonit", 12, FontStyle.Bold);
			Montant_point_box.MaxLength = 5;
					           
			       
			Button Creer_button = new Button();
			Creer_button.Text = "CREER";
			Creer_button.Size = new Size(150, 50);
			Creer_button.Location = new Point(170, 200);
			Creer_button.BackColor = Color.DeepSkyBlue;
			Creer_button.Font = new Font("Bodonit", 14, FontStyle.Bold);
			Creer_button.DialogResult = DialogResult.OK;
					           
			myForm.Controls.Add(Creer_button);
			myForm.Controls.Add(label_nom);
			myForm.Controls.Add(label_prenom);
			myForm.Controls.Add(montant_point_label);
			myForm.Controls.Add(Nom_box);
			myForm.Controls.Add(PreNom_box);
		    myForm.Controls.Add(Montant_point_box);
		    myForm.Controls.Add(fcfa_label);
		    
		
			DialogResult myResult2 = myForm.ShowDialog();
			if (myResult2 == DialogResult.OK)
			{
			System.Windows.Forms.MessageBox.Show("A venir");
			}
		}
		
	
/// <summary>
/// Reads the whole input file into memory and writes it through a DES encrypting stream. Both Key
/// and IV come from the ASCII bytes of sKey, so sKey must be exactly 8 ASCII characters, otherwise
/// setting Key throws. DecryptFile must derive the key the same way to recover the text.
/// </summary>
private void EncryptFile(string sInputFilename, string sOutputFilename, string sKey)
 {
  FileStream fsInput = new FileStream(sInputFilename,FileMode.Open, FileAccess.Read);
  FileStream fsEncrypted = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);
  DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
  
  DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
  DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
  ICryptoTransform desencrypt = DES.CreateEncryptor();
  // The CryptoStream wraps the output file, so bytes written to it are encrypted before they reach
  // disk.
  CryptoStream Cryptostream = new CryptoStream(fsEncrypted, desencrypt, CryptoStreamMode.Write);
  
  byte[] bytearrayinput = new byte[fsInput.Length];
  fsInput.Read(bytearrayinput, 0,bytearrayinput.Length);
  Cryptostream.Write(bytearrayinput, 0, bytearrayinput.Length);
  
  // Disposing the CryptoStream writes the final padded block. Without it, the output would be cut
  // short and decryption would fail.
  Cryptostream.Dispose();
  Cryptostream.Close();
  fsInput.Dispose();
  fsInput.Close();
  fsEncrypted.Dispose();
  fsEncrypted.Close();
  
 }
 
/// <summary>
/// Mirrors EncryptFile. It derives the same Key and IV from sKey, reads the decrypted bytes as text
/// and writes them to sOutputFilename, replacing any file already there. With a different key, the
/// padding check typically throws a CryptographicException.
/// </summary>
private void DecryptFile(string sInputFilename, string sOutputFilename, string sKey){
  DESCryptoServiceProvider DES = new DESCryptoServiceProvider();  
  DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
  DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);  
  FileStream fsread = new FileStream(sInputFilename,FileMode.Open, FileAccess.Read);
  ICryptoTransform desdecrypt = DES.CreateDecryptor();
  CryptoStream cryptostreamDecr = new CryptoStream(fsread, desdecrypt,CryptoStreamMode.Read);
  StreamWriter fsDecrypted = new StreamWriter(sOutputFilename);
  // ReadToEnd pulls the entire input file through the decryptor in one pass.
  fsDecrypted.Write(new StreamReader(cryptostreamDecr).ReadToEnd());
  fsread.Dispose();
  cryptostreamDecr.Dispose();
  // Flushing and disposing the writer ensures the temporary file is complete and released before
  // the report handlers call ReadAllLines on it.
  fsDecrypted.Flush();
  fsDecrypted.Dispose();
  fsDecrypted.Close();
 }
 
 //variables envoi mail
 void Envoi_reel_MAIL(object sender, EventArgs e)
    {
	
	// Each SMTP setting falls back to a default when its appSettings key is absent, since a
	// missing key yields null. Example: no SmtpPort key gives "587" and then 587. A value that
	// cannot be converted throws here, outside the try block.
	var smtpHost = System.Configuration.ConfigurationManager.AppSettings["SmtpHost"] ?? @"smtp.mail.yahoo.fr"; 
	var smtpPort = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["SmtpPort"] ?? "587"); 
	var useSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["SmtpSsl"] ?? "true"); 
	// The sender address typed by the user also serves as the SMTP login name.
	var user = Expediteur_mail.Text;
	var pass = "YOUR_SMTP_PASSWORD"; 
	var dest = Destinataire_mail.Text; 
	var subject = "BONJOUR "; 
	var message = Message_contenu_mail.Text; 
	using (var MyMessage = new MailMessage()) { 
		// MailAddress and To.Add throw FormatException for an empty or malformed address. These
		// calls sit outside the try block, so such input is not caught by the handler below.
		MyMessage.From = new MailAddress(user); 
		MyMessage.To.Add(dest); 
		MyMessage.Subject = subject; 
		MyMessage.Body = message; 
		// The body is sent as HTML, so any markup in the typed text is interpreted by the
		// receiving mail client.
		MyMessage.IsBodyHtml = true; 
		// The using blocks dispose the client and the message whether sending succeeds or throws.
		using (var smtp = new SmtpClient(smtpHost, smtpPort)) {

			smtp.Credentials = new NetworkCredential(user, pass); 
			smtp.EnableSsl = useSsl; 
			try { 
				// After a successful send, the mail fields are cleared and hidden, and the
				// number-search controls are shown again. On any exception, only the error box
				// appears and the typed fields are kept.
				smtp.Send(MyMessage);   
						System.Windows.Forms.MessageBox.Show("MESSAGE ENVOYE....", "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information);
						Message_contenu_mail.Clear(); 
						Expediteur_mail.Clear(); 
		            Destinataire_mail.Clear();
		            Message_contenu_mail.Visible = false;
					Expediteur_mail.Visible = false;
					Destinataire_mail.Visible = false;
		            telephone_box_MAIL.Visible = true;
		            Rech_ENOI_MAIL.Visible = true;
		            Envoi_mail.Visible = true;
			} catch (Exception) { 
					System.Windows.Forms.MessageBox.Show("IMPOSSIBLE D'ENVOYER LE MAIL", "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Error);
			} 
		} 
	} 
  }
 
 //variables envoi sms
 void Remplissage_SMS()
    {
							       // Builds the SMS recipient list from every row the query
							       // returns. Each TELEPHONE value gets a "0" prefix and a ";"
							       // suffix, and the result is appended to Destinataire. The
							       // sender's own number is then removed from the list.
							       OleDbConnection con = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
							       OleDbCommand cmd = new OleDbCommand();
							       try {con.Open();
							           cmd.Connection = con;							           							         
							           string myselectquery = "SELECT * FROM " + "JALMERA7" + " WHERE TELEPHONE";
									   OleDbDataAdapter da = new OleDbDataAdapter(myselectquery, con);
									   DataSet ds = new DataSet();
									   da.Fill(ds, "JALMERA7");
									   for (int i = 0; i < ds.Tables["JALMERA7"].Rows.Count; i++)
									 		{
									 		  // The list is appended to, not replaced. Example: a
									 		  // stored value 123 adds "0123;". Calling this method
									 		  // twice without clearing Destinataire lists every
									 		  // number twice.
									 		  Destinataire.Text = Destinataire.Text +"0" + ds.Tables["JALMERA7"].Rows[i]["TELEPHONE"].ToString() + ";";
									 		  Expediteur.Text = telephone_box_SMS.Text;
									 		}
									
											// The match is plain text on the typed number followed
											// by ";". So the typed number must be written as it
											// appears in the list, including the leading "0", for
											// its whole entry to be removed.
											if (Destinataire.Text.Contains(telephone_box_SMS.Text)==true) 
																		{
																	       Destinataire.Text = Destinataire.Text.Replace(telephone_box_SMS.Text + ";", "");
																		}
																	    else
																	
																		{
																		
																		}
																		con.Close();
									}catch (System.Data.OleDb.OleDbException)
									{
										System.Windows.Forms.MessageBox.Show("Impossible", "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Error);
										con.Close();
									}
		}
 void Recherche_Envoi_SMS(object sender, EventArgs e)
    {
					       OleDbConnection con = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
					       OleDbCommand cmd = new OleDbCommand();
					       try {
					       con.Open();
					           cmd.Connection = con;							           							         
					           // OleDb uses positional "?" placeholders. The "@TELEPHONE" name
					           // passed below is not matched by name; only the order of added
					           // parameters counts.
					           string myselectquery = "SELECT * FROM " + "JALMERA7" + " WHERE TELEPHONE = ?";
					           cmd.CommandText = myselectquery;
					           cmd.Parameters.AddWithValue("@TELEPHONE", telephone_box_SMS.Text);
							   OleDbDataAdapter da = new OleDbDataAdapter(cmd);
							   DataSet ds = new DataSet();
							   da.Fill(ds, "JALMERA7");
							   for (int i = 0; i < ds.Tables["JALMERA7"].Rows.Count; i++)
							 		{
							 		
							 		  // Expediteur receives the typed number once for each
							 		  // matching row. With no matching row it keeps its previous
							 		  // text, and the empty check below relies on it being empty
							 		  // before the search.
							 		  Expediteur.Text = telephone_box_SMS.Text;
							 		}
									
									if (Expediteur.Text == ""){
																
																System.Windows.Forms.MessageBox.Show("CE NUMERO DE TELEPHONE N'EXISTE PAS DANS NOTRE REPERTOIRE !!!", "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Error);
																
															}
															else
															{
																	// Remplissage_SMS reads telephone_box_SMS.Text, so
																	// it must run before the box is cleared on the next
																	// line.
																	Remplissage_SMS();
																	
															    	telephone_box_SMS.Clear();
															    	telephone_box_SMS.Visible = false;
																    Rech_ENOI_SMS.Visible = false;
																    Expediteur.Visible = true;
																    Destinataire.Visible = true;
																    Message_contenu.Visible = true;
																    Expediteur_label.Visible = true;
																    Destinataire_label.Visible = true;
																    Message_label.Visible = true;
																    Envoi_SMS.Visible = true;
																    
															}
															// Once a number is found, the search controls are
															// hidden and the SMS composition controls are shown.
															// The connection is then closed.
															con.Close();
		}
		catch (System.Data.OleDb.OleDbException)
						{
							System.Windows.Forms.MessageBox.Show("CE NUMERO DE TELEPHONE N'EXISTE PAS DANS NOTRE REPERTOIRE !!!", "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Error);
						}
       		}
 
 void Recherche_suppression(object sender, EventArgs e)
    {
	
		
						       // Looks up a resident by the typed telephone number and copies the
						       // fields of the last matching row into the edit boxes. With no
						       // match, the boxes keep whatever they already held.
						       OleDbConnection con = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
						       OleDbCommand cmd = new OleDbCommand();
						       try {
						       con.Open();
						           cmd.Connection = con;							           							         
						           string myselectquery = "SELECT * FROM " + "JALMERA7" + " WHERE TELEPHONE = ?";
						           cmd.CommandText = myselectquery;
						           cmd.Parameters.AddWithValue("@TELEPHONE", telephone_box_mod.Text);
												   OleDbDataAdapter da = new OleDbDataAdapter(cmd);
												   DataSet ds = new DataSet();
												   da.Fill(ds, "JALMERA7");
												   for (int i = 0; i < ds.Tables["JALMERA7"].Rows.Count; i++)
												 		{												 		
												 		  Nom_box_mod.Text = ds.Tables["JALMERA7"].Rows[i]["NOM"].ToString();
												 		  PreNom_box_mod.Text = ds.Tables["JALMERA7"].Rows[i]["PRENOM"].ToString();
												 		  Mail_box_mod.Text = ds.Tables["JALMERA7"].Rows[i]["MAIL"].ToString();
												 		  Profession_box_mod.Text = ds.Tables["JALMERA7"].Rows[i]["PROFESSION"].ToString();
												 		  Emplacement_parking_box_mod.Text = ds.Tables["JALMERA7"].Rows[i]["PLACE_PARKING"].ToString();
												 		  Batiment_box_mod.Text = ds.Tables["JALMERA7"].Rows[i]["BATIMENT"].ToString();
												 		}
								// An empty surname and first name is taken to mean no row matched.
								// This works only if those boxes were empty before the search.
								if (Nom_box_mod.Text == "" && PreNom_box_mod.Text == ""){
										System.Windows.Forms.MessageBox.Show("CE NUMERO DE TELEPHONE N'EXISTE PAS DANS LA RESIDENCE !!!", "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Error);
								}
								else
								{
												    Nom_box_mod.Visible = true;
													PreNom_box_mod.Visible = true;
													Mail_box_mod.Visible = true;
													Profession_box_mod.Visible = true;
													Emplacement_parking_box_mod.Visible = true;
													Batiment_box_mod.Visible = true;									
													Nom_mod.Visible = true;
													PreNom_mod.Visible = true;
													Mail_mod.Visible = true;
													Profession_mod.Visible = true;
													Emplacement_parking_mod.Visible = true;
													Batiment_mod.Visible = true;									
													Rech_Mod_Resident.Visible = false;
													Mod_Resident.Visible = true;
													Suppression_button.Visible = true;
													
													// Making the telephone box read-only fixes the
													// number that identifies the shown resident while it
													// is being edited or deleted.
													telephone_box_mod.ReadOnly = true;								
								}
								con.Close();
							}
							catch (System.Data.OleDb.OleDbException)
							{
								System.Windows.Forms.MessageBox.Show("CE NUMERO DE TELEPHONE N'EXISTE PAS DANS NOTRE REPERTOIRE !!!", "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Error);
							}
       		}
 
 //modifier_resident
 void Modifier_resident(object sender, EventArgs e)
   {
   		
		       // Deletes every JALMERA7 row whose PRODUIT equals the text in Nom_box.
		       // ExecuteNonQuery returns the number of rows removed, and that count chooses the
		       // message.
		       OleDbConnection con = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
		       OleDbCommand cmd = new OleDbCommand();
		       try {
		       con.Open();
		           cmd.Connection = con;							           							         
		           string myselectquery = "DELETE * FROM " + "JALMERA7" + " WHERE PRODUIT = ?";
		           cmd.CommandText = myselectquery;
		           cmd.Parameters.AddWithValue("@PRODUIT", Nom_box.Text);
						   // The delete runs before the empty-box check below. An empty Nom_box is
						   // therefore sent as the parameter first, and only afterwards reported
						   // as missing input.
						   int supprimes = cmd.ExecuteNonQuery();
  
				if (Nom_box.Text == "")
				{
						
						    System.Windows.Forms.MessageBox.Show("ENTREZ UN PRODUIT A SUPPRIMER !!!", "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Error);
				}
				
				else if (supprimes == 0)
				{
						    System.Windows.Forms.MessageBox.Show("CE PRODUIT N'EXISTE PAS !!!", "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Error);
				}
				else
				{
							  System.Windows.Forms.MessageBox.Show("SUPPRESSION EFFECTUEE !!!", "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information);
							  Nom_box.Clear();
							  PreNom_box.Clear();
				   			  con.Close();
							}
			}
			catch (Exception ep)
							{
								System.Windows.Forms.MessageBox.Show(ep.Message, "", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Error);
							}
			// Close on a connection that is already closed has no effect, so the success branch
			// closing it earlier does not conflict with this call.
			con.Close();
   }
   
    public void Mail_box_Click_choix(object sender, EventArgs e)
	{
		// Multiplies the quantity in Profession_box by the price in PreNom_box and writes the
		// product into Mail_box. Example: 3 and 1250.5 give 3751.5. If either text fails to parse
		// under the current culture, Mail_box is left unchanged.
		decimal quantite, prix;
		if (decimal.TryParse(Profession_box.Text, out quantite) && decimal.TryParse(PreNom_box.Text, out prix))
			{
			decimal montant_total = quantite * prix;
      		       Mail_box.Text = montant_total.ToString();
			}
   		   
	}
	
   public void fonction_calendrier_sortie(object sender, EventArgs e)
				{
				
						// Shows a modal date picker. Its chosen value is not read after the dialog
						// closes.
						Form myForm = new Form();
						myForm.Size = new Size(300 , 100);
						myForm.StartPosition = FormStartPosition.CenterScreen;
					    myForm.ShowIcon = true;
					    myForm.ShowInTaskbar = false;
					    myForm.FormBorderStyle = FormBorderStyle.FixedDialog;
					    myForm.MinimizeBox = false;
				        myForm.MaximizeBox = false;
			           
			            DateTimePicker Dt = new DateTimePicker();
			            Dt.Format = DateTimePickerFormat.Custom;
			            // The custom format shows the day number, the full month name and a
			            // four-digit year.
			            Dt.CustomFormat = "d MMMM yyyy";
			            
			            
			            myForm.Controls.Add(Dt);
			            
			            myForm.ShowDialog();
			            
				}
				
   public void fonction_calendrier(object sender, EventArgs e)
				{
				
						// Same date-picker dialog as above, but here the chosen value is read back
						// after it closes.
						Form myForm = new Form();
						myForm.Size = new Size(300 , 100);
						myForm.StartPosition = FormStartPosition.CenterScreen;
					    myForm.ShowIcon = true;
					    myForm.ShowInTaskbar = false;
					    myForm.FormBorderStyle = FormBorderStyle.FixedDialog;
					    myForm.MinimizeBox = false;
				        myForm.MaximizeBox = false;
			           
			            DateTimePicker Dt = new DateTimePicker();
			            Dt.Format = DateTimePickerFormat.Custom;
			            
			            
			            myForm.Controls.Add(Dt);
			            
			            myForm.ShowDialog();
			            // The value is copied after any kind of close, including the title-bar
			            // button. If the picker was never touched, it holds its initial value, the
			            // current date and time. ToString includes the time and follows the
			            // current culture.
			            Emplacement_parking_box.Text =  Dt.Value.ToString();
			         
				}
	}
}
