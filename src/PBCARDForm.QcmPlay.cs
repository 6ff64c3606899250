/*
 * Lets a user write multiple-choice questions into an Access database and then answer them one at
 * a time. Saving a question checks the entry fields, and creation_table_base then opens
 * Mybase.mdb, creating the file through ADOX when it is absent. It then tries to create a table
 * named after the selected subject and inserts a seven-column row. Play mode maps
 * choix_matiere_qcm to a subject table name; the next and previous handlers fetch the row whose
 * NUMERO equals the current number, fill the answer boxes and keep the right answer in
 * bonne_reponse_tempo. The radio-button handlers uncheck the other choices whenever one becomes
 * checked, and closing the form appends the score to a text file named from prenom_candidat.
 */
#region Usings

#endregion

namespace TorteRix
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using System.IO;
    using System.Data;
    using System.Data.OleDb;
    using ADOX;
    using Microsoft.Win32;


    #region PBCARDForm

    public partial class PBCARDForm : Form
    {
        /// <summary>
        /// Save handler for a new question. The number typed in numero_QCM also acts as the
        /// free-entry limit: 7 shows a last-entry warning and still saves, 8 is still accepted, and
        /// 9 or more refuses the save. Convert.ToInt16 throws on empty or non-numeric text before
        /// any of the checks below run.
        /// </summary>
        private void Enregistrer_QCM_Click(object sender, EventArgs e)
        {


            validation_licence();
            // Exactly 7 triggers the warning only; the save itself still goes through the <= 8
            // branch below.
            if (Convert.ToInt16(numero_QCM.Text) == 7)
            {
                MessageBox.Show("ATTENTION, IL VOUS RESTE 1 SEUL ENREGISTREMENT GRATUIT POUR" +
                " << " + select_matiere.SelectedItem.ToString() + " >> " + "\r\n" +
                "COMMENCER A REPONDRE A VOS QCMs...", "", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            // Numbers up to 8 are saved; for example 8 passes, while 9 falls to the else branch
            // that refuses the save.
            if (Convert.ToInt16(numero_QCM.Text) <= 8)
            {
                // All six text fields must be non-empty; the comparison is exact, so a field
                // holding only spaces passes.
                if (Bonne_Reponse_QCM.Text == "" || Question_QCM.Text == "" ||
                    Reponse_QCM_A.Text == "" || Reponse_QCM_B.Text == "" || Reponse_QCM_C.Text == "" || Reponse_QCM_D.Text == "")
                {
                    MessageBox.Show("REMPLISSEZ TOUS LES CHAMPS ...", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                }
                else if ((numero_QCM.Text == "") || (select_matiere.Text == ""))
                {
                    MessageBox.Show("CHOISISSEZ UNE MATIERE ...", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                }
                else if (Bonne_Reponse_QCM.Text != Reponse_QCM_A.Text && Bonne_Reponse_QCM.Text != Reponse_QCM_B.Text &&
                         Bonne_Reponse_QCM.Text != Reponse_QCM_C.Text && Bonne_Reponse_QCM.Text != Reponse_QCM_D.Text)
                {
                    // Reached when the right answer matches none of the four choices; comparison
                    // is exact and case-sensitive, so "Paris" against "paris" is rejected.
                    MessageBox.Show("INCOHERENCE ENTRE LA BONNE REPONSE ET LES CHOIX PROPOSES...",
                                                          "", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                }
                else
                {
                    // Only input that passed all three checks reaches the database write.
                    creation_table_base();
                }
            }
            else
            {
                MessageBox.Show("Vous avez atteint le nombre d'enregistrements gratuits.... " +
                    "\r\n\r\nVeuillez télécharger la version payante!!!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Past the limit the question is not saved, and the value is written through
                // writeRegistryKey each time the button is pressed.
                writeRegistryKey("winjb", "finie");
            }
        }

        /// <summary>
        /// Opens Mybase.mdb in the Base_de_donnee folder relative to the working directory,
        /// creating the database file first when it does not exist. It then runs CREATE TABLE
        /// followed by INSERT for one question row. Both branches run that same sequence; they
        /// differ only in whether the file is created first and in how a failed CREATE is reported.
        /// </summary>
        private void creation_table_base()
        {

            // The catalog is used only in the else branch, to create the database file.
            ADOX.Catalog cat = new ADOX.Catalog();
            if (File.Exists(@".\\Base_de_donnee\\Mybase.mdb"))
            {
                OleDbConnection conn = new OleDbConnection(
                                     "provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
                OleDbCommand cmd = new OleDbCommand();
                try
                {
                    conn.Open();
                    cmd.Connection = conn;
                    // Table name is the selected subject text; columns are NUMERO (6 chars),
                    // QUESTION (200), four choices and the right answer (100 each), all NOT NULL.
                    cmd.CommandText = "CREATE TABLE " + select_matiere.SelectedItem.ToString() + " (" +
                    "NUMERO" + " VARCHAR(6) NOT NULL, " + "QUESTION" + " VARCHAR(200) NOT NULL, " +
                        "CHOIX_A" + " VARCHAR(100) NOT NULL, " + "CHOIX_B" + " VARCHAR(100) NOT NULL, " +
                        "CHOIX_C" + " VARCHAR(100) NOT NULL, " + "CHOIX_D" + " VARCHAR(100) NOT NULL, " + "BONNE_REP" + " VARCHAR(100) NOT NULL)";
                    cmd.ExecuteNonQuery();
                }
                catch (OleDbException erreur)
                {

                }
                // Once the subject table exists, which is the usual case after the first save, the
                // CREATE raises an OleDbException that is swallowed, so the insert still runs on
                // the same open connection and command. The ? markers are positional, so the
                // AddWithValue calls must stay in column order: NUMERO, QUESTION, CHOIX_A to
                // CHOIX_D, BONNE_REP.
                cmd.CommandText = "INSERT INTO " + select_matiere.SelectedItem.ToString() + " VALUES (?,?,?,?,?,?,?)";
                // NUMERO is stored as text, so later lookups compare strings such as "3", not
                // integers.
                cmd.Parameters.AddWithValue("@numero", numero_QCM.Text);
                cmd.Parameters.AddWithValue("@question", Question_QCM.Text);
                cmd.Parameters.AddWithValue("@choix_a", Reponse_QCM_A.Text);
                cmd.Parameters.AddWithValue("@choix_b", Reponse_QCM_B.Text);
                cmd.Parameters.AddWithValue("@choix_c", Reponse_QCM_C.Text);
                cmd.Parameters.AddWithValue("@choix_d", Reponse_QCM_D.Text);
                cmd.Parameters.AddWithValue("@bonne_rep", Bonne_Reponse_QCM.Text);
                try
                {
                    cmd.ExecuteNonQuery();
                    MessageBox.Show("BRAVO! QCM ENREGISTRE DANS " + " << " +
                                                            select_matiere.SelectedItem.ToString() + " >> " + " ...", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Fields are cleared only after a successful insert, so a failed insert leaves
                    // the entry in place for another try.
                    numero_QCM.Clear();
                    Bonne_Reponse_QCM.Clear();
                    Reponse_QCM_A.Clear();
                    Reponse_QCM_B.Clear();
                    Reponse_QCM_C.Clear();
                    Reponse_QCM_D.Clear();
                    Question_QCM.Clear();
                }
                catch (OleDbException erreur)
                {
                    MessageBox.Show(" Impossible d'ajouter la question ...", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                conn.Close();
            }
            else
            {
                // Engine Type=5 selects the Jet 4.0 file format for the new database file.
                cat.Create("Provider=Microsoft.Jet.OLEDB.4.0;" +
                           "Data Source=.\\\\Base_de_donnee\\\\Mybase.mdb;Jet OLEDB:Engine Type=5");
                OleDbConnection conn = new OleDbConnection(
                                     "provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
                OleDbCommand cmd = new OleDbCommand();
                try
                {
                    conn.Open();
                    cmd.Connection = conn;
                    cmd.CommandText = "CREATE TABLE " + select_matiere.SelectedItem.ToString() + " (" +
                    "NUMERO" + " VARCHAR(6) NOT NULL, " + "QUESTION" + " VARCHAR(200) NOT NULL, " +
                        "CHOIX_A" + " VARCHAR(100) NOT NULL, " + "CHOIX_B" + " VARCHAR(100) NOT NULL, " +
                        "CHOIX_C" + " VARCHAR(100) NOT NULL, " + "CHOIX_D" + " VARCHAR(100) NOT NULL, " + "BONNE_REP" + " VARCHAR(100) NOT NULL)";
                    cmd.ExecuteNonQuery();
                }
                catch (OleDbException erreur)
                {
                    // Here the file is new, so a CREATE failure is shown to the user; the insert
                    // below is still attempted and reports its own failure if the table is
                    // missing.
                    MessageBox.Show(" Impossible d'ajouter la question ...", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                cmd.CommandText = "INSERT INTO " + select_matiere.SelectedItem.ToString() + " VALUES (?,?,?,?,?,?,?)";
                cmd.Parameters.AddWithValue("@numero", numero_QCM.Text);
                cmd.Parameters.AddWithValue("@question", Question_QCM.Text);
                cmd.Parameters.AddWithValue("@choix_a", Reponse_QCM_A.Text);
                cmd.Parameters.AddWithValue("@choix_b", Reponse_QCM_B.Text);
                cmd.Parameters.AddWithValue("@choix_c", Reponse_QCM_C.Text);
                cmd.Parameters.AddWithValue("@choix_d", Reponse_QCM_D.Text);
                cmd.Parameters.AddWithValue("@bonne_rep", Bonne_Reponse_QCM.Text);
                try
                {
                    cmd.ExecuteNonQuery();
                    MessageBox.Show("BRAVO! QCM ENREGISTRE DANS " + " << " +
                                                            select_matiere.SelectedItem.ToString() + " >> " + " ...", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    numero_QCM.Clear();
                    Bonne_Reponse_QCM.Clear();
                    Reponse_QCM_A.Clear();
                    Reponse_QCM_B.Clear();
                    Reponse_QCM_C.Clear();
                    Reponse_QCM_D.Clear();
                    Question_QCM.Clear();
                }
                catch (OleDbException erreur)
                {
                    MessageBox.Show(" Impossible d'ajouter la question ...", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Sets the field increment to the number of rows in the selected subject table, by loading
        /// the whole table into a DataSet. It is reset to 0 first, so an empty table or any failure
        /// (missing table, no subject selected, no database) leaves 0; a table holding 5 questions
        /// yields 5. The loop assigns the same count on every pass.
        /// </summary>
        private void recuperation_index()
        {
            increment = 0;
            //********** Compter le nombre de question******
            OleDbConnection conn = new OleDbConnection(
                                     "provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                conn.Open();
                cmd.Connection = conn;
                String commandString = "SELECT * FROM " + select_matiere.SelectedItem.ToString();
                OleDbDataAdapter da = new OleDbDataAdapter(commandString, conn);
                DataSet ds = new DataSet();
                da.Fill(ds, select_matiere.SelectedItem.ToString());
                for (int i = 0; i < ds.Tables[select_matiere.SelectedItem.ToString()].Rows.Count; i++)
                {
                    increment = ds.Tables[select_matiere.SelectedItem.ToString()].Rows.Count;
                }
            }
            catch (Exception erreur)
            {
            }
            conn.Close();
        }

        /// <summary>
        /// Unchecks the other three choices whenever A becomes checked; the cast assumes the sender
        /// is a RadioButton. Unchecking fires the other handlers as well, but they do nothing
        /// because their sender is then unchecked.
        /// </summary>
        private void bouton_radio_A_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                bouton_radio_B.Checked = false;
                bouton_radio_C.Checked = false;
                bouton_radio_D.Checked = false;
            }
        }

        /// <summary>
        /// Same exclusion for choice B: A, C and D are cleared when B becomes checked.
        /// </summary>
        private void bouton_radio_B_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                bouton_radio_A.Checked = false;
                bouton_radio_C.Checked = false;
                bouton_radio_D.Checked = false;
            }
        }

        /// <summary>
        /// Same exclusion for choice C: A, B and D are cleared when C becomes checked.
        /// </summary>
        private void bouton_radio_C_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                bouton_radio_A.Checked = false;
                bouton_radio_B.Checked = false;
                bouton_radio_D.Checked = false;
            }
        }

        /// <summary>
        /// Same exclusion for choice D: A, B and C are cleared when D becomes checked.
        /// </summary>
        private void bouton_radio_D_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                bouton_radio_A.Checked = false;
                bouton_radio_C.Checked = false;
                bouton_radio_B.Checked = false;
            }
        }

        /// <summary>
        /// Starts a play session. It resets both score counters, picks the subject table from
        /// choix_matiere_qcm, hides the authoring controls, shows the play controls and calls
        /// inscription_qcm last.
        /// </summary>
        private void commencer_qcm_Click(object sender, EventArgs e)
        {
            score_totale = 0;
            score_juste = 0;
            // With no question loaded yet (number 0 or empty question text), answering and
            // deleting stay disabled until a question is fetched.
            if (numero_commencer_qcm.Text == "0" || question_commencer_qcm.Text == "")
            {
                bouton_valider_choix_qcm.Enabled = false;
                bouton_supprimer_qcm.Enabled = false;
                bouton_radio_D.Enabled = false;
                bouton_radio_C.Enabled = false;
                bouton_radio_B.Enabled = false;
                bouton_radio_A.Enabled = false;

            }

            // Values 1 to 7 map to fixed subject names; any other value, such as 0 or 8, falls
            // back to CULTURE_GENERALE. This label text becomes the table name used by the next
            // and previous queries.
            if (choix_matiere_qcm == 1) { matiere_commencer_qcm.Text = "ANGLAIS"; }
            else if (choix_matiere_qcm == 2) { matiere_commencer_qcm.Text = "FRANCAIS"; }
            else if (choix_matiere_qcm == 3) { matiere_commencer_qcm.Text = "HISTOIRE"; }
            else if (choix_matiere_qcm == 4) { matiere_commencer_qcm.Text = "GEO"; }
            else if (choix_matiere_qcm == 5) { matiere_commencer_qcm.Text = "MATHS"; }
            else if (choix_matiere_qcm == 6) { matiere_commencer_qcm.Text = "PHYSIQUE"; }
            else if (choix_matiere_qcm == 7) { matiere_commencer_qcm.Text = "SCIENCES"; }
            else matiere_commencer_qcm.Text = "CULTURE_GENERALE";


            // Swaps the layout from authoring to play: the start, add, view and delete-all
            // controls are hidden and the question area is shown.
            bouton_commencer_qcm.Visible = false;
            ajout_qcm.Visible = false;
            splitContainer_qcm.BackColor = Color.DarkRed;
            visualiser_qcm.Visible = false;
            supprimer_tous_Qcm.Visible = false;
            matiere_commencer_qcm.Visible = true;
            question_commencer_qcm.Visible = true;
            bouton_question_suivante.Visible = true;
            Label_numero_commencer_qcm.Visible = true;
            numero_commencer_qcm.Visible = true;
            prenom_candidat.Visible = true;
            // inscription_qcm is called only after the play controls are visible.
            inscription_qcm();

        }

        /// <summary>
        /// Moves back one question and reloads it. The verdict box and the stored right answer are
        /// reset first, so nothing from the question just left carries over. The number never drops
        /// below 1: at 1 it stays at 1 and question 1 is reloaded; at 0 nothing is queried.
        /// </summary>
        private void question_precedente_Click(object sender, EventArgs e)
        {
            bonne_reponse_tempo = "";
            Bonne_Reponse_QCM_commencer_qcm.Clear();
            reponse_vrai_ou_faux_commencer_qcm.Text = "\r\n\r\n VERDICT";
            reponse_vrai_ou_faux_commencer_qcm.BackColor = Color.WhiteSmoke;
            reponse_vrai_ou_faux_commencer_qcm.ForeColor = Color.Black;

            // Convert.ToInt16 runs outside the try block, so non-numeric text in the counter
            // throws here.
            if (Convert.ToInt16(numero_commencer_qcm.Text) > 0)
            {
                if (Convert.ToInt16(numero_commencer_qcm.Text) > 1)
                    numero_commencer_qcm.Text = (Convert.ToInt16(numero_commencer_qcm.Text) - 1).ToString();
                bouton_valider_choix_qcm.Enabled = true;
                OleDbConnection conn = new OleDbConnection(
                                             "provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
                OleDbCommand cmd = new OleDbCommand();
                try
                {
                    conn.Open();
                    cmd.Connection = conn;
                    // The table name comes from the subject label, while the number is bound as a
                    // parameter; since NUMERO is text, "3" matches the row saved with number 3.
                    String commandString = "SELECT * FROM " + matiere_commencer_qcm.Text + " WHERE NUMERO = ?";
                    OleDbDataAdapter da = new OleDbDataAdapter(commandString, conn);
                    da.SelectCommand.Parameters.AddWithValue("@numero", numero_commencer_qcm.Text);
                    DataSet ds = new DataSet();
                    da.Fill(ds, matiere_commencer_qcm.Text);
                    if (ds.Tables[matiere_commencer_qcm.Text].Rows.Count != 0)
                    {
                        bouton_valider_choix_qcm.Enabled = true;
                        bouton_supprimer_qcm.Enabled = true;
                        bouton_radio_A.Enabled = true;
                        bouton_radio_B.Enabled = true;
                        bouton_radio_C.Enabled = true;
                        bouton_radio_D.Enabled = true;
                        // If several rows share the same NUMERO, the loop leaves the last one on
                        // screen.
                        for (int i = 0; i < ds.Tables[matiere_commencer_qcm.Text].Rows.Count; i++)
                        {
                            question_commencer_qcm.Text = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["QUESTION"].ToString();
                            Reponse_QCM_A_commencer_qcm.Text = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["CHOIX_A"].ToString();
                            Reponse_QCM_B_commencer_qcm.Text = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["CHOIX_B"].ToString();
                            Reponse_QCM_C_commencer_qcm.Text = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["CHOIX_C"].ToString();
                            Reponse_QCM_D_commencer_qcm.Text = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["CHOIX_D"].ToString();
                            // The right answer is held in bonne_reponse_tempo rather than shown in
                            // a control.
                            bonne_reponse_tempo = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["BONNE_REP"].ToString();
                        }
                    }
                    else
                    {
                        // No row with that number: clear the display and disable the answer
                        // controls.
                        MessageBox.Show("VERIFIEZ QUE VOUS AVEZ LA QUESTION << " + numero_commencer_qcm.Text + " >>" +
                                             "\r\nDANS LA MATIERE <<  " + matiere_commencer_qcm.Text + "  >>", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                        Reponse_QCM_A_commencer_qcm.Clear();
                        Reponse_QCM_B_commencer_qcm.Clear();
                        Reponse_QCM_C_commencer_qcm.Clear();
                        Reponse_QCM_D_commencer_qcm.Clear();
                        question_commencer_qcm.Clear();
                        Bonne_Reponse_QCM_commencer_qcm.Clear();
                        reponse_vrai_ou_faux_commencer_qcm.Clear();

                        bouton_valider_choix_qcm.Enabled = false;
                        bouton_supprimer_qcm.Enabled = false;
                        bouton_radio_A.Enabled = false;
                        bouton_radio_B.Enabled = false;
                        bouton_radio_C.Enabled = false;
                        bouton_radio_D.Enabled = false;
                    }
                    // Re-enables the choices whenever a question text is on screen; after the
                    // not-found branch the text was cleared, so the controls stay disabled.
                    if (question_commencer_qcm.Text != "")
                    {
                        bouton_radio_A.Enabled = true;
                        bouton_radio_B.Enabled = true;
                        bouton_radio_C.Enabled = true;
                        bouton_radio_D.Enabled = true;
                        bouton_supprimer_qcm.Enabled = true;
                    }
                }
                catch (Exception erreur)
                {
                    // Any failure, such as a missing subject table, shows the same message and
                    // leaves the controls as they were.
                    MessageBox.Show("VERIFIEZ QUE VOUS AVEZ LA QUESTION << " + numero_commencer_qcm.Text + " >>" +
                                             "\r\nDANS LA MATIERE <<  " + matiere_commencer_qcm.Text + "  >>", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Advances to the next number and loads that question, like question_precedente_Click but
        /// with no upper bound. With 5 questions, pressing at 5 moves to 6, no row matches, the
        /// warning shows and answering is disabled, while the counter stays at 6. A successful load
        /// also makes the answer, score and navigation controls visible.
        /// </summary>
        private void question_suivante_Click(object sender, EventArgs e)
        {
            bonne_reponse_tempo = "";
            Bonne_Reponse_QCM_commencer_qcm.Clear();
            reponse_vrai_ou_faux_commencer_qcm.Text = "\r\n\r\n VERDICT";
            reponse_vrai_ou_faux_commencer_qcm.BackColor = Color.WhiteSmoke;
            reponse_vrai_ou_faux_commencer_qcm.ForeColor = Color.Black;
            // Validation is enabled before the lookup; the not-found branch disables it again.
            bouton_valider_choix_qcm.Enabled = true;
            // The counter changes before the query, so a failed or empty lookup still leaves the
            // new number in place.
            numero_commencer_qcm.Text = (Convert.ToInt16(numero_commencer_qcm.Text) + 1).ToString();
            OleDbConnection conn = new OleDbConnection(
                                         "provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                conn.Open();
                cmd.Connection = conn;
                String commandString = "SELECT * FROM " + matiere_commencer_qcm.Text + " WHERE NUMERO = ?";
                OleDbDataAdapter da = new OleDbDataAdapter(commandString, conn);
                da.SelectCommand.Parameters.AddWithValue("@numero", numero_commencer_qcm.Text);
                DataSet ds = new DataSet();
                da.Fill(ds, matiere_commencer_qcm.Text);
                if (ds.Tables[matiere_commencer_qcm.Text].Rows.Count != 0)
                {
                    bouton_valider_choix_qcm.Enabled = true;
                    bouton_supprimer_qcm.Enabled = true;
                    bouton_radio_A.Enabled = true;
                    bouton_radio_B.Enabled = true;
                    bouton_radio_C.Enabled = true;
                    bouton_radio_D.Enabled = true;
                    // Reveals the choice boxes, radio buttons, verdict, score and navigation
                    // controls; the repeated assignments further down have no extra effect.
                    Reponse_QCM_A_commencer_qcm.Visible = true;
                    contient_bouton_radio.Visible = true;
                    bouton_radio_A.Visible = true;
                    bouton_radio_B.Visible = true;
                    bouton_radio_C.Visible = true;
                    bouton_radio_D.Visible = true;
                    Reponse_QCM_B_commencer_qcm.Visible = true;
                    Reponse_QCM_C_commencer_qcm.Visible = true;
                    Reponse_QCM_D_commencer_qcm.Visible = true;
                    Bonne_Reponse_QCM_commencer_qcm.Visible = true;
                    score_commencer_qcm.Visible = true;
                    reponse_vrai_ou_faux_commencer_qcm.Visible = true;
                    bouton_question_suivante.Visible = true;
                    bouton_question_precedente.Visible = true;
                    bouton_supprimer_qcm.Visible = true;
                    affiche_resultat.Visible = true;
                    prenom_candidat.Visible = true;
                    bouton_valider_choix_qcm.Visible = true;
                    bouton_supprimer_qcm.Visible = true;
                    bouton_question_precedente.Visible = true;
                    // As with the previous-question lookup, duplicate numbers leave the last
                    // matching row displayed.
                    for (int i = 0; i < ds.Tables[matiere_commencer_qcm.Text].Rows.Count; i++)
                    {
                        question_commencer_qcm.Text = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["QUESTION"].ToString();
                        Reponse_QCM_A_commencer_qcm.Text = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["CHOIX_A"].ToString();
                        Reponse_QCM_B_commencer_qcm.Text = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["CHOIX_B"].ToString();
                        Reponse_QCM_C_commencer_qcm.Text = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["CHOIX_C"].ToString();
                        Reponse_QCM_D_commencer_qcm.Text = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["CHOIX_D"].ToString();
                        bonne_reponse_tempo = ds.Tables[matiere_commencer_qcm.Text].Rows[i]["BONNE_REP"].ToString();
                    }

                }
                else
                {
                    // Past the last stored number, or on a gap in the numbering, the display is
                    // cleared and answering is disabled.
                    MessageBox.Show("VERIFIEZ QUE VOUS AVEZ LA QUESTION << " + numero_commencer_qcm.Text + " >>" +
                                             "\r\nDANS LA MATIERE <<  " + matiere_commencer_qcm.Text + "  >>", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                    Reponse_QCM_A_commencer_qcm.Clear();
                    Reponse_QCM_B_commencer_qcm.Clear();
                    Reponse_QCM_C_commencer_qcm.Clear();
                    Reponse_QCM_D_commencer_qcm.Clear();
                    question_commencer_qcm.Clear();
                    Bonne_Reponse_QCM_commencer_qcm.Clear();
                    reponse_vrai_ou_faux_commencer_qcm.Clear();
                    bouton_valider_choix_qcm.Enabled = false;
                    bouton_supprimer_qcm.Enabled = false;
                    bouton_radio_A.Enabled = false;
                    bouton_radio_B.Enabled = false;
                    bouton_radio_C.Enabled = false;
                    bouton_radio_D.Enabled = false;

                }
                // Choices come back only when a question text is showing, which the not-found
                // branch has just cleared.
                if (question_commencer_qcm.Text != "")
                {

                    bouton_radio_A.Enabled = true;
                    bouton_radio_B.Enabled = true;
                    bouton_radio_C.Enabled = true;
                    bouton_radio_D.Enabled = true;
                    bouton_supprimer_qcm.Enabled = true;

                }
            }
            catch (Exception erreur)
            {
                // Any failure, for example a subject table that was never created, shows the same
                // warning and leaves the controls unchanged.
                MessageBox.Show("VERIFIEZ QUE VOUS AVEZ LA QUESTION << " + numero_commencer_qcm.Text + " >>" +
                                             "\r\nDANS LA MATIERE <<  " + matiere_commencer_qcm.Text + "  >>", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
            }
            conn.Close();
        }

        /// <summary>
        /// Shows demarrage_qcm only while the play counter is still 0, that is, before any question
        /// has been fetched; other values leave it as it is.
        /// </summary>
        private void aide_choix()
        {
            if (Convert.ToInt16(numero_commencer_qcm.Text) == 0)
            {
                demarrage_qcm.Visible = true;
            }
        }

        /// <summary>
        /// On close, appends a separator and the score text to a .txt file in Base_de_donnee named
        /// from the text of prenom_candidat; File.AppendAllText creates the file when absent.
        /// Nothing is written when the score box is empty.
        /// </summary>
        private void TorteRixForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (score_commencer_qcm.Text != "")
            {
                File.AppendAllText(@".\\Base_de_donnee\\" + prenom_candidat.Text + ".txt", "\r\n_________________________________________________\r\nSCORE : " + score_commencer_qcm.Text + "\r\n\r\n");
            }
        }

        /// <summary>
        /// No question is deleted: the handler only shows a notice and ignores which button the
        /// user picks.
        /// </summary>
        private void supprimer_question_suivante_Click(object sender, EventArgs e)
        {
            DialogResult dialog = MessageBox.Show("LA VERSION DEMO NE PERMET PAS DE SUPPRIMER LES QUESTIONS!!!", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

        }
    }
    #endregion PBCARDForm
}
