using System;
using System.Windows.Forms;

namespace TorteRix
{
    /// <summary>Asks before the card is disconnected.</summary>
    public partial class DiscoForm : Form
    {
        PBCARDForm parent;

        public DiscoForm(PBCARDForm parentFrm)
        {
            InitializeComponent();
            parent = parentFrm;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            parent.Disconnect();
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
