/*
 * Empty reply type for token/mutate; success shows only as the OK status.
 */
namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Token
{
    public class TokenMutateResponse
    {
        public TokenMutateResponse()
        {
        }
    }
}
