using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TorteRix
{
    /// <summary>Takes a 16-byte DESFire key in hex, to keep it or to authenticate with it.</summary>
    public partial class DesfKeyForm : Form
    {
        PBCARDForm parent;

        public DesfKeyForm(PBCARDForm parentFrm)
        {
            InitializeComponent();
            parent = parentFrm;
        }

        /// <summary>The key without its spaces, or null (with a message) when it is not 16 hex bytes.</summary>
        string Key()
        {
            string key = textBoxKey.Text.Replace(" ", "");
            if (Regex.IsMatch(key, "^[0-9a-fA-F]{32}$")) return key;
            MessageBox.Show("La clé doit compter 16 octets en hexadécimal.");
            return null;
        }

        private void buttonSet_Click(object sender, EventArgs e)
        {
            string key = Key();
            if (key == null) return;
            parent.setDesfKey(key);
            Close();
        }

        private void buttonSetAuth_Click(object sender, EventArgs e)
        {
            string key = Key();
            if (key == null) return;
            parent.setAuthDesfKey(key);
            Close();
        }
    }
}
