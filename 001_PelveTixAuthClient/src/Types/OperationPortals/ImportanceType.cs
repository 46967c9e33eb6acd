/*
 * Importance level from Low at 1 to Critical at 4, with Undefined at 0.
 */
namespace PelveTix.Auth.Client.Types.OperationPortals
{
    public enum ImportanceType
    {
        Undefined = 0,
        Low = 1,        
        Medium = 2,
        High = 3,
        Critical = 4
    }
}
