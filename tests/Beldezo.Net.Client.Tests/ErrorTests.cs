/*
 * Checks how failures reach the caller as BeldezoClientException: a refusal keeps the service's
 * message behind a fixed prefix, and a wrong API key is reported as a bad response code.
 */
using System.Threading.Tasks;
using Beldezo.Net.Client.Protocol.DTO;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Token;
using Xunit;

namespace Beldezo.Net.Client.Tests
{
    public class ErrorTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture _service;

        public ErrorTests(ServiceFixture service)
        {
            _service = service;
        }

        [Fact]
        public async Task RefusalCarriesTheServiceMessage()
        {
            // The player "nobody" holds no token 7, which the service refuses with the message
            // asserted below.
            var request = new TokenBurnRequest("nobody", new ITokenObject[] { new NFTokenObject(7) });

            var error = await Assert.ThrowsAsync<BeldezoClientException>(() => _service.NewClient().TokenBurn(request));

            Assert.Equal("Beldezo threw error: player nobody does not hold token 7", error.Message);
        }

        [Fact]
        public async Task WrongApiKeyIsAnInvalidResponseCode()
        {
            // The service answers a wrong key with 401 and no body, so the expected message names
            // the response code rather than a service message.
            var error = await Assert.ThrowsAsync<BeldezoClientException>(() => _service.NewClient("wrong key").GetPlayerIdForUniqueId("anyone"));

            Assert.Equal("Beldezo threw error: Invalid api response code", error.Message);
        }
    }
}
