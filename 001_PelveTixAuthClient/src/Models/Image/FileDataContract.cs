using PelveTix.Auth.Client.Types.FileStorage;

namespace PelveTix.Auth.Client.Models.Image
{
    /// <summary>
    /// A file sent as Base64 text to the file storage.
    /// </summary>
    public class FileDataContract
    {
        public string ContractBuildVersion { get; set; }
        public string FileName { get; set; }
        public string DataAsBase64 { get; set; }
        public FileEntityType FileEntityType { get; set; }
        public FileStorageType FileStorageType { get; set; }
    }
}
