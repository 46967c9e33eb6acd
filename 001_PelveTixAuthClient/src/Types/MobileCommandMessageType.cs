namespace PelveTix.Auth.Client.Types
{
    /// <summary>
    /// The kind of a command message.
    /// </summary>
    public enum MobileCommandMessageType
    {
        ImageData
    }
}
