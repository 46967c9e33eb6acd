/*
 * Tests ReportInfoSqlConnectionParser. A connection string is split into Source, Name, UserId and
 * Password, and every key except Password is kept in Params in input order. A key given twice
 * makes TryParse return null.
 */
using PelveTix.Auth.Client.Code.Services;
using Xunit;

namespace PelveTix.Auth.Tests
{
    public class ReportInfoSqlConnectionParserTests
    {
        [Fact]
        public void TryParse_FillsFieldsAndKeepsThePasswordOutOfParams()
        {
            // The space after the first semicolon checks that keys are trimmed before they are
            // matched.
            var connection = new ReportInfoSqlConnectionParser("Data Source=db1; Initial Catalog=Reports;User ID=sa;Password=secret;Encrypt=true").TryParse();

            Assert.Equal("db1", connection.Source);
            Assert.Equal("Reports", connection.Name);
            Assert.Equal("sa", connection.UserId);
            Assert.Equal("secret", connection.Password);
            Assert.Equal(new[] { "Data Source", "Initial Catalog", "User ID", "Encrypt" }, connection.Params.Keys);
        }

        [Fact]
        public void TryParse_GivesNullForARepeatedKey()
        {
            Assert.Null(new ReportInfoSqlConnectionParser("Data Source=a;Data Source=b").TryParse());
        }
    }
}
