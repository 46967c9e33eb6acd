/*
 * Builds GraphQL query and mutation texts as plain strings, for syncing users, tenants, groups and
 * applications, and for looking up or validating one user by user name. Each public method fills a
 * fixed template through string.Format, so braces meant for GraphQL are doubled in the templates.
 * Id lists pass through CreateIdList, which escapes, quotes and comma-joins them, and
 * GetTenantIdsGraphQlParameterString wraps that result in square brackets. Single string values go
 * through EscapeGraphQlString before insertion. The three sync queries take take and skip for
 * paging and ask for deleted records as well.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL
{
    public class GraphQLAuthQueries
    {
        /// <summary>
        /// This is the main query for users and groups. All tenants are retrieved in order for the main tenants to create the users and 
        /// groups correctly in our in-memory model ("users" and "tenants" in-memory lists). 
        /// </summary>
        /// <returns>
        /// All users from a tenant, along with all the users tenants, roles, custom field values, groups, and their group a roles.
        /// Rule with groups is that all tenants must be fetched in order to find correct group info and rolses for the groups.
        /// </returns>
        public static string GetUsersQuery(List<string> tenantIds, List<string> customFieldIds, System.DateTime fromModifiedUtc, int take = 2000, int skip = 0)
        {
            // Doubled braces are literal braces for string.Format. The date goes in written in the
            // invariant culture, whatever the caller's culture. With the defaults take 2000 and
            // skip 0, the next page uses skip 2000.
            return string.Format(@"{{
                users_sync(tenantIds: {0}, customFieldIds: [{1}], modifiedUtcDate: ""{2}"",
                    deletedFilter: IncludeDeleted, take: {3}, skip: {4}) {{
                        userId
                        displayName
                        modifiedUtc
                        deletedUtc
                        detail {{
                            firstName
                            lastName
                        }}
                        roles {{
                            roleId
                            name
                            isEntityRole
                            roleEntities {{
                                entityId
                                name
                            }}
                        }}
                        tenants {{
                            tenantId
                            name
                            createdUtc
                            modifiedUtc
                        }}
                        groups {{
                            groupId
                            name
                            createdUtc
                            modifiedUtc
                            tenantId
                        }}
                        customFieldValues {{
                            customFieldId
                            value
                            tenantId
                       }}
                    }}
                }}
            ", GetTenantIdsGraphQlParameterString(tenantIds), CreateIdList(customFieldIds), fromModifiedUtc.ToString(CultureInfo.InvariantCulture), take, skip);
        }

        /// <summary>
        /// Same paging, include-deleted filter and invariant date as the users query.
        /// </summary>
        public static string GetTenantsQuery(List<string> tenantIds, System.DateTime fromModifiedUtc, int take = 2000, int skip = 0)
        {
            // Asks for deletedUtc along with the IncludeDeleted filter, so removed tenants can
            // come back in the result with that field set.
            return string.Format(@"{{
                    tenants_sync (tenantIds: {0}, modifiedUtcDate: ""{1}"", deletedFilter: IncludeDeleted, take: {2}, skip: {3}) 
                    {{ 
                        tenantId
                        name
                        createdUtc
                        modifiedUtc
                        deletedUtc
                    }}
                }}",
                GetTenantIdsGraphQlParameterString(tenantIds), fromModifiedUtc.ToString(CultureInfo.InvariantCulture), take, skip);
        }

        /// <summary>
        /// Called only if groups is enabled
        /// </summary>
        public static string GetGroupsQuery(List<string> tenantIds, List<string> customFieldIds, System.DateTime fromModifiedUtc, int take = 2000, int skip = 0)
        {
            // The customFieldIds brackets are in the template, while the tenant brackets come from
            // the helper. An empty customFieldIds list therefore gives customFieldIds: [] and not
            // a broken argument.
            return string.Format(@"{{
                    groups_sync (tenantIds: {0}, customFieldIds: [{1}], modifiedUtcDate: ""{2}"", deletedFilter: IncludeDeleted, take: {3}, skip: {4}) 
                    {{ 
                        groupId
                        tenantId
                        name
                        createdUtc
                        modifiedUtc
                        deletedUtc
                        customFieldValues {{
                            customFieldId
                            value
                            tenantId
                        }}
                    }}
                }}", GetTenantIdsGraphQlParameterString(tenantIds), CreateIdList(customFieldIds), fromModifiedUtc.ToString(CultureInfo.InvariantCulture), take, skip);
        }

        /// <summary>
        /// Unlike the other sync queries, this one has no date filter and no take or skip, so it
        /// asks for all applications of the given tenants in one request.
        /// </summary>
        public static string GetApplicationsQuery(List<string> tenantIds)
        {
            // Only the tenant id list is inserted here. Each application's roles are nested in the
            // same result.
            return string.Format(@"{{
                    applications_sync(tenantIds: {0}) {{
                        applicationId
                        name
                        systemUrl
                        tenantId
                        roles {{
                            roleId
                            name
                        }}
                    }}
                }}", GetTenantIdsGraphQlParameterString(tenantIds));
        }

        /// <summary>
        /// Returns a mutation that takes its input through the $roleEntities variable, so the
        /// caller must send the list of role entities as GraphQL variables beside this text.
        /// </summary>
        public static string PostRoleEntities()
        {
            // string.Format with no arguments only collapses the doubled braces to single ones.
            return string.Format(@"
                    mutation HandleRoleEntities($roleEntities: [RoleEntityAddUpdateType]!){{
                      handleRoleEntities(roleEntities: $roleEntities)
                    }}");
        }

        /// <summary>
        /// Based on GraphQLAuthQueries.GetUserInfoWithClaimsQueryByUserName.
        /// </summary>
        public static string GetUserInfoWithRolesQueryByUserName(string clientId, string userName, string tenantId)
        {
            // GraphQL treats commas as optional, so clientId and userName need none between them.
            // The third argument is used only to scope customFieldsWithValue to one tenant.
            var query = string.Format(@"{{
	userByUserName(clientId: ""{0}"" userName: ""{1}"")
  {{
    userId 
    displayName
    accounts 
    {{
      accountId
      username
      userClaims 
      {{ 
        type 
        value
      }}
    }}
    detail 
    {{
      firstName
      lastName
      mainPhone
    }}
    roles
    {{
      roleId
      name
    }}
    roleClaims 
    {{
      type 
      value
    }}
    customFieldsWithValue(tenantId: ""{2}"")
    {{
      customFieldId
      customFieldValueId
      customFieldEntityId
      customFieldEntityName      
      title
      tabName
      dataType
      intValue
      boolValue 
      stringValue
      decimalValue 
      dateTimeValue 
      timeSpanValue 
      optionFieldsJson
      optionValuesJson
    }}
  }}
}}
", EscapeGraphQlString(clientId), EscapeGraphQlString(userName), EscapeGraphQlString(tenantId));
            return query;
        }

        /// <summary>
        /// A smaller form of the query above. It has no detail or custom fields and needs no tenant
        /// id.
        /// </summary>
        public static string GetUserInfoWithClaimsQueryByUserName(string clientId, string userName)
        {
            var query = string.Format(@"{{
	userByUserName(clientId: ""{0}"" userName: ""{1}"")
  {{
    userId 
    displayName
    accounts 
    {{
      accountId
      username
      userClaims 
      {{ 
        type 
        value
      }}
    }}
    roles
    {{
      roleId
      name
    }}
    roleClaims 
    {{
      type 
      value
    }}
  }}
}}
", EscapeGraphQlString(clientId), EscapeGraphQlString(userName));
            return query;
        }


        public static string ValidateUserQuery(string clientId, string userName, string password)
        {
            // The password is escaped like the other values. A null value turns into an empty
            // quoted string, because string.Format writes null arguments as empty.
            return string.Format(@"mutation 
{{
  validateUser (clientId: ""{0}"", userName: ""{1}"", password: ""{2}"")
}}
            ", EscapeGraphQlString(clientId), EscapeGraphQlString(userName), EscapeGraphQlString(password));
        }

        /// <summary>
        /// For example, ids a and b give ["a","b"], and an empty list gives [].
        /// </summary>
        private static string GetTenantIdsGraphQlParameterString(List<string> tenantIds)
        {
            return @"[" + CreateIdList(tenantIds) + @"]";
        }
        /// <summary>
        /// Quotes each value after escaping it and joins the values with commas, with no
        /// surrounding brackets. A null list throws NullReferenceException at the foreach.
        /// </summary>
        private static string CreateIdList(IEnumerable<string> stringList)
        {
            var stringValue = string.Empty;
            foreach (var value in stringList)
            {
                // Each item added carries at least its two quote marks, so the string is non-empty
                // after the first item. Every later item is then preceded by a comma.
                if (!string.IsNullOrEmpty(stringValue))
                {
                    stringValue += ",";
                }

                // A null id gives "" here, because concatenating null adds nothing.
                stringValue += "\"" + EscapeGraphQlString(value) + "\"";
            }

            return stringValue;
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped. The other order would double the
        /// backslashes that the quote escaping just added. For example, a"b becomes a\"b and a\b
        /// becomes a\\b.
        /// </summary>
        private static string EscapeGraphQlString(string value)
        {
            // Null is passed through unchanged. Callers that insert it with string.Format end up
            // with an empty value.
            if (value == null)
            {
                return null;
            }

            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
