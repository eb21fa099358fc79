/*
 * Holds output options for Word, PowerPoint, Excel and Outlook exports. A shared base class holds
 * the create-new flag, the include-text flag and the text, which defaults to the literal
 * <%ImageName%>. The Word, PowerPoint and Excel settings derive from this base; the Outlook
 * settings stand alone. MSOfficeSettings owns one object of each kind and forwards CopyFrom and
 * Reset to all four, working in place on the objects it already holds. In each of the four option
 * types, Reset restores the values its constructor sets.
 */
using System;

namespace valsaVia.Interface
{
    public class MSOfficeOutputSettingsBase
    {
        protected bool _alwaysCreateNew;
        protected bool _includeText;
        protected string _imageText;

        public MSOfficeOutputSettingsBase()
        {
            _alwaysCreateNew = false;
            _includeText = false;
            // The same literal appears again in Reset and as the Outlook subject default, so
            // changing the default means editing each place.
            _imageText = "<%ImageName%>";
        }

        public bool AlwaysCreateNew
        {
            get { return _alwaysCreateNew; }
            set { _alwaysCreateNew = value; }
        }

        public bool IncludeText
        {
            get { return _includeText; }
            set { _includeText = value; }
        }

        public string ImageText
        {
            get { return _imageText; }
            set { _imageText = value; }
        }

        /// <summary>
        /// Virtual, but the derived classes add CopyFrom overloads with their own parameter types
        /// instead of overriding this one. Which version runs depends on the argument's static
        /// type, and only the overloads copy the extra fields.
        /// </summary>
        public virtual void CopyFrom(MSOfficeOutputSettingsBase data)
        {
            if (data != null)
            {
                this.AlwaysCreateNew = data.AlwaysCreateNew;
                this.IncludeText = data.IncludeText;
                this.ImageText = data.ImageText;
            }
        }

        /// <summary>
        /// Derived Reset overrides decide for themselves whether to call this first.
        /// </summary>
        public virtual void Reset()
        {
            _alwaysCreateNew = false;
            _includeText = false;
            _imageText = "<%ImageName%>";
        }
    }

    /// <summary>
    /// Owns one settings object per Office application. The setters replace an object outright,
    /// while CopyFrom and Reset act on whichever objects are currently held. If a setter is given
    /// null, those calls throw NullReferenceException.
    /// </summary>
    public class MSOfficeSettings
    {
        private MSWordSettings _wordSettings;
        private MSPowerPointSettings _powerpointSettings;
        private MSExcelSettings _excelSettings;
        private MSOutlookSettings _outlookSettings;

        public MSOfficeSettings()
        {
            _wordSettings = new MSWordSettings();
            _powerpointSettings = new MSPowerPointSettings();
            _excelSettings = new MSExcelSettings();
            _outlookSettings = new MSOutlookSettings();
        }

        public MSWordSettings WordSettings
        {
            get { return _wordSettings; }
            set { _wordSettings = value; }
        }

        public MSPowerPointSettings PowerPointSettings
        {
            get { return _powerpointSettings; }
            set { _powerpointSettings = value; }
        }

        public MSExcelSettings ExcelSettings
        {
            get { return _excelSettings; }
            set { _excelSettings = value; }
        }

        public MSOutlookSettings OutlookSettings
        {
            get { return _outlookSettings; }
            set { _outlookSettings = value; }
        }

        /// <summary>
        /// The source's parts have the static types MSWordSettings, MSPowerPointSettings and
        /// MSExcelSettings. The derived overloads therefore run and copy the application-specific
        /// fields as well as the shared ones.
        /// </summary>
        public void CopyFrom(MSOfficeSettings data)
        {
            if (data != null)
            {
                _wordSettings.CopyFrom(data.WordSettings);
                _powerpointSettings.CopyFrom(data.PowerPointSettings);
                _excelSettings.CopyFrom(data.ExcelSettings);
                _outlookSettings.CopyFrom(data.OutlookSettings);
            }
        }

