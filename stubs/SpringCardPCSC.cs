/*
 * STAND-IN for the SpringCard PC/SC library (namespace SpringCardPCSC), which is not served here,
 * and for the device behind it: one reader holding one EMV card. Only the members that TorteRix
 * calls are written. The card is read from a card file (App.config setting "CardFile") holding
 * its ATR, PIN, PIN try counter, the FCI of each DF name, the GPO answer and its records; it
 * answers like a T=0 card. The card is "in the reader" while its card file exists.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;

namespace SpringCardPCSC
{
    /// <summary>Bytes of a command, a response or an ATR, given or shown as hex.</summary>
    public class CardBuffer
    {
        public byte[] Bytes;

        public CardBuffer(byte[] bytes) { Bytes = bytes; }

        public CardBuffer(string hex)
        {
            hex = hex.Replace(" ", "");
            Bytes = new byte[hex.Length / 2];
            for (int i = 0; i < Bytes.Length; i++)
                Bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
        }

        public string AsString(string separator)
        {
            return BitConverter.ToString(Bytes).Replace("-", separator);
        }
    }

    /// <summary>A command APDU: CLA INS P1 P2 [Lc data] [Le].</summary>
    public class CAPDU : CardBuffer
    {
        public CAPDU(string hex) : base(hex) { }

        public byte CLA { get { return Bytes[0]; } }
        public byte INS { get { return Bytes[1]; } }
        public byte P1 { get { return Bytes[2]; } }
        public byte P2 { get { return Bytes[3]; } }
        public byte Lc { get { return Bytes.Length > 5 ? Bytes[4] : (byte)0; } }
        public byte Le { get { return Bytes.Length == 5 ? Bytes[4] : Bytes.Length > 5 + Lc ? Bytes[5 + Lc] : (byte)0; } }

        public CardBuffer data
        {
            get
            {
                byte[] d = new byte[Lc];
                if (Lc > 0) Array.Copy(Bytes, 5, d, 0, Math.Min(d.Length, Bytes.Length - 5));
                return new CardBuffer(d);
            }
        }
    }

    /// <summary>A response APDU: data then SW1 SW2.</summary>
    public class RAPDU : CardBuffer
    {
        public RAPDU(byte[] bytes) : base(bytes) { }
        public ushort SW { get { return (ushort)((Bytes[Bytes.Length - 2] << 8) | Bytes[Bytes.Length - 1]); } }
    }

    /// <summary>The stand-in reader, and its card-presence monitor (a poll of the card file).</summary>
    public class SCardReader
    {
        public delegate void StatusChangeCallback(uint ReaderState, CardBuffer CardAtr);

        public const uint SCARD_STATE_EMPTY = 0x0010;
        public const uint SCARD_STATE_PRESENT = 0x0020;

        public string ReaderName;
        Timer monitor;
        bool? lastPresent;

        public SCardReader(string readerName) { ReaderName = readerName; }

        public static string[] Readers { get { return new string[] { "TorteRix stand-in reader 0" }; } }

        public static string CardFile
        {
            get { return ConfigurationManager.AppSettings["CardFile"] ?? "cards/card_pse.txt"; }
        }

        public bool CardPresent { get { return File.Exists(CardFile); } }

        public void StartMonitor(StatusChangeCallback callback)
        {
            monitor = new Timer(delegate
            {
                bool present = CardPresent;
                if (lastPresent == present) return;
                lastPresent = present;
                callback(present ? SCARD_STATE_PRESENT : SCARD_STATE_EMPTY, present ? new StandInCard(CardFile).Atr : null);
            }, null, 500, 200);
        }

        public void StopMonitor()
        {
            if (monitor != null) monitor.Dispose();
            monitor = null;
        }
    }

    /// <summary>A connection to the card of the stand-in reader.</summary>
    public class SCardChannel
    {
        public const uint SCARD_RESET_CARD = 1;
        static int lastHandle = 0x1000;

        SCardReader reader;
        StandInCard card;

        public SCardChannel(SCardReader reader) { this.reader = reader; }

        public IntPtr CardHandle { get; private set; }
        public CardBuffer CardAtr { get { return card == null ? null : card.Atr; } }

        public bool Connect()
        {
            if (!reader.CardPresent) return false;
            card = new StandInCard(SCardReader.CardFile);
            CardHandle = new IntPtr(Interlocked.Increment(ref lastHandle));
            return true;
        }

        /// <summary>Warm reset: the card keeps its file but loses what it was doing.</summary>
        public bool Reconnect(uint disposition)
        {
            Disconnect();
            return Connect();
        }

        public void Disconnect()
        {
            card = null;
            CardHandle = IntPtr.Zero;
        }

        public RAPDU Transmit(CAPDU capdu)
        {
            if (card == null) return null;
            return new RAPDU(card.Answer(capdu));
        }
    }

    /// <summary>
    /// The stand-in EMV card (a device). Card file lines: ATR hex, PIN digits, PINTRY n, DF name fci,
    /// GPO answer, RECORD sfi number data (hex, one per line; '#' starts a comment).
    /// </summary>
    class StandInCard
    {
        public CardBuffer Atr;
        string path, pin;
        int pinTry;
        Dictionary<string, string> dfs = new Dictionary<string, string>();
        Dictionary<string, string> records = new Dictionary<string, string>();
        string gpo, pending;

        public StandInCard(string file)
        {
            path = file;
            foreach (string raw in File.ReadAllLines(file))
            {
                string[] f = raw.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 2 || f[0].StartsWith("#")) continue;
                switch (f[0])
                {
                    case "ATR": Atr = new CardBuffer(f[1]); break;
                    case "PIN": pin = f[1]; break;
                    case "PINTRY": pinTry = int.Parse(f[1]); break;
                    case "DF": dfs[f[1].ToUpper()] = f[2]; break;
                    case "GPO": gpo = f[1]; break;
                    case "RECORD": records[Convert.ToInt32(f[1], 16) + "/" + Convert.ToInt32(f[2], 16)] = f[3]; break;
                }
            }
        }

        static byte[] Hex(string hex) { return new CardBuffer(hex).Bytes; }

        static byte[] Sw(int sw) { return new byte[] { (byte)(sw >> 8), (byte)sw }; }

        /// <summary>Data ready: T=0 says 61xx and keeps it for GET RESPONSE.</summary>
        byte[] Pending(string data)
        {
            pending = data;
            return Sw(0x6100 | (data.Length / 2));
        }

        public byte[] Answer(CAPDU c)
        {
            string data = c.data.AsString("");
            switch (c.INS)
            {
                case 0xA4: // SELECT by DF name
                    return dfs.ContainsKey(data) ? Pending(dfs[data]) : Sw(0x6A82);
                case 0xC0: // GET RESPONSE
                    if (pending == null) return Sw(0x6985);
                    if (c.Le != pending.Length / 2) return Sw(0x6C00 | (pending.Length / 2));
                    byte[] r = Hex(pending + "9000");
                    pending = null;
                    return r;
                case 0xA8: // GET PROCESSING OPTIONS
                    return gpo == null ? Sw(0x6985) : Pending(gpo);
                case 0xB2: // READ RECORD: P1 record, P2 = SFI << 3 | 4
                    string key = (c.P2 >> 3) + "/" + c.P1;
                    if (!records.ContainsKey(key)) return Sw(0x6A83);
                    string rec = records[key];
                    if (c.Le != rec.Length / 2) return Sw(0x6C00 | (rec.Length / 2));
                    return Hex(rec + "9000");
                case 0x20: // VERIFY, plaintext PIN block of format 2: 2L PPPP..FF
                    if (c.Lc != 8) return Sw(0x6700);
                    if (pinTry == 0) return Sw(0x6983);
                    string given = data.Substring(2, data[1] - '0');
                    if (given == pin) { pinTry = 3; Save(); return Sw(0x9000); }
                    pinTry--;
                    Save();
                    return Sw(0x63C0 | pinTry);
                case 0xCA: // GET DATA
                    if (c.P1 == 0x9F && c.P2 == 0x17)
                    {
                        string counter = "9F1701" + pinTry.ToString("X2");
                        return c.Le == 4 ? Hex(counter + "9000") : Sw(0x6C04);
                    }
                    return Sw(0x6A88);
                default:
                    return Sw(0x6D00);
            }
        }

        /// <summary>The try counter lives in the card file, as it would in the card.</summary>
        void Save()
        {
            string[] lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
                if (lines[i].StartsWith("PINTRY")) lines[i] = "PINTRY " + pinTry;
            File.WriteAllLines(path, lines);
        }
    }
}
