namespace TorteRix
{
    partial class DesfKeyForm
    {
        private void InitializeComponent()
        {
            this.labelKey = new System.Windows.Forms.Label();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.buttonSet = new System.Windows.Forms.Button();
            this.buttonSetAuth = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelKey.Name = "labelKey";
            this.labelKey.Location = new System.Drawing.Point(12, 12);
            this.labelKey.Size = new System.Drawing.Size(360, 20);
            this.labelKey.Text = "Clé DESFire (16 octets en hexadécimal)";
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Location = new System.Drawing.Point(12, 36);
            this.textBoxKey.Size = new System.Drawing.Size(360, 22);
            this.textBoxKey.Text = "00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00";
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Location = new System.Drawing.Point(12, 68);
            this.buttonSet.Size = new System.Drawing.Size(170, 28);
            this.buttonSet.Text = "Enregistrer la clé";
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            this.buttonSetAuth.Name = "buttonSetAuth";
            this.buttonSetAuth.Location = new System.Drawing.Point(202, 68);
            this.buttonSetAuth.Size = new System.Drawing.Size(170, 28);
            this.buttonSetAuth.Text = "Enregistrer et authentifier";
            this.buttonSetAuth.Click += new System.EventHandler(this.buttonSetAuth_Click);
            this.ClientSize = new System.Drawing.Size(384, 108);
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.textBoxKey);
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.buttonSetAuth);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Text = "Clé DESFire";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.Button buttonSet;
        private System.Windows.Forms.Button buttonSetAuth;
    }
}
