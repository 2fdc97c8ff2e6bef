/*
 * Empty reply type for template/mutate; success shows only as the OK status.
 */
using Beldezo.Net.Client.Protocol.DTO;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Template
{
    public class TemplateMutateResponse
    {
        public TemplateMutateResponse()
        {
        }
    }
}
