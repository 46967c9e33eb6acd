/*
 * Holds a user name and password pair, set by the constructor and changeable afterwards through
 * public properties.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    public class ApiClientBasicAuthBehaviour
    {
        public ApiClientBasicAuthBehaviour(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
