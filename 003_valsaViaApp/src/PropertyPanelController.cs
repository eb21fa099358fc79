/*
 * Gives AppLayout four layout values of the property area without exposing the controls.
 * Visibility and width go to the containing panel, while overview visibility and overview box
 * height go to the property control. Each property reads or writes the control directly, so no
 * state is kept here.
 */
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Domain;

namespace valsaVia.App
{
    class PropertyPanelController
    {
        private Panel _propertyPanel;
        private MainPropertyControl _control;
        public PropertyPanelController(Panel propertyPanel, MainPropertyControl control)
        {
            _propertyPanel = propertyPanel;
            _control = control;
        }

        /// <summary>
        /// Control.Visible reads false whenever a parent is hidden, so the value collected for
        /// saving depends on the form being shown at that moment.
        /// </summary>
        public bool Visible
        {
            get
            {
                return _propertyPanel.Visible;
            }

            set
            {
                 _propertyPanel.Visible = value;
            }
        }

        public bool OverviewVisible
        {
            get
            {
                return _control.OverviewVisible;
            }

            set
            {
                _control.OverviewVisible = value;
            }
        }
    
        public int Width
        {
            get
            {
                return _propertyPanel.Width;
            }

            set
            {
                 _propertyPanel.Width = value;
            }
        }

        public int OverviewBoxHeight
        {
            get
            {
                return _control.OverviewBoxHeight;
            }

            set
            {
                _control.OverviewBoxHeight = value;
            }
        }
    }
}
