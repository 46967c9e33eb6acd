namespace PelveTix.Auth.Contract.ConfigEntities
{
    /// <summary>
    /// Builds config ids whose last part, after the last '_', is the unique id.
    /// </summary>
    public static class ConfigIdHelper
    {
        public static string GetId(string prefix, ConfigModuleType moduleType, ConfigEntityType entityType, string uniqueId)
        {
            return prefix + "_" + moduleType + "_" + entityType + "_" + uniqueId;
        }
    }
}
