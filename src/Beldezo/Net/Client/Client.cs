/*
 * Calls a remote JSON API through one HttpClient that sends an API key header with every request.
 * Each public method pairs a fixed HTTP verb string and relative path with its request object and
 * hands them to CreateResponse. For get and delete, CreateResponse sends the request as a query
 * string; for post and put, it sends a JSON body. It logs the timing and any OK body to the
 * console, then turns the status code into a deserialized result or a BeldezoClientException.
 * GetPlayerIdForUniqueId puts a per-instance cache in front of the player id lookup, and ObjectExt
 * builds query strings by reflection over the request's public properties.
 */
using System;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Token;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Player;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Template;
using System.Net.Http;
using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web;
using Beldezo.Net.Client.Protocol.DTO;

namespace Beldezo.Net.Client
{
    /// <summary>
    /// Thin wrapper over one HttpClient; every public call goes through CreateResponse, which maps
    /// HTTP verbs and status codes to typed results or BeldezoClientException.
    /// </summary>
    public class Client
    {
        /// <summary>
        /// Shared by every call; relative paths such as "token/mint" are resolved against the
        /// BaseAddress set in the constructor.
        /// </summary>
        private readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Maps unique ids to player ids for this instance only; only non-empty ids are stored and
        /// nothing is ever removed.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _playerUidToPid = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Used only when reading OK bodies, so JSON field names may differ in case from the
        /// response class properties.
        /// </summary>
        private readonly JsonSerializerOptions _jsonSerializerOptions = new JsonSerializerOptions {PropertyNameCaseInsensitive = true };

        public Client(string apiKey, string baseUrl)
        {
            client.BaseAddress = new Uri(baseUrl);
            
            // These default headers go out on every request; Accept is cleared first so that
            // application/json is its only value.
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Add("x-api-key", apiKey);
            client.DefaultRequestHeaders.Add("Accept", "application/json");
        }

        #region TokenAPI
        public Task<TokenMintResponse> TokenMint(TokenMintRequest request)
        {
            return CreateResponse<TokenMintRequest, TokenMintResponse>("post", "token/mint", request);
        }

        public Task<TokenMutateResponse> TokenMutate(TokenMutateRequest request)
        {
            return CreateResponse<TokenMutateRequest, TokenMutateResponse>("put", "token/mutate", request);
        }

        public async Task<TokenBurnResponse> TokenBurn(TokenBurnRequest request)
        {
            return await CreateResponse<TokenBurnRequest, TokenBurnResponse>("post", "token/burn", request);
        }
        #endregion

        #region TemplateAPI
        public Task<TemplateCreateResponse> TemplateCreate(TemplateCreateRequest request)
        {
            return CreateResponse<TemplateCreateRequest, TemplateCreateResponse>("post", "template/create", request);
        }

        public Task<TemplateMutateResponse> TemplateMutate(TemplateMutateRequest request)
        {
            return CreateResponse<TemplateMutateRequest, TemplateMutateResponse>("put", "template/mutate", request);
        }

        public Task<TemplateGetResponse> TemplateGetList(TemplateGetRequest request)
        {
            return CreateResponse<TemplateGetRequest, TemplateGetResponse>("get", "template/get-all", request);
        }

        /// <summary>
        /// Same endpoint as TemplateGetList; only the type that each template's Props is read into
        /// differs, chosen by the caller.
        /// </summary>
        public Task<TemplateGetResponse<TProps>> TemplateGetListTyped<TProps>(TemplateGetRequest request) where TProps : IProps
        {
            return CreateResponse<TemplateGetRequest, TemplateGetResponse<TProps>>("get", "template/get-all", request);
        }
        #endregion

        #region PlayerAPI
        public Task<PlayerCreateResponse> PlayerCreate(PlayerCreateRequest request)
        {
            return  CreateResponse<PlayerCreateRequest, PlayerCreateResponse>("post", "player/create", request);
        }

        public Task<PlayerGetInventoryResponse> PlayerGetInventory(PlayerGetInventoryRequest request)
        {
            return CreateResponse<PlayerGetInventoryRequest, PlayerGetInventoryResponse>("get", "player/get-inventory", request);
        }

