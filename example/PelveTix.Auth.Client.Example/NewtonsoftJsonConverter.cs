/*
 * Hands the library's serialize and deserialize calls straight to Newtonsoft.Json's JsonConvert
 * with its default settings.
 */
using Newtonsoft.Json;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Example
{
    /// <summary>
    /// The caller's JSON converter, on Newtonsoft.Json.
    /// </summary>
    public class NewtonsoftJsonConverter : IAuthContractJsonConverter
    {
        public string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public T DeserializeObject<T>(string value)
        {
            // Malformed JSON makes JsonConvert throw, and the exception passes on to the caller.
            return JsonConvert.DeserializeObject<T>(value);
        }
    }
}
