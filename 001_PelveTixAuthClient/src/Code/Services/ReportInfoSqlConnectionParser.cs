/*
 * Builds a ReportInfoSqlConnection from a semicolon-separated connection string by splitting each
 * piece into a trimmed key and value and matching keys by case-insensitive substring. Recognised
 * keys fill named properties. Every pair except a password is also copied into Params. Any
 * exception during parsing makes TryParse return null instead of throwing.
 */
using System;
using System.Linq;

namespace PelveTix.Auth.Client.Code.Services
{
    public class ReportInfoSqlConnectionParser
    {
        /// <summary>
        /// Kept from construction and read only when TryParse runs, so a null string fails there
        /// rather than here.
        /// </summary>
        private String _connectionString;

        public ReportInfoSqlConnectionParser(String connectionString)
        {
            _connectionString = connectionString;
        }

        public ReportInfoSqlConnection TryParse()
        {
            try
            {
                var connection = new ReportInfoSqlConnection();
                var elements = _connectionString.Split(';');

                foreach (var element in elements)
                {
                    var key_value = element.Split('=', 2);

                    // The key ends at the first '=', so a value may itself contain '='; pieces
                    // without any '=' (such as an empty piece from a trailing ';') are skipped.
                    if (key_value.Count() == 2)
                    {
                        var bypass = false;
                        var key = key_value.ElementAt(0);
                        key = key.Trim();

                        var value = key_value.ElementAt(1);
                        value = value.Trim();

                        // Each test is a separate if on the lowered key, so "Data Source" and
                        // "DATA SOURCE" both match, and a key matching several phrases sets each
                        // property.
                        if (key.ToLower().Contains("data source"))
                        {
                            connection.Source = value;
                        }

                        if (key.ToLower().Contains("initial catalog"))
                        {
                            connection.Name = value;
                        }

                        if (key.ToLower().Contains("integrated security"))
                        {
                            connection.IntegratedSecurity = value;
                        }

                        if (key.ToLower().Contains("user id"))
                        {
                            connection.UserId = value;
                        }

                        if (key.ToLower().Contains("password"))
                        {
                            connection.Password = value;
                            // Keeps the password out of Params, so it is held only in the Password
                            // property.
                            bypass = true;
                        }

                        if (!bypass)
                        {
                            // Recognised keys land here as well. For example, "Data
                            // Source=srv;Password=x" gives Source "srv", Params {"Data Source":
                            // "srv"}, Password "x".
                            connection.Params.Add(key, value);
                        }
                    }
                }

                return connection;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
