using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// Arguments of a system event; Data holds the event's payload (for the settings events an
    /// UpdateSystemSettings or AddSystemSettingsData).
    /// </summary>
    public class SysEventArgs : EventArgs
    {
        public object Data { get; set; }
    }
}
