/*
 * Inventory reply read straight from a JSON array, one TokenInfo per element.
 */
using Beldezo.Net.Client.Protocol.DTO;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Player
{
    using System.Collections.Generic;

    public class PlayerGetInventoryResponse : List<TokenInfo>
    {
        public PlayerGetInventoryResponse()
        {
        }
    }
}
