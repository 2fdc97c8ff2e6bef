/*
 * Body posted to template/create. Props is typed as IProps, so its contents are written by that
 * interface's runtime-type converter; name, cap and type are plain strings.
 */
using Beldezo.Net.Client.Protocol.DTO;

namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Template
{
    public class TemplateCreateRequest
    {
        public string Name { get; }

        public string Cap { get; }

        public string Type { get; }

        public IProps Props { get; }

        public TemplateCreateRequest(string name, string cap, string type, IProps props)
        {
            Name = name;
            Cap = cap;
            Type = type;
            Props = props;
        }
    }
}