        /// <summary>
        /// Returns the cached id when present; otherwise asks player/get-id and returns null when
        /// the reply or its PlayerId is null; exceptions from CreateResponse propagate.
        /// </summary>
        public async Task<string?> GetPlayerIdForUniqueId(string uniqueId)
        {
            //check if we already have a response mapped
            if (_playerUidToPid.ContainsKey(uniqueId))
                return _playerUidToPid[uniqueId];
           
            var response = await CreateResponse<PlayerGetIdRequest, PlayerGetIdResponse>("get", "player/get-id", new PlayerGetIdRequest(uniqueId));

            if (response?.PlayerId != null)
            {
                var playerId = response.PlayerId;
                // An empty id is returned but not cached, and null replies are not cached either,
                // so those lookups go to the service again.
                if (!string.IsNullOrEmpty(playerId))
                    _playerUidToPid[uniqueId] = playerId;
                
                return playerId;
            }


            return null;
        }
        #endregion

        /// <summary>
        /// An unrecognised method string leaves res null and ends in the "No api response"
        /// exception; errors thrown by HttpClient propagate unwrapped.
        /// </summary>
        private async Task<TResponse> CreateResponse<TRequest, TResponse>(string method, string path, TRequest request)
        {
            HttpResponseMessage? res = null;
            var stopWatch = Stopwatch.StartNew();
            string? queryString = null;
            switch (method)
            {
                case "get":
                    // Example: TemplateGetRequest(0, 10, null) becomes
                    // template/get-all?start=0&limit=10, in the order reflection returns the
                    // properties; the null filter is dropped.
                    queryString = FormatPathWithParams(path, request);
                    res = await client.GetAsync(queryString);
                    break;
                case "post":
                    // Bodies are written by System.Net.Http.Json with its own default options, not
                    // _jsonSerializerOptions.
                    res = await client.PostAsJsonAsync(path, request);
                    break;
                case "put":
                    res = await client.PutAsJsonAsync(path, request);
                    break;
                case "delete":
                    queryString = FormatPathWithParams(path, request);
                    res = await client.DeleteAsync(queryString);
                    break;
            }

            // Runs after the awaited call, so the time covers sending and receiving; for get and
            // delete the logged path includes the query string.
            Console.WriteLine($"{method} {queryString ?? path} - time {stopWatch.ElapsedMilliseconds} milliseconds");

            if (res == null)
            {
                throw new BeldezoClientException("No api response");
            }

            switch (res.StatusCode)
            {
                case HttpStatusCode.OK:
                    Console.WriteLine("Response");
                    // The body is read once for the log and again for parsing, which relies on
                    // HttpClient having buffered the response content.
                    Console.WriteLine(await res.Content.ReadAsStringAsync());
                    return await res.Content.ReadFromJsonAsync<TResponse>(_jsonSerializerOptions);
                case HttpStatusCode.InternalServerError:
                {
                    // The error body is parsed without _jsonSerializerOptions; a null message
                    // still yields the prefixed exception text.
                    var failedResponse = await res.Content.ReadFromJsonAsync<ErrorResponse>();
                    throw new BeldezoClientException(failedResponse?.message);
                }
                // Any other status, such as 201, 204 or 404, throws without reading the body.
                default:
                    throw new BeldezoClientException("Invalid api response code");
            }
        }

        /// <summary>
        /// The request must not be null, since ToQueryString calls GetType on it; if every property
        /// is null the result ends in a bare "?".
        /// </summary>
        private static string FormatPathWithParams<TRequest>(string path, TRequest request) => $"{path}?{request.ToQueryString()}";
    }

    static class ObjectExt
    {
        /// <summary>
        /// Keys are lower-cased whole, so PlayerId becomes playerid; keys and values are
        /// URL-encoded and joined with "&amp;", and null values are skipped.
        /// </summary>
        public static string ToQueryString(this Object o) =>
            string.Join(
                "&",
                o.ToPropertyDictionary()
                    .Where(kv => kv.Value != null)
                    .Select(kv => HttpUtility.UrlEncode(kv.Key.ToLowerInvariant()) + "=" + HttpUtility.UrlEncode(kv.Value.ToString()))
            );

        /// <summary>
        /// Takes public instance properties, including inherited ones, except those marked
        /// IgnoreDataMember, keyed by property name.
        /// </summary>
        private static Dictionary<string, object?> ToPropertyDictionary(this Object o) =>
            o.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => !p.IsDefined(typeof(IgnoreDataMemberAttribute)))
                .ToDictionary(p => p.Name, p => p.GetValue(o));

    }
}
