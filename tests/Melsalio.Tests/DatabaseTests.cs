/*
 * Exercises DatabaseAccess against real SQLite files under TestData.Folder. Each test opens the
 * global database with TestData.NewGlobal, may add server databases with TestData.AddServer, calls
 * the methods under test, and reads results back through getResults or TestData.Value. Tests close
 * serverCon or apiCon themselves before closeConnection(true). One test checks session counts on
 * an external MySQL server named in global options.
 */
using System.Data;
using System.IO;
using Xunit;

namespace Melsalio.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// The table text is pasted into the SQL as given, so it can carry a where clause, as at
        /// 241.
        /// </summary>
        static int Count(DatabaseAccess db, System.Data.SQLite.SQLiteConnection con, string table)
        {
            return System.Convert.ToInt32(db.getResults(con, "select count(*) from " + table + ";").Rows[0][0]);
        }

        [Fact]
        public void FirstStartSeedsTheGlobalDatabaseAndASecondStartKeepsTheCommandIds()
        {
            var db = TestData.NewGlobal();
            Assert.True(File.Exists(Path.Combine(TestData.Folder, "data", "api.pnc")));
            Assert.Equal("4502", db.getGlobalOption("api_port"));
            Assert.Equal("Startup", db.getGlobalOption("backup_interval"));
            Assert.Equal(10, Count(db, db.globalCon, "item_types"));
            Assert.Equal(261, Count(db, db.globalCon, "banable_items"));
            Assert.True(Count(db, db.globalCon, "maps") > 90);
            Assert.True(Count(db, db.globalCon, "playlists") > 50);
            Assert.Equal("Black Ops", db.getResults(db.globalCon, "select type_name from server_types where server_type_id = 1;").Rows[0][0]);
            DataTable before = db.getResults(db.globalCon, "select command_id, command_name from commands order by command_id;");
            db.closeConnection(true);

            // A second DatabaseAccess opens the files that already exist; checkDB must leave every
            // command's id and name as they were.
            var again = new DatabaseAccess();
            again.getDBConnection();
            again.checkDB();
            DataTable after = again.getResults(again.globalCon, "select command_id, command_name from commands order by command_id;");
            Assert.Equal(before.Rows.Count, after.Rows.Count);
            for (int i = 0; i < before.Rows.Count; i++)
                Assert.Equal(before.Rows[i].ItemArray, after.Rows[i].ItemArray);
            // These commands must be present after a database is checked a second time.
            foreach (string name in new[] { "report", "addword", "removeword" })
                Assert.True(again.isValidCommand(name), name);
            again.closeConnection(true);
        }

        [Fact]
        public void ANewServerDatabaseHoldsTheRolesWithUserAsDefault()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One");
            Assert.Equal(3, Count(db, db.serverCon, "roles"));
            Assert.Equal("User", db.getResults(db.serverCon, "select role_name from roles where role_id = " + db.getDefaultRoleID() + ";").Rows[0][0]);
            Assert.Equal("45", db.getServerOption("message_delay"));
            db.addUserToServer("0123456789abcdef");
            Assert.Equal(db.getDefaultRoleID().ToString(), db.getResults(db.serverCon, "select role_id from players where guid = '0123456789abcdef';").Rows[0][0].ToString());
            // fixGUIRows adds a player row with guid '0' and role 'GUI'; the count shows exactly
            // one such row.
            db.fixGUIRows();
            Assert.Equal(1, Count(db, db.serverCon, "players where guid = '0' and role_id = 'GUI'"));
            db.updateRoleRank("Admin", "7");
            // The Admin rank is set to 7, and after reordering it is 3, the highest rank possible
            // with three roles.
            db.reOrderGroups("", "");
            Assert.Equal("3", TestData.Value(db, "select rank from roles where role_name = 'Admin';"));
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void RemovingTheLastRestrictedItemLeavesNoneAndSaysSo()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One");
            db.addItemToBanList("AK47", 2);
            db.addItemToBanList("MP5", 2);
            Assert.Equal(2, db.getBannedItems().Split(',').Length);
            db.RemoveItemFromBanList("MP5");
            Assert.Equal(db.getItemID("AK47", 2).ToString(), db.getBannedItems());
            // Removing an item that is no longer in the list leaves the list as it was.
            db.RemoveItemFromBanList("MP5");
            Assert.Equal(db.getItemID("AK47", 2).ToString(), db.getBannedItems());
            db.RemoveItemFromBanList("AK47");
            var cmd = new cmdCreator { db = db };
            // With nothing restricted, the command queues a single row whose text, in column 1,
            // says so.
            cmd.showBannedItems("3", "", "1");
            DataTable queue = db.getCommandQueue();
            Assert.Single(queue.Rows);
            Assert.Contains("No Items are restricted!", queue.Rows[0][1].ToString());
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void APresetIsStoredOnANewServerDatabase()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One");
            // The TWL box's preset, on a server where no item was ever ticked.
            db.setPresetBanList("1", "31,29,28,20,21,22,23");
            // The preset is stored verbatim, in the given order.
            Assert.Equal("31,29,28,20,21,22,23", db.getBannedItems());
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void RemovingAServerKeepsTheNextServersOwnFtpDetails()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One", method: "FTP");
            db.insertServerFTPInfo("1", "one.example", "one/games_mp.log", "userone", "passone");
            // Each server connection is closed before the next AddServer, which opens a new one.
            db.serverCon.Close();
            TestData.AddServer(db, "Two", method: "FTP");
            db.insertServerFTPInfo("2", "two.example", "two/games_mp.log", "usertwo", "passtwo");
            db.serverCon.Close();
            // After server 1 is removed, "Two" is listed first, its FTP details are found under id
            // 1, and the remaining database file is named server1.pnc. There is no server2.pnc.
            db.removeServer(1);
            Assert.Equal("Two", db.getServers().Rows[0][1]);
            Assert.Equal("two.example", db.getFTPInfo("1")[1]);
            Assert.True(File.Exists(Path.Combine(TestData.Folder, "data", "server1.pnc")));
            Assert.False(File.Exists(Path.Combine(TestData.Folder, "data", "server2.pnc")));
            db.closeConnection(true);
        }

        [Fact]
        public void TheBanListSearchListsOnlyThePlayersWhoseNameMatches()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One");
            db.addUserToGlobalDB("Carl", "guidCarl");
            db.addUserToGlobalDB("Dave", "guidDave");
            db.banUser("guidCarl", "spam");
            db.banUser("guidDave", "spam");
            // "car" matches "Carl" despite the case difference, and "Dave" is left out.
            DataTable found = db.getSearchBannedUsersResults("car");
            Assert.Single(found.Rows);
            Assert.Equal("guidCarl", found.Rows[0][0]);
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void EveryKillInAWeaponQueueIsCounted()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One");
            // Each entry counts as one kill, repeats included, so three AK47 entries give 3.
            db.executeWeaponStatQueries(new System.Collections.Queue(new[] { "AK47", "AK47", "AK47" }), "1");
            Assert.Equal("3", TestData.Value(db, "select kills from weapon_stats where weapon_name = 'AK47';"));
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void AnApiUserAndTokensAreStoredWithUtcTimes()
        {
            var db = TestData.NewGlobal();
            db.getAPIDBConnection();
            // The apostrophes in the password and the token check that quotes in values are stored
            // and matched intact.
            db.addAPIUser("Ann", "it's");
            Assert.True(db.passwordIsCorrect("Ann", "it's"));
            db.insertAPIToken("tok'en", "Ann", "test");
            long stored = System.Convert.ToInt64(db.getResults(db.apiCon, "select last_activity_timestamp from active_users;").Rows[0][0]);
            // The stored value is in Unix seconds and must fall within the 5 seconds before now in
            // UTC.
            Assert.InRange(stored, System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5, System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            db.deleteAPIToken("tok'en");
            Assert.Equal(0, Count(db, db.apiCon, "active_users"));
            db.apiCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void QueriesSentToTheExternalDatabaseLeaveNoConnectionOpen()
        {
            var db = TestData.NewGlobal();
            // The host, database, username, password and port are stored under "external_db_"
            // keys, where executeExternalDBQueries reads them.
            foreach (string[] option in new[] { new[] { "host", "stats.example" }, new[] { "database", "stats_db" }, new[] { "username", "stats_user" }, new[] { "password", "YOUR_PASSWORD" }, new[] { "port", "3306" } })
                db.updateGlobalOption("external_db_" + option[0], option[1]);
            // The test needs this MySQL server to be reachable. Pooling is off, so this checking
            // connection is not pooled.
            using (var con = new MySql.Data.MySqlClient.MySqlConnection("SERVER=stats.example;DATABASE=stats_db;UID=stats_user;PASSWORD=YOUR_PASSWORD;Pooling=false"))
            {
                con.Open();
                // Sessions pooled by earlier tests are closed first, so only this one is counted.
                MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
                // Waits half a second so that closed sessions drop out of the process list before
                // the count.
                System.Threading.Thread.Sleep(500);
                var sessions = new MySql.Data.MySqlClient.MySqlCommand("select count(*) from information_schema.processlist where user = 'stats_user';", con);
                long before = System.Convert.ToInt64(sessions.ExecuteScalar());
                // A valid statement and a failing one are sent, so the session count must return
                // to its earlier value even after an error.
                db.executeExternalDBQueries(new System.Collections.Queue(new[] { "select 1;", "no such statement;" }));
                MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
                System.Threading.Thread.Sleep(500);
                Assert.Equal(before, System.Convert.ToInt64(sessions.ExecuteScalar()));
            }
            db.closeConnection(true);
        }

        [Fact]
        public void RulesAndMessagesAddedThroughAConnectionAreNumberedByThatDatabase()
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One");
            // AddServer replaces db.serverCon, so the first server's connection is kept here
            // before the second is added.
            var one = db.serverCon;
            TestData.AddServer(db, "Two");
            // With no connection given, the message goes to server Two's database.
            db.addMessage("first on two");
            db.addMessage("first on one", one);
            db.addRule("rule on one", one);
            // Server One's message is numbered 1 even though Two already had one, because each
            // database numbers its own rows.
            Assert.Equal("1", db.getResults(one, "select message_number from server_messages;").Rows[0][0].ToString());
            Assert.Equal("1", db.getResults(one, "select rule_number from server_rules;").Rows[0][0].ToString());
            one.Close();
            db.serverCon.Close();
            db.closeConnection(true);
        }
    }
}
