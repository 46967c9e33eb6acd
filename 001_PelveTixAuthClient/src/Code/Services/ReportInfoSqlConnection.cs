using System.Collections.Generic;

namespace PelveTix.Auth.Client.Code.Services
{
    /// <summary>
    /// The parts of a SQL connection string; Params holds every key but the password.
    /// </summary>
    public class ReportInfoSqlConnection
    {
        public ReportInfoSqlConnection()
        {
            Params = new Dictionary<string, string>();
        }

        public string Source { get; set; }
        public string Name { get; set; }
        public string IntegratedSecurity { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public Dictionary<string, string> Params { get; set; }
    }
}
