/*
 * Counters and last request time kept by AccessTokenService in one shared static instance and
 * updated under that service's lock.
 */
using System;

namespace PelveTix.Auth.Client.Code.ApiClients.AccessToken
{
    public class AccessTokenStatistics
    {
        public int TotalSuccessCounter { get; set; }
        public int TotalFailureCounter { get; set; }

        public DateTime? LastRequestTime { get; set; }
        /// <summary>
        /// Formats LastRequestTime to the second, or returns ? when no request has been recorded
        /// yet.
        /// </summary>
        public string LastRequestTimeString
        {
            get
            {
                if(LastRequestTime.HasValue == false)
                    return "?";

                return LastRequestTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        public int TotalWriteToCacheCounter { get; set; }

        public int WriteToCacheNormalServiceUserCounter { get; set; }
        public int WriteToCacheBackgroundServiceUserCounter { get; set; }
    }
}
