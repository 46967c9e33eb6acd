/*
 * Visibility of stored files: public, admin hidden, or admin hidden and encrypted.
 */
namespace PelveTix.Auth.Client.Types.FileStorage
{
    public enum FileStorageType
    {
        Undefined = 0,
        Public = 1,
        AdminHidden = 2,
        AdminHiddenEncrypted = 3

    }
}
