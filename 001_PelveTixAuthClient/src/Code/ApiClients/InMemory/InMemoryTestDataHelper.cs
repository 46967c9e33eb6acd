/*
 * Builds ids and account fixtures for tests that run against the in-memory clients. Unique user
 * ids come from a static counter, so they stay distinct across helper instances within one
 * process. Other ids are produced by ConfigIdHelper.GetId from the last part that the caller
 * gives.
 */
using System.Collections.Generic;
using System.Threading;
using PelveTix.Auth.Client.Code.ApiClients.InMemory.Models;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory
{
    public class InMemoryTestDataHelper
    {
        public const string IdPrefix = "TEST";

        public string CreateUniqueUserId()
        {
            // The static counter is incremented atomically, so parallel tests get distinct ids; the
            // first call gives "TEST99901".
            var userIdCounter = Interlocked.Increment(ref UserIdCounter);
            return IdPrefix + userIdCounter.ToString("D4");
        }

        public string CreateUserId(string uniqueId)
        {
            return ConfigIdHelper.GetId("PelveTix", ConfigModuleType.VPAuthMvc, ConfigEntityType.AuthUser, uniqueId);
        }

        /// <summary>
        /// Returns a one-element list holding a single account with the given credentials and one
        /// claim of type "tid" whose value is tenantId. Its account id comes from the same helper
        /// as CreateUserId, using the account entity type and accountIdLastPart.
        /// </summary>
        public List<InMemoryAccountUserModel> CreateAccounts_UsingTemplate(string userName, string password, string tenantId, string accountIdLastPart)
        {
            List<InMemoryAccountUserModel> result = new List<InMemoryAccountUserModel>()
            {
                new InMemoryAccountUserModel()
                {
                    AccountId = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.VPAuthMvc, ConfigEntityType.AuthAccount, accountIdLastPart),
                    UserName = userName,
                    Password = password,
                    UserClaims = new List<AuthClaimModel>()
                    {
                        new AuthClaimModel()
                        {
                            Type = "tid",
                            Value = tenantId
                        }
                    }
                }
            };
            return result;
        }

        /// <summary>
        /// Starting value for CreateUniqueUserId; public and static, so one sequence serves every
        /// helper instance.
        /// </summary>
        public static int UserIdCounter = 99900;
    }
}
