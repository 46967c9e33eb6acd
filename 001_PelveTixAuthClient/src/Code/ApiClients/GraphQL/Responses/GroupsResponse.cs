/*
 * Deserialization target for a group-sync GraphQL reply: groups_sync holds each group with its
 * tenant, timestamps and custom field values, whose element type is the one from the user reply.
 */
using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL.Responses
{
    /// <summary>
    /// Shape of a group-sync reply, named as the fields of GetGroupsQuery.
    /// </summary>
    public class GroupsResponse
    {
        public List<Group> groups_sync { get; set; }

        public class Group
        {
            public string groupId { get; set; }
            public string tenantId { get; set; }
            public string name { get; set; }
            public DateTime createdUtc { get; set; }
            public DateTime modifiedUtc { get; set; }
            /// <summary>
            /// Nullable, unlike the created and modified times, so a reply may leave it empty.
            /// </summary>
            public DateTime? deletedUtc { get; set; }
            public List<UsersResponse.CustomFieldValue> customFieldValues { get; set; }
        }
    }
}
