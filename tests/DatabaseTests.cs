using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TorteRix.Tests
{
    /// <summary>The quiz with its demo limit, and the product records with SMS and mail, on the Jet stand-in.</summary>
    public class DatabaseTests
    {
        static void AddQuestion(Window w, string subject, string question, string good)
        {
            w.Click("ajout_qcm");
            w.Choose("select_matiere", subject == "ANGLAIS" ? "FRANCAIS" : "ANGLAIS");
            w.Choose("select_matiere", subject);
            w.Type("Question_QCM", question);
            w.Type("Reponse_QCM_A", "Paris"); w.Type("Reponse_QCM_B", "Lyon");
            w.Type("Reponse_QCM_C", "Nice"); w.Type("Reponse_QCM_D", "Lille");
            w.Type("Bonne_Reponse_QCM", good);
            w.Click("Valider_ajout_qcm");
        }

        static void Page(Window w, int index)
        {
            Ui.Run(() => w.Get<TabControl>("tabControlApdu").SelectedIndex = index);
        }

        static int GridRows(Window w)
        {
            int n = -1;
            Ui.Run(() =>
            {
                var grid = w.Get<DataGrid>("dataGrid_base");
                n = ((DataSet)grid.DataSource).Tables[grid.DataMember].Rows.Count;
            });
            return n;
        }

        static string Demo()
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\TorteRix");
            object v = rk.GetValue("winjb");
            rk.Close();
            return v as string;
        }

        [Fact]
        public void HomeShowsTheSubjectsAndTheCandidatesHistory()
        {
            using (var w = new Window())
            {
                Page(w, 5);
                File.WriteAllText(w.Path2("Base_de_donnee/Paul.txt"), "QUESTION : 1");
                w.Click("bouton_anglais");
                Assert.True(w.Get<Button>("ajout_qcm").Visible);
                Assert.False(w.Get<Button>("bouton_francais").Visible);
                w.Click("buttonHome");
                Assert.True(w.Get<Button>("bouton_francais").Visible);
                Assert.False(w.Get<Button>("ajout_qcm").Visible);
                Assert.Equal(new object[] { "Paul" }, new System.Collections.ArrayList(w.Get<ComboBox>("voir_historique").Items).ToArray());
            }
        }

        [Fact]
        public void FirstQuestionCreatesTheDatabaseAndTheGridShowsIt()
        {
            using (var w = new Window())
            {
                AddQuestion(w, "GEO", "Capitale de la France ?", "Paris");
                Assert.Contains("BRAVO! QCM ENREGISTRE DANS  << GEO >>  ...", w.Dialogs.All);
                Assert.True(File.Exists(w.Path2("Base_de_donnee/Mybase.mdb")));
                Assert.Equal("", w.Text("numero_QCM"));
                w.Choose("select_matiere", "MATHS");
                Assert.Equal("1", w.Text("numero_QCM"));
                w.Click("visualiser_qcm");
                w.Choose("select_matiere_visualisation", "GEO");
                Assert.Equal(1, GridRows(w));
            }
        }

        [Fact]
        public void TheAddFormRefusesEmptyFieldsAndAGoodAnswerThatIsNoChoice()
        {
            using (var w = new Window())
            {
                AddQuestion(w, "GEO", "", "Paris");
                Assert.Contains("REMPLISSEZ TOUS LES CHAMPS ...", w.Dialogs.All);
                AddQuestion(w, "GEO", "Capitale ?", "Marseille");
                Assert.Contains("INCOHERENCE ENTRE LA BONNE REPONSE ET LES CHOIX PROPOSES...", w.Dialogs.All);
                Assert.False(File.Exists(w.Path2("Base_de_donnee/Mybase.mdb")));
            }
        }

        [Fact]
        public void TheDemoWarnsAtSevenAndStopsAtNineThenStaysLocked()
        {
            using (var w = new Window())
            {
                Page(w, 5);
                for (int i = 1; i <= 6; i++) AddQuestion(w, "FRANCAIS", "Question " + i, "Paris");
                Assert.DoesNotContain("IL VOUS RESTE 1 SEUL", w.Dialogs.All);
                AddQuestion(w, "FRANCAIS", "Question 7", "Paris");
                Assert.Contains("IL VOUS RESTE 1 SEUL ENREGISTREMENT GRATUIT", w.Dialogs.All);
                AddQuestion(w, "FRANCAIS", "Question 8", "Paris");
                Assert.Null(Demo());
                Assert.True(w.Get<SplitContainer>("splitContainer_qcm").Visible);
                AddQuestion(w, "FRANCAIS", "Question 9", "Paris");
                Assert.Contains("Vous avez atteint le nombre d'enregistrements gratuits", w.Dialogs.All);
                Assert.Contains("La version gratuite n'est plus valable", w.Dialogs.All);
                Assert.Equal("finie", Demo());
                Assert.False(w.Get<SplitContainer>("splitContainer_qcm").Visible);

                w.Dialogs.Seen.Clear();
                PBCARDForm again = null;
                Ui.Run(() => { again = new PBCARDForm(); again.Show(); });
                w.Pump();
                Assert.Contains("Veuillez télécharger la version payante", w.Dialogs.All);
                Ui.Run(() =>
                {
                    var split = (SplitContainer)typeof(PBCARDForm).GetField("splitContainer_qcm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(again);
                    Assert.False(split.Visible);
                    again.Close();
                });
            }
        }

        [Fact]
        public void TakingAQuizScoresTheAnswersAndKeepsTheHistory()
        {
            using (var w = new Window())
            {
                Page(w, 5);
                AddQuestion(w, "FRANCAIS", "Capitale ?", "Paris");
                AddQuestion(w, "FRANCAIS", "Ville du sud ?", "Nice");
                w.Click("buttonHome");
                w.Click("bouton_francais");
                w.Dialogs.Answers.Enqueue(f =>
                {
                    foreach (Control c in f.Controls) if (c is TextBox) { c.Text = "Paul"; break; }
                    Dialogs.ClickIn(f, "VALIDEZ");
                });
                w.Click("bouton_commencer_qcm");
                Assert.Equal("Paul", w.Text("prenom_candidat"));
                Assert.Contains("Paul", File.ReadAllText(w.Path2("archive/prenom_des_candidats.txt")));
                w.Click("bouton_question_suivante");
                Assert.Equal("Capitale ?", w.Text("question_commencer_qcm"));
                Assert.True(w.Get<GroupBox>("contient_bouton_radio").Visible);
                Assert.Equal("Paris", w.Text("Reponse_QCM_A_commencer_qcm"));
                Ui.Run(() => w.Get<RadioButton>("bouton_radio_A").Checked = true);
                w.Click("bouton_valider_choix_qcm");
                Assert.Equal("\r\n\r\n   JUSTE", w.Text("reponse_vrai_ou_faux_commencer_qcm"));
                w.Click("bouton_question_suivante");
                Assert.Equal("Ville du sud ?", w.Text("question_commencer_qcm"));
                Ui.Run(() => w.Get<RadioButton>("bouton_radio_B").Checked = true);
                w.Click("bouton_valider_choix_qcm");
                Assert.Equal("\r\n\r\n   FAUX", w.Text("reponse_vrai_ou_faux_commencer_qcm"));
                Assert.Equal("1 réponse(s) juste(s) sur 2 Question(s)", w.Text("score_commencer_qcm"));
                w.Click("bouton_question_precedente");
                Assert.Equal("Capitale ?", w.Text("question_commencer_qcm"));
                string history = File.ReadAllText(w.Path2("Base_de_donnee/Paul.txt"));
                Assert.Contains("QUESTION : 1 <--------> VRAI", history);
                Assert.Contains("QUESTION : 2 <--------> FAUX", history);

                w.Click("buttonHome");
                Assert.Contains("SCORE : 1 réponse(s) juste(s) sur 2 Question(s)", File.ReadAllText(w.Path2("Base_de_donnee/Paul.txt")));
                w.Dialogs.Seen.Clear();
                w.Click("recherche_historique");
                Assert.Contains("CHOISISSEZ UN FICHIER A VISUALISER", w.Dialogs.All);
                Assert.True(w.Get<ComboBox>("voir_historique").Items.Contains("Paul"));
                w.Choose("voir_historique", "Paul");
                w.Click("recherche_historique");
                Assert.Equal(w.Path2("Base_de_donnee/Paul.txt") + "\n", w.Opened(1));

                // A name already there, then cleared without a choice: the form comes back for one.
                w.Click("bouton_francais");
                w.Dialogs.Seen.Clear();
                w.Dialogs.Answers.Enqueue(f => { foreach (Control c in f.Controls) if (c is TextBox) c.Text = "Paul"; Dialogs.ClickIn(f, "VALIDEZ"); f.Tag = null; });
                w.Dialogs.Answers.Enqueue(f => f.DialogResult = DialogResult.OK);
                w.Dialogs.Answers.Enqueue(f => { foreach (Control c in f.Controls) if (c is TextBox) c.Text = ""; Dialogs.ClickIn(f, "VALIDEZ"); f.Tag = null; });
                w.Dialogs.Answers.Enqueue(f => { foreach (Control c in f.Controls) if (c is ComboBox) ((ComboBox)c).SelectedItem = "Paul"; Dialogs.ClickIn(f, "VALIDEZ"); });
                w.Click("bouton_commencer_qcm");
                Assert.Contains("LE PRENOM << Paul >> EXITSE DEJA", w.Dialogs.All);
                Assert.Equal(4, w.Dialogs.Seen.Count);
                Assert.Equal("Paul", w.Text("prenom_candidat"));
            }
        }

        [Fact]
        public void DeletingQuestionsIsRefusedByTheDemo()
        {
            using (var w = new Window())
            {
                Page(w, 5);
                w.Click("bouton_math");
                w.Click("supprimer_tous_Qcm");
                Assert.True(w.Get<ComboBox>("select_matiere_supprimer").Visible);
                w.Choose("select_matiere_supprimer", "MATHS");
                w.Click("bouton_supprimer_qcm");
                Assert.Equal(2, w.Dialogs.Seen.FindAll(s => s == "LA VERSION DEMO NE PERMET PAS DE SUPPRIMER LES QUESTIONS!!!").Count);
            }
        }

        [Fact]
        public void AboutShowsTheProductDialog()
        {
            using (var w = new Window())
            {
                w.Click("info_produit");
                w.Click("aboutTorteRixToolStripMenuItem");
                Assert.Equal(2, w.Dialogs.Seen.FindAll(s => s.Contains("Ce logiciel est la propriété du développeur")).Count);
            }
        }

        static void SaveProduct(Window w, string name, string price)
        {
            w.Type("Nom_box", name);
            w.Type("PreNom_box", price);
            w.Click("Ajout_Resident");
        }

        [Fact]
        public void ProductsAreSavedListedSearchedAndDeleted()
        {
            using (var w = new Window())
            {
                w.Click("buttonHome");
                SaveProduct(w, "Riz", "500");
                Assert.Contains("SUCCESS!! INSCRIPTION REUSSIE", w.Dialogs.All);
                Assert.True(w.Get<DataGrid>("dataGrid_base").Visible);
                SaveProduct(w, "Mil", "300");
                Assert.Contains("SUCCES!! PRODUIT ENREGISTRE...", w.Dialogs.All);
                Assert.Equal(2, GridRows(w));

                w.Choose("Choix_recherche", "PRODUIT");
                w.Type("Recherche_box", "Riz");
                w.Click("Recherche_resident");
                Assert.Equal(1, GridRows(w));

                w.Type("Nom_box", "Riz");
                w.Click("Mod_Resident");
                Assert.Contains("SUPPRESSION EFFECTUEE !!!", w.Dialogs.All);
                w.Call("Visualisation_liste");
                Assert.Equal(1, GridRows(w));
            }
        }

        [Fact]
        public void APriceIsANumberTypedTheFrenchWayOrTheSaveIsRefused()
        {
            using (var w = new Window())
            {
                SaveProduct(w, "", "");
                Assert.Contains("VEUILLEZ RENSEIGNER LE NOM !!!", w.Dialogs.All);
                SaveProduct(w, "Riz", "abc");
                Assert.Contains("Data type mismatch in criteria expression.", w.Dialogs.All);
                Assert.Equal(0, GridRows(w));
                SaveProduct(w, "Sucre", "1250,5");
                object price = null;
                Ui.Run(() =>
                {
                    var grid = w.Get<DataGrid>("dataGrid_base");
                    price = ((DataSet)grid.DataSource).Tables[grid.DataMember].Rows[0]["PRIX_UNITAIRE"];
                });
                Assert.Equal(1250.5, price);
            }
        }

        [Fact]
        public void SearchesOnColumnsTheTableLacksAnswerWithTheirMessages()
        {
            using (var w = new Window())
            {
                SaveProduct(w, "Riz", "500");
                w.Choose("Choix_recherche", "PRODUIT");
                w.Type("Recherche_box", "");
                w.Click("Recherche_resident");
                Assert.Contains("ENTRER UN PRODUIT !!!", w.Dialogs.All);
                w.Choose("Choix_recherche", "CODE BARRE");
                w.Type("Recherche_box", "123");
                w.Click("Recherche_resident");
                Assert.Contains("no such column: CODE_BARRE", w.Dialogs.All);
                w.Choose("Choix_recherche", "TOUS LES PRODUITS");
                Assert.False(w.Get<TextBox>("Recherche_box").Enabled);

                w.Type("telephone_box_mod", "0700000000");
                w.Click("Rech_Mod_Resident");
                Assert.Contains("CE NUMERO DE TELEPHONE N'EXISTE PAS DANS NOTRE REPERTOIRE !!!", w.Dialogs.All);
                w.Dialogs.Answers.Enqueue(f => f.DialogResult = DialogResult.Yes);
                w.Click("Suppression_button");
                Assert.Contains("no such column: TELEPHONE", w.Dialogs.All);
                w.Type("telephone_box_SMS", "0700000000");
                w.Dialogs.Seen.Clear();
                w.Click("Rech_ENOI_SMS");
                Assert.Equal("CE NUMERO DE TELEPHONE N'EXISTE PAS DANS NOTRE REPERTOIRE !!!", w.Dialogs.All);
            }
        }

        [Fact]
        public void MailIsSentToTheSmtpServerOfTheSettings()
        {
            using (var w = new Window())
            {
                Page(w, 3);
                SaveProduct(w, "Riz", "500");
                w.Click("Rech_ENOI_MAIL");
                Assert.Contains("MAIL INTROUVABLE...", w.Dialogs.All);
                Assert.True(w.Get<TextBox>("Message_contenu_mail").Visible);
                w.Type("Expediteur_mail", "boutique@exemple.example");
                w.Type("Destinataire_mail", "client@exemple.example");
                w.Type("Message_contenu_mail", "Arrivage de riz");
                w.Click("Envoi_mail");
                Assert.Contains("IMPOSSIBLE D'ENVOYER LE MAIL", w.Dialogs.All);

                var server = new Smtp(25870);
                w.Click("Envoi_mail");
                Assert.True(server.Wait());
                Assert.Contains("MESSAGE ENVOYE....", w.Dialogs.All);
                Assert.Contains("Subject: BONJOUR", server.Message);
                Assert.Contains("Arrivage de riz", server.Message);
                Assert.False(w.Get<TextBox>("Message_contenu_mail").Visible);

                // A table that holds addresses: they all go to the recipients, less the sender's.
                using (var db = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + w.Path2("Base_de_donnee/Mybase.mdb")))
                {
                    db.Open();
                    var cmd = db.CreateCommand();
                    cmd.CommandText = "ALTER TABLE JALMERA7 ADD COLUMN MAIL VARCHAR(100); UPDATE JALMERA7 SET MAIL = 'client@exemple.example';"
                        + " INSERT INTO JALMERA7 VALUES (1, 'Mil', 300, 'boutique@exemple.example')";
                    cmd.ExecuteNonQuery();
                }
                w.Type("Destinataire_mail", "");
                w.Type("telephone_box_MAIL", "boutique@exemple.example");
                w.Click("Rech_ENOI_MAIL");
                Assert.Equal("client@exemple.example ", w.Text("Destinataire_mail"));
            }
        }

        [Fact]
        public void EntryHelpersComputeTheTotalAndPickDates()
        {
            using (var w = new Window())
            {
                w.Type("Profession_box", "3");
                w.Type("PreNom_box", "500");
                w.Click("Mail_box");
                Assert.Equal("1500", w.Text("Mail_box"));
                w.Dialogs.Answers.Enqueue(f => { ((DateTimePicker)f.Controls[0]).Value = new System.DateTime(2026, 3, 5); f.Close(); });
                w.Click("Emplacement_parking_box");
                Assert.StartsWith("05/03/2026", w.Text("Emplacement_parking_box"));
                w.Click("Date_sortie_box");
                Assert.Equal(2, w.Dialogs.Seen.Count);
            }
        }
    }
}
