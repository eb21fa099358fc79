/*
 * Declares a startable worker with a write-only host, a running flag, and an out parameter for its
 * error.
 */
using System;

namespace valsaVia.Interface
{
    public interface IThreadTaskWorker
    {
        void Start();        
        bool IsRunning { get;}
        IThreadTaskHost Host { set;}
        void GetError(out Exception exception);
    }
}
