using System;
using System.Net;

namespace Melsalio
{
    /// <summary>
    /// A WebClient that sends HEAD instead of GET while HeadOnly is set, so a URL can be checked
    /// without downloading it.
    /// </summary>
    public class MyClient : WebClient
    {
        public bool HeadOnly { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            if (HeadOnly && request.Method == "GET")
            {
                request.Method = "HEAD";
            }
            return request;
        }
    }
}
