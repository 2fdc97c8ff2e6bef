/*
 * Mint reply read from a JSON array of integers.
 */
using System.Collections.Generic;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Token
{
    public class TokenMintResponse : List<int>
    {
        public TokenMintResponse()
        {
        }
    }
}
