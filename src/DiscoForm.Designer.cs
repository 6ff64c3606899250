namespace TorteRix
{
    partial class DiscoForm
    {
        private void InitializeComponent()
        {
            this.labelQuestion = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Location = new System.Drawing.Point(12, 12);
            this.labelQuestion.Size = new System.Drawing.Size(260, 30);
            this.labelQuestion.Text = "Déconnecter la carte ?";
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Location = new System.Drawing.Point(40, 50);
            this.buttonOK.Size = new System.Drawing.Size(90, 28);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Location = new System.Drawing.Point(150, 50);
            this.buttonCancel.Size = new System.Drawing.Size(90, 28);
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.ClientSize = new System.Drawing.Size(284, 90);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Déconnexion";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
