/*
 * Holds the state of one Windows Forms window and declares two native calls. Most of the fields
 * are control references: quiz entry and play, records with SMS and mail boxes, a raw command
 * panel with its parts split out, and banks of check boxes and text boxes that show card data one
 * bit per control. The rest are plain fields that every method of the class shares. A method that
 * reads one sees whatever was written last, or the type default if nothing was written: null for
 * references and strings, 0 for ints.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;




using System.Security.Cryptography;

using SpringCardPCSC;

using Microsoft.Win32;

namespace TorteRix
{
    public partial class PBCARDForm : Form
    {
        /// <summary>
        /// Binds to the native SCardDesfire_Authenticate export with the cdecl convention. The
        /// declared convention must match the export, or each call leaves the stack unbalanced. The
        /// byte[] key is marshalled as a pointer to its first element, and no length goes with it,
        /// so the array must be at least as long as the native side reads. The int result comes
        /// back as the native side returned it.
        /// </summary>
        [DllImport("pcsc_desfire.dll", EntryPoint = "SCardDesfire_Authenticate", CallingConvention = CallingConvention.Cdecl)]
        public static extern int pcscAuth(int hCard, byte KeyNb, byte[] Key);

        /// <summary>
        /// Win32 SendMessage with lParam marshalled as a pointer to a null-terminated UTF-16
        /// string. It blocks until the target window has handled the message. With EM_SETCUEBANNER
        /// below, the string becomes an edit control's grey placeholder text, so the target handle
        /// must already exist.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        #region Private Fields
        /// <summary>
        /// Every control field starts as null. Reading a member of one before it has been created
        /// and assigned throws NullReferenceException.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem aboutTorteRixToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel StatusText;
        /// <summary>
        /// Dialog fields keep their last chosen path and filter between uses, because the same
        /// instance is reused each time it is shown.
        /// </summary>
        private OpenFileDialog openConfigDialog;
        private SplitContainer splitContainer3;
        private SplitContainer splitContainer1;
        private Button butClear;
        /// <summary>
        /// RawApduTextBox and ResultTextBox form the free-text command panel. ResultTextBox is a
        /// RichTextBox, so individual ranges of its text can carry their own colour or font.
        /// </summary>
        private TextBox RawApduTextBox;
        private Button buttonRun;
        private Button buttonConvAscii;
        private RichTextBox ResultTextBox;
        private SplitContainer splitContainer4;
        private SplitContainer splitContainer_qcm;
        private Button buttonClearHisto;
        private Button buttonConnect;
        private ToolStripMenuItem saveToolStripMenuItem;
        private SaveFileDialog saveFileDialog;

        /// <summary>
        /// A const is fixed at build time and substituted wherever it is used, so changing it here
        /// changes every use in the class at once.
        /// </summary>
        private const string sSecretKey = "Password";
        /// <summary>
        /// Public consts are copied into any assembly that reads them at compile time. If either
        /// value changes, those assemblies must be rebuilt as well.
        /// </summary>
        public const int LECTEUR_BLOQUE = 0;
        public const int LECTEUR_NON_BLOQUE = 1;
        /// <summary>
        /// Edit-control message that sets the cue banner. With SendMessage, a nonzero wParam keeps
        /// the banner shown while the box has focus, and zero hides it on focus.
        /// </summary>
        private const int EM_SETCUEBANNER = 0x1501;

        private OpenFileDialog openLogFileDialog;
        /// <summary>
        /// Four picture boxes held as separate fields. Each has its own Image property, so showing
        /// or hiding one does not affect the others.
        /// </summary>
        private PictureBox pictureBoxP;
        private PictureBox pictureBoxC;
        private PictureBox pictureBoxAl;
        private PictureBox pictureBoxAbs;
        private Button buttonDisco;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel CardStatusLabel;
        private CheckBox checkBoxAutoC;
        private CheckBox WarmReset;
        /// <summary>
        /// First of six banks of forty check boxes, numbered 1 to 40. Forty is five bytes of eight
        /// bits each, the same count as the Octet1_TVR to Octet5_TVR labels below. Each box can
        /// hold one bit, but nothing here fixes which box maps to which bit.
        /// </summary>
        private CheckBox TacDefault1;
        private CheckBox TacDefault2;
        private CheckBox TacDefault3;
        private CheckBox TacDefault4;
        private CheckBox TacDefault5;
        private CheckBox TacDefault6;
        private CheckBox TacDefault7;
        private CheckBox TacDefault8;
        private CheckBox TacDefault9;
        private CheckBox TacDefault10;
        private CheckBox TacDefault11;
        private CheckBox TacDefault12;
        private CheckBox TacDefault13;
        private CheckBox TacDefault14;
        private CheckBox TacDefault15;
        private CheckBox TacDefault16;
        private CheckBox TacDefault17;
        private CheckBox TacDefault18;
        private CheckBox TacDefault19;
        private CheckBox TacDefault20;
        private CheckBox TacDefault21;
        private CheckBox TacDefault22;
        private CheckBox TacDefault23;
        private CheckBox TacDefault24;
        private CheckBox TacDefault25;
        private CheckBox TacDefault26;
        private CheckBox TacDefault27;
        private CheckBox TacDefault28;
        private CheckBox TacDefault29;
        private CheckBox TacDefault30;
        private CheckBox TacDefault31;
        private CheckBox TacDefault32;
        private CheckBox TacDefault33;
        private CheckBox TacDefault34;
        private CheckBox TacDefault35;
        private CheckBox TacDefault36;
        private CheckBox TacDefault37;
        private CheckBox TacDefault38;
        private CheckBox TacDefault39;
        private CheckBox TacDefault40;
        /// <summary>
        /// Second bank of forty, with the same five-by-eight size as the TacDefault bank.
        /// </summary>
        private CheckBox TacDenial1;
        private CheckBox TacDenial2;
        private CheckBox TacDenial3;
        private CheckBox TacDenial4;
        private CheckBox TacDenial5;
        private CheckBox TacDenial6;
        private CheckBox TacDenial7;
        private CheckBox TacDenial8;
        private CheckBox TacDenial9;
        private CheckBox TacDenial10;
        private CheckBox TacDenial11;
        private CheckBox TacDenial12;
        private CheckBox TacDenial13;
        private CheckBox TacDenial14;
        private CheckBox TacDenial15;
        private CheckBox TacDenial16;
        private CheckBox TacDenial17;
        private CheckBox TacDenial18;
        private CheckBox TacDenial19;
        private CheckBox TacDenial20;
        private CheckBox TacDenial21;
        private CheckBox TacDenial22;
        private CheckBox TacDenial23;
        private CheckBox TacDenial24;
        private CheckBox TacDenial25;
        private CheckBox TacDenial26;
        private CheckBox TacDenial27;
        private CheckBox TacDenial28;
        private CheckBox TacDenial29;
        private CheckBox TacDenial30;
        private CheckBox TacDenial31;
        private CheckBox TacDenial32;
        private CheckBox TacDenial33;
        private CheckBox TacDenial34;
        private CheckBox TacDenial35;
        private CheckBox TacDenial36;
        private CheckBox TacDenial37;
        private CheckBox TacDenial38;
        private CheckBox TacDenial39;
        private CheckBox TacDenial40;
        /// <summary>
        /// Third bank of forty. Any loop that walks the TAC banks has to handle 1 to 40 for each of
        /// TacDefault, TacDenial and TacOnline.
        /// </summary>
        private CheckBox TacOnline1;
        private CheckBox TacOnline2;
        private CheckBox TacOnline3;
        private CheckBox TacOnline4;
        private CheckBox TacOnline5;
        private CheckBox TacOnline6;
        private CheckBox TacOnline7;
        private CheckBox TacOnline8;
        private CheckBox TacOnline9;
        private CheckBox TacOnline10;
        private CheckBox TacOnline11;
        private CheckBox TacOnline12;
        private CheckBox TacOnline13;
        private CheckBox TacOnline14;
        private CheckBox TacOnline15;
        private CheckBox TacOnline16;
        private CheckBox TacOnline17;
        private CheckBox TacOnline18;
        private CheckBox TacOnline19;
        private CheckBox TacOnline20;
        private CheckBox TacOnline21;
        private CheckBox TacOnline22;
        private CheckBox TacOnline23;
        private CheckBox TacOnline24;
        private CheckBox TacOnline25;
        private CheckBox TacOnline26;
        private CheckBox TacOnline27;
        private CheckBox TacOnline28;
        private CheckBox TacOnline29;
        private CheckBox TacOnline30;
        private CheckBox TacOnline31;
        private CheckBox TacOnline32;
        private CheckBox TacOnline33;
        private CheckBox TacOnline34;
        private CheckBox TacOnline35;
        private CheckBox TacOnline36;
        private CheckBox TacOnline37;
        private CheckBox TacOnline38;
        private CheckBox TacOnline39;
        private CheckBox TacOnline40;
        /// <summary>
        /// IacDefault opens three banks that match the Tac ones in size, so the same index can
        /// address one bit in each of the six banks.
        /// </summary>
        private CheckBox IacDefault1;
        private CheckBox IacDefault2;
        private CheckBox IacDefault3;
        private CheckBox IacDefault4;
        private CheckBox IacDefault5;
        private CheckBox IacDefault6;
        private CheckBox IacDefault7;
        private CheckBox IacDefault8;
        private CheckBox IacDefault9;
        private CheckBox IacDefault10;
        private CheckBox IacDefault11;
        private CheckBox IacDefault12;
        private CheckBox IacDefault13;
        private CheckBox IacDefault14;
        private CheckBox IacDefault15;
        private CheckBox IacDefault16;
        private CheckBox IacDefault17;
        private CheckBox IacDefault18;
        private CheckBox IacDefault19;
        private CheckBox IacDefault20;
        private CheckBox IacDefault21;
        private CheckBox IacDefault22;
        private CheckBox IacDefault23;
        private CheckBox IacDefault24;
        private CheckBox IacDefault25;
        private CheckBox IacDefault26;
        private CheckBox IacDefault27;
        private CheckBox IacDefault28;
        private CheckBox IacDefault29;
        private CheckBox IacDefault30;
        private CheckBox IacDefault31;
        private CheckBox IacDefault32;
        private CheckBox IacDefault33;
        private CheckBox IacDefault34;
        private CheckBox IacDefault35;
        private CheckBox IacDefault36;
        private CheckBox IacDefault37;
        private CheckBox IacDefault38;
        private CheckBox IacDefault39;
        private CheckBox IacDefault40;
        /// <summary>
        /// IacDenial bank, forty boxes numbered like the others.
        /// </summary>
        private CheckBox IacDenial1;
        private CheckBox IacDenial2;
        private CheckBox IacDenial3;
        private CheckBox IacDenial4;
        private CheckBox IacDenial5;
        private CheckBox IacDenial6;
        private CheckBox IacDenial7;
        private CheckBox IacDenial8;
        private CheckBox IacDenial9;
        private CheckBox IacDenial10;
        private CheckBox IacDenial11;
        private CheckBox IacDenial12;
        private CheckBox IacDenial13;
        private CheckBox IacDenial14;
        private CheckBox IacDenial15;
        private CheckBox IacDenial16;
        private CheckBox IacDenial17;
        private CheckBox IacDenial18;
        private CheckBox IacDenial19;
        private CheckBox IacDenial20;
        private CheckBox IacDenial21;
        private CheckBox IacDenial22;
        private CheckBox IacDenial23;
        private CheckBox IacDenial24;
        private CheckBox IacDenial25;
        private CheckBox IacDenial26;
        private CheckBox IacDenial27;
        private CheckBox IacDenial28;
        private CheckBox IacDenial29;
        private CheckBox IacDenial30;
        private CheckBox IacDenial31;
        private CheckBox IacDenial32;
        private CheckBox IacDenial33;
        private CheckBox IacDenial34;
        private CheckBox IacDenial35;
        private CheckBox IacDenial36;
        private CheckBox IacDenial37;
        private CheckBox IacDenial38;
        private CheckBox IacDenial39;
        private CheckBox IacDenial40;
        /// <summary>
        /// IacOnline bank, forty boxes. It is the last of the six default, denial and online banks.
        /// </summary>
        private CheckBox IacOnline1;
        private CheckBox IacOnline2;
        private CheckBox IacOnline3;
        private CheckBox IacOnline4;
        private CheckBox IacOnline5;
        private CheckBox IacOnline6;
        private CheckBox IacOnline7;
        private CheckBox IacOnline8;
        private CheckBox IacOnline9;
        private CheckBox IacOnline10;
        private CheckBox IacOnline11;
        private CheckBox IacOnline12;
        private CheckBox IacOnline13;
        private CheckBox IacOnline14;
        private CheckBox IacOnline15;
        private CheckBox IacOnline16;
        private CheckBox IacOnline17;
        private CheckBox IacOnline18;
        private CheckBox IacOnline19;
        private CheckBox IacOnline20;
        private CheckBox IacOnline21;
        private CheckBox IacOnline22;
        private CheckBox IacOnline23;
        private CheckBox IacOnline24;
        private CheckBox IacOnline25;
        private CheckBox IacOnline26;
        private CheckBox IacOnline27;
        private CheckBox IacOnline28;
        private CheckBox IacOnline29;
        private CheckBox IacOnline30;
        private CheckBox IacOnline31;
        private CheckBox IacOnline32;
        private CheckBox IacOnline33;
        private CheckBox IacOnline34;
        private CheckBox IacOnline35;
        private CheckBox IacOnline36;
        private CheckBox IacOnline37;
        private CheckBox IacOnline38;
        private CheckBox IacOnline39;
        private CheckBox IacOnline40;
        /// <summary>
        /// TVRterminal boxes, forty in all. Twenty are declared here, and the rest follow after the
        /// region marker.
        /// </summary>
        private CheckBox TVRterminal1;
        private CheckBox TVRterminal2;
        private CheckBox TVRterminal3;
        private CheckBox TVRterminal4;
        private CheckBox TVRterminal5;
        private CheckBox TVRterminal6;
        private CheckBox TVRterminal7;
        private CheckBox TVRterminal8;
        private CheckBox TVRterminal9;
        private CheckBox TVRterminal10;
        private CheckBox TVRterminal11;
        private CheckBox TVRterminal12;
        private CheckBox TVRterminal13;
        private CheckBox TVRterminal14;
        private CheckBox TVRterminal15;
        private CheckBox TVRterminal16;
        private CheckBox TVRterminal17;
        private CheckBox TVRterminal18;
        private CheckBox TVRterminal19;
        private CheckBox TVRterminal20;

        #endregion
        /// <summary>
        /// TVRterminal21 to TVRterminal40 complete the forty-box bank, even though they sit outside
        /// the region block.
        /// </summary>
        private CheckBox TVRterminal21;
        private CheckBox TVRterminal22;
        private CheckBox TVRterminal23;
        private CheckBox TVRterminal24;
        private CheckBox TVRterminal25;
        private CheckBox TVRterminal26;
        private CheckBox TVRterminal27;
        private CheckBox TVRterminal28;
        private CheckBox TVRterminal29;
        private CheckBox TVRterminal30;
        private CheckBox TVRterminal31;
        private CheckBox TVRterminal32;
        private CheckBox TVRterminal33;
        private CheckBox TVRterminal34;
        private CheckBox TVRterminal35;
        private CheckBox TVRterminal36;
        private CheckBox TVRterminal37;
        private CheckBox TVRterminal38;
        private CheckBox TVRterminal39;
        private CheckBox TVRterminal40;
        #region Public Fields

        /// <summary>
        /// An int that starts at 0. Incrementing it past int.MaxValue wraps to a negative value
        /// without an exception, unless the code runs in a checked context.
        /// </summary>
        public int Tick_Counter;
        /// <summary>
        /// Declared as an int, not a bool. The public constants above give names to 0 and 1, but
        /// nothing in the declaration limits the field to those two values.
        /// </summary>
        public int FlagBloqueAcceslecteur;
        /// <summary>
        /// ResponseAPDU and ResponseAPDUNoSpace are separate strings. Writing one does not update
        /// the other, so any code that needs both must set both.
        /// </summary>
        public string ResponseAPDU;
        public string test_Pin;
        /// <summary>
        /// Like every string field here, the Iac strings are null until assigned. Concatenating a
        /// null string yields an empty segment, but calling a method such as Substring on it
        /// throws.
        /// </summary>
        public string Iac_Default;
        public string Iac_Denial;
        public string Iac_Online;
        public string Cvm_list;
        public string AUC_HEX;
        public string AIP_HEX;
        public string ResponseAPDUNoSpace;
        /// <summary>
        /// CRYPTO is an int and starts at 0, so before any assignment it reads as zero, not as
        /// unset.
        /// </summary>
        public int CRYPTO;
        /// <summary>
        /// TVR_Temp is private and TVR_Total is public. Only this class can write the first, while
        /// any holder of the form can read or replace the second.
        /// </summary>
        private string TVR_Temp;
        public string TVR_Total;

        
        #endregion

        /// <summary>
        /// Label for the answer-to-reset text. A Label does not wrap long text unless AutoSize is
        /// off and it is given a width.
        /// </summary>
        private Label labelATR;

        /// <summary>
        /// Four action buttons plus home. Each button raises its own Click event, so what each one
        /// does depends on the handler attached to it.
        /// </summary>
        private Button buttonRetrait;
        private Button buttonDepot;
        private Button buttonTransfert;
        private Button buttonVirement;
        private Button buttonHome;
        private Button button1;
        /// <summary>
        /// Numeric keypad buttons: Touche0 to Touche9, plus ToucheStop, Virgule, DoubleZero,
        /// ToucheValid and ToucheCorrige further down.
        /// </summary>
        private Button Touche1;
        private Button Touche2;
        private Button Touche3;
        private Button Touche4;
        private Button Touche5;
        private Button Touche6;
        private Button Touche7;
        private Button Touche8;
        private Button Touche9;
        private Button Touche0;
        /// <summary>
        /// Add and delete button pairs for six amounts: 10000, 5000, 2500, 2000, 1000 and 500. They
        /// line up with the L and LN label sets declared further down.
        /// </summary>
        private Button Add_10000;
        private Button Del_10000;
        private Button Del_5000;
        private Button Add_5000;
        private Button Del_2500;
        private Button Add_2500;
        private Button Del_2000;
        private Button Add_2000;
        private Button Del_1000;
        private Button Add_1000;
        private Button Del_500;
        private Button Add_500;
        private Button ToucheStop;
        private Button Virgule;
        private Button DoubleZero;
        private Button ToucheValid;
        private Button ToucheCorrige;

        /// <summary>
        /// A TreeView keeps its nodes as a tree. Clearing its Nodes collection removes all of them,
        /// including their children.
        /// </summary>
        private TreeView TreeView1;
        /// <summary>
        /// Six tab pages in one TabControl. Only the selected page is visible, but controls on
        /// hidden pages stay alive and keep their values.
        /// </summary>
        private TabControl tabControlApdu;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private Label labelP1;
        private Label labelTag;
        private Label labelLen;
        private Label COmpte_Crediter;
        private TextBox COmpte_Crediter_label;
        /// <summary>
        /// Uses the older DataGrid control, not DataGridView. It shows whatever DataSource it is
        /// bound to and has no separate row collection.
        /// </summary>
        private DataGrid dataGrid_base;
        private Label labelTotal;
        private Label labelValueHex;
        private Label labelValueAscii;
        private Label labelProtocolT0;
        private Label Description_T;
        private Label TVR_T;
        private Label TAC_T;
        private Label IAC_T;
        private Label Denial_I;
        private Label Default_I;
        private Label Online_I;
        private Label Denial_T;
        private Label Default_T;
        private Label Online_T;
        /// <summary>
        /// Five octet labels, one per byte of the forty-bit banks above.
        /// </summary>
        private Label Octet1_TVR;
        private Label Octet2_TVR;
        private Label Octet3_TVR;
        private Label Octet4_TVR;
        private Label Octet5_TVR;
        private TextBox LentextBox;
        private TextBox Total_billet;
        private TextBox buttonStepByStep;
        private TextBox buttonStepByStepNow;
        private TextBox TicketTextBox;
        /// <summary>
        /// Five CVM description boxes. They match the CVM1 to CVM5 and Cond1 to Cond5 pairs
        /// declared later, one row each.
        /// </summary>
        private TextBox CVM_Description1;
        private TextBox CVM_Description2;
        private TextBox CVM_Description3;
        private TextBox CVM_Description4;
        private TextBox CVM_Description5;
        /// <summary>
        /// Sixteen AUC description boxes, the size of two bytes of eight bits.
        /// </summary>
        private TextBox AUC_Description1;
        private TextBox AUC_Description2;
        private TextBox AUC_Description3;
        private TextBox AUC_Description4;
        private TextBox AUC_Description5;
        private TextBox AUC_Description6;
        private TextBox AUC_Description7;
        private TextBox AUC_Description8;
        private TextBox AUC_Description9;
        private TextBox AUC_Description10;
        private TextBox AUC_Description11;
        private TextBox AUC_Description12;
        private TextBox AUC_Description13;
        private TextBox AUC_Description14;
        private TextBox AUC_Description15;
        private TextBox AUC_Description16;
        /// <summary>
        /// Sixteen AIP description boxes, the same two-byte size as the AUC set.
        /// </summary>
        private TextBox AIP_Description1;
        private TextBox AIP_Description2;
        private TextBox AIP_Description3;
        private TextBox AIP_Description4;
        private TextBox AIP_Description5;
        private TextBox AIP_Description6;
        private TextBox AIP_Description7;
        private TextBox AIP_Description8;
        private TextBox AIP_Description9;
        private TextBox AIP_Description10;
        private TextBox AIP_Description11;
        private TextBox AIP_Description12;
        private TextBox AIP_Description13;
        private TextBox AIP_Description14;
        private TextBox AIP_Description15;
        private TextBox AIP_Description16;
        private TextBox AFL_Description;
        /// <summary>
        /// Forty description boxes, the same count as each check-box bank, so one index from 1 to
        /// 40 can address a box and its description together.
        /// </summary>
        private TextBox Description1;
        private TextBox Description2;
        private TextBox Description3;
        private TextBox Description4;
        private TextBox Description5;
        private TextBox Description6;
        private TextBox Description7;
        private TextBox Description8;
        private TextBox Description9;
        private TextBox Description10;
        private TextBox Description11;
        private TextBox Description12;
        private TextBox Description13;
        private TextBox Description14;
        private TextBox Description15;
        private TextBox Description16;
        private TextBox Description17;
        private TextBox Description18;
        private TextBox Description19;
        private TextBox Description20;
        private TextBox Description21;
        private TextBox Description22;
        private TextBox Description23;
        private TextBox Description24;
        private TextBox Description25;
        private TextBox Description26;
        private TextBox Description27;
        private TextBox Description28;
        private TextBox Description29;
        private TextBox Description30;
        private TextBox Description31;
        private TextBox Description32;
        private TextBox Description33;
        private TextBox Description34;
        private TextBox Description35;
        private TextBox Description36;
        private TextBox Description37;
        private TextBox Description38;
        private TextBox Description39;
        private TextBox Description40;
        /// <summary>
        /// Five groups, each with eight bit boxes CVRn_bit1 to CVRn_bit8 and a ninth box CVRn for
        /// the whole byte. The nine boxes in a group are independent, so the byte box and its bit
        /// boxes only agree if code writes both.
        /// </summary>
        private TextBox CVR1_bit1;
        private TextBox CVR1_bit2;
        private TextBox CVR1_bit3;
        private TextBox CVR1_bit4;
        private TextBox CVR1_bit5;
        private TextBox CVR1_bit6;
        private TextBox CVR1_bit7;
        private TextBox CVR1_bit8;
        private TextBox CVR1;
        private TextBox CVR2_bit1;
        private TextBox CVR2_bit2;
        private TextBox CVR2_bit3;
        private TextBox CVR2_bit4;
        private TextBox CVR2_bit5;
        private TextBox CVR2_bit6;
        private TextBox CVR2_bit7;
        private TextBox CVR2_bit8;
        private TextBox CVR2;
        private TextBox CVR3_bit1;
        private TextBox CVR3_bit2;
        private TextBox CVR3_bit3;
        private TextBox CVR3_bit4;
        private TextBox CVR3_bit5;
        private TextBox CVR3_bit6;
        private TextBox CVR3_bit7;
        private TextBox CVR3_bit8;
        private TextBox CVR3;
        private TextBox CVR4_bit1;
        private TextBox CVR4_bit2;
        private TextBox CVR4_bit3;
        private TextBox CVR4_bit4;
        private TextBox CVR4_bit5;
        private TextBox CVR4_bit6;
        private TextBox CVR4_bit7;
        private TextBox CVR4_bit8;
        private TextBox CVR4;
        private TextBox CVR5_bit1;
        private TextBox CVR5_bit2;
        private TextBox CVR5_bit3;
        private TextBox CVR5_bit4;
        private TextBox CVR5_bit5;
        private TextBox CVR5_bit6;
        private TextBox CVR5_bit7;
        private TextBox CVR5_bit8;
        private TextBox CVR5;
        /// <summary>
        /// CVM and Cond boxes come in pairs numbered 1 to 5, one pair per row.
        /// </summary>
        private TextBox CVM1;
        private TextBox Cond1;
        private TextBox CVM2;
        private TextBox Cond2;
        private TextBox CVM3;
        private TextBox Cond3;
        private TextBox CVM4;
        private TextBox Cond4;
        private TextBox CVM5;
        private TextBox Cond5;
        /// <summary>
        /// X_Montant and Y_Montant are entry boxes, each with a Lab_ label. A TextBox always yields
        /// a string, never a number, so its text must be parsed before arithmetic.
        /// </summary>
        private TextBox X_Montant;
        private TextBox Y_Montant;
        private Label Lab_Y_Montant;
        private Label Lab_X_Montant;
        /// <summary>
        /// Stop1 to Stop5 are five labels, one per numbered row.
        /// </summary>
        private Label Stop1;
        private Label Stop2;
        private Label Stop3;
        private Label Stop4;
        private Label Stop5;
        private TextBox ValueAsciitextBox;
        private TextBox ValueFirst_Generate;
        private TextBox Value2_Generate;
        private TextBox Value_Server;
        /// <summary>
        /// Separate boxes for the parts of an ISO/IEC 7816-4 command APDU: class, instruction, P1,
        /// P2, Lc, data in and Le. In that format, Lc gives the length of the data field and Le the
        /// expected response length. Both are optional, so a command with no data and no expected
        /// response has only the four header bytes.
        /// </summary>
        private TextBox ClatextBox;
        private TextBox LetextBox;
        private TextBox InstextBox;
        private TextBox P1textBox;
        private TextBox DataintextBox;
        private TextBox P2textBox;
        private TextBox LctextBox;
        private Label labelLe;
        private Label labelDatain;
        private Label labelLc;
        private Label labelIns;
        private Label labelP2;
        private Label labelCla;
        /// <summary>
        /// Public int among private controls. It starts at 0, and anything holding a reference to
        /// the form can change it.
        /// </summary>
        public int Server_Select;
        /// <summary>
        /// Four combo boxes. A ComboBox reports SelectedIndex -1 when nothing is selected, so code
        /// that indexes with it must handle that case.
        /// </summary>
        private ComboBox comboBox1;
        private ComboBox comboBox_firstGenerate;
        private ComboBox comboBox_Serveur;
        private ComboBox comboBox_SecondGenerate;
        /// <summary>
        /// Label for a clock display. A Label only changes when its Text is set again.
        /// </summary>
        private Label Heure_reel;
        private Label label_firstGenerate;
        private Label label_SecondGenerate;
        private Label label_Serveur;
        /// <summary>
        /// L labels for the six amounts, in the same order as the add and delete buttons.
        /// </summary>
        private Label L10000_FCFA;
        private Label L5000_FCFA;
        private Label L2500_FCFA;
        private Label L2000_FCFA;
        private Label L1000_FCFA;
        private Label L500_FCFA;
        /// <summary>
        /// LN labels match the L labels one for one, one per amount.
        /// </summary>
        private Label LN10000_FCFA;
        private Label LN5000_FCFA;
        private Label LN2500_FCFA;
        private Label LN2000_FCFA;
        private Label LN1000_FCFA;
        private Label LN500_FCFA;
        /// <summary>
        /// No access modifier, so it is private by default, and null until a key array is assigned.
        /// Any byte[] passed to pcscAuth must be long enough for the native read.
        /// </summary>
        byte[] keyAuthDesf;
        /// <summary>
        /// Each record field appears three ways: a Label, a _box entry and a _mod counterpart. The
        /// three are separate controls, so copying a value from one set to another must be done
        /// field by field.
        /// </summary>
        private Label Nom;
        private Label PreNom;
        private Label Batiment;
        private Label Profession;
        private Label Mail;
        private Label telephone;
        private Label Emplacement_parking;
        private Label CODE_BARRE;
        /// <summary>
        /// CODE_BARRE_box holds free text. Nothing in the declaration limits it to digits or a
        /// fixed length.
        /// </summary>
        private TextBox CODE_BARRE_box;
        private Label Nom_mod;
        private Label PreNom_mod;
        private Label Batiment_mod;
        private Label Profession_mod;
        private Label Mail_mod;
        private Label telephone_mod;
        private Label Emplacement_parking_mod;
        private TextBox Nom_box;
        private TextBox PreNom_box;
        private TextBox Civilite_box;
        private TextBox Batiment_box;
        private TextBox Profession_box;
        private TextBox Mail_box;
        private TextBox telephone_box;
        private TextBox Emplacement_parking_box;
        /// <summary>
        /// Recherche_box is read together with the Choix_recherche combo box declared below.
        /// </summary>
        private TextBox Recherche_box;
        private Label ETAT_produit;
        private TextBox ETAT_produit_box;
        private Label Date_sortie;
        private TextBox Date_sortie_box;
        private Label Remarques;
        private TextBox Remarques_box;
        private TextBox Nom_box_mod;
        private TextBox PreNom_box_mod;
        private TextBox Civilite_box_mod;
        private TextBox Batiment_box_mod;
        private TextBox Profession_box_mod;
        private TextBox Mail_box_mod;
        private TextBox telephone_box_mod;
        private TextBox Emplacement_parking_box_mod;
        /// <summary>
        /// SMS and mail each get sender, recipient and message boxes, plus a send button and a
        /// telephone_box_ lookup box.
        /// </summary>
        private TextBox Expediteur;
        private TextBox Destinataire;
        private TextBox Message_contenu;
        private Button Envoi_SMS;
        private TextBox Expediteur_mail;
        private TextBox Destinataire_mail;
        private TextBox Message_contenu_mail;
        private Button Envoi_mail;
        private Label Expediteur_label;
        private Label Destinataire_label;
        private Label Message_label;
        private Label Expediteur_label_mail;
        private Label Destinataire_label_mail;
        private Label Message_label_mail;
        /// <summary>
        /// Add, modify, search and delete buttons for records. Suppression_box and
        /// Suppression_box_prenom are two separate inputs for deletion.
        /// </summary>
        private Button Ajout_Resident;
        private Button Mod_Resident;
        private Button Recherche_resident;
        private ComboBox Choix_recherche;
        private Button Suppression_button;
        private TextBox Suppression_box;
        private TextBox Suppression_box_prenom;
        private Button Rech_Mod_Resident;
        private Button Rech_ENOI_SMS;
        private Button Rech_ENOI_MAIL;
        private TextBox telephone_box_SMS;
        private TextBox telephone_box_MAIL;
        /// <summary>
        /// Actualisation button. Clicking a button whose Click has no handler attached does
        /// nothing.
        /// </summary>
        private Button Actualisation;
        private Label CFA_label;




        /// <summary>
        /// creation_carte button, declared with its own Click event.
        /// </summary>
        private Button creation_carte;
        /// <summary>
        /// CptAID, CptReadRecord and NbFichiersParAID are ints that start at 0. They keep their
        /// values between uses until reset.
        /// </summary>
        public int CptAID;
        public int CptReadRecord;
        public int NbFichiersParAID;
        /// <summary>
        /// Card tag strings are null until assigned, the same as the other string fields.
        /// </summary>
        public string tag_AID;
        public string tag_label;
        /// <summary>
        /// date_locale and heure_locale are stored as strings, so comparing them is text
        /// comparison, not date comparison.
        /// </summary>
        public string date_locale;
        public string heure_locale;
        public string tag_PAN;
        public string tag_expiration;
        public string tag_auto;
        public string tag_montant;
        /// <summary>
        /// Code_Pin is a public string, so any holder of the form can read or replace it.
        /// </summary>
        public string Code_Pin;
        /// <summary>
        /// Cdol1, Cdol2, L_Cdol1 and L_Cdol2 are all strings. Any numeric use of the L_ values
        /// requires parsing first.
        /// </summary>
        public string Cdol1;
        public string Cdol2;
        public string montant_temp;
        public string L_Cdol2;
        public string L_Cdol1;

        /// <summary>
        /// Three separate buttons: buton_recette, buton_recette_mensuelle and
        /// buton_recette_mensuelle_totale.
        /// </summary>
        private Button buton_recette;

        private Button buton_recette_mensuelle;
        private Button buton_recette_mensuelle_totale;
        /// <summary>
        /// Eight subject buttons, one per subject. Each raises its own Click.
        /// </summary>
        private Button bouton_anglais;
        private Button bouton_math;
        private Button bouton_francais;
        private Button bouton_histoire;
        private Button bouton_geographie;
        private Button bouton_physique;
        private Button bouton_culture_generale;
        /// <summary>
        /// affiche_resultat is a TextBox used for output.
        /// </summary>
        private TextBox affiche_resultat;
        private Button bouton_sciences;
        /// <summary>
        /// Buttons to start a quiz, add a question, view questions and delete all questions. Each
        /// is a separate control with its own event.
        /// </summary>
        private Button bouton_commencer_qcm;
        private Button ajout_qcm;
        private Button visualiser_qcm;
        private Button supprimer_tous_Qcm;
        private Button Valider_ajout_qcm;
        /// <summary>
        /// Three separate subject combo boxes, one each for adding, viewing and deleting. Changing
        /// the selection in one does not change the others.
        /// </summary>
        private ComboBox select_matiere;
        /// <summary>
        /// voir_historique, recherche_historique and prenom_candidat are the history lookup inputs
        /// and its search button.
        /// </summary>
        private ComboBox voir_historique;
        private Button recherche_historique;
        private TextBox prenom_candidat;
        private Label Label_historique;
        private PictureBox info_produit;
        private ComboBox select_matiere_visualisation;
        private ComboBox select_matiere_supprimer;
        /// <summary>
        /// Question entry: a question box, four answer boxes A to D, a correct-answer box and a
        /// number box, each with its label.
        /// </summary>
        private TextBox Question_QCM;
        private TextBox Reponse_QCM_A;
        private TextBox Reponse_QCM_B;
        private TextBox Reponse_QCM_C;
        private TextBox Reponse_QCM_D;
        private TextBox Bonne_Reponse_QCM;
        private TextBox numero_QCM;
        private Label Label_Reponse_QCM_A;
        private Label Label_Reponse_QCM_B;
        private Label Label_Reponse_QCM_C;
        private Label Label_Reponse_QCM_D;
        private Label Label_Question_QCM;
        private Label Label_combobox;
        private Label Label_numero_qcm;
        private Label Label_bonne_reponse;
        /// <summary>
        /// Four radio buttons, one per answer. Radio buttons inside the same container clear each
        /// other when one is checked, so buttons placed in contient_bouton_radio form their own
        /// exclusive set.
        /// </summary>
        private RadioButton bouton_radio_A;
        private RadioButton bouton_radio_B;
        private RadioButton bouton_radio_C;
        private RadioButton bouton_radio_D;
        /// <summary>
        /// Validate, delete, next and previous buttons for moving through a quiz.
        /// </summary>
        private Button bouton_valider_choix_qcm;
        private Button bouton_supprimer_qcm;
        private Button bouton_question_suivante;
        private Label demarrage_qcm;
        private Button bouton_question_precedente;
        /// <summary>
        /// Read-side counterparts of the entry boxes: subject, number, question, four answers,
        /// correct answer, a right-or-wrong box and a score box. They show one question at a time.
        /// </summary>
        private TextBox matiere_commencer_qcm;
        private TextBox numero_commencer_qcm;
        private TextBox question_commencer_qcm;
        private TextBox Reponse_QCM_A_commencer_qcm;
        private TextBox Reponse_QCM_B_commencer_qcm;
        private TextBox Reponse_QCM_C_commencer_qcm;
        private TextBox Reponse_QCM_D_commencer_qcm;
        private TextBox Bonne_Reponse_QCM_commencer_qcm;
        private TextBox reponse_vrai_ou_faux_commencer_qcm;
        private TextBox score_commencer_qcm;
        private GroupBox contient_bouton_radio;
        private Label Label_numero_commencer_qcm;

        /// <summary>
        /// Qualified with SpringCardPCSC, the namespace of the card library. It is private by
        /// default and null until assigned.
        /// </summary>
        SpringCardPCSC.CAPDU lastApdu;
        /// <summary>
        /// pix_values and atq_values are arrays that stay null until created. Indexing one before
        /// then throws NullReferenceException.
        /// </summary>
        string[] pix_values;
        string[] atq_values;
        /// <summary>
        /// P2readPSE and CptRecPSE are private ints that start at 0 and keep their values between
        /// calls until reset.
        /// </summary>
        int P2readPSE;
        int CptRecPSE;
    }
}
