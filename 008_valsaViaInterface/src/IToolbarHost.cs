/*
 * Declares a host reporting the current toolbar button as an int.
 */
namespace valsaVia.Interface
{
    public interface IToolbarHost
    {
        int GetCurrentButton();
    }
}
