/*
 * Exposes the current date and current day through an interface, so an implementation supplies the
 * clock.
 */
using System;

namespace PelveTix.Auth.Contract.Helpers
{
    public interface IAuthContractDateTimeProvider
    {
        DateTime Now();
        DateTime Today();
    }
}
