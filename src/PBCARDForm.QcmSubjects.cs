/*
 * Holds event handlers of the main form for several screens: a recharge dialog, a dated order
 * archive, the multiple-choice quiz screens and an about dialog. Subject buttons store a subject
 * number in choix_matiere_qcm and switch the home screen to the quiz actions; the add, view and
 * delete actions each hide that menu and show their own controls. Viewing reads a subject table
 * from the Access file under Base_de_donnee into dataGrid_base. Answer validation compares the
 * checked choice with bonne_reponse_tempo and counts score_totale and score_juste, which
 * ajout_qcm_Click resets. Each verdict is also appended to a per-candidate text file that is kept
 * for one day and can be reopened from voir_historique.
 */
namespace TorteRix {
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

  public partial class PBCARDForm : System.Windows.Forms.Form
  {
    void recharge_Click(object sender, EventArgs e)
    {
        // The recharge dialog is built in code on each click, with a fixed single border and no
        // minimize or maximize box, so its size stays 500 by 300.
        Form form_recharge = new Form();
        form_recharge.Size = new Size(500, 300);
        form_recharge.StartPosition = FormStartPosition.CenterScreen;
        form_recharge.ShowIcon = true;
        form_recharge.ShowInTaskbar = false;
        form_recharge.FormBorderStyle = FormBorderStyle.FixedSingle;
        form_recharge.MinimizeBox = false;
        form_recharge.MaximizeBox = false;

        // Labels sit in a column at x = 10, 40 to 50 pixels apart, and each one lines up with the
        // text box beside it.
        Label Label_nom = new Label();
        Label_nom.Size = new Size(150, 40);
        Label_nom.Location = new Point(10, 10);
        Label_nom.Text = "NOM";
        Label_nom.Font = new Font("Bodonit", 12, FontStyle.Bold);

        Label Label_prenom = new Label();
        Label_prenom.Size = new Size(150, 50);
        Label_prenom.Location = new Point(10, 50);
        Label_prenom.Text = "PRENOM";
        Label_prenom.Font = new Font("Bodonit", 12, FontStyle.Bold);

        Label Label_somme_sur_carte = new Label();
        Label_somme_sur_carte.Size = new Size(250, 40);
        Label_somme_sur_carte.Location = new Point(10, 100);
        Label_somme_sur_carte.Text = "SOMME SUR LA CARTE";
        Label_somme_sur_carte.Font = new Font("Bodonit", 12, FontStyle.Bold);

        Label Label_somme_ajoute = new Label();
        Label_somme_ajoute.Size = new Size(250, 40);
        Label_somme_ajoute.Location = new Point(10, 150);
        Label_somme_ajoute.Text = "SOMME A AJOUTER";
        Label_somme_ajoute.Font = new Font("Bodonit", 12, FontStyle.Bold);

        // The two FCFA labels sit at x = 410, just right of the amount boxes, which start at 260
        // and are 150 wide.
        Label Label_fcfa1 = new Label();
        Label_fcfa1.Size = new Size(70, 40);
        Label_fcfa1.Location = new Point(410, 105);
        Label_fcfa1.Text = "FCFA";
        Label_fcfa1.Font = new Font("Bodonit", 12, FontStyle.Bold);

        Label Label_fcfa2 = new Label();
        Label_fcfa2.Size = new Size(70, 40);
        Label_fcfa2.Location = new Point(410, 155);
        Label_fcfa2.Text = "FCFA";
        Label_fcfa2.Font = new Font("Bodonit", 12, FontStyle.Bold);

        // Name, first name and current balance are read-only, so the amount to add is the only
        // field the user can type in.
        TextBox Textbox_nom = new TextBox();
        Textbox_nom.Size = new Size(250, 40);
        Textbox_nom.Location = new Point(160, 10);
        Textbox_nom.Font = new Font("Bodonit", 12, FontStyle.Bold);
        Textbox_nom.ReadOnly = true;

        TextBox Textbox_prenom = new TextBox();
        Textbox_prenom.Size = new Size(250, 40);
        Textbox_prenom.Location = new Point(160, 50);
        Textbox_prenom.Font = new Font("Bodonit", 12, FontStyle.Bold);
        Textbox_prenom.ReadOnly = true;

        TextBox Textbox_somme_sur_carte = new TextBox();
        Textbox_somme_sur_carte.Size = new Size(150, 40);
        Textbox_somme_sur_carte.Location = new Point(260, 100);
        Textbox_somme_sur_carte.Font = new Font("Bodonit", 12, FontStyle.Bold);
        Textbox_somme_sur_carte.ReadOnly = true;

        TextBox Textbox_somme_ajoute = new TextBox();
        Textbox_somme_ajoute.Size = new Size(150, 40);
        Textbox_somme_ajoute.Location = new Point(260, 150);
        Textbox_somme_ajoute.Font = new Font("Bodonit", 12, FontStyle.Bold);
        // MaxLength counts characters, not value, so the largest amount that fits is five digits,
        // such as 99999.
        Textbox_somme_ajoute.MaxLength = 5;

        Button ok = new Button();
        ok.Text = "RECHARGER";
        ok.Size = new Size(150, 50);
        ok.Location = new Point(170, 200);
        ok.BackColor = Color.DeepSkyBlue;
        ok.Font = new Font("Bodonit", 14, FontStyle.Bold);
        // With DialogResult set to OK, a click on this button closes the modal dialog and makes
        // ShowDialog return OK without a Click handler.
        ok.DialogResult = DialogResult.OK;


        form_recharge.Controls.Add(ok);
        form_recharge.Controls.Add(Label_nom);
        form_recharge.Controls.Add(Label_prenom);
        form_recharge.Controls.Add(Label_somme_sur_carte);
        form_recharge.Controls.Add(Textbox_nom);
        form_recharge.Controls.Add(Textbox_prenom);
        form_recharge.Controls.Add(Textbox_somme_sur_carte);
        form_recharge.Controls.Add(Label_somme_ajoute);
        form_recharge.Controls.Add(Textbox_somme_ajoute);
        form_recharge.Controls.Add(Label_fcfa1);
        form_recharge.Controls.Add(Label_fcfa2);

        // ShowDialog blocks until the dialog closes; closing it any other way returns a result
        // other than OK.
        DialogResult result = form_recharge.ShowDialog();
        if (result == DialogResult.OK)
        {
            MessageBox.Show("A venir");
        }
    }

