namespace Beldezo.Net.Client.Protocol.DTO
{
    /// <summary>
    /// One inventory entry: a token id and the amount held, as a string.
    /// </summary>
    public class TokenInfo
    {
        public int TokenId { get; set; }
        public string Amount { get; set; }
    }
}
