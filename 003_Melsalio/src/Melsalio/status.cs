using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Net.Mail;
using System.Collections;

namespace Melsalio
{
    /// <summary>
    /// Polls one game server's remote console over UDP for as long as running stays true, saves
    /// each reply to a per-server .players file, and applies the ping and name kick rules to each
    /// player row.
    /// </summary>
    public class status
    {
        public int engineType;


        private bool adminNotified = false;

        private logger statusLog = new logger();

        private int runCount = 0; //Used to trigger periodic events

        public bool running = true;
        
        //Database Object
        private DatabaseAccess db = new DatabaseAccess();
      
        //IP Endpoint object
        private IPEndPoint ipendpoint;

        //Public variable to capture IP
        public string ipaddress;

        //Public Variables in thread
        public string rconPassword;
        public int port;
        public int refreshDelay;
        public int serverID;

        //Gameserver Command (Status or Teamstatus)
        private string command;

        //UDP Result Strings
        string result1 = string.Empty;
        string result2 = string.Empty;

        //Run Result
        string[] result;
        
        //Recieve Byte Object
        byte[] bufferRec;

        //Recieve Byte Object for alt packet
        byte[] bufferRec2;

        //Max ping value for ingame warning
        int maxPing = 0;

        //Max pings of server for warnings
        string pingWarningMax;

        //if ping kicker is enabled
        Boolean pingKickerEnabled = false;

        //if unknown soldier kicker is enabled
        Boolean kickUnknownEnabled = false;

        //Failure counter
        int failCount = 0;


        /// <summary>
        /// Blocks the calling thread until running is set to false. The thread must have a Name,
        /// because it is used to build the log file name.
        /// </summary>
        public void RunMonitor()
        {
            //Reset fail count
            failCount = 0;

            //Create IP Object
            ipendpoint = new IPEndPoint(IPAddress.Parse(ipaddress), port);

            //setup logging
            db.db_log = statusLog;

            //Connect to DB to get max_ping value.
            db.getDBConnection();
            db.getServerDBConnection(serverID,false);

            //Setup Logging
            string path = Application.StartupPath + "\\logs\\";
            // Thread.CurrentThread.Name is null for an unnamed thread, so this line throws unless
            // the caller names the thread. Slashes would otherwise be read as folders in the log
            // path.
            string filename = Thread.CurrentThread.Name.Replace("\\", "-").Replace("/","-") + ".log";
            string fullFilePath = path + filename;

            //Strip invalid characters
            string invalidChars = new string(Path.GetInvalidPathChars());
            // Every invalid path character is put inside a single character class, so each
            // occurrence is removed from the path rather than replaced.
            Regex rem_invalid = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));
            fullFilePath = rem_invalid.Replace(fullFilePath, "");

            //Open file for streamwriter object to log class
            StreamWriter fileSW = new StreamWriter(fullFilePath, true);
            // The logger writes through this writer from here on. Entries written before this line
            // have no file behind them.
            statusLog.sw = fileSW;

        



            //Run Game Type Commands
            if (engineType == 1) //CoD4 and maybe CoD1
            {
                //UO
                command = "teamstatus";
            }
            else
            {
                //COD2/WAWCA
                command = "status";
            }

         

