using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Tests.Helpers
{
    /// <summary>
    /// The caller's logger in the tests: keeps the errors it is given.
    /// </summary>
    public class TestLogger : IAuthContractLogger
    {
        public List<string> Errors { get; } = new List<string>();

        public void LogDebug(string message)
        {
        }

        public void LogWarning(string message)
        {
        }

        public void LogError(string message)
        {
            Errors.Add(message);
        }

        public void LogError(string message, Exception exception)
        {
            Errors.Add(message);
        }
    }
}
