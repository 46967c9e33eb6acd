namespace PelveTix.Auth.Client.Types
{
    /// <summary>
    /// Outcome of a web contract; FailureUnhandled until the server sets another.
    /// </summary>
    public enum ResponseStatusType
    {
        FailureUnhandled,
        Success
    }
}
