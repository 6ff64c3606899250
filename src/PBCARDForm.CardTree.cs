/*
 * Turns raw card data from a smart-card session into readable lines in TreeView1, and drives the
 * step-by-step transaction screen from the form's combo boxes. convHexBin turns hex text into a
 * bit string, and every bit decoder here (AUC, AIP, IAC, ATR) reads single characters of that
 * string by position. Add_cold_ATR_Node builds the root and cold-reset branch that
 * Add_Warm_ATR_Node and Add_TA1_from_ATR later index into, so the cold parse must run first on an
 * empty tree. LaunchWriting walks the finished tree recursively into an XML file. The combo-box
 * handlers update labels, colours, tickets and shared fields such as Server_Select and AIP_Bin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using TorteRix;
using SpringCardPCSC;

namespace TorteRix
{
    public partial class PBCARDForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the bit string one hex digit at a time, most significant digit first, so bit n of
        /// the value counting from the left is character n of the result. Only the characters 0-9
        /// and upper-case A-F are accepted; a lower-case letter or any other character reaches
        /// Convert.ToInt32 in the default branch, which throws a FormatException. An empty input
        /// returns an empty string.
        /// </summary>
        public string convHexBin(string Hex)
        {
            string digit;
            string nibble;
            string binary = "";

            for (int i = 0; i < Hex.Length; i++)
            {
                digit = Convert.ToString(Hex[i]);
                nibble = "";
                switch (digit)
                {
                    case "A": nibble += convDecBin(10); break;
                    case "B": nibble += convDecBin(11); break;
                    case "C": nibble += convDecBin(12); break;
                    case "D": nibble += convDecBin(13); break;
                    case "E": nibble += convDecBin(14); break;
                    case "F": nibble += convDecBin(15); break;
                    // Digits 0-9 go through Convert.ToInt32 on the one-character string, so "7"
                    // gives 7 before it is passed to convDecBin.
                    default: nibble += convDecBin(Convert.ToInt32(digit)); break;
                }

                // Left-pads the nibble with zeros to four characters, so a short result such as
                // "11" becomes "0011". This keeps every hex digit on a four-character boundary,
                // which the fixed Substring positions in the decoders below depend on.
                if (nibble.Length < 4)
                {
                    for (int j = nibble.Length; j < 4; j++)
                    {
                        nibble = "0" + nibble;
                    }
                }

                binary += nibble;
            }
            return binary;
        }

        /// <summary>
        /// Adds exactly ten child lines under ParentNode, one per bit, in bit order, each stating
        /// either the allowed or the NOT allowed form. Only the first ten bits are read, so the hex
        /// text needs at least three digits; a shorter string makes Substring throw
        /// ArgumentOutOfRangeException before the remaining lines are added. Example: "FF00" gives
        /// eight "Valid" lines followed by two "cashback NOT allowed" lines.
        /// </summary>
        private void Add_AUC_Node(TreeNode ParentNode, string AUC_9F07)
            {   
                // Position 0 of AUCbin is the top bit of the first hex digit, so positions 0-7
                // cover the first byte and 8-9 the top two bits of the second.
                string  AUCbin = convHexBin(AUC_9F07);

                            if (AUCbin.Substring(0,1).Equals("1")) ParentNode.Nodes.Add("Valid for domestic cash transactions");
                            else                                   ParentNode.Nodes.Add("NOT Valid for domestic cash transactions");
                
                            if (AUCbin.Substring(1,1).Equals("1")) ParentNode.Nodes.Add("Valid for international cash transactions");
                            else                                   ParentNode.Nodes.Add("NOT Valid for international cash transactions");

                            if (AUCbin.Substring(2,1).Equals("1")) ParentNode.Nodes.Add("Valid for domestic goods");
                            else                                   ParentNode.Nodes.Add("NOT Valid for domestic goods");

                            if (AUCbin.Substring(3,1).Equals("1")) ParentNode.Nodes.Add("Valid for international goods");
                            else                                   ParentNode.Nodes.Add("NOT Valid for international goods");

                            if (AUCbin.Substring(4,1).Equals("1")) ParentNode.Nodes.Add("Valid for domestic services");
                            else                                   ParentNode.Nodes.Add("NOT Valid for domestic services");

                            if (AUCbin.Substring(5,1).Equals("1")) ParentNode.Nodes.Add("Valid for international services");
                            else                                   ParentNode.Nodes.Add("NOT Valid for international services");

                            if (AUCbin.Substring(6,1).Equals("1")) ParentNode.Nodes.Add("Valid at ATMs");
                            else                                   ParentNode.Nodes.Add("NOT Valid at ATMs");

                            if (AUCbin.Substring(7,1).Equals("1")) ParentNode.Nodes.Add("Valid at terminals other than ATMs");
                            else                                   ParentNode.Nodes.Add("NOT Valid at terminals other than ATMs");

                            // Positions 8 and 9 are the first two bits of the second byte; its
                            // remaining six bits are not shown.
                            if (AUCbin.Substring(8,1).Equals("1")) ParentNode.Nodes.Add("Domestic cashback allowed");
                            else                                   ParentNode.Nodes.Add("Domestic cashback NOT allowed");

                            if (AUCbin.Substring(9,1).Equals("1")) ParentNode.Nodes.Add("International cashback allowed");
                            else                                   ParentNode.Nodes.Add("International cashback NOT allowed");
 
            } 

           /// <summary>
           /// Adds six child lines under ParentNode, for bit positions 1, 2, 3, 4, 5 and 7 of the
           /// first byte, and sets the parent's ImageIndex to 5 whichever way each bit reads. Needs
           /// at least two hex digits, since position 7 is the eighth character. Example: "5C00"
           /// gives "01011100", so SDA, cardholder verification, terminal risk management and
           /// issuer authentication read as supported, while DDA and CDA read as NOT supported.
           /// </summary>
           private void Add_AIP_Node(TreeNode ParentNode, string AIP_82) 
                    {   
                        string AIPb;

                         AIPb = convHexBin(AIP_82);
                        
                        // Keeps the whole bit string in the AIP_Bin field, so other code on the
                        // form can read the profile after this call without decoding it again.
                        AIP_Bin = AIPb; 
                     
                    // Position 0 is not decoded, so the first child line always concerns position
                    // 1.
                    if (AIPb.Substring(1,1).Equals("1")) { ParentNode.Nodes.Add("SDA supported");
                                                           ParentNode.ImageIndex=5;
                    }
                    else                                 { ParentNode.Nodes.Add("SDA NOT supported");
                                                            ParentNode.ImageIndex=5;
                    }
                
                    if (AIPb.Substring(2,1).Equals("1")) { ParentNode.Nodes.Add("DDA supported");
                                                           ParentNode.ImageIndex=5;
                    }
                    else                             { ParentNode.Nodes.Add("DDA NOT supported");
                                                       ParentNode.ImageIndex=5;
                    }
                
                    if (AIPb.Substring(3,1).Equals("1")){ ParentNode.Nodes.Add("Cardholder verification is supported");
                                                          ParentNode.ImageIndex=5;
                    }
                    else                                { ParentNode.Nodes.Add("Cardholder verification is NOT supported");
                                                          ParentNode.ImageIndex=5;
                    }

                    if (AIPb.Substring(4,1).Equals("1")){ ParentNode.Nodes.Add("Terminal risk management is to be performed");
                                                          ParentNode.ImageIndex=5;
                    }
                    else                                { ParentNode.Nodes.Add("Terminal risk management is NOT to be performed");
                                                          ParentNode.ImageIndex=5;
                    }
                
                    if (AIPb.Substring(5,1).Equals("1")){ ParentNode.Nodes.Add("Issuer authentication is supported");
                                                          ParentNode.ImageIndex=5;
                    }
                    else                                { ParentNode.Nodes.Add("Issuer authentication is NOT supported");
                                                          ParentNode.ImageIndex=5;
                    }

                    // Position 6 is skipped, so CDA is taken from the last bit of the first byte.
                    if (AIPb.Substring(7,1).Equals("1")){ ParentNode.Nodes.Add("CDA supported");
                                                          ParentNode.ImageIndex=5;
                    }
                    else                                { ParentNode.Nodes.Add("CDA is NOT supported");
                                                          ParentNode.ImageIndex=5;
                    }
            }

           /// <summary>
           /// Adds 26 child lines, one for each decoded bit position in bit order, reading
           /// positions up to 35, so the hex text needs at least nine digits or Substring throws.
           /// Positions 6-7, 13-15, 22-23 and 29-31 are skipped, so byte boundaries fall at 8, 16,
           /// 24 and 32. Each line says either Take Action or Do Not Take Action for that
           /// condition.
           /// </summary>
           private void Add_IAC_Node(TreeNode ParentNode, string IAC_Value) 
                    {   
                        string IACb; 

                         IACb = convHexBin(IAC_Value);
                        
                      if (IACb.Substring(0,1).Equals("1")) ParentNode.Nodes.Add("Take Action If Offline data authentication was not performed");
                      else                                 ParentNode.Nodes.Add("Do Not Take Action If Offline data authentication was not performed");

                      if (IACb.Substring(1,1).Equals("1")) ParentNode.Nodes.Add("Take Action If SDA failed");
                      else                                 ParentNode.Nodes.Add("Do Not Take Action If SDA failed");

                      if (IACb.Substring(2,1).Equals("1")) ParentNode.Nodes.Add("Take Action If ICC data missing");
                      else                                 ParentNode.Nodes.Add("Do Not Take Action If ICC data missing");

                      if (IACb.Substring(3,1).Equals("1")) ParentNode.Nodes.Add("Take Action If Card appears on terminal exception file 23");
                      else                                 ParentNode.Nodes.Add("Do Not Take Action If Card appears on terminal exception file 23");

                      if (IACb.Substring(4,1).Equals("1")) ParentNode.Nodes.Add("Take Action If DDA failed");
                      else                                 ParentNode.Nodes.Add("Do Not Take Action If DDA failed");

                      if (IACb.Substring(5,1).Equals("1")) ParentNode.Nodes.Add("Take Action If CDA failed");
                      else                                 ParentNode.Nodes.Add("Do Not Take Action If CDA failed");


                      // Byte 2 starts here at position 8; positions 6 and 7 of byte 1 produce no
                      // line.
                      if (IACb.Substring(8,1).Equals("1")) ParentNode.Nodes.Add("Take Action If ICC and terminal have different application versions");
                      else                                 ParentNode.Nodes.Add("Do not Take Action If ICC and terminal have different application versions");

                      if (IACb.Substring(9,1).Equals("1")) ParentNode.Nodes.Add("Take Action If Expired application");
                      else                                 ParentNode.Nodes.Add("Do Not Take Action If Expired application");

                      if (IACb.Substring(10,1).Equals("1")) ParentNode.Nodes.Add("Take Action If Application not yet effective");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action If Application not yet effective");

                      if (IACb.Substring(11,1).Equals("1")) ParentNode.Nodes.Add("Take Action If Requested service not allowed for card product");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action If Requested service not allowed for card product");

                      if (IACb.Substring(12,1).Equals("1")) ParentNode.Nodes.Add("Take Action If New card");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action If New card");

                      // Byte 3 starts at position 16; positions 13-15 of byte 2 produce no line.
                      if (IACb.Substring(16,1).Equals("1")) ParentNode.Nodes.Add("Take Action If Cardholder verification was not successful");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action If Cardholder verification was not successful");

                      if (IACb.Substring(17,1).Equals("1")) ParentNode.Nodes.Add("Take Action If Unrecognised CVM");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action If Unrecognised CVM");

                      if (IACb.Substring(18,1).Equals("1")) ParentNode.Nodes.Add("Take Action If PIN Try Limit exceeded");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action If PIN Try Limit exceeded");

                      if (IACb.Substring(19,1).Equals("1")) ParentNode.Nodes.Add("Take Action If PIN entry required and PIN pad not present or not working");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action If PIN entry required and PIN pad not present or not working");

                      if (IACb.Substring(20,1).Equals("1")) ParentNode.Nodes.Add("Take Action If PIN entry required and PIN pad present, but PIN was not entered");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action If PIN entry required and PIN pad present, but PIN was not entered");

                      if (IACb.Substring(21,1).Equals("1")) ParentNode.Nodes.Add("Take Action if Online PIN entered");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action if Online PIN entered");

                      // Byte 4 starts at position 24; positions 22 and 23 of byte 3 produce no
                      // line.
                      if (IACb.Substring(24,1).Equals("1")) ParentNode.Nodes.Add("Take Action if Transaction exceeds floor limit");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action if Transaction exceeds floor limit");

                      if (IACb.Substring(25,1).Equals("1")) ParentNode.Nodes.Add("Take Action if Lower consecutive offline limit exceeded");
                      else                               ParentNode.Nodes.Add("Do Not Take Action if Lower consecutive offline limit exceeded");

                      if (IACb.Substring(26,1).Equals("1")) ParentNode.Nodes.Add("Take Action if Upper consecutive offline limit exceeded");
                      else                                 ParentNode.Nodes.Add("Do Not Take Action if Upper consecutive offline limit exceeded");

                      if (IACb.Substring(27,1).Equals("1")) ParentNode.Nodes.Add("Take Action if Transaction selected randomly for online processing");
                      else                                ParentNode.Nodes.Add("Do Not Take Action if Transaction selected randomly for online processing");

                      if (IACb.Substring(28,1).Equals("1")) ParentNode.Nodes.Add("Take Action if Merchant forced transaction online");
                      else                                 ParentNode.Nodes.Add("Do Not Take Action if Merchant forced transaction online");

                      // Byte 5 starts at position 32; positions 29-31 of byte 4 produce no line,
                      // and only four bits of this byte are read.
                      if (IACb.Substring(32,1).Equals("1")) ParentNode.Nodes.Add("Take Action if Default TDOL used");
                      else                                 ParentNode.Nodes.Add("Do Not Take Action if Default TDOL used");

                      if (IACb.Substring(33,1).Equals("1")) ParentNode.Nodes.Add("Take Action if Issuer authentication failed");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action if Issuer authentication failed");

                      if (IACb.Substring(34,1).Equals("1")) ParentNode.Nodes.Add("Take Action if Script processing failed before final GENERATE AC");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action if Script processing failed before final GENERATE AC");

                      if (IACb.Substring(35,1).Equals("1")) ParentNode.Nodes.Add("Take Action if Script processing failed after final GENERATE AC");
                      else                                  ParentNode.Nodes.Add("Do Not Take Action if Script processing failed after final GENERATE AC");

                                                
                    }


         /// <summary>
         /// Decodes a warm-reset ATR into a branch nested under the cold-reset node. It depends on
         /// Add_cold_ATR_Node having run first and having left exactly two children (TS and T0)
         /// under TreeView1.Nodes[0].Nodes[0], so that the line added here lands at index 2. Any
         /// extra child there, such as a "NOT EMV CARD" line, makes Nodes[2] refer to a different
         /// node, or to none.
         /// </summary>
         private void Add_Warm_ATR_Node(string Msg_warm_ATR)
            {   
                // The label shows scard.CardAtr rather than Msg_warm_ATR, while all the decoding
                // below reads Msg_warm_ATR, so the two strings should describe the same reset.
                TreeView1.Nodes[0].Nodes[0].Nodes.Add
               ("ATR < < WARM RESET > > : " + scard.CardAtr.AsString(""));

                int lgHisto;
                int tkb = 0;

                        // The first two characters are TS. 3B also sets the root image to index 0;
                        // 3F and any other value leave the root image unchanged.
                        switch (Msg_warm_ATR.Substring(0,2))
                        {
                            case ("3B"): { TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes.Add("TS=3B: Direct convention");
                                           TreeView1.Nodes[0].ImageIndex=0;
                                           TreeView1.Nodes[0].SelectedImageIndex=0;
                            }
                                        break;
                            case ("3F"): TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes.Add("TS=3F: Inverse convention");
                                        break;
                            default: TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes.Add("NOT EMV CARD");
                                        break;
                        }

                // The T0 line becomes child 1 of the warm branch, and TA1 through the historical
                // bytes are all added under it.
                TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes.Add("T0=" + Msg_warm_ATR.Substring(2,2));
                                  TreeView1.Nodes[0].Nodes[0].ImageIndex=1;
                                  TreeView1.Nodes[0].Nodes[0].SelectedImageIndex=1;

                // Tb holds the four bits of T0's high nibble (character 2). Position 3 flags TA1,
                // 2 flags TB1, 1 flags TC1 and 0 flags TD1. They are checked in TA1..TD1 order
                // because the interface bytes follow T0 in that order.
                string Tb = convHexBin(Msg_warm_ATR.Substring(2,1));

                // tkb counts the interface bytes already read, and each byte is taken at character
                // 4 + 2*tkb, after TS and T0. Example: T0=65 gives Tb "0110", so TA1 is absent,
                // TB1 is read at 4, TC1 at 6, TD1 is absent, and the historical bytes start at 8.
                switch (Tb.Substring(3,1))
                {
                    case ("0"): { TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes.Add("TA1 NOT present");
                                }
                                    break;
                    case ("1"): { TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes.Add("TA1=  " + Msg_warm_ATR.Substring(4+tkb*2,2));
                                 tkb += 1;
                                }
                                break;
                    default: TreeView1.Nodes[0].Nodes[0].Nodes.Add("NOT EMV CARD");
                                break;
                }

                // Reads TB1 at the offset left after TA1, so it comes from character 4 when TA1 is
                // absent and from 6 when it is present.
                switch (Tb.Substring(2,1))
                {
                case ("0"): { TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes.Add("TB1 NOT present");
                            } 
                                break;
                case ("1"): { TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes.Add("TB1:" + Msg_warm_ATR.Substring(4+tkb*2,2));
                                tkb += 1;
                            }
                        break;
                default: TreeView1.Nodes[0].Nodes[0].Nodes.Add("NOT EMV CARD");
                        break;
                }

                // Depends on the tkb increments above: with TA1 and TB1 both present, TC1 comes
                // from character 8.
                switch (Tb.Substring(1,1))
                {
                    case ("0"): { TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes.Add("TC1 NOT present");
                                 
                                }
                        break;
                    case ("1"): { TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes.Add("TC1:" + Msg_warm_ATR.Substring(4+2*tkb,2));
                                  tkb += 1;
                                }
                        break;
                    default: TreeView1.Nodes[0].Nodes[0].Nodes.Add("NOT EMV CARD");
                        break;
                }

                // Only TD1 itself is counted in tkb; the interface bytes TD1 may announce are not
                // stepped over, so the historical offset below moves on by TD1 alone.
                switch (Tb.Substring(0,1))
                {
                    case ("0"): { TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes.Add("TD1 NOT present");
                                 
                                }
                        break;
                    case ("1"): { TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes.Add("TD1:" + Msg_warm_ATR.Substring(4+2*tkb,2));
                                  tkb += 1;
                                }
                        break;
                    default: TreeView1.Nodes[0].Nodes[0].Nodes.Add("NOT EMV CARD");
                        break;
                }

                // The low nibble of T0 (character 3) is the historical byte count, converted here
                // from one hex digit: "5" gives 5 and "F" gives 15. As in convHexBin, only
                // upper-case letters are accepted.
                switch (Msg_warm_ATR.Substring(3,1))
                {
                    case("A"): lgHisto=10; break;
                    case("B"): lgHisto=11; break;
                    case("C"): lgHisto=12; break;
                    case("D"): lgHisto=13; break;
                    case("E"): lgHisto=14; break;
                    case("F"): lgHisto=15; break;
                    default: lgHisto=Convert.ToInt32(Msg_warm_ATR.Substring(3,1)); break;
                 }

                     // Takes lgHisto bytes as 2*lgHisto characters after the interface bytes. The
                     // string must hold at least 4 + 2*tkb + 2*lgHisto characters or Substring
                     // throws. Example: "3B65" with TB1 and TC1 present reads 10 characters from
                     // index 8.
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes.Add("Historical bytes present: " + Msg_warm_ATR.Substring(4+tkb*2,lgHisto*2) + " (" + lgHisto + " bytes)");


                     // Each call adds another subscription. Because the handler clears both text
                     // boxes before it appends, extra invocations leave the same text behind.
                     TreeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);

                     // These fixed indexes need the T0 node to hold at least five children (TA1,
                     // TB1, TC1, TD1, historical). That holds whenever each presence switch took
                     // its "0" or "1" case.
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].ImageIndex=1;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].SelectedImageIndex=1;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[0].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[0].SelectedImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].ImageIndex=2;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].SelectedImageIndex=2;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes[0].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes[1].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes[2].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes[3].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes[4].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes[0].SelectedImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes[1].SelectedImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes[2].SelectedImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes[3].SelectedImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[2].Nodes[1].Nodes[4].SelectedImageIndex=5;

            }

        
         /// <summary>
         /// Creates the tree's root and the cold-reset branch that every later ATR method indexes
         /// into. The code then addresses the root as TreeView1.Nodes[0], so the tree must be empty
         /// before this call for the new root to sit at index 0. The resulting layout is root →
         /// cold ATR node → [TS line, T0 line → TA1..TD1 and historical lines].
         /// </summary>
         private void Add_cold_ATR_Node(string Msg_cold_ATR)
            {   
                TreeView1.Nodes.Add("CARD  > > > > > ATR ");
                TreeView1.Nodes[0].Nodes.Add
               ("ATR < < COLD RESET > > : " + scard.CardAtr.AsString(""));

                int lgHisto;
                int tkb = 0;

                        // TS becomes child 0 of the cold node; 3B also gives the root image index
                        // 0.
                        switch (Msg_cold_ATR.Substring(0,2))
                        {
                            case ("3B"): { TreeView1.Nodes[0].Nodes[0].Nodes.Add("TS=3B: Direct convention");
                                           TreeView1.Nodes[0].ImageIndex=0;
                                           TreeView1.Nodes[0].SelectedImageIndex=0;
                            }
                                        break;
                            case ("3F"): TreeView1.Nodes[0].Nodes[0].Nodes.Add("TS=3F: Inverse convention");
                                        break;
                            default: TreeView1.Nodes[0].Nodes[0].Nodes.Add("NOT EMV CARD");
                                        break;
                        }

                // T0 becomes child 1 of the cold node, which is why the interface-byte lines below
                // go to Nodes[1].
                TreeView1.Nodes[0].Nodes[0].Nodes.Add("T0=" + Msg_cold_ATR.Substring(2,2));
                                  TreeView1.Nodes[0].Nodes[0].ImageIndex=1;
                                  TreeView1.Nodes[0].Nodes[0].SelectedImageIndex=1;

                // Same decoding as the warm path: Tb is T0's high nibble in bits, and position 3
                // through 0 flag TA1, TB1, TC1 and TD1.
                string Tb = convHexBin(Msg_cold_ATR.Substring(2,1));

                // Each present branch reads two characters at 4 + 2*tkb and advances tkb. Example:
                // T0 "E0" gives Tb "1110", so TA1 is absent, TB1 comes from 4, TC1 from 6, and TD1
                // from 8.
                switch (Tb.Substring(3,1))
                {
                    case ("0"): { TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes.Add("TA1 NOT present");
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].ImageIndex=2;
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].SelectedImageIndex=2;
                                }
                                    break;
                    case ("1"): { TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes.Add("TA1=  " + Msg_cold_ATR.Substring(4+tkb*2,2));
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].ImageIndex=2;
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].SelectedImageIndex=2;
                                  tkb += 1;
                                }
                                break;
                    // This path adds the line to the cold node itself rather than under T0, which
                    // would shift the child positions that Add_Warm_ATR_Node expects.
                    default: { TreeView1.Nodes[0].Nodes[0].Nodes.Add("NOT EMV CARD");
                               TreeView1.Nodes[0].Nodes[0].ImageIndex=2;
                               TreeView1.Nodes[0].Nodes[0].Nodes[1].SelectedImageIndex=2;
                                }
                                break;
                }

                switch (Tb.Substring(2,1))
                {
                case ("0"): { TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes.Add("TB1 NOT present");
                             TreeView1.Nodes[0].Nodes[0].Nodes[1].ImageIndex=2;
                             TreeView1.Nodes[0].Nodes[0].Nodes[1].SelectedImageIndex=2;
                            } 
                                break;
                case ("1"): { TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes.Add("TB1:" + Msg_cold_ATR.Substring(4+tkb*2,2));
                                TreeView1.Nodes[0].Nodes[0].Nodes[1].ImageIndex=2;
                                TreeView1.Nodes[0].Nodes[0].Nodes[1].SelectedImageIndex=2;
                                tkb += 1;
                            }
                        break;
                default: TreeView1.Nodes[0].Nodes[0].Nodes.Add("NOT EMV CARD");
                        break;
                }

                switch (Tb.Substring(1,1))
                {
                    case ("0"): { TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes.Add("TC1 NOT present");
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].ImageIndex=2;
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].SelectedImageIndex=2;
                                }
                        break;
                    case ("1"): { TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes.Add("TC1:" + Msg_cold_ATR.Substring(4+tkb*2,2));
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].ImageIndex=2;
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].SelectedImageIndex=2;
                                    tkb += 1;
                                }
                        break;
                    default: TreeView1.Nodes[0].Nodes[0].Nodes.Add("NOT EMV CARD");
                        break;
                }

                switch (Tb.Substring(0,1))
                {
                    case ("0"): { TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes.Add("TD1 NOT present");
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].ImageIndex=2;
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].SelectedImageIndex=2;
                                }
                        break;
                    case ("1"): { TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes.Add("TD1:" + Msg_cold_ATR.Substring(4+tkb*2,2));
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].ImageIndex=2;
                                  TreeView1.Nodes[0].Nodes[0].Nodes[1].SelectedImageIndex=2;
                                    tkb += 1;
                                }
                        break;
                    default: TreeView1.Nodes[0].Nodes[0].Nodes.Add("NOT EMV CARD");
                        break;
                }

                // The historical byte count is the low hex digit of T0, so "3B60" gives 0 and a
                // zero-length Substring, which produces an empty byte list with "(0 bytes)".
                switch (Msg_cold_ATR.Substring(3,1))
                {
                    case("A"): lgHisto=10; break;
                    case("B"): lgHisto=11; break;
                    case("C"): lgHisto=12; break;
                    case("D"): lgHisto=13; break;
                    case("E"): lgHisto=14; break;
                    case("F"): lgHisto=15; break;
                    default: lgHisto=Convert.ToInt32(Msg_cold_ATR.Substring(3,1)); break;
                 }

                     // The historical line is always the fifth child of the T0 node once the four
                     // presence lines are in place, which the index-4 image settings below rely
                     // on.
                     TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes.Add("Historical bytes present: " + Msg_cold_ATR.Substring(4+tkb*2,lgHisto*2) + " (" + lgHisto + " bytes)");


                     // Subscribed again here as well as in Add_Warm_ATR_Node, so after both parses
                     // the handler runs twice for each selection.
                     TreeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);

                     // Child 0 is the TS line; children 0-4 under T0 are TA1, TB1, TC1, TD1 and
                     // the historical line.
                     TreeView1.Nodes[0].Nodes[0].Nodes[0].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes[0].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes[1].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes[2].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes[3].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes[4].ImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes[0].SelectedImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes[1].SelectedImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes[2].SelectedImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes[3].SelectedImageIndex=5;
                     TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes[4].SelectedImageIndex=5;

            }

        /// <summary>
        /// Expects a bit string, not hex, since its first four characters are compared with "0000"
        /// and "0001". It writes into the cold branch, so Add_cold_ATR_Node must have run first.
        /// Any other pattern adds "???" directly under the cold ATR node.
        /// </summary>
        private void Add_TA1_from_ATR(string TA1_Byte)
        {
                switch (TA1_Byte.Substring(0,4))
                {
                    case "0000":{
                                 TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes[0].Nodes.Add("TA1=  ");
                                 TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes.Add("F= Interne");
                                } break;
                    case "0001":{
                                 TreeView1.Nodes[0].Nodes[0].Nodes[1].Nodes.Add("F= 371");
                                } break;
                    // Any pattern other than the two listed lands here, including every longer FI
                    // value.
                    default:TreeView1.Nodes[0].Nodes[0].Nodes.Add("???");
                                break;
                }
        }

        private void test(object sender, EventArgs e)
        {
            
        }

        private void PBCARDForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows, in LentextBox, the part of the selected node's text that follows the last '='.
        /// Example: "T0=65" shows "65". A node with no '=' leaves k at 0, so everything after the
        /// first character is shown, as in "TB1:00" giving "B1:00".
        /// </summary>
        protected void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
         {
                string BinHex= e.Node.Text;
                string LenB; 
                string text;
                int i;
                int j=0;
                int k=0;
                int tkb=0;

                // Both boxes are emptied first, so whatever is left from an earlier selection
                // never stays in LentextBox.
                ValueAsciitextBox.Clear();
                LentextBox.Clear();

                i=0;
                // Records the last position of '-', ':' and '='. The loop stops before the final
                // character, so an '=' there is not found.
                for (i=0;i<BinHex.Length-1;i++)
                    {
                        if (BinHex[i].ToString().Equals("-"))
                            {
                                j=i;
                            }

                         if (BinHex[i].ToString().Equals(":"))
                            {
                                tkb=i;     
                            }

                        if (BinHex[i].ToString().Equals("="))
                            {
                                k=i;   
                            }
                    }

                i=0;
                // This outer loop runs its body once at most. The inner loops leave i at
                // BinHex.Length, so the next test fails; text shorter than two characters skips
                // the body and shows nothing.
                for (i=0; i<BinHex.Length-1; i++)
                    {   i=0;

                        for (i=0; i<tkb; i++)
                        { LenB= BinHex[i].ToString();
                        }    
                       
                        i=tkb+3;
                        for (i=tkb+3; i<k-9; i++)
                            { LenB = BinHex[i].ToString();
                            }

                        // Appends one character at a time from k+1 up to the end of the text.
                        i=k+1;
                        for (i=k+1; i<BinHex.Length; i++)
                            {                            
                                text= BinHex[i].ToString();
                                LentextBox.AppendText(text);
                            }
                    }
         }

        /// <summary>
        /// Writes the whole TreeView1 into filename as UTF-8 XML. Each root node and its subtree
        /// are written by writeTreeNodeXml. The finally block closes the writer even if a node's
        /// text throws partway through.
        /// </summary>
        private void LaunchWriting(String filename)
        {
                // Using XmlTextWriter
                //   filename is the full path of the file containing the XML you we want to write out
                XmlTextWriter w = new XmlTextWriter(filename, Encoding.UTF8);
                w.Formatting = Formatting.Indented;
                // XmlTextWriter starts with an Indentation of 2, so adding 2 indents each nested
                // level by four spaces.
                w.Indentation += 2;
                try
                {
                w.WriteStartDocument();
                //   for each root element in the treeview, call the routine to dump the XML

                    foreach (TreeNode tn in TreeView1.Nodes)
                    {
                        // The filename is passed down only so that writeTreeNodeXml keeps the same
                        // signature through the recursion.
                        writeTreeNodeXml(w, tn, filename);
                    }
                }
                finally
                {
                    //    close will automatically close all open elements.  
                    //    It's important to always have the root element be on the same nest level
                    //    when we call close.
                    w.Close();
                }
        }

        /// <summary>
        /// A node whose text does not start with "Value:" becomes an element named after its text,
        /// with its children written inside it. A child named "Attributes" turns its own children
        /// into attributes of the enclosing element, and "Value:" nodes become text content. The
        /// Attributes children must be written before any child element of that parent, because
        /// XmlWriter accepts attributes only while the start tag is still open.
        /// </summary>
        private void writeTreeNodeXml(System.Xml.XmlWriter w, TreeNode tn, string filename)
        {
                //   check to see if there's nodes under this one first.  If there are, then 
                //   we want to considering this node to be an Element and therefore write
                //   and element beging tag
                //   Else we want to write out it's text as the value for the parent element
                if ((tn.Nodes != null) && (!tn.Text.StartsWith("Value:")))
                {
                    // A node with no children still goes through this branch, so it becomes an
                    // empty element rather than text.
                    if (tn.Text != "Attributes")
                    {
                        // Node text is rarely a valid XML name, so EncodeLocalName escapes the
                        // characters that are not allowed. For example, "T0=65" becomes the
                        // element name "T0_x003D_65".
                        w.WriteStartElement(XmlConvert.EncodeLocalName(tn.Text));
                        foreach (TreeNode tn2 in tn.Nodes)
                        {
                            //   recurse through each child node to dump it's XML
                            writeTreeNodeXml(w, tn2, filename);
                        }
                        w.WriteEndElement();
                    }
                    else
                    {
                        String Attr;
                        String Attrvalue;
                        foreach (TreeNode tn1 in tn.Nodes)
                        {
                            // Each attribute child must read name="value". Example: id="7" gives
                            // the name "id" and the value "7". Text with no '=' or no quotes makes
                            // the index 1 lookup throw IndexOutOfRangeException.
                            Attr = tn1.Text.Split('=')[0];
                            Attrvalue = tn1.Text.Split('=')[1].Split('"')[1];
                            w.WriteAttributeString(Attr, Attrvalue);
                        }
                    }

                }
                else
                {
                    //   checking to see if the parent is an element is so necessary.  We don't
                    //   want to mishandle attributes here.
                    if ((tn.Parent.Text != "Attributes") && (tn.Text != "Attributes"))
                    {
                        // Strips the six-character "Value:" prefix, so "Value:3B" writes the text
                        // "3B" into the parent element.
                        w.WriteString(tn.Text.Remove(0, "Value:".Length));
                    }
                }
          }

        /// <summary>
        /// Applies the server's decision once an item is chosen in comboBox_Serveur. SelectedItem
        /// must be non-null, or ToString throws NullReferenceException. An item other than ACCEPTED
        /// or DENIED changes nothing.
        /// </summary>
        private void SelectServer_Click(object sender, EventArgs e)
        {
            if (comboBox_Serveur.SelectedItem.ToString() == "ACCEPTED")
                {
                    // ACCEPTED sets Server_Select, marks the server choice DarkKhaki and turns
                    // comboBox_SecondGenerate red, the combo box the flow uses next.
                    Server_Select = Server_ACCETED;
                    comboBox_Serveur.BackColor = Color.DarkKhaki;
                    comboBox_SecondGenerate.BackColor = Color.Red;
                    Value_Server.Text= "ACCEPTED";
                    // Found_Cdol2 is called before L_Cdol2 and Cdol2_Temp are read on the line
                    // that builds the second GENERATE AC command text, whereas the DENIED branch
                    // uses those fields as they stand.
                    Found_Cdol2();
                    buttonStepByStepNow.Text = "    2nd GENERATE AC  ";
                    buttonStepByStep.Text = "    FIN TRANSACTION  ";
                    Value2_Generate.Text = "2e GENERATE AC\r\n80 " + L_Cdol2 + Cdol2_Temp;
                }

            // A separate if rather than an else, so it tests the same string again; at most one of
            // the two branches can match.
            if (comboBox_Serveur.SelectedItem.ToString() == "DENIED")
            {
                Server_Select = Server_DENIED;
                comboBox_Serveur.BackColor = Color.DarkKhaki;
                Value_Server.Text= "DENIED";
				// The decline message is appended to the existing text, so the log built up during
				// the transaction stays visible.
				ValueAsciitextBox.Text = ValueAsciitextBox.Text+"\r\nDECLINED ...\r\nREMOVED CARD...\r\n";
                Affiche_Ticket(TICKET_CHOICE_DENIED);
                buttonStepByStep.Text = "    FIN TRANSACTION  ";
                Value2_Generate.Text = "2e GENERATE AC\r\n80 " + L_Cdol2 + Cdol2_Temp;
            }
        }

        /// <summary>
        /// Ends the transaction at the first GENERATE AC for AAC (declined) or TC (approved),
        /// printing the ticket for that outcome. ARQC instead passes control to the server combo
        /// box by turning it red. Any other item does nothing, and a null SelectedItem throws.
        /// </summary>
        private void SelectFirstGenerate_Click(object sender, EventArgs e)
        {
            if (comboBox_firstGenerate.SelectedItem.ToString() == "AAC")
                        {   
                            ValueAsciitextBox.Text = ValueAsciitextBox.Text+"\r\nDECLINED ...\r\nREMOVED CARD...\r\n";
                            comboBox_firstGenerate.BackColor = Color.DarkKhaki;
                            Affiche_Ticket(TICKET_CHOICE_DENIED);
                            buttonStepByStepNow.Text = "   FIN TRANSACTION   ";
                            buttonStepByStep.Text = "      ";
                        }
            // TC mirrors the AAC branch but appends an approval line and prints the approved
            // ticket.
            if (comboBox_firstGenerate.SelectedItem.ToString() == "TC")
                        {
                            ValueAsciitextBox.Text = ValueAsciitextBox.Text+"\r\nAPPROUVED ...\r\n";  
                            comboBox_firstGenerate.BackColor = Color.DarkKhaki;   
                            Affiche_Ticket(TICKET_CHOICE_APPROUVED);
                            buttonStepByStepNow.Text = "   FIN TRANSACTION   ";
                            buttonStepByStep.Text = "      ";
                        }

            // ARQC prints no ticket; the outcome comes later through SelectServer_Click and then
            // the second GENERATE AC.
            if (comboBox_firstGenerate.SelectedItem.ToString() == "ARQC")
                        {
                            comboBox_firstGenerate.BackColor = Color.DarkKhaki;
                            comboBox_Serveur.BackColor = Color.Red;
                        }
        }

        /// <summary>
        /// Ends the transaction at the second GENERATE AC, with the same declined and approved
        /// handling as the first: AAC prints the denied ticket and TC the approved one. Any other
        /// item leaves the form as it is.
        /// </summary>
        private void SelectSecondeGenerate_Click(object sender, EventArgs e)
        {
            if (comboBox_SecondGenerate.SelectedItem.ToString() == "AAC")
                {
                    ValueAsciitextBox.Text = ValueAsciitextBox.Text+"\r\nDECLINED ...\r\nREMOVED CARD...\r\n";
                    comboBox_SecondGenerate.BackColor = Color.DarkKhaki;
                    Affiche_Ticket(TICKET_CHOICE_DENIED);
                    buttonStepByStepNow.Text = "   FIN TRANSACTION   ";
                    buttonStepByStep.Text = "      ";
                }

            if (comboBox_SecondGenerate.SelectedItem.ToString() == "TC")
                {
                    ValueAsciitextBox.Text = ValueAsciitextBox.Text+"\r\nAPPROUVED ...\r\n";
                    comboBox_SecondGenerate.BackColor = Color.DarkKhaki; 
                    Affiche_Ticket(TICKET_CHOICE_APPROUVED);
                    buttonStepByStepNow.Text = "   FIN TRANSACTION   ";
                    buttonStepByStep.Text = "      ";
                }
        }

        /// <summary>
        /// Passes the click straight to Validation_choix, so whatever that method reads from the
        /// form decides what happens.
        /// </summary>
        private void buttonDepot_Click(object sender, EventArgs e)
        {
            Validation_choix();
        }
    }
}