            //Make thread run until status is killed.
            while (running == true)
            {


                
                // Each loop sleeps first and then polls, so the first status request goes out only
                // after one refreshDelay.
                statusLog.writeEntry(5, "Processing player info");

                //Pause
                Thread.Sleep(refreshDelay);

                string mPingString = db.getServerOption("max_ping");
                // A missing or blank max_ping option is created with 300 on the server and used
                // right away, so the rest of the run never sees an empty value.
                if (mPingString.Trim() == string.Empty)
                {
                    //Create option on server if it doesnt exist!
                    db.updateServerOption("max_ping","300");
                    maxPing = 300;
                
                }
                // The option is read into maxPing only while maxPing is still 0. Once set, later
                // changes to max_ping are not picked up during this run.
                if (maxPing == 0)
                {
                    //Convert max_ping text to int
                    maxPing = Convert.ToInt32(mPingString);
                }

                //Set ping kick for server variable per run

                //PING KICKER ENABLE
                if (db.getServerOption("ping_kicker_enabled") == "1")
                {
                    pingKickerEnabled = true;
                }
                else
                {
                    pingKickerEnabled = false;
                }

                //KICK UNKNOWN ENABLE
                if (db.getServerOption("kick_unknown") == "1")
                {
                    kickUnknownEnabled = true;
                }
                else
                {
                    kickUnknownEnabled = false;
                }


                
                // This is stored as text and converted only when a player is over the ping limit,
                // so a blank value fails only on that path.
                pingWarningMax = db.getServerOption("ping_warning_max");
                statusLog.writeEntry(6, "Max Ping warnings: " + pingWarningMax);



                //Run command
                result = runCommand(rconPassword, command).Split('\n');

       
    
                //Process the array and insert the data into the database.
                foreach (string s in result)
                {

                    //Omit non-players
                    processTeamStatusRow(s);

                }
  

                // The count starts at 0, so the first pass counts as a ping-check pass under
                // runCount % 10 == 0.
                runCount++; //add one every run

    
            }

            //Delete player file
            File.Delete(Application.StartupPath + "\\" + Convert.ToString(serverID) + ".players");

