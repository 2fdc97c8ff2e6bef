/*
 * Query for player/get-inventory; PlayerId is sent as the playerid parameter.
 */
namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Player
{
    public class PlayerGetInventoryRequest
    {
        public string PlayerId { get; }

        public PlayerGetInventoryRequest(string playerId)
        {
            PlayerId = playerId;
        }
    }
}
