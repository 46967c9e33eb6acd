/*
 * Checks the helpers of AuthApiHelper without a server. The tests cover taking the last part of a
 * composed id, getting a user id back from a hidden user name, building a request URL with query
 * values, refusing enums when converting to a string, and escaping user text placed inside GraphQL
 * query text. The static helpers need no instance, and one helper built on the Newtonsoft
 * converter serves the instance tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Client.Code.ApiClients.GraphQL;
using PelveTix.Auth.Client.Types;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Tests.Helpers;
using Xunit;

namespace PelveTix.Auth.Tests
{
    public class AuthApiHelperTests
    {
        private readonly AuthApiHelper _helper = new AuthApiHelper(new NewtonsoftJsonConverter());

        [Fact]
        public void IdParts_GiveBackTheUniqueId()
        {
            // The id is composed from four parts with "42" last, and the helper must return only
            // that last part, both as text and as an int.
            var id = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.VPAuthMvc, ConfigEntityType.AuthUser, "42");

            Assert.Equal("42", AuthApiHelper.GetLastIdPart(id));
            Assert.Equal(42, AuthApiHelper.GetLastIdPartAsInt(id));
            // A last part that does not parse as a number gives -1 rather than an exception.
            Assert.Equal(-1, AuthApiHelper.GetLastIdPartAsInt("User_abc"));
        }

        [Fact]
        public void HiddenUserName_GivesBackTheUserId()
        {
            // The ";x" appended after the hidden name must not leak into the returned id, and a
            // name that was never hidden gives null.
            Assert.Equal("U7", AuthApiHelper.GetUserIdFromHiddenUserName(AuthApiHelper.GetHiddenUserName("U7") + ";x"));
            Assert.Null(AuthApiHelper.GetUserIdFromHiddenUserName("plain"));
        }

        [Fact]
        public void GetRequestUrl_EscapesValuesAndWritesBoolsAndArrays()
        {
            var queryParams = new List<Tuple<string, object>>
            {
                new Tuple<string, object>("a b", "x&y"),
                new Tuple<string, object>("flag", true),
                new Tuple<string, object>("ids", new[] { 1, 2 }),
                new Tuple<string, object>("none", null)
            };

            // Worked example: key "a b" and value "x&y" become a%20b=x%26y, true is written in
            // lower case, and the array {1, 2} is joined as "1,2" with the comma escaped to %2C. A
            // null value gives an empty value, and the trailing slash of the base and the leading
            // slash of the path merge into one slash.
            Assert.Equal("http://host/api/x?a%20b=x%26y&flag=true&ids=1%2C2&none=", _helper.GetRequestUrl("http://host/", "/api/x", queryParams));
        }

        [Fact]
        public void ConvertToString_RefusesEnums()
        {
            // Assert.Throws matches the exact type, so the helper must throw System.Exception
            // itself and not a subclass.
            Assert.Throws<Exception>(() => _helper.ConvertToString(ResponseStatusType.Success, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void GraphQLQueries_EscapeQuotesAndBackslashes()
        {
            var query = GraphQLAuthQueries.ValidateUserQuery("c", "a\"b", "x\\y");

            // As plain text the expected fragment is userName: "a\"b", so the quote in the name is
            // escaped with one backslash, and the backslash in the password is doubled.
            Assert.Contains("userName: \"a\\\"b\"", query);
            Assert.Contains("password: \"x\\\\y\"", query);
        }
    }
}
