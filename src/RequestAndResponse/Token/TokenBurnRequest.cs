/*
 * Body posted to token/burn: the player id and token entries, each written by ITokenObject's
 * runtime-type converter.
 */
using Beldezo.Net.Client.Protocol.DTO;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Token
{
    public class TokenBurnRequest
    {
        public string PlayerId { get; }

        public ITokenObject[] TokenObjects { get; }

        public TokenBurnRequest(string playerId, ITokenObject[] tokenObjects)
        {
            PlayerId = playerId;
            TokenObjects = tokenObjects;
        }
    }
}
