/*
 * STAND-IN for Jet through System.Data.OleDb, which Mono does not run ("OleDb is not
 * implemented"). Only the members that TorteRix calls are written; they hand on to
 * Mono.Data.Sqlite: the .mdb file named by the connection string's data source is a SQLite file.
 * As with Jet, opening a missing file fails. The Jet-only syntax that the given SQL uses (DELETE * FROM) is translated, positional '?'
 * parameters are bound in order (a text for a numeric column converted or refused, as Jet does), and
 * every error surfaces as an OleDbException with a negative ErrorCode, as Jet's do.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbException : System.Runtime.InteropServices.ExternalException
    {
        public OleDbException(Exception inner) : base(inner.Message, inner)
        {
            HResult = unchecked((int)0x80004005);
        }
    }

    public class OleDbConnection
    {
        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            Sqlite = new SqliteConnection("Data Source=" + DataSource(connectionString) + ";FailIfMissing=True");
        }

        /// <summary>The data source of a Jet connection string, with '/' for its backslashes.</summary>
        internal static string DataSource(string connectionString)
        {
            Match m = Regex.Match(connectionString, @"data source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            return Regex.Replace(m.Groups[1].Value.Trim(), @"[\\/]+", "/");
        }

        public void Open()
        {
            try { Sqlite.Open(); }
            catch (SqliteException e) { throw new OleDbException(e); }
        }

        public void Close() { Sqlite.Close(); }
    }

    public class OleDbParameterCollection
    {
        internal System.Collections.Generic.List<object> Values = new System.Collections.Generic.List<object>();

        public void AddWithValue(string parameterName, object value) { Values.Add(value); }
    }

    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbCommand() { Parameters = new OleDbParameterCollection(); }

        internal SqliteCommand ToSqlite()
        {
            string sql = Regex.Replace(CommandText, @"DELETE\s+\*\s+FROM", "DELETE FROM", RegexOptions.IgnoreCase);
            SqliteCommand cmd = new SqliteCommand(sql, Connection.Sqlite);
            foreach (object v in JetValues())
                cmd.Parameters.Add(new SqliteParameter { Value = v });
            return cmd;
        }

        /// <summary>
        /// As Jet does, a text bound to a numeric column of an INSERT is converted with the system's number
        /// format (1250,5 in French), and one that is no number is refused.
        /// </summary>
        object[] JetValues()
        {
            object[] values = Parameters.Values.ToArray();
            Match m = Regex.Match(CommandText, @"^\s*INSERT\s+INTO\s+(\w+)\s+VALUES\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) return values;
            System.Collections.Generic.List<string> types = new System.Collections.Generic.List<string>();
            using (SqliteCommand info = new SqliteCommand("PRAGMA table_info(" + m.Groups[1].Value + ")", Connection.Sqlite))
            using (SqliteDataReader r = info.ExecuteReader())
                while (r.Read()) types.Add(r.GetString(2).ToUpperInvariant());
            string[] items = m.Groups[2].Value.Split(',');
            for (int i = 0, p = 0; i < items.Length && i < types.Count; i++)
            {
                if (items[i].Trim() != "?") continue;
                string text = values[p] as string;
                bool integer = types[i].StartsWith("INT");
                if (text != null && (integer || types[i] == "FLOAT"))
                {
                    double number;
                    if (!double.TryParse(text, Globalization.NumberStyles.Float, Globalization.CultureInfo.CurrentCulture, out number))
                        throw new FormatException("Data type mismatch in criteria expression.");
                    values[p] = integer ? (object)(long)Math.Round(number) : number;
                }
                p++;
            }
            return values;
        }

        public int ExecuteNonQuery()
        {
            try { return ToSqlite().ExecuteNonQuery(); }
            catch (Exception e) { throw new OleDbException(e); }
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; private set; }

        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
        {
            SelectCommand = new OleDbCommand { CommandText = selectCommandText, Connection = connection };
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            try
            {
                using (SqliteDataAdapter da = new SqliteDataAdapter(SelectCommand.ToSqlite()))
                    return da.Fill(dataSet, srcTable);
            }
            catch (Exception e) { throw new OleDbException(e); }
        }
    }
}

namespace ADOX
{
    /// <summary>STAND-IN for the ADOX catalog: Create makes the empty database file.</summary>
    public class Catalog
    {
        public object Create(string connectionString)
        {
            string path = System.Data.OleDb.OleDbConnection.DataSource(connectionString);
            string dir = System.IO.Path.GetDirectoryName(path);
            if (dir != "") System.IO.Directory.CreateDirectory(dir);
            SqliteConnection.CreateFile(path);
            return null;
        }
    }
}
