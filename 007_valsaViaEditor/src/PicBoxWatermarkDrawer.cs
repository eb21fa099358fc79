/*
 * Draws watermarks on top of a picture box's image. The constructor subscribes to the box's
 * AfterDrawImage event, SetWatermarkReference supplies the group to paint, and Draw only asks the
 * box to refresh, which raises that event.
 */
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Utility;
using System;

namespace valsaVia.Editor
{
    public class PicBoxWatermarkDrawer
    {
        private WatermarkDrawer _drawer;
        private IPicBox _picBox;
        
        private WatermarkInfoGroup _watermarks = null;
        
        public PicBoxWatermarkDrawer(IPicBox picBox)
        {
            _picBox = picBox;
            _drawer = new WatermarkDrawer();
            // This is the only place the handler is attached, and nothing shown detaches it.
            _picBox.AfterDrawImage += _picBox_AfterDrawImage;
        }

        public void SetWatermarkReference(WatermarkInfoGroup watermarks)
        {
            _watermarks = watermarks;
        }

        public void Draw()
        {
            _picBox.RefreshImage();
        }
        
        private void _picBox_AfterDrawImage(object sender, DrawImageEventArgs e)
        {
            try
            {
                // Errors are reported through LogHelper instead of being rethrown, so a failing
                // watermark does not break image painting; _watermarks is passed as it is and is
                // null until a reference is set.
                _drawer.DrawWatermark(_watermarks, e.Graphics, _picBox.ImageSpaceConverter);
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }
    }
}
