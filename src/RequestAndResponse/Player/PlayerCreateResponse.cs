namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Player
{
    /// <summary>
    /// The id that the service gave the new player.
    /// </summary>
    public class PlayerCreateResponse
    {
        public string PlayerId { get; set; }

        public PlayerCreateResponse()
        {
        }
    }
}
