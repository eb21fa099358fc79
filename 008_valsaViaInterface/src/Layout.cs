/*
 * Stores the window layout: window size, ruler, viewer background colour, checkerboard, property
 * panel and culture code. It also holds lists of button categories, recent colours and dialogs.
 * The single-object members are created once and updated in place by CopyFrom and Reset, so
 * outside references to them stay valid and they must not be set to null. CopyFrom rebuilds each
 * list from fresh copies of its elements and treats a null source list as empty.
 */
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public class Layout
    {
        WindowSize _winSize = new WindowSize();
        RulerSettings _rulerSettings = new RulerSettings();
        SimpleColor _crViewerBGImage = SimpleColor.FromRGB(Constants.DefaultBGColor);
        List<ButtonCategoryAction> _vButtonCategories;
        CheckerboardSettings _checkerBoard;
        PropertyPanelSettings _propertiesPanelSettings = new PropertyPanelSettings();
        /// <summary>
        /// "auto" is both the default and the value the setter falls back to for null or empty
        /// input.
        /// </summary>
        string _cultureCode = "auto";
        List<SimpleColor> _vRecentColors;
        List<DialogInfo> _vDialogs;

        public Layout()
        {
            _checkerBoard = new CheckerboardSettings();
            _vButtonCategories = new List<ButtonCategoryAction>();
            _vRecentColors = new List<SimpleColor>();
            _vDialogs = new List<DialogInfo>();
        }

        public WindowSize WindowSize
        {
            get { return _winSize; }
            set { _winSize = value; }
        }

        public RulerSettings RulerSettings
        {
            get { return _rulerSettings; }
            set { _rulerSettings = value; }
        }

        public List<ButtonCategoryAction> ButtonCategories
        {
            get { return _vButtonCategories; }
            set { _vButtonCategories = value; }
        }

        public SimpleColor ImageViewerBGColor
        {
            get { return _crViewerBGImage; }
            set { _crViewerBGImage = value; }
        }

        public CheckerboardSettings Checkerboard
        {
            get { return _checkerBoard; }
            set { _checkerBoard = value; }
        }

        public PropertyPanelSettings PropertyPanel
        {
            get { return _propertiesPanelSettings; }
            set { _propertiesPanelSettings = value; }
        }

        public string CurrentCultureCode
        {
            get { return _cultureCode; }
            set
            {
                // Null and "" both become "auto"; any other text, whitespace included, is stored
                // as given.
                if (string.IsNullOrEmpty(value))
                {
                    _cultureCode = "auto";
                }
                else
                    _cultureCode = value;
            }
        }

        public List<SimpleColor> RecentColors
        {
            get { return _vRecentColors; }
            set { _vRecentColors = value; }
        }

        public List<DialogInfo> Dialogs
        {
            get { return _vDialogs; }
            set { _vDialogs = value; }
        }

        public void CopyFrom(Layout data)
        {
            if (data != null)
            {
                _winSize.CopyFrom(data.WindowSize);
                _rulerSettings.CopyFrom(data.RulerSettings);
                _crViewerBGImage.CopyFrom(data.ImageViewerBGColor);
                _checkerBoard.CopyFrom(data.Checkerboard);
                _propertiesPanelSettings.CopyFrom(data.PropertyPanel);
                // Assigned straight to the field, since the source's code has already passed
                // through the same normalizing setter or the "auto" default.
                _cultureCode = data.CurrentCultureCode;

                int cnt;
                int i;

                // A null list on the source counts as zero items, and a null list here is
                // recreated, so CopyFrom works whichever side has had its list set to null. Each
                // element is a new ButtonCategoryAction filled by its own CopyFrom, so the two
                // layouts share no entries.
                cnt = data.ButtonCategories == null ? 0 : data.ButtonCategories.Count;
                if (_vButtonCategories == null)
                    _vButtonCategories = new List<ButtonCategoryAction>();
                _vButtonCategories.Clear();
                for (i = 0; i < cnt; i++)
                {
                    ButtonCategoryAction item = new ButtonCategoryAction();
                    item.CopyFrom(data.ButtonCategories[i]);
                    _vButtonCategories.Add(item);
                }

                // The same rebuild applies to recent colours: existing entries are dropped and
                // each source colour is copied into a new SimpleColor.
                cnt = data.RecentColors == null ? 0 : data.RecentColors.Count;
                if (_vRecentColors == null)
                    _vRecentColors = new List<SimpleColor>();
                _vRecentColors.Clear();
                for (i = 0; i < cnt; i++)
                {
                    SimpleColor item = new SimpleColor();
                    item.CopyFrom(data.RecentColors[i]);
                    _vRecentColors.Add(item);
                }

                // The same rebuild applies to dialogs, with each entry copied into a new
                // DialogInfo.
                cnt = data.Dialogs == null ? 0 : data.Dialogs.Count;
                if (_vDialogs == null)
                    _vDialogs = new List<DialogInfo>();
                _vDialogs.Clear();
                for (i = 0; i < cnt; i++)
                {
                    DialogInfo item = new DialogInfo();
                    item.CopyFrom(data.Dialogs[i]);
                    _vDialogs.Add(item);
                }
            }
        }

        /// <summary>
        /// Resets the owned objects in place, restores the default background colour, and empties
        /// the recent colours and dialogs. The button categories and the culture code keep their
        /// values.
        /// </summary>
        public void Reset()
        {
            _winSize.Reset();
            _rulerSettings.Reset();
            _crViewerBGImage.SetRGBColor(Constants.DefaultBGColor);
            _checkerBoard.Reset();
            _propertiesPanelSettings.Reset();
            _vRecentColors.Clear();
            _vDialogs.Clear();
        }
    }
}