            //Stop Logging
            statusLog.writeEntry(4, "Status Parser Stopped");
            // The log is closed before the database connections are closed, so errors raised while
            // closing those connections are not written to it.
            statusLog.closeLogging();
            db.closeConnection(true);
            db.closeConnection(false);

        
            //Delete Log file
            if (File.Exists(filename))
            {
                try
                {
                    File.Delete(filename);
                }
                catch (Exception) { }
            }
            


        
          
           

        }


        #region Supporting Functions

        private string runCommand(string password, string command)
        {
            //Open a socket & send string
            UdpClient socket = new UdpClient();

          
            statusLog.writeEntry(6, "Sending command");



            //Clear return strings
            result2 = string.Empty;
            result1 = string.Empty;

           

            
            //Telling byte counters
            int bytelength = 0;
            string send_str = string.Empty;

            // Only engine types 1 to 5 set a header length and payload. Any other value leaves
            // both as 0 and empty, so the packet sent has zero bytes.
            switch (engineType)
            {
                case 1: //CoD4
                    bytelength = 5; //yeah, 5
                    send_str = password + " " + command;
                  
                    break;

                case 2: //World at War
                    bytelength = 5;
                    send_str = "rcon " + password + " " + command; // \xFF\xFF\xFF\xFFrcon <pass> <cmd>
                   
                    break;

                case 3: //CoD1
                    bytelength = 4;
                    send_str = "rcon " + password + " " + command; // \xFF\xFF\xFF\xFFrcon <pass> <cmd>
                 
                    break;

                case 4: //CoD2 (identical to WAWAC -- may want to split out in the future.
                    bytelength = 5;
                    send_str = "rcon " + password + " " + command; // \xFF\xFF\xFF\xFFrcon <pass> <cmd>
                    break;

                case 5: //WAWMP/WAWZOM
                    bytelength = 5;
                    send_str = "rcon " + password + " " + command; // \xFF\xFF\xFF\xFFrcon <pass> <cmd>

                    break;

            }
         
            //encode string
            byte[] commandBytes = System.Text.Encoding.ASCII.GetBytes(send_str);

            //create byte array
            byte[] msg = new byte[(commandBytes.Length + bytelength)];

           // create the out of band command
            if (engineType == 1)
            {
                msg[0] = byte.Parse("255");
                msg[1] = byte.Parse("255");
                msg[2] = byte.Parse("255");
                msg[3] = byte.Parse("255");
                msg[4] = byte.Parse("00");
            }
            else if (engineType == 2)
            {
                msg[0] = byte.Parse("255");
                msg[1] = byte.Parse("255");
                msg[2] = byte.Parse("255");
                msg[3] = byte.Parse("255");
                msg[4] = byte.Parse("02");
            }
            else if (engineType == 3)
            {
                msg[0] = byte.Parse("255");
                msg[1] = byte.Parse("255");
                msg[2] = byte.Parse("255");
                msg[3] = byte.Parse("255");
            }
            else if (engineType == 4)
            {
                msg[0] = byte.Parse("255");
                msg[1] = byte.Parse("255");
                msg[2] = byte.Parse("255");
                msg[3] = byte.Parse("255");
                msg[4] = byte.Parse("02");
            }
            else if (engineType == 5)
            {
                msg[0] = byte.Parse("255");
                msg[1] = byte.Parse("255");
                msg[2] = byte.Parse("255");
                msg[3] = byte.Parse("255");
                msg[4] = byte.Parse("02");
            }

           //insert rest of the values into packet
            for (int index = 0; index < commandBytes.Length; index = index + 1)
                msg[index + bytelength] = commandBytes[index];

            // The loop resends the same packet every 200 ms until data is waiting. The 60th
            // attempt gives up without sending, so a silent server costs about 59 sends, or
            // roughly 12 seconds.
            int attempts = 0;
            bool possibleComplex = false;
            bool complete = false;
            while (!complete)
            {
                try
                {
                    attempts++;
                    // A timeout adds to failCount and empties bufferRec, so no earlier reply is
                    // written or parsed again.
                    if (attempts == 60)
                    {
                  
                        statusLog.writeEntry(3, "Status Timeout");
                        failCount++;
                        bufferRec = new byte[0];
                        break;
                    }
                    socket.Send(msg,msg.Length ,ipendpoint);
                    Thread.Sleep(200); //wait for server response
                    // A reply is only detected when data is already queued after the 200 ms wait.
                    // A slower reply is followed by a resend.
                    if (socket.Available > 0)
                    {
                        complete = true;
                        // More than 1200 queued bytes is taken to mean the reply spans two
                        // datagrams, so a second Receive is made below.
                        if (socket.Available > 1200)
                        {
                            possibleComplex = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    statusLog.writeEntry(2,"Error Sending Packets: " + e.Message);
                }
            }

            if (complete)
            {
                try
                {
                    //Now check for playerlist
                    bufferRec = socket.Receive(ref ipendpoint);
                    // Any successful receive clears the failure streak, so the threshold below
                    // counts consecutive timeouts only.
                    failCount = 0;
            
                   // Clearing this after a success allows the next outage to send a fresh email.
                   if (adminNotified)
                   {
                       adminNotified = false;
                   }

                    if (possibleComplex)
                    {
                        bufferRec2 = socket.Receive(ref ipendpoint);
                     
                    }

                }
                catch (Exception ex)
                {
                    statusLog.writeEntry(2, "Socket Error: " + ex.Message);
                }

            }

            // The email goes out only once five polls in a row have timed out, and at most once
            // per outage while adminNotified stays true.
            if (failCount >= 5)
            {
               if (db.getGlobalOption("notify_on_failure") == "1")
               {
                   if (!adminNotified)
                   {
                      notifyAdmin();
                   }
               }

            }
         


            // Any failure in this block returns an empty string, and the player file is not
            // rewritten on that path.
            try
            {
                //Yep, this is a string...cause we are retarded (it gets casted to bytes right backafter this...)
                result1 = Encoding.ASCII.GetString(bufferRec);

                if (possibleComplex)
                {
                    result2 = Encoding.ASCII.GetString(bufferRec2);

                    //Check for potential stray data in packet (mostly
                    //for CoD1. It is consistantly stray data on
                    //one server, but not the other...so just checking for bad data
                    //not what is causing it.
                    if (result2.Contains("\n\n"))
                    {
                        // Everything from the first blank line onward is dropped from the second
                        // datagram.
                        result2 = result2.Remove(result2.IndexOf("\n\n"));
                    }

                    //Strip out 0 \n10 header so that we do not get a
                    //hearder in the middle of our data...
                    result2 = result2.Substring(12);
                }
              
                //Cleanup
                socket.Close();

                //Create files on no receive....
                //Even if empty...so that we do not get zero length array errors

                //STATUS Command
                writeToFile(result1 + result2);

             

                // The caller splits this on '\n'. An empty string gives one blank row, which the
                // row filter skips.
                return (result1 + result2);

            }
            catch (Exception)
            {
                socket.Close();
                return string.Empty;
            }
        
      

            
        }

        /// <summary>
        /// Sends one outage email to admin_email. adminNotified is set only after Send succeeds, so
        /// a failed send is retried after the next timeout.
        /// </summary>
        public void notifyAdmin()
        {
            try
            {
                if (db.getGlobalOption("admin_email") != string.Empty)
                {
                    string messageBody = string.Empty;
                    messageBody += DateTime.Now.ToString() + Environment.NewLine;
                    messageBody += "Melsalio " + Application.ProductVersion + "  has detected a possible server outage." + Environment.NewLine;
                    messageBody += "Server Info:"+Environment.NewLine+
                                   "Server ID: " + serverID.ToString() + Environment.NewLine;
                    messageBody += "Server IP: " + ipaddress + Environment.NewLine;
                    messageBody += "Server Thread: " + Thread.CurrentThread.Name ;
                    
                    MailMessage msg = new MailMessage();
                    SmtpClient smtp = new SmtpClient("mail.example");
                    smtp.Port = 25;
                    msg.From = new MailAddress("noreply@notify.example");
                    msg.To.Add(db.getGlobalOption("admin_email"));
                    msg.Subject = "Possible Server Failure";
                    msg.Body = messageBody;
                    smtp.Credentials = new NetworkCredential("SMTP_USERNAME_PLACEHOLDER", "SMTP_PASSWORD_PLACEHOLDER");
                    smtp.Send(msg);

                    adminNotified = true;

                }
                else
                {
                    statusLog.writeEntry(4, "Server failed. Admin email not sent so notification is not possible!");
                }
            }
            catch (Exception ex)
            {
                statusLog.writeEntry(3, "Failure in notifying of admin of server crash: " + ex.Message);
            }

        }




        /// <summary>
        /// The time is measured in UTC, and the fraction is cut off at the '.' separator of the
        /// invariant culture. For example, 1.75 seconds gives "1".
        /// </summary>
        public static string unixTimestamp() 
        {
            DateTime currentTime = System.DateTime.UtcNow;
            DateTime unixEpoch = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            string unixTime = ((currentTime - unixEpoch).TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.'))[0];
            return unixTime;
        }

        #endregion Supporting Functions


        #region RowProcesser
        //Status File Processer
        private void processTeamStatusRow(string row)
        {

            try
            {
                //Invalid Column separator ^7 !!!!!!!!!!!!!!!


                if (row.Trim() != "" && !row.Contains(" ZMBI ") && !row.Contains("qport") && !row.Contains("lastmsg") && !row.Contains("????") && !row.Contains("print") && !row.Contains("--- ----- ----") && !row.Contains("map: ") && !row.Contains("democlient^7"))
                {

                    statusLog.writeEntry(6, "Processing row: " + row);

                    //Trim and clean file.
                    string rowTrimmed = row.Trim();

                    //clean doesble spaces
                    Regex reg = new Regex("\\s+");
                    rowTrimmed = reg.Replace(rowTrimmed, " ");

                    statusLog.writeEntry(6, "Trimmed row: " + rowTrimmed);
                    // At most two parts. Everything before the first "^7 " holds the numeric
                    // columns and the start of the name.
                    string[] rowParts = rowTrimmed.Split(new string[] { "^7 " }, 2, StringSplitOptions.RemoveEmptyEntries);
                    // The limit of 5 keeps any spaces after the fourth column inside the fifth,
                    // name column.
                    string[] columns = rowParts[0].Split(new char[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries); //5 columns

                    // A row with no "^7 " gives only one part, so indexing [1] throws. The outer
                    // catch logs it and the row is skipped.
                    string remainder = rowTrimmed.Split(new string[] { "^7 " }, 2, StringSplitOptions.RemoveEmptyEntries)[1];

                    

                  

                        //Re-set row
                        rowTrimmed = rowParts[0] + " " + remainder;
                  

                    statusLog.writeEntry(6, "Cleaned row: " + rowTrimmed);



                    //Try to process for messy lines.
                    try
                    {
                        statusLog.writeEntry(6, "Processing row");


                        //New Split code for new file schema

                        // numClients
                        // score ping guid name lastmsg adr qport rate

                        string client = columns[0];
                        string score = columns[1];
                        string ping = columns[2];
                        string guid = columns[3];
                        string name = columns[4];

                        // These ping values are skipped for both checks.
                        if (ping != "999" && ping != "ZMBI" && ping != "CNCT")
                        {


                            //If we are on run 10 then every minute
                            if (runCount % 10 == 0)
                            {

                                //Check for high ping here.
                                if (pingKickerEnabled == true)
                                {
                                    statusLog.writeEntry(5, "Checking ping for player: " + name);
                                    int pingValue = 0;
                                    //Test to see if it is an integer to prevent overload somehow (like a /)
                                    try
                                    {
                                        // A non-numeric ping throws here and is logged by the
                                        // catch below, without a warning or kick.
                                        pingValue = Convert.ToInt32(ping);
                                        //A status of 444 is given to an axis observer who is in limbo, or a 555 for allies, so we ignore it
                                        //zero is also when the engine first starts viewing the client, so we ignore it per
                                        //station tracker's recommendation
                                        if (pingValue != 0)
                                        {


                                            //Conduct the action if the players ping is above max ping...
                                            if (pingValue > maxPing)
                                            {


                                                statusLog.writeEntry(5, "Max Ping Exceeded. Player ping: " + ping);
                                                //Create instant RCon connection to warn and kick player
                                                cmdCreator cmd = new cmdCreator();
                                                cmd.db = db;
                                                // A warning is recorded before the count is read, so
                                                // the count below includes this one.
                                                cmd.warnUserForPing(guid, name + "s ping is too high.", serverID.ToString(), "0");

                                                //Get number of warnings for this player
                                                int warnings = db.getCurrentPingWarnings(guid);


                                                //Kick if over threshold

                                                //Config value
                                                if (warnings >= Convert.ToInt32(pingWarningMax))
                                                {
                                                    statusLog.writeEntry(5, "Max Ping warnings. Kicking player");
                                                    cmd.kickUser(client, "Ping too high!", serverID.ToString(), true, name, "0");
                                                }



                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                        statusLog.writeEntry(2, "Un-accounted for non integer field in ping: " + ex.Message + " -- " + ping);

                                    }
                                }
                            }

                            if (kickUnknownEnabled == true)
                            {
                                //This is where we would do "unknown soldier check"


                                //See if we are getting unknown soldiers...
                                if (name.ToLower().Contains("unknown soldier"))
                                {
                                    //Conduct "name" check
                                    //Kick because their goddamn name is unknown soldier!
                                    cmdCreator cmd = new cmdCreator();
                                    cmd.db = db;

                                    // The kick uses the client slot number, not the GUID.
                                    cmd.kickUser(client, "Unknown Soldiers are not permitted on this server. Please change your name! Thanks.",serverID.ToString(),true,name,"0");
                                    // Returning here ends work on this row after the kick.
                                    return;
                                }
                            }

                            //Done with checks
                      

                    
                        }

                    }
                    catch (Exception ex)
                    {

                        // HelpLink carries both the cleaned and the raw row, so the logged error
                        // shows both.
                        ex.HelpLink = "Cleaned: " + rowTrimmed + " :: Untouched:" + row;
                        statusLog.writeEntry(2, "Error processing line: " + ex.HelpLink);

                    }



               



                }
            }
            catch (Exception ex)
            {

                statusLog.writeEntry(2, ex.Message + ex.StackTrace);
            }
        }
        #endregion RowProcesser


        #region ErrorProcessing
        private void handleError(Exception ex)
        {
            statusLog.writeEntry(2, "Error Thrown: " + ex.Message);
            errorManager em = new errorManager();
            em.exception = ex;
            // The exception is handled on its own thread, so the polling loop does not wait for
            // it.
            Thread emThread = new Thread(new ThreadStart(em.processException));
            emThread.Start();
        }
        #endregion ErrorProcessing

        #region MetaBansFunctions

        /// <summary>
        /// Always returns true. The lookup result arrives through mb_HandleStatusResult.
        /// </summary>
        public bool mb_sightPlayer(string guid, string playerName, string serverName, string ipAddress)
        {
            metaBans mb = new metaBans(db.getGlobalOption("mb_username"), db.getGlobalOption("mb_api_key"));
            // The handler is attached before Post, so a result cannot arrive before anything is
            // listening.
            mb.mb_sight_player_ok += new metaBans.RequestSuccessHandler(this.mb_HandleStatusResult);
            mb.mb_sight_player(metaBans.SupportedGames.COD_7, guid, playerName, serverName, ipAddress,"");

            mb.Post();


            return true;
        }

      
        /// <summary>
        /// Only mbo_player_status results are acted on. The other actions are accepted and ignored.
        /// </summary>
        public void mb_HandleStatusResult(Hashtable request, Hashtable data)
        {
            cmdCreator cmd = new cmdCreator();
            cmd.db = db;

            switch ((string)request["action"])
            {
                case "mb_sight_player":
                    #region mb_ok
                    break;

                    #endregion
                case "mb_assess_player":
                    #region mb_assess_player
                    break;
                #endregion
                case "mbo_search":
                    #region mbo_search
                    break;
                #endregion
                case "mb_player_comment":
                    #region mb_player_comment
                    break;
                #endregion
                case "mbo_assessments":
                    #region mbo_assessments
                    break;
                #endregion
                case "mbo_player_status":
                    #region mbo_player_status

                    // An assessment_id of "0" means there is no assessment, so nothing is done.
                    if (data["assessment_id"].ToString() != "0")
                    {
                        string tBanString = "Banned by MetaBans! ";
                        if (data["reason"].ToString() != string.Empty)
                        {
                            tBanString += data["reason"].ToString();
                        }

                        
                        //handle metabans ban if result is good
                        //kick player
                        //say entry to chat if configured to do so!

                        string guid = request["player_uid"].ToString();
                        string name = db.getPlayerNameFromGUID(guid);

                        // Every kick and chat message below is sent only when clientNum is not 0.
                        int clientNum = 0;

                        if (data["is_blacklisted"].ToString() == "true")
                        {
                            //Kick player
                            if (clientNum != 0)
                            {
                                cmd.kickUser(clientNum.ToString(), tBanString, serverID.ToString(), true, name, "0");
                                cmd.sayRCON(serverID.ToString(), name + " was removed from server via MetaBans: " + tBanString, "0");
                           }
                            
                        }

                        if (data["is_whitelisted"].ToString() == "true")
                        {
                            //Say whitelisted
                            if (clientNum != 0)
                            {
                                cmd.sayRCON(serverID.ToString(), name + " is whitelisted via MetaBans: " + tBanString, "0");
                            }   
                        }

                        if (data["is_watched"].ToString() == "true")
                        {
                            //say watched
                            if (clientNum != 0)
                            {
                                cmd.kickUser(clientNum.ToString(), tBanString, serverID.ToString(), true, name, "0");
                                cmd.sayRCON(serverID.ToString(), name + " is watched via MetaBans: " + tBanString, "0");
                            }
                        }


                    }


                    #endregion
                    break;

            }
        }
        #endregion MetaBansFunctions

        /// <summary>
        /// Overwrites the server's .players file with the latest reply on every call. It does not
        /// append.
        /// </summary>
        public void writeToFile(string line)
        {
            try
            {
                statusLog.writeEntry(6, "Saving results");
                StreamWriter sw = new StreamWriter(Application.StartupPath + "\\" + Convert.ToString(serverID) + ".players");
                sw.WriteLine(line);
                sw.Close();
                sw.Dispose();

            }
            catch (Exception ex)
            {
                statusLog.writeEntry(2, ex.Message + ex.StackTrace);
            }

        }
    }
      

}
