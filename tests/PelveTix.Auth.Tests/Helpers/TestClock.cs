using System;
using PelveTix.Auth.Contract.Helpers;

namespace PelveTix.Auth.Tests.Helpers
{
    /// <summary>
    /// The caller's clock in the tests, set by hand; the system clock until it is.
    /// </summary>
    public class TestClock : IAuthContractDateTimeProvider
    {
        public DateTime? FixedNow { get; set; }

        public DateTime Now()
        {
            return FixedNow ?? DateTime.Now;
        }

        public DateTime Today()
        {
            return Now().Date;
        }
    }
}
