/*
 * Paging query for template/get-all. Each property becomes a lower-cased query parameter; Start
 * and Limit always appear, while a null Filter is left out.
 */
using Beldezo.Net.Client.Protocol.DTO;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Template
{
    public class TemplateGetRequest
    {
        public int Start { get; }

        public int Limit { get; }

        public string Filter { get; }

        public TemplateGetRequest(int start, int limit, string filter)
        {
            Start = start;
            Limit = limit;
            Filter = filter;
        }
    }
}
