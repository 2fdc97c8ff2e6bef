using System.Text.Json.Serialization;

namespace Beldezo.Net.Client.Protocol.DTO
{
    /// <summary>
    /// Common shape for burn entries; only the token id is required. Written as its runtime type,
    /// so an FT entry's amount goes out too.
    /// </summary>
    [JsonConverter(typeof(RuntimeTypeConverter<ITokenObject>))]
    public interface ITokenObject
    {
        
        int TokenId { get; }

    }
}
