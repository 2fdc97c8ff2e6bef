/*
 * Shared shape of template records; Template and Template<TProps> implement it and differ only in
 * Props.
 */
namespace Beldezo.Net.Client.Protocol.DTO
{
    public interface ITemplate
    {
        public int GameId { get; set; }

        public int Id { get; set; }

        public string Cap { get; set; }

        public string TotalSupply { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }


    }

}
