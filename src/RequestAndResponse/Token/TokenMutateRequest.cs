/*
 * Body put to token/mutate: one token id with an object-typed Props written by its runtime shape.
 */
namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Token
{
    public class TokenMutateRequest
    {
        public int TokenId { get; }

        public object Props { get; }

        public TokenMutateRequest(int tokenId, object props)
        {
            TokenId = tokenId;
            Props = props;
        }
    }
}
