// Stand-in for the MetaBans client: the MetaBans web service can't be reached here. It keeps the
// members status.cs uses; Post sends nothing, so no result ever arrives.
using System.Collections;

namespace Melsalio
{
    public class metaBans
    {
        public delegate void RequestSuccessHandler(Hashtable request, Hashtable data);

        public event RequestSuccessHandler mb_sight_player_ok;

        public enum SupportedGames { COD_7 }

        private readonly Hashtable request = new Hashtable();

        public metaBans(string username, string apiKey)
        {
            request["username"] = username;
            request["api_key"] = apiKey;
        }

        public void mb_sight_player(SupportedGames game, string guid, string playerName, string serverName, string ip, string extra)
        {
            request["action"] = "mb_sight_player";
            request["game"] = game;
            request["player_uid"] = guid;
            request["player_name"] = playerName;
            request["server_name"] = serverName;
            request["player_ip"] = ip;
            request["extra"] = extra;
        }

        public void Post()
        {
            if (mb_sight_player_ok == null) return;
        }
    }
}
