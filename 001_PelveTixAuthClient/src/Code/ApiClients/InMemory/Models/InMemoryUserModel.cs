using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    /// <summary>
    /// All models are inspired from the AuthContract reflected models
    /// </summary>
    public class InMemoryUserModel : AuthBaseModel
    {
        /// <summary>
        /// Every collection starts empty and Detail is set, so a new user never has null lists.
        /// </summary>
        public InMemoryUserModel()
        {
            Detail = new InMemoryUserDetailModel();
            Tenants = new List<InMemoryTenantModel>();
            Accounts = new List<InMemoryAccountUserModel>();
            Groups = new List<InMemoryGroupModel>();
            Roles = new List<InMemoryRoleModel>();
            Activities = new List<InMemoryActivityModel>();
            CustomFieldValues = new List<InMemoryCustomFieldValue>();

            Claims = new List<AuthClaimModel>();
        }

        /// <summary>
        /// The users query fills UserId, DisplayName, detail names, roles, tenants, groups and
        /// custom field values.
        /// </summary>
        public string UserId { get; set; }
        public string DisplayName { get; set; }


        public InMemoryUserDetailModel Detail { get; set; }

        /// <summary>
        /// This list could not just contain Users specfic tenants. A UI layer is often built on this list.
        /// Which means there's the there's the practice:
        /// \nAdd all tenants for the logged in user with permissions to read this list. If the logged in can Read All tenants or more
        /// \nAdd all tenants this specific user is member of, so the logged in user can see "his" tenants if he has the correct permission.
        /// \nAdd all the tenants the logged in user can Add users to ("Accounts.Create, View, Accounts.Permission"). So from the UI layer, 
        /// you can add new users that are not from this specific tenant, and see breadcrumps on the accounts where they are actually stored.
        /// </summary>
        public List<InMemoryTenantModel> Tenants { get; set; }

        /// <summary>
        /// Filled only by the lookups by user name; the sync query does not select accounts.
        /// </summary>
        public List<InMemoryAccountUserModel> Accounts { get; set; }

        /// <summary>
        /// This property is filled by some back-ends, but not by all of them.
        /// \nFriendlyUserId is same as for example Numbers from Azure AD
        /// \nSome back-ends use the ExternalUserId instead of the FriendlyUserId.
        /// </summary>
        public string FriendlyUserId { get; set; }
        /// <summary>
        /// Id given by an outside back-end; some back-ends fill this in place of FriendlyUserId.
        /// </summary>
        public string ExternalUserId { get; set; }

        public List<InMemoryGroupModel> Groups { get; set; }
        public List<InMemoryRoleModel> Roles { get; set; }

        public List<InMemoryActivityModel> Activities { get; set; }

        public List<InMemoryCustomFieldValue> CustomFieldValues { get; set; }

        /// <summary>
        /// Claims from the account and from roles; the lookups by user name return both as type and
        /// value pairs.
        /// </summary>
        public List<AuthClaimModel> Claims { get; set; }
        /// <summary>
        /// Null means the user is not deleted; the sync pulls deleted users so they can be removed
        /// locally.
        /// </summary>
        public DateTime? DeletedUtc { get; set; }
    }
}
