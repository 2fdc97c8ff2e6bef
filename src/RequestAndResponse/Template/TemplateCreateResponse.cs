using Beldezo.Net.Client.Protocol.DTO;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Template
{
    /// <summary>
    /// The id that the service gave the new template.
    /// </summary>
    public class TemplateCreateResponse
    {
        public int TemplateId { get; set; }

        public TemplateCreateResponse()
        {
        }
    }
}
