using valsaVia.Interface;

namespace valsaVia.Controls
{
    /// <summary>
    /// One queued start-up command of CommandItemManager: the command and its argument text
    /// (a file name for AppOpen, an extent string for ZoomTo).
    /// </summary>
    public class AppCommandItem
    {
        private readonly AppCommand _command;
        private readonly string _param;

        public AppCommandItem(AppCommand cmd, string param)
        {
            _command = cmd;
            _param = param;
        }

        public AppCommand Command
        {
            get { return _command; }
        }

        public string Param
        {
            get { return _param; }
        }
    }
}
