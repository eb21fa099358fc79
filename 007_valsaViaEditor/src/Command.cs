/*
 * Base undo/redo command whose Execute, Unexecute and ReleaseResource do nothing until a subclass
 * overrides them. Subclasses set _name, which starts as an empty string and is exposed through
 * Name.
 */
using valsaVia.Interface;


// 所有命令类
namespace valsaVia.Editor
{
    // 重做、撤销命令基类
    internal class Command : ICommand
    {
        // 命令名称
        protected string _name;

        protected IPicDocument _doc;
        public Command(IPicDocument doc)
        {
            _name = "";	// 命令的名称
            _doc = doc;
        }


        public virtual void Execute()
        {
        }
        public virtual void Unexecute()
        {
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public virtual void ReleaseResource()
        {
        }
    }

}
