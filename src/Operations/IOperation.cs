/*
 * Pairs an endpoint's relative path and HTTP method with its request and response types.
 */
using System.Net.Http;

namespace Beldezo.Net.Client.Protocol.Operations
{
    public interface IOperation<TRequest, TResponse> where TResponse : class where TRequest : class
    {
        string Path { get; }

        HttpMethod Method { get; }
    }
}
