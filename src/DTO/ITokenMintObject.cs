/*
 * Mint entry: a token id with its IProps, as TokenMintRequest takes.
 */
namespace Beldezo.Net.Client.Protocol.DTO
{
    public interface ITokenMintObject
    {
        int TokenId { get; }

        IProps Props { get; }
    }
}
