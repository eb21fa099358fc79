/*
 * Print options: page orientation, Auto by default, and page margins of 0 on every side. Reset and
 * CopyFrom change the owned Margin in place, so a Margin reference obtained earlier stays current
 * until PageMargin is assigned a new object.
 */
namespace valsaVia.Interface
{
    public class PrintSettings
    {
        private Margin _margin;
        private PageOrientation _orientation = PageOrientation.Auto;

        public PrintSettings()
        {
            _margin = new Margin(0);
            _orientation = PageOrientation.Auto;
        }

        public PageOrientation PageOrientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                _orientation = value;
            }
        }

        public Margin PageMargin
        {
            get
            {
                return _margin;
            }
            set
            {
                _margin = value;
            }
        }

        public void Reset()
        {
            // Each side is zeroed on the existing object instead of replacing it.
            _margin.Left = 0;
            _margin.Top = 0;
            _margin.Right = 0;
            _margin.Bottom = 0;
            _orientation = PageOrientation.Auto;
        }

        public void CopyFrom(PrintSettings data)
        {
            if (data != null)
            {
                _orientation = data.PageOrientation;
                _margin.CopyFrom(data.PageMargin);
            }
        }
    }
}
