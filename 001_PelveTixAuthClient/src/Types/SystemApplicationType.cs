/*
 * Same members and display names as OperationPortals.ApplicationType, with values 0 to 4 in
 * declared order.
 */
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Auth.Client.Types
{
    public enum SystemApplicationType
    {
        [Display(Name = "")]
        Undefined,        
        Web,
        Mobile,
        Printer,
        [Display(Name = "Pallet scale")]
        PalletScale
    }
}
