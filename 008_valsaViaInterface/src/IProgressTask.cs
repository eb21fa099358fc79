/*
 * Declares a startable, cancelable task that reports to an IProgressTaskHost and exposes its
 * TaskState.
 */
namespace valsaVia.Interface
{
    public interface IProgressTask
    {
        void Start();
        void Cancel();

        IProgressTaskHost Host { get; set;} 
  
        TaskState State { get; }
        bool IsRunning { get;}
        
    }
}
