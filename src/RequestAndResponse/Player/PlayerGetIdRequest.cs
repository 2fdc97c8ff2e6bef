/*
 * Query for player/get-id; UniqueId is sent as the uniqueid parameter.
 */
namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Player
{
    public class PlayerGetIdRequest
    {
        public string UniqueId { get; }

        public PlayerGetIdRequest(string uniqueId)
        {
            UniqueId = uniqueId;
        }
    }
}
