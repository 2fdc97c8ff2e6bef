/*
 * Body put to template/mutate: the template id and its new props, written through IProps's
 * converter.
 */
using Beldezo.Net.Client.Protocol.DTO;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Template
{
    public class TemplateMutateRequest
    {
        public int TemplateId { get; }

        public IProps Props { get; }

        public TemplateMutateRequest(int templateId, IProps props)
        {
            TemplateId = templateId;
            Props = props;
        }
    }
}