        public void Reset()
        {
            _wordSettings.Reset();
            _powerpointSettings.Reset();
            _excelSettings.Reset();
            _outlookSettings.Reset();
        }
    }
    /// <summary>
    /// Not derived from the shared base. It has its own AlwaysCreateNew, which defaults to true,
    /// and email fields instead of the text options.
    /// </summary>
    public class MSOutlookSettings
    {
        protected bool _alwaysCreateNew;
        private string _emailTo;
        private string _emailCC;
        private string _emailSubject;
        private bool _autoSend;

        public MSOutlookSettings()
        {
            _alwaysCreateNew = true;            
            _emailTo = string.Empty;
            _emailCC = string.Empty;
            _emailSubject = "<%ImageName%>";
            _autoSend = false;            
        }

        public bool AlwaysCreateNew
        {
            get { return _alwaysCreateNew; }
            set { _alwaysCreateNew = value; }
        }

        public string EmailTo
        {
            get { return _emailTo; }
            set { _emailTo = value; }
        }

        public string EmailCC
        {
            get { return _emailCC; }
            set { _emailCC = value; }
        }

        public string EmailSubject
        {
            get { return _emailSubject; }
            set { _emailSubject = value; }
        }

        public bool AutoSend
        {
            get { return _autoSend; }
            set { _autoSend = value; }
        }

        public void CopyFrom(MSOutlookSettings data)
        {
            if (data != null)
            {
                this.AlwaysCreateNew = data.AlwaysCreateNew;
                this.EmailTo = data.EmailTo;
                this.EmailCC = data.EmailCC;
                this.EmailSubject = data.EmailSubject;
                this.AutoSend = data.AutoSend;
            }
        }

        public void Reset()
        {
            _alwaysCreateNew = true;            
            _emailTo = string.Empty;
            _emailCC = string.Empty;
            _emailSubject = "<%ImageName%>";
            _autoSend = false;            
        }
    }

    /// <summary>
    /// The constructor runs the base constructor first and then overrides its defaults. Create-new
    /// and new-slide become true, and the text becomes empty instead of the base literal.
    /// </summary>
    public class MSPowerPointSettings : MSOfficeOutputSettingsBase
    {
        private bool _newSlide;

        public MSPowerPointSettings()
            : base()
        {
            _alwaysCreateNew = true;
            _newSlide = true;
            _includeText = false;
            _imageText = String.Empty;
        }

        public bool NewSlide
        {
            get { return _newSlide; }
            set { _newSlide = value; }
        }

        public void CopyFrom(MSPowerPointSettings data)
        {
            if (data != null)
            {
                this.AlwaysCreateNew = data.AlwaysCreateNew;
                this.NewSlide = data.NewSlide;
                this.IncludeText = data.IncludeText;
                this.ImageText = data.ImageText;
            }
        }

        /// <summary>
        /// Does not call base.Reset. It sets the three shared fields itself, reproducing its
        /// constructor's values rather than the base defaults.
        /// </summary>
        public override void Reset()
        {
            _alwaysCreateNew = true;
            _newSlide = true;
            _includeText = false;
            _imageText = String.Empty;
        }
    }

    /// <summary>
    /// Adds a page orientation, which defaults to Auto.
    /// </summary>
    public class MSWordSettings : MSOfficeOutputSettingsBase
    {
        protected PageOrientation _pageOrientation;

        public MSWordSettings()
            : base()
        {
            _pageOrientation = PageOrientation.Auto;
        }

        public void CopyFrom(MSWordSettings data)
        {
            if (data != null)
            {
                this.AlwaysCreateNew = data.AlwaysCreateNew;
                this.IncludeText = data.IncludeText;
                this.ImageText = data.ImageText;                
                this.PageOrientation = data.PageOrientation;
            }
        }

        public PageOrientation PageOrientation
        {
            get { return _pageOrientation; }
            set { _pageOrientation = value; }
        }

        /// <summary>
        /// The base reset restores the three shared fields first, then the orientation goes back to
        /// Auto.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.PageOrientation = PageOrientation.Auto;            
        }
    }
}
