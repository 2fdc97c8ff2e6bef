/*
 * Token entry holding only an id, with no amount, implementing ITokenObject.
 */
namespace Beldezo.Net.Client.Protocol.DTO
{
    public class NFTokenObject : ITokenObject
    {
        public int TokenId { get; }

        public NFTokenObject(int tokenId)
        {
            TokenId = tokenId;
        }
    }
}
