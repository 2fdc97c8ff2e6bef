using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;

namespace Beldezo.Net.Client.Tests
{
    /// <summary>
    /// Starts the stand-in service in-process on a free loopback port for one test class.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        private readonly WebApplication _service = BeldezoService.Build(new[] { "--urls", "http://127.0.0.1:0" });

        public ServiceFixture()
        {
            _service.StartAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// A Client as a game makes it, with the service's own API key unless another is given.
        /// </summary>
        public Client NewClient(string? apiKey = null)
        {
            return new Client(apiKey ?? _service.Configuration["ApiKey"]!, _service.Urls.First() + "/");
        }

        public void Dispose()
        {
            _service.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }
}
