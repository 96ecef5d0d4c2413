/*
 * Answers yes/no checks, counts, lookups and small updates for the bot against two SQLite
 * connections: serverCon holds per-server tables (players, roles, kick and warn logs, options,
 * presets) and globalCon holds shared catalogues (items, servers, maps, commands, global options).
 * Every query goes through getResults or executeUpdateInsert with a SQL string built by
 * concatenation, with user text passed through sqlText or clean first. Many methods store their
 * result in the shared lastTable field, so each query replaces what the previous one left there.
 * Lookups that find nothing return a fixed fallback (0, "Unknown", an empty string or null) rather
 * than throwing, with a few exceptions noted below. The kick checks chain together: isMaxKickCount
 * reads the kick options and then counts recent kicks through getActiveKickCount or
 * getActiveKickCountForItem.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Data.SQLite;
using System.Management; 
using System.Threading;
using Melsalio;

namespace Melsalio
{
public partial class DatabaseAccess
{
    /// <summary>
    /// Clears every chat_log row on the given connection, falling back to serverCon when none is
    /// passed.
    /// </summary>
    public void resetChatLog(SQLiteConnection conToUse = null)
    {
        if (conToUse == null)
        {
            executeUpdateInsert(serverCon, "delete from chat_log;");
        }
        else
        {
            executeUpdateInsert(conToUse, "delete from chat_log;");
        }
    }

    /// <summary>
    /// With a guid, zeroes kills, deaths and kdr for that player only; with null, zeroes them for
    /// every row, including the GUI row with guid 0.
    /// </summary>
    public void resetPlayerStats(string guid = null)
    {
        if (guid != null)
        {
            executeUpdateInsert(serverCon, "update players set kills = '0', deaths = '0', kdr = '0' where guid = '" + sqlText(guid) + "';");
        }
        else
        {
            executeUpdateInsert(serverCon, "update players set kills = '0', deaths = '0', kdr = '0';");
        }
    }

    /// <summary>
    /// Records a question for one player, to be answered later through updateQuestion. An empty
    /// answer marks a question as still pending.
    /// </summary>
    public void insertQuestion(string questionType, string[] values, string guidAskedTo, string reason = "")
    {
        // Example: values {"yes","no"} gives "yes,no"; a single value is used as is; an empty
        // array leaves the options empty.
        string questionOptions = string.Empty;
        // Several values are joined with commas, as the reply is split on ',' when read back.
        if (values.Length == 1)
        {
            questionOptions = values[0];
        }
        else
        {
            foreach (string v in values)
            {
                questionOptions += (questionOptions.Length > 0 ? "," : "") + v;
            }
        }


        // Expire previous question if any
        executeUpdateInsert(serverCon, "UPDATE questions_asked set question_answer = 'Cancelled' where question_answer = '' and guid_asked_to = '" + sqlText(guidAskedTo) + "';");
        // Runs after the cancel step, so the new row is the only pending question for this guid
        // that this method leaves behind.
        executeUpdateInsert(serverCon, "INSERT INTO questions_asked (guid_asked_to, question_type, question_options,question_reason, question_answer) VALUES ('" + sqlText(guidAskedTo) + "','" + sqlText(questionType) + "','" + clean(questionOptions) + "','" + clean(reason) + "','');");
    }

    /// <summary>
    /// Sets the answer on one question by its id; this also takes it out of the pending set that
    /// insertQuestion cancels.
    /// </summary>
    public void updateQuestion(string questionID, string result)
    {
        executeUpdateInsert(serverCon, "update questions_asked set question_answer = '" + sqlText(result) + "' where question_id = '" + sqlText(questionID) + "';");
    }

    public void fixGUIRows()
    { 
        // The GUI row with guid 0 is rebuilt from scratch each time. A server database keeps roles
        // and stats in the players row; player_roles and player_stats are cleared where they exist.
        executeUpdateInsert(serverCon, "delete from players where guid = '0';");
        executeUpdateInsert(serverCon, "delete from player_roles where player_id = 0;", false);
        executeUpdateInsert(serverCon, "delete from player_stats where player_id = 0;", false);
        // Positional insert: the same row insertDefaultServerOptions seeds (guid, role_id, kills,
        // deaths, kdr).
        executeUpdateInsert(serverCon, "INSERT INTO players VALUES (0,'GUI','0','0','0')");
    }

    /// <summary>
    /// Hands the exception to a new errorManager and runs processException on its own thread; Start
    /// returns at once, so the caller carries on without waiting for the handling.
    /// </summary>
    private void handleError(Exception ex)
    {
        errorManager em = new errorManager();
        em.exception = ex;
        Thread handlerThread = new Thread(em.processException);
        handlerThread.Start();
    }

    /// <summary>
    /// Stores a named list of restricted item ids as one text value; no check is made for an
    /// existing preset with the same name.
    /// </summary>
    public void addItemPreset(string restrictedItems, string presetName)
    {
        executeUpdateInsert(serverCon, "INSERT INTO restricted_presets (item_ids, preset_name) VALUES ('" + sqlText(restrictedItems) + "','" + sqlText(presetName) + "');");
    }

    /// <summary>
    /// Returns the item_ids text of the first row matching the name, or an empty string when there
    /// is none.
    /// </summary>
    public string getItemPreset(string presetName)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select item_ids from restricted_presets where preset_name = '" + sqlText(presetName) + "';");
        if (lastTable.Rows.Count > 0)
        {
            return lastTable.Rows[0].ItemArray[0].ToString();
        }
        else
        {
            return string.Empty;
        }
    }

    public void removeItemPreset(string presetName)
    {
        executeUpdateInsert(serverCon, "DELETE FROM restricted_presets WHERE preset_name = '" + sqlText(presetName) + "';");
    }

    /// <summary>
    /// Returns the shared lastTable instance holding the preset names, or null when there are none,
    /// so callers must check for null rather than for an empty table.
    /// </summary>
    public DataTable getItemPresets()
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select preset_name from restricted_presets;");
        if (lastTable != null && lastTable.Rows.Count > 0)
        {
            return lastTable;
        }
        return null;
    }

    /// <summary>
    /// count(*) always yields one row, so indexing Rows[0] is safe here; any count above 0 means
    /// banned.
    /// </summary>
    public bool userIsBanned(string guid)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select count(*) from banned_users where guid = '" + sqlText(guid) + "';");
        if (Convert.ToInt32(lastTable.Rows[0].ItemArray[0]) > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True only when exactly one row exists for the command and its reply_needed text is "1"; no
    /// row or several rows both give false.
    /// </summary>
    public bool isReplyRequired(string command)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select reply_needed from command_reply_options where command = '" + sqlText(command) + "';");
        if (lastTable.Rows.Count == 1)
        {
            if (lastTable.Rows[0].ItemArray[0].ToString() == "1")
            {
                return true;
            }
            else
                return false;
        }
        else
            return false;
    }

    /// <summary>
    /// Looks the item up in the global catalogue; it counts as valid only when exactly one row
    /// matches, so duplicate ids give false.
    /// </summary>
    public bool isValidItem(string itemID)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select * from banable_items where item_id = '" + sqlText(itemID) + "';");
        if (lastTable.Rows.Count == 1)
        {
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Checks for a players row on the given connection or on serverCon; the table is disposed on
    /// both paths before returning.
    /// </summary>
    public bool isUserInDB(string GUID,SQLiteConnection conToUse = null)
    {
        lastTable = new DataTable();
        if (conToUse == null)
        {
            lastTable = getResults(serverCon, "select * from players where GUID = '" + clean(GUID) + "';");
        }
        else
        {
            lastTable = getResults(conToUse, "select * from players where GUID = '" + clean(GUID) + "';");
        }
        if (lastTable.Rows.Count == 0)
        {
            lastTable.Dispose();
            return false;

        }

        lastTable.Dispose();
        return true;
    }

    /// <summary>
    /// Same check as isUserInDB, but always against the global players table.
    /// </summary>
    public bool isUserInGlobalDB(string GUID)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select * from players where GUID = '" + clean(GUID) + "';");
        if (lastTable.Rows.Count == 0)
        {
            lastTable.Dispose();
            return false;

        }

        lastTable.Dispose();
        return true;
    }

    /// <summary>
    /// A role with no row, or with several, counts as VIP-safe; only a single row whose vip_flag is
    /// not "1" gives false.
    /// </summary>
    public bool isGroupVIPSafe(string groupID)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select vip_flag from roles where role_id = '" + sqlText(groupID) + "';");
        if (lastTable.Rows.Count == 1)
        {
            if (lastTable.Rows[0].ItemArray[0].ToString() == "1")
            {
                return true;
            }
            else
                return false;
        }
        else
            return true;

    }

    /// <summary>
    /// Enabled only when the server option reads exactly "1"; any other text, including an empty
    /// value, means disabled.
    /// </summary>
    public bool isLanguageFilterEnabled()
    {
        string optionValue = getServerOption("language_filter_enabled");
        if (optionValue == "1")
        {
            return true;
        }
        else
            return false;
    }

    public bool isNameLanguageFilterEnabled()
    {
        string optionValue = getServerOption("language_filter_names_enabled");
        if (optionValue == "1")
        {
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Seeds a global option when it is missing: inserts valueToSet and returns false; if the
    /// option already exists its value is left untouched and true is returned.
    /// </summary>
    public bool checkOptionExists(string optionName, string valueToSet)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select * from options where option_name = '" + sqlText(optionName) + "';");
        if (lastTable.Rows.Count == 0)
        {
            executeUpdateInsert(globalCon, "INSERT INTO options (option_name, option_value) VALUES ('" + sqlText(optionName) + "','" + sqlText(valueToSet) + "');");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same seeding rule as checkOptionExists, applied to server_options on serverCon.
    /// </summary>
    public bool checkServerOptionExists(string optionName, string valueToSet)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select * from server_options where option_name = '" + sqlText(optionName) + "';");
        if (lastTable.Rows.Count == 0)
        {
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value) VALUES ('" + sqlText(optionName) + "','" + sqlText(valueToSet) + "');");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Only a single servers row with ranked equal to "1" counts; a missing or duplicated server id
    /// gives false.
    /// </summary>
    public bool isServerRanked(string serverID)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select ranked from servers where server_id = '" + sqlText(serverID) + "';");
        if (lastTable.Rows.Count == 1)
        {
            if (lastTable.Rows[0].ItemArray[0].ToString() == "1")
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A command is valid when exactly one global commands row carries that name.
    /// </summary>
    public bool isValidCommand(string command)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select * from commands where command_name = '" + clean(command) + "'");
        if (lastTable.Rows.Count == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Admin status needs exactly one row for the guid in cross_server_admins.
    /// </summary>
    public bool isCrossServerAdmin(string guid)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select * from cross_server_admins where guid = '" + sqlText(guid) + "';");
        if (lastTable.Rows.Count == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Decides whether the kick about to be recorded reaches the configured limit, by counting
    /// active kicks and adding one for this kick.
    /// </summary>
    public bool isMaxKickCount(string guid, string itemID)
    {
        string kickCount = getServerOption("kick_count");
        
        // When no kick_count is set, three defaults are written so the rest of the kick logic has
        // values: limit 5, action ban and a one-week expiry.
        if (kickCount.Trim() == string.Empty)
        {
            kickCount = "5";
            updateServerOption("kick_count", "5");
            updateServerOption("max_kick_action", "ban");
            updateServerOption("kick_expiration", "Week");
        }
        

        int activeKicks = 0;
        // With max_kick_item_specific set to "1" only kicks for this item count; otherwise every
        // active kick for the guid counts.
        if (getServerOption("max_kick_item_specific") == "1")
        {
            activeKicks = getActiveKickCountForItem(guid, itemID);
        }
        else
        {
            activeKicks = getActiveKickCount(guid, itemID);
        }
        int kickLimit = Convert.ToInt32(kickCount);
        // Example: with a limit of 5 and 4 active kicks, 4 + 1 == 5 gives true; with 3 or with 5
        // active kicks the equality fails and the result is false.
        if (activeKicks + 1 == kickLimit)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Relies on getServer returning null for an unknown id; any table it returns, even an empty
    /// one, counts as valid.
    /// </summary>
    public bool isValidServer(int serverID)
    {
        dbLog(5, "Checking Server to be valid.");
        DataTable dt = getServer(serverID);
        if (dt == null)
        {
            return false;
        }
        else
            return true;
    }

    /// <summary>
    /// False both when the query returns null and when it returns no rows.
    /// </summary>
    public bool shortCodeExists(string shortCode)
    {
        dbLog(5, "Checking for shortcode to exist.");
        DataTable dt = getResults(serverCon, "select * from reason_shortcodes where shortcode = '" + clean(shortCode) + "';");
        if (dt == null)
        {
            return false;
        }
        else
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }

    }

    /// <summary>
    /// Scans every type 6 catalogue entry and returns true as soon as one of its search strings
    /// appears anywhere in the weapon text.
    /// </summary>
    public bool isPistolDamage(string weaponUsed)
    {
        DataTable dt = getResults(globalCon, "select string_to_look_for from banable_items where type = 6");
        foreach (DataRow row in dt.Rows)
        {
            if (weaponUsed.Contains(row.ItemArray[0].ToString()))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same null-or-empty test as shortCodeExists, run against alias_commands.
    /// </summary>
    public bool aliasCommandExists(string aliasTerm)
    {
        dbLog(5, "Checking for shortcode to exist.");
        DataTable dt = getResults(serverCon, "select * from alias_commands where command_name = '" + clean(aliasTerm) + "';");
        if (dt == null)
        {
            return false;
        }
        else if (dt.Rows.Count == 0)
        {
            return false;
        }
        else
        {
            return true;
        }

    }

    /// <summary>
    /// Same null-or-empty test, run against custom_commands.
    /// </summary>
    public bool customCommandExists(string aliasTerm)
    {
        dbLog(5, "Checking for custom command to exist.");
        DataTable dt = getResults(serverCon, "select * from custom_commands where command_name = '" + clean(aliasTerm) + "';");
        if (dt == null)
        {
            return false;
        }
        else if (dt.Rows.Count == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Counts this player's kicks for one item that fall inside the kick_expiration window,
    /// measured in Unix seconds.
    /// </summary>
    public int getActiveKickCountForItem(string guid, string itemID)
    {
        string expireString = getServerOption("kick_expiration");
        // Seconds since 1970-01-01 UTC, truncated to int, so it can be compared with the kick_time
        // values in auto_kick_log.
        int currTime = (int)(DateTime.UtcNow -
                      new DateTime(1970, 1, 1)).TotalSeconds;
        int windowSeconds = 0;
        switch (expireString)
        {
            case "Day":
                // 1440 minutes × 60 = 86,400 seconds; Week is 604,800 and Month (30 days) is
                // 2,592,000.
                windowSeconds = 1440 * 60;
                break;
            case "Week":
                windowSeconds = 10080 * 60;
                break;
            case "Month":
                windowSeconds = 43200 * 60;
                break;
            case "Never":
                windowSeconds = 0;
                break;
            default:
                // "Never" and any unrecognised or empty setting both leave the window at 0, which
                // turns off the time filter.
                windowSeconds = 0;
                break;
        }
        DataTable dt;
        if (windowSeconds > 0)
        {
            // Example: currTime 1,000,000 with "Day" keeps only kicks with kick_time above
            // 913,600.
            dt = getResults(serverCon, "SELECT count(*) FROM auto_kick_log WHERE kick_time > " + (currTime - windowSeconds) + " and guid = '" + sqlText(guid) + "' and item_id = '" + sqlText(itemID) + "';");
        }
        else
        
        {
            // With no window, every logged kick for this guid and item counts.
            dt = getResults(serverCon, "SELECT count(*) FROM auto_kick_log WHERE guid = '" + sqlText(guid) + "' and item_id = '" + sqlText(itemID) + "';");
        }
        // count(*) returns one row, so the fallback to 0 only covers a result with no rows.
        if (dt.Rows.Count > 0)
        {
            return Convert.ToInt32(dt.Rows[0].ItemArray[0]);
        }
        else
            return 0;
    }

    /// <summary>
    /// Same windowed count as getActiveKickCountForItem, but over all of the player's kicks; itemID
    /// does not appear in either query.
    /// </summary>
    public int getActiveKickCount(string guid, string itemID)
    {
        string expireString = getServerOption("kick_expiration");
        int currTime = (int)(DateTime.UtcNow -
                      new DateTime(1970, 1, 1)).TotalSeconds;
        int windowSeconds = 0;
        switch (expireString)
        {
            case "Day":
                // One day in seconds: 1440 minutes × 60 = 86,400.
                windowSeconds = 1440*60;
                break;
            case "Week":
                windowSeconds = 10080 * 60;
                break;
            case "Month":
                windowSeconds = 43200 * 60;
                break;
            case "Never":
                windowSeconds = 0;
                break;
            default:
                // Unknown values fall back to no window, the same as "Never".
                windowSeconds = 0;
                break;
        }
        DataTable dt;
        if (windowSeconds > 0)
        {
            // Counts only kicks newer than currTime minus the window.
            dt = getResults(serverCon, "SELECT count(*) FROM auto_kick_log WHERE kick_time > " + (currTime - windowSeconds) + " and guid = '" + sqlText(guid) + "';");
        }
        else
        {
            // With no window, all of the guid's kicks count.
            dt = getResults(serverCon, "SELECT count(*) FROM auto_kick_log WHERE guid = '" + sqlText(guid) + "';");
        }
            if (dt.Rows.Count > 0)
            {
                return Convert.ToInt32(dt.Rows[0].ItemArray[0]);
            }
        else
                return 0;
    }

    /// <summary>
    /// Counts players on serverCon, leaving out the GUI row with guid 0 that fixGUIRows creates;
    /// any failure in the query or the conversion returns 0.
    /// </summary>
    public int getPlayerCount(string serverID = "0")
    {
        int pcount = 0;
        DataRow dr = null;
        try
        {

            dr = getResults(serverCon, "SELECT count(*) FROM players where guid != '0';").Rows[0];
            pcount = Convert.ToInt32(dr.ItemArray[0]);
            return pcount;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    /// <summary>
    /// When no players match, sum() yields NULL, and Convert.ToInt32 on DBNull throws; the catch
    /// turns that into 0.
    /// </summary>
    public int getServerKillCount(string serverID)
    {
        int count = 0;
        DataRow dr = null;
        try
        {
            dr = getResults(serverCon, "SELECT sum(kills) FROM players where guid != '0';").Rows[0];
            count = Convert.ToInt32(dr.ItemArray[0]);
            return count;
        }
        catch (Exception )
        {
            return 0;
        }
    }

    /// <summary>
    /// Same pattern as getServerKillCount, summing deaths instead; an empty table or any failure
    /// gives 0.
    /// </summary>
    public int getServerDeathCount(string serverID)
    {
        int count = 0;
        DataRow dr = null;
        try
        {
            dr = getResults(serverCon, "SELECT sum(deaths) FROM players where guid != '0';").Rows[0];
            count = Convert.ToInt32(dr.ItemArray[0]);
            return count;
        }
        catch (Exception )
        {
            return 0;
        }
    }

    /// <summary>
    /// Returns the player's 1-based position by kills, highest first, or 0 when the guid is not in
    /// the list.
    /// </summary>
    public int getPlayerRank(string guid, SQLiteConnection conToUse = null)
    {
        lastTable = new DataTable();
        if (conToUse == null)
        {
            lastTable = getResults(serverCon, "select guid from players where kills != '' and guid != '0' order by kills desc;");
        }
        else
        {
            lastTable = getResults(conToUse, "select guid from players where kills != '' and guid != '0' order by kills desc;");
        }
        // Example: kills in the order A, B, C put B at 2, since i starts at 1 and goes up once per
        // row passed.
        int i = 1;
        foreach (DataRow row in lastTable.Rows)
        {
            if (row.ItemArray[0].ToString() == guid)
            {
                lastTable.Dispose();
                return i;
            }
            i++;
        }
        lastTable.Dispose();
        return 0;
    }

    /// <summary>
    /// Ranks players by kdr, read as a real number so that a value like "10.5" sorts above "9"; it
    /// returns 0 for a player with an empty kills or deaths value.
    /// </summary>
    public int getPlayerKDRRank(string guid, SQLiteConnection conToUse = null)
    {
        lastTable = new DataTable();
        if (conToUse == null)
        {
            lastTable = getResults(serverCon, "select distinct(guid) from players where kills != '' and deaths != '' and guid != '0' order by cast(kdr as real) desc;");
        }
        else
        {
            lastTable = getResults(conToUse, "select distinct(guid) from players where kills != '' and deaths != '' and guid != '0' order by cast(kdr as real) desc;");
        }
        int i = 1;
        foreach (DataRow row in lastTable.Rows)
        {
            if (row.ItemArray[0].ToString() == guid)
            {
                lastTable.Dispose();
                return i;
            }
            i++;
        }
        lastTable.Dispose();
        return 0;
    }

    /// <summary>
    /// Returns a server's id only when exactly one global row has that name; a null or empty name,
    /// no match or duplicate names all give 0.
    /// </summary>
    public int getServerID(string name)
    {
        if (!String.IsNullOrEmpty(name))
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select server_id from servers where server_name = '" + clean(name) + "'");
            if (lastTable.Rows.Count == 1)
            {
                return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
            }
        }
        return 0;
    }
    /// <summary>
    /// Same single-match rule as getServerID, returning server_type_id instead.
    /// </summary>
    public int getServerType(string name)
    {
        if (!String.IsNullOrEmpty(name))
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select server_type_id from servers where server_name = '" + clean(name) + "'");
            if (lastTable.Rows.Count == 1)
            {
                return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
            }
        }
        return 0;
    }

    /// <summary>
    /// Same lookup keyed by server id; an empty id skips the query and gives 0.
    /// </summary>
    public int getServerTypeByID(string serverID)
    {
        if (!String.IsNullOrEmpty(serverID))
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select server_type_id from servers where server_id = '" + sqlText(serverID) + "'");
            if (lastTable.Rows.Count == 1)
            {
                return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
            }
        }
        return 0;
    }

    /// <summary>
    /// Maps a numeric type id to its name, with "Unknown" when there is no single match.
    /// </summary>
    public string getServerTypeNameFromID(int id)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select type_name from server_types where server_type_id = " + id + ";");
        if (lastTable.Rows.Count == 1)
        {
            return lastTable.Rows[0].ItemArray[0].ToString();
        }
        else
            return "Unknown";
    }

    /// <summary>
    /// Resolves the type name in one query through a subselect on the server name; a missing server
    /// leaves the subselect NULL, so no row matches and "Unknown" is returned.
    /// </summary>
    public string getServerTypeNameFromName(string name)
    {
        if (!String.IsNullOrEmpty(name))
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select type_name from server_types where server_type_id = (select server_type_id from servers where server_name = '" + clean(name) + "')");
            if (lastTable.Rows.Count == 1)
            {
                return lastTable.Rows[0].ItemArray[0].ToString();
            }
        }
        return "Unknown";
    }

    /// <summary>
    /// Resolves an alias to a server id, with 0 for an empty alias, no match or several matches.
    /// </summary>
    public int getServerIDFromAlias(string alias)
    {
        if (!String.IsNullOrEmpty(alias))
        {
            lastTable = new DataTable();
            lastTable = getResults(globalCon, "select server_id from servers where server_alias = '" + sqlText(alias) + "'");
            if (lastTable.Rows.Count == 1)
            {
                return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
            }
        }
        return 0;
    }

    /// <summary>
    /// Clamps the stored output type to 1, 2 or 3: any other number, a value that will not convert,
    /// or a missing or duplicated row all give 1.
    /// </summary>
    public int getCommandOutput(string command)
    {
        DataTable dt = getResults(serverCon, "select output_type from command_outputs where command = '" + sqlText(command) + "';");
        if (dt.Rows.Count == 1)
        {
            try
            {
                switch (Convert.ToInt32(dt.Rows[0].ItemArray[0]))
                {
                    case 1:
                        return 1;
                    case 2:
                        return 2;
                    case 3:
                        return 3;
                    default:
                        return 1;
                }
            }
            catch (Exception)
            {
                return 1;
            }

        }
        return 1;
    }

    /// <summary>
    /// count(*) always gives one row here, so the 0 branch is only a guard.
    /// </summary>
    public int getCustomPlaylistCount()
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select count(*) from custom_playlist_rotation;");
        if (lastTable.Rows.Count == 1)
        {
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
        }
        else
            return 0;

    }

    /// <summary>
    /// Map ids come from the global maps table; exactly one match is needed, otherwise the result
    /// is 0.
    /// </summary>
    public int getMapID(string mapText)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select map_id from maps where map_text = '" + sqlText(mapText) + "';");
        if (lastTable.Rows.Count == 1)
        {
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
        }
        else
            return 0;
    }

    // begin kick management stuffs
    public int getKickCount(string guid, string itemID)
    {
        // Counts every logged kick for this guid and item, with no expiry window, unlike
        // getActiveKickCountForItem.
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "SELECT count(*) from auto_kick_log where guid = '" + sqlText(guid) + "' AND item_id = '" + sqlText(itemID.ToString()) + "';");
        if (lastTable.Rows.Count == 0)
        {
            return 0;
        }
        else
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
    }

    /// <summary>
    /// Total logged kicks for the server, with no filter by player or time.
    /// </summary>
    public int getServerKickCount()
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "SELECT count(*) from auto_kick_log;");
        if (lastTable.Rows.Count == 0)
        {
            return 0;
        }
        else
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
    }

    public int getServerBanCount()
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "SELECT count(*) from banned_users;");
        if (lastTable.Rows.Count == 0)
        {
            return 0;
        }
        else
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
    }

    /// <summary>
    /// Reads the player's role_id from the given connection or from serverCon.
    /// </summary>
    public int getGroupID(string userGUID, SQLiteConnection conToUse = null)
    {
        if (conToUse != null)
        {
            lastTable = new DataTable();
            lastTable = getResults(conToUse, "select role_id from players where guid = '" + sqlText(userGUID) + "';");
        }
        else
        {
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "select role_id from players where guid = '" + sqlText(userGUID) + "';");
        }
        try
        {
            // No row makes Rows[0] throw, and a NULL role_id makes Convert throw; both land in the
            // catch and fall back to the default role.
            int groupID = Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
            lastTable.Dispose();
            return groupID;
        }
        catch (Exception) // No rows found, must be default
        {
            // The same connection is passed on, so the default role comes from the same database
            // the player was looked up in.
            return getDefaultRoleID(conToUse); // pull from DB.
        }
    }

    /// <summary>
    /// Any failure, including no matching role or a role_id that will not convert, gives 0.
    /// </summary>
    public int getGroupIDFromGroupName(string groupName)
    {
        try
        {
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "select role_id from roles where role_name = '" + sqlText(groupName) + "';");
            int groupID = Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
            lastTable.Dispose();
            return groupID;
        }
        catch (Exception ) // No rows found
        {
            return 0;
        }
    }

    /// <summary>
    /// Empties restricted_items on the given connection, or on serverCon when null is passed.
    /// </summary>
    public void clearRestrictedItems(SQLiteConnection conToUse)
    {
        if (conToUse == null)
        {
            executeUpdateInsert(serverCon, "delete from restricted_items;");
        }
        else
        {
            executeUpdateInsert(conToUse, "delete from restricted_items;");
        }
    }

    /// <summary>
    /// game_mode and game_type are compared in lower case on both sides, so "TDM" matches "tdm";
    /// man_count must match exactly, and the first matching row wins.
    /// </summary>
    public int getPlayListID(string manCount, string gameMode, string gameType)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select playlist_id from playlists where man_count = '" + sqlText(manCount) + "' and lower(game_mode) = '" + sqlText(gameMode.ToLower()) + "' and lower(game_type) = '" + sqlText(gameType.ToLower()) + "';");
        if (lastTable.Rows.Count > 0)
        {
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
        }
        return 0;
    }

    /// <summary>
    /// The name is cleaned and trimmed before matching, so stray spaces around the name do not stop
    /// a match; serverType is compared as a plain number.
    /// </summary>
    public int getItemID(string itemName, int serverType, SQLiteConnection conToUse = null)
    {
        lastTable = new DataTable();
        string displayName = clean(itemName).Trim();
        if (conToUse == null)
        {
            lastTable = getResults(globalCon, "SELECT item_id from banable_items where display_name = '" + displayName + "' and game_type = " + serverType + ";");
        }
        else
        {
            lastTable = getResults(conToUse, "SELECT item_id from banable_items where display_name = '" + displayName + "' and game_type = " + serverType + ";");
        }
        if (lastTable.Rows.Count > 0)
        {
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
        }
        return 0;
    }

    /// <summary>
    /// count(*) always yields one row, so there is no empty-result fallback here.
    /// </summary>
    public int getMessageCount(SQLiteConnection conToUse = null)
    {
        lastTable = new DataTable();
        lastTable = getResults(conToUse ?? serverCon, "SELECT count(*) from server_messages;");
        return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
    }

    public int getRuleCount(SQLiteConnection conToUse = null)
    {
        lastTable = new DataTable();
        lastTable = getResults(conToUse ?? serverCon, "SELECT count(*) from server_rules;");
        return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
    }

    /// <summary>
    /// Picks the role with the lowest rank value as the default, and returns 3 when the roles table
    /// is empty.
    /// </summary>
    public int getDefaultRoleID(SQLiteConnection conToUse = null)
    {
        lastTable = new DataTable();
        if (conToUse != null)
        {
            lastTable = getResults(conToUse, "select role_id from roles order by rank asc limit 1;");
        }
        else
        {
            lastTable = getResults(serverCon, "select role_id from roles order by rank asc limit 1;");
        }
        if (lastTable.Rows.Count > 0)
        {
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
        }
        else
            return 3;
    }

    /// <summary>
    /// Returns the shared lastTable ordered by rank, or null when there are no roles.
    /// </summary>
    public DataTable getRolesByRank()
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select * from roles order by rank asc;");
        if (lastTable.Rows.Count > 0)
        {
            return lastTable;
        }
        return null;
    }

    /// <summary>
    /// An empty guid skips the query; if several rows share the guid, the highest deaths value is
    /// taken.
    /// </summary>
    public int getDeaths(string guid)
    {
        if (guid != "")
        {
            lastTable = getResults(serverCon, "select deaths from players where GUID = '" + sqlText(guid) + "' order by deaths desc;");
            if (lastTable.Rows.Count > 0)
            {
                return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
            }
        }
        return 0;
    }

    /// <summary>
    /// Same as getDeaths but for kills: the highest value wins and an empty guid or no row gives 0.
    /// </summary>
    public int getKills(string guid)
    {
        if (guid != "")
        {
            lastTable = getResults(serverCon, "select kills from players where GUID = '" + sqlText(guid) + "' order by kills desc;");
            if (lastTable.Rows.Count > 0)
            {
                return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
            }

        }
        return 0;
    }

    /// <summary>
    /// Converts the stored guid to int; no row, or a guid that does not fit an int, ends in the
    /// catch and gives 0.
    /// </summary>
    public int getGUIDByPlayerID(string playerID)
    {
        try
        {
            lastTable = new DataTable();
            lastTable = getResults(serverCon, "select guid from players where player_id = '" + sqlText(playerID) + "';");
            int guid = Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
            lastTable.Dispose();
            return guid;
        }
        catch (Exception ) // No rows found
        {
            return 0;
        }
    }

    /// <summary>
    /// Moves the player to the role whose rank is one higher. Return codes: 1 means promoted, 2
    /// means there is no role at that rank, and 3 appears only if the role id read back is
    /// negative.
    /// </summary>
    public int promoteUser(string guid)
    {
        int rank = getRankFromUser(guid);
        // Example: a player at rank 2 looks up the role with rank 3; if no role has rank 3,
        // getRoleByRankID returns 0 and the result is 2.
        int roleID = getRoleByRankID(rank + 1);
        if (roleID == 0)
        {
            return 2; // Already at max
        }
        if (roleID > 0)
        {
            executeUpdateInsert(serverCon, "update players set role_id = '" + roleID.ToString() + "' where guid = '" + sqlText(guid) + "'");
            return 1; // Successfully promoted
        }

        return 3;
        
    }

    public int demoteUser(string guid)
    {
        int rank = getRankFromUser(guid);
        // Mirrors promoteUser with rank - 1; rank 1 looks for rank 0, which normally has no role,
        // so the result is 2.
        int roleID = getRoleByRankID(rank - 1);
        if (roleID == 0)
        {
            return 2; // Already at min
        }
        if (roleID > 0)
        {
            executeUpdateInsert(serverCon, "update players set role_id = '" + roleID.ToString() + "' where guid = '" + sqlText(guid) + "'");
            return 1; // Successfully demoted
        }

        return 3;
    }

    /// <summary>
    /// Reads the rank of the player's role in one query through a subselect; an unknown player or
    /// role gives 0.
    /// </summary>
    public int getRankFromUser(string guid)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select rank from roles where role_id = (select role_id from players where guid = '" + sqlText(guid) + "');");
        if (lastTable.Rows.Count > 0)
        {
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
        }
        return 0;
    }

    /// <summary>
    /// Returns the first role with exactly this rank, or 0 when there is none; promoteUser and
    /// demoteUser read that 0 as "no such step".
    /// </summary>
    public int getRoleByRankID(int rank)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select role_id from roles where rank = '" + rank + "';");
        if (lastTable.Rows.Count > 0)
        {
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
        }
        return 0;
    }

    /// <summary>
    /// Counts this player's active warnings for one item, matched by item name rather than by id.
    /// </summary>
    public int getWarnCount(string guid, string itemName)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select count(*) from active_warns where guid = '" + sqlText(guid) + "' and item_name = '" + sqlText(itemName) + "';");
        if (lastTable.Rows.Count > 0)
        {
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
        }
        return 0;
    }

    public int getServerWarnCount()
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select count(*) from active_warns ;");
        if (lastTable.Rows.Count > 0)
        {
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
        }
        return 0;
    }

    /// <summary>
    /// Counts every ping warning logged for the guid, with no time window.
    /// </summary>
    public int getCurrentPingWarnings(string guid)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select count(*) from ping_warn_log where guid = '" + sqlText(guid) + "';");
        if (lastTable.Rows.Count > 0)
        {
            return Convert.ToInt32(lastTable.Rows[0].ItemArray[0]);
        }
        return 0;
    }

    /// <summary>
    /// Looks up the catalogue display name for an item id, with "Unknown" when there is not exactly
    /// one match.
    /// </summary>
    public string getItemName(int itemID)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select display_name from banable_items where item_id = '" + itemID + "'");
        if (lastTable.Rows.Count == 1)
        {
            return lastTable.Rows[0].ItemArray[0].ToString();
        }
        else
            return "Unknown";
    }

    /// <summary>
    /// Needs exactly one ban row for the guid; otherwise a fixed placeholder reason is returned.
    /// </summary>
    public string getBannedReason(string guid)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select reason from banned_users where guid = '" + sqlText(guid) + "'");
        if (lastTable.Rows.Count == 1)
        {
            return lastTable.Rows[0].ItemArray[0].ToString();
        }
        else
            return "No Reason Reported!";
    }

    /// <summary>
    /// Resolves who issued a ban: guid "0" is the GUI row, reported as "an admin"; any other guid
    /// goes through getPlayerNameFromGUID, and a missing or duplicated ban gives " no one ".
    /// </summary>
    public string getBanAdminName(string guid)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select banned_by_guid from banned_users where guid = '" + sqlText(guid) + "'");
        if (lastTable.Rows.Count == 1)
        {
            string adminGUID = lastTable.Rows[0].ItemArray[0].ToString();
            if (adminGUID == "0")
            {
                return "an admin";
            }
            else
            {
                return getPlayerNameFromGUID(adminGUID);
            }
        }
        else
        {
            return " no one ";
        }
    }

    /// <summary>
    /// Looks up a role name on the given connection or on serverCon, with "Unknown" when there is
    /// not exactly one match.
    /// </summary>
    public string getRoleNameByRoleID(int roleID, SQLiteConnection conToUse = null)
    {
        lastTable = new DataTable();
        if (conToUse == null)
        {
            lastTable = getResults(serverCon, "select role_name from roles where role_id = '" + roleID + "'");
        }
        else
        {
            lastTable = getResults(conToUse, "select role_name from roles where role_id = '" + roleID + "'");
        }
        if (lastTable.Rows.Count == 1)
        {
            return lastTable.Rows[0].ItemArray[0].ToString();
        }
        else
            return "Unknown";
    }

    /// <summary>
    /// Returns the role id as text, or an empty string when there is not exactly one role with that
    /// name.
    /// </summary>
    public string getRoleIDByName(string roleName)
    {
        lastTable = new DataTable();
        lastTable = getResults(serverCon, "select role_id from roles where role_name = '" + sqlText(roleName) + "'");
        if (lastTable.Rows.Count == 1)
        {
            return lastTable.Rows[0].ItemArray[0].ToString();
        }
        else
            return String.Empty;
    }

    /// <summary>
    /// The array is sized to the row count, so an empty table gives an empty array rather than
    /// null.
    /// </summary>
    public string[] getLanguageFilterWords( SQLiteConnection conToUse = null)
    {
        DataTable dt;
        if (conToUse == null)
        {
            dt = getResults(serverCon, "select value from language_filter_words;");
        }
        else
        {
            dt = getResults(conToUse, "select value from language_filter_words;");
        }
        string[] filteredWords = new string[dt.Rows.Count];
        int i = 0;
        foreach (DataRow row in dt.Rows)
        {
            filteredWords[i] = row.ItemArray[0].ToString();
            i++;
        }
        return filteredWords;
    }

    /// <summary>
    /// Matches the exact search string within one game type; the first matching row wins.
    /// </summary>
    public string getItemDisplayName(string strToLookFor, string gameType)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select display_name from banable_items where string_to_look_for = '" + sqlText(strToLookFor) + "' and game_type = '" + sqlText(gameType) + "';");
        if (lastTable.Rows.Count > 0)
        {
            return lastTable.Rows[0].ItemArray[0].ToString();
        }
        else
            return String.Empty;
    }

    /// <summary>
    /// Loads every item for the game type and returns the first one whose search string appears
    /// inside the in-game name, so row order decides between overlapping strings.
    /// </summary>
    public string getItemDisplayNameFromInGameName(string inGameName, string gametype)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select display_name,string_to_look_for from banable_items where game_type = '" + sqlText(gametype) + "';");
        if (lastTable.Rows.Count > 0)
        {
            foreach(DataRow row in lastTable.Rows)
            {
                if(inGameName.Contains(row.ItemArray[1].ToString()))
                {
                    return row.ItemArray[0].ToString();
                }
            }
        }
        return String.Empty;
    }

    /// <summary>
    /// A missing global option reads as the text "None", not as an empty string.
    /// </summary>
    public string getOption(string optionName)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select option_value from options where option_name = '" + sqlText(optionName) + "';");
        if (lastTable.Rows.Count == 0)
        {
            return "None";
        }
        else
        {
            return lastTable.Rows[0].ItemArray[0].ToString();
        }
    }

    /// <summary>
    /// Adds up the time between join_time and leave_time over all of the player's log rows and
    /// returns the total as TimeSpan text.
    /// </summary>
    public string getPlayTimeForServer(string guid)
    {
        DataTable dt = getResults(serverCon, "select join_time as 'Joined', leave_time as 'Left' from player_log where guid = '" + sqlText(guid) + "'");
        DateTime joinTime = new DateTime();
        TimeSpan duration = new TimeSpan();

        foreach (DataRow row in dt.Rows)
        {
            try
            {
                joinTime = Convert.ToDateTime(row.ItemArray[0].ToString());
                // Subtracting (join - leave) adds (leave - join): join 10:00 and leave 10:30 gives
                // -30 minutes, and subtracting that adds 30 minutes, so the result reads
                // "00:30:00".
                duration = duration.Subtract(joinTime.Subtract(Convert.ToDateTime(row.ItemArray[1].ToString())));
            }
            catch (Exception)
            {
            }
        }

        // Rows whose times fail to parse, such as a missing leave_time, are skipped by the empty
        // catch and add nothing.
        return duration.ToString();
    }

    /// <summary>
    /// The number of player_log rows for the guid is the play count; a null result gives "0".
    /// </summary>
    public string getPlayCountForServer(string guid)
    {
        DataTable dt = getResults(serverCon, "select * from player_log where guid = '" + sqlText(guid) + "'");
        if (dt != null)
        {
            return dt.Rows.Count.ToString();
        }
        else
        {
            return "0";
        }
    }

    /// <summary>
    /// Returns the map's text form, with "Unknown" when the id has no row.
    /// </summary>
    public string getMapTextFromID(string mapID)
    {
        DataTable dt = getResults(globalCon, "select map_text from maps where map_id = '" + sqlText(mapID) + "'");
        if (dt.Rows.Count > 0)
        {
            return dt.Rows[0].ItemArray[0].ToString();
        }
        else
            return "Unknown";
    }

    /// <summary>
    /// Same lookup as getMapTextFromID, returning map_name instead.
    /// </summary>
    public string getMapNameFromID(string mapID)
    {
        DataTable dt = getResults(globalCon, "select map_name from maps where map_id = '" + sqlText(mapID) + "'");
        if (dt.Rows.Count > 0)
        {
            return dt.Rows[0].ItemArray[0].ToString();
        }
        else
            return "Unknown";
    }

    /// <summary>
    /// The server row must exist; with no rows, indexing Rows[0] throws instead of falling back.
    /// </summary>
    public string getLogURL(int serverID)
    {
        lastTable = new DataTable();
        lastTable = getResults(globalCon, "select log_url from servers where server_id = '" + clean(Convert.ToString(serverID)) + "';");
        string url = lastTable.Rows[0].ItemArray[0].ToString();
        lastTable.Dispose();
        return url;
    }
}
}
