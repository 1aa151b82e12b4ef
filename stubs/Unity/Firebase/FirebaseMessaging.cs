// Stand-in for Firebase Cloud Messaging (Firebase.Messaging): the device's registration token is made
// once per run, and each handler that subscribes to TokenReceived gets it at once. No push message
// arrives here, so MessageReceived only keeps its handlers.
using System;

namespace Firebase.Messaging
{
    public sealed class TokenReceivedEventArgs : EventArgs
    {
        internal TokenReceivedEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; private set; }
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
    }

    public static class FirebaseMessaging
    {
        private static readonly string token = Guid.NewGuid().ToString("N") + ":standin-" + Guid.NewGuid().ToString("N").Substring(0, 16);
        private static EventHandler<TokenReceivedEventArgs> tokenReceived;
        private static EventHandler<MessageReceivedEventArgs> messageReceived;

        /// <summary>
        /// Subscribing delivers the token to the new handler right away; handlers subscribed before
        /// are not called again.
        /// </summary>
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived
        {
            add
            {
                tokenReceived += value;
                if (value != null)
                {
                    value(null, new TokenReceivedEventArgs(token));
                }
            }
            remove
            {
                tokenReceived -= value;
            }
        }

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived
        {
            add
            {
                messageReceived += value;
            }
            remove
            {
                messageReceived -= value;
            }
        }
    }
}
