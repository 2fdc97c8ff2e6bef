/*
 * Body posted to token/mint: the player id, mint entries that each pair a token id with IProps,
 * and an extra object-typed Props written by its runtime shape.
 */
using Beldezo.Net.Client.Protocol.DTO;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Token
{
    public class TokenMintRequest
    {
        public string PlayerId { get; }

        public ITokenMintObject[] TokenObjects { get; }

        public object Props { get; }

        public TokenMintRequest(string playerId, ITokenMintObject[] tokenObjects, object props)
        {
            PlayerId = playerId;
            TokenObjects = tokenObjects;
            Props = props;
        }
    }
}
