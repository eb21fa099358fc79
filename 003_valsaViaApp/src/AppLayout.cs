/*
 * Moves saved layout settings between the domain controller's Layout object and the main form, the
 * property panel and the culture and ruler-unit menus. ApplyLayout pushes stored values into the
 * UI, optionally with a window position. CollectLayoutData pulls the window size and panel state
 * back into a Layout for saving. Culture and ruler unit are not collected there: the two
 * menu-manager events, subscribed in the constructor, write each change straight to the domain
 * controller. A language change also asks the user and, on Yes, raises AskToRestart for whoever
 * handles restarting.
 */
using System;
using System.Windows.Forms;
using valsaVia.Domain;
using valsaVia.Interface;
using valsaVia.Utility;
using System.Drawing;

namespace valsaVia.App
{
    class AppLayout
    {
        private Form _frmMain;
        private PropertyPanelController _propertyPanelController;
        private CultureMenuManager _cultureMenuManager;
        private RulerUnitMenuManager _rulerUnitMenuManager;
        private IDomainController _domainController;
        public event EventHandler AskToRestart;

        public AppLayout(Form frmMain, IDomainController domainController, PropertyPanelController propertyPanelController, CultureMenuManager cultureMenuManager, RulerUnitMenuManager rulerUnitManager)
        {
            _frmMain = frmMain;
            _domainController = domainController;
            _propertyPanelController = propertyPanelController;
            _cultureMenuManager = cultureMenuManager;
            _cultureMenuManager.OnSelectedLanguageChanged += OnSelectedLanguageChanged;
            _rulerUnitMenuManager = rulerUnitManager;
            _rulerUnitMenuManager.OnRulerDisplayUnitChanged += OnRulerDisplayUnitChanged;
        }

        /// <summary>
        /// Reads LayoutSettings once and applies it. The menus take their selection from the
        /// controller's current culture and ruler unit, not from the Layout object.
        /// </summary>
        public void ApplyLayout()
        {
            // apply saved layout to UI.
            Layout data = _domainController.LayoutSettings;
            ApplyWindowSize(data);
            ApplyPropertyPanel(data);
            ApplyRulerUnitMenu();
            ApplyCultureMenu();
        }

        /// <summary>
        /// Reapplies only the saved size or maximized state, leaving the property panel and menus
        /// untouched.
        /// </summary>
        public void ApplyWindowSize()
        {
            Layout data = _domainController.LayoutSettings;
            ApplyWindowSize(data);
        }

        /// <summary>
        /// Same as ApplyLayout, but a window that is not maximized is also placed at the given
        /// point.
        /// </summary>
        public void ApplyLayout(Point windowPosition)
        {
            // apply saved layout to UI.
            Layout data = _domainController.LayoutSettings;
            ApplyWindowSize(data, windowPosition);
            ApplyPropertyPanel(data);
            ApplyRulerUnitMenu();
            ApplyCultureMenu();
        } 

        /// <summary>
        /// Writes into the given Layout in place; saving it is up to the caller.
        /// </summary>
        public void CollectLayoutData(Layout data)
        {
            // collect layout info from UI.
            UpdateWindowSize(data);
            UpdatePropertyPanel(data);
        }

        #region private methods
        /// <summary>
        /// A maximized flag wins and the stored size is ignored. A zero or negative width or height
        /// leaves the form's current size, so a 0x0 setting keeps the size the form already has.
        /// </summary>
        private void ApplyWindowSize(Layout data)
        {
            WindowSize size = data.WindowSize;

            if (size.IsMaximized)
            {
                _frmMain.WindowState = FormWindowState.Maximized;
            }
            else
            {
                if (size.Width > 0 && size.Height > 0)
                {
                    _frmMain.Size = new Size(size.Width, size.Height);
                }
            }
        }
        private void ApplyWindowSize(Layout data, Point windowPosition)
        {
            WindowSize size = data.WindowSize;

            if (size.IsMaximized)
            {
                _frmMain.WindowState = FormWindowState.Maximized;
            }
            else
            {
                if (size.Width > 0 && size.Height > 0)
                {
                    _frmMain.Size = new Size(size.Width, size.Height);
                }
                // StartPosition must be Manual before Location is set, otherwise WinForms places
                // the form itself when it is first shown. A maximized window skips positioning
                // entirely.
                _frmMain.StartPosition = FormStartPosition.Manual;
                _frmMain.Location = windowPosition;
            }
        }

        /// <summary>
        /// Width and Height are read from the restore bounds when minimized or maximized, so the
        /// saved size is the normal size in that case.
        /// </summary>
        private void UpdateWindowSize(Layout data)
        {
            WindowSize size = data.WindowSize;

            size.IsMaximized = (_frmMain.WindowState == FormWindowState.Maximized);

            // Example: a window restored at 800x600 and then maximized to 1920x1080 saves
            // IsMaximized true with 800x600. The next ApplyWindowSize then maximizes it, and a
            // later restore returns it to 800x600.
            Size normalSize = (_frmMain.WindowState == FormWindowState.Normal) ? _frmMain.Size : _frmMain.RestoreBounds.Size;
            size.Width = normalSize.Width;
            size.Height = normalSize.Height;
        }

        private void ApplyPropertyPanel(Layout data)
        {
            _propertyPanelController.Visible = data.PropertyPanel.Visible;
            _propertyPanelController.OverviewVisible =data.PropertyPanel.OverviewVisible;
            _propertyPanelController.Width = data.PropertyPanel.Width;
            _propertyPanelController.OverviewBoxHeight = data.PropertyPanel.OverviewBoxHeight;
        }

        private void UpdatePropertyPanel(Layout data)
        {
            data.PropertyPanel.Visible = _propertyPanelController.Visible;
            data.PropertyPanel.OverviewVisible = _propertyPanelController.OverviewVisible;
            data.PropertyPanel.Width = _propertyPanelController.Width;
            data.PropertyPanel.OverviewBoxHeight = _propertyPanelController.OverviewBoxHeight;
            data.PropertyPanel.CheckPanelVisibility();
        }

        private void ApplyCultureMenu()
        {
            string code = _domainController.CurrentCultureCode;
            _cultureMenuManager.SetCurrentCultureItem(code);
        }

        private void UpdateCurrentCultureData()
        {
            _domainController.CurrentCultureCode = _cultureMenuManager.GetCurrentCultureCode();
        }

        private void ApplyRulerUnitMenu()
        {
            _rulerUnitMenuManager.SetCurrentUnitItem(_domainController.CurrentRulerUnit);
        }

        #endregion

        #region event handlers
        private void OnSelectedLanguageChanged(object sender, EventArgs e)
        {
            try
            {
                // Stores the new code first, so the choice is kept in the domain controller even
                // when the user declines the restart. The restart request is raised only on Yes
                // and only if AskToRestart has a subscriber.
                UpdateCurrentCultureData();

                if(UtilMsgBox.ShowConfirmMsg2(Properties.Resources.LayoutManager_ChangeLanguage) == DialogResult.Yes)
                {
                    if (AskToRestart != null)
                    {
                        AskToRestart(this, new EventArgs());
                    }
                }    
            }
            catch(Exception ex)
            {
                // Errors from storing the code or from the dialog are shown rather than thrown
                // back into the menu event.
                LogHelper.ShowError(ex);
            }
        }

        private void OnRulerDisplayUnitChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected menu item is mapped back to a unit (Pixel if none matches) and
                // stored immediately.
                _domainController.CurrentRulerUnit = _rulerUnitMenuManager.CurrentDisplayUnit;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        

        #endregion
    }
}