    /// <summary>
    /// Rotates the order history in the archive folder by month and by day before an order is
    /// recorded; the creation time of historique_commande.txt is the only marker of which day and
    /// month the current file belongs to.
    /// </summary>
    private void Validation_choix()//pour le stockage des fichiers pour la commande du moral
    {
        //si le dossier 'archive' n'existe pas alors il est créé
        if (!Directory.Exists("archive"))
        {
            // The folder and an empty history file are made first so that FileInfo below describes
            // a real file.
            Directory.CreateDirectory("archive");
        }
        //si le fichier historique_commande n'existe pas alors il est créé     
        if (!File.Exists(@".\\archive\\historique_commande.txt"))
        {
            File.AppendAllText(@".\\archive\\historique_commande.txt", "");
        }

        // fileInfo reads the creation time on first use and is not refreshed, so the checks below
        // still see the time read before any deletion.
        FileInfo fileInfo = new FileInfo(@".\\archive\\historique_commande.txt");  //stock le chemin dans une variable              
        DateTime today = System.DateTime.Now;  // found out what date today is                              
        string numero_commande = RandomNumber(0, 9); // genere un random de 0-9 pour la commande
        ResultTextBox.Clear(); // efface ResultTextBox


        float somme_commande = 0;


        // A different month or year empties the archive: the whole folder is deleted, including
        // the dated files and the encrypted totals.
        if (fileInfo.CreationTime.Month != today.Date.Month || fileInfo.CreationTime.Year != today.Date.Year)        // si le mois actuel change 
        {
            Directory.Delete("archive", true);
        }
        // After the monthly wipe the folder and an empty history file are recreated here; on other
        // calls the folder exists and this is skipped.
        if (!Directory.Exists("archive"))
        {
            Directory.CreateDirectory("archive");
            File.AppendAllText(@".\\archive\\historique_commande.txt", "");
        }
        // Day numbers are compared; after a monthly wipe the cached month differs from today, so
        // no rename happens and only the creation time is reset.
        if (fileInfo.CreationTime.Day != today.Date.Day)                // si la date change
        {
            // si le mois est le même alors !
            if (fileInfo.CreationTime.Month == today.Date.Month)
            {
                // on renome le fichier historique_commande en suite en fonction de la date (ex = 8-5-2015)

                File.Move(@".\\archive\\historique_commande.txt", @".\\archive\\" + fileInfo.CreationTime.Day + "-" + fileInfo.CreationTime.Month + "-" + fileInfo.CreationTime.Year + ".txt");

                //on renome dans la foulée le fichier win32_config en suite en fonction de la date avant qu'il ne soit effacé(ex = win32_config7-4-2015.txt)
                if (File.Exists(@".\\archive\\win32_config.txt"))
                {
                    // The encrypted daily total gets the same date suffix, so a day 8, month 5
                    // file becomes win32_config8-5-<year>.txt next to 8-5-<year>.txt.
                    File.Move(@".\\archive\\win32_config.txt", @".\\archive\\win32_config" + fileInfo.CreationTime.Day + "-" + fileInfo.CreationTime.Month + "-" + fileInfo.CreationTime.Year + ".txt");
                }
            }

            // The history file was renamed above, so this makes a new empty one under the fixed
            // name.
            File.AppendAllText(@".\\archive\\historique_commande.txt", ""); // recree le fichier historique_commande.txt
            // Stamping today as creation time makes the next call see a matching day and month, so
            // the file is not rotated again the same day.
            File.SetCreationTime(@".\\archive\\historique_commande.txt", today);            // met jour le fichier historique_commande.txt avec la date de ce jours

        }


        // A non-zero total records the order; the running totals are kept encrypted in
        // win32_config.txt (daily) and win32_config_30.txt (monthly).
        if (somme_commande != 0)
        {
            // An empty encrypted file only triggers a warning; no plain totals are rebuilt from
            // it.
            if (File.Exists(@".\archive\win32_config.txt"))          // si le fichier existe  
            {
                string historique_win32_config = File.ReadAllText(@".\\archive\\win32_config.txt");
                if (historique_win32_config == "")
                {
                    MessageBox.Show("Le contenu du fichier a été effacé!!");
                }
                else
                {
                    // decrypte le contenu des fichiers win32_config.txt et win32_config_30.txt vers les fichiers historique_commande_recette_temp.txt et historique_commande_recette_temp_30.txt   
                    DecryptFile(@".\\archive\\win32_config.txt", @".\\archive\\historique_commande_recette_temp.txt", sSecretKey);
                    DecryptFile(@".\\archive\\win32_config_30.txt", @".\\archive\\historique_commande_recette_temp_30.txt", sSecretKey);
                }
            }
            // historique_commande_temp.txt supplies the order lines for the archived receipt.
            string historique_commande_temp = File.ReadAllText(@".\\archive\\historique_commande_temp.txt"); // stock le contenu du fichier historique_commande_temp dans la variable historique_commande_temp

            // The on-screen receipt wraps the current ResultTextBox text, while the archived copy
            // below uses the temp file content instead.
            this.ResultTextBox.Text = "\r\n" +               // on affiche les résultats dans la resulttextbox
                                        "COMMANDE N° : " + numero_commande.Substring(0, 9) + "\r\n" +
                                        "___________________________________\r\n" +
                                        "\r\n" +
                                        "Date: " + today.ToString() + "\r\n" +
                                        "-----------------------------------\r\n" +
                                        "\r\n" + ResultTextBox.Text + "\r\n" +
                                        "-----------------------------------\r\n" +
                                        "___________________________________\r\n" +
                                        "MONTANT TOTAL =         " + somme_commande + "  FCFA\r\n";

            // Both branches append the receipt and the total to the daily and monthly plain
            // totals; only the second also stamps the temp order file with today.
            if (File.Exists(@".\\archive\\historique_commande.txt")) // si le fichier existe         
            {
                //  on insert les éléments  du fichier historique_commande_temp dans le fichier historique_commande
                File.AppendAllText(@".\\archive\\historique_commande.txt", "\r\n" +
                                         "COMMANDE N° : " + numero_commande.Substring(0, 9) + "\r\n" +
                                         "___________________________________\r\n" +
                                         "\r\n" +
                                         "Date: " + today.ToString() + "\r\n" +
                                         "-----------------------------------\r\n" +
                                         "\r\n" + historique_commande_temp + "\r\n" +
                                         "-----------------------------------\r\n" +
                                         "___________________________________\r\n" +
                                         "MONTANT TOTAL =         " + somme_commande + "  FCFA\r\n" +
                                         "\r\n========================================================\r\n");
                // on ajoute à la fin du fichier historique_commande_recette_temp.txt la somme totale des produits commandés 
                File.AppendAllText(@".\\archive\\historique_commande_recette_temp.txt", somme_commande + "\r\n");

                // on ajoute à la fin du fichier historique_commande_recette_temp_30.txt la somme totale pour le calcul de la recette du mois 

                File.AppendAllText(@".\\archive\\historique_commande_recette_temp_30.txt", somme_commande + "\r\n");
            }
            else
            {
                //  on insert les éléments  du fichier historique_commande_temp dans le fichier historique_commande
                File.AppendAllText(@".\\archive\\historique_commande.txt", "\r\n" +
                                         "COMMANDE N° : " + numero_commande.Substring(0, 9) + "\r\n" +
                                         "___________________________________\r\n" +
                                         "\r\n" +
                                         "Date: " + today.ToString() + "\r\n" +
                                         "-----------------------------------\r\n" +
                                         "\r\n" + historique_commande_temp + "\r\n" +
                                         "-----------------------------------\r\n" +
                                         "___________________________________\r\n" +
                                         "MONTANT TOTAL =         " + somme_commande + "  FCFA\r\n" +
                                         "\r\n========================================================\r\n");

                // on ajoute à la fin du fichier historique_commande_recette_temp.txt la somme totale des produits commandés 
                File.AppendAllText(@".\\archive\\historique_commande_recette_temp.txt", somme_commande + "\r\n");

                File.SetCreationTime(@".\\archive\\historique_commande_temp.txt", today); // on transmet la date de création dans le fichier historique_commande_temp

                // on ajoute à la fin du fichier historique_commande_recette_temp_30.txt la somme totale pour le calcul de la recette du mois 

                File.AppendAllText(@".\\archive\\historique_commande_recette_temp_30.txt", somme_commande + "\r\n");
            }



            //on efface les fichiers potentiellement modifier (historique_commande_temp, win32_config, win32_config_30)
            File.Delete(@".\\archive\\historique_commande_temp.txt");
            // The encrypted files are deleted first and then rebuilt from the plain totals, which
            // now include this order.
            File.Delete(@".\\archive\\win32_config.txt");
            File.Delete(@".\\archive\\win32_config_30.txt");

            // on les recrée avec le contenu du fichier historique_commande_recette_temp.txt en les cryptant 
            EncryptFile(@".\\archive\\historique_commande_recette_temp.txt", @".\\archive\\win32_config.txt", sSecretKey);
            EncryptFile(@".\\archive\\historique_commande_recette_temp_30.txt", @".\\archive\\win32_config_30.txt", sSecretKey);

            // on efface les fichiers historique_commande_recette_temp.txt et historique_commande_recette_temp_30.txt
            File.Delete(@".\\archive\\historique_commande_recette_temp.txt");
            // Removing the plain totals after encryption means the next order starts again from
            // the encrypted files.
            File.Delete(@".\\archive\\historique_commande_recette_temp_30.txt");
        }
        else
        {
            // afficher message d'erreur somme = 0
            System.Windows.Forms.MessageBox.Show("SELECTIONNEZ AU MOINS UN PRODUIT !!!",
            "",
            System.Windows.Forms.MessageBoxButtons.OKCancel,
            System.Windows.Forms.MessageBoxIcon.Asterisk);
            
        }
    }
    /*debut matiere qcm*/
    private void Anglais_Click(object sender, EventArgs e)
    {
        // Subject numbers here are 1 English, 2 French, 3 History, 4 Geography, 5 Maths, 6
        // Physics, 7 Sciences, 8 General culture; Choix_Combobox_Click uses a different order for
        // select_matiere_qcm_combobox, so the two values must not be mixed.
        choix_matiere_qcm = 1;
        active_desactive_bouton();
    }
    private void Francais_Click(object sender, EventArgs e)
    {
        choix_matiere_qcm = 2;
        active_desactive_bouton();
    }
    private void Histoire_Click(object sender, EventArgs e)
    {
        choix_matiere_qcm = 3;
        active_desactive_bouton();
    }
    private void Geographie_Click(object sender, EventArgs e)
    {
        choix_matiere_qcm = 4;
        active_desactive_bouton();
    }
    private void Math_Click(object sender, EventArgs e)
    {
        choix_matiere_qcm = 5;
        active_desactive_bouton();
    }
    private void Physique_Click(object sender, EventArgs e)
    {
        choix_matiere_qcm = 6;
        active_desactive_bouton();
    }
    private void Sciences_Click(object sender, EventArgs e)
    {
        choix_matiere_qcm = 7;
        active_desactive_bouton();
    }
    private void bouton_culture_generale_Click(object sender, EventArgs e)
    {
        choix_matiere_qcm = 8;
        active_desactive_bouton();
    }
    /// <summary>
    /// Leaves the home screen for the quiz menu: hides the subject buttons and history controls,
    /// shows the home button and the quiz actions, then calls choix_matiere with choix_matiere_qcm
    /// already set.
    /// </summary>
    private void active_desactive_bouton()
    {
        info_produit.Visible = false;
        Heure_reel.Visible = false;
        bouton_culture_generale.Visible = false;
        bouton_francais.Visible = false;
        bouton_geographie.Visible = false;
        bouton_histoire.Visible = false;
        bouton_math.Visible = false;
        bouton_physique.Visible = false;
        bouton_sciences.Visible = false;
        bouton_anglais.Visible = false;
        buttonHome.Visible = true;
        recherche_historique.Visible = false;
        voir_historique.Visible = false;
        Label_historique.Visible = false;
        recherche_historique.Visible = false;
        apparition_bouton_choix_qcm_ajou_qcm();
        choix_matiere();
    }
    /// <summary>
    /// Shows the four quiz actions; each of their handlers hides all four again when chosen.
    /// </summary>
    private void apparition_bouton_choix_qcm_ajou_qcm()
    {
        bouton_commencer_qcm.Visible = true;
        ajout_qcm.Visible = true;
        visualiser_qcm.Visible = true;
        supprimer_tous_Qcm.Visible = true;
    }
    /// <summary>
    /// Loads the chosen subject table into the grid; if the database file is missing, the click
    /// does nothing.
    /// </summary>
    private void Choix_Combobox_visu_Click(object sender, EventArgs e)
    {
        if (File.Exists(@".\\Base_de_donnee\\Mybase.mdb"))
        {
            // Uses the Jet 4.0 OLE DB provider, which reads .mdb Access files.
            System.Data.OleDb.OleDbConnection MaConnection = new System.Data.OleDb.OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");

            System.Data.OleDb.OleDbCommand Mycommande = new System.Data.OleDb.OleDbCommand();
            try
            {
                //on ouvre la connection a la base
                MaConnection.Open();
                Mycommande.Connection = MaConnection;

                // The table name comes from the combobox and is put in brackets; each ] is doubled
                // so the name stays one identifier, e.g. A]B becomes [A]]B].
                string requeteSQL = "SELECT NUMERO, QUESTION, CHOIX_A, CHOIX_B, CHOIX_C, CHOIX_D FROM [" + select_matiere_visualisation.SelectedItem.ToString().Replace("]", "]]") + "]";
                //on recupere la base contenue dans la variable "requeteSQL"
                System.Data.OleDb.OleDbDataAdapter MyDataAdapter = new System.Data.OleDb.OleDbDataAdapter(requeteSQL, MaConnection);
                System.Data.DataSet Myds = new System.Data.DataSet();

                // The DataSet table is named after the subject so that DataMember below can pick
                // the same table; with no selection, SelectedItem is null and the exception is
                // shown as a message.
                MyDataAdapter.Fill(Myds, select_matiere_visualisation.SelectedItem.ToString());

                //on ferme la connection a la base
                MaConnection.Close();

                //on affiche le datagrid
                dataGrid_base.DataSource = Myds;
                dataGrid_base.DataMember = select_matiere_visualisation.SelectedItem.ToString();
            }
            catch (Exception ErrMsg)
            {
                MessageBox.Show(ErrMsg.Message);
            }
            // Close is called again after the try so the connection is closed even when an
            // exception skipped the first Close; closing a closed connection is allowed.
            MaConnection.Close();
        }
    }
    private void Choix_Combobox_supprimer_Click(object sender, EventArgs e)
    {
        // Deleting questions is blocked: the handler only shows this notice and its result is not
        // used.
        DialogResult messageBoxVB = System.Windows.Forms.MessageBox.Show("LA VERSION DEMO NE PERMET PAS DE SUPPRIMER LES QUESTIONS!!!",
        "",
        System.Windows.Forms.MessageBoxButtons.OKCancel,
        System.Windows.Forms.MessageBoxIcon.Asterisk);
    }
    private void Choix_Combobox_Click(object sender, EventArgs e)
    {
        // With no subject chosen, the previous value of select_matiere_qcm_combobox and the shown
        // question number stay as they were.
        if (select_matiere.SelectedItem == null)  // aucune matiere choisie
            return;
        // Names that match none of these tests also keep the previous number, since each test sets
        // it only on an exact match.
        if (select_matiere.SelectedItem.ToString() == "FRANCAIS")
        {
            select_matiere_qcm_combobox = 1;
        }
        if (select_matiere.SelectedItem.ToString() == "ANGLAIS")
        {
            select_matiere_qcm_combobox = 2;
        }
        if (select_matiere.SelectedItem.ToString() == "GEO")
        {
            select_matiere_qcm_combobox = 3;
        }
        if (select_matiere.SelectedItem.ToString() == "MATHS")
        {
            select_matiere_qcm_combobox = 4;
        }
        if (select_matiere.SelectedItem.ToString() == "SCIENCES")
        {
            select_matiere_qcm_combobox = 5;
        }
        if (select_matiere.SelectedItem.ToString() == "PHYSIQUE")
        {
            select_matiere_qcm_combobox = 6;
        }
        if (select_matiere.SelectedItem.ToString() == "HISTOIRE")
        {
            select_matiere_qcm_combobox = 7;
        }
        if (select_matiere.SelectedItem.ToString() == "CULTURE_GENERALE")
        {
            select_matiere_qcm_combobox = 8;
        }
        // recuperation_index runs before increment is read; numero_QCM then shows increment plus
        // one, so with increment at 4 the field reads 5.
        recuperation_index();
        numero_QCM.Text = (increment + 1).ToString();
    }

