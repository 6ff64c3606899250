using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TorteRix.Tests
{
    /// <summary>The EMV card read step by step, the PIN, TVR and the GENERATE AC simulation.</summary>
    public class EmvTests
    {
        /// <summary>Connects, resets the read, then clicks the next-step box until the card asks for its PIN.</summary>
        static void ReadUntilPin(Window w)
        {
            w.Click("buttonConnect");
            w.Click("button1");
            for (int i = 0; i < 40 && !w.Text("ValueAsciitextBox").Contains("ENTER PIN"); i++)
                w.Click("buttonStepByStep");
        }

        /// <summary>Reads the card, types the amount and the right PIN, and goes on to the GENERATE AC page.</summary>
        static void ReadToGenerateAc(Window w)
        {
            ReadUntilPin(w);
            w.Keys("9232");
            w.Keys("15000");
            w.Click("buttonStepByStep");
        }

        [Fact]
        public void ReadsTheCardWithPseStepByStep()
        {
            using (var w = new Window())
            {
                ReadUntilPin(w);
                string tree = w.Tree();
                Assert.Contains("  ATR < < COLD RESET > > : 3B6700000073C840130090", tree);
                Assert.Contains("      Historical bytes present: 0073C840130090 (7 bytes)", tree);
                Assert.Contains("\n  PSE\n", tree);
                Assert.Contains("        88 - Short File Identifier (SFI): \"0B\" Length = 1", tree);
                Assert.Contains("          4F - Application Identifier (AID): \"A0000000031010\" Length = 7", tree);
                Assert.Contains("\n  A0000000031010\n", tree);
                Assert.Contains("      Application Interchange Profile:  5C00 (2 bytes) \n        SDA supported", tree);
                Assert.Contains("    Elementary File - 02\n      record: 1\n", tree);
                Assert.Contains("          5F24 - Application Expiration Date: \"271231\" Length = 3", tree);
                Assert.Contains("          89 - Authorisation Code: \"413142324333\" Length = 6", tree);
                Assert.Equal(1, w.Get<TabControl>("tabControlApdu").SelectedIndex);
                Assert.Equal("0801010010010200", w.Text("AFL_Description"));
                Assert.Equal(System.Drawing.Color.Yellow, w.Get<TextBox>("AIP_Description2").BackColor);
                Assert.Equal(System.Drawing.Color.Yellow, w.Get<TextBox>("AUC_Description8").BackColor);
                Assert.NotEqual(System.Drawing.Color.Yellow, w.Get<TextBox>("AUC_Description9").BackColor);
                Assert.Matches("Valid for domestic services\n *Valid for international services\n *Valid at ATMs\n *Valid at terminals other than ATMs\n *Domestic cashback NOT allowed\n *International cashback NOT allowed\n", tree);
                Assert.Equal("Valid at terminals other than ATMs", w.Text("AUC_Description8"));
                Assert.Equal("SDA supported", w.Text("AIP_Description2"));
                Assert.True(w.Get<CheckBox>("IacDefault1").Checked);
                Assert.False(w.Get<CheckBox>("IacDefault5").Checked);
                Assert.True(w.Get<CheckBox>("IacDenial12").Checked);
                Assert.True(w.Get<CheckBox>("IacOnline28").Checked);
                Assert.Equal("000001: Plaintext PIN Verification   '03': If terminal supports", w.Text("CVM_Description1"));
                Assert.Equal("011110: Signature   '03': If terminal supports", w.Text("CVM_Description2"));
                Assert.Equal("00000000", w.Text("X_Montant"));

                TreeNode pan = null;
                Ui.Run(() => pan = w.Get<TreeView>("TreeView1").Nodes[0].Nodes[2].Nodes[2].Nodes[0].Nodes[0].Nodes[0]);
                Ui.Run(() => w.Get<TreeView>("TreeView1").SelectedNode = pan);
                Assert.Equal(" 8", w.Text("LentextBox"));
            }
        }

        [Fact]
        public void ReadsTheInterfaceBytesThatTheFormatByteAnnounces()
        {
            using (var w = new Window())
            {
                string card = w.Path2("cards/card_pse.txt");
                File.WriteAllText(card, File.ReadAllText(card).Replace("ATR 3B6700000073C840130090", "ATR 3B85001122334455"));
                Ui.Run(() => w.Get<CheckBox>("WarmReset").Checked = true);
                w.Click("buttonConnect");
                w.Click("button1");
                w.Click("buttonStepByStep");
                string tree = w.Tree();
                Assert.Equal(2, tree.Split(new[] { "TA1 NOT present\n" }, StringSplitOptions.None).Length - 1);
                Assert.Equal(2, tree.Split(new[] { "TD1:00\n" }, StringSplitOptions.None).Length - 1);
                Assert.Equal(2, tree.Split(new[] { "Historical bytes present: 1122334455 (5 bytes)" }, StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void ReadsACardWithoutPseThroughTheAidList()
        {
            using (var w = new Window())
            {
                File.Copy(w.Path2("cards/card_no_pse.txt"), w.Path2("cards/card_pse.txt"), true);
                ReadUntilPin(w);
                string tree = w.Tree();
                Assert.DoesNotContain("PSE", tree);
                Assert.Contains("\n  A0000000041010\n    6F - ", tree);
                Assert.Contains("RETURN CODE : 6A82", w.Log());
                Assert.Contains("5A - Application Primary Account Number (PAN): \"5413330000000019\"", tree);
            }
        }

        [Fact]
        public void XmlTestParsesItsRecordWithALongLength()
        {
            using (var w = new Window())
            {
                w.Click("buttonXMLtest");
                string tree = w.Tree();
                Assert.StartsWith("PSE\n  70 - READ RECORD Response Message Template: \"908190168D", tree);
                Assert.Contains("Length = 147\n", tree);
                Assert.Contains("    90 - Issuer Public Key Certificate: \"", tree);
            }
        }

        [Fact]
        public void PinOnTheKeypadIsVerifiedByTheCard()
        {
            using (var w = new Window())
            {
                ReadUntilPin(w);
                w.Keys("1234");
                Assert.Contains("INCORRECT PIN", w.Text("ValueAsciitextBox"));
                Assert.Contains("Sending : 00 20 00 80 08 24 12 34 FF FF FF FF FF", w.Log());
                Assert.Contains("RETURN CODE : 63C2", w.Log());
                Assert.Contains("Received : 9F 17 01 02 90 00", w.Log());
                Assert.Equal("", w.Text("LentextBox"));
                w.Keys("9232");
                Assert.Contains("PIN OK", w.Text("ValueAsciitextBox"));
                Assert.Contains("Sending : 00 20 00 80 08 24 92 32 FF FF FF FF FF\nReceived : 90 00", w.Log());
            }
        }

        [Fact]
        public void TcOnTheFirstGenerateAcGivesTheApprovedTicket()
        {
            using (var w = new Window())
            {
                ReadToGenerateAc(w);
                Assert.Equal(4, w.Get<TabControl>("tabControlApdu").SelectedIndex);
                Assert.Equal(System.Drawing.Color.Red, w.Get<ComboBox>("comboBox_firstGenerate").BackColor);
                Assert.Equal(1, w.Get<CheckBox>("TVRterminal17").TabIndex);
                Assert.Equal(System.Drawing.Color.Yellow, w.Get<TextBox>("Description17").BackColor);
                w.Choose("comboBox_firstGenerate", "TC");
                string first = w.Text("ValueFirst_Generate");
                string date = ((DateTime)w.Field("date1")).ToString("yy MM dd");
                Assert.Equal("1st GENERATE AC\r\n\r\nTC\r\n80 2100 00 00 01 50 00 00 00 00 01 50 00  02 50 00 00 80 00 00  09 78 " + date + "  00 00 00 00 00 ", first);
                string ticket = w.Text("TicketTextBox");
                Assert.Contains("TRANSACTION ACCEPTEE", ticket);
                Assert.Contains("CARTE : xxxxx000000xxxxx", ticket);
                Assert.Contains("MONTANT : 15000 FCFA", ticket);
                Assert.Contains("APPLI : A0000000031010", ticket);
                Assert.Contains("VISA CREDIT", ticket);
                Assert.Contains("AUTORISATION : A1B2C3", ticket);
            }
        }

        [Fact]
        public void ANewReadAsksForThePinAgainAndTakesANewAmount()
        {
            using (var w = new Window())
            {
                ReadToGenerateAc(w);
                w.Choose("comboBox_firstGenerate", "TC");
                ReadUntilPin(w);
                Assert.Equal("", w.Text("LentextBox"));
                w.Keys("1111");
                Assert.Contains("Sending : 00 20 00 80 08 24 11 11 FF FF FF FF FF", w.Log());
                Assert.Contains("INCORRECT PIN", w.Text("ValueAsciitextBox"));
                w.Keys("9232");
                w.Keys("500");
                w.Click("buttonStepByStep");
                w.Choose("comboBox_firstGenerate", "AAC");
                Assert.Contains("MONTANT : 500 FCFA", w.Text("TicketTextBox"));
            }
        }

        [Fact]
        public void AacOnTheFirstGenerateAcGivesTheDeclinedTicket()
        {
            using (var w = new Window())
            {
                ReadToGenerateAc(w);
                w.Choose("comboBox_firstGenerate", "AAC");
                Assert.Contains("\r\n\r\nAAC\r\n80 21", w.Text("ValueFirst_Generate"));
                Assert.Contains("TRANSACTION ABANDONNEE", w.Text("TicketTextBox"));
                Assert.Contains("DECLINED", w.Text("ValueAsciitextBox"));
            }
        }

        [Fact]
        public void ArqcGoesToTheServerThenTheSecondGenerateAc()
        {
            using (var w = new Window())
            {
                ReadToGenerateAc(w);
                w.Choose("comboBox_firstGenerate", "ARQC");
                Assert.Equal(System.Drawing.Color.Red, w.Get<ComboBox>("comboBox_Serveur").BackColor);
                Assert.Equal("", w.Text("TicketTextBox"));
                w.Choose("comboBox_Serveur", "ACCEPTED");
                string date = ((DateTime)w.Field("date1")).ToString("yy MM dd");
                Assert.Equal("2e GENERATE AC\r\n80 23 00 00 00 00 01 50 00 00 00 00 01 50 00  02 50 00 00 80 00 00  09 78 " + date + "  00 00 00 00 00", w.Text("Value2_Generate"));
                w.Choose("comboBox_SecondGenerate", "TC");
                Assert.Contains("TRANSACTION ACCEPTEE", w.Text("TicketTextBox"));
            }
        }

        [Fact]
        public void ServerDeniedAndSecondAacGiveTheDeclinedTicket()
        {
            using (var w = new Window())
            {
                ReadToGenerateAc(w);
                w.Choose("comboBox_firstGenerate", "ARQC");
                w.Choose("comboBox_Serveur", "DENIED");
                Assert.Contains("TRANSACTION ABANDONNEE", w.Text("TicketTextBox"));
                w.Choose("comboBox_SecondGenerate", "AAC");
                Assert.Contains("TRANSACTION ABANDONNEE", w.Text("TicketTextBox"));
            }
        }

        [Fact]
        public void TickingATacBoxSetsItsBit()
        {
            using (var w = new Window())
            {
                Ui.Run(() => w.Get<CheckBox>("TacDenial5").Checked = true);
                Assert.Equal(1, w.Get<CheckBox>("TacDenial5").TabIndex);
                Assert.Equal(0, w.Get<CheckBox>("TacOnline5").TabIndex);
                Ui.Run(() => w.Get<CheckBox>("TacDenial5").Checked = false);
                Assert.False(w.Get<CheckBox>("TacDenial5").Checked);
                Assert.Equal(0, w.Get<CheckBox>("TacDenial5").TabIndex);
            }
        }
    }
}
