using System.ComponentModel;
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
        /// Setters pass no name, so the event carries an empty name, which binding treats as all
        /// properties changed.
        /// </summary>
        void NotifyPropertyChanged(string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
