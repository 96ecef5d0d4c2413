// Stand-in for System.Data.OleDb with the Jet provider: Mono has no OleDb and Jet runs on Windows
// only. It keeps the members Database Importer uses; Fill reads the table named in
// "select * from <table>" through mdbtools' "mdb-export <file> <table>" (Debian package mdbtools)
// into a DataTable of text columns. It is compiled into Database Importer only, where these types
// take the place of the reference assembly's own (warning CS0436, switched off in its csproj).
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        public string ConnectionString { get; set; }

        public void Open() { }

        public void Close() { }
    }

    public class OleDbDataAdapter
    {
        private readonly string query;
        private readonly OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            query = selectCommandText;
            connection = selectConnection;
        }

        public int Fill(DataSet dataSet)
        {
            string source = connection.ConnectionString;
            string file = source.Substring(source.IndexOf("Data source=", StringComparison.OrdinalIgnoreCase) + 12).Trim();
            string name = query.Substring(query.IndexOf(" from ", StringComparison.OrdinalIgnoreCase) + 6).Trim().TrimEnd(';').Trim();
            string csv;
            using (Process export = Process.Start(new ProcessStartInfo("mdb-export", "\"" + file + "\" \"" + name + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                csv = export.StandardOutput.ReadToEnd();
                export.WaitForExit();
                if (export.ExitCode != 0) throw new InvalidOperationException("mdb-export could not read table " + name + " of " + file);
            }

            // mdb-export writes a header line, then one line a row; text is quoted with "" for a
            // quote inside, and an empty cell is a null.
            DataTable table = dataSet.Tables.Add(name);
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i <= csv.Length; i++)
            {
                char c = i < csv.Length ? csv[i] : '\n';
                if (quoted && c == '"' && i + 1 < csv.Length && csv[i + 1] == '"') { field.Append(c); i++; }
                else if (c == '"') quoted = !quoted;
                else if (quoted || (c != ',' && c != '\n' && c != '\r')) field.Append(c);
                else if (c != '\r')
                {
                    fields.Add(field.ToString());
                    field.Clear();
                    if (c == ',') continue;
                    if (table.Columns.Count == 0) foreach (string column in fields) table.Columns.Add(column);
                    else if (fields.Count == table.Columns.Count) table.Rows.Add(fields.ToArray());
                    fields.Clear();
                }
            }
            return table.Rows.Count;
        }
    }
}
