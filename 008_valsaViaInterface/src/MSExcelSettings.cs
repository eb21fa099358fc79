/*
 * Excel output options: the shared Office output fields plus a new-sheet flag. AlwaysCreateNew and
 * NewSheet both default to false. Reset runs the base reset first and then clears both flags,
 * matching the constructor.
 */
namespace valsaVia.Interface
{
    public class MSExcelSettings : MSOfficeOutputSettingsBase
    {
        private bool _newSheet;

        public MSExcelSettings()
            : base()
        {
            _alwaysCreateNew = false;
            _newSheet = false;
        }

        public bool NewSheet
        {
            get { return _newSheet; }
            set { _newSheet = value; }
        }

        /// <summary>
        /// This is an overload, not an override of the virtual base CopyFrom. A call with a
        /// base-typed argument runs the base version, which does not copy NewSheet.
        /// </summary>
        public void CopyFrom(MSExcelSettings data)
        {
            if (data != null)
            {
                this.AlwaysCreateNew = data.AlwaysCreateNew;
                this.IncludeText = data.IncludeText;
                this.ImageText = data.ImageText;
                this.NewSheet = data.NewSheet;
            }
        }

        public override void Reset()
        {
            base.Reset();
            _alwaysCreateNew = false;
            _newSheet = false;
        }
    }
}
