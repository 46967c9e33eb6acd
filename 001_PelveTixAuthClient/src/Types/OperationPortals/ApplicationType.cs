/*
 * Application kind with default values from 0; Undefined displays as empty, and PalletScale
 * displays as Pallet scale.
 */
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Auth.Client.Types.OperationPortals
{
    public enum ApplicationType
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
