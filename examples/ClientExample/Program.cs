/*
 * Runs against the service at the given URL. It creates a player with a random unique id, an "FT"
 * gold template capped at 1000 and an "NFT" sword template capped at 10, then lists, mints,
 * mutates and burns, printing each result. The token ids that TokenMint returns are kept in mint
 * order and used by index for the later mutate and burns, so the order of the mint list matters.
 * The run ends with a burn that should be refused, and the refusal is caught and printed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Beldezo.Net.Client;
using Beldezo.Net.Client.Protocol.DTO;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Player;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Template;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Token;

namespace ClientExample
{
    /// <summary>
    /// Calls each public call of Client once, in the order that a game would.
    /// Usage: ClientExample BASE_URL API_KEY
    /// </summary>
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            // Client takes the API key first and the base URL second, the reverse of the argument
            // order; with fewer than two arguments, args[1] throws.
            var client = new Client(args[1], args[0]);
            // Putting this id into the template names lets the name filters below find only this
            // run's templates, even on a service that already holds others.
            var uniqueId = "player-" + Guid.NewGuid().ToString("N");

            var player = await client.PlayerCreate(new PlayerCreateRequest(uniqueId, new { nickname = "Ana" }));
            Console.WriteLine($"PlayerCreate: player id {player.PlayerId}");
            Console.WriteLine($"GetPlayerIdForUniqueId: {await client.GetPlayerIdForUniqueId(uniqueId)}");

            // Props takes the immutable object first and the mutable one second; the cap is passed
            // as a string.
            var gold = await client.TemplateCreate(new TemplateCreateRequest("Gold " + uniqueId, "1000", "FT", new Props(new { symbol = "GLD" }, new { price = 10 })));
            var sword = await client.TemplateCreate(new TemplateCreateRequest("Sword " + uniqueId, "10", "NFT", new Props(new { damage = 7 }, new { level = 1 })));
            Console.WriteLine($"TemplateCreate: FT template {gold.TemplateId}, NFT template {sword.TemplateId}");

            foreach (var template in await client.TemplateGetList(new TemplateGetRequest(0, 10, uniqueId)))
                Console.WriteLine($"TemplateGetList: {template.Id} {template.Name} {template.Type} cap {template.Cap} supply {template.TotalSupply} immutable {template.Props.Immutable} mutable {template.Props.Mutable}");
            foreach (var template in await client.TemplateGetListTyped<SwordProps>(new TemplateGetRequest(0, 1, "Sword " + uniqueId)))
                Console.WriteLine($"TemplateGetListTyped: {template.Name} damage {template.Props.Immutable.Damage} level {template.Props.Mutable.Level}");

            var coinProps = new Props(new { minted = "today" }, new { });
            // One id comes back per entry, in entry order, so tokenIds[3] is the sword; the tests
            // expect repeated "FT" entries for one player to share one id.
            var tokenIds = await client.TokenMint(new TokenMintRequest(player.PlayerId, new ITokenMintObject[]
            {
                new TokenMintObject(gold.TemplateId, coinProps),
                new TokenMintObject(gold.TemplateId, coinProps),
                new TokenMintObject(gold.TemplateId, coinProps),
                new TokenMintObject(sword.TemplateId, new Props(new { forged = "today" }, new { sharp = true }))
            }, new { }));
            Console.WriteLine($"TokenMint: token ids {string.Join(", ", tokenIds)}");
            await PrintInventory(client, player.PlayerId);

            await client.TokenMutate(new TokenMutateRequest(tokenIds[3], new { sharp = false }));
            Console.WriteLine($"TokenMutate: token {tokenIds[3]} changed");
            // The immutable half is sent again unchanged; only level is expected to change.
            await client.TemplateMutate(new TemplateMutateRequest(sword.TemplateId, new Props(new { damage = 7 }, new { level = 2 })));
            Console.WriteLine($"TemplateMutate: template {sword.TemplateId} changed");

            // FTTokenObject burns 2 of the 3 gold, leaving 1, and NFTokenObject burns the whole
            // sword, so the next inventory should show only the gold.
            await client.TokenBurn(new TokenBurnRequest(player.PlayerId, new ITokenObject[] { new FTTokenObject(tokenIds[0], 2), new NFTokenObject(tokenIds[3]) }));
            Console.WriteLine($"TokenBurn: 2 of token {tokenIds[0]} and token {tokenIds[3]}");
            await PrintInventory(client, player.PlayerId);

            try
            {
                // The sword was burned above, so this burn is expected to fail with
                // BeldezoClientException.
                await client.TokenBurn(new TokenBurnRequest(player.PlayerId, new ITokenObject[] { new NFTokenObject(tokenIds[3]) }));
            }
            catch (BeldezoClientException e)
            {
                Console.WriteLine($"Refused: {e.Message}");
            }
        }

        private static async Task PrintInventory(Client client, string playerId)
        {
            var inventory = await client.PlayerGetInventory(new PlayerGetInventoryRequest(playerId));
            Console.WriteLine($"PlayerGetInventory: {string.Join(", ", inventory.Select(t => $"token {t.TokenId} x {t.Amount}"))}");
        }
    }

    public class SwordStats
    {
        public int Damage { get; set; }
    }

    public class SwordLevel
    {
        public int Level { get; set; }
    }

    /// <summary>
    /// The example's own props type for TemplateGetListTyped.
    /// </summary>
    public class SwordProps : BaseProps<SwordStats, SwordLevel>
    {
        public SwordProps(SwordStats immutable, SwordLevel mutable) : base(immutable, mutable)
        {
        }
    }
}
