/*
 * Response wrapper carrying the boolean result of a user validation.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL.Responses
{
    public class ValidateUserResponse
    {
        public bool validateUser { get; set; }
    }
}
