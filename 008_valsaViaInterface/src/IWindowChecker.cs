/*
 * Declares a test that decides whether a WindowInfo passes.
 */
namespace valsaVia.Interface
{
    public interface IWindowChecker
    {
        bool IsWindowOK(WindowInfo window);
    }
}
