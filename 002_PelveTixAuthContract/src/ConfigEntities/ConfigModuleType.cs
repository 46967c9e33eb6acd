namespace PelveTix.Auth.Contract.ConfigEntities
{
    /// <summary>
    /// The module part of a config id.
    /// </summary>
    public enum ConfigModuleType
    {
        VPAuthMvc,
        FenteVia
    }
}
