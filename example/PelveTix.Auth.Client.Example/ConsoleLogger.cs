/*
 * Writes warnings and errors to the console under a tag and drops debug messages.
 */
using System;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Example
{
    /// <summary>
    /// The caller's logger: warnings and errors go to the console.
    /// </summary>
    public class ConsoleLogger : IAuthContractLogger
    {
        /// <summary>
        /// The body is empty, so nothing at debug level is shown.
        /// </summary>
        public void LogDebug(string message)
        {
        }

        public void LogWarning(string message)
        {
            Console.WriteLine("  [warning] " + message);
        }

        public void LogError(string message)
        {
            Console.WriteLine("  [error] " + message);
        }

        /// <summary>
        /// Only the message is printed; the exception and its stack trace are not written anywhere.
        /// </summary>
        public void LogError(string message, Exception exception)
        {
            Console.WriteLine("  [error] " + message);
        }
    }
}
