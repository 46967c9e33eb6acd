/*
 * Chooses whether a user sync excludes (0) or includes (1) deleted users.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL
{
    public enum GraphQLUserSyncFilterEnum
    {
        ExcludeDeleted = 0,
        IncludeDeleted = 1
    }

}