    /// <summary>
    /// Checks one answer: marks it right or wrong, updates the score and appends a line to the
    /// candidate's daily file.
    /// </summary>
    private void validez_qcm_Click(object sender, EventArgs e)
    {
        //on cree la date
        DateTime today = System.DateTime.Now;
        //on ne peut pas valider sans avoir faire un choix
        if (bouton_radio_A.Checked == false && bouton_radio_B.Checked == false && bouton_radio_C.Checked == false && bouton_radio_D.Checked == false)
        {
            // With no choice made nothing is counted and the button stays enabled.
            System.Windows.Forms.MessageBox.Show(" VEUILLEZ FAIRE UN CHOIX...",
            "",
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Hand);
        }
        else
        {
            //on comptabilise le nombre de reponse
            score_totale++;
            //on recupere la bonne reponse pour commencer le qcm 
            Bonne_Reponse_QCM_commencer_qcm.Text = bonne_reponse_tempo;
            //on compare si ta reponse est la bonne reponse ou non
            if (bouton_radio_A.Checked == true)
            {
                // Answers are compared as exact text, so a difference in case or spacing counts as
                // wrong.
                if (Reponse_QCM_A_commencer_qcm.Text == Bonne_Reponse_QCM_commencer_qcm.Text)
                {
                    //on inscrit vrai
                    reponse_vrai_ou_faux_commencer_qcm.Text = "\r\n\r\n   JUSTE";
                    // The green or red BackColor is the verdict used later to count score_juste,
                    // so changing these colors changes the scoring.
                    reponse_vrai_ou_faux_commencer_qcm.BackColor = Color.Green;
                }
                else
                {
                    //on inscrit faux
                    reponse_vrai_ou_faux_commencer_qcm.Text = "\r\n\r\n   FAUX";
                    reponse_vrai_ou_faux_commencer_qcm.BackColor = Color.Red;
                }
            }
            if (bouton_radio_B.Checked == true)
            {
                if (Reponse_QCM_B_commencer_qcm.Text == Bonne_Reponse_QCM_commencer_qcm.Text)
                {
                    //on inscrit vrai
                    reponse_vrai_ou_faux_commencer_qcm.Text = "\r\n\r\n   JUSTE";
                    reponse_vrai_ou_faux_commencer_qcm.BackColor = Color.Green;
                }
                else
                {
                    //on inscrit faux
                    reponse_vrai_ou_faux_commencer_qcm.Text = "\r\n\r\n   FAUX";
                    reponse_vrai_ou_faux_commencer_qcm.BackColor = Color.Red;
                }
            }
            if (bouton_radio_C.Checked == true)
            {
                if (Reponse_QCM_C_commencer_qcm.Text == Bonne_Reponse_QCM_commencer_qcm.Text)
                {
                    //on inscrit vrai
                    reponse_vrai_ou_faux_commencer_qcm.Text = "\r\n\r\n   JUSTE";
                    reponse_vrai_ou_faux_commencer_qcm.BackColor = Color.Green;
                }
                else
                {
                    //on inscrit faux
                    reponse_vrai_ou_faux_commencer_qcm.Text = "\r\n\r\n   FAUX";
                    reponse_vrai_ou_faux_commencer_qcm.BackColor = Color.Red;
                }
            }
            if (bouton_radio_D.Checked == true)
            {
                if (Reponse_QCM_D_commencer_qcm.Text == Bonne_Reponse_QCM_commencer_qcm.Text)
                {
                    //on inscrit vrai
                    reponse_vrai_ou_faux_commencer_qcm.Text = "\r\n\r\n   JUSTE";
                    reponse_vrai_ou_faux_commencer_qcm.BackColor = Color.Green;
                }
                else
                {
                    //on inscrit faux
                    reponse_vrai_ou_faux_commencer_qcm.Text = "\r\n\r\n   FAUX";
                    reponse_vrai_ou_faux_commencer_qcm.BackColor = Color.Red;
                }
            }

            FileInfo fileInfo;

            // permet le récuperation de l'heure de modification du fichier 
            if (File.Exists(@".\\Base_de_donnee\\" + prenom_candidat.Text + ".txt"))          // si le fichier existe  
            {

                // The candidate's file is named after the first name typed in prenom_candidat.
                fileInfo = new FileInfo(@".\\Base_de_donnee\\" + prenom_candidat.Text + ".txt");  //stock le chemin dans une variable                 

                // Only day numbers are compared, so a file made on day 3 of one month is kept on
                // day 3 of the next; a different day deletes it and the log restarts.
                if (fileInfo.CreationTime.Day != today.Date.Day)                // si la date change
                {
                    File.Delete(@".\\Base_de_donnee\\" + prenom_candidat.Text + ".txt");
                }
            }
            // Disabling the button stops the same question from being counted twice until other
            // code enables it again.
            bouton_valider_choix_qcm.Enabled = false;
            
            //comptablise le score globale 
            if (reponse_vrai_ou_faux_commencer_qcm.BackColor == Color.Green)
            {
                score_juste++;
                // Substring(10, 9) takes nine characters from index 10 of the current-culture date
                // string; for dd/MM/yyyy HH:mm:ss that is a space plus the time, e.g. " 14:05:33",
                // and a shorter format makes it throw.
                affiche_resultat.Text = affiche_resultat.Text + "QUESTION : " + numero_commencer_qcm.Text + " <--------> VRAI   [" + today.ToString().Substring(10, 9) + " ]";
                // The length marks the first answer of a run: starting from an empty label,
                // question 1 adds about 43 characters, under 55, so the subject and date header is
                // written; later lines push it past 55 and only the question line is appended.
                if (affiche_resultat.Text.Length < 55)
                {
                    File.AppendAllText(@".\\Base_de_donnee\\" + prenom_candidat.Text + ".txt", "\r\n--------------------------------------\r\n" + matiere_commencer_qcm.Text + "\r\n" + today.ToString() + "\r\n--------------------------------------\r\n" + "QUESTION : " + numero_commencer_qcm.Text + " <--------> VRAI  [" + today.ToString().Substring(10, 9) + " ]");
                }
                else
                {
                    File.AppendAllText(@".\\Base_de_donnee\\" + prenom_candidat.Text + ".txt", "\r\nQUESTION : " + numero_commencer_qcm.Text + " <--------> VRAI  [" + today.ToString().Substring(10, 9) + " ]");
                }


            }
            else
            {
                // The wrong-answer line matches the right-answer line except for FAUX in place of
                // VRAI.
                affiche_resultat.Text = affiche_resultat.Text + "QUESTION : " + numero_commencer_qcm.Text + " <--------> FAUX  [" + today.ToString().Substring(10, 9) + " ]";
                if (affiche_resultat.Text.Length < 55)
                {
                    File.AppendAllText(@".\\Base_de_donnee\\" + prenom_candidat.Text + ".txt", "\r\n--------------------------------------\r\n" + matiere_commencer_qcm.Text + "\r\n" + today.ToString() + "\r\n--------------------------------------\r\n" + "QUESTION : " + numero_commencer_qcm.Text + " <--------> FAUX  [" + today.ToString().Substring(10, 9) + " ]");

                }
                else
                {
                    File.AppendAllText(@".\\Base_de_donnee\\" + prenom_candidat.Text + ".txt", "\r\nQUESTION : " + numero_commencer_qcm.Text + " <--------> FAUX  [" + today.ToString().Substring(10, 9) + " ]");

                }
            }
            // Shows e.g. "3 réponse(s) juste(s) sur 5 Question(s)" after five answers with three
            // right.
            score_commencer_qcm.Text = "" + score_juste + " réponse(s) juste(s) sur " + score_totale + " Question(s)";
        }
    }

