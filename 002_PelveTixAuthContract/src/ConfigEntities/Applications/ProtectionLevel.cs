/*
 * Declares three application protection levels; Protected is value 0 and therefore the default.
 */
namespace PelveTix.Auth.Contract.ConfigEntities.Applications
{
    public enum ProtectionLevel
    {
        Protected,
        Private,
        Public,
    }
}
