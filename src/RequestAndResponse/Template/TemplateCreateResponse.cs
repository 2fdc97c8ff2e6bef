using Beldezo.Net.Client.Protocol.DTO;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Template
{
    /// <summary>
    /// TemplateId has no setter, so deserialization leaves it at zero.
    /// </summary>
    public class TemplateCreateResponse
    {
        public int TemplateId { get; }

        public TemplateCreateResponse()
        {
        }
    }
}
