/*
 * Reads every row of the playerdb table from a Jet database file (args[0]) and turns each player
 * into two SQL INSERT statements, written to importDBglobal.sql and importDBserver.sql in the
 * directory given by args[1]. Each row's kills and deaths give a kill/death ratio, and its rank
 * text is remapped through the comma-separated pairs in args[3]. Statements go into two
 * StringBuilders, wrapped in BEGIN/COMMIT and flushed to the files in batches. When both files are
 * written, guids.guid in the same directory is deleted.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.IO;
using System.Data;

namespace Database_Importer
{
    class Program
    {


        /// <summary>
        /// Makes text fit inside single quotes by replacing each apostrophe with the HTML entity
        /// &amp;#39; rather than doubling it, and each carriage return with a space; null passes
        /// through as null.
        /// </summary>
        private static string clean(String usString)
        {
            
            if (usString == null) {return null;}
            usString = usString.Replace("'", "&#39;");
            usString = usString.Replace('\r', ' ');
            return usString;
        }

        
         
        static void Main(string[] args)
        {
            // Needs exactly four arguments: database path, working directory, an argument this
            // method does not read, and the rank mappings.
            if (args.Length == 4)
            {

                //Steps: 1) Open Server database, read
                //       2) Write out sql
                
                //read in guids from file
                StreamReader sr = new StreamReader(args[1] + "\\guids.guid");
                String original = sr.ReadToEnd().Trim();
                sr.Close(); 
                sr.Dispose(); 
                

                  OleDbConnection cn = new OleDbConnection();
                
                //set up connections
                cn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;" +
                                         "Data source= " + args[0];

                try
                {
                    cn.Open();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    cn.Close();
                }


                DataSet dataSet = new DataSet();

                // Fill opens the closed connection itself and closes it again afterwards, so the
                // adapter can read after the earlier Close.
                OleDbDataAdapter oleAdpt = new OleDbDataAdapter("select * from playerdb;", cn);

                dataSet.Reset();
                oleAdpt.Fill(dataSet);
                DataTable dataTable = dataSet.Tables[0];

                dataSet.Dispose();

                int packets = 0;

                StringBuilder builderServer = new StringBuilder();
                StringBuilder builderGlobal = new StringBuilder();

                StreamWriter swServer = new StreamWriter(args[1] + "\\importDBserver.sql");
                StreamWriter swGlobal = new StreamWriter(args[1] + "\\importDBglobal.sql");

                builderGlobal.AppendLine("BEGIN;");
                builderServer.AppendLine("BEGIN;");

                foreach (DataRow r in dataTable.Rows)
                {

                    //for every single row...

                    
                    //convert the kills/deaths to integers
                    int kills;
                    int deaths;

                    // Empty kill or death cells count as zero; anything else must convert to an
                    // int or Convert throws.
                    if (r.ItemArray[8].ToString() == "")
                    {
                        kills = 0;
                    }
                    else { kills = Convert.ToInt32(r.ItemArray[8]); }

                    if (r.ItemArray[9].ToString() == "")
                    {
                        deaths = 0;
                    }
                    else { deaths = Convert.ToInt32(r.ItemArray[9]); }

                    decimal kdr = 0;

                    
                    //kdr logic
                    if ((kills != 0) && (deaths != 0))
                    { kdr = Convert.ToDecimal(kills) / Convert.ToDecimal(deaths); }
                    else
                    {
                        // When either count is zero the ratio becomes a signed total instead:
                        // kills 0, deaths 3 gives -3; kills 5, deaths 0 gives 5; both zero gives
                        // 0. Otherwise kills 10, deaths 4 gives 2.5.
                        if (kills == 0) { kdr = 0 - deaths; }
                        if (deaths == 0) { kdr = kills; }
                    }
                    
                    String rank = "User";

                    String[] rankMappings = args[3].Split(',');

                    rank = r.ItemArray[2].ToString();

                    // Each "from=to" pair is tried in order, matching case-insensitively, and rank
                    // changes inside the loop, so "a=b,b=c" maps a to c. Unmatched ranks keep
                    // their database text.
                    foreach (String mapping in rankMappings)
                    {
                        if (rank.ToLower() == mapping.Split('=')[0].ToLower())
                        {
                            rank = mapping.Split('=')[1];
                        }
                    }

                    // Checked before the insert is added, so each batch holds 1001 rows before it
                    // is committed and flushed.
                    if (packets > 1000) //split up massive amount of packets
                    {
                        
                        builderGlobal.AppendLine("COMMIT;");
                        builderServer.AppendLine("COMMIT;");
                        packets = 0;

                        swGlobal.WriteLine(builderGlobal.ToString());
                        swServer.WriteLine(builderServer.ToString());

                        builderServer.Clear();
                        builderGlobal.Clear();

                        builderGlobal.AppendLine("BEGIN;");
                        builderServer.AppendLine("BEGIN;");
                    }

                    // The guid has its apostrophes doubled, while the username goes through clean.
                    builderGlobal.AppendLine("INSERT INTO players (guid,username,global_ban_flag,csa_flag) values ('"+ r.ItemArray[3].ToString().Replace("'", "''") + "','"+ clean(r.ItemArray[1].ToString()) + "','0','0');");

                    // The role is looked up by name in a subselect; the ratio uses the invariant
                    // culture so the decimal point is always '.' in the SQL.
                    builderServer.AppendLine("INSERT INTO players (guid,role_id,kills,deaths,kdr) values ('" + r.ItemArray[3].ToString().Replace("'", "''") +
                        "',(select role_id from roles where role_name = '" +
                        rank.Replace("'", "''") + "'),'" + kills + "','" +
                        deaths + "','" + kdr.ToString(System.Globalization.CultureInfo.InvariantCulture) + "');");

                    
                    packets++;
                }

                //Write out the dregs
                if (builderGlobal.Length > 8)
                {
                    builderGlobal.AppendLine("COMMIT;");
                    swGlobal.WriteLine(builderGlobal.ToString());
                }
                if (builderServer.Length > 8)
                {
                    builderServer.AppendLine("COMMIT;");
                    swServer.WriteLine(builderServer.ToString());

                }

                //kill files
                swGlobal.Dispose();
                swServer.Dispose();
                
                // The guids file is removed only after both outputs are disposed and therefore
                // flushed.
                System.IO.File.Delete(args[1] + "\\guids.guid");
                
            } else //this is a dangerous plugin, don't just let anyone run it >.>
            {
                Console.WriteLine("This is to be used internally by Melsalio and not manually. Thanks!");
                Console.ReadKey();
            }
        }
    }
}
