using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Beldezo.Net.Client.Protocol.DTO
{
    /// <summary>
    /// Writes a value declared as an interface by its runtime type, so the members that the
    /// interface lacks go out too. Requests only: nothing reads these interfaces back.
    /// </summary>
    public class RuntimeTypeConverter<T> : JsonConverter<T>
    {
        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            throw new NotSupportedException();
        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
        {
            JsonSerializer.Serialize(writer, (object)value!, options);
        }
    }
}
