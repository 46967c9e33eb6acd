namespace PelveTix.Auth.Contract.SharedInterfaces
{
    /// <summary>
    /// JSON converter handed in by the library's caller.
    /// </summary>
    public interface IAuthContractJsonConverter
    {
        string SerializeObject(object value);
        T DeserializeObject<T>(string value);
    }
}
