/*
 * Internal holder whose constructor creates the one TemplateGetOperation it exposes.
 */
namespace Beldezo.Net.Client.Protocol.Operations
{
    internal class Operations
    {
        public TemplateGetOperation TemplateGet { get; }

        public Operations()
        {
            TemplateGet = new TemplateGetOperation();
        }

        
    }


}
