namespace PelveTix.Auth.Contract.ConfigEntities
{
    /// <summary>
    /// The entity part of a config id.
    /// </summary>
    public enum ConfigEntityType
    {
        AuthUser,
        AuthAccount,
        User,
        Group
    }
}
