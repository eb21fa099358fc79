using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;

namespace valsaVia.ImageViewer
{
    /// <summary>
    /// Control queue. Save every control in the form the collection. 
    /// All added child control in the queue order are sure to direct call its AfterDrawImage method when drawing.
    /// </summary>
    internal class AddOnControlManager
    {
        /// <summary>
        /// Order of this list is the draw order of the overlays.
        /// </summary>
        private List<IAddOnControl> _vControls;
        private ImageControl _imageControl;

        public AddOnControlManager(ImageControl imageControl)
        {
            _vControls = new List<IAddOnControl>();
            _imageControl = imageControl;
        }

        /// <summary>
        /// Null and repeat adds are ignored, so each overlay is hosted and drawn at most once.
        /// </summary>
        public void AddControl(IAddOnControl ctrl)
        { 
            if (ctrl == null)
            {
                return;
            }
            if (_vControls.Contains(ctrl))
            {
                return;
            }
            _vControls.Add(ctrl);
            _imageControl.AddControl(ctrl.Control);
        }

        /// <summary>
        /// Only a control that was added is detached from the image control.
        /// </summary>
        public void RemoveControl(IAddOnControl ctrl)
        { 
            if (ctrl == null)
            {
                return;
            }
            if (!_vControls.Contains(ctrl))
            {
                return;
            }
            _vControls.Remove(ctrl);
            _imageControl.RemoveControl(ctrl.Control);
        }

        /// <summary>
        /// Called after the picture is drawn so overlays paint on top of it, in the order they were
        /// added.
        /// </summary>
        public void AfterDrawImage(Graphics g)
        { 
            foreach (IAddOnControl ctrl in _vControls)
            {
                ctrl.AfterDrawImage(g);
            }
        }
    }
}
