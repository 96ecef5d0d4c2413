/*
 * Runs a small HTTP API for managing game servers. Incoming requests are answered as XML, or as
 * JSON when the caller asks for it. The blocking loop in listen takes one request at a time and
 * checks its token against the database. It then dispatches on the "method" query value to one
 * handler, which writes into a shared XmlWriter envelope. Most handlers check the command
 * permission first, then the required query keys, then a numeric and valid serverID, and only then
 * call DatabaseAccess using the per-server SQLite connection held at index serverID of serverCon.
 * State shared across requests is held in dt, cachedUsers and DataStore.serverCon. listenerPort
 * must be set before listen is called, and stopListening, called from another thread, ends the
 * loop.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Melsalio
{
    /// <summary>
    /// One instance owns one HttpListener, one DatabaseAccess and the per-server connection array.
    /// Requests are handled one after another inside listen, so the instance fields such as dt and
    /// cachedUsers are never touched by two requests at once from this code.
    /// </summary>
    class apiListener
    {
        /// <summary>
        /// Cache entry that ties an API token to a user name and that user's API command list, as
        /// read by userHasAccessToCommand.
        /// </summary>
        public class userAccount
        {
          /// <summary>
          /// Name used to look up the command list through DataStore.getAPICommandsForUser.
          /// </summary>
          public string userName;
          /// <summary>
          /// Same value as the dictionary key this entry is stored under in cachedUsers.
          /// </summary>
          public string activeToken;
          /// <summary>
          /// Comma-separated command names; userHasAccessToCommand splits on ',' and requires an
          /// exact match, so stray spaces around a name make it unmatchable.
          /// </summary>
          public string permissions;
        }

        /// <summary>
        /// Single data access object shared by every handler; listen repoints its serverCon field
        /// whenever a request carries an in-range serverID, and that choice persists into later
        /// requests.
        /// </summary>
        public DatabaseAccess DataStore = new DatabaseAccess();
        /// <summary>
        /// Indexed directly by server ID: listen sizes it to the server count plus one and leaves
        /// slot 0 null, so IDs 1..N map to slots 1..N without any offset arithmetic.
        /// </summary>
        public SQLiteConnection[] serverCon;
        /// <summary>
        /// Cleared by stopListening before it aborts the listener, so the catch block in listen
        /// sees false and leaves the loop instead of restarting.
        /// </summary>
        public bool running = true;
        /// <summary>
        /// Read both when listen first starts and when the catch block rebuilds the listener, so it
        /// must be assigned before listen is called and should not change while listening.
        /// </summary>
        public int listenerPort;
        /// <summary>
        /// The instance created here is replaced at the top of listen; stopListening acts on
        /// whichever instance is current at the time.
        /// </summary>
        public HttpListener listener = new HttpListener();
        /// <summary>
        /// Every log call in this class uses level 6.
        /// </summary>
        logger apiLog = new logger();
        /// <summary>
        /// Receives DataStore in listen before the loop starts.
        /// </summary>
        cmdCreator cmdCreator = new cmdCreator();
        /// <summary>
        /// Scratch table reassigned by most handlers; it keeps the last query's rows until the next
        /// handler overwrites it.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// Keyed by token. validateUser fills it on login and userHasAccessToCommand fills it
        /// lazily from the database. invalidateUser does not remove entries, so a logged-out token
        /// is stopped by the database check in listen rather than by this cache.
        /// </summary>
        Dictionary<string, userAccount> cachedUsers = new Dictionary<string, userAccount>();

        /// <summary>
        /// Opens the database connections as soon as the object is built, before any port is bound.
        /// </summary>
        public apiListener()
        {
            DataStore.getAPIDBConnection(false);
            DataStore.getDBConnection();
        }

        /// <summary>
        /// Blocks the calling thread until running becomes false, so it has to run on a different
        /// thread from the one that calls stopListening.
        /// </summary>
        public void listen()
        {
            // A fresh listener is built here, so the prefix list is always empty and the wildcard
            // prefix for listenerPort is added.
            listener = new HttpListener();
            if (listener.Prefixes.Count == 0)
            {
                // With "*" as the host, requests for any host name on that port are accepted.
                listener.Prefixes.Add(String.Format("http://*:{0}/", listenerPort));
            }

            // Start is outside the try block, so a failure to register the prefix, such as a port
            // already in use, propagates to the caller of listen.
            listener.Start();
            DataStore.getDBConnection();
            // cmdCreator must share this DatabaseAccess before any request is handled.
            cmdCreator.db = DataStore;
            // The server count decides the array size; with 3 servers the array has 4 slots, and
            // slots 1, 2 and 3 are opened below.
            int x = DataStore.getServers().Rows.Count;
            serverCon = new SQLiteConnection[x + 1];
            // x restarts at 1 because slot 0 is kept null on purpose.
            x = 1;
            // The foreach only serves as a counter running Length times; the guard stops one step
            // early, so x takes the values 1..Length-1 and each real slot is opened once.
            foreach (var eachcon in serverCon)
            {
                if (x < serverCon.Length)
                {
                    // The loop position is passed as the server ID, so this relies on servers
                    // being numbered 1..N in the order getServers counts them.
                    serverCon[x] = DataStore.getServerDBConnection(x, true);
                    x++;
                }
            }

            // One iteration handles exactly one request; the next GetContext waits until the reply
            // has been written and logged.
            while (running)
            {
                try
                {
                    apiLog.writeEntry(6, "Listening......");
                    // Blocks until a request arrives. When stopListening aborts the listener, this
                    // throws and control goes to the catch block below.
                    HttpListenerContext context = listener.GetContext();
                    HttpListenerRequest request = context.Request;
                    HttpListenerResponse response = context.Response;
                    apiLog.writeEntry(6, "Request Recieved......");
                    // Null when the query has no method key; null then matches no case and falls
                    // to the default branch of whichever switch runs.
                    String method = request.QueryString["method"];
                    apiLog.writeEntry(6, "Method: " + method);
                    String output;
                    // XML is the default; only a value equal to "json" in any letter case switches
                    // the body to JSON later.
                    if (request.QueryString["output"] == null)
                    {
                        output = "xml";
                    }
                    else output = request.QueryString["output"];
                    apiLog.writeEntry(6, "URL: " + request.Url.GetLeftPart(UriPartial.Path));

                    // Taken once, so the timestamp echoed in the request section is the same value
                    // passed to userIsValidated.
                    String requestTimestamp = unixTimestamp();

                    // The whole reply is built in memory first, so its byte length is known before
                    // anything is sent.
                    using (StringWriter stringWriter = new StringWriter())
                    {
                        // With OmitXmlDeclaration set, WriteStartDocument emits nothing and the
                        // body begins directly with the melsalio element.
                        using (XmlWriter writer = XmlWriter.Create(stringWriter, new XmlWriterSettings { OmitXmlDeclaration = true }))
                        {
                            writer.WriteStartDocument();
                            // The envelope is melsalio, holding request (the echoed params plus a
                            // timestamp) and then response (the handler output).
                            writer.WriteStartElement("melsalio");
                            writer.WriteStartElement("request");
                            writer.WriteStartElement("params");
                            // Every query pair is echoed back. A key such as "1x" is not a legal
                            // element name, so EncodeLocalName turns it into "_x0031_x" rather
                            // than letting WriteElementString throw.
                            foreach (var key in request.QueryString.AllKeys)
                            {
                                // A query part with no '=' is stored under a null key and is
                                // skipped here. Password and token values are echoed into the
                                // reply too; the masking further down applies only to the log
                                // copy.
                                if (key != null) writer.WriteElementString(XmlConvert.EncodeLocalName(key), request.QueryString[key]);
                            }
                            writer.WriteEndElement();
                            writer.WriteElementString("timestamp", requestTimestamp);
                            writer.WriteEndElement();
                            // From here on, each handler's first write inside response must be the
                            // responseCode attribute, because XmlWriter accepts attributes only
                            // before the element gets content.
                            writer.WriteStartElement("response");
                            int requestServer;
                            // Only IDs from 1 to Length-1 repoint DataStore.serverCon. With 3
                            // servers, serverID=3 is taken, while 0, 4 or a non-number leaves the
                            // previous request's connection in place.
                            if (int.TryParse(request.QueryString["serverID"], out requestServer) && requestServer > 0 && requestServer < serverCon.Length) DataStore.serverCon = serverCon[requestServer];

                            // Only the database state of the token decides which switch runs;
                            // per-command permissions are checked later inside each handler.
                            if (userIsValidated(request.QueryString["token"], requestTimestamp))
                            {
                                // Each case passes the shared writer and request; the handler
                                // reads what it needs from the query string and writes the body of
                                // response.
                                switch (method)
                                {
                                    case "addAliasCommand":
                                        addAliasCommand(writer, request);
                                        break;

                                    case "addGroup":
                                        addGroup(writer, request);
                                        break;

                                    case "addLanguageFilterWord":
                                        addLanguageFilterWord(writer, request);
                                        break;

                                    case "addMessage":
                                        addMessage(writer, request);
                                        break;

                                    case "addRestrictedItem":
                                        addRestrictedItem(writer, request);
                                        break;

                                    case "addRule":
                                        addRule(writer, request);
                                        break;

                                    case "addServer":
                                        addServer(writer, request);
                                        break;

                                    // authUser is reachable here too, but with an already active
                                    // token it answers 405 rather than logging in again.
                                    case "authUser":
                                        authUser(writer, request);
                                        break;

                                    case "banPlayerByGUID":
                                        banPlayerByGUID(writer, request);
                                        break;

                                    case "banPlayerBySlot":
                                        banPlayerBySlot(writer, request);
                                        break;

                                    case "clearActionLog":
                                        clearActionLog(writer, request);
                                        break;

                                    case "clearChatLog":
                                        clearChatLog(writer, request);
                                        break;

                                    case "clearRestrictedItems":
                                        clearRestrictedItems(writer, request);
                                        break;

                                    case "getActivePlayers":
                                        getActivePlayers(writer, request);
                                        break;

                                    case "getAllBans":
                                        getAllBans(writer, request);
                                        break;

                                    case "getAllCommands":
                                        getAllCommands(writer, request);
                                        break;

                                    case "getAllGlobalOptions":
                                        getAllGlobalOptions(writer, request);
                                        break;

                                    // Both getAllGroups and getGroups run the same handler.
                                    // Handlers check permission against the method text in the
                                    // query, so a user needs "getAllGroups" itself in their
                                    // command list to use this name.
                                    case "getAllGroups":
                                        getGroups(writer, request);
                                        break;

                                    case "getAllMessages":
                                        getAllMessages(writer, request);
                                        break;

                                    case "getAllRules":
                                        getAllRules(writer, request);
                                        break;

                                    case "getAllServerOptions":
                                        getAllServerOptions(writer, request);
                                        break;

                                    case "getAPICommands":
                                        getAPICommands(writer, request);
                                        break;

                                    case "getAPIUserPermissions":
                                        getAPIUserPermissions(writer, request);
                                        break;

                                    case "getChatLog":
                                        getChatLog(writer, request);
                                        break;

                                    case "getGroupPermissions":
                                        getGroupPermissions(writer, request);
                                        break;

                                    case "getGroupUsers":
                                        getGroupUsers(writer, request);
                                        break;

                                    case "getGroups":
                                        getGroups(writer, request);
                                        break;

                                    // The public method name and the handler name differ in
                                    // spelling; the switch string is the one clients must send.
                                    case "getLanguageFilterWords":
                                        getLanguagFilterWords(writer, request);
                                        break;

                                    case "getPlayerRank":
                                        getPlayerRank(writer, request);
                                        break;

                                    case "getPlayerStats":
                                        getPlayerStats(writer, request);
                                        break;

                                    case "getRestrictableItems":
                                        getRestrictableItems(writer, request);
                                        break;

                                    case "getRestrictedItems":
                                        getRestrictedItems(writer, request);
                                        break;

                                    case "getServers":
                                        getServers(writer, request);
                                        break;

                                    case "getSupportedGameTypes":
                                        getSupportedGameTypes(writer, request);
                                        break;

                                    case "getTopKDR":
                                        getTopKDR(writer, request);
                                        break;

                                    case "getTopKills":
                                        getTopKills(writer, request);
                                        break;

                                    case "getUserPermissions":
                                        getUserPermissions(writer, request);
                                        break;

                                    case "isTokenActive":
                                        isTokenActive(writer, request);
                                        break;

                                    case "kickPlayerbySlot":
                                        kickPlayerbySlot(writer, request);
                                        break;

                                    case "kickPlayerID":
                                        kickPlayerID(writer, request);
                                        break;

                                    case "playerSearch":
                                        playerSearch(writer, request);
                                        break;

                                    case "removeLanguageFilterWord":
                                        removeLanguageFilterWord(writer, request);
                                        break;

                                    case "removeMessage":
                                        removeMessage(writer, request);
                                        break;

                                    case "removeRestrictedItem":
                                        removeRestrictedItem(writer, request);
                                        break;

                                    case "removeRule":
                                        removeRule(writer, request);
                                        break;

                                    case "resetAllWarns":
                                        resetAllWarns(writer, request);
                                        break;

                                    case "resetStats":
                                        resetStats(writer, request);
                                        break;

                                    case "resetWarnsForPlayer":
                                        resetWarnsForPlayer(writer, request);
                                        break;

                                    case "sendCommand":
                                        sendCommand(writer, request);
                                        break;

                                    case "setGlobalOption":
                                        setGlobalOption(writer, request);
                                        break;

                                    case "setServerOption":
                                        setServerOption(writer, request);
                                        break;

                                    case "startMonitoringServer":
                                        startMonitoringServer(writer, request);
                                        break;

                                    case "stopMonitoringServer":
                                        stopMonitoringServer(writer, request);
                                        break;

                                    case "unAuthUser":
                                        unAuthUser(writer, request);
                                        break;

                                    case "updateGroupPermissions":
                                        updateGroupPermissions(writer, request);
                                        break;

                                    case "updateServer":
                                        updateServer(writer, request);
                                        break;

                                    // Unknown or missing method names get 404 only after the token
                                    // has passed; unvalidated callers get 401 instead.
                                    default:
                                        writeInvalidMethodResponse(writer);
                                        break;
                                }
                            }
                            else
                            {
                                // Without an active token, login is the only method allowed, so a
                                // client's first call must be authUser with a fresh 32-character
                                // token.
                                switch (method)
                                {

                                    case "authUser":
                                        authUser(writer, request);
                                        break;
                                    default:
                                        writeNoAccessResponse(writer);
                                        break;
                                }
                            }
                            // These two calls close response and melsalio; handlers must leave
                            // their own elements balanced or these would close the wrong ones.
                            writer.WriteEndElement(); //endResponse
                            writer.WriteEndElement(); //endMelsaLio
                            writer.WriteEndDocument();
                            writer.Flush();
                            // The envelope text has always been written by this point, so the
                            // length test does not fail here; it only guards the send.
                            if (stringWriter.ToString().Length > 0)
                            {
                                byte[] buffer;
                                // ToLower makes "JSON" and "Json" equivalent; the XML text is
                                // parsed back into a DOM so that XmlToJSON can walk it.
                                if (output.ToLower() == "json")
                                {
                                    XmlDocument doc = new XmlDocument();
                                    doc.LoadXml(stringWriter.ToString());
                                    buffer = Encoding.UTF8.GetBytes(XmlToJSON(doc));
                                }
                                else
                                {
                                    // The XML is sent as UTF-8 bytes, and ContentLength64 below is
                                    // the byte count, not the character count.
                                    buffer = Encoding.UTF8.GetBytes(stringWriter.ToString());
                                }

                                // HttpListener needs the length set before the first write to
                                // OutputStream, otherwise it cannot send the body unchunked.
                                response.ContentLength64 = buffer.Length;
                                response.OutputStream.Write(buffer, 0, buffer.Length);
                                // Closing the response sends it and frees the connection; the log
                                // work below happens after the client already has its reply.
                                response.Close();
                                // The log always gets the XML form, even when JSON was sent.
                                string loggedResponse = stringWriter.ToString();
                                // Each non-empty password or token value from the query is
                                // replaced wherever it appears in the text. For example, a token
                                // echoed under params and also stored in the cache appears as
                                // ******** in the log entry.
                                foreach (var secretKey in new string[] { "password", "token" })
                                {
                                    string secret = request.QueryString[secretKey];
                                    if (!String.IsNullOrEmpty(secret))
                                    {
                                        loggedResponse = loggedResponse.Replace(secret, "********");
                                    }
                                }
                                apiLog.writeEntry(6, "Response: " + loggedResponse);
                                // Closing the writer here is harmless; the using blocks would
                                // dispose it anyway.
                                writer.Close();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // After stopListening, the abort exception lands here with running false, so
                    // the loop ends instead of rebinding the port.
                    if (!running) break;
                    // Any other failure throws away the current listener and binds a new one to
                    // the same port, so one bad request does not end the service.
                    if (listener.IsListening)
                    {
                        listener.Close();
                    }

                    listener = new HttpListener();
                    if (listener.Prefixes.Count == 0)
                    {
                        listener.Prefixes.Add(String.Format("http://*:{0}/", listenerPort));
                    }

                    // This Start call is inside the catch block, so if the port cannot be
                    // re-registered the exception escapes listen entirely.
                    listener.Start();
                }
            }
            try
            {
                // Runs once the loop has ended, whether through the break above or because running
                // was seen as false at the top of the loop.
                listener.Close();
            }
            catch (ObjectDisposedException)
            {
                // The thread that stopped the loop may be closing it at the same time
            }
        }

        /// <summary>
        /// Closes every per-server connection. Slot 0 and any unfilled slots are null and are
        /// skipped. serverCon is only assigned in listen, so this needs listen to have run first.
        /// </summary>
        public void closeDatabases()
        {
            foreach (SQLiteConnection con in serverCon)
            {
                if (con != null)
                {
                    con.Close();
                }
            }
        }

        /// <summary>
        /// Counterpart of closeDatabases: it reopens the same per-server connection objects in
        /// place, skipping null slots, and has the same need for listen to have filled serverCon.
        /// </summary>
        public void openDatabases()
        {
            foreach (SQLiteConnection con in serverCon)
            {
                if (con != null)
                {
                    con.Open();
                }
            }
        }

        /// <summary>
        /// Builds seconds since 1970 from the local clock, as text cut to its first ten characters.
        /// </summary>
        private static string unixTimestamp()
        {
            DateTime now = DateTime.Now;
            DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // TotalSeconds is a double, so its text may carry a fraction; Substring keeps the
            // first ten characters, turning a value such as 1234567890.25 into "1234567890". Text
            // shorter than ten characters would make Substring throw.
            string timestamp = (now - unixEpoch).TotalSeconds.ToString().Substring(0, 10);
            return timestamp;
        }

        /// <summary>
        /// Returns true for anything double.TryParse accepts under the current culture, including "
        /// 7 ", "2.5", "1e3" and thousands-grouped forms, so a true result does not mean the text
        /// is an integer.
        /// </summary>
        private bool isNumeric(string value)
        {
            double dummyOut;
            bool success = double.TryParse(value, out dummyOut);

            if (success)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// The result depends only on DataStore.isTokenActive; cachedUsers is not consulted, so a
        /// database-side logout takes effect here even if a cache entry remains.
        /// </summary>
        private bool userIsValidated(string token, string requestTimestamp)
        {
            //Check Token against DB to ensure access granted
            if (DataStore.isTokenActive(token))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The order matters: running must be false before Abort, because Abort makes the blocked
        /// GetContext throw and the catch block decides whether to restart by reading running.
        /// </summary>
        public void stopListening()
        {
            running = false;
            listener.Abort();
        }

        /// <summary>
        /// Called only after authUser has checked the password and the authUser permission; it
        /// records the token in the database first and then caches the account.
        /// </summary>
        private void validateUser(string token, string user, string password, string application = "None")
        {
            // application defaults to "None" when a caller does not pass one; authUser does not
            // pass one.
            DataStore.insertAPIToken(token, user, application);
            userAccount newUser = new userAccount();
            newUser.userName = user;
            newUser.activeToken = token;
            // The command list is read once at login and cached; later changes in the database are
            // not seen for this token until its cache entry is replaced.
            newUser.permissions = DataStore.getAPICommandsForUser(user);
            // Indexer assignment overwrites any existing entry for the same token instead of
            // throwing as Add would.
            cachedUsers[token] = newUser;

        }

        /// <summary>
        /// Deletes only the database row; the cachedUsers entry stays, but the token is refused at
        /// dispatch because userIsValidated asks the database.
        /// </summary>
        private void invalidateUser(string token)
        {
            //Remove token from Database
            DataStore.deleteAPIToken(token);
        }

        /// <summary>
        /// Counts how many needed names appear among the request keys and requires every one of
        /// them. Extra keys are ignored and the comparison is case-sensitive. Example: needed
        /// {method, token} with keys {method, token, output} gives 2 of 2, so true; keys {method,
        /// Token} give 1 of 2, so false. An empty needed list returns true.
        /// </summary>
        private bool requestHasValidParams(string[] paramsNeeded, string[] requestParams)
        {
            int count = 0;
            int need = paramsNeeded.Length;
            foreach (var needkey in paramsNeeded)
            {
                // A null key (a query part without '=') never equals a needed name, so it neither
                // helps nor hurts.
                foreach (var requestKey in requestParams)
                {
                    if (requestKey == needkey)
                    {
                        count++;
                    }
                }
            }
            if (need == count)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Grants access only when the token's command list holds the exact command name; a token
        /// unknown to both cache and database yields false.
        /// </summary>
        private bool userHasAccessToCommand(string token, string command)
        {
            bool hasAccess = false;
            string tokenUser;
            // The database is queried only on a cache miss, and the entry is created only when the
            // token maps to a user, so unknown tokens are looked up again on every call.
            if (!cachedUsers.ContainsKey(token) && (tokenUser = DataStore.getAPIUserForToken(token)) != null)
            {
                cachedUsers[token] = new userAccount { userName = tokenUser, activeToken = token, permissions = DataStore.getAPICommandsForUser(tokenUser) };
            }
            if (cachedUsers.ContainsKey(token))
            {
                string commands = cachedUsers[token].permissions;
                // Whole-entry matching: with permissions "getServers,getTopKills", the command
                // "getTopKills" matches, while "getTop" or "gettopkills" do not.
                string[] allowedCommands = commands.Split(',');
                foreach (string allowed in allowedCommands)
                {
                    if (allowed == command)
                    {
                        hasAccess = true;
                    }
                }
            }
            return hasAccess;
        }


        /// <summary>
        /// Wraps the root element's JSON in an outer object. The melsalio envelope becomes {
        /// "melsalio": {...} }, with request and response as keys inside it.
        /// </summary>
        static String XmlToJSON(System.Xml.XmlDocument xmlDoc)
        {
            StringBuilder sbJSON = new StringBuilder();
            sbJSON.Append("{ ");
            XmlToJSONnode(sbJSON, xmlDoc.DocumentElement, true);
            sbJSON.Append("}");
            return sbJSON.ToString();
        }

        /// <summary>
        /// Writes one element as a JSON object; showNodeName is false when the element is an item
        /// inside an array, where the name was already written as the array key.
        /// </summary>
        static void XmlToJSONnode(StringBuilder sbJSON, XmlElement node, bool showNodeName)
        {
            if (showNodeName)
                sbJSON.Append("\"" + SafeJSON(node.Name) + "\": ");
            // Attributes, text and child elements are all gathered into one SortedList keyed by
            // name, so JSON keys come out sorted by name rather than in document order, and an
            // attribute and a child with the same name merge into one array.
            sbJSON.Append("{");
            // Build a sorted list of key-value pairs
            //  where   key is case-sensitive nodeName
            //          value is an ArrayList of string or XmlElement
            //  so that we know whether the nodeName is an array or not.
            SortedList childNodeNames = new SortedList();

            //  Add in all node attributes
            if (node.Attributes != null)
                foreach (XmlAttribute attr in node.Attributes)
                    StoreChildNode(childNodeNames, attr.Name, attr.InnerText);

            //  Add in all nodes
            foreach (XmlNode cnode in node.ChildNodes)
            {
                // Text content is stored under the key "value". Only XmlText and XmlElement
                // children are kept, so comments, whitespace nodes and CDATA sections are dropped.
                if (cnode is XmlText)
                    StoreChildNode(childNodeNames, "value", cnode.InnerText);
                else if (cnode is XmlElement)
                    StoreChildNode(childNodeNames, cnode.Name, cnode);
            }

            // Now output all stored info
            foreach (string childname in childNodeNames.Keys)
            {
                // Each list holds every value seen under that name, in document order.
                ArrayList alChild = (ArrayList)childNodeNames[childname];
                // One value becomes a plain member; several become an array. For example, two
                // <word> children give "word": [ "a", "b" ] while a single one gives "word": "a".
                if (alChild.Count == 1)
                    OutputNode(childname, alChild[0], sbJSON, true);
                else
                {
                    // The array key is written here, and OutputNode is then called with
                    // showNodeName false so the items carry no names of their own.
                    sbJSON.Append(" \"" + SafeJSON(childname) + "\": [ ");
                    foreach (object Child in alChild)
                        OutputNode(childname, Child, sbJSON, false);
                    // Removes the ", " that OutputNode appended after the last array item.
                    sbJSON.Remove(sbJSON.Length - 2, 2);
                    sbJSON.Append(" ], ");
                }
            }
            // Strips the trailing ", " left by the last member. This relies on at least one member
            // having been written; the envelope elements always have one.
            sbJSON.Remove(sbJSON.Length - 2, 2);
            sbJSON.Append(" }");
        }

        /// <summary>
        /// Adds one value under nodeName, first contracting simple elements into plain values so
        /// that they print as strings or null rather than nested objects.
        /// </summary>
        static void StoreChildNode(SortedList childNodeNames, string nodeName, object nodeValue)
        {
            // Pre-process contraction of XmlElement-s
            if (nodeValue is XmlElement)
            {
                // Convert  <aa></aa> into "aa":null
                //          <bb>hi</bb> into "bb":"hi"
                XmlNode cnode = (XmlNode)nodeValue;
                // Only attribute-free elements are contracted; an element such as <playerInfo
                // id="1"> stays an object so that "id" is kept.
                if (cnode.Attributes.Count == 0)
                {
                    XmlNodeList children = cnode.ChildNodes;
                    // <aa></aa> becomes null and <bb>hi</bb> becomes "hi"; an element with element
                    // children stays an XmlElement and is expanded recursively later.
                    if (children.Count == 0)
                        nodeValue = null;
                    else if (children.Count == 1 && (children[0] is XmlText))
                        nodeValue = ((XmlText)(children[0])).InnerText;
                }
            }
            // Add nodeValue to ArrayList associated with each nodeName
            // If nodeName doesn't exist then add it
            object oValuesAl = childNodeNames[nodeName];
            ArrayList ValuesAl;
            // The first occurrence of a name creates its list, and later occurrences append to it,
            // which is how repeated names become arrays.
            if (oValuesAl == null)
            {
                ValuesAl = new ArrayList();
                childNodeNames[nodeName] = ValuesAl;
            }
            else
                ValuesAl = (ArrayList)oValuesAl;
            ValuesAl.Add(nodeValue);
        }

        /// <summary>
        /// Writes a null, string or element value and always appends ", "; the callers strip the
        /// last separator.
        /// </summary>
        static void OutputNode(string childname, object childValue, StringBuilder sbJSON, bool showNodeName)
        {
            if (childValue == null)
            {
                if (showNodeName)
                    sbJSON.Append("\"" + SafeJSON(childname) + "\": ");
                sbJSON.Append("null");
            }
            else if (childValue is string)
            {
                if (showNodeName)
                    sbJSON.Append("\"" + SafeJSON(childname) + "\": ");
                string sChild = (string)childValue;
                // Leading and trailing whitespace of text values is lost in JSON, though the XML
                // form keeps it.
                sChild = sChild.Trim();
                sbJSON.Append("\"" + SafeJSON(sChild) + "\"");
            }
            else
                XmlToJSONnode(sbJSON, (XmlElement)childValue, showNodeName);
            sbJSON.Append(", ");
        }

        static string SafeJSON(string sIn)
        {
            StringBuilder sbOut = new StringBuilder(sIn.Length);
            foreach (char ch in sIn)
            {
                if (Char.IsControl(ch) || ch == '\'')
                {
                    int ich = (int)ch;
                    sbOut.Append(@"\u" + ich.ToString("x4"));
                    continue;
                }
                else if (ch == '\"' || ch == '\\' || ch == '/')
                {
                    sbOut.Append('\\');
                }
                sbOut.Append(ch);
            }
            return sbOut.ToString();
        }

        /// <summary>
        /// Logs a user in under a client-chosen token. The token must be 32 characters long and not
        /// already active, the password must be correct, and the user's API command list must
        /// contain authUser itself.
        /// </summary>
        private void authUser(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "token", "user", "password" };
            if (requestHasValidParams(needed, request.QueryString.AllKeys))
            {
                string token = request.QueryString["token"];
                string user = request.QueryString["user"];
                string password = request.QueryString["password"];

                // Only the length is checked; any 32 characters are accepted as a token.
                if (token.Length == 32)
                {
                    // A token that is already active gets 405, so a client must pick a new token
                    // for every login.
                    if (userIsValidated(token, unixTimestamp()))
                    {
                        writeInvalidTokenResponse(writer);
                    }
                    else
                    {
                        bool userIsAuthenticated = DataStore.passwordIsCorrect(user, password);
                        if (userIsAuthenticated)
                        {
                            // Wrapping both the list and the name in commas forces whole-entry
                            // matching: the list "authUserX,getServers" becomes
                            // ",authUserX,getServers," and does not contain ",authUser,".
                            if (("," + DataStore.getAPICommandsForUser(user) + ",").Contains("," + request.QueryString["method"] + ","))
                            {
                                // The token is stored only after the password and the permission
                                // have both passed, so a rejected login leaves no database row and
                                // no cache entry.
                                validateUser(token, user, password);
                                writeResponseSuccess(writer);
                                // An empty returnMessage element marks success; the token the
                                // client sent is what it uses from now on.
                                writer.WriteStartElement("returnMessage");
                                writer.WriteEndElement();
                            }
                            else
                            {
                                writeInsufficientPrivelegesResponse(writer);
                            }
                        }
                        else writeInvalidCredentialsResponse(writer);
                    }
                }
                else
                {
                    writeInvalidTokenResponse(writer);
                }

            }
            else
            {
                writeParamErrorResponse(writer, needed);
            }
        }

        /// <summary>
        /// Logs the caller's own token out. This handler checks the required keys before the
        /// permission, the reverse of most other handlers.
        /// </summary>
        private void unAuthUser(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "token" };
            string token = request.QueryString["token"];
            if (requestHasValidParams(needed, request.QueryString.AllKeys))
            {
                if (userHasAccessToCommand(token, request.QueryString["method"]))
                {
                    // After this the next request with the same token fails userIsValidated and is
                    // limited to authUser.
                    invalidateUser(token);
                    writeResponseSuccess(writer);
                }
                else
                {
                    writeInsufficientPrivelegesResponse(writer);
                }
            }
            else
            {
                writeParamErrorResponse(writer, needed);
            }
        }

        /// <summary>
        /// Typical read handler: permission check (408), then required keys (407), then a numeric
        /// serverID (407), then isValidServer (402), and only then the query on that server's
        /// connection.
        /// </summary>
        private void getTopKills(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        // Convert.ToInt32 follows isNumeric, which also accepts decimal text, so a
                        // value such as "2.5" passes the check and then makes this conversion
                        // throw, ending in the catch block of listen.
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeResponseSuccess(writer);
                            writer.WriteStartElement("topKills");
                            // Rows are read as column 0 = GUID and column 1 = kill count. The
                            // alias is looked up with a separate query for each row.
                            dt = DataStore.getTopKills(serverCon[serverID]);
                            foreach (DataRow dr in dt.Rows)
                            {
                                writer.WriteStartElement("playerInfo");
                                writer.WriteElementString("GUID", dr[0].ToString());
                                writer.WriteElementString("Alias", DataStore.getPlayerNameFromGUID(dr[0].ToString()));
                                writer.WriteElementString("Kills", dr[1].ToString());
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Lists options for one server, with one element per option, each named after the option
        /// itself.
        /// </summary>
        private void getAllServerOptions(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    // A second permission check on the fixed name getAllServerOptions; it gives
                    // the same answer as the first when the method was called under that name.
                    if (userHasAccessToCommand(request.QueryString["token"], "getAllServerOptions"))
                    {
                        if (isNumeric(request.QueryString["serverID"]))
                        {
                            int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                            // The connection is indexed straight from the parsed ID without
                            // isValidServer, so an ID outside the array throws and lands in the
                            // catch block of listen.
                            dt = DataStore.getServerOptions(serverCon[serverID]);
                            if (dt != null)
                            {
                                writeResponseSuccess(writer);
                                writer.WriteStartElement("serverOptions");
                                foreach (DataRow dr in dt.Rows)
                                {
                                    // The option name in column 0 becomes an element name, so it
                                    // must be a valid XML name or WriteStartElement throws.
                                    writer.WriteStartElement(dr[0].ToString());
                                    writer.WriteValue(dr[1].ToString());
                                    writer.WriteEndElement();
                                }
                                writer.WriteEndElement();
                            }
                            else
                            {
                                writeInvalidServerResponse(writer);
                            }
                        }
                        else
                        {
                            writeParamErrorResponse(writer, needed);
                        }
                    }
                    else
                    {
                        writeInsufficientPrivelegesResponse(writer);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Same shape as getTopKills, with column 1 read as the kill/death ratio.
        /// </summary>
        private void getTopKDR(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeResponseSuccess(writer);
                            writer.WriteStartElement("topKDR");
                            dt = DataStore.getTopKDR(serverCon[serverID]);
                            foreach (DataRow dr in dt.Rows)
                            {
                                writer.WriteStartElement("playerInfo");
                                writer.WriteElementString("GUID", dr[0].ToString());
                                writer.WriteElementString("Alias", DataStore.getPlayerNameFromGUID(dr[0].ToString()));
                                writer.WriteElementString("KDR", dr[1].ToString());
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Answers with one player's rank on one server; the GUID must exist in that server's
        /// database or the reply is 502.
        /// </summary>
        private void getPlayerRank(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "playerGUID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            if (DataStore.isUserInDB(request.QueryString["playerGUID"], serverCon[serverID]))
                            {
                                writeResponseSuccess(writer);
                                writer.WriteStartElement("playerRank");
                                // The rank is computed by DataStore from the GUID and this
                                // server's connection and written as an integer.
                                int userRank = DataStore.getPlayerRank(request.QueryString["playerGUID"], serverCon[serverID]);
                                writer.WriteElementString("rank", userRank.ToString());
                                writer.WriteEndElement();
                            }
                            else
                            {
                                writeInvalidUserResponse(writer);
                            }
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Lists global options, which are not tied to any server, so no serverID is required.
        /// </summary>
        private void getAllGlobalOptions(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    dt = DataStore.getGlobalOptions();
                    if (dt != null)
                    {
                        writeResponseSuccess(writer);
                        writer.WriteStartElement("globalOptions");
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Column 0 gives the element name and column 2 the value; column 1 is
                            // not written.
                            writer.WriteStartElement(dr[0].ToString());
                            writer.WriteValue(dr[2].ToString());
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }

                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Searches players by the searchTerm text. A null result is reported as 409, while an
        /// empty result is a 200 reply with no playerInfo elements.
        /// </summary>
        private void playerSearch(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "searchTerm", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    dt = DataStore.getPlayerResults(request.QueryString["searchTerm"], false);
                    if (dt != null)
                    {
                        writeResponseSuccess(writer);
                        int internalCount = 1;
                        foreach (DataRow dr in dt.Rows)
                        {
                            writer.WriteStartElement("playerInfo");
                            // The id attribute is a 1-based position within this reply, not a
                            // database key.
                            writer.WriteAttributeString("id", internalCount.ToString());
                            writer.WriteElementString("GUID", dr[0].ToString());
                            writer.WriteElementString("Alias", DataStore.getPlayerNameFromGUID(dr[0].ToString()));
                            writer.WriteEndElement();
                            internalCount++;
                        }
                    }
                    else writeTimeoutResponse(writer);
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Lists configured servers. Columns 0, 1, 5 and 7 are written, and the id attribute again
        /// counts positions from 1.
        /// </summary>
        private void getServers(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    dt = DataStore.getServers();
                    if (dt != null)
                    {
                        writeResponseSuccess(writer);
                        int internalCount = 1;
                        foreach (DataRow dr in dt.Rows)
                        {
                            writer.WriteStartElement("serverInfo");
                            writer.WriteAttributeString("id", internalCount.ToString());
                            writer.WriteElementString("serverID", dr[0].ToString());
                            writer.WriteElementString("serverName", dr[1].ToString());
                            writer.WriteElementString("serverDescription", dr[5].ToString());
                            writer.WriteElementString("isRanked", dr[7].ToString());
                            writer.WriteEndElement();
                            internalCount++;
                        }
                    }
                    else writeTimeoutResponse(writer);
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Lists bans once serverID has passed validation; the ban list itself is read without
        /// passing a server connection.
        /// </summary>
        private void getAllBans(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            dt = DataStore.getBannedUsers();
                            if (dt != null)
                            {
                                writeResponseSuccess(writer);
                                int internalCount = 1;
                                foreach (DataRow dr in dt.Rows)
                                {
                                    writer.WriteStartElement("bannedUser");
                                    // Columns are read as 0 = banned GUID, 1 = GUID of whoever
                                    // banned, 2 = reason.
                                    writer.WriteElementString("userGuid", dr[0].ToString());
                                    writer.WriteElementString("bannedByGuid", dr[1].ToString());
                                    writer.WriteElementString("reason", dr[2].ToString());
                                    writer.WriteEndElement();
                                    internalCount++;
                                }
                            }
                            else writeTimeoutResponse(writer);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Lists members of a group: roleID is turned into a role name on the chosen server, and
        /// that name is used to fetch the users.
        /// </summary>
        private void getGroupUsers(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "roleID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            // roleID goes through Convert.ToInt32 with no isNumeric check, so
                            // non-numeric text throws here and ends in the catch block of listen.
                            dt = DataStore.getUsersInGroup(DataStore.getRoleNameByRoleID(Convert.ToInt32(request.QueryString["roleID"]), serverCon[serverID]));
                            if (dt != null)
                            {
                                writeResponseSuccess(writer);
                                int internalCount = 1;
                                foreach (DataRow dr in dt.Rows)
                                {
                                    writer.WriteStartElement("userInfo");
                                    writer.WriteElementString("userGuid", dr[0].ToString());
                                    writer.WriteElementString("userName", dr[1].ToString());
                                    writer.WriteElementString("csaFlag", dr[2].ToString());
                                    writer.WriteEndElement();
                                    internalCount++;
                                }
                            }
                            else writeTimeoutResponse(writer);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Returns one server's restricted items as a single text element holding whatever string
        /// DataStore.getBannedItems returns.
        /// </summary>
        private void getRestrictedItems(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeResponseSuccess(writer);
                            writer.WriteElementString("restrictedItems", DataStore.getBannedItems(serverCon[serverID]));
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Reports whether the caller's own token is active. Dispatch has already checked the
        /// token, so the success branch is the one normally reached. If the permission or key check
        /// fails, nothing is written inside response.
        /// </summary>
        private void isTokenActive(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (userIsValidated(token, unixTimestamp()))
                    {
                        writeResponseSuccess(writer);
                    }
                    else
                    {
                        writeNoAccessResponse(writer);
                    }
                }
            }
        }

        /// <summary>
        /// Lists groups with roleID as an attribute and columns 1 to 6 as child elements, wrapped
        /// in groupList.
        /// </summary>
        private void getGroups(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            dt = DataStore.getGroups();
                            if (dt != null)
                            {
                                writeResponseSuccess(writer);
                                writer.WriteStartElement("groupList");
                                foreach (DataRow dr in dt.Rows)
                                {
                                    writer.WriteStartElement("groupInfo");
                                    writer.WriteAttributeString("roleID", dr[0].ToString());
                                    writer.WriteElementString("roleName", dr[1].ToString());
                                    writer.WriteElementString("roleDescription", dr[2].ToString());
                                    writer.WriteElementString("commandsAllowed", dr[3].ToString());
                                    writer.WriteElementString("vipFlag", dr[4].ToString());
                                    writer.WriteElementString("rankID", dr[5].ToString());
                                    writer.WriteElementString("customCommandsAllowed", dr[6].ToString());
                                    writer.WriteEndElement();
                                }
                                writer.WriteEndElement();
                            }
                            else writeTimeoutResponse(writer);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Lists one server's rules, each with its ruleID attribute and its text.
        /// </summary>
        private void getAllRules(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            dt = DataStore.getRules(serverCon[serverID]);
                            if (dt != null)
                            {
                                writeResponseSuccess(writer);
                                writer.WriteStartElement("ruleList");
                                foreach (DataRow dr in dt.Rows)
                                {
                                    writer.WriteStartElement("rule");
                                    writer.WriteAttributeString("ruleID", dr[0].ToString());
                                    writer.WriteElementString("ruleText", dr[1].ToString());
                                    writer.WriteEndElement();
                                }
                                writer.WriteEndElement();
                            }
                            else writeTimeoutResponse(writer);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Beyond method and token, this also needs a numeric, valid serverID, even though the 407
        /// reply lists only the two keys in needed.
        /// </summary>
        private void getAllCommands(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            dt = DataStore.getAllCommands();
                            if (dt != null)
                            {
                                writeResponseSuccess(writer);
                                foreach (DataRow dr in dt.Rows)
                                {
                                    writer.WriteStartElement("rule");
                                    writer.WriteAttributeString("ruleID", dr[0].ToString());
                                    writer.WriteElementString("ruleText", dr[1].ToString());
                                    writer.WriteEndElement();
                                }
                            }
                            else writeTimeoutResponse(writer);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Lists messages once serverID has passed validation; each message element carries a
        /// messageID attribute and its text.
        /// </summary>
        private void getAllMessages(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            dt = DataStore.getMessages();
                            if (dt != null)
                            {
                                writeResponseSuccess(writer);
                                foreach (DataRow dr in dt.Rows)
                                {
                                    writer.WriteStartElement("message");
                                    writer.WriteAttributeString("messageID", dr[0].ToString());
                                    writer.WriteElementString("messageText", dr[1].ToString());
                                    writer.WriteEndElement();
                                }
                            }
                            else writeTimeoutResponse(writer);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Reads only method and token and answers with the global option list in the same shape as
        /// getAllGlobalOptions.
        /// </summary>
        private void setGlobalOption(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    dt = DataStore.getGlobalOptions();
                    if (dt != null)
                    {
                        writeResponseSuccess(writer);
                        writer.WriteStartElement("globalOptions");
                        foreach (DataRow dr in dt.Rows)
                        {
                            writer.WriteStartElement(dr[0].ToString());
                            writer.WriteValue(dr[2].ToString());
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }

                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Reads only method and token and answers with the global option list, the same content as
        /// setGlobalOption.
        /// </summary>
        private void setServerOption(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    dt = DataStore.getGlobalOptions();
                    if (dt != null)
                    {
                        writeResponseSuccess(writer);
                        writer.WriteStartElement("globalOptions");
                        foreach (DataRow dr in dt.Rows)
                        {
                            writer.WriteStartElement(dr[0].ToString());
                            writer.WriteValue(dr[2].ToString());
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }

                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Lists every API command name from the database, one apiCommand element per row, taken
        /// from column 0.
        /// </summary>
        private void getAPICommands(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    dt = DataStore.getAllAPICommands();
                    if (dt != null)
                    {
                        writeResponseSuccess(writer);
                        writer.WriteStartElement("apiCommands");
                        foreach (DataRow dr in dt.Rows)
                        {
                            writer.WriteStartElement("apiCommand");
                            writer.WriteValue(dr[0].ToString());
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }

                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Adds a rule to one server. Here a non-numeric serverID and an unknown one both get 402,
        /// because int.TryParse and isValidServer share one condition.
        /// </summary>
        private void addRule(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "ruleText", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    int serverID;
                    if (int.TryParse(request.QueryString["serverID"], out serverID) && DataStore.isValidServer(serverID))
                    {
                        string ruleText = request.QueryString["ruleText"];
                        // An empty ruleText is refused with 400. A missing ruleText never gets
                        // here, because the key check has already sent 407.
                        if (ruleText != string.Empty)
                        {
                            // The success code and an empty ruleText element are written before
                            // the insert runs, so if the insert throws, the catch block of listen
                            // drops the half-built reply.
                            writeResponseSuccess(writer);
                            writer.WriteStartElement("ruleText");
                            writer.WriteEndElement();
                            DataStore.addRule(ruleText, serverCon[serverID]);
                        }
                        else
                        {
                            writeInvalidArgumentFormatResponse(writer);
                        }
                    }
                    else
                    {
                        writeInvalidServerResponse(writer);
                    }

                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Same flow as addRule, adding messageText to the chosen server's message list.
        /// </summary>
        private void addMessage(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "messageText", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    int serverID;
                    if (int.TryParse(request.QueryString["serverID"], out serverID) && DataStore.isValidServer(serverID))
                    {
                        string messageText = request.QueryString["messageText"];
                        if (messageText != string.Empty)
                        {
                            writeResponseSuccess(writer);
                            writer.WriteStartElement("messageText");
                            writer.WriteEndElement();
                            DataStore.addMessage(messageText, serverCon[serverID]);
                        }
                        else
                        {
                            writeInvalidArgumentFormatResponse(writer);
                        }
                    }
                    else
                    {
                        writeInvalidServerResponse(writer);
                    }

                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Reads the player list from a file beside the executable rather than from the database,
        /// filtering out header lines and parsing each remaining row.
        /// </summary>
        private void getActivePlayers(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            // Holds individual player status rows split by newline char (\n)
                            string[] rows;

                            // Holds the parsed values of a player status row
                            string[] data;

                            // The raw query text is used in the file name, so serverID=2 reads
                            // "<startup folder>\2.players", and "02" would read "02.players" even
                            // though it parses to 2.
                            string localFilePath = Application.StartupPath + "\\" + request.QueryString["serverID"] + ".players";
                            // If the file is absent, no branch writes anything, so the response
                            // element carries no responseCode.
                            if (File.Exists(localFilePath))
                            {
                                StreamReader sr = new StreamReader(localFilePath);
                                string teamInfo = sr.ReadToEnd();
                                sr.Dispose();
                                // Splitting on '\n' leaves any '\r' at line ends; the Trim calls
                                // here and in processTeamStatusRow remove it.
                                rows = teamInfo.Split('\n');
                                writeResponseSuccess(writer);
                                writer.WriteStartElement("activePlayers");
                                foreach (var row in rows)
                                {
                                    // Rows that are blank or contain any of these marker strings
                                    // are skipped; every other row must parse in
                                    // processTeamStatusRow or it throws.
                                    if (row.Trim() != "" && !row.Contains(" ZMBI ") && !row.Contains("qport") && !row.Contains("lastmsg")
                                        && !row.Contains("????") && !row.Contains("print") && !row.Contains("--- ----- ----")
                                        && !row.Contains("map: ") && !row.Contains("democlient^7"))
                                    {
                                        // processTeamStatusRow returns name, GUID, score, IP, ping
                                        // and slot at indexes 0 to 5, which is why the element
                                        // order here differs from the index order.
                                        data = processTeamStatusRow(row);
                                        writer.WriteStartElement("player");
                                        writer.WriteElementString("name", data[0]);
                                        writer.WriteElementString("GUID", data[1]);
                                        writer.WriteElementString("slot", data[5]);
                                        writer.WriteElementString("IP", data[3]);
                                        writer.WriteElementString("ping", data[4]);
                                        writer.WriteElementString("score", data[2]);
                                        writer.WriteEndElement();
                                    }
                                }
                                writer.WriteEndElement();
                            }
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }

                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Removes a rule chosen by ruleID: the ID is first turned into the rule text, and the
        /// deletion is then done by that text.
        /// </summary>
        private void removeRule(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "ruleID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            string ruleID = request.QueryString["ruleID"];
                            // A non-numeric ruleID gets 400 rather than the 407 used for a bad
                            // serverID.
                            if (isNumeric(ruleID))
                            {
                                writeResponseSuccess(writer);
                                writer.WriteStartElement("removedRule");
                                string ruleText = DataStore.getRuleText(ruleID);
                                DataStore.deleteRule(ruleText, serverCon[serverID]);
                                // The removed text is echoed so the client can confirm which rule
                                // went.
                                writer.WriteElementString("ruleText", ruleText);
                                writer.WriteEndElement();
                            }
                            else
                            {
                                writeInvalidArgumentFormatResponse(writer);
                            }

                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }

                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Mirrors removeRule for messages: the ID is looked up as text, the message is deleted by
        /// that text, and the text is echoed back.
        /// </summary>
        private void removeMessage(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "messageID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            string messageID = request.QueryString["messageID"];
                            if (isNumeric(messageID))
                            {
                                writeResponseSuccess(writer);
                                writer.WriteStartElement("removedMessage");
                                string messageText = DataStore.getMessageText(messageID);
                                DataStore.deleteMessage(messageText, serverCon[serverID]);
                                writer.WriteElementString("messageText", messageText);
                                writer.WriteEndElement();
                            }
                            else
                            {
                                writeInvalidArgumentFormatResponse(writer);
                            }

                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }

                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Lists items that can be restricted for the server's game type; the type is read from the
        /// server ID and then used to pick the items.
        /// </summary>
        private void getRestrictableItems(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            //[0]=itemID, [1]=itemGameType, [2]=itemName
                            int gameType = DataStore.getServerTypeByID(serverID.ToString());
                            dt = DataStore.getAllBanableItemsByGameType(gameType.ToString());
                            writeResponseSuccess(writer);
                            writer.WriteStartElement("restrictableItems");
                            foreach (DataRow dr in dt.Rows)
                            {
                                writer.WriteStartElement("item");
                                writer.WriteElementString("itemID", dr[0].ToString());
                                // itemText comes from column 2, the item name given in the column
                                // note above.
                                writer.WriteElementString("itemText", dr[2].ToString());
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Answers with one server's filter words; an empty list gets 503 instead of an empty 200
        /// reply.
        /// </summary>
        private void getLanguagFilterWords(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            string[] filterWords = DataStore.getLanguageFilterWords(serverCon[serverID]);
                            if (filterWords.Length != 0)
                            {
                                writeResponseSuccess(writer);
                                writer.WriteStartElement("languageFilterWords");
                                foreach (var word in filterWords)
                                {
                                    writer.WriteElementString("word", word);
                                }
                                writer.WriteEndElement();
                            }

                            else
                            {
                                writeNotPossibleResponse(writer);
                            }
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Adds filterString to one server's language filter. The 200 code is written before the
        /// insert, and no check for an existing word is made here.
        /// </summary>
        private void addLanguageFilterWord(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "filterString", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeResponseSuccess(writer);
                            DataStore.addLanguageFilterWord(request.QueryString["filterString"], serverCon[serverID]);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Adds an item to the restricted list under the server's game type. A non-numeric itemID
        /// gets 407.
        /// </summary>
        private void addRestrictedItem(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "itemID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            string itemCSV = DataStore.getBannedItems();
                            if (isNumeric(request.QueryString["itemID"]))
                            {
                                writeResponseSuccess(writer);
                                // The item ID is passed as query text, together with the game type
                                // looked up from the server ID.
                                DataStore.addItemToBanList(request.QueryString["itemID"], DataStore.getServerTypeByID(serverID.ToString()));
                            }
                            else
                            {
                                writeParamErrorResponse(writer, needed);
                            }
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Removes an item only if it is present: the current restricted list is split on commas
        /// and compared with itemID. With a list of "4,7,9", itemID=7 is found and removed, while
        /// itemID=8 gets 503.
        /// </summary>
        private void removeRestrictedItem(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "itemID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            string itemCSV = DataStore.getBannedItems();
                            if (isNumeric(request.QueryString["itemID"]))
                            {
                                bool isfound = false;
                                foreach (var bannedID in itemCSV.Split(','))
                                {
                                    // '\r' in the requested ID is turned into a space and trimmed
                                    // off, but list entries are compared as stored, so " 7" in the
                                    // list would not match.
                                    if (bannedID == request.QueryString["itemID"].Replace('\r', ' ').Trim())
                                    {
                                        isfound = true;
                                        // Removal runs once for every matching entry, so a
                                        // duplicated ID in the list triggers more than one call.
                                        DataStore.RemoveItemFromBanList(request.QueryString["itemID"]);
                                    }
                                }
                                if (!isfound)
                                {
                                    writeNotPossibleResponse(writer);
                                }
                                else
                                {
                                    writeResponseSuccess(writer);
                                }
                            }
                            else
                            {
                                writeParamErrorResponse(writer, needed);
                            }
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Clears every restricted item on the chosen server's connection after validation.
        /// </summary>
        private void clearRestrictedItems(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeResponseSuccess(writer);
                            DataStore.clearRestrictedItems(serverCon[serverID]);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Clears the chat log on the chosen server's connection after validation.
        /// </summary>
        private void clearChatLog(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeResponseSuccess(writer);
                            DataStore.resetChatLog(serverCon[serverID]);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Clears the action log on the chosen server's connection after validation.
        /// </summary>
        private void clearActionLog(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeResponseSuccess(writer);
                            DataStore.resetActionLog(serverCon[serverID]);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Resets warnings for all players on the chosen server's connection after validation.
        /// </summary>
        private void resetAllWarns(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeResponseSuccess(writer);
                            DataStore.resetWarns(serverCon[serverID]);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Lists game types without needing a serverID; there is no null check on the table, so a
        /// null result would throw at the loop.
        /// </summary>
        private void getSupportedGameTypes(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    dt = DataStore.getGameTypes();
                    writeResponseSuccess(writer);
                    writer.WriteStartElement("gameTypes");
                    foreach (DataRow dr in dt.Rows)
                    {
                        writer.WriteStartElement("gameType");
                        // Both ID and Name are written from column 0.
                        writer.WriteElementString("ID", dr[0].ToString());
                        writer.WriteElementString("Name", dr[0].ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Bans a player by GUID, passing the parsed server ID as an integer rather than a
        /// connection, along with the reason text.
        /// </summary>
        private void banPlayerByGUID(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "playerGUID", "reason", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeResponseSuccess(writer);
                            DataStore.banUser(request.QueryString["playerGUID"], request.QueryString["reason"], serverID, "0");
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Turns a player's GUID into a group ID, then into a role name, then into that role's
        /// comma-separated command IDs, all on the chosen server's connection.
        /// </summary>
        private void getUserPermissions(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "playerGUID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            string[] allowedCommands = DataStore.getCommandForRole(
                                    DataStore.getRoleNameByRoleID(
                                    DataStore.getGroupID(request.QueryString["playerGUID"], serverCon[serverID]), serverCon[serverID]), serverCon[serverID]).Split(',');
                            // Each ID from the split list is resolved to command text; with the
                            // list "1,4" the reply has two allowedCommand elements.
                            writeResponseSuccess(writer);
                            writer.WriteStartElement("allowedCommands");
                            foreach (var command in allowedCommands)
                            {
                                string commandText = DataStore.getCommandFromID(command);
                                writer.WriteStartElement("allowedCommand");
                                writer.WriteElementString("commandText", commandText);
                                writer.WriteElementString("commandID", command);
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Lists another API user's command names by splitting their comma-separated list. An empty
        /// list still yields one empty apiCommand element, because Split returns a single empty
        /// string.
        /// </summary>
        private void getAPIUserPermissions(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "apiUsername", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    // A new table is assigned just before the check, so the null test passes and
                    // the reply is built from the split string alone.
                    dt = new DataTable();
                    if (dt != null)
                    {
                        writeResponseSuccess(writer);
                        writer.WriteStartElement("apiCommands");
                        foreach (string command in DataStore.getAPICommandsForUser(request.QueryString["apiUsername"]).Split(','))
                        {
                            writer.WriteStartElement("apiCommand");
                            writer.WriteValue(command);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }

                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Removes filterString from one server's language filter; success is reported whether or
        /// not the word was present.
        /// </summary>
        private void removeLanguageFilterWord(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "filterString", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeResponseSuccess(writer);
                            DataStore.removeLanguageFilterWord(request.QueryString["filterString"], serverCon[serverID]);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Clears one player's warnings on the chosen server, passing "All" as the second argument.
        /// </summary>
        private void resetWarnsForPlayer(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "playerGUID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeResponseSuccess(writer);
                            DataStore.removeWarns(request.QueryString["playerGUID"], "All", serverCon[serverID]);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Adds a command alias on one server. aliasOfCommandID must be numeric or the reply is
        /// 400.
        /// </summary>
        private void addAliasCommand(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "aliasText", "aliasOfCommandID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            if (isNumeric(request.QueryString["aliasOfCommandID"]))
                            {
                                writeResponseSuccess(writer);
                                // aliasText is stored as given; only the command ID is converted
                                // to an integer.
                                DataStore.insertAliasCommand(request.QueryString["aliasText"], Convert.ToInt32(request.QueryString["aliasOfCommandID"]), serverCon[serverID]);
                            }
                            else
                            {
                                writeInvalidArgumentFormatResponse(writer);
                            }
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// After full validation this replies with code 501 and lists the required keys; the
        /// playerGUID value itself is not read.
        /// </summary>
        private void getPlayerStats(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "playerGUID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Validates method, serverID, startParam and token, then replies with 501; startParam is
        /// not read.
        /// </summary>
        private void getChatLog(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "startParam", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Validates the player and server keys, then replies with 501 without touching stored
        /// statistics.
        /// </summary>
        private void resetStats(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "playerGUID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Validates groupName and isVIP as present keys only, then replies with 501.
        /// </summary>
        private void addGroup(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "groupName", "isVIP", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Checks that commandText is present and serverID is valid, then replies with 501; no
        /// command is sent.
        /// </summary>
        private void sendCommand(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "commandText", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Besides the keys in needed, this also requires a numeric, valid serverID before it
        /// reaches the 501 reply.
        /// </summary>
        private void addServer(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverName", "gameTypeID", "serverIP", "serverPort", "serverPassword", "logType", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Validates the server, then replies with 501.
        /// </summary>
        private void updateServer(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Validates the server, then replies with 501; no monitoring state is changed.
        /// </summary>
        private void stopMonitoringServer(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Same validation and 501 reply as stopMonitoringServer.
        /// </summary>
        private void startMonitoringServer(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Requires groupID to be present but does not read it; it replies with 501 once serverID
        /// is valid.
        /// </summary>
        private void getGroupPermissions(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "groupID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Requires permissionsCSV and groupID to be present, then replies with 501.
        /// </summary>
        private void updateGroupPermissions(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "groupID", "permissionsCSV", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Validates only method, serverID and token, then replies with 501.
        /// </summary>
        private void kickPlayerbySlot(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }
        /// <summary>
        /// Validates only method, serverID and token, then replies with 501.
        /// </summary>
        private void banPlayerBySlot(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        /// <summary>
        /// Requires slotID to be present but does not read it; it replies with 501 once serverID is
        /// valid.
        /// </summary>
        private void kickPlayerID(XmlWriter writer, HttpListenerRequest request)
        {
            string[] needed = { "method", "serverID", "slotID", "token" };
            string token = request.QueryString["token"];
            if (userHasAccessToCommand(token, request.QueryString["method"]))
            {
                if (requestHasValidParams(needed, request.QueryString.AllKeys))
                {
                    if (isNumeric(request.QueryString["serverID"]))
                    {
                        int serverID = Convert.ToInt32(request.QueryString["serverID"]);
                        if (DataStore.isValidServer(serverID))
                        {
                            writeNotImplementedResponse(writer, needed);
                        }
                        else
                        {
                            writeInvalidServerResponse(writer);
                        }
                    }
                    else
                    {
                        writeParamErrorResponse(writer, needed);
                    }
                }
                else
                {
                    writeParamErrorResponse(writer, needed);
                }
            }
            else
            {
                writeInsufficientPrivelegesResponse(writer);
            }
        }

        //[RESPONSE]
        private void writeResponseSuccess(XmlWriter writer)
        {
            // Writes only the attribute. It must be the first write after response opens, which is
            // why handlers call it before emitting any element.
            writer.WriteAttributeString("responseCode", "200");
        }

        /// <summary>
        /// 400 for an argument that is present but unusable, such as empty text or a non-numeric
        /// secondary ID. Its elements go directly under response, with no error wrapper.
        /// </summary>
        private void writeInvalidArgumentFormatResponse(XmlWriter writer)
        {
            writer.WriteAttributeString("responseCode", "400");
            writer.WriteElementString("errorType", "invalidArgumentFormat");
            writer.WriteElementString("errorDescription", "The format of the arguments provided was incorrect. This is usually a empty string being passed for a value.");
        }

        /// <summary>
        /// 401 is used only by the dispatch in listen, for callers without an active token.
        /// </summary>
        private void writeNoAccessResponse(XmlWriter writer)
        {
            writer.WriteAttributeString("responseCode", "401");
            writer.WriteElementString("errorType", "NotLoggedIn");
            writer.WriteElementString("errorDescription", "You need to login before requesting that method!");
        }

        /// <summary>
        /// 402 when the serverID is numeric but rejected by isValidServer; its details are wrapped
        /// in an error element.
        /// </summary>
        private void writeInvalidServerResponse(XmlWriter writer)
        {
            writer.WriteAttributeString("responseCode", "402");
            writer.WriteStartElement("error");
            writer.WriteElementString("errorType", "Invalid Server");
            writer.WriteElementString("errorDescription", "The value supplied does not match a valid server!");
            writer.WriteEndElement();
        }

        /// <summary>
        /// 404 for a method name that no case matches, including a missing method key.
        /// </summary>
        private void writeInvalidMethodResponse(XmlWriter writer)
        {
            writer.WriteAttributeString("responseCode", "404");
            writer.WriteElementString("errorType", "InvalidMethod");
            writer.WriteElementString("errorDescription", "That method does not exist or no method passed!");
        }

        /// <summary>
        /// 405 when authUser gets a token of the wrong length or one already in use.
        /// </summary>
        private void writeInvalidTokenResponse(XmlWriter writer)
        {
            writer.WriteAttributeString("responseCode", "405");
            writer.WriteStartElement("error");
            writer.WriteElementString("errorType", "Invalid Token");
            writer.WriteElementString("errorDescription", "The token supplied for login is already in use or is not valid for a token. 32 character tokens are required!");
            writer.WriteEndElement();
        }

        /// <summary>
        /// 406 when DataStore.passwordIsCorrect rejects the user and password.
        /// </summary>
        private void writeInvalidCredentialsResponse(XmlWriter writer)
        {
            writer.WriteAttributeString("responseCode", "406");
            writer.WriteStartElement("error");
            writer.WriteElementString("errorType", "Invalid Credentials");
            writer.WriteElementString("errorDescription", "Username and password could not be authenticated!");
            writer.WriteEndElement();
        }

        /// <summary>
        /// 407 lists each required key under errorHelp, so a client can see which keys the method
        /// expects.
        /// </summary>
        private void writeParamErrorResponse(XmlWriter writer, string[] neededParams)
        {
            writer.WriteAttributeString("responseCode", "407");
            writer.WriteStartElement("error");
            writer.WriteElementString("errorType", "Invalid Parameters");
            writer.WriteElementString("errorDescription", "The values supplied are incomplete or in the wrong format.");
            writer.WriteStartElement("errorHelp");
            foreach (var param in neededParams)
            {
                writer.WriteElementString("requiredParam", param);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// 408 when the token's command list lacks the requested method name.
        /// </summary>
        private void writeInsufficientPrivelegesResponse(XmlWriter writer)
        {
            writer.WriteAttributeString("responseCode", "408");
            writer.WriteStartElement("error");
            writer.WriteElementString("errorType", "Insufficient Privileges");
            writer.WriteElementString("errorDescription", "Your account does not have the proper level of access to run that method!");
            writer.WriteEndElement();
        }

        /// <summary>
        /// 409 when a database read returns null instead of a table.
        /// </summary>
        private void writeTimeoutResponse(XmlWriter writer)
        {
            writer.WriteAttributeString("responseCode", "409");
            writer.WriteElementString("errorType", "InternalTimeout");
            writer.WriteElementString("errorDescription", "There was an internal database conflict. Please try again!");
        }

        /// <summary>
        /// Besides writing the 500 error, this closes error, response and melsalio, ends the
        /// document and closes the writer, so the caller must write nothing afterwards, not even
        /// the closing calls in listen.
        /// </summary>
        private void writeCriticalErrorResponse(XmlWriter writer, Exception ex)
        {
            writer.WriteAttributeString("responseCode", "500");
            writer.WriteStartElement("error");
            writer.WriteElementString("errorType", "Unexpected Error - Please alert Melsalio development!");
            writer.WriteElementString("errorDescription", ex.Message);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }

        /// <summary>
        /// 501 with the required keys under errorHelp, the same list a 407 reply would give for
        /// that method.
        /// </summary>
        private void writeNotImplementedResponse(XmlWriter writer, string[] neededParams)
        {
            writer.WriteAttributeString("responseCode", "501");
            writer.WriteStartElement("error");
            writer.WriteElementString("errorType", "Method Not yet implemented!");
            writer.WriteStartElement("errorHelp");
            foreach (var param in neededParams)
            {
                writer.WriteElementString("requiredParam", param);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// 502 when the GUID is not in the chosen server's database; like 400, it writes no error
        /// wrapper.
        /// </summary>
        private void writeInvalidUserResponse(XmlWriter writer)
        {
            writer.WriteAttributeString("responseCode", "502");
            writer.WriteElementString("errorType", "InvalidUser");
            writer.WriteElementString("errorDescription", "The User/Guid supplied is not in the database!");

        }

        /// <summary>
        /// 503 when the change is already in effect or the item is absent; its first element is
        /// named notPossible rather than errorType.
        /// </summary>
        private void writeNotPossibleResponse(XmlWriter writer)
        {
            writer.WriteAttributeString("responseCode", "503");
            writer.WriteElementString("notPossible", "InvalidOptionSupplied");
            writer.WriteElementString("errorDescription", "This error indicates you attempted to do or undo something that has already been done. Ex: Adding an item that is already added.");
        }
        //[/RESPONSE]
        
        private string[] processTeamStatusRow(string row)
        {
            // Splits one status row into name, GUID, score, IP, ping, slot and the token after the
            // name. Example: "3  12  48 G1 Player^7 0 host:28960 100" collapses to single spaces
            // and splits at the first "^7 " into "3 12 48 G1 Player" and "0 host:28960 100",
            // giving [Player, G1, 12, host, 48, 3, 0].
            string tempRow = row.Trim();
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("\\s+");
            // Collapsing runs of whitespace first means single-space splits below produce no empty
            // tokens between columns.
            tempRow = reg.Replace(tempRow, " ");

            string[] parts1;
            // Splits only at the first "^7 ", the marker expected right after the player name; a
            // row without it leaves a single part and parts3[1] below throws.
            parts1 = tempRow.Split(new string[] { "^7 " }, 2, StringSplitOptions.RemoveEmptyEntries);
            string[] parts2;
            // A limit of 5 keeps the fifth part as the whole rest of the left side, so a name
            // containing spaces stays in parts2[4], read as slot, score, ping, GUID, name.
            parts2 = parts1[0].Split(new char[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);

            string[] parts3;
            // The same split as parts1, kept as a second array for the right-hand side.
            parts3 = tempRow.Split(new string[] { "^7 " }, 2, StringSplitOptions.RemoveEmptyEntries);

            string[] parts4;
            // Tokens after the name: index 0 is copied to finRow[6], and index 1 holds an address
            // and port joined by ':'.
            parts4 = parts3[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            tempRow = parts3[0] + " " + parts3[1];

            string[] finRow;
            // This split only sizes the result array; the row needs at least seven space-separated
            // tokens or the assignments below go out of range.
            finRow = tempRow.Split(new char[] { ' ' });
            finRow[0] = parts2[4];
            finRow[1] = parts2[3];
            finRow[2] = parts2[1];
            // Only the part before the first ':' is kept, so "host:28960" becomes "host".
            finRow[3] = parts4[1].Split(new char[] { ':' })[0];
            finRow[4] = parts2[2];
            finRow[5] = parts2[0];
            finRow[6] = parts4[0];

            return finRow;
        }

    }
}
