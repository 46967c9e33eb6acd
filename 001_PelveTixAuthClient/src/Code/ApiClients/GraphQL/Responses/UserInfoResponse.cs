/*
 * Serves as the deserialization target for the single-user queries used by GetUserByUserName and
 * GetUserBaseByUserName. It holds one userByUserName object with accounts and their claims,
 * detail, roles, role claims and custom field values. Every custom field value arrives as a
 * string, with one property per data type. GetUserByUserName parses the integer, boolean and
 * decimal ones according to dataType and copies string and date ones unchanged. ToString gives a
 * short summary of the user's id and name.
 */
using System.Collections.Generic;
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL.Responses
{
    public class UserInfoResponse
    {
        /// <summary>
        /// Null when the server found no user or sent no data; both callers then return a model
        /// with nothing filled in.
        /// </summary>
        public UserByUserName userByUserName { get; set; }

        public class UserByUserName
        {
            public string userId { get; set; }
            public string displayName { get; set; }

            public List<Account> accounts { get; set; }

            public Detail detail { get; set; }

            public List<Role> roles { get; set; }

            public List<RoleClaim> roleClaims { get; set; }

            public List<CustomFieldWithValue> customFieldsWithValue { get; set; }
        }

        public class Account
        {
            public string accountId { get; set; }
            public string username { get; set; }

            /// <summary>
            /// May be null in the response; GetUserByUserName replaces it with an empty list before
            /// reading it.
            /// </summary>
            public List<UserClaim> userClaims { get; set; }
        }

        public class UserClaim
        {
            public string type { get; set; }
            public string value { get; set; }
        }

        public class Detail
        {
            public string firstName { get; set; }
            public string lastName { get; set; }
            public string mainPhone { get; set; }
        }

        public class Role
        {
            public string roleId { get; set; }
            public string name { get; set; }
        }

        public class RoleClaim
        {
            public string type { get; set; }
            public string value { get; set; }
        }
        public class CustomFieldWithValue
        {
            public string customFieldId { get; set; }
            public string customFieldValueId { get; set; }
            public string customFieldEntityId { get; set; }
            public string customFieldEntityName { get; set; }

            public string title { get; set; }
            public string tabName { get; set; }

            /// <summary>
            /// Must be the name or numeric value of an AuthCustomFieldDataType member, or
            /// GetUserByUserName throws.
            /// </summary>
            public string dataType { get; set; }

            public string intValue { get; set; }
            public string boolValue { get; set; }
            public string stringValue { get; set; }
            public string decimalValue { get; set; }
            public string dateTimeValue { get; set; }
            public string timeSpanValue { get; set; }

            public string optionFieldsJson { get; set; }
            public string optionValuesJson { get; set; }
        }

        /// <summary>
        /// Returns an empty string when no user is present. Otherwise it gives the user id, plus
        /// first and last name when detail exists.
        /// </summary>
        public override string ToString()
        {
            if (this.userByUserName != null)
            {
                var str = "UserByUserName: UserId: " + userByUserName.userId;

                if (this.userByUserName.detail != null)
                {
                    str += ", Detail: firstname: " + userByUserName.detail.firstName + ", lastname: " + userByUserName.detail.lastName;
                }

                return str;
            }

            return string.Empty;
        }
    }
   
}
