/*
 * Creates two players and checks that each gets its own non-empty id, that lookup by unique id
 * returns that id, and that an unknown unique id gives null.
 */
using System;
using System.Threading.Tasks;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Player;
using Xunit;

namespace Beldezo.Net.Client.Tests
{
    public class PlayerTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture _service;

        public PlayerTests(ServiceFixture service)
        {
            _service = service;
        }

        [Fact]
        public async Task CreatedPlayersAreFoundByUniqueId()
        {
            var client = _service.NewClient();
            var first = await client.PlayerCreate(new PlayerCreateRequest("alice", new { level = 1 }));
            var second = await client.PlayerCreate(new PlayerCreateRequest("bob", new { level = 2 }));

            Assert.False(string.IsNullOrEmpty(first.PlayerId));
            Assert.NotEqual(first.PlayerId, second.PlayerId);
            Assert.Equal(first.PlayerId, await client.GetPlayerIdForUniqueId("alice"));
            Assert.Equal(second.PlayerId, await client.GetPlayerIdForUniqueId("bob"));
            // The service answers an unknown id with an empty object; the test expects null from
            // that, not an exception.
            Assert.Null(await client.GetPlayerIdForUniqueId("nobody"));
        }
    }
}
