/*
 * Undo and redo manager for ICommand objects, exposing whether each is available and the name of
 * the next one.
 */
namespace valsaVia.Interface
{
    public interface ICommandManager
    {
        bool HasUndo { get; }
        bool HasRedo { get; }

        string CurrentUndoName { get; }
        string CurrentRedoName { get; }

        void InsertCommand(ICommand command);
        void Undo();
        void Redo();
        void Clear();
    }
}
