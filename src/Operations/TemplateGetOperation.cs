/*
 * Describes template listing as a GET to template/get, typed by TemplateGetRequest and
 * TemplateGetResponse.
 */
using System.Net.Http;
using Beldezo.Net.Client.Protocol.RequestAndResponse.Template;

namespace Beldezo.Net.Client.Protocol.Operations
{
    public class TemplateGetOperation : IOperation<TemplateGetRequest, TemplateGetResponse>
    {
        public string Path => "template/get";
        public HttpMethod Method => HttpMethod.Get;
    }
}
