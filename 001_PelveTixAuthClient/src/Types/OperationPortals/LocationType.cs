/*
 * Whether something is internal or external; Undefined has the value 0.
 */
namespace PelveTix.Auth.Client.Types.OperationPortals
{
    public enum LocationType
    {
        Undefined = 0,
        Internal = 1,        
        External = 2,      
    }
}
