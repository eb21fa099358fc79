using System;
using System.Security;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using valsaVia.Interface;
using valsaVia.ImageViewer;
using valsaVia.Controls;
using valsaVia.Utility;

namespace valsaVia.App
{
    /// <summary>
    /// Restores the main window layout from the app settings and writes the live state back into
    /// the same settings object. Apply and Update are mirrors, except that the ruler, background
    /// colour and language are only applied, never read back here.
    /// </summary>
    public class LayoutManager
    {
        /// <summary>
        /// Owns a new CustDrawItemManager and hands it to the toolbar manager as its extended
        /// buttons manager, so both share one instance.
        /// </summary>
        public LayoutManager(Form frmMain , AppEnvironment appEnv , Ruler ruler , PicBoxControl picBox , IToolbarManager toolbarMng 
                         , PropertyPanelController propertyPanelController, CultureMenuManager cultureMenuManager)
        {
            _frmMain = frmMain;
            _appEnv = appEnv;
            _picBox = picBox;
            _toolbarMng = toolbarMng;
            _propertyPanelController = propertyPanelController;
            _cultureMenuManager = cultureMenuManager;

            _custItemManager = new CustDrawItemManager();
            _toolbarMng.ExtendedButtonsManager = _custItemManager;
            _rulerController = new RulerController(ruler , picBox);
            // Subscribes for the lifetime of the manager; the handler is never removed here.
            _cultureMenuManager.OnSelectedLanguageChanged+=new EventHandler( OnSelectedLanguageChanged );
        }
    
        /// <summary>
        /// Runs on an already loaded settings object; the ruler is applied before the picture box
        /// position is updated at the end, so the position takes the ruler's visibility into
        /// account.
        /// </summary>
        public void ApplyLayout()
        {
            Layout layout = _appEnv.AppSettings.Layout;
            ApplyWindowSize(layout);
            ApplyToolButtons(layout);
            ApplyExtendedButtons(_appEnv.CustDrawItemCategories);
            ApplyRuler(layout);
            ApplyPropertyPanel(layout);
            ApplyPicBox(layout);
            ApplyCultureMenu(layout);

            ApplyRecentColors(layout);
            _rulerController.UpdatePictureBoxPosition();
        }

        /// <summary>
        /// Copies the current window, toolbar, panel and recent colour state into the settings
        /// Layout in place; saving it is left to the caller.
        /// </summary>
        public void UpdateLayoutData()
        {
            Layout layout = _appEnv.AppSettings.Layout;
            UpdateWindowSize(layout);
            UpdateToolButtons(layout);
            UpdatePropertyPanel(layout);
            UpdateRecentColors(layout);
        }

        public void Clear()
		{
            _rulerController.Clear();
        }    
        
        public void UpdateRuler()
        {
            Layout layout = _appEnv.AppSettings.Layout;
            ApplyRuler(layout);
        }

        public void RefreshReuler()
        {
            _rulerController.RefreshRuler();
        }

        /// <summary>
        /// Rebuilds the extended buttons from the current categories, then marks the item manager
        /// as not dirty.
        /// </summary>
        public void UpdateExtendedButtons()
        {
            ApplyExtendedButtons(_appEnv.CustDrawItemCategories);
            _custItemManager.IsDirty = false;
        }

        public void ReleaseResources()
        {
            _custItemManager.Clear();
        }

#region apply Layout
        private void ApplyWindowSize(Layout data)
        {
            WindowSize winSize = data.WindowSize;

            // A maximized window keeps its stored width and height untouched, so the last normal
            // size is not applied.
            if (winSize.IsMaximized)
            {
                _frmMain.WindowState = FormWindowState.Maximized;
            }
            else
            {
                // A zero or negative size is ignored, leaving the form's designer size in place.
                if (winSize.Width > 0 && winSize.Height > 0)
                {
                    _frmMain.Size = new Size(winSize.Width, winSize.Height);
                }
            }
        }
        /// <summary>
        /// Width and Height are read even when maximized, so they then hold the maximized bounds.
        /// </summary>
        private void UpdateWindowSize(Layout data)
        {
            WindowSize winSize = data.WindowSize;
            winSize.IsMaximized  = _frmMain.WindowState == FormWindowState.Maximized;
            winSize.Width = _frmMain.Width;
            winSize.Height = _frmMain.Height;
        }
        private void ApplyToolButtons(Layout data)
        {
            _toolbarMng.UpdateWithDefaultActions(data.ButtonCategories);
        }
        private void ApplyExtendedButtons(CustDrawItemCategories data)
        {
            _custItemManager.SetupButtonsResource(data);
            _toolbarMng.UpdateExtendedButtons();
        }
        private void UpdateToolButtons(Layout data)
        {
            data.ButtonCategories = _toolbarMng.GetDefaultActions();
        }
        private void ApplyRuler(Layout data)
        {
            _rulerController.RulerVisible = data.RulerSettings.Visible; 
        }
      
