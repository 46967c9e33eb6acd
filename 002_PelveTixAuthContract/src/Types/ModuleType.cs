/*
 * Declares three module kinds; Base is value 0 and therefore the default.
 */
namespace PelveTix.Auth.Contract.Types
{
    public enum ModuleType
    {
        Base,
        Module,
        Custom
    }
}
