namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Player
{
    /// <summary>
    /// PlayerId has no setter, so deserialization leaves it null.
    /// </summary>
    public class PlayerGetIdResponse
    {
        public string PlayerId { get; }

        public PlayerGetIdResponse()
        {
        }
    }
}
