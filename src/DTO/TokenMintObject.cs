namespace Beldezo.Net.Client.Protocol.DTO
{
    /// <summary>
    /// Mint entry: the id of the template to mint from and the new token's props.
    /// </summary>
    public class TokenMintObject : ITokenMintObject
    {
        public int TokenId { get; }
        public IProps Props { get; }

        public TokenMintObject(int tokenId, IProps props)
        {
            TokenId = tokenId;
            Props = props;
        }
    }
}
