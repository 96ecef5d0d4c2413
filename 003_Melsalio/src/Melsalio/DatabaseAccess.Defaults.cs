/*
 * Fills the application's SQLite tables with default rows: the API command catalogue, per-server
 * command output and reply settings, server options and the player row for slot 0, plus the global
 * item types, options, in-game commands, server types and roles. Every method sends one fixed SQL
 * string at a time through executeUpdateInsert, and nothing here builds SQL from input. Per-server
 * tables are written through a passed connection or the serverCon field, and the global catalogue
 * tables through globalCon. Several tables refer to each other by row id, so the order of the
 * inserts is part of the data: the role permission lists count commands in the order
 * insertDefaultCommands adds them.
 */
using System.Data.SQLite;
using System.Windows.Forms;

namespace Melsalio
{
    public partial class DatabaseAccess
    {
        /// <summary>
        /// Registers the named API commands and their descriptions on the connection it is given,
        /// one statement per command. It uses REPLACE INTO, which in SQLite acts as a plain INSERT
        /// unless the new row conflicts with a PRIMARY KEY or UNIQUE constraint; then the old row
        /// is deleted and the new one stored. Whether running this again leaves one row per command
        /// or adds duplicates therefore depends on the api_commands schema. Whatever
        /// executeUpdateInsert returns is ignored, so the method does not itself stop after a
        /// failed statement.
        /// </summary>
        private void insertAPICommands(SQLiteConnection conToUse)
        {
            //Insert initial API Commands
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('authUser','Used to create an API User session. This will expire in 15 minutes if not used.');", true);
            // Each description sits inside a single-quoted SQL literal in a fixed string. Any new
            // description that contains an apostrophe must write it as two single quotes, or the
            // statement will not parse.
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('unAuthUser','Used to destroy an Authorized Token.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('isTokenActive','Checks for token to be active. Additionally, this can be used as a token keep-alive.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('kickPlayerID','Kicks a player by slot ID.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('playerSearch','Searches for the name of a player.');", true);
            // Command names are stored exactly as written, in mixed case. Code that matches an
            // incoming API call against this table must use the same spelling and case unless the
            // column's collation says otherwise.
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getServers','Returns a list of all servers currently added into Melsalio.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getActivePlayers','Returns the results of the status/teamstatus command.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getAllServerOptions','Returns all configurable server options');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getAllGlobalOptions','Returns all configurable global options');", true);
            // The two setter commands are registered the same way as the readers on the lines
            // above. This table stores only a name and a description; any limit on which users may
            // call a command is kept in other tables.
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('setServerOption','Sets a server option');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('setGlobalOption','Sets a global option');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getPlayerRank','Gets a player rank.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getTopKDR','Gets the top 5 KDR on the server');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getAllBans','Returns a list of all bans on the server');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('banPlayerByGUID','Bans a player using the GUID');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('banPlayerBySlot','BAns a player using the current slot');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('kickPlayer','Kicks player from the server');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getGroupPermissions','Returns the permission string for a group.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('updateGroupPermissions','Updates the permissions for a group.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('startMonitoringServer','Starts the monitoring of a particular server.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('stopMonitoringServer','Stops the monitoring of a particular server.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('updateServer','Updates the config options for a server');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('addServer','Adds a server.');", true);
            // Stored like every other entry: a name plus free text. The description is the only
            // place in this table that says the command takes free-form input.
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('sendCommand','Sends a free-formed command to the server');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('addAliasCommand','Adds an alis to a command');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('addGroup','Adds a new group to Melsalio.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('removeMessage','Removes a rotation message. ');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('removeRule','Removes a rule.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('addMessage','Adds a message to the rotation');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('addRule','Adds a rule.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getAllMessages','Returns a list of all messages in the rotation.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getAllRules','Returns a list of the current rules.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('clearActionLog','Clears the action log of the server.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('clearChatLog','Clears the chat log of the server.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('resetAllWarns','Resets all warnings currently active on the server.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('resetWarnsForPlayer','Reset warns for a particular player.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('resetStats','Resets all stats for the current server.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('clearRestrictedItems','Removes all restricted items from the server.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('removeRestrictedItem','Removes on restricted item from the server.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('addRestrictedItem','Adds a restrcited item to the server.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('removeLanguageFilterWord','Removes a word from the language filter.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('addLanguageFilterWord','Adds a word to the language filter.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getLanguageFilterWords','Returns all language filter words.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getChatLog','Gets a segment of the chat log.');", true);
            // This entry and getAPICommands on the next line describe the catalogue itself, so
            // their rows are written through the same connection as the commands they list.
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getAllCommands','Returns all commands on the server');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getAPICommands','Returns API commands the current user has access to.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getUserPermissions','Gets permissions based on a user.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getAPIUserPermissions','Gets API permissions based on a user.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getRestrictedItems','Returns restricted item CSV.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getRestrictableItems','Get all items that can be resticted for the servers gametype.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getGroups','Get all groups from the server.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getGroupUsers','Get all users that belong to a group.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getPlayerStats','Get the stats for a player.');", true);
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getTopKills','Gets the top 5 kill count on the server.');", true);
            // Last entry. A new API command is added by appending another REPLACE INTO line in
            // this same form; the method returns nothing and has no count to update.
            executeUpdateInsert(conToUse, "REPLACE INTO api_commands (command,description) VALUES ('getSupportedGameTypes','Returns the game types of the playlists.');", true);
        }

        /// <summary>
        /// Seeds command_outputs, which pairs a command name with an output_type value, for 23
        /// commands. When conToUse is null it writes through the serverCon field and assumes the
        /// table already exists. When a connection is passed, it first issues CREATE TABLE IF NOT
        /// EXISTS and then inserts the same 23 rows. The two branches must be kept identical: a row
        /// added to only one of them would give servers seeded on different paths different
        /// defaults. Plain INSERT is used, so a second call on the same database adds a second copy
        /// of each row unless the schema rejects duplicates.
        /// </summary>
        private void insertDefaultOutputOptions(SQLiteConnection conToUse = null)
        {
            // A null argument selects the serverCon field, so a caller can seed the currently open
            // server database without passing it. This branch does not create the table.
            if (conToUse == null)
            {
                // output_type is declared int, and SQLite's integer affinity converts the quoted
                // '1' to the integer 1 on insert. Reads therefore get a number even though the
                // literal is quoted.
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('chat','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('ts','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('vent','1');", true);
                // groupcheck is one of five commands seeded with 2 rather than 1. The others are
                // nextmap, rank, topkdr and kdrrank. This branch and the one below both keep that
                // split.
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('groupcheck','2');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('rules','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('self','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('nextmap','2');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('rank','2');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('stats','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('topkdr','2');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('topkills','2');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('kdrrank','2');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('players','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('currentadmin','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('cmdlist','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('website','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('items','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('playtime','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('playcount','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('welcome','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('closekills','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('aliaslist','1');", true);
                // Last row of the null-argument branch. It must match the last insert of the else
                // branch, which ends with the same warn row.
                executeUpdateInsert(serverCon, "INSERT INTO command_outputs (command, output_type) VALUES ('warn','1');", true);
            }
            else
            {
                // Creates the table only when it is missing. On a fresh database this makes the
                // inserts below possible, and on an existing one the statement does nothing and
                // the existing rows stay. char(15) is not enforced as a length in SQLite, so
                // longer names are stored whole.
                executeUpdateInsert(conToUse, "CREATE TABLE IF NOT EXISTS command_outputs (command char(15), output_type int);", true);
                // From here the rows repeat the null-argument branch one for one. Only the target
                // connection differs.
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('chat','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('ts','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('vent','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('groupcheck','2');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('rules','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('self','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('nextmap','2');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('rank','2');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('stats','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('topkdr','2');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('topkills','2');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('kdrrank','2');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('players','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('currentadmin','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('cmdlist','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('website','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('items','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('playtime','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('playcount','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('welcome','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('closekills','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('aliaslist','1');", true);
                // Closing row of the passed-connection branch, which makes 23 inserts here as in
                // the branch above.
                executeUpdateInsert(conToUse, "INSERT INTO command_outputs (command, output_type) VALUES ('warn','1');", true);
            }
        }

        /// <summary>
        /// Seeds command_reply_options with reply_needed set to '1' for eleven commands: ban, kick,
        /// warn, tempban, gsban, additem, removeitem, promote, demote, update and clearwarns. The
        /// null/non-null split mirrors insertDefaultOutputOptions: null writes through serverCon,
        /// and otherwise the given connection is used. Neither branch creates the table, so the
        /// caller must make sure command_reply_options exists on the target connection first. Plain
        /// INSERT means that repeating the call adds duplicate rows unless a constraint stops them.
        /// </summary>
        private void insertDefaultReplyOptions(SQLiteConnection conToUse = null)
        {
            // A null connection falls back to the serverCon field. This branch and the else branch
            // must list the same commands so that both seeding paths agree.
            if (conToUse == null) { 
                // Each name here is also a command name seeded by insertDefaultCommands. These
                // rows link to commands by that text, not by command id.
                executeUpdateInsert(serverCon, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('ban','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('kick','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('warn','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('tempban','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('gsban','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('additem','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('removeitem','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('promote','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('demote','1');", true);
                executeUpdateInsert(serverCon, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('update','1');", true);
                // clearwarns closes this branch. The else branch below holds the same eleven rows
                // in the same order.
                executeUpdateInsert(serverCon, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('clearwarns','1');", true);
            } else
            {
                // Same eleven rows as above, written to the caller's connection. The table must
                // already exist there, because nothing in this method creates it.
                executeUpdateInsert(conToUse, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('ban','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('kick','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('warn','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('tempban','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('gsban','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('additem','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('removeitem','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('promote','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('demote','1');", true);
                executeUpdateInsert(conToUse, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('update','1');", true);
                // Final row of the explicit-connection branch. A command added to one branch needs
                // the same line in the other.
                executeUpdateInsert(conToUse, "INSERT INTO command_reply_options (command, reply_needed) VALUES ('clearwarns','1');", true);
            }
        }

        /// <summary>
        /// Seeds the open server database through serverCon only; unlike the output and reply
        /// seeders, it has no connection parameter. It first adds a fixed players row with slot 0
        /// and the name 'GUI', then the default server_options rows. Each option row carries a
        /// name, a value stored as text and a description. Code that reads these options gets
        /// strings such as '45', '0', 'Never' or 'ban' and must convert them itself.
        /// </summary>
        private void insertDefaultServerOptions()
        {
            //Insert this into the players table //SLOT 0. ALLOWS THIS TO BE USED
            executeUpdateInsert(serverCon, "INSERT INTO players VALUES (0,'GUI','0','0','0')", true);

            //Start: Default options
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('message_delay','45','Delay between automated console messages');", true);
            // The limits are stored as text in option_value. For example, warning_count '2' has to
            // be parsed to the number 2 by its reader before it can be compared with a player's
            // warning count.
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('warning_count','2','Warning for item(s) before auto-kick.');", true);
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('kick_count','5','Kick count before ban/tamp-ban is dropped.');", true);
            // %N is stored literally in the message text. This method does not substitute anything
            // into it.
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('welcome_message','Welcome to %N. Have fun!','Message to welcome someone to the server for the first time.');", true);
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('welcome_back_message','Welcome back to %N. Have fun!','Message to welcome someone back to the server.');", true);
            // Switches such as start_messages are stored as the text '0' or '1' and default to off
            // here. The other start_ switches and the enabled flags below follow the same
            // convention.
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('start_messages','0','Auto-start messenger for this server?');", true);
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('start_logs','0','Auto-start messenger for this server?');", true);
            // max_ping is given an empty description string. Everything else about the row is the
            // same as the options around it.
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('max_ping','999','');", true);
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('start_player_watching','0','Auto-start messenger for this server?');", true);
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('auto_playlist_enabled','0','Is this server using a custom playlist?');", true);
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('language_filter_enabled','0','Is the language filter enabled for this server?');", true);
            // kick_expiration and warning_expiration hold words rather than numbers ('Never',
            // 'Match'). Any code that reads them must accept these exact strings.
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('kick_expiration','Never','How long are kicks active and counted against the ban action.');", true);
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('warning_expiration','Match','When do warns expire?');", true);
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('ping_warning_max','5','How many times are warning given before they are removed from the server');", true);
            // max_kick_item_specific uses the same '0'/'1' text convention as the switches above.
            // Its description asks whether kicks count per item or in total.
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('max_kick_item_specific','0','Are the kicks item specific, or any kick counts toward tha max count?');", true);
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('ping_kicker_enabled','0','Is the ping kicker enabled?');", true);
            // max_kick_action holds the name of an action, 'ban' by default. The value is free
            // text, so a reader that compares it against action names must use the same spelling.
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('max_kick_action','ban','What action is taken when the max kick count is reached?');", true);
            // Last server option. This default address is separate from the global admin_email
            // option that insertDefaultOptions seeds with an empty value.
            executeUpdateInsert(serverCon, "INSERT INTO server_options (option_name, option_value, option_description) VALUES ('admin_email','admin@domain.com','What is the administrator e-mail for this server?');", true);
        }

        /// <summary>
        /// Seeds the ten item categories. Their ids 1..10 are the type numbers of banable_items.
        /// </summary>
        private void insertItemTypes()
        {
            // Sub Machine Guns is inserted first, so under the numbering in the summary it is type
            // 1, and Perks/Equipment, inserted last, is type 10. Moving or inserting a line here
            // shifts the id of every later category and changes what existing items point to.
            executeUpdateInsert(globalCon, "INSERT INTO item_types (name) VALUES ('Sub Machine Guns');", true);
            executeUpdateInsert(globalCon, "INSERT INTO item_types (name) VALUES ('Assault Rifles');", true);
            executeUpdateInsert(globalCon, "INSERT INTO item_types (name) VALUES ('Shotguns');", true);
            executeUpdateInsert(globalCon, "INSERT INTO item_types (name) VALUES ('LMGs');", true);
            executeUpdateInsert(globalCon, "INSERT INTO item_types (name) VALUES ('Sniper Rifles');", true);
            executeUpdateInsert(globalCon, "INSERT INTO item_types (name) VALUES ('Pistols');", true);
            executeUpdateInsert(globalCon, "INSERT INTO item_types (name) VALUES ('Launchers');", true);
            executeUpdateInsert(globalCon, "INSERT INTO item_types (name) VALUES ('Attachments');", true);
            executeUpdateInsert(globalCon, "INSERT INTO item_types (name) VALUES ('Killstreaks');", true);
            // A new category must be appended after this line so that the ids already in use keep
            // their meaning.
            executeUpdateInsert(globalCon, "INSERT INTO item_types (name) VALUES ('Perks/Equipment');", true);
        }

        /// <summary>
        /// Seeds the global options with their defaults.
        /// </summary>
        private void insertDefaultOptions()
        {
            // Writes through globalCon, so these options are shared by every server and are not
            // per-server. Like the server options, every value, including flags and numbers, is
            // stored as text.
            executeUpdateInsert(globalCon, "INSERT INTO options (option_name, option_value, option_description) VALUES ('vacuum_enabled','0','Compact the databases at start');", true);
            executeUpdateInsert(globalCon, "INSERT INTO options (option_name, option_value, option_description) VALUES ('backups_enabled','0','Back up the databases');", true);
            // backup_interval holds a word, 'Startup', rather than a number of minutes. Whatever
            // schedules backups must recognise that word.
            executeUpdateInsert(globalCon, "INSERT INTO options (option_name, option_value, option_description) VALUES ('backup_interval','Startup','How often the databases are backed up');", true);
            // '5' is stored as text. Per its description, a reader must parse it to the integer 5
            // and treat it as minutes between checks.
            executeUpdateInsert(globalCon, "INSERT INTO options (option_name, option_value, option_description) VALUES ('update_freq','5','Minutes between update checks');", true);
            executeUpdateInsert(globalCon, "INSERT INTO options (option_name, option_value, option_description) VALUES ('auto_start','0','Start monitoring every server at start');", true);
            executeUpdateInsert(globalCon, "INSERT INTO options (option_name, option_value, option_description) VALUES ('minimize_to_tray','0','Minimize to the system tray');", true);
            // The HTTP API is seeded as off. Its port is the separate api_port row, so changing
            // the port does not switch the API on.
            executeUpdateInsert(globalCon, "INSERT INTO options (option_name, option_value, option_description) VALUES ('api_enabled','0','Serve the HTTP API');", true);
            executeUpdateInsert(globalCon, "INSERT INTO options (option_name, option_value, option_description) VALUES ('api_port','4502','Port of the HTTP API');", true);
            // The empty string is the default for the outage mail address. notify_on_failure on
            // the next line is also seeded off.
            executeUpdateInsert(globalCon, "INSERT INTO options (option_name, option_value, option_description) VALUES ('admin_email','','Address for outage mail');", true);
            executeUpdateInsert(globalCon, "INSERT INTO options (option_name, option_value, option_description) VALUES ('notify_on_failure','0','Mail the admin when a server stops answering');", true);
        }

        /// <summary>
        /// Seeds the in-game commands. This runs on every start after the table is emptied, and
        /// the ids are stored in roles, cross-server admins and aliases, so the order must never
        /// change: new commands go at the end.
        /// </summary>
        private void insertDefaultCommands()
        {
            // rules is inserted first, so counting from 1 in insertion order it is command 1. That
            // count is what the commands_allowed lists in insertDefaultRoles refer to, for example
            // '1' there means rules.
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('rules','Shows the server rules','!rules','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('self','Shows your own player details','!self','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('rank','Shows your rank by kills','!rank','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('kdrrank','Shows your rank by kill/death ratio','!kdrrank','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('stats','Shows your kills, deaths and kill/death ratio','!stats','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('topkills','Shows the players with the most kills','!topkills','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('topkdr','Shows the players with the best kill/death ratio','!topkdr','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('closekills','Shows the players ranked next to you by kills','!closekills','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('playtime','Shows how long you have played on this server','!playtime','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('playcount','Shows how many times you have played on this server','!playcount','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('players','Lists the players on the server','!players','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('cmdlist','Lists the commands you may use','!cmdlist','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('aliaslist','Shows the last five names a player used','!aliaslist [playerName]','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('groupcheck','Shows the group of a player','!groupcheck [playerName]','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('groups','Lists the groups of this server','!groups','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('servers','Lists the servers','!servers','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('items','Lists the restricted items','!items','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('messages','Shows the server messages','!messages','0');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('nextmap','Shows the next map of the rotation','!nextmap','0');", true);
            // report is the twentieth command and the last one with csa_command '0'. The User
            // role's list '1,...,20' covers exactly these twenty player commands, rules through
            // report.
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('report','Allows players to report suspcious activity for review by an admin','!report [playerName] [reason]','0');", true);
            // warn, 21 in insertion order, is the first command flagged csa_command '1'. Every
            // command from here to the end carries that flag.
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('warn','Warns a player','!warn [playerName] [reason]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('kick','Kicks a player','!kick [playerName] [reason]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('tempban','Temporarily bans a player','!tempban [playerName] [reason]','1');", true);
            // ban (24) and gsban (25) are the only two commands between 21 and 27 that the
            // Moderator list '...,21,22,23,26,27' leaves out. Moderators get warn, kick and
            // tempban (21 to 23), then pm (26) and say (27).
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('ban','Bans a player from this server','!ban [playerName] [reason]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('gsban','Bans a player through the game server','!gsban [playerName] [reason]','1');", true);
            // pm and say count as 26 and 27. Moving either of them would change which commands the
            // Moderator role's list grants.
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('pm','Sends a private message to a player','!pm [playerName] [message]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('say','Says a message to the whole server','!say [message]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('guid','Shows the GUID of a player','!guid [playerName]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('banlist','Lists the banned players','!banlist','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('finditem','Finds restrictable items by name','!finditem [itemName]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('map','Changes the map','!map [mapName]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('gametype','Changes the game type','!gametype [gameType]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('fastrestart','Restarts the current map','!fastrestart','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('maprotate','Moves to the next map of the rotation','!maprotate','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('playlist','Changes the playlist','!playlist [playlistID]','1');", true);
            // additem and removeitem, 35 and 36 in order, have matching rows in
            // command_reply_options. That table links to them by name, so renaming them here means
            // changing those rows too.
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('additem','Restricts an item','!additem [itemName] [reason]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('removeitem','Lifts the restriction of an item','!removeitem [itemName] [reason]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('addword','Allows admins to add words to the language filter','!addword [word]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('removeword','Allows admins to remove words from the language filter','!removeword [word]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('promote','Moves a player one group up','!promote [playerName] [reason]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('demote','Moves a player one group down','!demote [playerName] [reason]','1');", true);
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('update','Puts a player into a group','!update [playerName] [groupName] [reason]','1');", true);
            // clearwarns is the 43rd and last command, which is why the Admin list runs from 1 to
            // 43. A command appended after it gets id 44 and is not in any default role until that
            // role's list is extended.
            executeUpdateInsert(globalCon, "INSERT INTO commands (command_name, command_description, help_text, csa_command) VALUES ('clearwarns','Clears the warnings of a player','!clearwarns [playerName] [reason]','1');", true);
        }

        /// <summary>
        /// Seeds the server types. The id is the RCON engine type and the game_type of maps and
        /// items, and the add-server combo stores its index as the id, so the order is fixed.
        /// </summary>
        private void insertServerTypes()
        {
            // The combo index and the id line up only if this first row gets id 1 and the
            // add-server combo uses the same numbering. The four types must keep this order.
            executeUpdateInsert(globalCon, "INSERT INTO server_types (type_name) VALUES ('Black Ops');", true);
            executeUpdateInsert(globalCon, "INSERT INTO server_types (type_name) VALUES ('CoD 4');", true);
            executeUpdateInsert(globalCon, "INSERT INTO server_types (type_name) VALUES ('CoD 5 WaW');", true);
            // Fourth and last type. A new type must be appended here so that the ids already
            // stored in server records, maps and items keep their meaning.
            executeUpdateInsert(globalCon, "INSERT INTO server_types (type_name) VALUES ('CoD 6 MW2');", true);
        }

        /// <summary>
        /// Seeds the roles of a new server database. Rank 1 (User, role id 3) is the default for
        /// new players; commands_allowed holds the ids of insertDefaultCommands.
        /// </summary>
        private void insertDefaultRoles(SQLiteConnection conToUse)
        {
            // Admin is inserted first and has rank 3, the highest of the three roles. Its
            // commands_allowed is the comma-separated list 1 to 43, which is every command id
            // insertDefaultCommands creates. custom_commands_allowed starts as an empty string for
            // all three roles.
            executeUpdateInsert(conToUse, "INSERT INTO roles (role_name, role_description, commands_allowed, vip_flag, rank, custom_commands_allowed) VALUES ('Admin','Every command','1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,33,34,35,36,37,38,39,40,41,42,43','1',3,'');", true);
            // With rank 2 and vip_flag '1', Moderator sits between Admin and User. Its list is
            // commands 1 to 23 plus 26 and 27, which leaves out ban (24), gsban (25) and
            // everything from 28 on.
            executeUpdateInsert(conToUse, "INSERT INTO roles (role_name, role_description, commands_allowed, vip_flag, rank, custom_commands_allowed) VALUES ('Moderator','Player commands plus warn, kick, tempban, pm and say','1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,26,27','1',2,'');", true);
            // User is inserted third and has rank 1 and vip_flag '0'. Its list 1 to 20 grants only
            // the commands seeded with csa_command '0', so none of the csa commands are in the
            // default role.
            executeUpdateInsert(conToUse, "INSERT INTO roles (role_name, role_description, commands_allowed, vip_flag, rank, custom_commands_allowed) VALUES ('User','Player commands','1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20','0',1,'');", true);
        }
    }
}