        private void ApplyPropertyPanel(Layout data)
        {
            _propertyPanelController.Visible = data.PropertyPanel.Visible;
            _propertyPanelController.Width = data.PropertyPanel.Width;
            _propertyPanelController.OverviewBoxHeight = data.PropertyPanel.OverviewBoxHeight;
        }
        private void UpdatePropertyPanel(Layout data)
        {
            data.PropertyPanel.Visible = _propertyPanelController.Visible;
            data.PropertyPanel.Width = _propertyPanelController.Width;
            data.PropertyPanel.OverviewBoxHeight = _propertyPanelController.OverviewBoxHeight;
        }    
        /// <summary>
        /// Adds each stored colour to the shared SystemEnv singleton; a null list adds nothing.
        /// Colours already held by SystemEnv are not cleared first.
        /// </summary>
        private void ApplyRecentColors(Layout data)
        {
            SystemEnv sysEnv = SystemEnv.GetInstance();
            List<SimpleColor> recentColors = data.RecentColors;
            
            if( recentColors == null )
                return;

            {
                Color color;               
                foreach( SimpleColor scolor in recentColors)
                {
                    color = SimpleColor.ToDotNetColor(scolor);
                    sysEnv.AddColor( color );
                }
            }
        }

        /// <summary>
        /// Replaces the stored list with the SystemEnv recent colours; a null list is created first
        /// so the saved layout always has one. If SystemEnv returns null, the stored list is left
        /// empty.
        /// </summary>
        private void UpdateRecentColors(Layout data)
        {
            SystemEnv sysEnv = SystemEnv.GetInstance();

            if (data.RecentColors == null)
            {
                data.RecentColors = new List<SimpleColor>();
            }

            List<SimpleColor> recentColors = data.RecentColors;
            recentColors.Clear();
            List<Color> colors = sysEnv.RecentColors;
            
            if( colors == null )
                return;

            {
                SimpleColor color;               
                foreach( Color scolor in colors)
                {
                    color = SimpleColor.FromDotNetColor(scolor);
                    recentColors.Add(color);
                }
            }
        }        
        
        private void ApplyPicBox(Layout data)
        {
            _picBox.BackGroundColor = SimpleColor.ToDotNetColor(data.ImageViewerBGColor);
        }

        private void ApplyCultureMenu(Layout data)
        {
            _cultureMenuManager.SetCurrentCultureItem(data.CurrentCultureCode);
        }

        /// <summary>
        /// Only called when the language menu selection changes, not from UpdateLayoutData.
        /// </summary>
        private void UpdateCurrentCultureData(Layout data)
        {
            data.CurrentCultureCode = _cultureMenuManager.GetCurrentCultureCode();
        }
#endregion

        public bool RulerVisible
        { 
            get{ return _rulerController.RulerVisible; } 
            set{ _rulerController.RulerVisible = value;  } 
        }

        public IToolbarManager ToolbarManager
        {
            get{ return _toolbarMng; }
        }

        public IExtenedButtonsProvider ExtendedButtonsProvider
        {
            get{ return _custItemManager;}
        }

        /// <summary>
        /// Records the new culture code, then informs the user; any failure is logged and shown
        /// instead of propagating out of the menu event.
        /// </summary>
        private void OnSelectedLanguageChanged(object sender , EventArgs e)
        {
            try
            {
                Layout layout = _appEnv.AppSettings.Layout;
                UpdateCurrentCultureData(layout);

                UtilMsgBox.ShowInfoMsg(Properties.Resources.LayoutManager_ChangeLanguage);
            }
            catch (Exception innerEx)
            {
                LogHelper.ShowError(innerEx);
            }
        }

        private AppEnvironment _appEnv;
        private Form _frmMain;
        private RulerController _rulerController;
        private IToolbarManager _toolbarMng;
        private CustDrawItemManager _custItemManager;
        private PropertyPanelController _propertyPanelController;
        private IPicBox _picBox;
        private CultureMenuManager _cultureMenuManager;
    }
}
