/*
 * Holds the auth client's connection settings: a main API URL plus further endpoints, each with
 * its own request headers. The constructors start both collections empty rather than null.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    public class AuthClientConnection
    {
        public AuthClientConnection()
        {
            AdditionalConnections = new List<AuthClientAdditionalConnection>();
        }
        public string ApiUrl { get; set; }
        public List<AuthClientAdditionalConnection> AdditionalConnections { get; set; }
    }

    public class AuthClientAdditionalConnection
    {
        public AuthClientAdditionalConnection()
        {
            RequestHeaders = new Dictionary<string, string>();
        }

        public string ApiUrl { get; set; }
        public Dictionary<string, string> RequestHeaders { get; set; }
    }

}
