/*
 * Deployment stage of an application; Undefined shows an empty display name.
 */
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Auth.Client.Types.OperationPortals
{
    public enum ApplicationEnvironment
    {
        [Display(Name = "")]
        Undefined,
        Develop,
        Stage,
        Production
    }
}
