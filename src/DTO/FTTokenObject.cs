/*
 * Token entry pairing an id with an amount, both fixed at construction, implementing ITokenObject.
 */
namespace Beldezo.Net.Client.Protocol.DTO
{
    public class FTTokenObject:ITokenObject
    {
        public int TokenId { get; }
        public int Amount { get; }

        public FTTokenObject(int tokenId, int amount)
        {
            TokenId = tokenId;
            Amount = amount;
        }
    }
}
