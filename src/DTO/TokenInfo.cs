namespace Beldezo.Net.Client.Protocol.DTO
{
    /// <summary>
    /// Properties have no setters, so deserialized values stay default.
    /// </summary>
    public class TokenInfo
    {
        public int TokenId { get; }
        public string Amount { get; }
    }
}
