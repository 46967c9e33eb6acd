/*
 * Online state of an application; Undefined shows an empty display name.
 */
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Auth.Client.Types.OperationPortals
{
    public enum ApplicationStatus
    {
        [Display(Name = "")]
        Undefined,
        Online,
        Offline
    }
}
