/*
 * Template list replies read straight from a JSON array. The plain form holds Template with
 * object-typed Props; the generic form holds Template<TProps> for typed Props.
 */
using Beldezo.Net.Client.Protocol.DTO;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Template
{
    using System.Collections.Generic;

    public class TemplateGetResponse : List<Beldezo.Net.Client.Protocol.DTO.Template>
    {
        public TemplateGetResponse()
        {
        }
    }

    public class TemplateGetResponse<TProps> : List<Beldezo.Net.Client.Protocol.DTO.Template<TProps>>
    {
        public TemplateGetResponse()
        {
        }
    }
}
