/*
 * Empty reply type for token/burn; only the OK status carries meaning.
 */
using Beldezo.Net.Client.Protocol.RequestAndResponse.Player;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Token
{
    public class TokenBurnResponse
    {
        public TokenBurnResponse()
        {
        }
    }
}
