/*
 * Starts Melsalio's HTTP API listener on its own thread against a fresh test database, then drives
 * it with real HTTP requests, checking the responseCode attribute and the XML or JSON that comes
 * back. Setup builds the database and the API user, and Start and Close run the listener as the
 * main form does. Get, Call, Code, Ok and Texts stack on one another: request with retry, strict
 * XML parsing, reading the code, asserting 200 and pulling node texts. Each test logs in with a
 * token it makes itself, and later calls send that token. The last test also runs a
 * GameServerProcess and the status worker, so active players reach the API from RCON replies.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using Xunit;

namespace Melsalio.Tests
{
    // The HTTP API as frmMain runs it: a listener thread on 127.0.0.1 and an API user made as
    // frmAPIManagement makes one.
    public class ApiTests
    {
        // apiListener is internal to Melsalio: its public members are reached through reflection.
        sealed class Listener
        {
            /// <summary>
            /// The type is looked up by name in the assembly that holds DatabaseAccess. If the name
            /// doesn't match, GetType gives null and CreateInstance on the next field throws.
            /// </summary>
            static readonly Type type = typeof(DatabaseAccess).Assembly.GetType("Melsalio.apiListener");
            readonly object api = Activator.CreateInstance(type);
            /// <summary>
            /// Each member reads, sets or calls a public member of the wrapped instance by name, so
            /// a renamed member fails at run time with a null from GetField or GetMethod rather
            /// than at compile time.
            /// </summary>
            public bool running { set { type.GetField("running").SetValue(api, value); } }
            public int listenerPort { set { type.GetField("listenerPort").SetValue(api, value); } }
            public HttpListener listener { get { return (HttpListener)type.GetField("listener").GetValue(api); } }
            public void listen() { type.GetMethod("listen").Invoke(api, null); }
            public void stopListening() { type.GetMethod("stopListening").Invoke(api, null); }
        }

        /// <summary>
        /// Two 16-digit hex GUIDs used as players by several tests; Bravo is Alpha reversed.
        /// </summary>
        const string Alpha = "0123456789abcdef", Bravo = "fedcba9876543210";

        // A fresh global database with one server, the API switched on in the global options and
        // the user "admin" (password " pass word ", which the form trims); grantAll ticks every
        // method in the form's list.
        static DatabaseAccess Setup(int apiPort, bool grantAll, int gamePort = 28980)
        {
            var db = TestData.NewGlobal();
            TestData.AddServer(db, "One", gamePort, "2");
            db.getAPIDBConnection(false);
            db.updateGlobalOption("api_enabled", "1");
            db.updateGlobalOption("api_port", apiPort.ToString());
            Assert.True(db.usernameIsAvailable("admin"));
            // Only the hash of the trimmed text is stored, so Login's Md5("pass word") must give
            // the same text as frmAPIManagement.MD5 for authUser to answer 200.
            db.addAPIUser("admin", frmAPIManagement.MD5(" pass word ".Trim()));
            if (grantAll)
                foreach (DataRow row in db.getAllAPICommands().Rows) db.addAPICommandToUser(row[0].ToString(), "admin");
            return db;
        }

        // As frmMain.startAPIThread starts it (frmMain.cs:548).
        static Listener Start(DatabaseAccess db, out Thread thread)
        {
            // Fails before any thread starts if Setup's api_enabled option didn't read back as 1.
            Assert.Equal(1, Convert.ToInt32(db.getGlobalOption("api_enabled")));
            var api = new Listener();
            db.getAPIDBConnection(false);
            api.running = true;
            // The port is read from the stored option, not from Setup's argument, so a port that
            // doesn't round-trip through the database makes every call fail.
            api.listenerPort = Convert.ToInt32(db.getGlobalOption("api_port"));
            thread = new Thread(api.listen) { Name = "API Listener", IsBackground = true };
            // After starting, the loop below waits at most 100 × 50 ms, 5 s; if the listener never
            // reports IsListening it just ends, and Get's connect retries take over.
            thread.Start();
            // Mono's listener can't take a connection while Start is still setting it up.
            for (int i = 0; i < 100 && !api.listener.IsListening; i++) Thread.Sleep(50);
            return api;
        }

        // As frmMain.closeAPIThread stops it.
        static void Close(Listener api, Thread thread)
        {
            // running is cleared first and the listener closed after, the same order as frmMain.
            // The listener thread must then end within 5 s.
            api.running = false;
            api.listener.Close();
            Assert.True(thread.Join(5000));
        }

        static byte[] Get(int port, string query)
        {
            // Loops until a reply or an exception. Only refused connections are retried: 50 times,
            // 100 ms apart, about 5 s in all. The 51st refusal and every other error reach the
            // test.
            for (int i = 0; ; i++)
            {
                var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/?" + query);
                // With no proxy and no keep-alive, each call opens its own connection straight to
                // 127.0.0.1.
                request.Proxy = null;
                request.KeepAlive = false;
                request.Timeout = 10000;
                try
                {
                    // GetResponse throws a WebException on an HTTP error status, so calls that
                    // expect 406, 404 or 401 only pass if the API sends those codes inside a
                    // success reply.
                    using (var response = request.GetResponse())
                    using (var body = new MemoryStream())
                    {
                        response.GetResponseStream().CopyTo(body);
                        return body.ToArray();
                    }
                }
                catch (WebException e) when (e.Status == WebExceptionStatus.ConnectFailure && i < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }

        // The reply bytes read by a strict XML parser.
        static XmlDocument Call(int port, string query)
        {
            var doc = new XmlDocument();
            // Load throws on malformed XML, so every call also requires a well-formed reply.
            doc.Load(new MemoryStream(Get(port, query)));
            return doc;
        }

        static string Code(XmlDocument doc)
        {
            // Reads responseCode from /melsalio/response; a reply without that attribute fails
            // with a null reference.
            return doc.SelectSingleNode("/melsalio/response/@responseCode").Value;
        }

        // A granted call that must answer 200; returns its <response>.
        static XmlNode Ok(int port, string token, string query)
        {
            XmlDocument doc = Call(port, query + "&token=" + token);
            // The whole reply goes into the failure message, so a wrong code shows what the API
            // sent.
            Assert.True(Code(doc) == "200", query + ": " + doc.OuterXml);
            return doc.SelectSingleNode("/melsalio/response");
        }

        static string[] Texts(XmlNode node, string path)
        {
            // Gives the inner text of each match in document order, which the array asserts rely
            // on.
            return node.SelectNodes(path).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }

        // What a client sends as the password: the MD5 hex of it.
        static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        static string Login(int port, string token)
        {
            // The token is the caller's own; after a 200 here, later calls with the same token are
            // accepted.
            return Code(Call(port, "method=authUser&user=admin&token=" + token + "&password=" + Md5("pass word")));
        }

        static int Count(DatabaseAccess db, string table)
        {
            // Runs count(*) on the server database connection and converts the single cell to an
            // int.
            return Convert.ToInt32(db.getResults(db.serverCon, "select count(*) from " + table + ";").Rows[0][0]);
        }

        /// <summary>
        /// Each test has its own API port, 4612 to 4616, so a listener left from another test can't
        /// answer it.
        /// </summary>
        [Fact]
        public void TheApiStartsOnTheOptionsPortAndStopsAndStartsAgainKeepingTokens()
        {
            var db = Setup(4612, false);
            Thread thread;
            var api = Start(db, out thread);
            string token = Guid.NewGuid().ToString("N");
            Assert.Equal("200", Login(4612, token));

            // Double-clicking the status label stops the listener (stopListening) and starts a new one.
            HttpListener first = api.listener;
            // stopListening leaves the same HttpListener in the field and lets the listen thread
            // end. Start then builds a new instance on the same port.
            api.stopListening();
            Assert.True(thread.Join(5000));
            Assert.Same(first, api.listener);
            api = Start(db, out thread);
            // A token from before the stop is still active on the new instance, so tokens outlive
            // the listener object.
            Assert.Equal("200", Code(Call(4612, "method=isTokenActive&token=" + token)));
            Assert.Equal("200", Code(Call(4612, "method=getServers&token=" + token)));

            Close(api, thread);
            // Once Close has run, nothing listens on the port and the connection is refused.
            Assert.ThrowsAny<SocketException>(() => new TcpClient("127.0.0.1", 4612));
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void AnApiUserLogsInChecksTheTokenAndLogsOut()
        {
            var db = Setup(4613, false);
            Thread thread;
            var api = Start(db, out thread);
            string token = Guid.NewGuid().ToString("N");
            // A wrong password hash answers 406.
            Assert.Equal("406", Code(Call(4613, "method=authUser&user=admin&token=" + token + "&password=" + Md5("wrong"))));
            Assert.Equal("200", Login(4613, token));
            Assert.Equal("200", Code(Call(4613, "method=isTokenActive&token=" + token)));
            // Setup granted this user no methods, so getTopKills answers 408, while authUser and
            // isTokenActive still answer 200.
            Assert.Equal("408", Code(Call(4613, "method=getTopKills&serverID=1&token=" + token)));
            // An unknown method name gives 404 even with a valid token.
            Assert.Equal("404", Code(Call(4613, "method=noSuchMethod&token=" + token)));
            Assert.Equal("401", Code(Call(4613, "method=isTokenActive&token=" + new string('0', 32))));
            // Unknown parameters don't change the answer: one whose name holds an encoded space,
            // and one with no value.
            Assert.Equal("200", Code(Call(4613, "method=isTokenActive&token=" + token + "&client%20id=7")));
            Assert.Equal("200", Code(Call(4613, "method=isTokenActive&token=" + token + "&nocache")));
            // A client that reads the reply to its end gets it: the connection is closed.
            using (var client = new TcpClient("127.0.0.1", 4613) { ReceiveTimeout = 5000 })
            {
                // This is a raw HTTP/1.0 request. ReadToEnd only returns when the server closes
                // the connection, and the 5 s receive timeout makes a server that keeps it open
                // fail rather than hang.
                byte[] get = Encoding.ASCII.GetBytes("GET /?method=isTokenActive&token=" + token + " HTTP/1.0\r\n\r\n");
                client.GetStream().Write(get, 0, get.Length);
                Assert.Contains("responseCode=\"200\"", new StreamReader(client.GetStream()).ReadToEnd());
            }
            // output=json gives the same response as JSON text, checked here only by substrings.
            string json = Encoding.UTF8.GetString(Get(4613, "method=getServers&output=json&token=" + token));
            Assert.StartsWith("{ \"melsalio\": {", json);
            Assert.Contains("\"responseCode\": \"200\"", json);
            Assert.Contains("\"serverName\": \"One\"", json);

            // After unAuthUser the token answers 401. Logging in again with the same token makes
            // it active once more.
            Assert.Equal("200", Code(Call(4613, "method=unAuthUser&token=" + token)));
            Assert.Equal("401", Code(Call(4613, "method=isTokenActive&token=" + token)));
            Assert.Equal("200", Login(4613, token));
            Close(api, thread);
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void TheReadMethodsAnswerFromTheDatabases()
        {
            // grantAll is true, so every method is callable; all data below exists before the
            // listener starts.
            var db = Setup(4614, true);
            db.addUserToGlobalDB("Alpha", Alpha);
            db.addUserToServer(Alpha);
            db.addUserToGlobalDB("Bravo", Bravo);
            db.addUserToServer(Bravo);
            // Kills of 150 against 120 and KDR of 3 against 2 fix the order of the top lists and
            // give Bravo rank 2.
            db.executeUpdateInsert(db.serverCon, "UPDATE players set kills = 150, deaths = 50, kdr = 3 where guid = '" + Alpha + "';");
            db.executeUpdateInsert(db.serverCon, "UPDATE players set kills = 120, deaths = 60, kdr = 2 where guid = '" + Bravo + "';");
            db.updateUserRoleByGuid(Alpha, "1", "1");
            // A ban on a GUID that belongs to no player still shows in getAllBans.
            db.banUser("1111222233334444", "Cheating");
            Thread thread;
            var api = Start(db, out thread);
            string t = Guid.NewGuid().ToString("N");
            Assert.Equal("200", Login(4614, t));

            Assert.Equal(new[] { "One" }, Texts(Ok(4614, t, "method=getServers"), "serverInfo/serverName"));
            Assert.Equal("4614", Ok(4614, t, "method=getAllGlobalOptions").SelectSingleNode("globalOptions/api_port").InnerText);
            // The new server's message_delay reads 45, the same value msgManager falls back to
            // when the option doesn't parse.
            Assert.Equal("45", Ok(4614, t, "method=getAllServerOptions&serverID=1").SelectSingleNode("serverOptions/message_delay").InnerText);
            Assert.Equal(new[] { "Alpha", "Bravo" }, Texts(Ok(4614, t, "method=getTopKills&serverID=1"), "topKills/playerInfo/Alias"));
            Assert.Equal(new[] { "3", "2" }, Texts(Ok(4614, t, "method=getTopKDR&serverID=1"), "topKDR/playerInfo/KDR"));
            Assert.Equal("2", Ok(4614, t, "method=getPlayerRank&serverID=1&playerGUID=" + Bravo).SelectSingleNode("playerRank/rank").InnerText);
            // A partial alias matches, and only Bravo's.
            Assert.Equal(new[] { Bravo }, Texts(Ok(4614, t, "method=playerSearch&searchTerm=Bra"), "playerInfo/GUID"));
            Assert.Equal(new[] { "Cheating" }, Texts(Ok(4614, t, "method=getAllBans&serverID=1"), "bannedUser/reason"));
            Assert.Equal(new[] { "Admin", "Moderator", "User" }, Texts(Ok(4614, t, "method=getGroups&serverID=1"), "groupList/groupInfo/roleName"));
            // Only Alpha is in role 1, put there by updateUserRoleByGuid above.
            Assert.Equal(new[] { "Alpha" }, Texts(Ok(4614, t, "method=getGroupUsers&serverID=1&roleID=1"), "userInfo/userName"));
            Assert.Contains("AK47", Texts(Ok(4614, t, "method=getRestrictableItems&serverID=1"), "restrictableItems/item/itemText"));
            Assert.Contains("Team Deathmatch", Texts(Ok(4614, t, "method=getSupportedGameTypes"), "gameTypes/gameType/Name"));
            Assert.Contains("ban", Texts(Ok(4614, t, "method=getUserPermissions&serverID=1&playerGUID=" + Alpha), "allowedCommands/allowedCommand/commandText"));
            Assert.Contains("getLanguageFilterWords", Texts(Ok(4614, t, "method=getAPICommands"), "apiCommands/apiCommand"));
            // With everything granted, the user's list holds both session and read methods.
            string[] granted = Texts(Ok(4614, t, "method=getAPIUserPermissions&apiUsername=admin"), "apiCommands/apiCommand");
            Assert.Contains("unAuthUser", granted);
            Assert.Contains("getSupportedGameTypes", granted);
            Close(api, thread);
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void TheWriteMethodsChangeTheDatabases()
        {
            // Alpha and Bravo are bare GUIDs here: the log and warn rows are added without player
            // records.
            var db = Setup(4615, true);
            db.addChatLogEntry("hello", Alpha, "Alpha", false);
            db.insertActionLogEntry("kick", Alpha);
            db.addWarnToDB(Alpha, "ak47_mp");
            db.addWarnToDB(Bravo, "ak47_mp");
            // Item IDs are looked up by name so that the restrict calls use whatever IDs the item
            // table holds.
            string ak47 = db.getItemID("AK47", 2).ToString(), mp5 = db.getItemID("MP5", 2).ToString();
            Thread thread;
            var api = Start(db, out thread);
            string t = Guid.NewGuid().ToString("N");
            Assert.Equal("200", Login(4615, t));

            Ok(4615, t, "method=addRule&serverID=1&ruleText=No%20camping");
            Ok(4615, t, "method=addMessage&serverID=1&messageText=Welcome");
            // A serverID that isn't a number answers 402, checked for both add methods.
            Assert.Equal("402", Code(Call(4615, "method=addRule&serverID=One&ruleText=No%20camping&token=" + t)));
            Assert.Equal("402", Code(Call(4615, "method=addMessage&serverID=One&messageText=Welcome&token=" + t)));
            Assert.Equal(new[] { "No camping" }, Texts(Ok(4615, t, "method=getAllRules&serverID=1"), "ruleList/rule/ruleText"));
            Assert.Equal(new[] { "Welcome" }, Texts(Ok(4615, t, "method=getAllMessages&serverID=1"), "message/messageText"));
            // The tables are fresh, so the first rule and the first message have ID 1. Each remove
            // answers with the row it removed.
            Assert.Equal("No camping", Ok(4615, t, "method=removeRule&serverID=1&ruleID=1").SelectSingleNode("removedRule/ruleText").InnerText);
            Assert.Equal("Welcome", Ok(4615, t, "method=removeMessage&serverID=1&messageID=1").SelectSingleNode("removedMessage/messageText").InnerText);
            Assert.Empty(Texts(Ok(4615, t, "method=getAllRules&serverID=1"), "ruleList/rule"));
            Assert.Empty(Texts(Ok(4615, t, "method=getAllMessages&serverID=1"), "message"));

            Ok(4615, t, "method=addLanguageFilterWord&serverID=1&filterString=noob");
            Assert.Equal(new[] { "noob" }, Texts(Ok(4615, t, "method=getLanguageFilterWords&serverID=1"), "languageFilterWords/word"));
            Ok(4615, t, "method=removeLanguageFilterWord&serverID=1&filterString=noob");
            // With no words left, the list method answers 503, while empty rules and messages
            // answer 200 with no nodes.
            Assert.Equal("503", Code(Call(4615, "method=getLanguageFilterWords&serverID=1&token=" + t)));

            Ok(4615, t, "method=addRestrictedItem&serverID=1&itemID=" + ak47);
            Ok(4615, t, "method=addRestrictedItem&serverID=1&itemID=" + mp5);
            // Restricted items come back as one comma-joined text, in the order they were added.
            Assert.Equal(ak47 + "," + mp5, Ok(4615, t, "method=getRestrictedItems&serverID=1").SelectSingleNode("restrictedItems").InnerText);
            Ok(4615, t, "method=removeRestrictedItem&serverID=1&itemID=" + ak47);
            // After one removal, the database read agrees with the API.
            Assert.Equal(mp5, db.getBannedItems());
            Ok(4615, t, "method=clearRestrictedItems&serverID=1");
            Assert.Equal("", Ok(4615, t, "method=getRestrictedItems&serverID=1").SelectSingleNode("restrictedItems").InnerText);

            Ok(4615, t, "method=banPlayerByGUID&serverID=1&playerGUID=" + Bravo + "&reason=Aimbot");
            Assert.Equal(new[] { Bravo }, Texts(Ok(4615, t, "method=getAllBans&serverID=1"), "bannedUser/userGuid"));
            Ok(4615, t, "method=clearChatLog&serverID=1");
            Ok(4615, t, "method=clearActionLog&serverID=1");
            Ok(4615, t, "method=resetWarnsForPlayer&serverID=1&playerGUID=" + Alpha);
            // Single requires exactly one warn row to be left: resetting Alpha's warns keeps
            // Bravo's.
            Assert.Equal(Bravo, db.getResults(db.serverCon, "select guid from active_warns;").Rows.Cast<DataRow>().Single()[0]);
            Ok(4615, t, "method=resetAllWarns&serverID=1");
            // A sum of zero means all three tables are empty.
            Assert.Equal(0, Count(db, "chat_log") + Count(db, "action_log") + Count(db, "active_warns"));
            Close(api, thread);
            db.serverCon.Close();
            db.closeConnection(true);
        }

        [Fact]
        public void ActivePlayersComeFromTheStatusWorker()
        {
            // Game port 28981, not Setup's default 28980, for the GameServerProcess this test
            // starts.
            var db = Setup(4616, true, 28981);
            Thread thread;
            var api = Start(db, out thread);
            string t = Guid.NewGuid().ToString("N");
            Assert.Equal("200", Login(4616, t));
            using (var server = new GameServerProcess(28981, 2))
            {
                // The game server gives each joiner the lowest free slot, so Alpha gets 0 and
                // Bravo gets 1.
                server.Send("join " + Alpha + " Alpha");
                server.Send("join " + Bravo + " Bravo");
                // Slot 1 kills slot 0 three times. The game server adds a point to the attacker
                // each time, so Bravo's score reaches 3.
                for (int i = 0; i < 3; i++) server.Send("kill 1 0 ak47_mp");
                server.Send("ping 1 80");
                // Waits up to 10 s for three kill lines in the game server's output, so the
                // worker's first status already shows the final score.
                for (int i = 0; i < 100 && server.Lines("LOG: ").Count(l => l.Contains("K;")) < 3; i++) Thread.Sleep(100);
                // engineType 2 matches the second argument given to GameServerProcess above.
                var monitor = new status { ipaddress = "127.0.0.1", port = 28981, serverID = 1, engineType = 2, refreshDelay = 200, rconPassword = "secret" };
                Directory.CreateDirectory(Path.Combine(TestData.Folder, "logs"));
                var statusThread = new Thread(monitor.RunMonitor) { Name = "One Status Watcher", IsBackground = true };
                statusThread.Start();
                string players = Path.Combine(TestData.Folder, "1.players");
                // Waits up to 10 s for the worker's 1.players file to name Bravo before asking the
                // API.
                for (int i = 0; i < 100 && !(File.Exists(players) && File.ReadAllText(players).Contains("Bravo")); i++) Thread.Sleep(100);
                // The player is read while the worker still runs, and the asserts come after the
                // worker has been joined.
                XmlNode bravo = Ok(4616, t, "method=getActivePlayers&serverID=1").SelectSingleNode("activePlayers/player[GUID='" + Bravo + "']");
                monitor.running = false;
                // The worker must notice running is false and end within 15 s.
                Assert.True(statusThread.Join(15000));
                Assert.Equal("Bravo", bravo.SelectSingleNode("name").InnerText);
                // Slot 1, score 3 and ping 80 come from the status reply, as set by the join, kill
                // and ping lines above.
                Assert.Equal("1", bravo.SelectSingleNode("slot").InnerText);
                Assert.Equal("3", bravo.SelectSingleNode("score").InnerText);
                Assert.Equal("80", bravo.SelectSingleNode("ping").InnerText);
            }
            Close(api, thread);
            db.serverCon.Close();
            db.closeConnection(true);
        }
    }
}
