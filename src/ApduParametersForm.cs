/*
 * Builds a dialog for filling in the parts of one smart-card command from a template string, then
 * passes the assembled hex string to the parent form. The constructor splits the template on ';'
 * into a caption and seven parts (CLA, INS, P1, P2, LC, Data In, LE). Each part becomes a free
 * text box, a drop-down of fixed choices or a read-only label. Text and selection handlers keep
 * the string fields in step with the controls, and the P1/P2 handlers look up explanatory text in
 * a configuration file whose section is CLA followed by INS. OK joins the parts in order, pads the
 * data, calls the parent's SetApdu and closes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SpringCardPCSC;
using System.Runtime.InteropServices;

namespace TorteRix
{
    public partial class ApduParametersForm : Form
    {
        /// <summary>
        /// Current value of each APDU part as hex text. The constructor stores fixed template
        /// values here, and the control handlers store editable ones. An empty string adds nothing
        /// to the assembled command.
        /// </summary>
        string CLA = "";
        string INS = "";
        string P1 = "";
        string P2 = "";
        string LC = "";
        string DATAIN = "";
        string LE = "";
        /// <summary>
        /// Concatenation of all parts, built by the OK handler.
        /// </summary>
        string RawApdu = "";
        /// <summary>
        /// Byte count parsed from a fixed LC. It is used only to decide whether a fixed data part
        /// is short enough to need a text box.
        /// </summary>
        int DataInLength;

        /// <summary>
        /// Form that receives the finished command through SetApdu.
        /// </summary>
        PBCARDForm parent = null;

        /// <summary>
        /// Separator between template parts, and between the entries of a configuration value.
        /// </summary>
        char[] limit = { ';' };
        /// <summary>
        /// Separator between a value and its text inside one configuration entry.
        /// </summary>
        char[] desc = { ':' };
        /// <summary>
        /// CLA and INS joined, used as the configuration section. It is assigned only after the
        /// constructor has read every part, so handlers fired earlier see it unset.
        /// </summary>
        string sectionName;
        
        /// <summary>
        /// Expects at least eight ';'-separated parts, otherwise indexing throws. A part starting
        /// with 'X' becomes a text box, one starting with '{' becomes a combo box, and anything
        /// else is shown as a label. In the first two forms a '/' introduces a default, and a
        /// non-null lastApdu then replaces it with its own value.
        /// </summary>
        public ApduParametersForm(string ApduCmdStr, PBCARDForm parentFrm, CAPDU lastApdu)
        {
            // Must run first: it creates the controls and wires their handlers. Later assignments
            // here to Text or SelectedItem therefore fire those handlers, which fill the string
            // fields.
            InitializeComponent();
            parent = parentFrm;

            char[] split1 = { ',' };
            char[] split2 = new char[2] { '{', '}' };
            char[] split3 = { '/' };

            string[] splitStr1, splitStr2, splitStr3;
            
            splitStr1 = ApduCmdStr.Split(limit);
            // Part 0 is appended to the existing window caption.
            this.Text += splitStr1[0];

            if (splitStr1[1].StartsWith("X"))
            {
                textBoxForCla.Visible = true;
                // Anything after '/' is the default text; a part of just 'X' leaves the box empty.
                splitStr2 = splitStr1[1].Split(split3);
                if (splitStr2.Length>1)
                    textBoxForCla.Text = splitStr2[1];
                // Two-digit uppercase hex of the previous command's byte overrides the template
                // default, e.g. 10 becomes '0A'.
                if(lastApdu != null)
                    textBoxForCla.Text = String.Format("{0:X02}", lastApdu.CLA);
            }
            else if (splitStr1[1].StartsWith("{"))
            {
                splitStr2 = splitStr1[1].Split(split3);
                // Drops the braces from the text before '/' and splits the rest on commas; e.g.
                // '{00,80}/80' yields items 00 and 80, with 80 as default.
                splitStr3 = splitStr2[0].Trim(split2).Split(split1);

                for (int i = 0; i < splitStr3.Length; i++)
                    comboBoxForCla.Items.Add(splitStr3[i]);

                comboBoxForCla.Visible = true;
                // When the default is in the list, selecting it raises SelectedIndexChanged, which
                // copies it into CLA.
                if (splitStr2.Length>1)
                    comboBoxForCla.SelectedItem = splitStr2[1];
                if(lastApdu != null)
                    SelectAsDotNet(comboBoxForCla, String.Format("{0:X02}", lastApdu.CLA));
            }
            else
            {
                labelForCla.Text = splitStr1[1];
                labelForCla.Visible = true;
                // '-' marks an absent part. The label shows it, but the field stays empty and adds
                // nothing to the command.
                if (splitStr1[1] != "-")
                    CLA = splitStr1[1];
            }

            // INS, P1, P2, LC and LE follow the same three-way pattern as CLA.
            if (splitStr1[2].StartsWith("X"))
            {
                textBoxForIns.Visible = true;
                splitStr2 = splitStr1[2].Split(split3);
                if (splitStr2.Length>1)
                    textBoxForIns.Text = splitStr2[1];
                if(lastApdu != null)
                    textBoxForIns.Text = String.Format("{0:X02}", lastApdu.INS);
            }
            else if (splitStr1[2].StartsWith("{"))
            {
                splitStr2 = splitStr1[2].Split(split3);
                splitStr3 = splitStr2[0].Trim(split2).Split(split1);

                for (int i = 0; i < splitStr3.Length; i++)
                    comboBoxForIns.Items.Add(splitStr3[i]);

                comboBoxForIns.Visible = true;
                if (splitStr2.Length > 1)
                    comboBoxForIns.SelectedItem = splitStr2[1];
                if(lastApdu != null)
                    SelectAsDotNet(comboBoxForIns, String.Format("{0:X02}", lastApdu.INS));
            }
            else
            {
                labelForIns.Text = splitStr1[2];
                labelForIns.Visible = true;
                if (splitStr1[2] != "-")
                    INS = splitStr1[2];
            }

            if (splitStr1[3].StartsWith("X"))
            {
                textBoxForP1.Visible = true;
                splitStr2 = splitStr1[3].Split(split3);
                if (splitStr2.Length > 1)
                    textBoxForP1.Text = splitStr2[1];
                if(lastApdu != null)
                    textBoxForP1.Text = String.Format("{0:X02}", lastApdu.P1);
            }
            else if (splitStr1[3].StartsWith("{"))
            {
                splitStr2 = splitStr1[3].Split(split3);
                splitStr3 = splitStr2[0].Trim(split2).Split(split1);

                for (int i = 0; i < splitStr3.Length; i++)
                    comboBoxForP1.Items.Add(splitStr3[i]);

                comboBoxForP1.Visible = true;
                if (splitStr2.Length > 1)
                    comboBoxForP1.SelectedItem = splitStr2[1];
                if(lastApdu != null)
                    SelectAsDotNet(comboBoxForP1, String.Format("{0:X02}", lastApdu.P1));
            }
            else
            {
                labelForP1.Text = splitStr1[3];
                labelForP1.Visible = true;
                if (splitStr1[3] != "-")
                    P1 = splitStr1[3];
            }

            if (splitStr1[4].StartsWith("X"))
            {
                textBoxForP2.Visible = true;
                splitStr2 = splitStr1[4].Split(split3);
                if (splitStr2.Length > 1)
                    textBoxForP2.Text = splitStr2[1];
                if(lastApdu != null)
                    textBoxForP2.Text = String.Format("{0:X02}", lastApdu.P2);
            }
            else if (splitStr1[4].StartsWith("{"))
            {
                splitStr2 = splitStr1[4].Split(split3);
                splitStr3 = splitStr2[0].Trim(split2).Split(split1);

                for (int i = 0; i < splitStr3.Length; i++)
                    comboBoxForP2.Items.Add(splitStr3[i]);

                comboBoxForP2.Visible = true;
                if (splitStr2.Length > 1)
                    comboBoxForP2.SelectedItem = splitStr2[1];
                if(lastApdu != null)
                    SelectAsDotNet(comboBoxForP2, String.Format("{0:X02}", lastApdu.P2));
            }
            else
            {
                labelForP2.Text = splitStr1[4];
                labelForP2.Visible = true;
                if (splitStr1[4] != "-")
                    P2 = splitStr1[4];
            }

            // An LC entered through a text box or combo is not parsed here; only the OK handler
            // reads it as a number.
            if (splitStr1[5].StartsWith("X"))
            {
                textBoxForLc.Visible = true;
                splitStr2 = splitStr1[5].Split(split3);
                if (splitStr2.Length > 1)
                    textBoxForLc.Text = splitStr2[1];
                if (lastApdu != null)
                    textBoxForLc.Text = String.Format("{0:X02}", lastApdu.Lc);
            }
            else if (splitStr1[5].StartsWith("{"))
            {
                splitStr2 = splitStr1[5].Split(split3);
                splitStr3 = splitStr2[0].Trim(split2).Split(split1);

                for (int i = 0; i < splitStr3.Length; i++)
                    comboBoxForLc.Items.Add(splitStr3[i]);

                comboBoxForLc.Visible = true;
                if (splitStr2.Length > 1)
                    comboBoxForLc.SelectedItem = splitStr2[1];
                if (lastApdu != null)
                    SelectAsDotNet(comboBoxForLc, String.Format("{0:X02}", lastApdu.Lc));
            }
            else
            {
                labelForLc.Text = splitStr1[5];
                labelForLc.Visible = true;
                if (splitStr1[5] != "-")
                {
                    LC = splitStr1[5];
                    // A fixed LC is hex: '10' parses to 16 bytes. Convert.ToByte throws for values
                    // above FF.
                    DataInLength = Convert.ToByte(System.Int32.Parse(LC, System.Globalization.NumberStyles.HexNumber));
                }
            }
            
            // Data In gets a text box when marked 'X', or when LC is fixed and the template data
            // has fewer than two hex digits per announced byte, so the user can complete it; e.g.
            // LC '04' with data 'A0' gives 2 < 8.
            if (splitStr1[6].StartsWith("X") || (LC != "" && splitStr1[6].Length < (DataInLength * 2)))
            { 
                textBoxForDataIn.Visible = true;
                // Removes every 'X' and puts the caret at the end, so typing extends the given
                // prefix. A '/' default below replaces this text.
                textBoxForDataIn.Text = splitStr1[6].Replace("X","");
                textBoxForDataIn.SelectionStart = textBoxForDataIn.Text.Length;

                splitStr2 = splitStr1[6].Split(split3);
                if (splitStr2.Length > 1)
                    textBoxForDataIn.Text = splitStr2[1];
                if (lastApdu != null)
                    textBoxForDataIn.Text = createStrFromByteArray(lastApdu.data.Bytes);
            }
            else if (splitStr1[6].StartsWith("{"))
            {
                splitStr2 = splitStr1[6].Split(split3);
                splitStr3 = splitStr2[0].Trim(split2).Split(split1);

                for (int i = 0; i < splitStr3.Length; i++)
                    comboBoxForDataIn.Items.Add(splitStr3[i]);

                comboBoxForDataIn.Visible = true;
                if (splitStr2.Length > 1)
                    comboBoxForDataIn.SelectedItem = splitStr2[1];
                if (lastApdu != null)
                    SelectAsDotNet(comboBoxForDataIn, createStrFromByteArray(lastApdu.data.Bytes));
            }
            else
            {
                labelForDataIn.Text = splitStr1[6];
                labelForDataIn.Visible = true;
                if (splitStr1[6] != "-")
                    DATAIN = splitStr1[6];
            }
            
            // LE is read last and, like the others, may be left empty so no trailing length byte
            // is sent.
            if (splitStr1[7].StartsWith("X"))
            {
                textBoxForLe.Visible = true;
                splitStr2 = splitStr1[7].Split(split3);
                if (splitStr2.Length > 1)
                    textBoxForLe.Text = splitStr2[1];
                if (lastApdu != null)
                    textBoxForLe.Text = String.Format("{0:X02}", lastApdu.Le);
            }
            else if (splitStr1[7].StartsWith("{"))
            {
                splitStr2 = splitStr1[7].Split(split3);
                splitStr3 = splitStr2[0].Trim(split2).Split(split1);

                for (int i = 0; i < splitStr3.Length; i++)
                    comboBoxForLe.Items.Add(splitStr3[i]);

                comboBoxForLe.Visible = true;
                if (splitStr2.Length > 1)
                    comboBoxForLe.SelectedItem = splitStr2[1];
                if (lastApdu != null)
                    SelectAsDotNet(comboBoxForLe, String.Format("{0:X02}", lastApdu.Le));
            }
            else
            {
                labelForLe.Text = splitStr1[7];
                labelForLe.Visible = true;
                // Unlike the other parts, any value beginning with '-' counts as absent here.
                if (!splitStr1[7].StartsWith("-"))
                    LE = splitStr1[7];
            }

            // With two-digit CLA and INS this is four characters, such as '00A4'. Any other length
            // skips the description lookup.
            sectionName = CLA + INS;


            if (sectionName.Length == 4)
            {
                // A configuration value has the form 'heading;value:text;value:text'. The heading
                // is always shown, and the text of each entry whose value matches the selection is
                // appended.
                string cc = IniReadValue(sectionName, "P1");

                string[] AA = cc.Split(limit);
                DescriptionP1.Text = AA[0];
                
                if(comboBoxForP1.SelectedItem != null)
                {
                    // Only a combo selection is matched against entries here; a P1 from a text box
                    // or label gets just the heading.
                    P1 = comboBoxForP1.SelectedItem.ToString();
                    if (AA.Length > 1)
                    {
                        for (int i = 1; i < AA.Length; i++)
                        {
                            // Example: with 'Mode;04:By name;00:By id' and 04 selected, the label
                            // reads 'Mode : By name'. Text after a second ':' in an entry is
                            // dropped.
                            if (AA[i].StartsWith(P1 + ":"))
                            {
                                string[] BB = AA[i].Split(desc);
                                if (BB.Length > 1)
                                {
                                    DescriptionP1.Text += " : " + BB[1];
                                }
                            }
                        }
                    }
                }
                // A missing key reads as an empty string, which leaves the label hidden.
                if (DescriptionP1.Text.Length > 0)
                    DescriptionP1.Visible = true;
                


                cc = IniReadValue(sectionName, "P2");
                AA = cc.Split(limit);
                DescriptionP2.Text = AA[0];
                
                if(comboBoxForP2.SelectedItem != null)
                {
                    P2 = comboBoxForP2.SelectedItem.ToString();
                    if (AA.Length > 1)
                    { 
                        for (int i = 1; i < AA.Length; i++)
                        {
                            if (AA[i].StartsWith(P2 + ":"))
                            {
                                string[] BB = AA[i].Split(desc);
                                if (BB.Length > 1)
                                {
                                    DescriptionP2.Text += " : " + BB[1];
                                }
                            }
                        }
                    }
                }
                if (DescriptionP2.Text.Length > 0)
                    DescriptionP2.Visible = true;
                

                // Data In gets only the heading; entries after ';' are not used for it.
                cc = IniReadValue(sectionName, "DataIn");
                AA = cc.Split(limit);
                DescriptionDataIn.Text = AA[0];
                if (DescriptionDataIn.Text.Length > 0)
                    DescriptionDataIn.Visible = true;
            }
        }

        /// <summary>
        /// Fires both when the constructor sets a default and whenever the user picks another item.
        /// </summary>
        private void comboBoxForCla_SelectedIndexChanged(object sender, EventArgs e)
        {
            CLA = comboBoxForCla.SelectedItem.ToString();
        }

        private void comboBoxForIns_SelectedIndexChanged(object sender, EventArgs e)
        {
            INS = comboBoxForIns.SelectedItem.ToString();
        }

        /// <summary>
        /// Rebuilds P1's description from the 'P1' key, then lets a 'P1P2' key override it.
        /// </summary>
        private void comboBoxForP1_SelectedIndexChanged(object sender, EventArgs e)
        {
            P1 = comboBoxForP1.SelectedItem.ToString();

            string cc = IniReadValue(sectionName, "P1");
            string[] AA = cc.Split(limit);
            DescriptionP1.Text = AA[0];
            
            if (AA.Length > 1) {
                for (int i = 1; i < AA.Length; i++)
                {
                    if (AA[i].StartsWith(P1 + ":"))
                    {
                        string[] BB = AA[i].Split(desc);
                        if (BB.Length > 1)
                        {
                            DescriptionP1.Text += " : " + BB[1];
                        }
                    }
                }
            }
            if (DescriptionP1.Text.Length > 0)
                DescriptionP1.Visible = true;

            // P1 and P2 joined, e.g. '04' and '00' give '0400', matched against the entries of the
            // 'P1P2' value.
            string P1P2 = P1 + P2;
            cc = IniReadValue(sectionName, "P1P2");
            AA = cc.Split(limit);
            // The heading is replaced only when a P1P2 value exists, discarding the P1 text built
            // above. Without one the split yields a single empty entry, so the loop below matches
            // nothing.
            if (cc.Length > 0)
                DescriptionP1.Text = AA[0];
            
            if(AA.Length > 1)
            {
                for(int i = 1; i < AA.Length; i++)
                {
                    if (AA[i].StartsWith(P1P2 + ":"))
                    {
                        string[] BB = AA[i].Split(desc);
                        if (BB.Length > 1)
                        {
                            DescriptionP1.Text += " : " + BB[1];
                        }
                    }
                }
            }
            if (DescriptionP1.Text.Length > 0)
                DescriptionP1.Visible = true;
        }

        /// <summary>
        /// Mirrors the P1 handler, but the P1P2 result still goes to the P1 description label.
        /// </summary>
        private void comboBoxForP2_SelectedIndexChanged(object sender, EventArgs e)
        {
            P2 = comboBoxForP2.SelectedItem.ToString();

            string cc = IniReadValue(sectionName, "P2");
            string[] AA = cc.Split(limit);
            DescriptionP2.Text = AA[0];

            if (AA.Length > 1)
            {
                for (int i = 1; i < AA.Length; i++)
                {
                    if (AA[i].StartsWith(P2 + ":"))
                    {
                        string[] BB = AA[i].Split(desc);
                        if (BB.Length > 1)
                        {
                            DescriptionP2.Text += " : " + BB[1];
                        }
                    }
                }
            }
            if (DescriptionP2.Text.Length > 0)
                DescriptionP2.Visible = true;

            string P1P2 = P1 + P2;
            cc = IniReadValue(sectionName, "P1P2");
            AA = cc.Split(limit);
            if (cc.Length > 0)
                DescriptionP1.Text = AA[0];

            if (AA.Length > 1)
            {
                for (int i = 1; i < AA.Length; i++)
                {
                    if (AA[i].StartsWith(P1P2 + ":"))
                    {
                        string[] BB = AA[i].Split(desc);
                        if (BB.Length > 1)
                        {
                            DescriptionP1.Text += " : " + BB[1];
                        }
                    }
                }
            }
            if (DescriptionP1.Text.Length > 0)
                DescriptionP1.Visible = true;
        }

        /// <summary>
        /// Holds the selected text as is; OK parses it as hex when padding the data.
        /// </summary>
        private void comboBoxForLc_SelectedIndexChanged(object sender, EventArgs e)
        {
            LC = comboBoxForLc.SelectedItem.ToString();
        }

        private void comboBoxForDataIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            DATAIN = comboBoxForDataIn.SelectedItem.ToString();
        }

        private void comboBoxForLe_SelectedIndexChanged(object sender, EventArgs e)
        {
            LE = comboBoxForLe.SelectedItem.ToString();
        }

        /// <summary>SelectedItem as on .NET: a value that the list lacks leaves the selection (Mono selects nothing).</summary>
        static void SelectAsDotNet(ComboBox box, string item)
        {
            if (box.Items.Contains(item)) box.SelectedItem = item;
        }

        /// <summary>
        /// Closes the dialog without sending anything to the parent.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
            base.Dispose();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            
            // Padding needs a known byte count, and an LC that is not hex text throws here.
            if(LC != "" && LC != "-")
            {
                int len = Convert.ToByte(System.Int32.Parse(LC, System.Globalization.NumberStyles.HexNumber));
                // Strips '0x' prefixes and spaces so only hex digits are counted.
                string DataIn = DATAIN.Replace("0x", "").Replace(" ", "");

                // Appends '0' characters up to two per byte, e.g. LC '04' and data '12 34' give
                // '12340000'. Longer data is kept unchanged.
                if (DataIn.Length < (len * 2))
                {
                    for(int i = DataIn.Length; i < len * 2; i++)
                    {
                        DataIn += "0";
                    }
                }
                DATAIN = DataIn;
            }

            // Parts are joined in APDU order; absent parts are empty strings and vanish.
            RawApdu = CLA + INS + P1 + P2 + LC + DATAIN + LE;
            // '0x' and spaces are removed again because parts other than Data In can carry them.
            parent.SetApdu(RawApdu.Replace("0x", "").Replace(" ", ""));
            Close();
            base.Dispose();
        }

        private void textBoxForLe_TextChanged(object sender, EventArgs e)
        {
            LE = textBoxForLe.Text;
        }

        /// <summary>
        /// Holds the raw text; OK later removes '0x' and spaces before padding.
        /// </summary>
        private void textBoxForDataIn_TextChanged(object sender, EventArgs e)
        {
            DATAIN = textBoxForDataIn.Text;
        }

        /// <summary>
        /// Typed LC feeds the padding step in the OK handler.
        /// </summary>
        private void textBoxForLc_TextChanged(object sender, EventArgs e)
        {
            LC = textBoxForLc.Text;
        }

        /// <summary>
        /// Unlike the combo handler, this makes the label visible based on the heading alone, and
        /// it does no P1P2 lookup.
        /// </summary>
        private void textBoxForP2_TextChanged(object sender, EventArgs e)
        {
            P2 = textBoxForP2.Text;

            string cc = IniReadValue(sectionName, "P2");
            string[] AA = cc.Split(limit);
            DescriptionP2.Text = AA[0];
            if (DescriptionP2.Text.Length > 0)
                DescriptionP2.Visible = true;
            if (AA.Length > 1)
            {
                for (int i = 1; i < AA.Length; i++)
                {
                    if (AA[i].StartsWith(P2 + ":"))
                    {
                        string[] BB = AA[i].Split(desc);
                        if (BB.Length > 1)
                        {
                            DescriptionP2.Text += " : " + BB[1];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup as the P2 text handler, applied to the 'P1' key and DescriptionP1.
        /// </summary>
        private void textBoxForP1_TextChanged(object sender, EventArgs e)
        {
            P1 = textBoxForP1.Text;

            string cc = IniReadValue(sectionName, "P1");
            string[] AA = cc.Split(limit);
            DescriptionP1.Text = AA[0];
            if (DescriptionP1.Text.Length > 0)
                DescriptionP1.Visible = true;
            if (AA.Length > 1)
            {
                for (int i = 1; i < AA.Length; i++)
                {
                    if (AA[i].StartsWith(P1 + ":"))
                    {
                        string[] BB = AA[i].Split(desc);
                        if (BB.Length > 1)
                        {
                            DescriptionP1.Text += " : " + BB[1];
                        }
                    }
                }
            }
        }

        private void textBoxForIns_TextChanged(object sender, EventArgs e)
        {
            INS = textBoxForIns.Text;
        }

        private void textBoxForCla_TextChanged(object sender, EventArgs e)
        {
            CLA = textBoxForCla.Text;
        }

        /// <summary>
        /// Formats bytes as two-digit uppercase hex separated by single spaces, e.g. {0x01, 0xA2}
        /// gives '01 A2'. An empty array gives ''.
        /// </summary>
        private string createStrFromByteArray(byte[] byteArray)
        {
            string temp = "";
            if (byteArray.Length > 0)
            {
                // Stops before the last byte, which is added after the loop so no trailing space
                // appears.
                for (int i = 0; i < byteArray.Length-1; i++)
                {
                    temp += String.Format("{0:X02}", byteArray[i]) + " ";
                }
                temp += String.Format("{0:X02}", byteArray[byteArray.Length - 1]);
                return temp;
            }
            else return temp;
        }

        /// <summary>
        /// Win32 INI reader: it returns the given default when the section or key is missing, and
        /// truncates values to the buffer size.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal,
               int size, string filePath);

        /// <summary>
        /// Reads one key from apdu_description.cfg in the executable's folder. A missing file,
        /// section or key yields '' because that is the default passed.
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            System.Text.StringBuilder temp = new System.Text.StringBuilder(500);
            string exeAddress = System.Windows.Forms.Application.StartupPath;
            // The returned character count is not used; the buffer alone carries the result, so
            // values longer than 500 characters come back cut short.
            int i = GetPrivateProfileString(Section, Key, "", temp, 500, exeAddress + @"/apdu_description.cfg");
            return temp.ToString();
        }


    }
}
