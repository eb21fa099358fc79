/*
 * Declares a host that a worker asks whether to continue and tells of its finished result.
 */
namespace valsaVia.Interface
{
    public interface IThreadTaskHost
    {
        bool CanContinue();
        void AsyncTaskCompleted(TaskResult result);
    }
}
