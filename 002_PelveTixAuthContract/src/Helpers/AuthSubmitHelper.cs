using System;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Auth.Contract.Helpers
{
    /// <summary>
    /// Behaviour shared by the senders of submit messages.
    /// </summary>
    public static class AuthSubmitHelper
    {
        /// <summary>
        /// The client side: stamps messages before sending and checks the replies.
        /// </summary>
        public static class Client
        {
            public static void ApplySendMessageBehaviour(AuthSubmitMessageBase message, DateTime requestUtc)
            {
                message.RequestUtc = requestUtc;
            }

            /// <summary>
            /// A missing reply, or one with errors, is not a success.
            /// </summary>
            public static (bool IsSuccess, string ErrorMessage) CheckReceivedMessageForErrors(AuthSubmitMessageBase message)
            {
                if (message == null)
                {
                    return (false, "no message was received!");
                }

                if (message.Errors != null && message.Errors.Count > 0)
                {
                    return (false, string.Join(", ", message.Errors));
                }

                return (true, null);
            }
        }
    }
}
