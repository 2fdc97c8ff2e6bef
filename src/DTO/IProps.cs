/*
 * Props types pair two values, exposed as Immutable and Mutable and set once in the BaseProps
 * constructor. IProps is the non-generic marker that requests and ITokenMintObject accept. The
 * generic interface fixes both value types as covariant outputs, and Props uses object for both so
 * that any shape can be passed.
 */
using System.Text.Json.Serialization;

namespace Beldezo.Net.Client.Protocol.DTO
{
    /// <summary>
    /// Marker carried by every props type; written as its runtime type.
    /// </summary>
    [JsonConverter(typeof(RuntimeTypeConverter<IProps>))]
    public interface IProps
    {
    }

    public interface IProps<out TImmutable, out TMutableType> : IProps
    {
        TImmutable Immutable { get; }

        
        public TMutableType Mutable { get; }

        TMutableType TMutable { get; }
    }

    public abstract class BaseProps<TImmutable, TMutableType> : IProps<TImmutable, TMutableType>
    {
        public TImmutable Immutable { get; }

        public TMutableType Mutable { get; }

        public TMutableType TMutable { get; }

        protected BaseProps(TImmutable immutable, TMutableType mutable)
        {
            Immutable = immutable;
            Mutable = mutable;
        }

        
        
    }

    public class Props : BaseProps<object, object>
    {
        public Props(object immutable, object mutable) : base(immutable, mutable)
        {
        }
    }
}
