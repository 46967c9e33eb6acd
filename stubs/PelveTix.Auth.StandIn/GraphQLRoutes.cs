// Stand-in for the sign-in (auth) server's GraphQL endpoint: parses the query with the
// GraphQL-Parser package and answers the root fields that GraphQLAuthQueries sends from the
// SignInStore, each shaped by its selection set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using GraphQLParser;
using GraphQLParser.AST;
using GraphQLParser.Exceptions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using PelveTix.Auth.Client.Code.ApiClients.GraphQL;
using PelveTix.Auth.Client.Code.ApiClients.InMemory.Models;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.SyncParams;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// POST /graphql, behind the same bearer-token check as the REST auth routes.
    /// </summary>
    public class GraphQLRoutes
    {
        private readonly SignInStore _store;

        public GraphQLRoutes(SignInStore store)
        {
            _store = store;
        }

        public void Map(RouteGroupBuilder routes)
        {
            routes.MapPost("", (JsonObject body) => Execute(body["query"]?.GetValue<string>(), body["variables"] as JsonObject));
        }

        private JsonObject Execute(string query, JsonObject variables)
        {
            try
            {
                // Only the first operation in the document runs, whatever operationName the
                // request names, and queries and mutations run alike; a GraphQL server picks the
                // operation by operationName.
                var operation = Parser.Parse(query).Definitions.OfType<GraphQLOperationDefinition>().First();
                var data = new JsonObject();
                // Only plain fields are taken, so fragment spreads and inline fragments at the
                // root are skipped, whereas a GraphQL server expands them into the selection.
                foreach (var field in operation.SelectionSet.Selections.OfType<GraphQLField>())
                {
                    data[(field.Alias?.Name ?? field.Name).StringValue] = Project(Resolve(field, variables), field.SelectionSet);
                }
                return new JsonObject { ["data"] = data };
            }
            catch (Exception ex) when (ex is GraphQLParserException || ex is ArgumentException || ex is FormatException)
            {
                // Any of these errors fails the whole request with errors and no data key, whereas
                // a GraphQL server answers a failing nullable field with null for that field alone
                // plus an errors entry.
                return new JsonObject { ["errors"] = new JsonArray(new JsonObject { ["message"] = ex.Message }) };
            }
        }

        private JsonNode Resolve(GraphQLField field, JsonObject variables)
        {
            switch (field.Name.StringValue)
            {
                case "users_sync":
                    return new JsonArray(_store.GetUsersSync(GetSyncParams(field)).Select(ToJson).ToArray());
                case "tenants_sync":
                    return new JsonArray(_store.GetTenantSync(GetSyncParams(field)).Select(x => (JsonNode)new JsonObject
                    {
                        ["tenantId"] = x.TenantId,
                        ["name"] = x.TenantName,
                        ["createdUtc"] = x.CreatedUtc,
                        ["modifiedUtc"] = x.ModifiedUtc,
                        ["deletedUtc"] = x.DeletedUtc
                    }).ToArray());
                case "groups_sync":
                    return new JsonArray(_store.GetGroupsSync(GetSyncParams(field)).Select(x => (JsonNode)new JsonObject
                    {
                        ["groupId"] = x.GroupId,
                        ["tenantId"] = x.TenantId,
                        ["name"] = x.Name,
                        ["createdUtc"] = x.CreatedUtc,
                        ["modifiedUtc"] = x.ModifiedUtc,
                        ["deletedUtc"] = x.DeletedUtc,
                        ["customFieldValues"] = new JsonArray()
                    }).ToArray());
                case "applications_sync":
                    return new JsonArray(_store.GetApplicationsSync(GetStrings(field, "tenantIds")).Select(x => (JsonNode)new JsonObject
                    {
                        ["applicationId"] = x.ApplicationId,
                        ["name"] = x.Name,
                        ["systemUrl"] = x.SystemUrl,
                        ["tenantId"] = x.TenantId,
                        ["roles"] = new JsonArray(x.Roles.Select(y => (JsonNode)new JsonObject { ["roleId"] = y.RoleId, ["name"] = y.RoleName }).ToArray())
                    }).ToArray());
                case "userByUserName":
                    return GetUserByUserName(field);
                case "validateUser":
                    return _store.ValidateUser(GetString(field, "userName"), GetString(field, "password"));
                case "handleRoleEntities":
                    var roleEntities = GetArgument(field, "roleEntities") is GraphQLVariable variable ? variables?[variable.Name.StringValue] : null;
                    var entities = roleEntities.Deserialize<List<AuthRoleEntityAddUpdateModel>>(new JsonSerializerOptions(JsonSerializerDefaults.Web));
                    return _store.HandleRoleEntities(entities).Count == 0;
                default:
                    throw new ArgumentException("Unknown field: " + field.Name.StringValue);
            }
        }

        private JsonNode GetUserByUserName(GraphQLField field)
        {
            var user = _store.FindUserByUserName(GetString(field, "userName"));
            if (user == null)
            {
                return null;
            }

            var customFieldsField = field.SelectionSet.Selections.OfType<GraphQLField>().FirstOrDefault(x => x.Name == "customFieldsWithValue");
            var model = _store.GetUserInfoAndClaims(user, customFieldsField == null ? null : GetString(customFieldsField, "tenantId"));
            return new JsonObject
            {
                ["userId"] = model.UserId,
                ["displayName"] = model.DisplayName,
                ["accounts"] = new JsonArray(model.Accounts.Select(x => (JsonNode)new JsonObject
                {
                    ["accountId"] = x.AccountId,
                    ["username"] = x.Username,
                    ["userClaims"] = ToJson(x.UserClaims)
                }).ToArray()),
                ["detail"] = new JsonObject { ["firstName"] = model.Detail.FirstName, ["lastName"] = model.Detail.LastName, ["mainPhone"] = model.Detail.MainPhone },
                ["roles"] = new JsonArray(model.Roles.Select(x => (JsonNode)new JsonObject { ["roleId"] = x.RoleId, ["name"] = x.Name }).ToArray()),
                ["roleClaims"] = ToJson(model.RoleClaims),
                ["customFieldsWithValue"] = new JsonArray(model.CustomFieldValues.Select(x => (JsonNode)new JsonObject
                {
                    ["customFieldId"] = x.CustomFieldId,
                    ["customFieldValueId"] = x.CustomFieldValueId,
                    ["customFieldEntityId"] = x.CustomFieldEntityId,
                    ["customFieldEntityName"] = x.CustomFieldEntityName,
                    ["title"] = x.CustomFieldId,
                    ["dataType"] = x.DataType.ToString(),
                    ["stringValue"] = x.StringValue
                }).ToArray())
            };
        }

        private JsonNode ToJson(InMemoryUserModel user)
        {
            return new JsonObject
            {
                ["userId"] = user.UserId,
                ["displayName"] = user.DisplayName,
                ["createdUtc"] = user.CreatedUtc,
                ["modifiedUtc"] = user.ModifiedUtc,
                ["deletedUtc"] = user.DeletedUtc,
                ["detail"] = new JsonObject { ["firstName"] = user.Detail.FirstName, ["lastName"] = user.Detail.LastName },
                ["roles"] = new JsonArray(user.Roles.Select(x =>
                {
                    var roleEntities = _store.GetRoleEntities(x.RoleId);
                    return (JsonNode)new JsonObject
                    {
                        ["roleId"] = x.RoleId,
                        ["name"] = x.RoleName,
                        ["isEntityRole"] = roleEntities.Count > 0,
                        ["roleEntities"] = new JsonArray(roleEntities.Select(y => (JsonNode)new JsonObject { ["entityId"] = y.EntityId, ["name"] = y.EntityName }).ToArray())
                    };
                }).ToArray()),
                ["tenants"] = new JsonArray(user.Tenants.Select(x => (JsonNode)new JsonObject
                {
                    ["tenantId"] = x.TenantId,
                    ["name"] = x.TenantName,
                    ["createdUtc"] = _store.FindTenant(x.TenantId)?.CreatedUtc,
                    ["modifiedUtc"] = _store.FindTenant(x.TenantId)?.ModifiedUtc
                }).ToArray()),
                ["groups"] = new JsonArray(user.Groups.Select(x => (JsonNode)new JsonObject
                {
                    ["groupId"] = x.GroupId,
                    ["name"] = x.Name,
                    ["createdUtc"] = x.CreatedUtc,
                    ["modifiedUtc"] = x.ModifiedUtc,
                    ["tenantId"] = x.TenantId
                }).ToArray()),
                ["customFieldValues"] = new JsonArray(user.CustomFieldValues.Select(x => (JsonNode)new JsonObject
                {
                    ["customFieldId"] = x.CustomFieldId,
                    ["value"] = x.Value,
                    ["tenantId"] = x.TenantId
                }).ToArray())
            };
        }

        private static JsonArray ToJson(IEnumerable<AuthClaimModel> claims)
        {
            return new JsonArray(claims.Select(x => (JsonNode)new JsonObject { ["type"] = x.Type, ["value"] = x.Value }).ToArray());
        }

        /// <summary>
        /// Keeps only the selected fields of each object, as GraphQL answers.
        /// </summary>
        private static JsonNode Project(JsonNode node, GraphQLSelectionSet selectionSet)
        {
            if (node == null || selectionSet == null)
            {
                return node;
            }
            if (node is JsonArray array)
            {
                return new JsonArray(array.Select(x => Project(x?.DeepClone(), selectionSet)).ToArray());
            }

            var result = new JsonObject();
            // As at the root, fragments in nested selections are skipped here, unlike a GraphQL
            // server, which merges their fields in.
            foreach (var field in selectionSet.Selections.OfType<GraphQLField>())
            {
                result[(field.Alias?.Name ?? field.Name).StringValue] = Project(node[field.Name.StringValue]?.DeepClone(), field.SelectionSet);
            }
            return result;
        }

        /// <summary>
        /// The sync filters of a field's arguments; the client writes the date in the invariant culture.
        /// </summary>
        private static BaseSyncParams GetSyncParams(GraphQLField field)
        {
            var syncParams = new BaseSyncParams
            {
                DeletedFilter = (int)Enum.Parse<GraphQLUserSyncFilterEnum>(GetString(field, "deletedFilter") ?? nameof(GraphQLUserSyncFilterEnum.ExcludeDeleted)),
                ModifiedUtcDate = DateTime.Parse(GetString(field, "modifiedUtcDate") ?? DateTime.MinValue.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture),
                Take = int.Parse(GetString(field, "take") ?? "0"),
                Skip = int.Parse(GetString(field, "skip") ?? "0")
            };
            syncParams.TenantIds.AddRange(GetStrings(field, "tenantIds"));
            return syncParams;
        }

        private static GraphQLValue GetArgument(GraphQLField field, string name)
        {
            return field.Arguments?.ValueFor(name);
        }

        /// <summary>
        /// An argument given as a variable falls to the default case and reads as null, so the
        /// field's own default takes its place, whereas a GraphQL server would use the variable's
        /// value; only handleRoleEntities looks its argument up in the variables.
        /// </summary>
        private static string GetString(GraphQLField field, string name)
        {
            switch (GetArgument(field, name))
            {
                case GraphQLStringValue stringValue:
                    return (string)stringValue.Value;
                case GraphQLIntValue intValue:
                    return (string)intValue.Value;
                case GraphQLEnumValue enumValue:
                    return enumValue.Name.StringValue;
                default:
                    return null;
            }
        }

        private static List<string> GetStrings(GraphQLField field, string name)
        {
            // A list given as a variable, or holding items other than string literals, comes out
            // empty or shortened here, unlike a GraphQL server, which would resolve the variable
            // and coerce the items.
            var listValue = GetArgument(field, name) as GraphQLListValue;
            return listValue?.Values?.OfType<GraphQLStringValue>().Select(x => (string)x.Value).ToList() ?? new List<string>();
        }
    }
}
