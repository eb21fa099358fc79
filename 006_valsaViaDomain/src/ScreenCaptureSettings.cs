/*
 * Stores screen-capture settings whose setters raise values that fall below a floor: the dialog
 * minimized time to at least 200, and the fixed region width and height to at least 1.
 */
namespace valsaVia.Domain
{
    public class ScreenCaptureSettings 
    { 
        /// <summary>
        /// Starts at 400, which already meets the setter's 200 floor.
        /// </summary>
        private int _dialogMinimizedTime = 400;
        private int _fixedRegionWidth;
        private int _fixedRegionHeight;
        
        public int DialogMinimizedTime 
        {
            get { return _dialogMinimizedTime; } 
            set
            {
                _dialogMinimizedTime = value;

                // Clamps after assigning, so setting 150 stores 200, while 250 is kept.
                if (_dialogMinimizedTime < 200)
                {
                    _dialogMinimizedTime = 200;
                }
            }
        }
        public int FixedRegionWidth {
        	get { return _fixedRegionWidth; }
        	set
        	{
        		_fixedRegionWidth = value;
        		
        		// Zero or negative widths become 1; before the first set the field reads 0,
        		// because only the setter clamps.
        		if (_fixedRegionWidth < 1)
        		{
        			_fixedRegionWidth = 1;
        		}
        	}
        }
        public int FixedRegionHeight {
        	get { return _fixedRegionHeight;}
        	set
        	{
	        		_fixedRegionHeight = value;
        		
        		// Same floor as width, so setting -5 stores 1.
        		if (_fixedRegionHeight < 1)
        		{
        			_fixedRegionHeight = 1;
        		}
        		
        	}
        
        }
    }
}
