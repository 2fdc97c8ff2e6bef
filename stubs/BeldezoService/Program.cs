// Stand-in for the back-end web service that Client calls, which can't be had here: one game,
// kept in memory, answering only the nine routes that Client uses. It is not the real service.
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

BeldezoService.Build(args).Run();

/// <summary>
/// Builds the stand-in service; its Program and the tests both start it from here.
/// </summary>
public static class BeldezoService
{
    public static WebApplication Build(string[] args)
    {
        var app = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory }).Build();
        var apiKey = app.Configuration["ApiKey"];
        var state = new ServiceState(app.Configuration.GetValue<int>("GameId"));
        var gate = new SemaphoreSlim(1);

        // Checks the key, takes requests one at a time and turns a refusal into 500 {message}.
        app.Use(async (context, next) =>
        {
            if (context.Request.Headers["x-api-key"] != apiKey)
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }

            await gate.WaitAsync();
            try
            {
                await next(context);
            }
            catch (RefusedException e)
            {
                context.Response.StatusCode = StatusCodes.Status500InternalServerError;
                await context.Response.WriteAsJsonAsync(new { message = e.Message });
            }
            finally
            {
                gate.Release();
            }
        });

        app.MapPost("player/create", (PlayerCreateBody body) => state.CreatePlayer(body));
        app.MapGet("player/get-id", (string uniqueId) => state.GetPlayerId(uniqueId));
        app.MapGet("player/get-inventory", (string playerId) => state.GetInventory(playerId));
        app.MapPost("template/create", (TemplateCreateBody body) => state.CreateTemplate(body));
        app.MapPut("template/mutate", (TemplateMutateBody body) => state.MutateTemplate(body));
        app.MapGet("template/get-all", (int start, int limit, string? filter) => state.GetTemplates(start, limit, filter));
        app.MapPost("token/mint", (TokenMintBody body) => state.Mint(body));
        app.MapPut("token/mutate", (TokenMutateBody body) => state.MutateToken(body));
        app.MapPost("token/burn", (TokenBurnBody body) => state.Burn(body));
        return app;
    }
}

/// <summary>
/// The game's players, templates and tokens; the middleware lets one request in at a time.
/// </summary>
class ServiceState
{
    private readonly int _gameId;
    private readonly Dictionary<string, string> _playerIdByUniqueId = new();
    private readonly SortedDictionary<int, StoredTemplate> _templates = new();
    private readonly SortedDictionary<int, StoredToken> _tokens = new();
    private int _lastTokenId;

    public ServiceState(int gameId)
    {
        _gameId = gameId;
    }

    public object CreatePlayer(PlayerCreateBody body)
    {
        if (_playerIdByUniqueId.ContainsKey(body.UniqueId))
            throw new RefusedException($"unique id {body.UniqueId} is taken");
        var playerId = Guid.NewGuid().ToString("N");
        _playerIdByUniqueId[body.UniqueId] = playerId;
        return new { playerId };
    }

    public object GetPlayerId(string uniqueId)
    {
        return _playerIdByUniqueId.TryGetValue(uniqueId, out var playerId) ? new { playerId } : new { };
    }

    public object GetInventory(string playerId)
    {
        CheckPlayer(playerId);
        return _tokens.Values.Where(t => t.PlayerId == playerId).Select(t => new { tokenId = t.Id, amount = t.Amount.ToString() });
    }

    public object CreateTemplate(TemplateCreateBody body)
    {
        if (!long.TryParse(body.Cap, out _))
            throw new RefusedException($"cap {body.Cap} is not a whole number");
        var template = new StoredTemplate(_gameId, _templates.Count + 1, body.Cap, body.Name, body.Type) { Props = body.Props };
        _templates[template.Id] = template;
        return new { templateId = template.Id };
    }

    public object MutateTemplate(TemplateMutateBody body)
    {
        var template = _templates.GetValueOrDefault(body.TemplateId) ?? throw new RefusedException($"unknown template {body.TemplateId}");
        (template.Props ??= new JsonObject())["mutable"] = body.Props?["mutable"]?.DeepClone();
        return new { };
    }

