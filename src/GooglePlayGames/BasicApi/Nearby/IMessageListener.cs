namespace GooglePlayGames.BasicApi.Nearby
{
    // <summary>
    // Listener for remote Nearby messages and connection events. Register
    // instances of this interface with <see cref="INearbyConnectionClient.SendReliable"/>
    // to receive incoming messages, or when the remote client disconnects.
    // </summary>
    public interface IMessageListener
    {
        // <summary>
        // Called when a remote message is received.
        // </summary>
        // <param name="remoteEndpointId">Remote endpoint identifier.</param>
        // <param name="data">Data received, acts as an opaque buffer to client applications.</param>
        // <param name="isReliableMessage">If set to <c>true</c> is reliable message.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        // <summary>
        // Called when a remote client disconnects.
        // </summary>
        // <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
