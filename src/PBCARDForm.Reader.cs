/*
 * The constructor, the shared fields and constants, the card connection and the raw APDU console
 * (RunApdu), the command tree, the step-by-step read, PIN entry on the keypad, the first GENERATE AC
 * choice and the keypad operations.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SpringCardPCSC;

namespace TorteRix
{
    /// <summary>One TLV data object of a card answer, and the hex string left after it.</summary>
    public struct TLV
    {
        public string sTAG;
        public string sTAGdescription;
        public int Longueur;
        public string sValue;
        public string sStringNonInterprete;
    }

    /// <summary>One READ RECORD to send, and the tree node (Pos1..Pos4) that receives its answer.</summary>
    public struct ReadRecordInst
    {
        public string Fichier;
        public string Record;
        public string APDU;
        public int Pos1, Pos2, Pos3, Pos4;
    }

    public partial class PBCARDForm
    {
        public const int TICKET_CHOICE_APPROUVED = 1;
        public const int TICKET_CHOICE_DENIED = 2;
        public const int AAC_Crypto = 0;
        public const int ARQC_Crypto = 1;
        public const int TC_Crypto = 2;
        public const int Server_ACCETED = 1;
        public const int Server_DENIED = 2;

        bool Tempo, warmOrNot, AutoConnect;
        int StateCARD, count, Step, PSE_Exist, CptNodeAID, Pin_Counter;
        int choix_matiere_qcm, select_matiere_qcm_combobox, increment, score_totale, score_juste, choix_de_recherche;
        int taille_culture, taille_Anglais, taille_francais, taille_geo, taille_histoire, taille_math, taille_physique, taille_sciences;
        string CVM_Descript, binaryIac_Default, binaryIac_Denial, binaryIac_Online, AUC_Bin, AIP_Bin, AFL_temp;
        string Cdol1_Temp, Cdol2_Temp, Choix_transaction, bonne_reponse_tempo, code, ScriptFileName, defaultCLA, Regname;
        DateTime date1;
        char[] delimiterline = { '\n' };
        string[] TableauAID = new string[20];
        ReadRecordInst[] ReadRecordInstDarray = new ReadRecordInst[50];
        SCardChannel scard;
        SCardReader reader;

        public PBCARDForm()
        {
            InitializeComponent();
            Choix_transaction = "NEUTRE";
            ScriptFileName = "";
            defaultCLA = "00";
            Regname = "Software\\TorteRix";
            affiche_Heure();
            reader = new SCardReader(SCardReader.Readers[0]);
            reader.StartMonitor(ReaderStatusChanged);
            lancer_crypto_et_demo();
        }

        /// <summary>The reader's monitor: shows whether a card is there, and connects when AutoConnect asks.</summary>
        void ReaderStatusChanged(uint readerState, CardBuffer cardAtr)
        {
            if (!IsHandleCreated) return;
            BeginInvoke((MethodInvoker)delegate
            {
                bool present = readerState == SCardReader.SCARD_STATE_PRESENT;
                CardStatusLabel.Text = present ? "Carte présente" : "Pas de carte";
                if (present && AutoConnect && scard == null) connect(this, EventArgs.Empty);
                if (!present) Disconnect();
            });
        }

        private void connect(object sender, EventArgs e)
        {
            SCardChannel channel = new SCardChannel(reader);
            if (!channel.Connect())
            {
                StatusText.Text = reader.ReaderName + " : pas de carte";
                return;
            }
            if (WarmReset.Checked) channel.Reconnect(SCardChannel.SCARD_RESET_CARD);
            scard = channel;
            StatusText.Text = reader.ReaderName;
            CardStatusLabel.Text = "ATR : " + scard.CardAtr.AsString(" ");
        }

        /// <summary>DiscoForm's OK: the card is no longer connected.</summary>
        public void Disconnect()
        {
            if (scard != null) scard.Disconnect();
            scard = null;
            StatusText.Text = "Déconnecté";
        }

        /// <summary>Sends one APDU (hex, spaces allowed) to the card and logs it in ResultTextBox.</summary>
        public void RunApdu(string apdu)
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(apdu.Replace(" ", ""), "^([0-9A-Fa-f]{2}){4,}$"))
            {
                ResultTextBox.AppendText("\nAPDU non valide : " + apdu + "\n");
                return;
            }
            lastApdu = new CAPDU(apdu);
            ResultTextBox.SelectionColor = Color.Black;
            ResultTextBox.AppendText("\nSending : ");
            ResultTextBox.SelectionColor = Color.Blue;
            ResultTextBox.AppendText(lastApdu.AsString(" "));
            RAPDU response = scard == null ? null : scard.Transmit(lastApdu);
            ResultTextBox.SelectionColor = Color.Black;
            ResultTextBox.AppendText("\nReceived : ");
            ResultTextBox.SelectionColor = Color.Red;
            if (response == null)
            {
                ResponseAPDU = null;
                ResultTextBox.AppendText("no card connected\n");
                return;
            }
            ResponseAPDU = response.AsString(" ");
            ResultTextBox.AppendText(ResponseAPDU);
            ResultTextBox.SelectionColor = Color.Black;
            ResultTextBox.AppendText("\nRETURN CODE : " + response.SW.ToString("X4") + "\n");
            Tempo = true;
        }

        /// <summary>Builds the raw APDU from the CLA, INS, P1, P2, Lc, Data and Le boxes.</summary>
        public void UpdateRawApduText()
        {
            RawApduTextBox.Text = ClatextBox.Text + InstextBox.Text + P1textBox.Text + P2textBox.Text
                + LctextBox.Text + DataintextBox.Text + LetextBox.Text;
        }

        private void ApduPart_TextChanged(object sender, EventArgs e)
        {
            UpdateRawApduText();
        }

        /// <summary>ApduParametersForm's OK: the APDU goes to the raw panel, ready for Run.</summary>
        public void SetApdu(string apdu)
        {
            RawApduTextBox.Text = apdu;
        }

        private void buttonRun_Click(object sender, EventArgs e)
        {
            RunApdu(RawApduTextBox.Text);
        }

        private void butClear_Click(object sender, EventArgs e)
        {
            ClatextBox.Clear(); InstextBox.Clear(); P1textBox.Clear(); P2textBox.Clear();
            LctextBox.Clear(); DataintextBox.Clear(); LetextBox.Clear(); RawApduTextBox.Clear();
        }

        private void buttonClearHisto_Click(object sender, EventArgs e)
        {
            ResultTextBox.Clear();
        }

        public byte[] createByteArrayFromStr(string hex)
        {
            return new CardBuffer(hex).Bytes;
        }

        /// <summary>Opens a command file (Title;CLA;INS;P1;P2;Lc;DataIn;Le lines, [group] lines) into CmdtreeView.</summary>
        private void openConfigDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CmdtreeView.Nodes.Clear();
            TreeNodeCollection group = CmdtreeView.Nodes;
            foreach (string line in File.ReadAllLines(openConfigDialog.FileName))
            {
                string l = line.Trim();
                if (l == "" || l.StartsWith("#")) continue;
                if (l.StartsWith("["))
                    group = CmdtreeView.Nodes.Add(l.Trim('[', ']')).Nodes;
                else
                    group.Add(new TreeNode(l.Split(';')[0]) { Tag = l });
            }
            CmdtreeView.ExpandAll();
        }

        private void CmdtreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag != null)
                new ApduParametersForm((string)e.Node.Tag, this, lastApdu).ShowDialog();
        }

        /// <summary>The next-step box: one state of the card dialogue per click.</summary>
        private void buttonStepByStep_Click(object sender, EventArgs e)
        {
            if (scard == null)
            {
                StatusText.Text = reader.ReaderName + " : pas de carte";
                return;
            }
            Tempo = true;
            TimerOntick(sender, e);
        }

        /// <summary>While the card asks for its PIN, a keypad digit is a PIN digit; the fourth runs Verify.</summary>
        private bool Saisie_PIN(char touche)
        {
            if (StateCARD != 12 || count != 1 || Step == 1) return false;
            Enregistrer_Code_PIN(touche);
            if (Pin_Counter == 4)
            {
                Pin_Counter = 0;
                Verify();
            }
            return true;
        }

        /// <summary>The first GENERATE AC choice also builds its CDOL1 data, with the amount typed on the keypad.</summary>
        private void comboBox_firstGenerate_Cdol1(object sender, EventArgs e)
        {
            tag_montant = LentextBox.Text;
            date1 = DateTime.Now;
            string choix = comboBox_firstGenerate.SelectedItem.ToString();
            Found_Cdol1(choix == "AAC" ? AAC_Crypto : choix == "TC" ? TC_Crypto : ARQC_Crypto);
        }

        /// <summary>Ticks the terminal's TVR bits (those the session set) and shows them on the TVR page.</summary>
        private void Remplissage_TVR()
        {
            CheckBox[] tvr = {
                TVRterminal1, TVRterminal2, TVRterminal3, TVRterminal4, TVRterminal5, TVRterminal6, TVRterminal7, TVRterminal8,
                TVRterminal9, TVRterminal10, TVRterminal11, TVRterminal12, TVRterminal13, TVRterminal14, TVRterminal15, TVRterminal16,
                TVRterminal17, TVRterminal18, TVRterminal19, TVRterminal20, TVRterminal21, TVRterminal22, TVRterminal23, TVRterminal24,
                TVRterminal25, TVRterminal26, TVRterminal27, TVRterminal28, TVRterminal29, TVRterminal30, TVRterminal31, TVRterminal32,
                TVRterminal33, TVRterminal34, TVRterminal35, TVRterminal36, TVRterminal37, TVRterminal38, TVRterminal39, TVRterminal40 };
            TextBox[] description = {
                Description1, Description2, Description3, Description4, Description5, Description6, Description7, Description8,
                Description9, Description10, Description11, Description12, Description13, Description14, Description15, Description16,
                Description17, Description18, Description19, Description20, Description21, Description22, Description23, Description24,
                Description25, Description26, Description27, Description28, Description29, Description30, Description31, Description32,
                Description33, Description34, Description35, Description36, Description37, Description38, Description39, Description40 };
            for (int i = 0; i < tvr.Length; i++)
            {
                if (tvr[i].Checked)
                {
                    tvr[i].CheckState = CheckState.Checked;
                    tvr[i].TabIndex = 1;
                    description[i].BackColor = Color.Yellow;
                }
            }
        }

        private void buttonVirement_Click(object sender, EventArgs e)
        {
            Choix_transaction = "Virement";
            code = RandomNumber(0, 9);
            COmpte_Crediter.Visible = true;
            COmpte_Crediter_label.Text = "";
            COmpte_Crediter_label.Visible = true;
            ValueAsciitextBox.Text = "\r\n\tENTREZ LE COMPTE A CREDITER ...";
            active_bouton();
        }

        private void buttonRetrait_Choix(object sender, EventArgs e)
        {
            Choix_transaction = "RETRAIT";
            code = RandomNumber(0, 9);
            ValueAsciitextBox.Clear();
            active_bouton();
        }

        private void buttonDepot_Choix(object sender, EventArgs e)
        {
            Choix_transaction = "DEPOT";
            code = RandomNumber(0, 9);
            Fonction_depot();
            Total_billet.Visible = true;
            labelTotal.Visible = true;
            ToucheValid.Enabled = true;
            Del_10000.Enabled = Del_5000.Enabled = Del_2500.Enabled = Del_2000.Enabled = Del_1000.Enabled = Del_500.Enabled = true;
            Add_10000.Enabled = Add_5000.Enabled = Add_2500.Enabled = Add_2000.Enabled = Add_1000.Enabled = Add_500.Enabled = true;
        }

        /// <summary>Writes the picture at png as a size x size icon (32-bit DIB) at ico.</summary>
        private void PictureToIcon(string png, string ico, int size)
        {
            using (Bitmap source = new Bitmap(png))
            using (Bitmap bmp = new Bitmap(source, size, size))
            using (BinaryWriter w = new BinaryWriter(new FileStream(ico, FileMode.Create)))
            {
                int mask = (size + 31) / 32 * 4 * size;
                w.Write((short)0); w.Write((short)1); w.Write((short)1);
                w.Write((byte)size); w.Write((byte)size); w.Write((short)0); w.Write((short)1); w.Write((short)32);
                w.Write(40 + size * size * 4 + mask); w.Write(22);
                w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)32);
                w.Write(0); w.Write(size * size * 4); w.Write(0L); w.Write(0L);
                for (int y = size - 1; y >= 0; y--)
                    for (int x = 0; x < size; x++)
                        w.Write(bmp.GetPixel(x, y).ToArgb());
                w.Write(new byte[mask]);
            }
        }

        private void Rech_ENOI_MAIL_Click(object sender, EventArgs e)
        {
            Remplissage_MAIL();
            telephone_box_MAIL.Visible = false;
            Rech_ENOI_MAIL.Visible = false;
            Envoi_mail.Visible = true;
            Expediteur_mail.Visible = true;
            Destinataire_mail.Visible = true;
            Message_contenu_mail.Visible = true;
            Expediteur_label_mail.Visible = true;
            Destinataire_label_mail.Visible = true;
            Message_label_mail.Visible = true;
        }
    }
}
