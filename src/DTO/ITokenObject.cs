namespace Beldezo.Net.Client.Protocol.DTO
{
    /// <summary>
    /// Common shape for burn entries; only the token id is required.
    /// </summary>
    public interface ITokenObject
    {
        
        int TokenId { get; }

    }
}
