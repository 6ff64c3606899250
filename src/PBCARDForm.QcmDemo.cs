/*
 * Runs a quiz candidate sign-in dialog, a demo limit, navigation back to the home screen, a
 * card-withdrawal dialog and keypad digit handlers for the same form. The sign-in dialog lists
 * names from a text file under archive. It repeats until a name is typed or picked, appends new
 * names, and empties that file when its creation month or year differs from today. The demo limit
 * counts the rows of eight subject tables in an Access database through the Jet OLE DB provider.
 * If any count exceeds 7, it stores "finie" under the "winjb" registry value; a later
 * lancer_crypto_et_demo call reads that value, shows the end-of-demo dialog and hides
 * splitContainer_qcm. The keypad handlers offer each digit to Saisie_PIN first, then route it by
 * the current Choix_transaction text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using Microsoft.Win32;

namespace TorteRix
{
    public partial class PBCARDForm : Form
    {
        /// <summary>
        /// Asks the candidate for a first name, either typed as a new name or picked from earlier
        /// names, and stores it in prenom_candidat.Text. Typed text wins over a list pick. A typed
        /// name that is already listed is refused until it changes. Nothing is stored unless the
        /// final dialog result is OK.
        /// </summary>
        private void inscription_qcm()
        {

            // The dialog is rebuilt on every call but shown several times below. A modal form that
            // is closed is hidden, not disposed, so its controls keep their contents between
            // ShowDialog calls and can be read after each one returns.
            Form form = new Form();
            form.Size = new Size(600, 200);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowIcon = true;
            form.ShowInTaskbar = false;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.BackColor = System.Drawing.Color.LightYellow;

            Label label_nouveau_prenom = new Label();
            label_nouveau_prenom.Size = new Size(220, 40);
            label_nouveau_prenom.Location = new Point(10, 10);
            label_nouveau_prenom.Text = "ENTREZ UN PRENOM\r\n(ni accent, ni symbole)";
            label_nouveau_prenom.Font = new Font("Bodonit", 10, FontStyle.Bold);

            Label label_choix_prenom = new Label();
            label_choix_prenom.Size = new Size(300, 35);
            label_choix_prenom.Location = new Point(300, 10);
            label_choix_prenom.Text = "CHOISIR VOTRE PRENOM ICI !!\r\n(Si déjà inscrit)";
            label_choix_prenom.Font = new Font("Bodonit", 10, FontStyle.Bold);

            Label label_ou = new Label();
            label_ou.Size = new Size(50, 30);
            label_ou.Location = new Point(250, 50);
            label_ou.Text = "OU";
            label_ou.Font = new Font("Bodonit", 12, FontStyle.Bold);

            ComboBox liste_prenoms = new ComboBox();
            liste_prenoms.Location = new Point(300, 50);
            liste_prenoms.Size = new Size(240, 80);
            liste_prenoms.BackColor = System.Drawing.Color.Black;
            liste_prenoms.ForeColor = System.Drawing.Color.White;
            // DropDownList lets the user pick only existing items and never type. So SelectedIndex
            // < 0 reliably means "nothing picked" in the loops below.
            liste_prenoms.DropDownStyle = ComboBoxStyle.DropDownList; 
            liste_prenoms.Font = new Font("Bodonit", 12, FontStyle.Italic);

            // With no names file the list stays empty, and the only way past the dialog is typing
            // a name.
            if (File.Exists(@".\\archive\\prenom_des_candidats.txt")) //debut du test
            {
                // Each stored line becomes one item. Lines are written with a trailing "\r\n", so
                // a file holding two names ends without an extra empty entry.
                string[] readText = File.ReadAllLines(@".\\archive\\prenom_des_candidats.txt");
                foreach (string s in readText)
                {
                    liste_prenoms.Items.Add(s);
                }

            }

            TextBox zonetexte = new TextBox();            
            zonetexte.Size = new Size(220,38);
            zonetexte.Location = new Point(10, 50);
            zonetexte.Font = new Font("Bodonit", 12,  FontStyle.Bold);
            
            Button btn = new Button();
            btn.Text = "VALIDEZ";
            btn.Size = new Size(100, 40);
            btn.Location = new Point(220, 100);
            btn.BackColor = System.Drawing.Color.DeepSkyBlue;
            btn.Font = new Font("Bodonit", 12, FontStyle.Bold);
            // Clicking the button closes the modal form and makes ShowDialog return OK. Closing
            // from the title bar returns Cancel instead.
            btn.DialogResult = DialogResult.OK;
           
          

            form.Controls.Add(btn);
            form.Controls.Add(zonetexte);
            form.Controls.Add(label_choix_prenom);
            form.Controls.Add(label_nouveau_prenom);
            form.Controls.Add(label_ou);
            form.Controls.Add(liste_prenoms);
            DialogResult dr = form.ShowDialog();

            // The dialog is shown again while neither a name is typed nor one picked, whatever
            // button closed it, so the user cannot leave the dialog empty. dr keeps only the
            // result of the last showing.
            while (zonetexte.Text == "" && liste_prenoms.SelectedIndex < 0) // ne pas permettre l'entree si l'utilisateur n'entre ni ne choisit de prenom
            {
                dr = form.ShowDialog();
            }
            // With Cancel as the last result, for example after closing from the title bar once a
            // name was entered, nothing is stored and prenom_candidat keeps its old text.
            if (dr == DialogResult.OK)
            {
                if (zonetexte.Text != "")
                {
                    // si ajout d'un nouvelle prenom celui cci sera ajouter au combo
                    while (liste_prenoms.Items.Contains(zonetexte.Text) == true) // si le prenom entrer existe dejas proposse du select .
                    {
                        MessageBox.Show("LE PRENOM << " + zonetexte.Text + " >> EXITSE DEJA ..\r\n SELECTIONNEZ VOTRE PRENOM DANS LA LISTE", "",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        dr = form.ShowDialog();
                    }
                    // Covers the case where the duplicate loop ended because the text was erased
                    // without a pick. The dialog repeats until one of the two inputs is filled
                    // again.
                    while (zonetexte.Text == "" && liste_prenoms.SelectedIndex < 0) // le prenom a ete efface sans choix dans la liste
                    {
                        dr = form.ShowDialog();
                    }
                    
                    // Text is still present here only if it matches no listed name, so it is a new
                    // candidate.
                    if (zonetexte.Text != "")
                    {
                        // The file is checked for age only after the name is taken, so the current
                        // candidate is never lost by the reset below.
                        prenom_candidat.Text = zonetexte.Text; // recupere le prenom de l'utilisateur pour voir son historique
                        // If the file does not exist, CreationTime reports a fixed time far in the
                        // past. The month/year test then fails and the reset branch creates the
                        // file.
                        FileInfo fileInfo = new FileInfo(@".\\archive\\prenom_des_candidats.txt");
                        
                        DateTime dateTime = DateTime.Now;
                        // Compares month and year of the file's creation with today. Example: a
                        // file created in March is reset on any day of April. A file created in
                        // March a year earlier is also reset in March, because the years differ.
                        if (fileInfo.CreationTime.Month != dateTime.Date.Month || fileInfo.CreationTime.Year != dateTime.Date.Year)
                        {
                            // Deleting before appending makes AppendAllText create a new file with
                            // a fresh creation time. That file holds only the new name, so the
                            // next check compares against this month.
                            File.Delete(@".\\archive\\prenom_des_candidats.txt");                            
                             File.AppendAllText(@".\\archive\\prenom_des_candidats.txt", zonetexte.Text + "\r\n");
                            MessageBox.Show("LES PRENOMS SONT SUPPRIMES TOUS LES PREMIERS JOURS DU MOIS ", "",
               MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            // The "\r\n" terminator keeps one name per line, matching how the list
                            // is loaded at the start of this method.
                            File.AppendAllText(@".\\archive\\prenom_des_candidats.txt", zonetexte.Text + "\r\n");
                        }

                    }

                    else
                    {  // le prenom a ete efface : recupere le prenom selectionner dans la box
                        // The text is empty here, and the loop above ensured a selection exists,
                        // so SelectedItem is not null.
                        prenom_candidat.Text = liste_prenoms.SelectedItem.ToString(); // recupere le prenom de l'utilisateur pour voir son historique
                    }

                }
                else
                {
                    // The first loop guaranteed a selection when no text was typed, so
                    // SelectedItem is set here.
                    prenom_candidat.Text = liste_prenoms.SelectedItem.ToString(); // recupere le prenom de l'utilisateur pour voir son historique
                }
            }




        }

        /// <summary>
        /// Shows a fixed-size modal notice with a logo, a red read-only message and a read-only
        /// contact block. It blocks the caller until the user closes it. Both callers hide
        /// splitContainer_qcm only after this returns.
        /// </summary>
        private void affiche_info_apres_expiration()
        {
            Form form = new Form();
            form.Size = new Size(500, 500);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowIcon = true;
            form.ShowInTaskbar = false;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MinimizeBox = false;
            form.MaximizeBox = false;


            TextBox gene_tete = new TextBox();
            gene_tete.Size = new Size(450, 140);
            gene_tete.Location = new Point(20, 350);
            gene_tete.Multiline = true;
            gene_tete.ReadOnly = true;
           
            // The contact block is borderless and read-only, so it reads as plain text that can
            // still be selected and copied.
            gene_tete.Text = "                         00000 VILLE \r\n\r\nMail: contact@logiciel.example \r\n\r\n https://profil.example/profile.php?id=0000";
            gene_tete.ForeColor = System.Drawing.Color.Blue;
            gene_tete.Font = new Font("Bodonit", 11, FontStyle.Italic);
            gene_tete.BorderStyle = BorderStyle.None;
            gene_tete.SelectionLength = 1;

            PictureBox pb = new PictureBox();
            pb.Location = new Point(180, 20);
            pb.Size = new Size(120, 120);
            pb.BackColor = Color.Transparent;


          
            // The logo is loaded from a path relative to the working directory. Image.FromFile
            // throws if the file is missing, and nothing here catches it, so the exception reaches
            // the caller before the dialog appears.
            Image imagefasle = Image.FromFile(@"./icons/logo_MELNOVEL.png", true);
            // The logo is redrawn into a 120x120 ARGB bitmap that matches the PictureBox size. Any
            // source size fills the box exactly: a 400x300 logo is stretched to 120x120 without
            // keeping its proportions.
            Bitmap resultat = new Bitmap(120, 120, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics fullImage = Graphics.FromImage(resultat);
            fullImage.DrawImage(imagefasle, 0, 0, 120, 120);
            pb.Image = resultat;



            TextBox expiration_tete = new TextBox();
            expiration_tete.Size = new Size(450, 170);
            expiration_tete.Multiline = true;
            expiration_tete.Location = new Point(20, 150);
            expiration_tete.ReadOnly = true;
            

            // Multiline text box content. Line breaks come from the embedded "\r\n" pairs.
            expiration_tete.Text = "\r\nLa version gratuite n'est plus valable, Veuillez vous procurer la version complète payante.\r\n\r" +
            "\r\nPour toute information supplémentaire, contactez nous.\n\r" +

            "\n\r\n\t\tCopyright © 2015.";

            expiration_tete.BackColor = Color.Red;
            expiration_tete.ForeColor = System.Drawing.Color.White;
            expiration_tete.Font = new Font("Bodonit", 13, FontStyle.Italic);

        

            expiration_tete.SelectionLength = 1;
          

            //ajout
            form.Controls.Add(gene_tete);
            form.Controls.Add(pb);
            form.Controls.Add(expiration_tete);



            // The result is not used. The call only matters because ShowDialog blocks until the
            // notice is closed.
            DialogResult dr = form.ShowDialog();

            
        }

        /// <summary>
        /// Shows the end-of-demo message when the registry flag written by validation_licence holds
        /// exactly "finie". Any other stored text, and the "bon" fallback from readRegistryKey,
        /// leaves the form usable.
        /// </summary>
        private void lancer_crypto_et_demo()
        {
            string mafinqcm = readRegistryKey();
            if (mafinqcm == "finie")
          {
              DialogResult hhhh = MessageBox.Show("Vous avez atteint le nombre d'enregistrements gratuits ....! \r\n\r\n  Veuillez télécharger la version payante!!!", "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                    // A box with only Yes and No buttons returns one of those two, so this branch
                    // runs whichever is clicked. The end-of-demo notice is then shown and the quiz
                    // area hidden.
                    if (hhhh == DialogResult.Yes || hhhh == DialogResult.No)
                    {
                       affiche_info_apres_expiration();
                        // Hiding the split container removes the whole quiz area from view for the
                        // rest of this session.
                        this.splitContainer_qcm.Visible = false;
                    }
            
           }
        }


        /// <summary>
        /// Opens the Regname subkey under HKEY_CURRENT_USER, creating it if needed, and stores
        /// value under the name Key as a string. Returns true on success. On any exception it shows
        /// the full exception text and returns false, so callers that ignore the result simply
        /// continue.
        /// </summary>
        public bool writeRegistryKey(string Key, string value)
        {
            try
            {
                // Setting to Registry
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(Regname);
                rk.SetValue(Key, value);
                rk.Close();

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return false;
            }

        }
        /// <summary>
        /// Returns the "winjb" value from the Regname subkey under HKEY_CURRENT_USER. CreateSubKey
        /// also creates the subkey when it is absent. If the value does not exist, GetValue returns
        /// null and ToString throws; that exception, like any other failure, is caught and turned
        /// into "bon", so a missing flag reads the same as an unexpired one.
        /// </summary>
        public string readRegistryKey()
        {
            try
            {
                
                // Recherche de la valeur
                string ecriclance = null;
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(Regname);
                ecriclance = rk.GetValue("winjb").ToString();         
                rk.Close();

                return ecriclance;
            }
            catch (Exception)
            {
                return "bon";
            }
        }
        /// <summary>
        /// Counts the rows of the eight subject tables into the taille_* fields, then applies the
        /// row limit. All eight counts must run first, because the check reads only the fields. If
        /// a counter fails it shows its error and leaves its field at the previous value.
        /// </summary>
        private void validation_licence()
        {

            validation_licence_Anglais();
            validation_licence_Culture();
            validation_licence_francais();
            validation_licence_Geo();
            validation_licence_Histoire();
            validation_licence_Math();
            validation_licence_Sciences();
            validation_licence_Physique();
            // The limit is 7 rows per table. Example: MATHS with 8 rows gives 8 > 7, so the flag
            // is written, even if every other table has fewer rows. Seven rows in every table
            // triggers nothing.
            if (taille_culture > 7 || taille_Anglais > 7 || taille_francais > 7 || taille_geo > 7 || taille_histoire > 7 || taille_math > 7 || taille_physique > 7 || taille_sciences > 7)
            {
                // Stores the exact text that lancer_crypto_et_demo compares against, so its later
                // calls show the end-of-demo message too.
                writeRegistryKey("winjb", "finie");
                affiche_info_apres_expiration();
                this.splitContainer_qcm.Visible = false;
            }

        }

        /// <summary>
        /// Counts the rows of the ANGLAIS table into taille_Anglais. The database path is relative
        /// to the working directory. The seven other counters below follow the same steps and
        /// differ only in table name and target field.
        /// </summary>
        private void validation_licence_Anglais()
        {
            ADOX.Catalog objCatalog1_1 = new ADOX.Catalog();
            OleDbConnection conn = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                conn.Open();
                cmd.Connection = conn;
                string sSql = "SELECT * FROM ANGLAIS";
                OleDbDataAdapter ad = new OleDbDataAdapter(sSql, conn);
                DataSet myds = new DataSet();
                // Fill loads every row of the table into the DataSet under the name "ANGLAIS". The
                // lookup on the next line must use that same name.
                ad.Fill(myds, "ANGLAIS");
                taille_Anglais = myds.Tables["ANGLAIS"].Rows.Count;
                
            }
            catch (Exception h)
            {
                // Any failure, such as a missing database file or provider, is shown as full
                // exception text and taille_Anglais keeps its earlier value.
                MessageBox.Show(h.ToString());
            }
        }
        /// <summary>
        /// Counts the rows of CULTURE_GENERALE into taille_culture, following the same steps as
        /// validation_licence_Anglais.
        /// </summary>
        private void validation_licence_Culture()
        {
            ADOX.Catalog objCatalog1_1 = new ADOX.Catalog();
            OleDbConnection conn = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                conn.Open();
                cmd.Connection = conn;
                string sSql = "SELECT * FROM CULTURE_GENERALE";
                OleDbDataAdapter ad = new OleDbDataAdapter(sSql, conn);
                DataSet myds = new DataSet();
                ad.Fill(myds, "CULTURE_GENERALE");
                taille_culture = myds.Tables["CULTURE_GENERALE"].Rows.Count;
            }
            catch (Exception h)
            {
                MessageBox.Show(h.ToString());
            }
        }
        /// <summary>
        /// Counts the rows of SCIENCES into taille_sciences. On failure it shows the error and
        /// leaves the field unchanged.
        /// </summary>
        private void validation_licence_Sciences()
        {
            ADOX.Catalog objCatalog1_1 = new ADOX.Catalog();
            OleDbConnection conn = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                conn.Open();
                cmd.Connection = conn;
                string sSql = "SELECT * FROM SCIENCES";
                OleDbDataAdapter ad = new OleDbDataAdapter(sSql, conn);
                DataSet myds = new DataSet();
                ad.Fill(myds, "SCIENCES");
                taille_sciences = myds.Tables["SCIENCES"].Rows.Count;
            }
            catch (Exception h)
            {
                MessageBox.Show(h.ToString());
            }
        }
        /// <summary>
        /// Counts the rows of GEO into taille_geo, following the same steps as
        /// validation_licence_Anglais.
        /// </summary>
        private void validation_licence_Geo()
        {
            ADOX.Catalog objCatalog1_1 = new ADOX.Catalog();
            OleDbConnection conn = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                conn.Open();
                cmd.Connection = conn;
                string sSql = "SELECT * FROM GEO";
                OleDbDataAdapter ad = new OleDbDataAdapter(sSql, conn);
                DataSet myds = new DataSet();
                ad.Fill(myds, "GEO");
                taille_geo = myds.Tables["GEO"].Rows.Count;
            }
            catch (Exception h)
            {
                MessageBox.Show(h.ToString());
            }
        }
        /// <summary>
        /// Counts the rows of HISTOIRE into taille_histoire, following the same steps as
        /// validation_licence_Anglais.
        /// </summary>
        private void validation_licence_Histoire()
        {
            ADOX.Catalog objCatalog1_1 = new ADOX.Catalog();
            OleDbConnection conn = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                conn.Open();
                cmd.Connection = conn;
                string sSql = "SELECT * FROM HISTOIRE";
                OleDbDataAdapter ad = new OleDbDataAdapter(sSql, conn);
                DataSet myds = new DataSet();
                ad.Fill(myds, "HISTOIRE");
                taille_histoire = myds.Tables["HISTOIRE"].Rows.Count;
            }
            catch (Exception h)
            {
                MessageBox.Show(h.ToString());
            }
        }
        /// <summary>
        /// Counts the rows of PHYSIQUE into taille_physique. On failure it shows the error and
        /// leaves the field unchanged.
        /// </summary>
        private void validation_licence_Physique()
        {
            ADOX.Catalog objCatalog1_1 = new ADOX.Catalog();
            OleDbConnection conn = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                conn.Open();
                cmd.Connection = conn;
                string sSql = "SELECT * FROM PHYSIQUE";
                OleDbDataAdapter ad = new OleDbDataAdapter(sSql, conn);
                DataSet myds = new DataSet();
                ad.Fill(myds, "PHYSIQUE");
                taille_physique = myds.Tables["PHYSIQUE"].Rows.Count;
            }
            catch (Exception h)
            {
                MessageBox.Show(h.ToString());
            }
        }
        /// <summary>
        /// Counts the rows of MATHS into taille_math, following the same steps as
        /// validation_licence_Anglais.
        /// </summary>
        private void validation_licence_Math()
        {
            ADOX.Catalog objCatalog1_1 = new ADOX.Catalog();
            OleDbConnection conn = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                conn.Open();
                cmd.Connection = conn;
                string sSql = "SELECT * FROM MATHS";
                OleDbDataAdapter ad = new OleDbDataAdapter(sSql, conn);
                DataSet myds = new DataSet();
                ad.Fill(myds, "MATHS");
                taille_math = myds.Tables["MATHS"].Rows.Count;
            }
            catch (Exception h)
            {
                MessageBox.Show(h.ToString());
            }
        }
        /// <summary>
        /// Counts the rows of FRANCAIS into taille_francais, following the same steps as
        /// validation_licence_Anglais.
        /// </summary>
        private void validation_licence_francais()
        {
            ADOX.Catalog objCatalog1_1 = new ADOX.Catalog();
            OleDbConnection conn = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                conn.Open();
                cmd.Connection = conn;
                string sSql = "SELECT * FROM FRANCAIS";
                OleDbDataAdapter ad = new OleDbDataAdapter(sSql, conn);
                DataSet myds = new DataSet();
                ad.Fill(myds, "FRANCAIS");
                taille_francais = myds.Tables["FRANCAIS"].Rows.Count;
            }
            catch (Exception h)
            {
                MessageBox.Show(h.ToString());
            }
        }



        /// <summary>
        /// Returns the form to its home layout. It shows the subject buttons and the history
        /// controls, hides every entry, browsing and test control, and clears the fields. A score
        /// is first appended to the current candidate's history file when a result is displayed.
        /// </summary>
        private void buttonHome_Click(object sender, EventArgs e)
        {
            voir_historique.Items.Clear();
            recupere_list_txt();
            Heure_reel.Visible = true;
            info_produit.Visible = true;
            // The score is written before the clears below. affiche_resultat.Clear() and
            // nettoyage_textbox() empty the text this step reads. Example: for a candidate name N
            // and score text S, the lines are appended to Base_de_donnee\N.txt, which is created
            // if absent.
            if (affiche_resultat.Text != "")
            {
                File.AppendAllText(@".\\Base_de_donnee\\" + prenom_candidat.Text + ".txt", "\r\n_________________________________________________\r\n" +
                                                                                               "SCORE : " + score_commencer_qcm.Text + "\r\n\r\n");

            }


            affiche_resultat.Visible = false;
            dataGrid_base.Visible = false;
            select_matiere_visualisation.Visible = false;
            select_matiere_supprimer.Visible = false;
            affiche_resultat.Clear();
            bouton_culture_generale.Visible = true;
            bouton_francais.Visible = true;
            bouton_geographie.Visible = true;
            bouton_histoire.Visible = true;
            bouton_math.Visible = true;
            bouton_physique.Visible = true;
            bouton_sciences.Visible = true;
            bouton_anglais.Visible = true;
            recherche_historique.Visible = true;
            Label_historique.Visible = true;
            voir_historique.Visible = true;
            recherche_historique.Visible = true;
            buttonHome.Visible = false;
            // Restores the home background that choix_matiere replaces while a subject is active.
            this.splitContainer_qcm.BackColor = Color.DeepSkyBlue;
            bouton_commencer_qcm.Visible = false;
            ajout_qcm.Visible = false;
            visualiser_qcm.Visible = false;
            supprimer_tous_Qcm.Visible = false;
            select_matiere.Visible = false;
            Question_QCM.Visible = false;
            Label_Question_QCM.Visible = false;
            numero_QCM.Visible = false;
            Label_numero_qcm.Visible = false;
            Label_combobox.Visible = false;
            Reponse_QCM_A.Visible = false;
            Reponse_QCM_B.Visible = false;
            Reponse_QCM_C.Visible = false;
            Reponse_QCM_D.Visible = false;
            Bonne_Reponse_QCM.Visible = false;
            // Clears the text boxes while the hiding is still in progress. It also restores the
            // verdict box text and colours for the next test.
            nettoyage_textbox(); 
            Valider_ajout_qcm.Visible = false;
            Label_Reponse_QCM_A.Visible = false;
            Label_Reponse_QCM_B.Visible = false;
            Label_Reponse_QCM_C.Visible = false;
            Label_Reponse_QCM_D.Visible = false;
            Label_bonne_reponse.Visible = false;
            bouton_radio_A.Visible = false;
            bouton_radio_B.Visible = false;
            bouton_radio_C.Visible = false;
            bouton_radio_D.Visible = false;
            contient_bouton_radio.Visible = false;
            matiere_commencer_qcm.Visible = false;
            question_commencer_qcm.Visible = false;
            Reponse_QCM_A_commencer_qcm.Visible = false;
            Reponse_QCM_B_commencer_qcm.Visible = false;
            Reponse_QCM_C_commencer_qcm.Visible = false;
            Reponse_QCM_D_commencer_qcm.Visible = false;
            Bonne_Reponse_QCM_commencer_qcm.Visible = false;
            score_commencer_qcm.Visible = false;
            numero_commencer_qcm.Visible = false;
            reponse_vrai_ou_faux_commencer_qcm.Visible = false;
            bouton_question_precedente.Visible = false;
            bouton_question_suivante.Visible = false;
            bouton_supprimer_qcm.Visible = false;
            Label_numero_commencer_qcm.Visible = false;
            bouton_valider_choix_qcm.Visible = false;
            bouton_question_precedente.Visible = false;
            bouton_supprimer_qcm.Visible = false;
            bouton_question_suivante.Visible = false;
            demarrage_qcm.Visible = false;
            prenom_candidat.Visible = false;

        }

        /// <summary>
        /// Empties the question-entry boxes and the test-run boxes, and resets the test state. The
        /// counter is set to "0" rather than emptied, the validate button is enabled again, and the
        /// verdict box gets its default text and neutral colours.
        /// </summary>
        private void nettoyage_textbox()
        {

            Reponse_QCM_A.Clear();
            Reponse_QCM_B.Clear();
            Reponse_QCM_C.Clear();
            Reponse_QCM_D.Clear();
            Bonne_Reponse_QCM.Clear();
            Question_QCM.Clear();
            numero_QCM.Clear();

            Reponse_QCM_A_commencer_qcm.Clear();
            Reponse_QCM_B_commencer_qcm.Clear();
            Reponse_QCM_C_commencer_qcm.Clear();
            Reponse_QCM_D_commencer_qcm.Clear();
            question_commencer_qcm.Clear();
            numero_commencer_qcm.Text="0";
            Bonne_Reponse_QCM_commencer_qcm.Clear();
            matiere_commencer_qcm.Clear();
            score_commencer_qcm.Clear();
            reponse_vrai_ou_faux_commencer_qcm.Clear();
            bouton_valider_choix_qcm.Enabled = true;
            // Set after the Clear call above, so the verdict box ends up showing this default
            // text, not an empty box.
            reponse_vrai_ou_faux_commencer_qcm.Text = "\r\n\r\n VERDICT";
            reponse_vrai_ou_faux_commencer_qcm.BackColor = System.Drawing.Color.WhiteSmoke;
            reponse_vrai_ou_faux_commencer_qcm.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Sets the quiz area background from choix_matiere_qcm. Values 1 to 8 each map to a
        /// colour: for example 3 gives Black and 4 gives DarkBlue. Any other value leaves the
        /// current colour unchanged. Each test is independent, but at most one can match.
        /// </summary>
        private void choix_matiere()
        {
            if (choix_matiere_qcm == 1)
            {
                this.splitContainer_qcm.BackColor = Color.DarkGreen;
            }
            if (choix_matiere_qcm == 2)
            {
                this.splitContainer_qcm.BackColor = Color.DarkGreen;
            }
            if (choix_matiere_qcm == 3)
            {
                this.splitContainer_qcm.BackColor = Color.Black;
            }
            if (choix_matiere_qcm == 4)
            {
                this.splitContainer_qcm.BackColor = Color.DarkBlue;
            }
            if (choix_matiere_qcm == 5)
            {
                this.splitContainer_qcm.BackColor = Color.Black;
            }
            if (choix_matiere_qcm == 6)
            {
                this.splitContainer_qcm.BackColor = Color.DarkGreen;
            }
            if (choix_matiere_qcm == 7)
            {
                this.splitContainer_qcm.BackColor = Color.DarkBlue;
            }
            if (choix_matiere_qcm == 8)
            {
                this.splitContainer_qcm.BackColor = Color.DarkBlue;
            }

        }

        private void choix_test_ou_ajout_qcm()
        {


        }

        

        /// <summary>
        /// Shows a modal dialog laid out with name, first name and card balance boxes. The boxes
        /// are read-only and are not filled in this method, so they appear empty.
        /// </summary>
        private void buttonRetrait_Click(object sender, EventArgs e)
        {
            Form form_retrait = new Form();
            form_retrait.Size = new Size(500, 300);
            form_retrait.StartPosition = FormStartPosition.CenterScreen;
            form_retrait.ShowIcon = true;
            form_retrait.ShowInTaskbar = false;
            form_retrait.FormBorderStyle = FormBorderStyle.FixedSingle;
            form_retrait.MinimizeBox = false;
            form_retrait.MaximizeBox = false;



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

            Label label_somme = new Label();
            label_somme.Size = new Size(250,40);
            label_somme.Location = new Point(10, 100);
            label_somme.Text = "SOMME SUR LA CARTE";
            label_somme.Font = new Font("Bodonit", 12, FontStyle.Bold);

            Label label_fcfa = new Label();
            label_fcfa.Size = new Size(70, 40);
            label_fcfa.Location = new Point(410, 105);
            label_fcfa.Text = "FCFA";
            label_fcfa.Font = new Font("Bodonit", 12, FontStyle.Bold);


            TextBox nom_carte_box = new TextBox();
            nom_carte_box.Size = new Size(250, 40);
            nom_carte_box.Location = new Point(160, 10);
            nom_carte_box.Font = new Font("Bodonit", 12, FontStyle.Bold);
            nom_carte_box.ReadOnly = true;

            TextBox prenom_carte_box = new TextBox();
            prenom_carte_box.Size = new Size(250, 40);
            prenom_carte_box.Location = new Point(160, 50);
            prenom_carte_box.Font = new Font("Bodonit", 12, FontStyle.Bold);
            prenom_carte_box.ReadOnly = true;


            TextBox somme_carte_box = new TextBox();
            somme_carte_box.Size = new Size(150, 40);
            somme_carte_box.Location = new Point(260, 100);
            somme_carte_box.Font = new Font("Bodonit", 12, FontStyle.Bold);
            somme_carte_box.ReadOnly = true;
          
            



            Button btn = new Button();
            btn.Text = "FERMER";
            btn.Size = new Size(150, 50);
            btn.Location = new Point(170, 200);
            btn.BackColor = System.Drawing.Color.DeepSkyBlue;
            btn.Font = new Font("Bodonit", 14, FontStyle.Bold);
            // FERMER closes the dialog with OK and leads to the message below. Closing from the
            // title bar returns Cancel and skips it.
            btn.DialogResult = DialogResult.OK;

            form_retrait.Controls.Add(btn);
            form_retrait.Controls.Add(label_nom);
            form_retrait.Controls.Add(label_prenom);
            form_retrait.Controls.Add(label_somme);
            form_retrait.Controls.Add(nom_carte_box);
            form_retrait.Controls.Add(prenom_carte_box);
            form_retrait.Controls.Add(somme_carte_box);
            form_retrait.Controls.Add(label_fcfa);
           DialogResult dr = form_retrait.ShowDialog();
           if (dr == DialogResult.OK)
           {
               MessageBox.Show("A venir");
           }
        }


        /// <summary>
        /// Handles the "1" key. Saisie_PIN is given the digit first, and a true result consumes the
        /// press. Otherwise the digit goes to both LentextBox and ValueAsciitextBox in the "NEUTRE"
        /// state, to COmpte_Crediter_label in the "Virement" state, and to ValueAsciitextBox alone
        /// in any other state.
        /// </summary>
        private void Touche1_Click(object sender, EventArgs e)
        {
            if (Saisie_PIN('1')) return;
            if (Choix_transaction.CompareTo("NEUTRE") == 0)
            {
                LentextBox.Text += "1";
                ValueAsciitextBox.Text += "1";
            }
            else if (Choix_transaction.CompareTo("Virement") == 0)
            {
                COmpte_Crediter_label.Text += "1";
            }
            else
            {
                // The append happens only while the length is at most 6, which caps the entry at 7
                // characters. Example: at length 6 the digit makes 7; at length 7 further presses
                // add nothing.
                if ((ValueAsciitextBox.Text.Length > 6) != true) ValueAsciitextBox.Text += "1";

                // A new font object is assigned on every press in this branch, even when the digit
                // was refused.
                ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Same routing as Touche1_Click for the digit "2", including the 7-character cap outside
        /// the "NEUTRE" and "Virement" states.
        /// </summary>
        private void Touche2_Click(object sender, EventArgs e)
        {
            if (Saisie_PIN('2')) return;
            if (Choix_transaction.CompareTo("NEUTRE") == 0)
            {
                LentextBox.Text += "2";
                ValueAsciitextBox.Text += "2";
            }
            else if (Choix_transaction.CompareTo("Virement") == 0)
            {
                COmpte_Crediter_label.Text += "2";
            }
            else
            {
                if ((ValueAsciitextBox.Text.Length > 6) != true) ValueAsciitextBox.Text += "2";

                ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Same routing as Touche1_Click for the digit "3". Saisie_PIN gets the first chance to
        /// consume the press.
        /// </summary>
        private void Touche3_Click(object sender, EventArgs e)
        {
            if (Saisie_PIN('3')) return;
            if (Choix_transaction.CompareTo("NEUTRE") == 0)
            {
                LentextBox.Text += "3";
                ValueAsciitextBox.Text += "3";
            }
            else if (Choix_transaction.CompareTo("Virement") == 0)
            {
                COmpte_Crediter_label.Text += "3";
            }
            else
            {
                if ((ValueAsciitextBox.Text.Length > 6) != true) ValueAsciitextBox.Text += "3";

                ValueAsciitextBox.Font = new Font("Bodonit", 13, FontStyle.Bold);
            }
        }
      

    }
}
