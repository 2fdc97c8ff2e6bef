/*
 * Checks minting, inventory, burning and token mutation against the shared service. Each fact
 * makes its own player through PlayerWithMintedTokens, which mints two "Coin" entries and one
 * "Gem" entry. The two "FT" entries are expected to stack into one token id holding 2, while the
 * "NFT" entry gets its own id. Inventories are compared as a "tokenId:amount" string, in the order
 * the service lists them.
 */
using System.Linq;
using System.Threading.Tasks;
using Beldezo.Net.Client.Protocol.DTO;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Player;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Template;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Token;
using Xunit;

namespace Beldezo.Net.Client.Tests
{
    public class TokenTests : IClassFixture<ServiceFixture>
    {
        private readonly Client _client;

        public TokenTests(ServiceFixture service)
        {
            _client = service.NewClient();
        }

        private async Task<(string playerId, int coin, int gem)> PlayerWithMintedTokens(string uniqueId)
        {
            // Unique ids must differ between facts that share the fixture, because the service
            // refuses a unique id that is already taken.
            var player = await _client.PlayerCreate(new PlayerCreateRequest(uniqueId, new { }));
            var coin = await _client.TemplateCreate(new TemplateCreateRequest("Coin", "10", "FT", new Props(new { }, new { })));
            var gem = await _client.TemplateCreate(new TemplateCreateRequest("Gem", "10", "NFT", new Props(new { }, new { })));
            var props = new Props(new { shine = 1 }, new { });
            var ids = await _client.TokenMint(new TokenMintRequest(player.PlayerId, new ITokenMintObject[]
            {
                new TokenMintObject(coin.TemplateId, props), new TokenMintObject(coin.TemplateId, props), new TokenMintObject(gem.TemplateId, props)
            }, new { }));
            Assert.Equal(3, ids.Count);
            Assert.Equal(ids[0], ids[1]);
            Assert.NotEqual(ids[0], ids[2]);
            return (player.PlayerId, ids[0], ids[2]);
        }

        private async Task<string> Inventory(string playerId)
        {
            var inventory = await _client.PlayerGetInventory(new PlayerGetInventoryRequest(playerId));
            return string.Join(",", inventory.Select(t => $"{t.TokenId}:{t.Amount}"));
        }

        [Fact]
        public async Task MintedTokensShowInInventoryAndBurnTakesThemOff()
        {
            var (playerId, coin, gem) = await PlayerWithMintedTokens("miner");
            // Inventory lists tokens by ascending id, and the coin was minted first, so it comes
            // before the gem.
            Assert.Equal($"{coin}:2,{gem}:1", await Inventory(playerId));

            await _client.TokenBurn(new TokenBurnRequest(playerId, new ITokenObject[] { new FTTokenObject(coin, 1), new NFTokenObject(gem) }));

            Assert.Equal($"{coin}:1", await Inventory(playerId));
            // Only 1 coin is left, so a burn of 2 is refused.
            await Assert.ThrowsAsync<BeldezoClientException>(() => _client.TokenBurn(new TokenBurnRequest(playerId, new ITokenObject[] { new FTTokenObject(coin, 2) })));
        }

        [Fact]
        public async Task MutateSucceedsForAHeldTokenAndIsRefusedForAnUnknownOne()
        {
            var (_, coin, _) = await PlayerWithMintedTokens("crafter");

            await _client.TokenMutate(new TokenMutateRequest(coin, new { shine = 2 }));

            // No token has id 9999 here, so the service refuses the mutate.
            await Assert.ThrowsAsync<BeldezoClientException>(() => _client.TokenMutate(new TokenMutateRequest(9999, new { shine = 2 })));
        }
    }
}
