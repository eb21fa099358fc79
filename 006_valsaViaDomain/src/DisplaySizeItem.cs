using System.ComponentModel;
using System.Runtime.CompilerServices;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Display size with change notification, so bound grid cells refresh when a value is set.
    /// </summary>
    class DisplaySizeItem : DisplaySize, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public override string Name
        {
            set
            {
                base.Name = value;
                NotifyPropertyChanged();
            }
        }

        public override int Width
        {
            set
            {
                base.Width = value;
                NotifyPropertyChanged();
            }
        }

        public override int Height
        {
            set
            {
                base.Height = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// The event carries the name of the setter's property, so binding refreshes only that
        /// cell; an empty name would reset all rows while the edited cell is being saved.
        /// </summary>
        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
