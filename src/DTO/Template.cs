/*
 * Template records read from template/get-all, with setters so that the JSON reader can fill them.
 * Template reads Props into the object-typed Props class, while Template<TProps> lets
 * TemplateGetListTyped read it into a type the caller chooses.
 */
namespace Beldezo.Net.Client.Protocol.DTO
{
    public class Template:ITemplate
    {
        public int GameId { get; set; }
        public int Id { get; set; }
        public string Cap { get; set; }
        public string TotalSupply { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public Props Props { get;set; }
    }

    public class Template<TProps>:ITemplate
    {
        public int GameId { get; set; }
        public int Id { get; set; }
        public string Cap { get; set; }
        public string TotalSupply { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public TProps Props { get;set; }
    }
}
