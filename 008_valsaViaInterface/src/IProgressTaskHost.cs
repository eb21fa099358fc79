/*
 * Declares the callbacks a progress task host receives: percentage and status updates, completion
 * and cancellation.
 */
namespace valsaVia.Interface
{
    public interface IProgressTaskHost
    {
        void OnProgressCompleted();
        void OnProgressCanceled();
        void OnUpdateProgress(int percentage, string status);
    }
}