    public IEnumerable<StoredTemplate> GetTemplates(int start, int limit, string? filter)
    {
        return _templates.Values
            .Where(t => filter == null || t.Name.Contains(filter, StringComparison.OrdinalIgnoreCase))
            .Skip(start)
            .Take(limit);
    }

    public List<int> Mint(TokenMintBody body)
    {
        CheckPlayer(body.PlayerId);
        var tokenIds = new List<int>();
        foreach (var tokenObject in body.TokenObjects)
        {
            var template = _templates.GetValueOrDefault(tokenObject.TokenId) ?? throw new RefusedException($"unknown template {tokenObject.TokenId}");
            if (template.Minted >= long.Parse(template.Cap))
                throw new RefusedException($"template {template.Id} is at its cap of {template.Cap}");
            var token = template.Type == "FT" ? _tokens.Values.FirstOrDefault(t => t.PlayerId == body.PlayerId && t.TemplateId == template.Id) : null;
            if (token == null)
            {
                token = new StoredToken(++_lastTokenId, template.Id, body.PlayerId) { Props = tokenObject.Props ?? body.Props };
                _tokens[token.Id] = token;
            }

            token.Amount++;
            template.Minted++;
            tokenIds.Add(token.Id);
        }

        return tokenIds;
    }

    public object MutateToken(TokenMutateBody body)
    {
        var token = _tokens.GetValueOrDefault(body.TokenId) ?? throw new RefusedException($"unknown token {body.TokenId}");
        token.Props = body.Props;
        return new { };
    }

    public object Burn(TokenBurnBody body)
    {
        foreach (var tokenObject in body.TokenObjects)
        {
            var token = _tokens.GetValueOrDefault(tokenObject.TokenId);
            if (token == null || token.PlayerId != body.PlayerId)
                throw new RefusedException($"player {body.PlayerId} does not hold token {tokenObject.TokenId}");
            var amount = tokenObject.Amount ?? token.Amount;
            if (amount > token.Amount)
                throw new RefusedException($"player {body.PlayerId} holds {token.Amount} of token {token.Id}, less than {amount}");
            token.Amount -= amount;
            if (token.Amount == 0)
                _tokens.Remove(token.Id);
        }

        return new { };
    }

    private void CheckPlayer(string playerId)
    {
        if (!_playerIdByUniqueId.ContainsValue(playerId))
            throw new RefusedException($"unknown player {playerId}");
    }
}

/// <summary>
/// A template as get-all lists it; Minted counts every mint and is shown as TotalSupply.
/// </summary>
class StoredTemplate(int gameId, int id, string cap, string name, string type)
{
    public int GameId { get; } = gameId;
    public int Id { get; } = id;
    public string Cap { get; } = cap;
    public string TotalSupply => Minted.ToString();
    public string Name { get; } = name;
    public string Type { get; } = type;
    public JsonObject? Props { get; set; }

    [JsonIgnore]
    public long Minted { get; set; }
}

/// <summary>
/// A token that one player holds, with the template it was minted from.
/// </summary>
class StoredToken(int id, int templateId, string playerId)
{
    public int Id { get; } = id;
    public int TemplateId { get; } = templateId;
    public string PlayerId { get; } = playerId;
    public int Amount { get; set; }
    public JsonNode? Props { get; set; }
}

/// <summary>
/// A request that the service refuses; its message goes back as {"message": ...}.
/// </summary>
class RefusedException(string message) : Exception(message);

record PlayerCreateBody(string UniqueId);
record TemplateCreateBody(string Name, string Cap, string Type, JsonObject? Props);
record TemplateMutateBody(int TemplateId, JsonObject? Props);
record MintObject(int TokenId, JsonNode? Props);
record TokenMintBody(string PlayerId, MintObject[] TokenObjects, JsonNode? Props);
record TokenMutateBody(int TokenId, JsonNode? Props);
record BurnObject(int TokenId, int? Amount);
record TokenBurnBody(string PlayerId, BurnObject[] TokenObjects);
