/*
 * Reads and writes the program's SQLite stores: a global database, one database file per server
 * and an API database. It can also push a batch of statements to an external MySQL database. The
 * open connections are kept in globalCon, serverCon and apiCon, and query methods fall back to
 * them when no connection is passed in. Each method builds a SQL string and hands it to getResults
 * or executeUpdateInsert, and many reads also leave their result in lastTable. getDBConnection
 * must run before checkDB, because it sets the first-run flag that decides whether tables are
 * created. escapeText and sqlValueList prepare caller text for splicing into SQL literals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace Melsalio
{
    public partial class DatabaseAccess
    {
        /// <summary>
        /// Optional sink for dbLog; while it is null, every dbLog call does nothing.
        /// </summary>
        public logger db_log;
        /// <summary>
        /// Holds the table from the most recent read made by the methods that assign it, so it is
        /// replaced on every such call and is not tied to any one query.
        /// </summary>
        DataTable lastTable;
        /// <summary>
        /// Set only by getDBConnection when the global database file did not exist yet; checkDB
        /// reads it to choose between creating all tables and the update path.
        /// </summary>
        private bool firstRun;
        /// <summary>
        /// Connection to the global database, assigned by getDBConnection and closed by
        /// closeConnection(true).
        /// </summary>
        public SQLiteConnection globalCon;
        /// <summary>
        /// Connection to the currently selected server database, assigned by getServerDBConnection
        /// when returnCon is false; the many methods that default to it act on whichever server was
        /// opened last.
        /// </summary>
        public SQLiteConnection serverCon;
        /// <summary>
        /// Connection to the API database, assigned by getAPIDBConnection when returnCon is false;
        /// checkDB passes it to makeAPITables on a first run, so it must be opened before that.
        /// </summary>
        public SQLiteConnection apiCon;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null input gives null, and concatenating null yields an empty
        /// literal ''.
        /// </summary>
        private static string escapeText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Normalises a comma-separated list for an SQL IN (...) clause. Integers stay bare, other
        /// items are quoted, and items that arrive already quoted are unwrapped first so they are
        /// not quoted twice. Trace: "1, 'a''b', x" gives "1,'a''b','x'". Null or empty input is
        /// returned unchanged.
        /// </summary>
        private static string sqlValueList(string csv)
        {
            // Returning early keeps Split from turning an empty list into one quoted empty item.
            if (string.IsNullOrEmpty(csv))
            {
                return csv;
            }
            List<string> items = new List<string>();
            foreach (string part in csv.Split(','))
            {
                // Trimming lets " 2" after a comma still count as the number 2.
                string item = part.Trim();
                long number;
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    // Strips the outer quotes and turns doubled quotes back into single ones, so
                    // the escapeText call below restores exactly one level of escaping.
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                else if (long.TryParse(item, out number))
                {
                    // Whole numbers within long range are kept unquoted; a digit string too long
                    // for long fails TryParse and falls through to be quoted as text.
                    items.Add(item);
                    continue;
                }
                items.Add("'" + escapeText(item) + "'");
            }
            return string.Join(",", items.ToArray());
        }

        /// <summary>
        /// Opens the global database under the data folder, creating the folder and, through
        /// New=True, the file when absent. The connection is stored in globalCon rather than
        /// returned.
        /// </summary>
        public void getDBConnection()
        {
            if (!Directory.Exists(Application.StartupPath + "\\data"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\data");
            }
            SQLiteConnection con;
            // A missing file means this is the first start, which is recorded in firstRun so
            // checkDB builds the schema.
            if (!File.Exists(dbGlobal))
            {
                con = new SQLiteConnection("Data Source=" + dbGlobal + ";New=True;Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
                // Extended result codes make SQLite errors report the detailed code rather than
                // only the primary one.
                con.SetExtendedResultCodes(true);
                firstRun = true;
            }
            else
            {
                con = new SQLiteConnection("Data Source=" + dbGlobal + ";Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
                con.SetExtendedResultCodes(true);
            }
            try
            {
                con.Open();
                globalCon = con;
            }
            catch (Exception e1)
            {
                // A failed open is tried once more on the same connection object before giving up.
                try
                {
                    con.Open();
                    globalCon = con;
                }
                catch (Exception e2)
                {
                    MessageBox.Show("Error getting database connections: " + e2.Message + ". Ensure you have the SQLite libraries in the correct path. Melsalio will now exit.");
                    // Application.Exit only asks the message loops to stop, so this method still
                    // returns normally and globalCon keeps its previous value.
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Checks that SQLite can create, open and close a database in dataPath by using a
        /// throwaway test.tmp file and then deleting it. Any failure is thrown to the caller,
        /// because nothing here catches it.
        /// </summary>
        public void testDBConnection()
        {
            SQLiteConnection con = new SQLiteConnection("Data Source=" + dataPath + "test.tmp;New=True;Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
            con.Open();
            con.Close();
            File.Delete(dataPath + "test.tmp");
        }

        /// <summary>
        /// Opens the database file for one server, named "server" plus the id plus ".pnc" in
        /// dataPath, creating it when missing. With returnCon true the caller gets a new connection
        /// it must close itself. With false, the connection is stored in serverCon and null is
        /// returned.
        /// </summary>
        public SQLiteConnection getServerDBConnection(int serverID, bool returnCon = true)
        {
            SQLiteConnection con;
            if (!File.Exists(dataPath + "server" + serverID + ".pnc"))
            {
                con = new SQLiteConnection("Data Source=" + dataPath + "server" + serverID + ".pnc;New=True;Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
            }
            else
            {
                con = new SQLiteConnection("Data Source=" + dataPath + "server" + serverID + ".pnc;Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
            }
            con.SetExtendedResultCodes(true);
            try
            {
                con.Open();
                if (returnCon)
                {
                    // The returned connection is not stored anywhere, so serverCon and the methods
                    // that default to it keep pointing at the previously selected server.
                    return con;
                }
                else
                {
                    serverCon = con;
                    return null;
                }
            }
            catch (Exception e1)
            {
                try
                {
                    con.Open();
                    if (returnCon)
                    {
                        return con;
                    }
                    else
                    {
                        serverCon = con;
                        return null;
                    }
                }
                catch (Exception e2)
                {
                    MessageBox.Show("Error getting database connections: " + e2.Message + ". Ensure you have the SQLite libraries in the correct path. Melsalio will now exit.");
                    Application.Exit();
                }
            }
            // Reached only when both open attempts failed, so callers asking for a connection
            // receive null here as well as in the serverCon mode.
            return null;
        }
        /// <summary>
        /// Closes globalCon when global is true and serverCon otherwise; apiCon and any connection
        /// returned to a caller are not touched.
        /// </summary>
        public void closeConnection(bool global)
        {
            if (global)
            {
                globalCon.Close();
                
            }
            else
            {
                serverCon.Close();
            }
        }
        
        /// <summary>
        /// Reads every server_options row through the given connection, so it can read a server
        /// other than the one held in serverCon.
        /// </summary>
        public DataTable getServerOptions(SQLiteConnection conToUse)
        {
            lastTable = new DataTable();
            lastTable = getResults(conToUse, "select * from server_options;", true);
            return lastTable;
        }

        public DataTable getGlobalOptions()
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select * from options;", true);
            return lastTable;
        }

        public DataTable getAllReports()
        {
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "select * from reports;", true);
            return lastTable;
        }
        /// <summary>
        /// Relies on firstRun set by getDBConnection. On a first run the global tables are built
        /// and makeAPITables runs against apiCon, so getAPIDBConnection(false) must already have
        /// assigned it. Otherwise makeMasterTable is called with true.
        /// </summary>
        public void checkDB()
        {
            if (firstRun)
            {
                makeMasterTable();
                makeAPITables(apiCon);
            }
            else
            {
                makeMasterTable(true);
            }
        }

        /// <summary>
        /// Same open-and-retry pattern as getServerDBConnection for api.pnc, except that returnCon
        /// defaults to false here, so a plain call stores the connection in apiCon and returns
        /// null.
        /// </summary>
        public SQLiteConnection getAPIDBConnection(bool returnCon = false)
        {
            SQLiteConnection con;
            if (!File.Exists(dataPath + "api.pnc"))
            {
                con = new SQLiteConnection("Data Source=" + dataPath + "api.pnc;New=True;Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
            }
            else
            {
                con = new SQLiteConnection("Data Source=" + dataPath + "api.pnc;Compress=True;PRAGMA synchronous = 1;PRAGMA journal_mode=WAL");
            }
            con.SetExtendedResultCodes(true);
            try
            {
                con.Open();
                if (returnCon)
                {
                    return con;
                }
                else
                {
                    apiCon = con;
                    return null;
                }
            }
            catch (Exception e1)
            {
                try
                {
                    con.Open();
                    if (returnCon)
                    {
                        return con;
                    }
                    else
                    {
                        apiCon = con;
                        return null;
                    }
                }
                catch (Exception e2)
                {
                    MessageBox.Show("Error getting database connections: " + e2.Message + ". Ensure you have the SQLite libraries in the correct path. Melsalio will now exit.");
                    Application.Exit();
                }
            }
            return null;
        }


        /// <summary>
        /// Tags each message with " (DB Class) " before handing it to db_log with the given level.
        /// </summary>
        public void dbLog(int level, string logMessage)
        {
            if (db_log != null)
            {
                db_log.writeEntry(level, " (DB Class) " + logMessage);
            }
        }
        /// <summary>
        /// With activeOnly, only questions whose question_answer is still the empty string are
        /// returned; otherwise every question sent to that guid is returned.
        /// </summary>
        public DataTable getQuestionAwaitingReplyForUser(string guid, bool activeOnly)
        {
            lastTable = new DataTable();
            if (activeOnly)
            {
                lastTable = getResults(serverCon, "select * from questions_asked where guid_asked_to = '" + escapeText(guid) + "' and question_answer = '';");
            }
            else
            {
                lastTable = getResults(serverCon, "select * from questions_asked where guid_asked_to = '" + escapeText(guid) + "';");
            }
            return lastTable;
        }
        public DataTable getBanableItemByType(string type,string serverType)
        {
            return getResults(globalCon, "select * from banable_items where type = '" + escapeText(type) + "' and game_type = '" + escapeText(serverType) + "';");
        }
        public DataTable getAllBanableItemsByGameType(string serverType)
        {
            return getResults(globalCon, "select * from banable_items where game_type = '" + escapeText(serverType) + "';");
        }
        public DataTable getCommandOutputs()
        {
            return getResults(serverCon, "select * from command_outputs;");
        }
        public DataTable getCommandReplyOptions()
        {
            return getResults(serverCon, "select * from command_reply_options;");
        }
        public DataTable getServerTypes()
        {
            return getResults(globalCon, "select * from server_types order by server_type_id asc;");
        }
        /// <summary>
        /// A serverid of 0 lists the global players table. Any other value is used only in the log
        /// line, and the rows, joined to role names, come from whichever server database serverCon
        /// holds.
        /// </summary>
        public DataTable getAllPlayers(int serverid = 0)
        {
            dbLog(5, "Getting All Players");
            lastTable = new DataTable();
            if (serverid == 0)
            {
                dbLog(6, "Getting all players for all servers.");
                lastTable = getResults(globalCon, "select * from players;");
            }
            else
            {
                dbLog(6, "Getting all players for serverID: " + serverid);
                lastTable = getResults(serverCon, "select p.guid, r.role_name, p.kills, p.deaths, p.kdr from players p join roles r on r.role_id = p.role_id;");
            }
            return lastTable;
        }
        public DataTable getCommandQueue()
        {
            lastTable = new DataTable();
            dbLog(6, "Getting Command Queue");
            lastTable = getResults(serverCon, "select * from command_queue;");
            return lastTable;
        }
        /// <summary>
        /// A serverType of 0 returns every server; any other value filters on server_type_id.
        /// </summary>
        public DataTable getServers(int serverType = 0)
        {
            lastTable = new DataTable();
            if (serverType == 0)
            {
                dbLog(5, "Getting All Servers");
                lastTable = getResults(globalCon, "select * from servers;");
            }
            else
            {
                dbLog(5, "Getting All Servers");
                lastTable = getResults(globalCon, "select * from servers where server_type_id = " + serverType + ";");
            }
            return lastTable;
        }
        public DataTable getGroups()
        {
            dbLog(5, "Getting All Groups");
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "select * from roles;");
            return lastTable;
        }
        /// <summary>
        /// Rules come back sorted by rule_number; a null conToUse means the current serverCon.
        /// </summary>
        public DataTable getRules(SQLiteConnection conToUse = null)
        {
            dbLog(5, "Getting All Rules for server.");
            lastTable = new DataTable();
            if (conToUse == null)
            {
                lastTable = getResults(serverCon, "SELECT * from server_rules order by rule_number ASC;");
            }
            else
            {
                lastTable = getResults(conToUse, "SELECT * from server_rules order by rule_number ASC;");
            }
            return lastTable;
        }
        /// <summary>
        /// mapPackIDS goes through sqlValueList, so "1,2" becomes IN (1,2) and non-numeric ids are
        /// quoted. Only the map_text column is returned.
        /// </summary>
        public DataTable getMaps(string mapPackIDS, string serverType)
        {
            dbLog(5, "Getting All Maps");
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select map_text from maps where map_pack_number in (" + sqlValueList(mapPackIDS) + ") and game_type = '" + escapeText(serverType) + "'");
            return lastTable;
        }
        public DataTable getPlayerActionHistory(string guid)
        {
            dbLog(5, "Getting All Actions Done to: " + guid);
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select * from player_action_history where guid_to = '" + escapeText(guid) + "';");
            return lastTable;
        }
        /// <summary>
        /// Returns the distinct man_count values found across all playlists in the global database.
        /// </summary>
        public DataTable getManCounts()
        {
            dbLog(5, "Getting All Man Counts");
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "SELECT distinct(man_count) from playlists;");
            return lastTable;
        }
        public DataTable getGameModes()
        {
            dbLog(5, "Getting All Game Modes");
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "SELECT distinct(game_mode) from playlists;");
            return lastTable;
        }
        /// <summary>
        /// Resolves a role name in two steps. The guids holding the role are read from the server
        /// database, guid "0" is skipped, and the rest are joined into a quoted list such as
        /// '123','456'. That list then selects username and csa_flag from the global players table.
        /// </summary>
        public DataTable getUsersInGroup(string role)
        {
            dbLog(5, "Getting All Users in role: " + role);
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "select distinct(guid) from players where role_id = (select role_id from roles where role_name = '" + escapeText(role) + "');");
            string guidcsv = string.Empty;
            foreach (DataRow dr in lastTable.Rows)
            {
                if (dr.ItemArray[0].ToString() != "0")
                {
                    if (guidcsv == string.Empty)
                        guidcsv = "'" + escapeText(dr.ItemArray[0].ToString()) + "'";
                    else
                        guidcsv = guidcsv + ",'" + escapeText(dr.ItemArray[0].ToString()) + "'";
                }
            }
            lastTable = getResults(globalCon, "select distinct(guid), username, csa_flag from players where guid in (" + guidcsv + ");");
            return lastTable;
        }
        public DataTable getGameTypes()
        {
            dbLog(5, "Getting All Game Types");
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "SELECT distinct(game_type) from playlists;");
            return lastTable;
        }
        public DataTable getTopKills(SQLiteConnection conToUse = null)
        {
            dbLog(5, "Getting Top 5 Kills");
            lastTable = new DataTable();
            if (conToUse == null)
            {
                lastTable = getResults(serverCon, "select distinct(guid), kills from players where kills != '' and guid != 0 order by kills desc limit 5;");
            }
            else
            {
                lastTable = getResults(conToUse, "select distinct(guid), kills from players where kills != '' and guid != 0 order by kills desc limit 5;");
            }
            return lastTable;
        }
        /// <summary>
        /// Returns the five best kill/death ratios among players with more kills than a threshold.
        /// The threshold comes from the server option min_kills_for_kdrrank, and an empty option
        /// falls back to 100. An option of "50" gives kills &gt; 50, and the option text is
        /// inserted into the query as it stands.
        /// </summary>
        public DataTable getTopKDR(SQLiteConnection conToUse = null)
        {
            dbLog(5, "Getting Top 5 KDR's");
            lastTable = new DataTable();
            string minKills = getServerOption("min_kills_for_kdrrank");
            if (minKills == string.Empty) minKills = "None";
            if (conToUse == null)
            {
                if (minKills == "None")
                {
                    // kdr is cast to real so ordering is numeric; as text, "9" would sort above
                    // "10".
                    lastTable = getResults(serverCon, "select distinct(guid), kdr from players where kills > 100 and guid != 0 order by cast(kdr as real) desc limit 5;");
                }
                else
                {
                    lastTable = getResults(serverCon, "select distinct(guid), kdr from players where kills > " + minKills + " and guid != 0 order by cast(kdr as real) desc limit 5;");
                }
            }
            else
            {
                if (minKills == "None")
                {
                    lastTable = getResults(conToUse, "select distinct(guid), kdr from players where kills > 100 and guid != 0 order by cast(kdr as real) desc limit 5;");
                }
                else
                {
                    lastTable = getResults(conToUse, "select distinct(guid), kdr from players where kills > " + minKills + " and guid != 0 order by cast(kdr as real) desc limit 5;");
                }
            }
            return lastTable;
        }

        /// <summary>
        /// Returns the two nearest rows at or above the given kill count, lowest first, skipping
        /// guid 0. With kills 50 and rows at 50, 52 and 60, the rows at 50 and 52 come back, so a
        /// player holding exactly that count is included.
        /// </summary>
        public DataTable getStatsAhead(int kills, SQLiteConnection conToUse = null)
        {
            dbLog(5, "Getting 2 closest stats ahead");
            lastTable = new DataTable();
            if (conToUse == null)
            {
                lastTable = getResults(serverCon, "select * from players where kills >= " + kills + " and guid not in (0) order by kills asc limit 2;");
            }
            else
            {
                lastTable = getResults(conToUse, "select * from players where kills >= " + kills + " and guid not in (0) order by kills asc limit 2;");
            }
            return lastTable;
        }

        /// <summary>
        /// Mirror of getStatsAhead: the two nearest rows strictly below the kill count, highest
        /// first. With kills 50 and rows at 49, 40 and 30, it returns 49 and 40.
        /// </summary>
        public DataTable getStatsBehind(int kills, SQLiteConnection conToUse = null)
        {
            dbLog(5, "Getting 2 closest stats behind");
            lastTable = new DataTable();
            if (conToUse == null)
            {
                lastTable = getResults(serverCon, "select * from players where kills < " + kills + " and guid not in (0) order by kills desc limit 2;");
            }
            else
            {
                lastTable = getResults(conToUse, "select * from players where kills < " + kills + " and guid not in (0) order by kills desc limit 2;");                
            }
            return lastTable;
        }

        public DataTable getBannedUsers(SQLiteConnection conToUse = null)
        {
            lastTable = new DataTable();
            dbLog(6, "Getting All Banned Users for server.");
            if (conToUse == null)
            {
                lastTable = getResults(serverCon, "select * from banned_users");
            }
            else
            {
                lastTable = getResults(conToUse, "select * from banned_users");
            }
            return lastTable;            
        }
        /// <summary>
        /// Searches usernames of banned players only. Banned guids are collected from the server
        /// database into a comma list, sqlValueList quotes any that are not integers, and the
        /// global players table is then filtered by that list and a LIKE pattern.
        /// </summary>
        public DataTable getSearchBannedUsersResults(string searchTerm)
        {
            dbLog(5, "Getting All Banned Users that match " + searchTerm);
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "select distinct(guid) from banned_users;");
            string guidcsv = string.Empty;
            foreach (DataRow dr in lastTable.Rows)
            {
                if (guidcsv == string.Empty)
                    guidcsv += dr.ItemArray[0].ToString();
                else
                    guidcsv = guidcsv + "," + dr.ItemArray[0].ToString();
            }
            using (SQLiteDataAdapter ad = new SQLiteDataAdapter("select guid, username from players where guid in (" + sqlValueList(guidcsv) + ") and username like @term;", globalCon))
            {
                // The cleaned, trimmed term is wrapped in % wildcards and bound as a parameter, so
                // "bob" matches any username containing bob.
                ad.SelectCommand.Parameters.AddWithValue("@term", "%" + clean(searchTerm.Trim()) + "%");
                lastTable = new DataTable();
                ad.Fill(lastTable);
            }
            return lastTable;
        }
        /// <summary>
        /// Matches display_name containing the cleaned term, limited to the given game_type, which
        /// is inserted as a bare number.
        /// </summary>
        public DataTable getSearchItemsResults(string searchTerm, int serverType)
        {
            dbLog(5, "Getting all items that match '" + searchTerm + "'");
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select * from banable_items where display_name like '%" + clean(searchTerm.Trim()) + "%' and game_type = " + serverType + ";");
            return lastTable;
        }
        /// <summary>
        /// Expands the single restricted_items row, whose first column holds a comma-separated list
        /// of item ids, into a two-column table of id and item name from getItemName. For any row
        /// count other than one, or an empty list, the returned table has no rows. Each id goes
        /// through Convert.ToInt32, so a non-numeric entry throws.
        /// </summary>
        public DataTable getBannedItemForCommand()
        {
            lastTable = new DataTable();
            DataTable splitTable = new DataTable();
            splitTable.Columns.Add("1");
            splitTable.Columns.Add("2");
            lastTable = getResults(serverCon, "select * from restricted_items;");
            if (lastTable.Rows.Count == 1)
            {
                if (lastTable.Rows[0].ItemArray[0].ToString() != "" || lastTable.Rows[0].ItemArray[0].ToString() != string.Empty)
                {
                    string[] ids = lastTable.Rows[0].ItemArray[0].ToString().Split(',');
                    foreach (string id in ids)
                    {
                        string[] newRow = new string[2];
                        newRow[0] = id;
                        newRow[1] = getItemName(Convert.ToInt32(id));
                        splitTable.Rows.Add(newRow);
                    }
                }
            }
            return splitTable;
        }

        /// <summary>
        /// guid true matches the search term inside the guid column, false matches it inside
        /// username. Without a connection it searches the global players table.
        /// </summary>
        public DataTable getPlayerResults(string searchTerm, bool guid, SQLiteConnection conToUse = null)
        {
            DataTable searchResults = new DataTable();
            if (guid)
            {
                if (conToUse != null)
                {
                    searchResults = getResults(conToUse, "select distinct(guid), username from players where guid like '%" + clean(searchTerm.Trim()) + "%';");
                }
                else
                {
                    searchResults = getResults(globalCon, "select distinct(guid), username from players where guid like '%" + clean(searchTerm.Trim()) + "%';");
                }
            }
            else
            {
                if (conToUse != null)
                {
                    searchResults = getResults(conToUse, "select distinct(guid), username from players where username like '%" + clean(searchTerm.Trim()) + "%';");
                }
                else
                {
                    searchResults = getResults(globalCon, "select distinct(guid), username from players where username like '%" + clean(searchTerm.Trim()) + "%';");
                }
            }
            return searchResults;

        }

        /// <summary>
        /// Matches the term against past aliases and current usernames and merges the results with
        /// UNION, which drops duplicate guid/name pairs. The columns take their names from the
        /// first select, so the name column is called alias.
        /// </summary>
        public DataTable getPlayerResultsWithAliases(string searchTerm, SQLiteConnection conToUse = null)
        {
            DataTable searchResults = new DataTable();
            if (conToUse != null)
            {
                searchResults = getResults(conToUse, "select distinct(guid), alias from alias_history where alias like '%" + clean(searchTerm.Trim()) + "%' UNION select distinct(guid), username from players where username like '%" + clean(searchTerm.Trim()) + "%';");
            }
            else
            {
                searchResults = getResults(globalCon, "select distinct(guid), alias from alias_history where alias like '%" + clean(searchTerm.Trim()) + "%' UNION select distinct(guid), username from players where username like '%" + clean(searchTerm.Trim()) + "%';");
            }
            return searchResults;
        }

        public DataTable getAliasCommands()
        {
            dbLog(5, "Getting all alias commands for server.");
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "SELECT * from alias_commands;");
            return lastTable;
        }

        public DataTable getCustomCommands()
        {
            dbLog(5, "Getting all custom commands for server.");
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "SELECT * from custom_commands;");
            return lastTable;
        }

        public DataTable getRoles()
        {
            dbLog(5, "Getting all roles for server.");
            lastTable = new DataTable();
            // Only role names are returned, ordered by ascending rank.
            lastTable = getResults(serverCon, "SELECT role_name FROM roles order by rank asc;");
            return lastTable;
        }

        public DataTable getMessages(SQLiteConnection conToUse = null)
        {
            dbLog(5, "Getting all messages for server.");
            lastTable = new DataTable();
            if (conToUse == null)
            {
                lastTable = getResults(serverCon, "SELECT * from server_messages order by message_number ASC;");
            }
            else
            {
                lastTable = getResults(conToUse, "SELECT * from server_messages order by message_number ASC;");
            }
            return lastTable;
        }

        public DataTable getAllCommands()
        {
            dbLog(5, "Getting command list");
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "SELECT command_id, command_name, command_description FROM commands order by command_name asc;");
            return lastTable;
        }
        public DataTable getAllAPICommands()
        {
            dbLog(5, "Getting command list");
            lastTable = new DataTable();
            lastTable = getResults(apiCon, "SELECT command, description FROM api_commands order by command asc;");
            return lastTable;
        }
        /// <summary>
        /// Returns the calls_allowed_csv text of the first matching API user. When the user is
        /// absent, a single space is returned instead of an empty string.
        /// </summary>
        public string getAPICommandsForUser(string userName)
        {
            dbLog(5, "Getting command list");
            lastTable = new DataTable();
            lastTable = getResults(apiCon, "SELECT calls_allowed_csv FROM users where username = '" + escapeText(userName) + "'");
            if (lastTable != null)
            {
                if (lastTable.Rows.Count >= 1)
                {
                    return lastTable.Rows[0].ItemArray[0].ToString();
                }
            }
            return " ";
        }
        public DataTable getActions()
        {
            dbLog(5, "Getting actions");
            lastTable = new DataTable();
            dbLog(6, "Getting all actions for server.");
            lastTable = getResults(serverCon, "select * from action_log;");
            return lastTable;
        }

        /// <summary>
        /// guidCSV goes through sqlValueList, so bare numeric guids stay numbers and other values
        /// are quoted before the IN lookup in the global players table.
        /// </summary>
        public DataTable getServerPlayersFromGlobal(string guidCSV)
        {
            dbLog(5, "Getting players from guid string");
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select * from players where guid in (" + sqlValueList(guidCSV) + ");");
            return lastTable;
        }




        /// <summary>
        /// Timestamps are stored as Unix seconds and shown as datetime text; that text sorts in
        /// time order, so desc puts the newest chat first. partial keeps only the latest 400 lines.
        /// </summary>
        public DataTable getChatLog(bool partial)
        {
            lastTable = new DataTable();
            dbLog(5, "Getting chat log for server.");
            if (partial)
            {
                lastTable = getResults(serverCon, "select chat_text, datetime(timestamp,'unixepoch') as actiontime, username from chat_log order by actiontime desc limit 400;");
            }
            else
            {
                lastTable = getResults(serverCon, "select chat_text, datetime(timestamp,'unixepoch') as actiontime, username from chat_log order by actiontime desc;");
            }
            return lastTable;
        }

        /// <summary>
        /// Both bounds are exclusive. With startTime 1000 and endTime 2000, rows stamped 1001 to
        /// 1999 are returned, oldest first.
        /// </summary>
        public DataTable getChatLogByDay(int startTime, int endTime)
        {
            lastTable = new DataTable();
            dbLog(5, "Getting daily chat log for server.");
            lastTable = getResults(serverCon, "select chat_text, datetime(timestamp,'unixepoch') as actiontime, username from chat_log where timestamp > '" + startTime + "' and timestamp < '" + endTime + "' order by actiontime asc;");
            return lastTable;
        }

        /// <summary>
        /// Returns the number of chat_log rows in the current server database, or 0 when the count
        /// query gives back no row.
        /// </summary>
        public int getServerChatCount()
        {
            dbLog(5, "Getting chat count for server.");
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "select count(*) from chat_log ;");
            if (lastTable.Rows.Count > 0)
            {
                return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
            }
            return 0;
        }

        public DataTable getCrossServerAdmins()
        {
            dbLog(5, "Getting cross server admins");
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select distinct(guid) from cross_server_admins;");
            return lastTable;
        }

        public DataTable getCSAInfo(string guid)
        {
            dbLog(5, "Getting cross server admins");
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select * from cross_server_admins where guid = '" + escapeText(guid) + "';");
            return lastTable;
        }

        /// <summary>
        /// withIDs adds the ap_id column in front of the rotation columns; either way the rows
        /// follow rotation_position.
        /// </summary>
        public DataTable getCustomPlaylist(bool withIDs = false)
        {
            dbLog(5, "Getting playlist for server.");
            lastTable = new DataTable();
            if (withIDs)
            {
                dbLog(6, "Getting playlist including row id");
                lastTable = getResults(serverCon, "select cpr.ap_id,cpr.rotation_position, cpr.map_id, cpr.playlist_id from custom_playlist_rotation cpr order by cpr.rotation_position asc;");
            }
            else
            {
                dbLog(6, "Getting playlist without row id");
                lastTable = getResults(serverCon, "select cpr.rotation_position, cpr.map_id, cpr.playlist_id from custom_playlist_rotation cpr order by cpr.rotation_position asc;");
            }
            return lastTable;
        }
        /// <summary>
        /// Returns the matching servers rows, or logs at level 4 and returns null when no row
        /// matches, so callers must check for null.
        /// </summary>
        public DataTable getServer(int serverID)
        {
            dbLog(5, "Getting server info for serverID: " + serverID);
            DataTable serverInfo = getResults(globalCon, "select * from servers where server_id = '" + serverID + "'");
            if (serverInfo.Rows.Count > 0)
            {
                return serverInfo;
            }
            else
            {
                dbLog(4, "Unable to retrieve server info!");
            }
            return null;
        }
        /// <summary>
        /// Indexing Rows[0] throws when no player matches, and the catch turns that, or any query
        /// error, into a null result.
        /// </summary>
        public DataRow getPlayer(string GUID)
        {
            dbLog(5, "Getting player info from guid: " + GUID);
            try
            {
                return getResults(globalCon, "select * from players where GUID = '" + escapeText(GUID) + "';").Rows[0];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same pattern as getPlayer for custom_commands: the first row with that exact
        /// command_name, or null when none matches or the query fails.
        /// </summary>
        public DataRow getCustomCommand(string commandName)
        {
            dbLog(5, "Getting player info from guid: " + commandName);
            try
            {
                return getResults(serverCon, "select * from custom_commands where command_name = '" + escapeText(commandName) + "';").Rows[0];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Empties the command_queue table through the given connection.
        /// </summary>
        public void clearMessageQueue(SQLiteConnection conToUse)
        {
            dbLog(5, "Clearing message queue");
            executeUpdateInsert(conToUse, "delete from command_queue;");
        }


        /// <summary>
        /// Rewrites every editable column of one servers row. The field values go through clean and
        /// serverID through escapeText before being spliced into the UPDATE.
        /// </summary>
        public void updateServer(string serverName, string serverIP, string server_port, string logURL, string rconPW, string serverDesc, string serverID)
        {
            dbLog(5, "Updating server");
            executeUpdateInsert(globalCon, "UPDATE servers SET server_name = '" + clean(serverName) + "', server_ip = '" + clean(serverIP) + "', server_port = '" + clean(server_port) + "', log_url = '" + clean(logURL) + "', server_desc = '" + clean(serverDesc) + "', rcon_pass = '" + clean(rconPW) + "' where server_id = '" + escapeText(serverID) + "';");
        }

        /// <summary>
        /// Deletes every message whose text matches exactly, then renumbers the remaining messages.
        /// The original conToUse, possibly null, is passed on to reOrderMessages.
        /// </summary>
        public void deleteMessage(string messageText, SQLiteConnection conToUse = null)
        {
            dbLog(5, "Deleting message");
            if (conToUse == null)
            {
                executeUpdateInsert(serverCon, "delete from server_messages where message_text = '" + clean(messageText) + "';");
            }
            else
            {
                executeUpdateInsert(conToUse, "delete from server_messages where message_text = '" + clean(messageText) + "';");
            }
            reOrderMessages(conToUse);
        }

        /// <summary>
        /// Sends every queued statement to the external MySQL database inside one BEGIN/COMMIT.
        /// Host, database, user, password and port come from global options. On an error it logs at
        /// level 3. By then the statements up to the failing one have been dequeued, and the rest
        /// stay in the queue.
        /// </summary>
        public void executeExternalDBQueries(Queue queryQueue)
        {
            string connectionString = "SERVER=" + getGlobalOption("external_db_host") + ";" + "DATABASE=" + getGlobalOption("external_db_database") + ";" + "UID=" + getGlobalOption("external_db_username") + ";" + "PASSWORD=" + getGlobalOption("external_db_password") + ";" + "PORT=" + getGlobalOption("external_db_port");
            MySqlConnection mysqlCon = null;
            try
            {
                mysqlCon = new MySqlConnection(connectionString);
                MySqlCommand mysqlCmd = new MySqlCommand("", mysqlCon);
                mysqlCon.Open();
                mysqlCmd.CommandText = "BEGIN;";
                mysqlCmd.ExecuteNonQuery();
                while (queryQueue.Count > 0)
                {
                    string query = queryQueue.Dequeue().ToString();
                    mysqlCmd.CommandText = query;
                    mysqlCmd.ExecuteNonQuery();
                }
                mysqlCmd.CommandText = "COMMIT;";
                mysqlCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                dbLog(3, "Error sending queries to external database: " + e.Message);
            }
            finally
            {
                // Close also rolls back a batch that an error left open.
                if (mysqlCon != null) mysqlCon.Close();
            }
        }

        /// <summary>
        /// Each queue item is a weapon name. Every kill adds one increment statement, so a weapon
        /// listed twice gains two kills; the first pass may insert its row and the second finds it.
        /// </summary>
        public void executeWeaponStatQueries(Queue queryQueue, string serverID)
        {
            Queue modifiedQueue = new Queue();
            while (queryQueue.Count > 0)
            {
                string weapon = queryQueue.Dequeue().ToString();
                // Adds the weapon's row at 0 kills when it has none yet.
                getKillsForWeapon(weapon,serverID);
                modifiedQueue.Enqueue("update weapon_stats set kills = kills + 1 where weapon_name = '" + escapeText(weapon) + "';");
            }
            updateKillsForWeapons(modifiedQueue);
        }

        /// <summary>
        /// Returns the kills stored for a weapon on the given server, inserting a 0-kill row when
        /// none exists. serverID must be numeric text, because Convert.ToInt32 throws otherwise.
        /// </summary>
        public int getKillsForWeapon(string weaponDisplayName, string serverID)
        {
            DataTable dt;
            int serverNumber = Convert.ToInt32(serverID);
            dt = getResults(serverCon, "select kills from weapon_stats where weapon_name = '" + escapeText(weaponDisplayName) + "' and server_id = " + serverNumber + ";");
            // A null table from getResults is treated like an empty result and also creates the
            // 0-kill row.
            if (dt == null)
            {
                executeUpdateInsert(serverCon, "insert into weapon_stats (kills,weapon_name,server_id) VALUES (0,'" + escapeText(weaponDisplayName) + "'," + serverNumber + ");");
                return 0;
            }
            else if (dt.Rows.Count == 0)
            {
                executeUpdateInsert(serverCon, "insert into weapon_stats (kills,weapon_name,server_id) VALUES (0,'" + escapeText(weaponDisplayName) + "'," + serverNumber + ");");
                return 0;
            }
            else
            {
                return Convert.ToInt32(dt.Rows[0].ItemArray[0]);
            }
        }

        /// <summary>
        /// Runs each queued statement on serverCon as its own call, draining the queue in order.
        /// </summary>
        public void updateKillsForWeapons(Queue queryQueue)
        {
            while (queryQueue.Count > 0)
            {
                executeUpdateInsert(serverCon, queryQueue.Dequeue().ToString());
            }
        }

        /// <summary>
        /// Deletes the role when its id is not 0, then moves any player still holding that id to
        /// the role whose rank is 1. When the name is not found, only that reassignment runs, for
        /// role_id 0.
        /// </summary>
        public void deleteRole(string roleName)
        {
            dbLog(5, "Deleting Role");
            int groupID = getGroupIDFromGroupName(roleName);
            if (groupID != 0)
            {
                executeUpdateInsert(serverCon, "delete from roles where role_id = '" + groupID + "';");
            }
            executeUpdateInsert(serverCon, "update players set role_id = (select role_id from roles where rank = 1) where role_id = '" + groupID + "';");
        }
        /// <summary>
        /// Sends the buffered statements in commitQueries to serverCon wrapped in BEGIN and COMMIT.
        /// The buffer is cleared only when executeUpdateInsert returns true, so a failed batch
        /// stays queued for the next call.
        /// </summary>
        public void commitCommitQueries()
        {
            dbLog(5, "Sending queued queries");
            if (commitQueries.ToString() != string.Empty || commitQueries.ToString() != "")
            {
                if (executeUpdateInsert(serverCon, "BEGIN;" + commitQueries.ToString() + "COMMIT;", false))
                {
                    commitQueries.Clear();
                }
            }
        }



        /// <summary>
        /// Deletes every rule whose text matches exactly, then renumbers what is left through
        /// reOrderRules with the same conToUse.
        /// </summary>
        public void deleteRule(string ruleText, SQLiteConnection conToUse = null)
        {
            dbLog(5, "Removing rule");
            if (conToUse == null)
            {
                executeUpdateInsert(serverCon, "delete from server_rules where rule_text = '" + clean(ruleText) + "';");
            }
            else
            {
                executeUpdateInsert(conToUse, "delete from server_rules where rule_text = '" + clean(ruleText) + "';");
            }
            reOrderRules(conToUse);
        }
        
        public void deleteAllRules()
        {
            dbLog(5, "Removing all rules");
            executeUpdateInsert(serverCon, "delete from server_rules;");
        }

        public void deleteAllMessages()
        {
            dbLog(5, "Removing all messages");
            executeUpdateInsert(serverCon, "delete from server_messages;");
        }
        
        /// <summary>
        /// Removes one entry from command_queue by its command_id.
        /// </summary>
        public void deleteBadCommand(string commandID)
        {
            executeUpdateInsert(serverCon, "delete from command_queue where command_id = '" + escapeText(commandID) + "';");
        }

        /// <summary>
        /// Deletes the server's database file, then its servers, ftp_information and
        /// disc_information rows, then renumbers the remaining servers. Any exception is logged at
        /// level 2, and steps already done are not undone.
        /// </summary>
        public void removeServer(int serverID)
        {
            try
            {
                // File.Delete does not throw when the file is absent, so a server without a
                // database file is still removed from the tables.
                File.Delete(Application.StartupPath + "\\data\\server" + serverID + ".pnc");
                executeUpdateInsert(globalCon, "DELETE FROM servers WHERE server_id = " + serverID);
                // One parameterised command clears both detail tables for the server id.
                using (SQLiteCommand command = new SQLiteCommand("DELETE FROM ftp_information WHERE server_id = @id; DELETE FROM disc_information WHERE server_id = @id;", globalCon))
                {
                    command.Parameters.AddWithValue("@id", serverID);
                    command.ExecuteNonQuery();
                }
                reOrderServers();
            }
            catch (Exception e)
            {
                dbLog(2, "Unable to remove server. Please report to Melsalio Support! Error: " + e.Message);
            }
        }
        /// <summary>
        /// Closes the player's open session rows, meaning those with an empty leave_time, by
        /// stamping the current local time as text in the current culture's format.
        /// </summary>
        public void updateLeaveTime(string guid)
        {
            executeUpdateInsert(serverCon, "update player_log set leave_time = '" + DateTime.Now + "' where guid = '" + escapeText(guid) + "' and leave_time = ''");
        }
        /// <summary>
        /// Renumbers servers 1, 2, 3 in the order getServers returns them, treating the first
        /// column as server_id. The ftp_information and disc_information rows and the server's
        /// database file follow the new id. With remaining ids 1, 3 and 4, server 3 becomes 2 and
        /// server3.pnc is renamed server2.pnc, then 4 becomes 3.
        /// </summary>
        public void reOrderServers()
        {
            DataTable servers = getServers();
            int newOrder = 1;
            foreach (DataRow dr in servers.Rows)
            {
                executeUpdateInsert(globalCon, "update servers set server_id = '" + newOrder.ToString() + "' WHERE server_id = '" + dr.ItemArray[0].ToString() + "';");                    
                executeUpdateInsert(globalCon, "update ftp_information set server_id = '" + newOrder.ToString() + "' WHERE server_id = '" + dr.ItemArray[0].ToString() + "';");                    
                executeUpdateInsert(globalCon, "update disc_information set server_id = '" + newOrder.ToString() + "' WHERE server_id = '" + dr.ItemArray[0].ToString() + "';");

                // Rename Server Database
                File.Move(Application.StartupPath + "\\data\\server" + dr.ItemArray[0].ToString() + ".pnc", Application.StartupPath + "\\data\\server" + newOrder.ToString() + ".pnc");

                // Counting upward from 1 means each new id is at most the old one when the rows
                // come in ascending id order.
                newOrder++;
            }
        }
        /// <summary>
        /// Sets output_type for the named command in the current server's command_outputs table.
        /// </summary>
        public void updateCommandOutput(string command, int outputType)
        {
            executeUpdateInsert(serverCon, "update command_outputs set output_type = '" + outputType.ToString() + "' where command = '" + escapeText(command) + "'");
        }
    }
}
