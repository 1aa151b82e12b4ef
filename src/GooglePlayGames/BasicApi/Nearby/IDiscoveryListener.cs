namespace GooglePlayGames.BasicApi.Nearby
{
    // <summary>
    // Listener for remote Nearby client endpoint discovery. Register instances of this
    // interface with <see cref="INearbyConnectionClient.StartAdvertising"/> to
    // allow other clients to discover this application instance.
    // </summary>
    public interface IDiscoveryListener
    {
        // <summary>
        // Called when a remote endpoint is discovered.
        // </summary>
        // <param name="discoveredEndpoint">The endpoint for the remote client that was discovered.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        // <summary>
        // Called when connection to the advertising client is lost. Called when the WiFi carrier
        // goes down, or when the advertising client disconnects from this device.
        // </summary>
        // <param name="lostEndpointId">Lost endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
