using System;
using PelveTix.Auth.Contract.Helpers;

namespace PelveTix.Auth.Client.Example
{
    /// <summary>
    /// The caller's clock: the system clock.
    /// </summary>
    public class SystemDateTimeProvider : IAuthContractDateTimeProvider
    {
        public DateTime Now()
        {
            return DateTime.Now;
        }

        public DateTime Today()
        {
            return DateTime.Today;
        }
    }
}