    /// <summary>
    /// Shows only the subject list for deletion; the actual handler only shows the demo notice.
    /// </summary>
    private void supprimer_tous_qcm_Click(object sender, EventArgs e)
    {
        bouton_commencer_qcm.Visible = false;
        ajout_qcm.Visible = false;
        splitContainer_qcm.BackColor = Color.Blue;
        visualiser_qcm.Visible = false;
        supprimer_tous_Qcm.Visible = false;
        select_matiere_supprimer.Visible = true;
    }
    /// <summary>
    /// Switches to view mode: the menu is hidden and the subject list and grid used by
    /// Choix_Combobox_visu_Click are shown.
    /// </summary>
    private void visualiser_qcm_Click(object sender, EventArgs e)
    {
        bouton_commencer_qcm.Visible = false;
        ajout_qcm.Visible = false;
        splitContainer_qcm.BackColor = Color.Black;
        visualiser_qcm.Visible = false;
        supprimer_tous_Qcm.Visible = false;
        select_matiere_visualisation.Visible = true;
        dataGrid_base.Visible = true;
    }
    private void ajout_qcm_Click(object sender, EventArgs e)
    {
        // Both score counters restart at zero here, so opening this screen starts a new count for
        // validez_qcm_Click.
        score_totale = 0;
        score_juste = 0;
        bouton_commencer_qcm.Visible = false;
        ajout_qcm.Visible = false;
        splitContainer_qcm.BackColor = Color.DeepSkyBlue;
        visualiser_qcm.Visible = false;
        supprimer_tous_Qcm.Visible = false;
        select_matiere.Visible = true;
        Question_QCM.Visible = true;
        Label_Question_QCM.Visible = true;
        numero_QCM.Visible = true;
        Label_numero_qcm.Visible = true;
        Label_combobox.Visible = true;
        Reponse_QCM_A.Visible = true;
        Reponse_QCM_B.Visible = true;
        Reponse_QCM_C.Visible = true;
        Reponse_QCM_D.Visible = true;
        Bonne_Reponse_QCM.Visible = true;
        Valider_ajout_qcm.Visible = true;
        Label_Reponse_QCM_A.Visible = true;
        Label_Reponse_QCM_B.Visible = true;
        Label_Reponse_QCM_C.Visible = true;
        Label_Reponse_QCM_D.Visible = true;
        Label_bonne_reponse.Visible = true;
    }
    /// <summary>
    /// Fills voir_historique with the candidate file names without .txt, which
    /// voir_resultat_qcm_Click adds back; Items is not cleared first, so each call adds the names
    /// again.
    /// </summary>
    private void recupere_list_txt()
    {
        // GetFiles throws DirectoryNotFoundException if Base_de_donnee does not exist.
        string[] txtList = Directory.GetFiles(".\\\\Base_de_donnee\\\\", "*.txt");
        for (int i = 0; i < txtList.Length; i++)
        {
            voir_historique.Items.Add(Path.GetFileNameWithoutExtension(txtList[i]));
        }
    }
    private void info_produit_click(object sender, EventArgs e)
    {
        // Builds a fixed-size about dialog with contact text, a logo and a notice.
        Form form_info = new Form();
        form_info.Size = new Size(500, 500);
        form_info.StartPosition = FormStartPosition.CenterScreen;
        form_info.ShowIcon = true;
        form_info.ShowInTaskbar = false;
        form_info.FormBorderStyle = FormBorderStyle.FixedDialog;
        form_info.MinimizeBox = false;
        form_info.MaximizeBox = false;
        // TextBox1
        TextBox contact_box = new TextBox();
        contact_box.Size = new Size(450, 140);
        contact_box.Location = new Point(20, 350);
        contact_box.Multiline = true;
        contact_box.ReadOnly = true;
        contact_box.Text = "                         00000 EXEMPLEVILLE \r\n\r\nMail: support@contact.example " + " \r\n\r\n https://profile.example/page";
        contact_box.ForeColor = Color.Blue;
        contact_box.Font = new Font("Bodonit", 11, FontStyle.Italic);
        contact_box.BorderStyle = BorderStyle.None;
        // SelectionLength 1 selects a single character instead of the whole read-only text when
        // the box gets focus.
        contact_box.SelectionLength = 1;
        //Picture
        PictureBox logo_box = new PictureBox();
        logo_box.Location = new Point(180, 20);
        logo_box.Size = new Size(120, 120);
        logo_box.BackColor = Color.Transparent;
        // FromFile throws if the logo file is missing; it keeps the file open until the image is
        // disposed.
        Image orig = Image.FromFile("./icons/logo_MELNOVEL.png", true);
        // The logo is redrawn into a 120 by 120 ARGB bitmap so the original image can be disposed
        // and the file released while the copy stays shown.
        Bitmap image = new Bitmap(120, 120, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        Graphics graph = Graphics.FromImage(image);
        graph.DrawImage(orig, 0, 0, 120, 120);
        graph.Dispose();
        orig.Dispose();
        logo_box.Image = image;
        //TextBox2
        TextBox copyright_box = new TextBox();
        copyright_box.Size = new Size(450, 170);
        copyright_box.Multiline = true;
        copyright_box.Location = new Point(20, 150);
        copyright_box.ReadOnly = true;
        copyright_box.Text = "     Ce logiciel est la propriété du développeur. \r\nToute reproduction de ce logiciel sans autorisation est interdite. \r\nPour toutes vos questions, remarques ou SAV n'hésitez pas à nous contacter via les adresses ci-dessous.\r\nNous sommes à votre disposition 24H/24. \r\n\r\n\t\tCopyright © 2015.";
        copyright_box.BackColor = Color.SpringGreen;
        copyright_box.Font = new Font("Bodonit", 12, FontStyle.Italic);
        copyright_box.SelectionLength = 1;

        form_info.Controls.Add(contact_box);
        form_info.Controls.Add(logo_box);
        form_info.Controls.Add(copyright_box);

        form_info.ShowDialog();
        // A form shown with ShowDialog is not disposed when closed, so it is disposed here.
        form_info.Dispose();
    }

    private void voir_resultat_qcm_Click(object sender, EventArgs e)
    {
        // SelectedIndex is -1 when nothing is chosen, which shows this message and opens nothing.
        if (voir_historique.SelectedIndex < 0)
            MessageBox.Show("CHOISISSEZ UN FICHIER A VISUALISER DANS LE COMBOBOX", "",
            MessageBoxButtons.OKCancel,
            MessageBoxIcon.Error);
        else
        {
            // The file can be gone since the list was filled, e.g. deleted by the daily check in
            // validez_qcm_Click.
            if (File.Exists(@".\\Base_de_donnee\\" + voir_historique.SelectedItem.ToString() + ".txt"))
            {
                //si le fichier existe, on ouvre le contenu
                System.Diagnostics.Process.Start(@".\\Base_de_donnee\\" + voir_historique.SelectedItem.ToString() + ".txt");
            }
            else
            {
                MessageBox.Show("Le fichier  " + voir_historique.SelectedItem.ToString() + " n'existe pas ...", "",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Error);
            }
        }
    }
  }
}
