/*
 * Settings contract exposing one readable and writable integer blur value.
 */
namespace valsaVia.Interface
{
    public interface IBlurSettings
    {
        int BlurValue { get; set; }
               
    }
}
