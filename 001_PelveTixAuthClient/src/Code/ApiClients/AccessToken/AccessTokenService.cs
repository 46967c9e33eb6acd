/*
 * Fetches an access token through the injected IAuthClientAccessTokenManager and caches it in a
 * static field that every instance shares. It hands out the cached bearer string until that entry
 * is judged expired. GetAccessTokenBearerString checks the settings and asks
 * NeedToGetNewAccessToken whether the cache is empty or stale. If so, it calls GetAccessToken and
 * caches a new AccessTokenParams on a valid result, or throws HttpRequestException otherwise.
 * GetAccessToken catches failures from the manager; it records timings, logs and counts them, and
 * returns them inside an AccessTokenServiceResult. A static lock guards cache writes and the
 * shared statistics counters.
 */
using System;
using System.Net.Http;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.Helpers;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.AccessToken
{
    public class AccessTokenService
    {
        /// <summary>
        /// Shared by all instances in the process; null means no token has been cached yet or the
        /// cache was cleared. GetCachedAccessTokenParams reads it without taking the lock.
        /// </summary>
        private static AccessTokenParams _accessTokenCacheParams = null;
        /// <summary>
        /// Guards writes to the cache field and every update of the shared statistics object.
        /// </summary>
        private static object _lockObject = new object();
        /// <summary>
        /// Static, so the counters add up across every instance of the service.
        /// </summary>
        public static AccessTokenStatistics _accessTokenStatistics = new AccessTokenStatistics();

        private AccessTokenSettings _accessTokenSettings;
        private IAuthClientAccessTokenManager _accessTokenManager;
        private AuthApiHelper _authApiHelper;
        private IAuthContractDateTimeProvider _authContractDateTimeProvider;
        /// <summary>
        /// Seconds subtracted from the request start time to date the cached token earlier, so it
        /// is refreshed this long before its server-given lifetime runs out. GetAccessToken reports
        /// an error when this is zero or less.
        /// </summary>
        public int AccessTokenExpireMarginalInSeconds { get; set; }
        private IAuthContractLogger _logger = null;

        /// <summary>
        /// The expiry margin defaults to 120 seconds. No argument is checked here; the margin is
        /// checked on each token request instead.
        /// </summary>
        public AccessTokenService(AccessTokenSettings accessTokenSettings,
                                           IAuthClientAccessTokenManager accessTokenManager,
                                           IAuthContractLogger logger,
                                           AuthApiHelper authApiHelper,
                                           IAuthContractDateTimeProvider dateTimeProvider,
                                           int accessTokenExpireMarginalInSeconds = 120)
        {
            _accessTokenSettings = accessTokenSettings;
            _accessTokenManager = accessTokenManager;
            _logger = logger;
            _authApiHelper = authApiHelper;
            _authContractDateTimeProvider = dateTimeProvider;
            this.AccessTokenExpireMarginalInSeconds = accessTokenExpireMarginalInSeconds;
        }

        /// <summary>
        /// Returns the shared static object itself, not a snapshot, so its values keep changing as
        /// later calls update it.
        /// </summary>
        public AccessTokenStatistics GetAccessTokenStatistics()
        {
            return _accessTokenStatistics;
        }

        /// <summary>
        /// Returns a bearer string not yet judged expired, fetching and caching a new one first
        /// when needed. Throws HttpRequestException when the settings are incomplete or the fetch
        /// result is not valid.
        /// </summary>
        public string GetAccessTokenBearerString()
        {
            if (ValidateAccessTokenParams())
            {
                // Also true when the cached entry has an empty token, a non-positive lifetime or
                // an issue date on or before the year 2000.
                if (NeedToGetNewAccessToken())
                {
                    // Get new token
                    AccessTokenServiceResult result = this.GetAccessToken();
                    if (result.IsValid == true)
                    {
                        // The entry stores the issue date already moved back by the margin. For
                        // example, a 3600-second token fetched at 10:00:00 with margin 120 is
                        // dated 09:58:00 and is treated as expiring at 10:58:00.
                        AccessTokenParams accessTokenParams = new AccessTokenParams() {
                            AccessTokenBearerString = result.AccessTokenResult.AccessToken,
                            LatestAccessTokenExpireInSec = result.AccessTokenResult.ExpiresInSec,   // ex. 120 for 2 min
                            AccessTokenIssuerDate = result.CalculatedAccessTokenIssuerDate,
                            ServiceUserType = AccessTokenServiceUserType.Normal
                        };
                        WriteAccessTokenParamsToCache(accessTokenParams);
                    }
                    else
                    {
                        // After a caught failure this holds the full log text; when the margin is
                        // invalid it holds that error message.
                        string exceptionString = result.ExceptionString != null ? result.ExceptionString : string.Empty;

                        // The caught exception is kept as the inner exception when there is one.
                        if (result.Exception != null)
                            throw new HttpRequestException("Error when trying to get Access Token! Error: " + exceptionString, result.Exception);
                        else
                            throw new HttpRequestException("Error when trying to get Access Token! Error: " + exceptionString);
                    }
                }

                // Reads the shared cache, which holds either the entry just written or the earlier
                // one still judged unexpired.
                var cachedInfo = GetCachedAccessTokenParams();
                return cachedInfo.AccessTokenBearerString;
            }
            else
                throw new HttpRequestException("Error when validating access token params! Check settings for AccessTokenEndPoint, ClientId, Secret and Scope.");
        }

        /// <summary>
        /// Calls the token manager once and wraps the outcome. Exceptions from the manager are
        /// caught and returned in the result, not rethrown.
        /// </summary>
        public AccessTokenServiceResult GetAccessToken()
        {
            AccessTokenServiceResult accessTokenServiceResult = new AccessTokenServiceResult()
            {
                StartExecutionTime = this._authContractDateTimeProvider.Now()
            };
            // Recorded before the manager call, so the last request time is set even when the call
            // fails.
            lock (_lockObject)
            {
                _accessTokenStatistics.LastRequestTime = accessTokenServiceResult.StartExecutionTime;
            }

            try
            {
                AccessTokenResult tokenResult = this._accessTokenManager.GetAccessToken();
                accessTokenServiceResult.AccessTokenResult = tokenResult;
                accessTokenServiceResult.EndExecutionTime = this._authContractDateTimeProvider.Now();

                // The margin is checked after the manager call, so the manager is still called
                // once. The returned result keeps the token but has a non-empty ExceptionString,
                // which makes IsValid false, and the success counter is not incremented.
                if (this.AccessTokenExpireMarginalInSeconds <= 0)
                {
                    accessTokenServiceResult.ExceptionString = "AccessTokenExpireMarginalInSeconds cannot be zero or less!";
                    return accessTokenServiceResult; // is trowed via validation meth later
                }

                int accessTokenExpireMarginalInSecondsNegative = this.AccessTokenExpireMarginalInSeconds * -1;

                // WICHTIG: we make it "younger" just by expire margin in seconds
                // Ex date issued (now) = now - 120 second
                accessTokenServiceResult.CalculatedAccessTokenIssuerDate = accessTokenServiceResult.StartExecutionTime.AddSeconds(accessTokenExpireMarginalInSecondsNegative);

                // Counted whenever the manager returned without throwing and the margin was valid.
                // An error response returned normally by the manager still counts as a success
                // here.
                lock (_lockObject)
                {
                    _accessTokenStatistics.TotalSuccessCounter++;
                }
            }
            catch (Exception e)
            {
                // EndExecutionTime is already set when the exception came after the manager call,
                // for example from AddSeconds leaving the DateTime range.
                if (accessTokenServiceResult.EndExecutionTime.HasValue == false)
                {
                    accessTokenServiceResult.EndExecutionTime = this._authContractDateTimeProvider.Now();
                }

                string loggString = "GetAccessToken() in the AccessTokenService failed!" + System.Environment.NewLine;

                loggString += "Exception: " + this._authApiHelper.HandleExceptionToString(e);
                loggString += System.Environment.NewLine;
                loggString += "StartExecutionTime: " + accessTokenServiceResult.StartExecutionTime.ToString("yyyy-MM-dd HH:mm:ss:fff") + System.Environment.NewLine;
                // Value always exists here, because the check above sets EndExecutionTime whenever
                // it was missing.
                loggString += "EndExecutionTime: " + accessTokenServiceResult.EndExecutionTime.Value.ToString("yyyy-MM-dd HH:mm:ss:fff") + System.Environment.NewLine;

                // This is usually true, because the result object starts with an empty
                // AccessTokenResult. When the manager threw, that empty object stays in place and
                // its token is logged as ???.
                if (accessTokenServiceResult.AccessTokenResult != null)
                {
                    if (string.IsNullOrEmpty(accessTokenServiceResult.AccessTokenResult.Error) == false)
                        loggString += "TokenResult - Error: " + accessTokenServiceResult.AccessTokenResult.Error + System.Environment.NewLine;
                                        
                    loggString += "TokenResult - Token: " + GetLoggableAccessToken(accessTokenServiceResult.AccessTokenResult.AccessToken) + System.Environment.NewLine;
                }

                // The current cache entry, if any, is appended to the log text alongside the
                // failed request.
                var existingCachedParams = this.GetCachedAccessTokenParams();

                if (existingCachedParams != null)
                {
                    loggString += "Cache - LatestAccessTokenExpireInSec: " + existingCachedParams.LatestAccessTokenExpireInSec.ToString() + System.Environment.NewLine;
                    loggString += "Cache - AccessTokenIssuerDate: " + existingCachedParams.AccessTokenIssuerDate.ToString("yyyy-MM-dd HH:mm:ss:fff") + System.Environment.NewLine;

                    if (string.IsNullOrEmpty(existingCachedParams.AccessTokenBearerString))
                    {
                        loggString += "Cache - Token is empty!" + System.Environment.NewLine;
                    }
                    else
                    {
                        loggString += "Cache - Token: " + GetLoggableAccessToken(existingCachedParams.AccessTokenBearerString) + System.Environment.NewLine;
                    }

                }
                else
                {
                    loggString += "Cache - No AccessTokenCache found!";
                }

                // Setting Exception and ExceptionString makes the result's IsValid return false.
                accessTokenServiceResult.Exception = e;
                accessTokenServiceResult.ExceptionString = loggString;

                _logger.LogError("GetAccessToken failed! Error:" + loggString, e);

                lock (_lockObject)
                {
                    _accessTokenStatistics.TotalFailureCounter++;
                }
            }

            return accessTokenServiceResult;
        }

        /// <summary>
        /// Only a prefix of the token reaches the log. A 40-character token logs as its first 10
        /// characters followed by ..., and a null, empty or shorter-than-10 token logs as ???.
        /// </summary>
        private string GetLoggableAccessToken(string accessToken)
        {
            if (string.IsNullOrEmpty(accessToken) || accessToken.Length < 10)
                return "???";
            else
                return accessToken.Substring(0, 10) + "...";
        }

        public AccessTokenParams GetCachedAccessTokenParams()
        {
            return _accessTokenCacheParams;
        }

        /// <summary>
        /// Makes the next GetAccessTokenBearerString call on any instance fetch a new token,
        /// because the cache field is static.
        /// </summary>
        public void ClearCachedAccessTokenParams()
        {
            lock (_lockObject)
            {
                _accessTokenCacheParams = null;
            }
        }

        /// <summary>
        /// Replaces the shared entry and, under the same lock, adds one to the total write counter
        /// and to the counter for the entry's user type.
        /// </summary>
        public void WriteAccessTokenParamsToCache(AccessTokenParams accessTokenParams)
        {
            lock (_lockObject)
            {
                _accessTokenCacheParams = accessTokenParams;
                _accessTokenStatistics.TotalWriteToCacheCounter = _accessTokenStatistics.TotalWriteToCacheCounter + 1;

                if(accessTokenParams.ServiceUserType == AccessTokenServiceUserType.Normal)
                {
                    _accessTokenStatistics.WriteToCacheNormalServiceUserCounter = _accessTokenStatistics.WriteToCacheNormalServiceUserCounter + 1;
                }

                if (accessTokenParams.ServiceUserType == AccessTokenServiceUserType.BackgroundJob)
                {
                    _accessTokenStatistics.WriteToCacheBackgroundServiceUserCounter = _accessTokenStatistics.WriteToCacheBackgroundServiceUserCounter + 1;
                }
            }
        }

        /// <summary>
        /// The optional now argument lets a caller test expiry at a chosen time; otherwise the date
        /// provider supplies the current time.
        /// </summary>
        public bool NeedToGetNewAccessToken(DateTime? now = null)
        {
            var accessTokenParams = GetCachedAccessTokenParams();
            if (accessTokenParams == null)
                return true;

            // An entry with an empty token, a lifetime of zero or less, or an issue date on or
            // before 1 January 2000 (such as a default DateTime) is treated as unusable.
            if (string.IsNullOrEmpty(accessTokenParams.AccessTokenBearerString) || accessTokenParams.LatestAccessTokenExpireInSec <= 0 || accessTokenParams.AccessTokenIssuerDate <= new DateTime(2000, 1, 1))
                return true;

            // Sample: access token issuer is ProdInstance - now 02:00 - token expires in 120 seconds - we need a new token now    
            // Sample: now 02:01:30, token issued at 02:00, token expires in 120 sek, 02:02:10 > now
            // Sample: calc =  accessTokenParams.AccessTokenIssuerDate.AddSeconds(accessTokenParams.LatestAccessTokenExpireInSec) => 02:02:00

            // First change - with expireMarginInSec
            // AccessTokenIssuerDate change from 02:00 => 01:58 calculated with expireMargin in seconds (120 deafult)
            // then the access token need to be refreshed now automatically after 01:58 + 120 second ==> new token for 02:00

            if (!now.HasValue)
            {
                now = this._authContractDateTimeProvider.Now();
            }

            // Equality already counts as expired: an entry dated 09:58:00 with 120 seconds of
            // lifetime returns true from 10:00:00 onward.
            if (accessTokenParams.AccessTokenIssuerDate.AddSeconds(accessTokenParams.LatestAccessTokenExpireInSec) <= now)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// All four settings must be non-empty. This class only checks them and does not pass them
        /// anywhere itself.
        /// </summary>
        private bool ValidateAccessTokenParams()
        {
            if (_accessTokenSettings != null && 
                string.IsNullOrEmpty(_accessTokenSettings.AccessTokenEndPoint) == false && 
                string.IsNullOrEmpty(_accessTokenSettings.ClientId) == false && 
                string.IsNullOrEmpty(_accessTokenSettings.Secret) == false && 
                string.IsNullOrEmpty(_accessTokenSettings.Scope) == false)
            {
                return true;
            }

            return false;
        }


    }
}
