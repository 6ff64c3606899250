using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TorteRix.Tests
{
    /// <summary>The keypad terminal: operations, tickets, STOP, takings.</summary>
    public class KeypadTests
    {
        static void Account(Window w)
        {
            w.Keys("12345");
            w.Click("ToucheValid");
        }

        [Fact]
        public void AccountNumberThenOkShowsTheOperations()
        {
            using (var w = new Window())
            {
                w.Keys("1234");
                w.Click("ToucheCorrige");
                Assert.Equal("123", w.Text("LentextBox"));
                w.Click("ToucheValid");
                Assert.Equal("", w.Text("LentextBox"));
                Assert.Contains("VEUILLEZ ENTRER VOTRE NUMERO DE COMPTE", w.Text("ValueAsciitextBox"));
                Account(w);
                Assert.Contains("CHOISISSEZ UNE OPERATION", w.Text("ValueAsciitextBox"));
                Ui.Run(() => w.Get<TabControl>("tabControlApdu").SelectedIndex = 1);
                Assert.True(w.Get<Button>("buttonVirement").Visible);
                Assert.False(w.Get<Button>("Touche1").Enabled);
            }
        }

        [Fact]
        public void TransferTicketCarriesTheAccountToCreditAndATicketNumber()
        {
            using (var w = new Window())
            {
                Account(w);
                w.Click("buttonVirement");
                w.Keys("9876");
                w.Click("ToucheCorrige");
                Assert.Equal("987", w.Text("COmpte_Crediter_label"));
                w.Click("ToucheValid");
                string ticket = w.Text("TicketTextBox");
                Assert.Contains("BOUTIQUE EXEMPLE", ticket);
                Assert.Matches("NUMERO DE TICKET : [0-9]{10}\r\n", ticket);
                Assert.Contains("OPERATION DE VIREMENT", ticket);
                Assert.Contains("N° COMPTE : 12345", ticket);
                Assert.Contains("COMPTE A CREDITER : 987", ticket);

                w.Click("ToucheStop");
                Account(w);
                w.Click("buttonVirement");
                w.Keys("44");
                w.Click("ToucheValid");
                Assert.Contains("COMPTE A CREDITER : 44\r\n", w.Text("TicketTextBox"));
            }
        }

        [Fact]
        public void DepositCountsTheBanknotesAndNeverBelowZero()
        {
            using (var w = new Window())
            {
                Account(w);
                w.Click("buttonDepot");
                Assert.Contains("SELECTIONNEZ AU MOINS UN PRODUIT !!!", w.Dialogs.All);
                w.Click("Add_10000"); w.Click("Add_10000"); w.Click("Add_500");
                w.Click("Del_2000");
                Assert.Equal("0", w.Text("LN2000_FCFA"));
                Assert.Equal("20500", w.Text("Total_billet"));
                w.Click("Del_10000");
                Assert.Equal("10500", w.Text("Total_billet"));
                w.Click("ToucheValid");
                string ticket = w.Text("TicketTextBox");
                Assert.Contains("OPERATION DE DEPOT", ticket);
                Assert.Contains("1    Billets de ====> 10000 FCFA", ticket);
                Assert.Contains("1    Billets de ====> 500 FCFA", ticket);
                Assert.Contains("TOTAL DEPOT =  10500  FCFA", ticket);
            }
        }

        [Fact]
        public void WithdrawalTakesTheAmountFromTheKeypad()
        {
            using (var w = new Window())
            {
                Account(w);
                w.Click("buttonRetrait");
                Assert.Contains("A venir", w.Dialogs.All);
                w.Keys("5");
                w.Click("DoubleZero");
                w.Click("Touche0");
                Assert.Equal("50000", w.Text("ValueAsciitextBox"));
                w.Click("ToucheCorrige");
                w.Click("ToucheValid");
                Assert.Contains("MONTANT : 5000 FCFA", w.Text("TicketTextBox"));
                Assert.Contains("OPERATION DE RETRAIT", w.Text("TicketTextBox"));
            }
        }

        [Fact]
        public void StopArchivesTheTicketPrintsItAndResets()
        {
            using (var w = new Window())
            {
                w.Click("ToucheStop");
                w.Click("Add_10000");
                Assert.False(File.Exists(w.Path2("Fichier_Transactions.txt")));
                Assert.Equal("0", w.Text("LN10000_FCFA"));
                Account(w);
                w.Click("buttonVirement");
                w.Keys("987");
                w.Click("ToucheValid");
                int pages = -1;
                w.Dialogs.Answers.Enqueue(f => Dialogs.ClickIn(f, "OK"));
                w.Dialogs.Answers.Enqueue(f =>
                {
                    f.Refresh();
                    Application.DoEvents();
                    var control = ((PrintPreviewDialog)f).PrintPreviewControl;
                    var infos = (Array)control.GetType().GetField("page_infos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                    pages = infos == null ? 0 : infos.Length;
                    f.DialogResult = DialogResult.Cancel;
                });
                string ticket = w.Text("TicketTextBox");
                DateTime yesterday = DateTime.Now.AddDays(-1);
                File.WriteAllText(w.Path2("Fichier_Transactions.txt"), "ANCIEN TICKET");
                File.SetLastWriteTime(w.Path2("Fichier_Transactions.txt"), yesterday);
                w.Click("ToucheStop");
                w.Pump(1000);
                Assert.Contains(ticket, File.ReadAllText(w.Path2("Fichier_Transactions.txt")));
                Assert.DoesNotContain("ANCIEN TICKET", File.ReadAllText(w.Path2("Fichier_Transactions.txt")));
                Assert.Equal("ANCIEN TICKET", File.ReadAllText(w.Path2(yesterday.ToString("'archive/FICHIER-DU-'dd-MM-yyyy'.txt'"))));
                Assert.True(File.Exists(w.Path2("icons/logo.ico")));
                Assert.Equal(1, pages);
                Assert.Equal("NEUTRE", w.Field("Choix_transaction"));
                Assert.Contains("VOTRE TICKET APPARAITRA ICI", w.Text("TicketTextBox"));
                Assert.Contains("VEUILLEZ ENTRER VOTRE NUMERO DE COMPTE", w.Text("ValueAsciitextBox"));

                // A machine whose dates read month first: a second STOP the same day keeps the archive.
                Account(w);
                w.Click("buttonVirement");
                w.Keys("987");
                w.Click("ToucheValid");
                w.Dialogs.Answers.Enqueue(f => Dialogs.ClickIn(f, "OK"));
                w.Dialogs.Answers.Enqueue(f => f.DialogResult = DialogResult.Cancel);
                Ui.Run(() =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    try { w.Click("ToucheStop"); }
                    finally { System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR"); }
                });
                w.Pump(1000);
                Assert.True(File.Exists(w.Path2(yesterday.ToString("'archive/FICHIER-DU-'dd-MM-yyyy'.txt'"))));
            }
        }

        [Fact]
        public void TakingsOfTheDayAndTheMonthAddUpTheirFiles()
        {
            using (var w = new Window())
            {
                w.Click("buton_recette");
                Assert.Contains("SOMME TOTALE  =     0 FCFA", w.Text("ResultTextBox"));
                File.WriteAllText(w.Path2("archive/jour.txt"), "1500\r\n2500\r\n");
                w.Call("EncryptFile", "archive/jour.txt", "archive/win32_config.txt", "Password");
                w.Call("EncryptFile", "archive/jour.txt", "archive/win32_config_30.txt", "Password");
                w.Click("buton_recette");
                Assert.Contains("SUIVI DES VENTES DE LA JOURNEE", w.Text("ResultTextBox"));
                Assert.Contains("SOMME TOTALE  =     4000 FCFA", w.Text("ResultTextBox"));
                w.Click("buton_recette_mensuelle");
                Assert.Contains("SUIVI DES VENTES DU MOIS", w.Text("ResultTextBox"));
                Assert.Contains("SOMME TOTALE  =     4000 FCFA", w.Text("ResultTextBox"));
            }
        }

        [Fact]
        public void PastDayTakingsAndTheOrderHistoryOpenTheirFiles()
        {
            using (var w = new Window())
            {
                File.WriteAllText(w.Path2("archive/17-12-2026.txt"), "COMMANDE 7\r\n");
                File.WriteAllText(w.Path2("archive/jour.txt"), "1500\r\n2500\r\n");
                w.Call("EncryptFile", "archive/jour.txt", "archive/win32_config17-12-2026.txt", "Password");
                foreach (string day in new[] { "16-12-2026", "17-12-2026" })
                {
                    w.Dialogs.Answers.Enqueue(f =>
                    {
                        foreach (Control c in f.Controls) if (c is TextBox) c.Text = day;
                        Dialogs.ClickIn(f, "RECHERCHER");
                    });
                    w.Click("buton_recette_mensuelle_totale");
                }
                Assert.Contains("Ce fichier n'existe pas !!!", w.Dialogs.All);
                Assert.Contains("RECETTE DU 17-12-2026", w.Text("ResultTextBox"));
                Assert.Contains("SOMME TOTALE  =     4000 FCFA", w.Text("ResultTextBox"));
                Assert.Equal(w.Path2("archive/17-12-2026.txt") + "\n", w.Opened(1));
                w.Click("Actualisation");
                Assert.EndsWith(w.Path2("archive/historique_commande.txt") + "\n", w.Opened(2));
            }
        }

        [Fact]
        public void PlaceholdersOpenAndTheClockRuns()
        {
            using (var w = new Window())
            {
                w.Click("recharge");
                w.Click("creation_carte");
                Assert.Equal(2, w.Dialogs.Seen.FindAll(s => s == "A venir").Count);
                w.Pump(500);
                Assert.Contains(DateTime.Now.ToString("HH:mm"), w.Text("Heure_reel"));
            }
        }
    }
}
