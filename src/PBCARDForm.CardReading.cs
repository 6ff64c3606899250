using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;
using SpringCardPCSC;
using System.Xml;
using System.Xml.XPath;

using System.Data.OleDb;
using System.Data.Odbc;   // this is for ODBC connections


namespace TorteRix
{
    public partial class PBCARDForm : Form
    {
        private void CmdtreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.BackColor == Color.Gray)
                e.Cancel = true;
        }

        string createStrFromByteArray(byte[] byteArray)
        {
            string mystr = "";

            if (byteArray.Length <= 0)
                return mystr;

            for (int i = 0; i < byteArray.Length - 1; i++)
            {
                mystr += string.Format("{0:X02}", byteArray[i]) + " ";
            }
            mystr += string.Format("{0:X02}", byteArray[byteArray.Length - 1]);

            return mystr;
        }

        private void TorteRixForm_Shown(object sender, EventArgs e)
        {
        }

        private void TorteRixForm_FormClosed_old(object sender, FormClosedEventArgs e)
        {

            Cursor = Cursors.WaitCursor;

            if (scard != null)
            {
                scard.Disconnect();
                scard = null;
            }
            if (reader != null)
            {
                reader.StopMonitor();
                reader = null;
            }

            Cursor = Cursors.Default;
        }



        private void TimerOntick(object obj, EventArgs ea)
        {
            int i = 0;
            String lgth;
            String response;


            ImageList imageList = new ImageList();
            // The path for the images in the ImageList
            imageList.Images.Add(Image.FromFile("./icons/Folder-Blue-Misc.ico"));
            imageList.Images.Add(Image.FromFile("./icons/application.ico"));
            imageList.Images.Add(Image.FromFile("./icons/FCI.png"));
            imageList.Images.Add(Image.FromFile("./icons/Record.png"));
            imageList.Images.Add(Image.FromFile("./icons/EF-File.png"));
            imageList.Images.Add(Image.FromFile("./icons/Tag.png"));
            TreeView1.ImageList = imageList;

            if (ResponseAPDU == null)
                response = "";
            else
                response = ResponseAPDU.Replace(" ", "");

            switch (StateCARD)
            {

                case 0:
                    TreeView1.Nodes.Clear();
                    Add_cold_ATR_Node(scard.CardAtr.AsString(""));
                    if (warmOrNot)
                    {
                        Add_Warm_ATR_Node(scard.CardAtr.AsString(""));
                        warmOrNot = false;
                    }
                    PSE_Exist = 0;

                    ResultTextBox.SelectionColor = Color.Black;
                    ResultTextBox.AppendText("\n ACTION : ");
                    ResultTextBox.SelectionColor = Color.Green;
                    ResultTextBox.AppendText("SELECT PSE to check if method PSE is present");
                    RunApdu("00A404000E315041592E5359532E4444463031");
                    StateCARD = 1;
                    break;



                case 1:
                    if (response.Substring(0, 2).Equals("61"))
                    {
                        PSE_Exist = 1;
                        ResultTextBox.SelectionColor = Color.Black;
                        ResultTextBox.AppendText("\n ACTION : ");
                        ResultTextBox.SelectionColor = Color.Green;
                        TreeView1.Nodes[0].Nodes.Add("PSE");
                        lgth = response.Substring(response.Length - 2, 2);
                        ResultTextBox.AppendText("GET RESPONSE from SELECT PSE" + TableauAID[CptAID] + "(" + lgth + ")h bytes");
                        RunApdu("00C00000" + lgth);
                        buttonStepByStepNow.Text = "       SELECT PSE    ";
                        buttonStepByStep.Text = "       SELECT APPLICATION    ";
                        if (Tempo == true)
                        {
                            StateCARD = 2;
                        }

                    }
                    else
                    {
                        if (Tempo == true)
                        {
                            StateCARD = 6;
                        }
                    }
                    {
                        Tempo = false;
                    }
                    break;
                /*
                The directory entry has the implicit file of FDDF01 for file identification and information provided consists of Application Label and Application File Locator (see EMV'96, Section 9.3.4).
                The User Interface might want to present Application Label (recommended) or Application PAN (or both). It must extract the file control indication reference X from potentially several files found in the directory. FDDF01 may contain more than one such reference. At least one reference to payment system environment PSE FDDF01 must be found otherwise the PSE is not correctly personalised.
                The card responds normally with status SW1 SW2 = '6A83' if no correct directory has been found for the provided file name.
                 */
                case 2:
                    int index = response.IndexOf("8801");
                    String ByteNumber = response.Substring(index + 4, 2);
                    P2readPSE = Convert.ToInt32(ByteNumber, 16);
                    CptRecPSE = 1;
                    P2readPSE = P2readPSE * 8 + 4;

                    AddTAGAndNode(TreeView1.Nodes[0].Nodes[1], response.Substring(0, response.Length - 4));
                    TreeView1.Nodes[0].Nodes[1].Nodes.Add(ByteNumber);
                    TreeView1.Nodes[0].Nodes[1].ImageIndex = 1;
                    TreeView1.Nodes[0].Nodes[1].SelectedImageIndex = 1;
                    TreeView1.Nodes[0].Nodes[1].Nodes[0].ImageIndex = 2;
                    TreeView1.Nodes[0].Nodes[1].Nodes[0].SelectedImageIndex = 2;
                    TreeView1.Nodes[0].Nodes[1].Nodes[0].Nodes[0].ImageIndex = 5;
                    TreeView1.Nodes[0].Nodes[1].Nodes[0].Nodes[0].SelectedImageIndex = 5;
                    TreeView1.Nodes[0].Nodes[1].Nodes[0].Nodes[1].ImageIndex = 2;
                    TreeView1.Nodes[0].Nodes[1].Nodes[0].Nodes[1].SelectedImageIndex = 2;
                    TreeView1.Nodes[0].Nodes[1].Nodes[0].Nodes[1].Nodes[0].ImageIndex = 5;
                    TreeView1.Nodes[0].Nodes[1].Nodes[0].Nodes[1].Nodes[0].SelectedImageIndex = 5;
                    TreeView1.Nodes[0].Nodes[1].Nodes[0].Nodes[1].Nodes[1].ImageIndex = 5;
                    TreeView1.Nodes[0].Nodes[1].Nodes[0].Nodes[1].Nodes[1].SelectedImageIndex = 5;

                    if (Tempo == true)
                    {
                        StateCARD = 3;
                        Tempo = false;
                    }
                    break;


                case 3:
                    ResultTextBox.SelectionColor = Color.Black;
                    ResultTextBox.AppendText("\n ACTION : ");
                    ResultTextBox.SelectionColor = Color.Green;
                    ResultTextBox.AppendText("GET RECORD to get PSE record (" + CptRecPSE.ToString("X2") + ")");
                    RunApdu("00B2" + CptRecPSE.ToString("X2") + P2readPSE.ToString("X2") + "00");
                    if (Tempo == true)
                    {
                        StateCARD = 4;
                        Tempo = false;
                    }
                    break;


                case 4:
                    if (response.Substring(0, 2).Equals("6C"))
                    {
                        lgth = response.Substring(response.Length - 2, 2);
                        RunApdu("00B2" + CptRecPSE.ToString("X2") + P2readPSE.ToString("X2") + lgth);
                        CptRecPSE++;
                        StateCARD = 5;
                    }
                    else
                    {
                        if (CptRecPSE == 0)
                        {
                            if (Tempo == true)
                            {
                                StateCARD = 6;
                                Tempo = false;
                            }
                        }
                        else

                        {
                            CptAID = 0;
                            if (Tempo == true)
                            {
                                StateCARD = 7;
                                Tempo = false;
                            }
                        }
                    }
                    break;


                case 5:
                    AddTAGAndNode(TreeView1.Nodes[0].Nodes[1].Nodes[1], response.Substring(0, response.Length - 4));
                    TableauAID[CptAID] = response.Substring(response.IndexOf("4F07") + 4, 14);
                    CptAID++;
                    StateCARD = 3;

                    break;


                case 6:
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(".\\AIDList.xml");

                    // Create an XPathNavigator for the query
                    XPathNavigator nav = doc.CreateNavigator();

                    // Create an XPathNodeIterator over all "Application" elements.
                    XPathNodeIterator ni = nav.Select("/AIDList/Application");

                    // Iterate through the AIDs.
                    i = 0;

                    while (ni.MoveNext())
                    {
                        ni.Current.MoveToAttribute("AID", "");
                        TableauAID[i] = ni.Current.Value;
                        i++;
                    }
                    CptAID = 0;
                    StateCARD = 7;
                    break;


                case 7:
                    if (TableauAID[CptAID] != null)
                    {
                        buttonStepByStepNow.Text = "    SELECT APPLICATION   ";
                        buttonStepByStep.Text = "    READ DATA   ";
                        ResultTextBox.SelectionColor = Color.Black;
                        ResultTextBox.AppendText("\n ACTION : ");
                        ResultTextBox.SelectionColor = Color.Green;
                        ResultTextBox.AppendText("SELECT APPLICATION " + TableauAID[CptAID]);
                        RunApdu("00A4040007" + TableauAID[CptAID]);
                        StateCARD = 8;

                    }
                    else
                    {
                        StateCARD = 16;
                    }
                    break;


                case 8:
                    if (response.Substring(0, 2).Equals("61"))
                    {
                        ResultTextBox.SelectionColor = Color.Black;
                        ResultTextBox.AppendText("\n ACTION : ");
                        ResultTextBox.SelectionColor = Color.Green;
                        TreeView1.Nodes[0].Nodes.Add(TableauAID[CptAID]);
                        lgth = response.Substring(response.Length - 2, 2);
                        ResultTextBox.AppendText("GET RESPONSE from SELECTED" + TableauAID[CptAID] + "(" + lgth + ")h bytes");
                        RunApdu("00C00000" + lgth);
                        tag_AID = TableauAID[CptAID];
                        CptAID++;
                        StateCARD = 9;
                        Tempo = false;
                    }
                    else
                    {
                        if (TableauAID[CptAID + 1] != null)
                        {
                            CptAID++;
                            StateCARD = 7;
                        }
                        else
                        {
                            CptAID++;
                            CptNodeAID = 0;
                        }
                    }
                    break;

                case 9:
                    try
                    {
                        AddTAGAndNode(TreeView1.Nodes[0].Nodes[CptNodeAID + PSE_Exist + 1], response.Substring(0, response.Length - 4));
                    }
                    catch
                    {
                        ResultTextBox.AppendText("TreeView1.Nodes[0].Nodes[" + (CptNodeAID + PSE_Exist + 1) + "] " + response.Substring(0, response.Length - 4));
                    }

                    ResultTextBox.SelectionColor = Color.Black;
                    ResultTextBox.AppendText("\n ACTION : ");
                    ResultTextBox.SelectionColor = Color.Green;
                    ResultTextBox.AppendText("GET PROCESSING OPTIONS from AID:" + TableauAID[CptAID]);
                    RunApdu("80A80000028300");
                    StateCARD = 10;
                    break;


                case 10:
                    ResultTextBox.SelectionColor = Color.Black;
                    ResultTextBox.AppendText("\n ACTION : ");
                    ResultTextBox.SelectionColor = Color.Green;
                    lgth = response.Substring(response.Length - 2, 2);
                    ResultTextBox.AppendText("GET RESPONSE from GET PROCESSING OPTIONS(" + lgth + ")h bytes from AID:" + TableauAID[CptAID]);
                    RunApdu("00C00000" + lgth);
                    StateCARD = 11;
                    break;


                case 11:
                    AddTAGAndNode(TreeView1.Nodes[0].Nodes[CptNodeAID+PSE_Exist+1], response.Substring(0, response.Length - 4));
                    Establish_ListREAD_RECORD_APDU_to_Proceed(response);
                    CptReadRecord = 0;
                    if (Tempo == true)
                    {
                        StateCARD = 12;
                    }
                    break;


                case 12:
                    if (ReadRecordInstDarray[CptReadRecord].APDU != null)
                    {
                        StateCARD = 13;
                    }
                    else
                    {
                        CptNodeAID++;
                        if (Tempo == true && count == 0)
                        {
                            tabControlApdu.SelectedIndex = 1;
                            ValueAsciitextBox.Text = ValueAsciitextBox.Text + "ENTER PIN ...\r\n";
                            count++;
                            Tempo = false;
                             buttonConvAscii.Enabled = false;
                        }

                        if (Tempo == true && count == 1 && Step == 1)
                        {
                            tabControlApdu.SelectedIndex = 4;
                            count = 0;
                            Remplissage_TVR();
                            First_GenerateAC(ARQC_Crypto);
                            buttonConvAscii.Enabled = false;
                            Tempo = false;
                        }
                    }
                    break;


                case 13:
                    buttonStepByStepNow.Text = "    READ DATA    ";
                    buttonStepByStep.Text = "    VERIFY    ";
                    ResultTextBox.SelectionColor = Color.Black;
                    ResultTextBox.AppendText("\n ACTION : ");
                    ResultTextBox.SelectionColor = Color.Green;
                    ResultTextBox.AppendText("READ RECORD " + ReadRecordInstDarray[CptReadRecord].Record + "P2 " + ReadRecordInstDarray[CptReadRecord].Record);
                    RunApdu(ReadRecordInstDarray[CptReadRecord].APDU + "00");
                    StateCARD = 14;
                    break;



                case 14:
                    if (response.Substring(0, 2).Equals("6C"))
                    {
                        ResultTextBox.SelectionColor = Color.Black;
                        ResultTextBox.AppendText("\n ACTION : ");
                        ResultTextBox.SelectionColor = Color.Green;
                        lgth = response.Substring(response.Length - 2, 2);
                        ResultTextBox.AppendText("READ RECORD record size: (" + lgth + ")h bytes");
                        RunApdu(ReadRecordInstDarray[CptReadRecord].APDU + lgth);
                        Tempo = false;
                        if (Tempo == true)
                        {
                            StateCARD = 15;
                            Tempo = false;
                        }
                    }
                    else
                    {
                        if (Tempo == true)
                        {
                            StateCARD = 15;
                            Tempo = false;
                        }
                    }
                    break;


                case 15:
                    try
                    {
                        AddTAGAndNode(TreeView1.Nodes[ReadRecordInstDarray[CptReadRecord].Pos1].Nodes[ReadRecordInstDarray[CptReadRecord].Pos2].Nodes[ReadRecordInstDarray[CptReadRecord].Pos3].Nodes[ReadRecordInstDarray[CptReadRecord].Pos4], response.Substring(0, response.Length - 4));
                    }
                    catch
                    {
                        response.Substring(0, response.Length - 4);
                    }

                    CptReadRecord++;
                    StateCARD = 12;
                    break;

                case 16:
                    break;

            }
        }



        void ReadCard_Click(object sender, EventArgs e)
        {
            ResultTextBox.Clear();
            StateCARD = 0;
            CptAID = 0;
            CptReadRecord = 0;
            CptRecPSE = 0;
            this.CptNodeAID = 0;
            PSE_Exist = 0;
            Step = 0;
            count = 0;
            Code_Pin = "";
            Pin_Counter = 0;
            LentextBox.Clear();
            ValueAsciitextBox.Clear();
            ReadRecordInstDarray.Initialize();
            TableauAID.Initialize();

        }

        private void buttonXMLtest_Click(object sender, EventArgs e)
        {
            TLV[] tlv = new TLV[25];

            tlv[0].sTAG = "";
            string sTlv = "708193908190168DFEF495ABDEE88501384F8782F7D0928017BF7393E54604675B496FC8B6DE042CBA9A1D92443EE3ABAD20642AEDD1D6DDA8649CF55F5DD54872541916A3F19425A72846C8E197A111B136E7A23B26ACF7B9376016436727F4516E07987534F85502ABB44E95EE0B2914D6E045717149AEA4AF8C0BDB741F7875BF05B04306BBFC838DEBB95FDD9B79F9B8F59BA94B9000";

            TreeView1.Nodes.Add("PSE");

            AddTAGAndNode(TreeView1.Nodes[0], sTlv);
        }



        /// <summary>
        /// Returns TLV data
        /// </summary>
        /// <param name="sTLV">TLV string begins at TAG</param>
        /// <returns>TLV data</returns>
        TLV GetTLVData(string sTLV)
        {
            TLV tlv;

            int i = 0;


            tlv.sTAG = "";
            tlv.Longueur = 0;
            tlv.sTAGdescription = "";
            tlv.sValue = "";
            tlv.sStringNonInterprete = "";

            // Create an XmlDocument
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(".\\EMVElementList.xml");

            // Create an XPathNavigator for the query
            XPathNavigator nav = doc.CreateNavigator();

            i = 2;

            if (sTLV != "")
            {
                tlv.sTAG = sTLV.Substring(0, i);
                ResultTextBox.SelectionColor = Color.Green;
                // Create an XPathNodeIterator over the matching "EMVElement" elements.
                XPathNodeIterator ni = nav.Select("/EMVElementList/EMVElement[@Tag='" + tlv.sTAG + "']");

                switch (ni.Count)
                {
                    case 0: //Not found
                        i = i + 2;
                        if (sTLV.Length > 2)
                        {
                            tlv.sTAG = sTLV.Substring(0, i);
                            XPathNodeIterator ni1 = nav.Select("/EMVElementList/EMVElement[@Tag='" + tlv.sTAG + "']");

                            switch (ni1.Count)
                            {
                                case 0: //Not found
                                    tlv.sTAG = "";
                                    tlv.sTAGdescription = "";
                                    tlv.sValue = "";
                                    tlv.Longueur = 0;
                                    return tlv;

                                case 1: //found 1 Element
                                    while (ni1.MoveNext())
                                    {
                                        ni1.Current.MoveToAttribute("Description", "");
                                        tlv.sTAGdescription = ni1.Current.Value;
                                    }
                                    break;
                                default:
                                    break;
                            }

                            try
                            {
                                tlv.Longueur = Convert.ToInt32(sTLV.Substring(i, 2), 16);
                                tlv.sValue = sTLV.Substring(i + 2, tlv.Longueur * 2);
                                tlv.sStringNonInterprete = sTLV.Substring((i + 2) + tlv.Longueur * 2, sTLV.Length - ((i + 2) + tlv.Longueur * 2));
                            }
                            catch
                            {
                                tlv.sTAG = "";
                                tlv.Longueur = 0;
                                tlv.sTAGdescription = "";
                                tlv.sValue = "";
                                tlv.sStringNonInterprete = "";
                            }
                        }
                        else
                        {
                            tlv.sTAG = "";
                            tlv.Longueur = 0;
                            tlv.sTAGdescription = "";
                            tlv.sValue = "";
                            tlv.sStringNonInterprete = "";
                        }
                        break;

                    case 1: //found 1 Element
                        while (ni.MoveNext())
                        {
                            ni.Current.MoveToAttribute("Description", "");
                            tlv.sTAGdescription = ni.Current.Value;
                        }
                        switch (sTLV.Substring(0, i))
                        {
                            case "70":
                                if (sTLV.Substring(2, 2).Equals("81") == true)
                                {
                                    #region sTAG=70,2'... Tag 70
                                    i = i + 2;
                                    try
                                    {
                                        tlv.Longueur = Convert.ToInt32(sTLV.Substring(i, 2), 16);
                                        tlv.sValue = sTLV.Substring(i + 2, tlv.Longueur * 2);
                                        tlv.sStringNonInterprete = sTLV.Substring((i + 2) + tlv.Longueur * 2, sTLV.Length - ((i + 2) + tlv.Longueur * 2));
                                    }
                                    catch
                                    {
                                        tlv.Longueur = 0;
                                        tlv.sStringNonInterprete = "";
                                        tlv.sTAG = "";
                                        tlv.sTAGdescription = "";
                                        tlv.sValue = "";
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region  sTAG=70  ... Tag 70 
                                    try
                                    {
                                        tlv.Longueur = Convert.ToInt32(sTLV.Substring(i, 2), 16);
                                        tlv.sValue = sTLV.Substring(i + 2, tlv.Longueur * 2);
                                        tlv.sStringNonInterprete = sTLV.Substring((i + 2) + tlv.Longueur * 2, sTLV.Length - ((i + 2) + tlv.Longueur * 2));
                                    }
                                    catch
                                    {
                                        tlv.Longueur = 0;
                                        tlv.sStringNonInterprete = "";
                                        tlv.sTAG = "";
                                        tlv.sTAGdescription = "";
                                        tlv.sValue = "";
                                    }
                                    #endregion
                                }
                                break;

                            default:
                                {
                                    try
                                    {
                                        tlv.Longueur = Convert.ToInt32(sTLV.Substring(i, 2), 16);
                                        tlv.sValue = sTLV.Substring(i + 2, tlv.Longueur * 2);
                                        tlv.sStringNonInterprete = sTLV.Substring((i + 2) + tlv.Longueur * 2, sTLV.Length - ((i + 2) + tlv.Longueur * 2));
                                    }
                                    catch
                                    {
                                        tlv.Longueur = 0;
                                        tlv.sStringNonInterprete = "";
                                        tlv.sTAG = "";
                                        tlv.sTAGdescription = "";
                                        tlv.sValue = "";
                                    }
                                }
                                break;
                        }
                        break;

                    default:
                        break;
                }
            }
            else
            {
                tlv.Longueur = 0;
                tlv.sStringNonInterprete = "";
                tlv.sTAG = "";
                tlv.sTAGdescription = "";
                tlv.sValue = "";
            }
            return tlv;
        }

        /// <summary>
        /// Add data to a node
        /// </summary>
        /// <param name="ParentNode">The parent node for the added node</param>
        /// <param name="SubStringTLV">Data to add</param>
        private void AddTAGAndNode(System.Windows.Forms.TreeNode ParentNode, string SubStringTLV)
        {

            TLV[] tlv1 = new TLV[50];

            int i = 0;


            for (i = 0; i < 50; i++)
            {
                tlv1[i].sTAG = "";
                tlv1[i].sTAGdescription = "";
                tlv1[i].Longueur = 0;
                tlv1[i].sValue = "";
                tlv1[i].sStringNonInterprete = "";
            }

            ParentNode.ImageIndex = 1;
            ParentNode.SelectedImageIndex = 1;


            i = 0;

            tlv1[0] = GetTLVData(SubStringTLV);


            while (!tlv1[i].sStringNonInterprete.Equals(""))
            {
                tlv1[i + 1] = GetTLVData(tlv1[i].sStringNonInterprete);
                i++;
            }
            i = 0;

            while (!tlv1[i].sValue.Equals(""))
            {
                if (tlv1[i].sTAG != "")
                {
                    System.Windows.Forms.TreeNode TempNode = new TreeNode(tlv1[i].sTAG + " - " + tlv1[i].sTAGdescription + ": \"" + tlv1[i].sValue + "\" Length = " + tlv1[i].Longueur);
                    TempNode.ImageIndex = 2;
                    TempNode.SelectedImageIndex = 2;

                    ParentNode.Nodes.Add(TempNode);
                    if (tlv1[i].sTAG == "9F0F")
                    {


                        Iac_Online = "F" + tlv1[i].sValue;


                        binaryIac_Online = Convert.ToString(Convert.ToInt64(Iac_Online, 16), 2);
                        binaryIac_Online = binaryIac_Online.Remove(0, 4);
                        Remplissage_Iac_Online();

                            Remplissage_Iac_Denial();
                    }


                    if (tlv1[i].sTAG.Length == 2)
                    {


                        if (tlv1[i].sTAG == "8C")
                        {
                            Cdol1 = tlv1[i].sValue;
                            L_Cdol1 = tlv1[i].Longueur.ToString();

                        }


                        if (tlv1[i].sTAG == "8D")
                        {
                            Cdol2 = tlv1[i].sValue;
                            L_Cdol2 = tlv1[i].Longueur.ToString();

                        }

                        if (tlv1[i].sTAG == "8E")
                        {
                            Cvm_list = tlv1[i].sValue;
                            Remplissage_CVM_list();
                            Remplissage_AIP();
                            AFL_Description.Text = AFL_temp;
                            AFL_Description.BackColor = Color.Yellow;
                        }

                        if (tlv1[i].sTAG == "50")
                        {
                            tag_label = HexString2Ascii(tlv1[i].sValue);
                        }

                        if (tlv1[i].sTAG == "89")
                        {
                            tag_auto = HexString2Ascii(tlv1[i].sValue);
                        }

                        if (tlv1[i].sTAG == "5A")
                        {
                            tag_PAN = tlv1[i].sValue;
                        }

                        if (tlv1[i].sTAG.Substring(0, 2).Equals("82"))
                            Add_AIP_Node(TempNode, tlv1[i].sValue);
                    }
                    if (tlv1[i].sTAG.Length == 4)
                    {
                        if (tlv1[i].sTAG == "5F24")
                        {
                            tag_expiration = tlv1[i].sValue;
                        }
                        if (tlv1[i].sTAG.Substring(0, 4).Equals("9F07"))
                        {
                            Add_AUC_Node(TempNode, tlv1[i].sValue);
                            AUC_Bin = Convert.ToString(Convert.ToInt64(tlv1[i].sValue, 16), 2);
                            Remplissage_AUC();

                        }

                        if (tlv1[i].sTAG.Substring(0, 4).Equals("9F0D"))
                        {
                            Add_IAC_Node(TempNode, tlv1[i].sValue);
                            Iac_Default = "F" + tlv1[i].sValue;
                            binaryIac_Default = Convert.ToString(Convert.ToInt64(Iac_Default, 16), 2);
                            binaryIac_Default = binaryIac_Default.Remove(0, 4);

                            Remplissage_Iac_Default();
                        }
                        if (tlv1[i].sTAG.Substring(0, 4).Equals("9F0E"))
                        {
                            Add_IAC_Node(TempNode, tlv1[i].sValue);
                            Iac_Denial = "F" + tlv1[i].sValue;
                            binaryIac_Denial = Convert.ToString(Convert.ToInt64(Iac_Denial, 16), 2);
                            binaryIac_Denial = binaryIac_Denial.Remove(0, 4);
                        }
                        if (tlv1[i].sTAG.Substring(0, 4).Equals("9F0F"))
                        {
                            Add_IAC_Node(TempNode, tlv1[i].sValue);
                        }
                    }

                    {
                        if (GetTLVData(tlv1[i].sValue).sValue != "")
                        {
                            switch (tlv1[i].sTAG.Substring(0, 2))
                            {
                                case "8C":
                                    break;

                                case "8D":
                                    break;

                                default:
                                    AddTAGAndNode(TempNode, tlv1[i].sValue);
                                    ParentNode.ImageIndex = 2;
                                    ParentNode.SelectedImageIndex = 2;
                                    break;
                            }
                        }
                    }
                }
                i++;
            }
        }


        private void Establish_ListREAD_RECORD_APDU_to_Proceed(string GET_PROCCESSING_OPTIONS_Response)
        {
            int lastRecord, j, k, l;
            int CptRead = 0;
            if (ResponseAPDU == null)
                ResponseAPDUNoSpace = "";
            else
                ResponseAPDUNoSpace = ResponseAPDU.Replace(" ", "");


            int Pos4;


            switch (GET_PROCCESSING_OPTIONS_Response.Substring(0, 2))
            {
                // Since VSDC Release 1.4, the GET PROCESSING OPTIONS response can also be formatted as a constructed TLV object.
                //Otherwise, it indicates that the response APDU is formatted as a primitive data object
                case "80":
                    {
                        Add_AIP_Node(TreeView1.Nodes[0].Nodes[CptNodeAID + PSE_Exist + 1].Nodes[1].Nodes.Add("Application Interchange Profile:  " + ResponseAPDUNoSpace.Substring(4, 4) + " (2 bytes) "), ResponseAPDUNoSpace.Substring(4, 4));
                        TreeView1.Nodes[0].Nodes[CptNodeAID + PSE_Exist + 1].Nodes[1].Nodes.Add("Application FILE Locator :  " + ResponseAPDUNoSpace.Substring(8, ResponseAPDUNoSpace.Length - 12) + " (" + (ResponseAPDUNoSpace.Length / 2 - 6) + " bytes)");

                        NbFichiersParAID = (GET_PROCCESSING_OPTIONS_Response.Length - 12) / 8;

                        AFL_temp = ResponseAPDUNoSpace.Substring(8, ResponseAPDUNoSpace.Length - 12);
                        for (l = 0; l < NbFichiersParAID; l++)
                        {
                            Pos4 = Convert.ToInt32(GET_PROCCESSING_OPTIONS_Response.Substring(8 * l + 8, 2), 16);
                            Pos4 = Pos4 - Pos4 % 8 + 4;

                            j = Convert.ToInt32(GET_PROCCESSING_OPTIONS_Response.Substring(8 * l + 8, 2), 16);

                            j = (j - j % 8) / 8;
                            k = Convert.ToInt32(GET_PROCCESSING_OPTIONS_Response.Substring(8 * l + 10, 2), 16);

                            lastRecord = Convert.ToInt32(GET_PROCCESSING_OPTIONS_Response.Substring(8 * l + 12, 2), 16);

                            TreeView1.Nodes[0].Nodes[CptNodeAID + PSE_Exist + 1].Nodes.Add("Elementary File - " + j.ToString("X2"));
                            for (int p = k; p < lastRecord + 1; p++)
                            {
                                ReadRecordInstDarray[CptRead].Fichier = j.ToString("X2");
                                ReadRecordInstDarray[CptRead].Record = p.ToString("X2");
                                ReadRecordInstDarray[CptRead].APDU = "00B2" + p.ToString("X2") + Pos4.ToString("X2");
                                ReadRecordInstDarray[CptRead].Pos1 = 0;
                                ReadRecordInstDarray[CptRead].Pos2 = CptNodeAID + PSE_Exist + 1;
                                ReadRecordInstDarray[CptRead].Pos3 = l + 2;
                                ReadRecordInstDarray[CptRead].Pos4 = p - k;
                                TreeView1.Nodes[0].Nodes[CptNodeAID + PSE_Exist + 1].Nodes[l + 2].Nodes.Add("record: " + p.ToString("X1"));
                                TreeView1.Nodes[0].Nodes[CptNodeAID + PSE_Exist + 1].Nodes[l + 2].Nodes[0].ImageIndex = 3;

                                TreeView1.Nodes[0].Nodes[CptNodeAID + PSE_Exist + 1].Nodes[l + 2].ImageIndex = 4;
                                TreeView1.Nodes[0].Nodes[CptNodeAID + PSE_Exist + 1].Nodes[l + 2].SelectedImageIndex = 4;

                                CptRead++;
                            }
                        }

                        return;
                    }

                case "77":
                    {
                        NbFichiersParAID = (GET_PROCCESSING_OPTIONS_Response.Length - 20) / 8;
                        for (l = 0; l < NbFichiersParAID; l++)
                        {
                            Pos4 = Convert.ToInt32(GET_PROCCESSING_OPTIONS_Response.Substring(8 * l + 16, 2), 16);
                            Pos4 = Pos4 - Pos4 % 8 + 4;
                            j = Convert.ToInt32(GET_PROCCESSING_OPTIONS_Response.Substring(8 * l + 16, 2), 16);
                            j = (j - j % 8) / 8;
                            k = Convert.ToInt32(GET_PROCCESSING_OPTIONS_Response.Substring(8 * l + 18, 2), 16);
                            lastRecord = Convert.ToInt32(GET_PROCCESSING_OPTIONS_Response.Substring(8 * l + 20, 2), 16);
                            TreeView1.Nodes[0].Nodes[CptNodeAID + PSE_Exist + 1].Nodes.Add(j.ToString("X2"));
                            for (int p = k; p < lastRecord + 1; p++)
                            {
                                ReadRecordInstDarray[CptRead].Fichier = j.ToString("X2");
                                ReadRecordInstDarray[CptRead].Record = p.ToString("X2");
                                ReadRecordInstDarray[CptRead].APDU = "00B2" + p.ToString("X2") + Pos4.ToString("X2");
                                ReadRecordInstDarray[CptRead].Pos1 = 0;
                                ReadRecordInstDarray[CptRead].Pos2 = CptNodeAID + PSE_Exist + 1;
                                ReadRecordInstDarray[CptRead].Pos3 = l + 2;
                                ReadRecordInstDarray[CptRead].Pos4 = p - k;

                                try
                                {
                                    TreeView1.Nodes[0].Nodes[CptNodeAID + PSE_Exist + 1].Nodes[l + 2].Nodes.Add("record " + p.ToString("X1"));

                                }
                                catch
                                {
                                    ResultTextBox.AppendText("record " + p.ToString("X1"));
                                }

                                CptRead++;
                            }
                        }
                        return;
                    }

                default:
                    return;
            }
        }



        public static string convDecBin(int dec)
        {
            string s = "";
            int fact;
            int restedec;
            do
            {
                fact = 0;
                restedec = dec;
                while ((restedec != 1) && (restedec != 0))
                {
                    restedec = restedec - 2;
                    fact = fact + 1;
                }
                s = Convert.ToString(dec - 2 * fact) + s;
                dec = fact;
            } while (dec != 0);
            return s;
        }


        public string HexString2Ascii(string hexString)
        { StringBuilder sb = new StringBuilder(); for (int i = 0; i <= hexString.Length - 2; i += 2) { sb.Append(Convert.ToChar(int.Parse(hexString.Substring(i, 2), System.Globalization.NumberStyles.HexNumber))); } return sb.ToString(); }
    }
}
