/*
 * Body posted to player/create as JSON: the caller's unique id plus user data, serialized by its
 * runtime shape.
 */
namespace Beldezo.Net.Client.Protocol.RequestAndResponse.Player
{
    public class PlayerCreateRequest
    {
        public string UniqueId { get; }

        public object UserData { get; }

        public PlayerCreateRequest(string uniqueId, object userData)
        {
            UniqueId = uniqueId;
            UserData = userData;
        }
    }
}
