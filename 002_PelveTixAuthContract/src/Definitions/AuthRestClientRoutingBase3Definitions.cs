/*
 * Collects route paths for the command-message, device-activation, login-user and client version
 * and configuration endpoints, mostly rooted under the /api prefix that ApiUriPrefix holds.
 */
namespace PelveTix.Auth.Contract.Definitions
{
    public class AuthRestClientRoutingBase3Definitions
    {
        /// <summary>
        /// This is the prefix alone, not a full route; every constant here except TestHello_GET
        /// already starts with it, so prepending it would double it.
        /// </summary>
        public const string ApiUriPrefix = "/api";
        public const string TestHello_GET = @"api/hello";

        #region CommandMessage

        public const string CommandMessage_PUT = @"/api/commandmessages";

        #endregion

        #region AuthDeviceActivation

        public const string AuthDeviceActivations_GET = @"/api/authdeviceactivations";

        public const string AuthDeviceActivated_GET = @"/api/authdeviceactived";
        
        public const string AuthLoginUser_GET = @"/api/authloginuser";


        #endregion

        #region AuthClient

        public const string AuthClientVersion_GET = @"/api/authclientversion";

        public const string AuthClientConfiguration_GET = @"/api/authclientconfiguration";

        #endregion
    }
}
