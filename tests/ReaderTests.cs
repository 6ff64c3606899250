using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TorteRix.Tests
{
    /// <summary>The stand-in reader and card, and the APDU console jobs.</summary>
    public class ReaderTests
    {
        static void Raise(object target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(target, new object[] { e });
        }

        [Fact]
        public void ConnectShowsReaderAndAtrThenDiscoFormDisconnects()
        {
            using (var w = new Window())
            {
                w.Pump(600);
                w.Click("buttonStepByStep");
                Assert.EndsWith(" : pas de carte", w.Text("StatusText"));
                w.Click("buttonConnect");
                Assert.Contains("stand-in reader", w.Text("StatusText"));
                Assert.Equal("ATR : 3B 67 00 00 00 73 C8 40 13 00 90", w.Text("CardStatusLabel"));
                Ui.Run(() => w.Get<CheckBox>("WarmReset").Checked = true);
                w.Click("buttonConnect");
                w.Click("button1");
                w.Click("buttonStepByStep");
                Assert.Contains("ATR < < WARM RESET > > : 3B6700000073C840130090", w.Tree());
                Ui.Run(() => w.Get<CheckBox>("WarmReset").Checked = false);
                w.Click("button1");
                w.Click("buttonStepByStep");
                Assert.DoesNotContain("WARM RESET", w.Tree());
                w.Dialogs.Answers.Enqueue(f => Dialogs.ClickIn(f, "buttonOK"));
                w.Click("buttonDisco");
                Assert.Null(w.Field("scard"));
                w.Type("RawApduTextBox", "00C0000000");
                w.Click("buttonRun");
                Assert.Contains("no card connected", w.Log());
            }
        }

        [Fact]
        public void AutoConnectConnectsWhenACardComesIn()
        {
            using (var w = new Window())
            {
                string card = w.Path2("cards/card_pse.txt");
                File.Move(card, card + ".out");
                w.Pump(600);
                Assert.Equal("Pas de carte", w.Text("CardStatusLabel"));
                w.Type("checkBoxAutoC", "Connexion auto");
                Ui.Run(() => w.Get<CheckBox>("checkBoxAutoC").Checked = true);
                File.Move(card + ".out", card);
                w.Pump(600);
                Assert.NotNull(w.Field("scard"));
                Assert.StartsWith("ATR : 3B 67", w.Text("CardStatusLabel"));
            }
        }

        [Fact]
        public void RawConsoleBuildsSendsLogsAndClears()
        {
            using (var w = new Window())
            {
                w.Click("buttonConnect");
                w.Type("ClatextBox", "00"); w.Type("InstextBox", "A4"); w.Type("P1textBox", "04"); w.Type("P2textBox", "00");
                w.Type("LctextBox", "07"); w.Type("DataintextBox", "A0000000031010");
                Assert.Equal("00A4040007A0000000031010", w.Text("RawApduTextBox"));
                w.Click("buttonRun");
                Assert.Contains("Sending : 00 A4 04 00 07 A0 00 00 00 03 10 10", w.Log());
                Assert.Contains("Received : 61 22", w.Log());
                Assert.Contains("RETURN CODE : 6122", w.Log());
                Assert.Equal("61 22", w.Field("ResponseAPDU"));
                Assert.True((bool)w.Field("Tempo"));
                w.Click("butClear");
                Assert.Equal("", w.Text("RawApduTextBox"));
                Assert.Equal("", w.Text("DataintextBox"));
                w.Click("buttonClearHisto");
                Assert.Equal("", w.Log());
                w.Click("buttonRun");
                w.Type("RawApduTextBox", "XYZ");
                w.Click("buttonRun");
                Assert.Equal("\nAPDU non valide : \n\nAPDU non valide : XYZ\n", w.Log());
            }
        }

        [Fact]
        public void HexBoxesRefuseOtherCharactersAndTheCardItsUnknownCommands()
        {
            using (var w = new Window())
            {
                w.Type("DataintextBox", "A0");
                w.Type("DataintextBox", "A0G");
                Assert.Equal("A0", w.Text("DataintextBox"));
                w.Type("LetextBox", "123");
                Assert.Equal("12", w.Text("LetextBox"));
                w.Click("buttonConnect");
                w.Call("RunApdu", "00 A4 04 00 07 A0 00 00 00 09 99 99");
                Assert.Contains("RETURN CODE : 6A82", w.Log());
                w.Call("RunApdu", "00FE000000");
                Assert.Contains("RETURN CODE : 6D00", w.Log());
            }
        }

        [Fact]
        public void SaveWritesTheScriptAndTheTreeThenReplaySendsItAgain()
        {
            using (var w = new Window())
            {
                w.Click("buttonConnect");
                w.Click("button1");
                w.Click("buttonStepByStep");
                w.Click("saveToolStripMenuItem");
                var dialog = w.Get<SaveFileDialog>("saveFileDialog");
                Ui.Run(() => { dialog.FileName = w.Path2("session.txt"); Raise(dialog, "OnFileOk", new CancelEventArgs()); });
                string script = File.ReadAllText(w.Path2("session.txt"));
                Assert.Contains("#Sending : \r\n00 A4 04 00 0E 31 50", script);
                var tree = new System.Xml.XmlDocument();
                tree.Load(w.Path2("LogArborescence.xml"));
                Assert.Equal("CARD  > > > > > ATR ", System.Xml.XmlConvert.DecodeName(tree.DocumentElement.Name));

                w.Click("buttonClearHisto");
                w.Click("runALoggedSessionToolStripMenuItem");
                var open = w.Get<OpenFileDialog>("openLogFileDialog");
                Ui.Run(() => { open.FileName = w.Path2("session.txt"); Raise(open, "OnFileOk", new CancelEventArgs()); });
                Assert.Contains("Sending : 00 A4 04 00 0E 31 50", w.Log());
                Assert.Contains("Received : 61 1C", w.Log());
            }
        }

        [Fact]
        public void TestAllClaSendsEveryInstruction()
        {
            using (var w = new Window())
            {
                w.Click("buttonConnect");
                w.Click("testAllCLAToolStripMenuItem");
                string log = w.Log();
                Assert.Contains("Sending : 00 00 00 00 00", log);
                Assert.Contains("Sending : 00 FE 00 00 00", log);
                Assert.Contains("RETURN CODE : 6D00", log);
                Assert.Contains("Sending : 00 B2 00 00 00", log);
                Assert.Contains("RETURN CODE : 6A83", log);
            }
        }

        [Fact]
        public void DesfireKeyAuthenticatesWithTheCardsKeyOnly()
        {
            using (var w = new Window())
            {
                w.Click("buttonConnect");
                w.Dialogs.Answers.Enqueue(f => Dialogs.ClickIn(f, "Enregistrer et authentifier"));
                w.Click("enterANewDesfireKeyToolStripMenuItem");
                w.Pump();
                Assert.Contains("Desfire authenticate succeeded", w.Log());

                w.Dialogs.Answers.Enqueue(f =>
                {
                    foreach (Control c in f.Controls) if (c is TextBox) c.Text = "00112233445566778899AABBCCDDEEFF";
                    Dialogs.ClickIn(f, "Enregistrer et authentifier");
                });
                w.Click("enterANewDesfireKeyToolStripMenuItem");
                w.Pump();
                Assert.Contains("Desfire authenticate failed", w.Log());
            }
        }

        [Fact]
        public void CommandTreeOpensParametersAndFillsTheRawPanel()
        {
            using (var w = new Window())
            {
                w.Click("buttonConnect");
                var open = w.Get<OpenFileDialog>("openConfigDialog");
                Ui.Run(() => { open.FileName = w.Path2("commandes_apdu.txt"); Raise(open, "OnFileOk", new CancelEventArgs()); });
                var tree = w.Get<TreeView>("CmdtreeView");
                TreeNode select = null;
                Ui.Run(() => select = tree.Nodes[0].Nodes[0]);
                Assert.Equal("SELECT", select.Text);
                w.Dialogs.Answers.Enqueue(f => Dialogs.ClickIn(f, "buttonOK"));
                Ui.Run(() => Raise(tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(select, MouseButtons.Left, 2, 0, 0)));
                Assert.Equal("00A4040007A0000000031010", w.Text("RawApduTextBox"));
                w.Click("buttonRun");
                Assert.Contains("Received : 61 22", w.Log());

                // GET DATA's P1 list lacks the last APDU's P1 (04): its default stays, as on .NET.
                w.Dialogs.Answers.Enqueue(f => Dialogs.ClickIn(f, "buttonOK"));
                Ui.Run(() => Raise(tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(tree.Nodes[1].Nodes[1], MouseButtons.Left, 2, 0, 0)));
                Assert.Equal("80CA9F1700", w.Text("RawApduTextBox"));
            }
        }

        [Fact]
        public void ClosingTheWindowDisconnects()
        {
            var w = new Window();
            w.Click("buttonConnect");
            var channel = w.Field("scard");
            w.Dispose();
            Assert.Null(w.Field("scard"));
            Assert.Equal(IntPtr.Zero, channel.GetType().GetProperty("CardHandle").GetValue(channel));
        }
    }
}
