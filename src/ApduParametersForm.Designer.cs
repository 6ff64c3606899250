namespace TorteRix
{
    partial class ApduParametersForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelCla = new System.Windows.Forms.Label();
            this.labelIns = new System.Windows.Forms.Label();
            this.labelP1 = new System.Windows.Forms.Label();
            this.labelP2 = new System.Windows.Forms.Label();
            this.labelLc = new System.Windows.Forms.Label();
            this.labelDatain = new System.Windows.Forms.Label();
            this.labelLe = new System.Windows.Forms.Label();
            this.labelForCla = new System.Windows.Forms.Label();
            this.labelForIns = new System.Windows.Forms.Label();
            this.labelForP1 = new System.Windows.Forms.Label();
            this.labelForP2 = new System.Windows.Forms.Label();
            this.labelForLc = new System.Windows.Forms.Label();
            this.labelForDataIn = new System.Windows.Forms.Label();
            this.labelForLe = new System.Windows.Forms.Label();
            this.textBoxForLe = new System.Windows.Forms.TextBox();
            this.textBoxForDataIn = new System.Windows.Forms.TextBox();
            this.textBoxForLc = new System.Windows.Forms.TextBox();
            this.textBoxForP2 = new System.Windows.Forms.TextBox();
            this.textBoxForP1 = new System.Windows.Forms.TextBox();
            this.textBoxForIns = new System.Windows.Forms.TextBox();
            this.textBoxForCla = new System.Windows.Forms.TextBox();
            this.comboBoxForCla = new System.Windows.Forms.ComboBox();
            this.comboBoxForIns = new System.Windows.Forms.ComboBox();
            this.comboBoxForP1 = new System.Windows.Forms.ComboBox();
            this.comboBoxForP2 = new System.Windows.Forms.ComboBox();
            this.comboBoxForLc = new System.Windows.Forms.ComboBox();
            this.comboBoxForDataIn = new System.Windows.Forms.ComboBox();
            this.comboBoxForLe = new System.Windows.Forms.ComboBox();
            this.DescriptionDataIn = new System.Windows.Forms.Label();
            this.DescriptionP1 = new System.Windows.Forms.Label();
            this.DescriptionP2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(146, 193);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(250, 193);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelCla
            // 
            this.labelCla.AutoSize = true;
            this.labelCla.Location = new System.Drawing.Point(27, 9);
            this.labelCla.Name = "labelCla";
            this.labelCla.Size = new System.Drawing.Size(33, 13);
            this.labelCla.TabIndex = 30;
            this.labelCla.Text = "CLA :";
            // 
            // labelIns
            // 
            this.labelIns.AutoSize = true;
            this.labelIns.Location = new System.Drawing.Point(29, 32);
            this.labelIns.Name = "labelIns";
            this.labelIns.Size = new System.Drawing.Size(31, 13);
            this.labelIns.TabIndex = 30;
            this.labelIns.Text = "INS :";
            // 
            // labelP1
            // 
            this.labelP1.AutoSize = true;
            this.labelP1.Location = new System.Drawing.Point(34, 54);
            this.labelP1.Name = "labelP1";
            this.labelP1.Size = new System.Drawing.Size(26, 13);
            this.labelP1.TabIndex = 30;
            this.labelP1.Text = "P1 :";
            // 
            // labelP2
            // 
            this.labelP2.AutoSize = true;
            this.labelP2.Location = new System.Drawing.Point(34, 78);
            this.labelP2.Name = "labelP2";
            this.labelP2.Size = new System.Drawing.Size(26, 13);
            this.labelP2.TabIndex = 30;
            this.labelP2.Text = "P2 :";
            // 
            // labelLc
            // 
            this.labelLc.AutoSize = true;
            this.labelLc.Location = new System.Drawing.Point(34, 102);
            this.labelLc.Name = "labelLc";
            this.labelLc.Size = new System.Drawing.Size(26, 13);
            this.labelLc.TabIndex = 30;
            this.labelLc.Text = "LC :";
            // 
            // labelDatain
            // 
            this.labelDatain.AutoSize = true;
            this.labelDatain.Location = new System.Drawing.Point(12, 125);
            this.labelDatain.Name = "labelDatain";
            this.labelDatain.Size = new System.Drawing.Size(48, 13);
            this.labelDatain.TabIndex = 30;
            this.labelDatain.Text = "Data In :";
            // 
            // labelLe
            // 
            this.labelLe.AutoSize = true;
            this.labelLe.Location = new System.Drawing.Point(34, 175);
            this.labelLe.Name = "labelLe";
            this.labelLe.Size = new System.Drawing.Size(26, 13);
            this.labelLe.TabIndex = 30;
            this.labelLe.Text = "LE :";
            // 
            // labelForCla
            // 
            this.labelForCla.AutoSize = true;
            this.labelForCla.Location = new System.Drawing.Point(67, 9);
            this.labelForCla.Name = "labelForCla";
            this.labelForCla.Size = new System.Drawing.Size(21, 13);
            this.labelForCla.TabIndex = 30;
            this.labelForCla.Text = "cla";
            this.labelForCla.Visible = false;
            // 
            // labelForIns
            // 
            this.labelForIns.AutoSize = true;
            this.labelForIns.Location = new System.Drawing.Point(67, 32);
            this.labelForIns.Name = "labelForIns";
            this.labelForIns.Size = new System.Drawing.Size(20, 13);
            this.labelForIns.TabIndex = 30;
            this.labelForIns.Text = "ins";
            this.labelForIns.Visible = false;
            // 
            // labelForP1
            // 
            this.labelForP1.AutoSize = true;
            this.labelForP1.Location = new System.Drawing.Point(67, 54);
            this.labelForP1.Name = "labelForP1";
            this.labelForP1.Size = new System.Drawing.Size(19, 13);
            this.labelForP1.TabIndex = 30;
            this.labelForP1.Text = "p1";
            this.labelForP1.Visible = false;
            // 
            // labelForP2
            // 
            this.labelForP2.AutoSize = true;
            this.labelForP2.Location = new System.Drawing.Point(67, 78);
            this.labelForP2.Name = "labelForP2";
            this.labelForP2.Size = new System.Drawing.Size(19, 13);
            this.labelForP2.TabIndex = 30;
            this.labelForP2.Text = "p2";
            this.labelForP2.Visible = false;
            // 
            // labelForLc
            // 
            this.labelForLc.AutoSize = true;
            this.labelForLc.Location = new System.Drawing.Point(67, 102);
            this.labelForLc.Name = "labelForLc";
            this.labelForLc.Size = new System.Drawing.Size(15, 13);
            this.labelForLc.TabIndex = 30;
            this.labelForLc.Text = "lc";
            this.labelForLc.Visible = false;
            // 
            // labelForDataIn
            // 
            this.labelForDataIn.AutoSize = true;
            this.labelForDataIn.Location = new System.Drawing.Point(67, 125);
            this.labelForDataIn.Name = "labelForDataIn";
            this.labelForDataIn.Size = new System.Drawing.Size(28, 13);
            this.labelForDataIn.TabIndex = 30;
            this.labelForDataIn.Text = "data";
            this.labelForDataIn.Visible = false;
            // 
            // labelForLe
            // 
            this.labelForLe.AutoSize = true;
            this.labelForLe.Location = new System.Drawing.Point(67, 175);
            this.labelForLe.Name = "labelForLe";
            this.labelForLe.Size = new System.Drawing.Size(15, 13);
            this.labelForLe.TabIndex = 30;
            this.labelForLe.Text = "le";
            this.labelForLe.Visible = false;
            // 
            // textBoxForLe
            // 
            this.textBoxForLe.Location = new System.Drawing.Point(65, 172);
            this.textBoxForLe.Name = "textBoxForLe";
            this.textBoxForLe.Size = new System.Drawing.Size(38, 20);
            this.textBoxForLe.TabIndex = 7;
            this.textBoxForLe.Visible = false;
            this.textBoxForLe.TextChanged += new System.EventHandler(this.textBoxForLe_TextChanged);
            // 
            // textBoxForDataIn
            // 
            this.textBoxForDataIn.Location = new System.Drawing.Point(65, 122);
            this.textBoxForDataIn.Name = "textBoxForDataIn";
            this.textBoxForDataIn.Size = new System.Drawing.Size(412, 20);
            this.textBoxForDataIn.TabIndex = 6;
            this.textBoxForDataIn.Visible = false;
            this.textBoxForDataIn.TextChanged += new System.EventHandler(this.textBoxForDataIn_TextChanged);
            // 
            // textBoxForLc
            // 
            this.textBoxForLc.Location = new System.Drawing.Point(65, 99);
            this.textBoxForLc.Name = "textBoxForLc";
            this.textBoxForLc.Size = new System.Drawing.Size(38, 20);
            this.textBoxForLc.TabIndex = 5;
            this.textBoxForLc.Visible = false;
            this.textBoxForLc.TextChanged += new System.EventHandler(this.textBoxForLc_TextChanged);
            // 
            // textBoxForP2
            // 
            this.textBoxForP2.Location = new System.Drawing.Point(65, 75);
            this.textBoxForP2.Name = "textBoxForP2";
            this.textBoxForP2.Size = new System.Drawing.Size(38, 20);
            this.textBoxForP2.TabIndex = 4;
            this.textBoxForP2.Visible = false;
            this.textBoxForP2.TextChanged += new System.EventHandler(this.textBoxForP2_TextChanged);
            // 
            // textBoxForP1
            // 
            this.textBoxForP1.Location = new System.Drawing.Point(65, 51);
            this.textBoxForP1.Name = "textBoxForP1";
            this.textBoxForP1.Size = new System.Drawing.Size(38, 20);
            this.textBoxForP1.TabIndex = 3;
            this.textBoxForP1.Visible = false;
            this.textBoxForP1.TextChanged += new System.EventHandler(this.textBoxForP1_TextChanged);
            // 
            // textBoxForIns
            // 
            this.textBoxForIns.Location = new System.Drawing.Point(65, 29);
            this.textBoxForIns.Name = "textBoxForIns";
            this.textBoxForIns.Size = new System.Drawing.Size(38, 20);
            this.textBoxForIns.TabIndex = 2;
            this.textBoxForIns.Visible = false;
            this.textBoxForIns.TextChanged += new System.EventHandler(this.textBoxForIns_TextChanged);
            // 
            // textBoxForCla
            // 
            this.textBoxForCla.Location = new System.Drawing.Point(65, 6);
            this.textBoxForCla.Name = "textBoxForCla";
            this.textBoxForCla.Size = new System.Drawing.Size(38, 20);
            this.textBoxForCla.TabIndex = 1;
            this.textBoxForCla.Visible = false;
            this.textBoxForCla.TextChanged += new System.EventHandler(this.textBoxForCla_TextChanged);
            // 
            // comboBoxForCla
            // 
            this.comboBoxForCla.FormattingEnabled = true;
            this.comboBoxForCla.Location = new System.Drawing.Point(65, 6);
            this.comboBoxForCla.Name = "comboBoxForCla";
            this.comboBoxForCla.Size = new System.Drawing.Size(54, 21);
            this.comboBoxForCla.TabIndex = 1;
            this.comboBoxForCla.Visible = false;
            this.comboBoxForCla.SelectedIndexChanged += new System.EventHandler(this.comboBoxForCla_SelectedIndexChanged);
            // 
            // comboBoxForIns
            // 
            this.comboBoxForIns.FormattingEnabled = true;
            this.comboBoxForIns.Location = new System.Drawing.Point(65, 28);
            this.comboBoxForIns.Name = "comboBoxForIns";
            this.comboBoxForIns.Size = new System.Drawing.Size(54, 21);
            this.comboBoxForIns.TabIndex = 2;
            this.comboBoxForIns.Visible = false;
            this.comboBoxForIns.SelectedIndexChanged += new System.EventHandler(this.comboBoxForIns_SelectedIndexChanged);
            // 
            // comboBoxForP1
            // 
            this.comboBoxForP1.FormattingEnabled = true;
            this.comboBoxForP1.Location = new System.Drawing.Point(65, 51);
            this.comboBoxForP1.Name = "comboBoxForP1";
            this.comboBoxForP1.Size = new System.Drawing.Size(54, 21);
            this.comboBoxForP1.TabIndex = 3;
            this.comboBoxForP1.Visible = false;
            this.comboBoxForP1.SelectedIndexChanged += new System.EventHandler(this.comboBoxForP1_SelectedIndexChanged);
            // 
            // comboBoxForP2
            // 
            this.comboBoxForP2.FormattingEnabled = true;
            this.comboBoxForP2.Location = new System.Drawing.Point(65, 75);
            this.comboBoxForP2.Name = "comboBoxForP2";
            this.comboBoxForP2.Size = new System.Drawing.Size(54, 21);
            this.comboBoxForP2.TabIndex = 4;
            this.comboBoxForP2.Visible = false;
            this.comboBoxForP2.SelectedIndexChanged += new System.EventHandler(this.comboBoxForP2_SelectedIndexChanged);
            // 
            // comboBoxForLc
            // 
            this.comboBoxForLc.FormattingEnabled = true;
            this.comboBoxForLc.Location = new System.Drawing.Point(65, 99);
            this.comboBoxForLc.Name = "comboBoxForLc";
            this.comboBoxForLc.Size = new System.Drawing.Size(54, 21);
            this.comboBoxForLc.TabIndex = 5;
            this.comboBoxForLc.Visible = false;
            this.comboBoxForLc.SelectedIndexChanged += new System.EventHandler(this.comboBoxForLc_SelectedIndexChanged);
            // 
            // comboBoxForDataIn
            // 
            this.comboBoxForDataIn.FormattingEnabled = true;
            this.comboBoxForDataIn.Location = new System.Drawing.Point(65, 122);
            this.comboBoxForDataIn.Name = "comboBoxForDataIn";
            this.comboBoxForDataIn.Size = new System.Drawing.Size(412, 21);
            this.comboBoxForDataIn.TabIndex = 6;
            this.comboBoxForDataIn.Visible = false;
            this.comboBoxForDataIn.SelectedIndexChanged += new System.EventHandler(this.comboBoxForDataIn_SelectedIndexChanged);
            // 
            // comboBoxForLe
            // 
            this.comboBoxForLe.FormattingEnabled = true;
            this.comboBoxForLe.Location = new System.Drawing.Point(65, 171);
            this.comboBoxForLe.Name = "comboBoxForLe";
            this.comboBoxForLe.Size = new System.Drawing.Size(54, 21);
            this.comboBoxForLe.TabIndex = 7;
            this.comboBoxForLe.Visible = false;
            this.comboBoxForLe.SelectedIndexChanged += new System.EventHandler(this.comboBoxForLe_SelectedIndexChanged);
            // 
            // DescriptionDataIn
            // 
            this.DescriptionDataIn.AutoSize = true;
            this.DescriptionDataIn.Location = new System.Drawing.Point(67, 146);
            this.DescriptionDataIn.Name = "DescriptionDataIn";
            this.DescriptionDataIn.Size = new System.Drawing.Size(39, 13);
            this.DescriptionDataIn.TabIndex = 31;
            this.DescriptionDataIn.Text = "DataIn";
            this.DescriptionDataIn.Visible = false;
            // 
            // DescriptionP1
            // 
            this.DescriptionP1.AutoSize = true;
            this.DescriptionP1.Location = new System.Drawing.Point(125, 54);
            this.DescriptionP1.Name = "DescriptionP1";
            this.DescriptionP1.Size = new System.Drawing.Size(20, 13);
            this.DescriptionP1.TabIndex = 32;
            this.DescriptionP1.Text = "P1";
            this.DescriptionP1.Visible = false;
            // 
            // DescriptionP2
            // 
            this.DescriptionP2.AutoSize = true;
            this.DescriptionP2.Location = new System.Drawing.Point(125, 78);
            this.DescriptionP2.Name = "DescriptionP2";
            this.DescriptionP2.Size = new System.Drawing.Size(20, 13);
            this.DescriptionP2.TabIndex = 33;
            this.DescriptionP2.Text = "P2";
            this.DescriptionP2.Visible = false;
            // 
            // ApduParametersForm
            // 
            this.Controls.Add(this.DescriptionP2);
            this.Controls.Add(this.DescriptionP1);
            this.Controls.Add(this.DescriptionDataIn);
            this.Controls.Add(this.comboBoxForLe);
            this.Controls.Add(this.comboBoxForDataIn);
            this.Controls.Add(this.comboBoxForLc);
            this.Controls.Add(this.comboBoxForP2);
            this.Controls.Add(this.comboBoxForP1);
            this.Controls.Add(this.comboBoxForIns);
            this.Controls.Add(this.comboBoxForCla);
            this.Controls.Add(this.textBoxForCla);
            this.Controls.Add(this.textBoxForIns);
            this.Controls.Add(this.textBoxForP1);
            this.Controls.Add(this.textBoxForP2);
            this.Controls.Add(this.textBoxForLc);
            this.Controls.Add(this.textBoxForDataIn);
            this.Controls.Add(this.textBoxForLe);
            this.Controls.Add(this.labelForLe);
            this.Controls.Add(this.labelForDataIn);
            this.Controls.Add(this.labelForLc);
            this.Controls.Add(this.labelForP2);
            this.Controls.Add(this.labelForP1);
            this.Controls.Add(this.labelForIns);
            this.Controls.Add(this.labelForCla);
            this.Controls.Add(this.labelLe);
            this.Controls.Add(this.labelDatain);
            this.Controls.Add(this.labelLc);
            this.Controls.Add(this.labelP2);
            this.Controls.Add(this.labelP1);
            this.Controls.Add(this.labelIns);
            this.Controls.Add(this.labelCla);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Name = "ApduParametersForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelCla;
        private System.Windows.Forms.Label labelIns;
        private System.Windows.Forms.Label labelP1;
        private System.Windows.Forms.Label labelP2;
        private System.Windows.Forms.Label labelLc;
        private System.Windows.Forms.Label labelDatain;
        private System.Windows.Forms.Label labelLe;
        private System.Windows.Forms.Label labelForCla;
        private System.Windows.Forms.Label labelForIns;
        private System.Windows.Forms.Label labelForP1;
        private System.Windows.Forms.Label labelForP2;
        private System.Windows.Forms.Label labelForLc;
        private System.Windows.Forms.Label labelForDataIn;
        private System.Windows.Forms.Label labelForLe;
        private System.Windows.Forms.TextBox textBoxForLe;
        private System.Windows.Forms.TextBox textBoxForDataIn;
        private System.Windows.Forms.TextBox textBoxForLc;
        private System.Windows.Forms.TextBox textBoxForP2;
        private System.Windows.Forms.TextBox textBoxForP1;
        private System.Windows.Forms.TextBox textBoxForIns;
        private System.Windows.Forms.TextBox textBoxForCla;
        private System.Windows.Forms.ComboBox comboBoxForCla;
        private System.Windows.Forms.ComboBox comboBoxForIns;
        private System.Windows.Forms.ComboBox comboBoxForP1;
        private System.Windows.Forms.ComboBox comboBoxForP2;
        private System.Windows.Forms.ComboBox comboBoxForLc;
        private System.Windows.Forms.ComboBox comboBoxForDataIn;
        private System.Windows.Forms.ComboBox comboBoxForLe;
        private System.Windows.Forms.Label DescriptionDataIn;
        private System.Windows.Forms.Label DescriptionP1;
        private System.Windows.Forms.Label DescriptionP2;
    }
}
