namespace valsaVia.Interface
{
    /// <summary>
    /// The command interface to execute on a data controller
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Execute
        /// </summary>
        void Execute();

        /// <summary>
        /// Unexecute or Redo
        /// </summary>
        void Unexecute();

        /// <summary>
        /// Name is what the undo and redo captions show.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Called when the command leaves history, to free what it holds.
        /// </summary>
        void ReleaseResource();
    }
}
