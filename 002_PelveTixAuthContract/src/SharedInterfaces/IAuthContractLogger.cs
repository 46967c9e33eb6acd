using System;

namespace PelveTix.Auth.Contract.SharedInterfaces
{
    /// <summary>
    /// Logger handed in by the library's caller.
    /// </summary>
    public interface IAuthContractLogger
    {
        void LogDebug(string message);
        void LogWarning(string message);
        void LogError(string message);
        void LogError(string message, Exception exception);
    }
}
