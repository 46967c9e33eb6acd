namespace PelveTix.Auth.Client.Routings
{
    /// <summary>
    /// Base routes for hello, command messages and device, login, version and configuration checks.
    /// </summary>
    public class RestClientRoutingBase3Definitions
    {
        //(/api/)
        public const string ApiUriPrefix = "/api";

        //-The address of hello operation
        public const string TestHello_GET = "api/hello";

        //The address of CommandMessage operation
        public const string CommandMessage_PUT = "/api/commandmessages";

        //The address of checking if there is any device authentification in the server
        public const string AuthDeviceActivations_GET = "/api/authdeviceactivations";
        //The address of getting data of a version authentification
        public const string AuthDeviceActivated_GET = "/api/authdeviceactived";

        //The address of checking username and password
        public const string AuthLoginUser_GET = "/api/authloginuser";

        //The address of checking the client version
        public const string AuthClientVersion_GET = "/api/authclientversion";
        //The address of getting of all of the configurations instead of asking from database
        public const string AuthClientConfiguration_GET = "/api/authclientconfiguration";
    }
}
