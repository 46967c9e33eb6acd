/*
 * Shape of a users sync response: a users_sync list of users, each with profile details, tenants,
 * roles with their entities, groups and custom field values. The types only hold data and perform
 * no checks. None of the lists is initialized, so any of them stays null when it is not set.
 */
using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL.Responses
{
    public class UsersResponse
    {
        public List<User> users_sync { get; set; }

        /// <summary>
        /// createdUtc and modifiedUtc are non-nullable and default to DateTime.MinValue when not
        /// set, while deletedUtc can be null.
        /// </summary>
        public class User
        {
            public string userId { get; set; }
            public string displayName { get; set; }
            public DateTime createdUtc { get; set; }
            public DateTime modifiedUtc { get; set; }
            public DateTime? deletedUtc { get; set; }
            public Detail detail { get; set; }
            /// <summary>
            /// This is the only member here whose name starts with a capital letter; all the others
            /// use lowercase names.
            /// </summary>
            public List<Tenant> Tenants { get; set; }
            public List<Role> roles { get; set; }
            public List<Group> groups { get; set; }
            public List<CustomFieldValue> customFieldValues { get; set; }
        }

        /// <summary>
        /// Contact and profile details for one user, stored as plain strings.
        /// </summary>
        public class Detail
        {
            public string firstName { get; set; }
            public string lastName { get; set; }
            public string mainPhone { get; set; }
            public string workPhone { get; set; }
            public string email { get; set; }
            public string otherEmail { get; set; }
            public string website { get; set; }
            public string description { get; set; }
        }

        /// <summary>
        /// Pairs an account id with a username.
        /// </summary>
        public class Account
        {
            public string accountId { get; set; }
            public string username { get; set; }
        }

        /// <summary>
        /// A named group tied to a tenant id, with its creation and change times.
        /// </summary>
        public class Group
        {
            public string groupId { get; set; }
            public string name { get; set; }
            public string tenantId { get; set; }
            public DateTime createdUtc { get; set; }
            public DateTime modifiedUtc { get; set; }
        }

        /// <summary>
        /// A role with its name, an isEntityRole flag and a list of role entities, each naming an
        /// entity id.
        /// </summary>
        public class Role
        {
            public string roleId { get; set; }
            public string name { get; set; }
            public bool isEntityRole { get; set; }
            public List<RoleEntity> roleEntities { get; set; }
        }

        public class RoleEntity
        {
            public string name { get; set; }
            public string entityId { get; set; }
        }

        /// <summary>
        /// A tenant with its id, name, and creation and change times.
        /// </summary>
        public class Tenant
        {
            public string tenantId { get; set; }
            public string name { get; set; }
            public DateTime createdUtc { get; set; }
            public DateTime modifiedUtc { get; set; }
        }

        /// <summary>
        /// One value of a custom field, tagged with a tenant id.
        /// </summary>
        public class CustomFieldValue
        {
            public string customFieldId { get; set; }
            public string value { get; set; }
            public string tenantId { get; set; }
        }




    }


}
