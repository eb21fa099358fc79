/*
 * Builds the fixed set of toolbar categories, with icons and names from resources, and hands them
 * to the tool buttons control. It then translates that control's state into the current drawing
 * action. The control reports the current category, and the action is that category's default
 * button. The control also reports an extended category, whose items come from a separately
 * assigned provider. The chosen default button of each multi-button category can be exported and
 * reapplied, which refreshes the button images. Listeners receive SelectedButtonChanged when
 * FireSelectedButtonChangedEvent is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Controls.Properties;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    public class ToolbarManager : IToolbarManager, IToolButtonsEventAgent
    {
        private readonly ToolButtonsControl _toolButtonsControl;
        private ToolButtonCategories _categories;
        private IExtenedButtonsProvider _extendedButtonsProvider;
        #region Event
        // Events 
        public event SelectedButtonChangedEventHandler SelectedButtonChanged;
        #endregion
        public ToolbarManager( ToolButtonsControl toolButtonsControl )
        {
            // Categories are built first because the control receives them two lines below.
            InitCategories();

            _toolButtonsControl = toolButtonsControl;
            _toolButtonsControl.Init(this);
            _toolButtonsControl.SetButtonCategories(_categories);
            // Selects the Select tool at start-up through the CurrentAction setter.
            CurrentAction = ImageActionType.Select;
        }

        /// <summary>
        /// Each helper creates one category, except AddBasicCategory, which creates three. The
        /// first item added to a category becomes its default.
        /// </summary>
        private void InitCategories()
        {
            _categories = new ToolButtonCategories();

            this.AddBasicCategory();
            this.AddCategoryText();
            this.AddCategoryLine();
            this.AddCategoryCurve();
            this.AddCategoryPolygon();
            this.AddCategoryRectangle();
            this.AddCategoryOval();
            this.AddCategoryRegularPolygon();
            this.AddCategoryCalloutBox();
            this.AddCategoryDimension();

            this.AddCategoryImage();

            this.AddCategoryArrow();
        }

        /// <summary>
        /// Select, zoom and pan are each a category with one item, so they never offer a choice of
        /// sub-buttons.
        /// </summary>
        private void AddBasicCategory()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.SelectCategory);
            category.AddItem(ImageActionType.Select, Resources.Arrow, Resources.ToolbarManager_Select);
            _categories.AddCategory(category);

            category = new ToolButtonCategory(ButtonCategoryType.ZoomCategory);
            category.AddItem(ImageActionType.ZoomIn, Resources.Zoom, Resources.ToolbarManager_ZoomIn);
            _categories.AddCategory(category);

            category = new ToolButtonCategory(ButtonCategoryType.PanCategory);
            category.AddItem(ImageActionType.PanView, Resources.Pan, Resources.ToolbarManager_Pan);
            _categories.AddCategory(category);
        }
        
        private void AddCategoryText()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.TextCategory);
            category.AddItem(ImageActionType.Text, Resources.Text, Resources.ToolbarManager_Text);
            _categories.AddCategory(category);
        }
        
        /// <summary>
        /// Line is added first, so it is the default until changed; the two items make this
        /// category part of GetDefaultActions.
        /// </summary>
        private void AddCategoryLine()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.LineCategory);
            category.AddItem(ImageActionType.Line,     Resources.Polyline, Resources.ToolbarManager_Line);
            category.AddItem(ImageActionType.Freehand, Resources.Freehand, Resources.ToolbarManager_Freehand);
            _categories.AddCategory(category);
        }

        private void AddCategoryCurve()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.BezierCurveCategory);
            category.AddItem(ImageActionType.BSpline, Resources.Spline, Resources.ToolbarManager_SplineCurve);
            category.AddItem(ImageActionType.Bezier, Resources.Bezier, Resources.ToolbarManager_BezierCurve);
            _categories.AddCategory(category);
        }
        
        private void AddCategoryPolygon()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.PolygonCategory);
            category.AddItem(ImageActionType.Polygon, Resources.Polygon, Resources.ToolbarManager_Polygon);
            _categories.AddCategory(category);
        }
        
        private void AddCategoryRectangle()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.RectangleCategory);
            category.AddItem(ImageActionType.Rectangle,     Resources.Rectangle, Resources.ToolbarManager_Rectangle);
            category.AddItem(ImageActionType.RoundRectangle, Resources.RoundRectangle, Resources.ToolbarManager_RoundRect);
            _categories.AddCategory(category);
        }
        
        private void AddCategoryOval()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.OvalCategory);
            category.AddItem(ImageActionType.Ellipse, Resources.Oval, Resources.ToolbarManager_Oval);
            _categories.AddCategory(category);
        }

        private void AddCategoryImage()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.ImageCategory);
            category.AddItem(ImageActionType.Image, Resources.photo_landscape, Resources.ToolbarManager_Image);
            _categories.AddCategory(category);
        }

        /// <summary>
        /// Six arrow items, with ArrowRight as the initial default.
        /// </summary>
        private void AddCategoryArrow()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.ArrowCategory);
            category.AddItem(ImageActionType.ArrowRight, Resources.BlockArrowRight, Resources.ToolbarManager_RightArrow);
            category.AddItem(ImageActionType.ArrowLeft, Resources.BlockArrowLeft, Resources.ToolbarManager_LeftArrow);
            category.AddItem(ImageActionType.ArrowUp, Resources.BlockArrowUp, Resources.ToolbarManager_UpArrow);
            category.AddItem(ImageActionType.ArrowDown, Resources.BlockArrowDown, Resources.ToolbarManager_DownArrow);
            category.AddItem(ImageActionType.ArrowLeftRight, Resources.BlockArrowLeftRight, Resources.ToolbarManager_LeftRightArrow);
            category.AddItem(ImageActionType.ArrowUpDown, Resources.BlockArrowUpDown, Resources.ToolbarManager_UpDownArrow);
            _categories.AddCategory(category);
        }

        private void AddCategoryDimension()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.DimensionCategory);
            category.AddItem(ImageActionType.DimensionLine, Resources.Dimension, Resources.ToolbarManager_DimensionLine);
            _categories.AddCategory(category);
        }
        
        /// <summary>
        /// Ten callout variants, with CalloutRect as the initial default.
        /// </summary>
        private void AddCategoryCalloutBox()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.CalloutBoxCategory);
            category.AddItem(ImageActionType.CalloutRect, Resources.CalloutRect, Resources.ToolbarManager_CalloutRect);
            category.AddItem(ImageActionType.CalloutOval,  Resources.CalloutOval, Resources.ToolbarManager_CalloutOval);
            category.AddItem(ImageActionType.CalloutOvalCurve,  Resources.CalloutOvalCurve, Resources.ToolbarManager_CalloutOvalCurve);
            category.AddItem(ImageActionType.CalloutOvalLine2,  Resources.CalloutOvalLine2, Resources.ToolbarManager_CalloutOvalLine2);
            category.AddItem(ImageActionType.CalloutLine ,  Resources.CalloutLine, Resources.ToolbarManager_CalloutLine);
            category.AddItem(ImageActionType.CalloutLineNoBorder ,  Resources.CalloutLine_NoBorder, Resources.ToolbarManager_CalloutLineNoBorder);
            category.AddItem(ImageActionType.CalloutLine1BarH ,  Resources.CalloutLine_HBar, Resources.ToolbarManager_CalloutLine1BarH);
            category.AddItem(ImageActionType.CalloutLine1BarV ,  Resources.CalloutLine_VBar, Resources.ToolbarManager_CalloutLine1BarV);
            category.AddItem(ImageActionType.CalloutLine2 ,  Resources.CalloutLine2, Resources.ToolbarManager_CalloutLine2);
            category.AddItem(ImageActionType.CalloutLine2NoBorder ,  Resources.CalloutLine2_NoBorder, Resources.ToolbarManager_CalloutLine2NoBorder);
            _categories.AddCategory(category);
        }

        /// <summary>
        /// Seven items, with Triangle as the initial default.
        /// </summary>
        private void AddCategoryRegularPolygon()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.RegularPolygonCategory);
            category.AddItem(ImageActionType.Triangle, Resources.PolyTriangle, Resources.ToolbarManager_Triangle);
            category.AddItem(ImageActionType.Diamond, Resources.PolyDiamond, Resources.ToolbarManager_Diamond);
            category.AddItem(ImageActionType.Pentagon, Resources.PolyPentagon, Resources.ToolbarManager_Pentagon);
            category.AddItem(ImageActionType.Hexagon, Resources.Hexagon, Resources.ToolbarManager_Hexagon);
            category.AddItem(ImageActionType.Octagon, Resources.Octagon, Resources.ToolbarManager_Octagon);
            category.AddItem(ImageActionType.Star8, Resources.Star8, Resources.ToolbarManager_Star8);
            category.AddItem(ImageActionType.Star10, Resources.Star10, Resources.ToolbarManager_Star10);
            _categories.AddCategory(category);
        }
        /// <summary>
        /// The current category's default button is the action. If the control is on the extended
        /// category, a marker action is returned. Otherwise the result is NoTool. The setter does
        /// not go through the categories: it writes the action's integer value to the control as
        /// the pushed-button index.
        /// </summary>
        public ImageActionType CurrentAction
        {
            get
            {
                ToolButtonCategory category = CurrentCategory;
                if( category != null )
                    return category.DefaultButton;

                if (_toolButtonsControl.CurrentCategoryType == ButtonCategoryType.ExtendedButtonCategory)
                    return ImageActionType.ExtendedButtonCategory;

                return ImageActionType.NoTool;
            }
            set
            {
                _toolButtonsControl.ButtonGroupController.CurrentPushedButton = (int) value;
            }
        }

        /// <summary>
        /// Passes straight through to the tool buttons control.
        /// </summary>
        public bool Enabled
        {
            get { return _toolButtonsControl.Enabled;  }
            set { _toolButtonsControl.Enabled = value; }
        }

        /// <summary>
        /// Set-only; FireSelectedButtonChangedEvent reads this provider when an extended category
        /// is current, so it must be assigned before that happens.
        /// </summary>
        public IExtenedButtonsProvider ExtendedButtonsManager { set { _extendedButtonsProvider = value; } }

        public void PushDefaultButton()
        {
            // Pushes index 0 whatever the current category is.
            _toolButtonsControl.ButtonGroupController.CurrentPushedButton = 0; 
        }

        /// <summary>
        /// Refreshes each category's button with its default item's image and name; when a category
        /// has no matching default item, the image is null and the name is empty.
        /// </summary>
        public void UpdateButtons()
        {
            foreach(ToolButtonCategory category in _categories)
            {
                _toolButtonsControl.SetButtonImage( category.ButtonCategoryType, category.DefaultButtonImage,category.DefaultButtonName);
            }
        }

        public void UpdateExtendedButtons()
        {
            _toolButtonsControl.SetupExtendedButtons(_extendedButtonsProvider);
        }

        /// <summary>
        /// Same refresh as UpdateButtons, plus the sub-button count taken from the number of items;
        /// for example, the arrow category reports 6 and the text category reports 1.
        /// </summary>
        public void InitButtons()
        {
            foreach(ToolButtonCategory category in _categories)
            {
                _toolButtonsControl.SetButtonImage( category.ButtonCategoryType, category.DefaultButtonImage, category.DefaultButtonName);
                _toolButtonsControl.SetSubButtonNumber(category.ButtonCategoryType, category.ButtonCounts);
            }
        }

        /// <summary>
        /// Only categories with more than one item are exported, since a single-item category has
        /// no choice to remember; for example, Line (2 items) is included and Text (1 item) is not.
        /// </summary>
        public List<ButtonCategoryAction> GetDefaultActions()
        {
            List<ButtonCategoryAction> list = new List<ButtonCategoryAction>();

            foreach (ToolButtonCategory category in _categories)
            {
                if( category.ButtonCounts > 1 )
                {
                    ButtonCategoryAction action = new ButtonCategoryAction();
                    action.Category = category.ButtonCategoryType ;
                    action.Action = category.DefaultButton;
                    list.Add(action);
                }
            }

            return list;
        }

        /// <summary>
        /// A null list does nothing. Null entries and NoTool entries are skipped, and so are
        /// categories that are not found. An action that is not among its category's items is still
        /// stored, which leaves that button without an image or name after the refresh.
        /// </summary>
        public void UpdateWithDefaultActions(List< ButtonCategoryAction > vActions)
        {
            if (vActions == null)
                return;

            foreach (ButtonCategoryAction action in vActions)
            {
                if (action == null || action.Action == ImageActionType.NoTool)
                    continue;
                
                ToolButtonCategory tmpCate = _categories.SearchCategory( action.Category );
                
                if( tmpCate != null )
                {
                    tmpCate.DefaultButton = action.Action;
                }
            }

            UpdateButtons();
        }

        /// <summary>
        /// Does nothing when there are no subscribers. For the extended category, the event also
        /// carries the provider's default item for the control's current extended category ID.
        /// </summary>
        public void FireSelectedButtonChangedEvent()
        {
            if (SelectedButtonChanged != null)
            {
                ImageActionType action = CurrentAction;
                SelectedButtonChangedEventArgs ea;

                if (action == ImageActionType.ExtendedButtonCategory)
                {
                    Guid catID = _toolButtonsControl.CurrentExtendedButtonCategoryID;
                    Guid defaultID = _extendedButtonsProvider.GetDefaultButton(catID);
                    CustDrawItem _evCurrentItem = _extendedButtonsProvider.SearchItem(defaultID);
                    ea = new SelectedButtonChangedEventArgs(action, _evCurrentItem);
                }
                else
                {
                    ea = new SelectedButtonChangedEventArgs(action);
                }
                
                SelectedButtonChanged(this, ea);
            }
        }

        /// <summary>
        /// CurrentAction treats a null result as "not one of the built-in categories" and then
        /// checks for the extended category.
        /// </summary>
        public ToolButtonCategory CurrentCategory
        {
            get { return _categories.SearchCategory( _toolButtonsControl.CurrentCategoryType); }
        }
    }
}
