/*
 * Builds and reads the auth client's JSON HTTP traffic, and holds small string rules for user ids
 * and user names. The instance methods share one injected IAuthContractJsonConverter.
 * GetRequestBodyStringContent and GetHttpContentAsJson serialize outgoing bodies, and
 * ReadObjectResponse deserializes replies into an ObjectResponseResult. GetRequestUrl joins a base
 * URL, a path and escaped query pairs, passing each value through ConvertToString with the
 * invariant culture. The static helpers parse underscore-separated ids, build and unpack the
 * "UserId:" name form, and turn exceptions into readable text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    public class AuthApiHelper
    {
        /// <summary>
        /// The single converter used for every body serialization and response deserialization. It
        /// is not null-checked, so a null converter fails only when a JSON method runs.
        /// </summary>
        private IAuthContractJsonConverter _jsonConverter;

        public AuthApiHelper(IAuthContractJsonConverter jsonConverter)
        {
            _jsonConverter = jsonConverter;
        }

        /// <summary>
        /// Returns the piece after the last underscore, so "a_b_12" gives "12". An id without an
        /// underscore comes back unchanged, "ab_" gives an empty string, and a null id throws on
        /// Split.
        /// </summary>
        public static string GetLastIdPart(string id)
        {
            var result = id;
            var splitted = result.Split('_');
            if (splitted.Length > 1)
            {
                result = splitted.ElementAt(splitted.Length - 1);
            }
            return result;
        }

        /// <summary>
        /// Uses the same split as GetLastIdPart, then parses the tail: "order_42" gives 42,
        /// "order_x" gives -1, and "7" parses directly to 7.
        /// </summary>
        public static int GetLastIdPartAsInt(string id)
        {
            var result = id;
            var splitted = result.Split('_');
            if (splitted.Length > 1)
            {
                result = splitted.ElementAt(splitted.Length - 1);
            }
            var intResult = 0;
            if (int.TryParse(result, out intResult))
            {
                return intResult;
            }
            return -1;
        }

        /// <summary>
        /// Prepends the prefix, so "42" becomes "UserId:42". GetUserIdFromHiddenUserName reverses
        /// this.
        /// </summary>
        public static string GetHiddenUserName(string userId)
        {
            return GetHiddenUserNameIdPrefix() + userId;
        }

        public static string GetHiddenUserNameIdPrefix()
        {
            return "UserId:";
        }

        /// <summary>
        /// Splits on the prefix, commas and semicolons, drops empty pieces and returns the first,
        /// so "UserId:42;x" gives "42". Text placed before the prefix is what comes back. A bare
        /// "UserId:" and a name without the prefix both yield null.
        /// </summary>
        public static string GetUserIdFromHiddenUserName(string userName)
        {
            if (userName.Contains(GetHiddenUserNameIdPrefix()))
            {
                var splitChars = new string[] { GetHiddenUserNameIdPrefix(), ",", ";" };
                var splittedUserName = userName.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                if (splittedUserName.Length >= 1)
                {
                    return splittedUserName[0];
                }
            }
            return null;
        }

        public static string GetHiddenTestPassword()
        {
            return "HIDDEN_TEST_PASSWORD_PLACEHOLDER";
        }
        public static string GetHiddenExternalProviderPassword()
        {
            return "HIDDEN_EXTERNAL_PROVIDER_PASSWORD_PLACEHOLDER";
        }

        /// <summary>
        /// Any non-empty name holding both '@' and '.' counts, in either order, so "a.b@c" is true
        /// and "a@b" is false.
        /// </summary>
        public static bool IsUserNameEmail(string userName)
        {
            if (!string.IsNullOrEmpty(userName))
            {
                if (userName.Contains("@") && userName.Contains("."))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks only the outer message. Any other input, including null, yields null, so callers
        /// need a fallback.
        /// </summary>
        public static string GetFriendlyUserErrorMessage(Exception ex)
        {
            if (ex != null)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    if (ex.Message.Contains("Error when trying to get Access Token"))
                    {
                        return "Can't connect to auth-server!";
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Appends the messages of up to three nested inner exceptions, each on a new line. Deeper
        /// levels are dropped.
        /// </summary>
        public string HandleExceptionToString(Exception exception)
        {
            var errorMessage = exception.Message;
            if (exception.InnerException != null)
            {
                errorMessage += @Environment.NewLine + "InnerException: " + exception.InnerException.Message;
                if (exception.InnerException.InnerException != null)
                {
                    errorMessage += @Environment.NewLine + ", " + exception.InnerException.InnerException.Message;
                    if (exception.InnerException.InnerException.InnerException != null)
                    {
                        errorMessage += @Environment.NewLine + ", " + exception.InnerException.InnerException.InnerException.Message;
                    }
                }
            }
            return errorMessage;
        }

        /// <summary>
        /// Blocks on the async reads. A null response or null content yields default(T) with empty
        /// text instead of throwing. Text carries the raw body only when readResponseAsString is
        /// true.
        /// </summary>
        public ObjectResponseResult<T> ReadObjectResponse<T>(HttpResponseMessage response, bool readResponseAsString = false)
        {
            if (response == null || response.Content == null)
            {
                return new ObjectResponseResult<T>(default(T), string.Empty);
            }

            if (readResponseAsString)
            {
                // This read is outside the try, so read failures propagate unwrapped. Only
                // deserialization failures are wrapped with the target type name.
                var responseText = response.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                try
                {
                    var typedBody = _jsonConverter.DeserializeObject<T>(responseText);
                    return new ObjectResponseResult<T>(typedBody, responseText);
                }
                catch (Exception exception)
                {
                    var message = "Could not deserialize the response body string as " + typeof(T).FullName + ".";
                    throw new Exception(message, exception);
                }
            }
            else
            {
                try
                {
                    // Here the stream read and the deserialization are both inside the try, so
                    // either failure becomes the wrapped exception, with the original kept as the
                    // inner exception.
                    using (var responseStream = response.Content.ReadAsStreamAsync().ConfigureAwait(false).GetAwaiter().GetResult())
                    using (var streamReader = new StreamReader(responseStream))
                    {
                        var reponseString = streamReader.ReadToEnd();
                        var typedBody = _jsonConverter.DeserializeObject<T>(reponseString);
                        return new ObjectResponseResult<T>(typedBody, string.Empty);
                    }
                }
                catch (Exception exception)
                {
                    var message = "Could not deserialize the response body stream as " + typeof(T).FullName + ".";
                    throw new Exception(message, exception);
                }
            }
        }

        /// <summary>
        /// StringContent defaults to text/plain, so the header is replaced. The parsed value has no
        /// charset, unlike GetHttpContentAsJson, which sends application/json with charset utf-8.
        /// </summary>
        public StringContent GetRequestBodyStringContent(object body)
        {
            var serializedObject = _jsonConverter.SerializeObject(body);
            var requestBodyStringContent = new StringContent(serializedObject);
            requestBodyStringContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");
            return requestBodyStringContent;
        }

        public HttpContent GetHttpContentAsJson(object value)
        {
            var serializedObject = _jsonConverter.SerializeObject(value);
            return new StringContent(serializedObject, Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// Only trailing slashes of baseUrl are trimmed, so requestUri should start with '/'. For
        /// example, base "srv/", path "/api/x" and the pairs (a,1),(b,true) give
        /// "srv/api/x?a=1&amp;b=true". Repeated keys are kept as separate pairs, and a null value
        /// becomes "key=".
        /// </summary>
        public string GetRequestUrl(string baseUrl, string requestUri, List<Tuple<string, object>> queryParams = null)
        {
            var urlBuilder = new StringBuilder();
            urlBuilder.Append(baseUrl?.TrimEnd('/')).Append(requestUri);

            if (queryParams != null && queryParams.Count > 0)
            {
                urlBuilder.Append("?");
                var index = 0;
                foreach (var queryParam in queryParams)
                {
                    if (index > 0)
                    {
                        urlBuilder.Append("&");
                    }
                    var queryKey = queryParam.Item1;
                    var queryValue = queryParam.Item2;

                    urlBuilder.Append(Uri.EscapeDataString(queryKey) + "=")
                        .Append(Uri.EscapeDataString(ConvertToString(queryValue, CultureInfo.InvariantCulture)));
                    index++;
                }
            }

            return urlBuilder.ToString();
        }

        public string ConvertToString(object value, CultureInfo cultureInfo)
        {
            if (value == null)
            {
                return "";
            }

            if (value is Enum)
            {
                var name = Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null)
                    {
                        throw new Exception("Enums not supported yet in rest request! Todo: Fix this!");
                    }

                    var converted = Convert.ToString(Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), cultureInfo));
                    return converted == null ? string.Empty : converted;
                }
            }
            else if (value is bool)
            {
                // Bools are lowercased, so true is sent as "true" rather than "True".
                return Convert.ToString((bool)value, cultureInfo).ToLowerInvariant();
            }
            else if (value is byte[])
            {
                return Convert.ToBase64String((byte[])value);
            }
            else if (value.GetType().IsArray)
            {
                // OfType<object> skips null elements, so the object[] {1, null, 2} gives "1,2".
                // Each element is converted recursively.
                var array = ((Array)value).OfType<object>();
                return string.Join(",", array.Select(o => ConvertToString(o, cultureInfo)));
            }

            // All remaining types fall back to Convert.ToString with the given culture. A null
            // result becomes an empty string.
            var result = Convert.ToString(value, cultureInfo);

            return result == null ? "" : result;
        }
    }

    /// <summary>
    /// Pairs the deserialized body with its raw text. Text is empty unless ReadObjectResponse read
    /// the body as a string.
    /// </summary>
    public struct ObjectResponseResult<T>
    {
        public ObjectResponseResult(T responseObject, string responseText)
        {
            Object = responseObject;
            Text = responseText;
        }

        public T Object { get; }

        public string Text { get; }
    }
}
