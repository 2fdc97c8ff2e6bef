namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Player
{
    /// <summary>
    /// PlayerId is null when the service knows no player by that unique id.
    /// </summary>
    public class PlayerGetIdResponse
    {
        public string PlayerId { get; set; }

        public PlayerGetIdResponse()
        {
        }
    }
}
