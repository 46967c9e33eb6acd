namespace PelveTix.Auth.Client.Models.Licenses
{
    /// <summary>
    /// The licence server's answer.
    /// </summary>
    public class LicenseValidationResult
    {
        public bool IsValid { get; set; }
    }
}
