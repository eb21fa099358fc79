using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Restores the main window layout from the app settings and writes the live state back into
    /// the same settings object. Apply and Update are mirrors, except that the ruler's display unit
    /// and the background colour are only applied, never read back here.
    /// </summary>
    internal class LayoutManager
    {
        /// <summary>
        /// Owns a new CustDrawItemManager and hands it to the toolbox manager as its extended
        /// buttons manager, so both share one instance.
        /// </summary>
        public LayoutManager(IMainForm frmMain, AppEnvironment appEnv, MainImageControl imageControl, ToolBoxManager toolbarMng)
        {
            _mainForm = frmMain;
            _frmMain = frmMain as Form;
            _appEnv = appEnv;
            _imageControl = imageControl;
            _picBox = imageControl.PicBoxControl;
            _toolbarMng = toolbarMng;

            _custItemManager = new CustDrawItemManager(_appEnv.CustomToolItemCategories);
            _toolbarMng.ExtendedButtonsManager = _custItemManager;
            // Items added or edited elsewhere raise DataChanged; the toolbox shows them at once.
            _custItemManager.DataChanged += OnExtendedButtonsDataChanged;
        }
    
        /// <summary>
        /// Runs on an already loaded settings object; the ruler is applied before the picture box
        /// position is updated at the end, so the position takes the ruler's visibility into
        /// account.
        /// </summary>
        public void ApplyLayout()
        {
            Layout layout = _appEnv.AppSettings.Layout;
            ApplyToolButtons(layout);
            ApplyRuler(layout);
            ApplyPicBox(layout);

            ApplyRecentColors(layout);
            _imageControl.UpdatePictureBoxPosition();
        }

        /// <summary>
        /// The window size and the panels of the main window.
        /// </summary>
        public void ApplyMainWindowLayout()
        {
            Layout layout = _appEnv.AppSettings.Layout;
            if (_frmMain != null)
            {
                ApplyWindowSize(layout);
            }
            if (_mainForm != null)
            {
                _mainForm.ApplyLayoutToMainWindow();
            }
        }

        /// <summary>
        /// Copies the current window, toolbar, ruler visibility and recent colour state into the
        /// settings Layout in place; saving it is left to the caller.
        /// </summary>
        public void UpdateLayoutData()
        {
            Layout layout = _appEnv.AppSettings.Layout;
            if (_frmMain != null)
            {
                UpdateWindowSize(layout);
            }
            UpdateToolButtons(layout);
            layout.RulerSettings.Visible = _imageControl.RulerVisible;
            UpdateRecentColors(layout);
        }

        public void Clear()
		{
            _imageControl.Clear();
        }    
        
        public void UpdateRuler()
        {
            Layout layout = _appEnv.AppSettings.Layout;
            ApplyRuler(layout);
        }

        public void RefreshReuler()
        {
            _imageControl.RefreshRuler();
        }

        /// <summary>
        /// Rebuilds the extended buttons from the current categories, then marks the item manager
        /// as not dirty.
        /// </summary>
        public void ApplyExtendedButtons()
        {
            _custItemManager.SetupButtonsResource();
            _toolbarMng.UpdateExtendedButtons();
            _custItemManager.IsDirty = false;
        }

        private void OnExtendedButtonsDataChanged(object sender, EventArgs e)
        {
            ApplyExtendedButtons();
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
        /// Width and Height are read from the restore bounds when minimized or maximized, so they
        /// then hold the normal size.
        /// </summary>
        private void UpdateWindowSize(Layout data)
        {
            WindowSize winSize = data.WindowSize;
            winSize.IsMaximized  = _frmMain.WindowState == FormWindowState.Maximized;
            Size normalSize = (_frmMain.WindowState == FormWindowState.Normal) ? _frmMain.Size : _frmMain.RestoreBounds.Size;
            winSize.Width = normalSize.Width;
            winSize.Height = normalSize.Height;
        }
        private void ApplyToolButtons(Layout data)
        {
            _toolbarMng.UpdateWithDefaultActions(data.ButtonCategories);
        }
        private void UpdateToolButtons(Layout data)
        {
            data.ButtonCategories = _toolbarMng.GetDefaultActions();
        }
        private void ApplyRuler(Layout data)
        {
            _imageControl.RulerVisible = data.RulerSettings.Visible; 
            _imageControl.SetDisplayUnit(data.RulerSettings.DisplayUnit);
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
            _imageControl.ApplyLayoutSettings(data);
        }
#endregion

        public bool RulerVisible
        { 
            get{ return _imageControl.RulerVisible; } 
            set{ _imageControl.RulerVisible = value;  } 
        }

        public IToolBoxManager ToolbarManager
        {
            get{ return _toolbarMng; }
        }

        public IExtendedButtonsProvider ExtendedButtonsProvider
        {
            get{ return _custItemManager;}
        }

        private AppEnvironment _appEnv;
        private IMainForm _mainForm;
        private Form _frmMain;
        private MainImageControl _imageControl;
        private ToolBoxManager _toolbarMng;
        private CustDrawItemManager _custItemManager;
        private IPicBox _picBox;
    }
}
