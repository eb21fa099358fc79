/*
 * Keeps the drawing tools of the main toolbox as sixteen fixed categories, each a group of tool
 * buttons with one default, and drives a MainToolboxControl from them. The constructor builds the
 * categories, passes itself to the control's Init, hands over the categories and pushes the select
 * tool. After that, the current action is read from whichever category the control has pushed.
 * Changes to a category's default are mirrored into that category's button image.
 * FireSelectedButtonChangedEvent turns the pushed tool, plus any pending sub action or extended
 * button, into a SelectedButtonChanged event. Chosen defaults go out through GetDefaultActions and
 * come back through UpdateWithDefaultActions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Domain.Properties;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Builds the fixed tool categories and connects them to the main toolbox control. It turns the
    /// pushed button into the current action and raises the selection event.
    /// </summary>
    public class ToolBoxManager : IToolBoxManager, IToolButtonsEventAgent
    {
        /// <summary>
        /// The control that shows the buttons. Every visible change (images, pushed category,
        /// enabling) goes through it, and its CurrentCategoryType decides which tool counts as
        /// pushed.
        /// </summary>
        private readonly MainToolboxControl _toolButtonsControl;
        /// <summary>
        /// Filled once by InitCategories in the constructor and never replaced afterwards.
        /// </summary>
        private ToolButtonCategories _categories;
        /// <summary>
        /// Set through ExtendedButtonsManager and null until then. While it is null, an extended
        /// tool is reported without a CustomToolItem.
        /// </summary>
        private IExtendedButtonsProvider _extendedButtonsProvider;
        /// <summary>
        /// The sub action for a push in progress. It is None except while
        /// PushDefaultButton(SubActionType) runs, and FireSelectedButtonChangedEvent copies it into
        /// the event data.
        /// </summary>
        private SubActionType _subAction = SubActionType.None;
        #region Event
        // Events 
        public event SelectedButtonChangedEventHandler SelectedButtonChanged;
        #endregion
        /// <summary>
        /// The order matters. The categories must exist before SetButtonCategories hands them over,
        /// and the CurrentAction setter, which pushes the Select category, needs the control
        /// already set up.
        /// </summary>
        public ToolBoxManager(MainToolboxControl toolButtonsControl)
        {
            InitCategories();

            _toolButtonsControl = toolButtonsControl;
            _toolButtonsControl.Init(this);
            _toolButtonsControl.SetButtonCategories(_categories);
            CurrentAction = ImageActionType.Select;
        }

        /// <summary>
        /// Each AddCategory method builds one category and appends it. The order here is the order
        /// in which CurrentAction, UpdateButtons, GetDefaultActions and SetStatus walk the
        /// categories.
        /// </summary>
        private void InitCategories()
        {
            _categories = new ToolButtonCategories();

            this.AddCategorySelect();
            this.AddCategoryVertex();
            this.AddCategoryZoom();
            this.AddCategoryPan();
            this.AddCategoryText();
            this.AddCategoryLine();
            this.AddCategoryPolygon();
            this.AddCategoryRectangle();
            this.AddCategoryOval();
            this.AddCategoryCalloutBox();
            this.AddCategoryDimension();
            this.AddCategoryImage();
            this.AddCategoryBlockArrow();
            this.AddCategoryRegularPolygon();
            this.AddCategoryFilterTool();
            this.AddCategoryStamps();
        }

        /// <summary>
        /// Each item is added as an action, a button image and a display text from the resources.
        /// The control shows the DefaultButtonImage and DefaultButtonName of the category's current
        /// default.
        /// </summary>
        private void AddCategorySelect()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Select);
            category.AddItem(ImageActionType.Select, Resources.Arrow, Resources.ToolboxManager_Select);
            _categories.AddCategory(category);
        }

        private void AddCategoryVertex()
        {
            // The vertex tools form their own category, so SetStatus can enable them only while a
            // shape is selected.
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Vertex);
            category.AddItem(ImageActionType.AddVertex, Resources.AddVertex, Resources.ToolboxManager_AddVertex);
            category.AddItem(ImageActionType.DelVertex, Resources.DelVertex, Resources.ToolboxManager_DelVertex);
            _categories.AddCategory(category);
        }

        private void AddCategoryZoom()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Zoom);
            category.AddItem(ImageActionType.Zoom, Resources.Zoom, Resources.ToolboxManager_ZoomIn);
            _categories.AddCategory(category);
        }

        private void AddCategoryPan()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Pan);
            category.AddItem(ImageActionType.Pan, Resources.pan, Resources.ToolboxManager_Pan);
            _categories.AddCategory(category);
        }

        private void AddCategoryText()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Text);
            category.AddItem(ImageActionType.Text, Resources.Text, Resources.ToolboxManager_Text);
            _categories.AddCategory(category);
        }

        private void AddCategoryLine()
        {
            // Ten line tools share one category button. Which one it shows is the category's
            // default, which SetDefaultAction, the CurrentAction setter or restored defaults can
            // change.
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Line);
            category.AddItem(ImageActionType.Line, Resources.Line, Resources.ToolboxManager_Line);
            category.AddItem(ImageActionType.LineWithArrow, Resources.LineWithArrow, Resources.ToolboxManager_LineWithArrow);
            category.AddItem(ImageActionType.Polyline, Resources.Polyline, Resources.ToolboxManager_Polyline);
            category.AddItem(ImageActionType.HorizontalElbowLine, Resources.ElbowLineH, Resources.ToolboxManager_ElbowLineH);
            category.AddItem(ImageActionType.VerticalElbowLine, Resources.ElbowLineV, Resources.ToolboxManager_ElbowLineV);
            category.AddItem(ImageActionType.Freehand, Resources.Freehand, Resources.ToolboxManager_Freehand);
            category.AddItem(ImageActionType.BezierCurve, Resources.Bezier, Resources.ToolboxManager_BezierCurve);
            category.AddItem(ImageActionType.SplineCurve, Resources.Spline, Resources.ToolboxManager_SplineCurve);
            category.AddItem(ImageActionType.Arc, Resources.Arc, Resources.ToolboxManager_Arc);
            category.AddItem(ImageActionType.Arc2, Resources.Arc2, Resources.ToolboxManager_Arc2);
            _categories.AddCategory(category);
        }

        private void AddCategoryPolygon()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Polygon);
            // Each action should sit in one category only: the CurrentAction setter stops at the
            // first category that holds it and pushes that one.
            category.AddItem(ImageActionType.Polygon, Resources.Polygon, Resources.ToolboxManager_Polygon);
            category.AddItem(ImageActionType.SmoothPolygon, Resources.SmoothPolygon, Resources.ToolboxManager_SmoothPolygon);
            category.AddItem(ImageActionType.Cloud, Resources.Cloud, Resources.ToolboxManager_Cloud);
            category.AddItem(ImageActionType.Cross, Resources.ShapeCross, Resources.ToolboxManager_Cross);
            category.AddItem(ImageActionType.DiagonalStripe, Resources.DiagonalStripe, Resources.ToolboxManager_DiagonalStripe);
            category.AddItem(ImageActionType.Trapezoid, Resources.trapezoid, Resources.ToolboxManager_Trapezoid);
            category.AddItem(ImageActionType.Parallelogram, Resources.Parallelogram, Resources.ToolboxManager_Parallelogram);
            category.AddItem(ImageActionType.LShape, Resources.LShape, Resources.ToolboxManager_LShape);
            category.AddItem(ImageActionType.TShape, Resources.TShape, Resources.ToolboxManager_TShape);
            category.AddItem(ImageActionType.Ribbon, Resources.Ribbon, Resources.ToolboxManager_Ribbon);
            category.AddItem(ImageActionType.SemiRibbon, Resources.SemiRibbon, Resources.ToolboxManager_SemiRibbon);
            _categories.AddCategory(category);
        }

        private void AddCategoryRectangle()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Rectangle);
            category.AddItem(ImageActionType.Rectangle, Resources.Rectangle, Resources.ToolboxManager_Rectangle);
            category.AddItem(ImageActionType.RoundRectangle, Resources.RoundRectangle, Resources.ToolboxManager_RoundRect);
            category.AddItem(ImageActionType.DiagonalRoundRectangle, Resources.DiagonalRoundRectangle, Resources.ToolboxManager_DiagonalRoundRect);
            category.AddItem(ImageActionType.SameSideRoundRectangle, Resources.SameSideRoundRectangle, Resources.ToolboxManager_SameSideRoundRect);
            category.AddItem(ImageActionType.DiagonalSnipRectangle, Resources.DiagonalSnipRectangle, Resources.ToolboxManager_DiagonalSnipRect);
            category.AddItem(ImageActionType.SameSideSnipRectangle, Resources.SameSideSnipRectangle, Resources.ToolboxManager_SameSideSnipRect);
            category.AddItem(ImageActionType.Plaque, Resources.Plaque, Resources.ToolboxManager_Plaque);
            category.AddItem(ImageActionType.JaggedRectangle, Resources.JaggedRect, Resources.ToolboxManager_JaggedRect);
            _categories.AddCategory(category);
        }

        private void AddCategoryOval()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Oval);
            category.AddItem(ImageActionType.Oval, Resources.Oval, Resources.ToolboxManager_Oval);
            category.AddItem(ImageActionType.Pie, Resources.Pie, Resources.ToolboxManager_Pie);
            category.AddItem(ImageActionType.BlockArc, Resources.BloackArc, Resources.ToolboxManager_BlockArc);
            category.AddItem(ImageActionType.Chord, Resources.Chord, Resources.ToolboxManager_Chord);
            category.AddItem(ImageActionType.Stadium, Resources.Stadium, Resources.ToolboxManager_Stadium);
            category.AddItem(ImageActionType.SemiStadium, Resources.SemiStadium, Resources.ToolboxManager_SemiStadium);
            _categories.AddCategory(category);
        }

        private void AddCategoryCalloutBox()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.CalloutBox);
            // Thirteen callout tools; the plain and _NoBorder variants are separate actions with
            // their own images.
            category.AddItem(ImageActionType.CalloutRect, Resources.CalloutRect, Resources.ToolboxManager_CalloutRect);
            category.AddItem(ImageActionType.CalloutRoundRect, Resources.CalloutRoundRect, Resources.ToolboxManager_CalloutRoundRect);
            category.AddItem(ImageActionType.CalloutOval, Resources.CalloutOval, Resources.ToolboxManager_CalloutOval);
            category.AddItem(ImageActionType.CalloutRectLine, Resources.CalloutLine, Resources.ToolboxManager_CalloutLine);
            category.AddItem(ImageActionType.CalloutRectLine_NoBorder, Resources.CalloutLine_NoBorder, Resources.ToolboxManager_CalloutLineNoBorder);
            category.AddItem(ImageActionType.CalloutRectLine2, Resources.CalloutLine2, Resources.ToolboxManager_CalloutLine2);
            category.AddItem(ImageActionType.CalloutRectLine2_NoBorder, Resources.CalloutLine2_NoBorder, Resources.ToolboxManager_CalloutLine2NoBorder);
            category.AddItem(ImageActionType.CalloutRectLine1BarH, Resources.CalloutLine_HBar, Resources.ToolboxManager_CalloutLine1BarH);
            category.AddItem(ImageActionType.CalloutRectLine1BarV, Resources.CalloutLine_VBar, Resources.ToolboxManager_CalloutLine1BarV);
            category.AddItem(ImageActionType.CalloutOvalCurve, Resources.CalloutOvalCurve, Resources.ToolboxManager_CalloutOvalCurve);
            category.AddItem(ImageActionType.CalloutOvalLine, Resources.CalloutOvalLine, Resources.ToolboxManager_CalloutOvalLine);
            category.AddItem(ImageActionType.CalloutOvalLine2, Resources.CalloutOvalLine2, Resources.ToolboxManager_CalloutOvalLine2);
            category.AddItem(ImageActionType.CalloutCloud, Resources.CloudCallout, Resources.ToolboxManager_CalloutCloud);
            _categories.AddCategory(category);
        }

        private void AddCategoryDimension()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Dimension);
            category.AddItem(ImageActionType.LinearDimension, Resources.Dimension, Resources.ToolboxManager_DimensionLine);
            category.AddItem(ImageActionType.LeaderLine, Resources.LeaderLine, Resources.ToolboxManager_LeaderLine);
            category.AddItem(ImageActionType.AngularDimension, Resources.AngularDimension, Resources.ToolboxManager_AngularDimension);
            _categories.AddCategory(category);
        }

        private void AddCategoryImage()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Image);
            // Only one item. GetDefaultActions lists a category only when its ButtonCounts is
            // above 1.
            category.AddItem(ImageActionType.Image, Resources.photo_landscape, Resources.ToolboxManager_Image);
            _categories.AddCategory(category);
        }

        private void AddCategoryBlockArrow()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.BlockArrow);
            category.AddItem(ImageActionType.BlockArrowRight, Resources.BlockArrowRight, Resources.ToolboxManager_RightArrow);
            category.AddItem(ImageActionType.BlockArrowDown, Resources.BlockArrowDown, Resources.ToolboxManager_DownArrow);
            category.AddItem(ImageActionType.BlockArrowLeftRight, Resources.BlockArrowLeftRight, Resources.ToolboxManager_LeftRightArrow);
            category.AddItem(ImageActionType.BlockArrowUpDown, Resources.BlockArrowUpDown, Resources.ToolboxManager_UpDownArrow);
            category.AddItem(ImageActionType.FlatArrowRight, Resources.FlatArrowRight, Resources.ToolboxManager_RightFlatArrow);
            category.AddItem(ImageActionType.FlatArrow2Right, Resources.FlatArrow2Right, Resources.ToolboxManager_RightFlatArrow2);
            category.AddItem(ImageActionType.PentagonArrow, Resources.PentagonArrow, Resources.ToolboxManager_PentagonArrow);
            category.AddItem(ImageActionType.ArrowCalloutRight, Resources.ArrowCalloutRight, Resources.ToolboxManager_ArrowCalloutRight);
            category.AddItem(ImageActionType.ArrowCalloutDown, Resources.ArrowCalloutDown, Resources.ToolboxManager_ArrowCalloutDown);
            category.AddItem(ImageActionType.NotchedArrowRight, Resources.NotchedArrow, Resources.ToolboxManager_NotchedArrow);
            category.AddItem(ImageActionType.Chevron, Resources.Chevron, Resources.ToolboxManager_Chevron);
            category.AddItem(ImageActionType.ArrowHead, Resources.ArrowHead, Resources.ToolboxManager_ArrowHead);
            category.AddItem(ImageActionType.ArrowHead2, Resources.ArrowHead2, Resources.ToolboxManager_ArrowHead2);
            _categories.AddCategory(category);
        }

        private void AddCategoryRegularPolygon()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.RegularPolygon);
            // Fourteen tools, from the triangle to the explosions, all under one RegularPolygon
            // button.
            category.AddItem(ImageActionType.Triangle, Resources.PolyTriangle, Resources.ToolboxManager_Triangle);
            category.AddItem(ImageActionType.Diamond, Resources.PolyDiamond, Resources.ToolboxManager_Diamond);
            category.AddItem(ImageActionType.Pentagon, Resources.PolyPentagon, Resources.ToolboxManager_Pentagon);
            category.AddItem(ImageActionType.Hexagon, Resources.Hexagon, Resources.ToolboxManager_Hexagon);
            category.AddItem(ImageActionType.Octagon, Resources.Octagon, Resources.ToolboxManager_Octagon);
            category.AddItem(ImageActionType.Star8, Resources.Star8, Resources.ToolboxManager_Star8);
            category.AddItem(ImageActionType.Star10, Resources.Star10, Resources.ToolboxManager_Star10);
            category.AddItem(ImageActionType.Star12, Resources.Star12, Resources.ToolboxManager_Star12);
            category.AddItem(ImageActionType.Star24, Resources.Star24, Resources.ToolboxManager_Star24);
            category.AddItem(ImageActionType.Star32, Resources.Star32, Resources.ToolboxManager_Star32);
            category.AddItem(ImageActionType.Star48, Resources.Star48, Resources.ToolboxManager_Star48);
            category.AddItem(ImageActionType.Star64, Resources.Star64, Resources.ToolboxManager_Star64);
            category.AddItem(ImageActionType.Explosion1, Resources.Explosion1, Resources.ToolboxManager_Explosion);
            category.AddItem(ImageActionType.Explosion2, Resources.Explosion2, Resources.ToolboxManager_Explosion2);
            _categories.AddCategory(category);
        }

        private void AddCategoryFilterTool()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.FilterTool);
            // The pixelation, blur and highlighter tools share the FilterTool category and its one
            // enable switch in SetStatus.
            category.AddItem(ImageActionType.PixelationRect, Resources.PixelationRect, Resources.ToolboxManager_PixelationRect);
            category.AddItem(ImageActionType.PixelationOval, Resources.PixelationOval, Resources.ToolboxManager_PixelationOval);
            category.AddItem(ImageActionType.PixelationPolygon, Resources.PixelationPolygon, Resources.ToolboxManager_PixelationPolygon);
            category.AddItem(ImageActionType.BlurRect, Resources.BlurRectangle, Resources.ToolboxManager_BlurRect);
            category.AddItem(ImageActionType.BlurOval, Resources.BlurOval, Resources.ToolboxManager_BlurOval);
            category.AddItem(ImageActionType.BlurPolygon, Resources.BlurPolygon, Resources.ToolboxManager_BlurPolygon);
            category.AddItem(ImageActionType.HighlighterRect, Resources.HighlighterRect, Resources.ToolboxManager_HighlightRect);
            category.AddItem(ImageActionType.HighlighterPolygon, Resources.HighlighterPoly, Resources.ToolboxManager_HighlightPolygon);
            _categories.AddCategory(category);
        }

        private void AddCategoryStamps()
        {
            ToolButtonCategory category = new ToolButtonCategory(ButtonCategoryType.Stamps);
            category.AddItem(ImageActionType.NumberStamp, Resources.NumberStamp, Resources.ToolboxManager_NumberStamp);
            category.AddItem(ImageActionType.LetterStamp, Resources.LetterStamp, Resources.ToolboxManager_LetterStamp);
            _categories.AddCategory(category);
        }

        public ImageActionType CurrentAction
        {
            get
            {
                // The pushed category is looked up by the control's CurrentCategoryType, and its
                // default button is the tool in use.
                ToolButtonCategory category = CurrentCategory;
                if( category != null )
                    return category.DefaultButton;

                // Extended has no entry in _categories, so it lands here. Any other type that is
                // not found gives None.
                if (_toolButtonsControl.CurrentCategoryType == ButtonCategoryType.Extended)
                    return ImageActionType.Extended;

                return ImageActionType.None;
            }
            set
            {
                // The category holding the action becomes its default and is pushed.
                foreach (ToolButtonCategory category in _categories)
                {
                    foreach (ToolButtonItem item in category)
                    {
                        // The first match wins. An action found in no category changes nothing: no
                        // default and no push. Example: setting Arc makes Arc the Line category's
                        // default, shows its image, and pushes Line.
                        if (item.Action == value)
                        {
                            category.DefaultButton = value;
                            // The image is updated before the push, so the pushed button already
                            // shows the new tool.
                            _toolButtonsControl.SetButtonImage(category.ButtonCategoryType, category.DefaultButtonImage, category.DefaultButtonName);
                            _toolButtonsControl.PushCategory(category.ButtonCategoryType);
                            return;
                        }
                    }
                }
            }
        }

        public bool Enabled
        {
            get { return _toolButtonsControl.Enabled;  }
            set { _toolButtonsControl.Enabled = value; }
        }

        public Color ToolboxBackColor
        {
            get { return _toolButtonsControl.ToolboxBackColor; }
            set { _toolButtonsControl.ToolboxBackColor = value; }
        }

        /// <summary>
        /// Write-only. The provider is kept for FireSelectedButtonChangedEvent and is also handed
        /// to the control.
        /// </summary>
        public IExtendedButtonsProvider ExtendedButtonsManager
        {
            set
            {
                _extendedButtonsProvider = value;
                _toolButtonsControl.ExtendedButtonsProvider = value;
            }
        }

        public void PushDefaultButton()
        {
            // Same as the other overload with None, so the event carries no sub action.
            PushDefaultButton(SubActionType.None);
        }

        /// <summary>
        /// Pushes the select tool; the sub action (format painter, region copy, measuring) is
        /// handed on with the selection event, the measuring ones with no tool (None).
        /// </summary>
        public void PushDefaultButton(SubActionType subAction)
        {
            // Set before the push so that an event fired during PushCategory sees it. The finally
            // block resets it even when the push throws, so a later push from the user never
            // inherits an old sub action.
            _subAction = subAction;
            try
            {
                _toolButtonsControl.PushCategory(ButtonCategoryType.Select);
            }
            finally
            {
                _subAction = SubActionType.None;
            }
        }

        public void UpdateButtons()
        {
            // Sends every category's default image and name to the control again. This is needed
            // after defaults change without SetDefaultAction, as in UpdateWithDefaultActions.
            foreach(ToolButtonCategory category in _categories)
            {
                _toolButtonsControl.SetButtonImage( category.ButtonCategoryType, category.DefaultButtonImage,category.DefaultButtonName);
            }
        }

        public void UpdateExtendedButtons()
        {
            // Handed straight to the control, which builds the extended buttons itself.
            _toolButtonsControl.SetupExtendedButtons();
        }

        public void InitButtons()
        {
            // Does the same as UpdateButtons: every category button gets its default's image and
            // name.
            foreach(ToolButtonCategory category in _categories)
            {
                _toolButtonsControl.SetButtonImage( category.ButtonCategoryType, category.DefaultButtonImage, category.DefaultButtonName);
            }
        }

        public List<ButtonCategoryAction> GetDefaultActions()
        {
            // One entry per category with more than one button, holding the category type and its
            // current default. For example, after Arc is chosen in the Line category, the list
            // holds (Line, Arc).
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

        public void UpdateWithDefaultActions(List< ButtonCategoryAction > vActions)
        {
            // A null list returns before UpdateButtons, so nothing is refreshed.
            if (vActions == null)
                return;

            foreach (ButtonCategoryAction action in vActions)
            {
                // Null entries and None are skipped, so they cannot clear a default. Unknown
                // categories are ignored below.
                if (action == null || action.Action == ImageActionType.None)
                    continue;
                
                ToolButtonCategory tmpCate = _categories.SearchCategory( action.Category );
                
                if( tmpCate != null )
                {
                    // Only the default is set here. The images are refreshed once by UpdateButtons
                    // after the loop, and no category is pushed, so the current tool does not
                    // change.
                    tmpCate.DefaultButton = action.Action;
                }
            }

            UpdateButtons();
        }

        /// <summary>
        /// Without an image every drawing tool is off; the select, zoom and pan tools follow the
        /// image too, the vertex tools need a selected shape.
        /// </summary>
        public void SetStatus(bool hasImage, IShape selectedShape)
        {
            foreach (ToolButtonCategory category in _categories)
            {
                bool enabled = hasImage;
                // Example: hasImage true with no selected shape enables every category but Vertex.
                // hasImage false disables them all, Extended included.
                if (category.ButtonCategoryType == ButtonCategoryType.Vertex)
                {
                    enabled = hasImage && selectedShape != null;
                }
                _toolButtonsControl.EnableCategoryButton(category.ButtonCategoryType, enabled);
            }
            // Extended has no entry in _categories, so it is enabled here on its own and follows
            // the image only.
            _toolButtonsControl.EnableCategoryButton(ButtonCategoryType.Extended, hasImage);
        }

        /// <summary>
        /// Called by the control when the user picked an item in a category's drop-down.
        /// </summary>
        public void SetDefaultAction(ButtonCategoryType type, ImageActionType action)
        {
            // Changes the default and the button image but neither pushes the category nor raises
            // an event. An unknown type is ignored.
            ToolButtonCategory category = _categories.SearchCategory(type);
            if (category != null)
            {
                category.DefaultButton = action;
                _toolButtonsControl.SetButtonImage(type, category.DefaultButtonImage, category.DefaultButtonName);
            }
        }

        public void FireSelectedButtonChangedEvent()
        {
            // Reads the pushed tool first. CurrentAction gives Extended when the control's
            // extended category is pushed.
            ImageActionType action = CurrentAction;
            // The scale and measuring tools are creators, which the editor builds for no tool (None)
            // with the sub-action; format painter and region copy stay with the select tool.
            if (_subAction >= SubActionType.DefineImageLengthScale && _subAction <= SubActionType.MeasureImageDistanceWithDPI)
            {
                // The range test depends on the declared order of SubActionType. Any value placed
                // between DefineImageLengthScale and MeasureImageDistanceWithDPI is treated as a
                // measuring sub action.
                action = ImageActionType.None;
            }
            ImageActionInfo data = new ImageActionInfo(action, null);
            // Outside PushDefaultButton(SubActionType) this is None, so ordinary button pushes
            // report no sub action.
            data.SubActionType = _subAction;

            if (action == ImageActionType.Extended && _extendedButtonsProvider != null)
            {
                // The default button of the control's current extended category is found by its
                // Guid in the provider and attached to the data.
                Guid catID = _toolButtonsControl.CurrentExtendedButtonCategoryID;
                Guid defaultID = _extendedButtonsProvider.GetDefaultButton(catID);
                data.CustomToolItem = _extendedButtonsProvider.SearchItem(defaultID);
            }
            FireSelectedButtonChangedEvent(data);
        }

        public void FireSelectedButtonChangedEvent(ImageActionInfo data)
        {
            // Nothing is raised while there are no subscribers.
            if (SelectedButtonChanged != null)
            {
                SelectedButtonChanged(this, new SelectedButtonChangedEventArgs(data));
            }
        }

        public ToolButtonCategory CurrentCategory
        {
            // Null when the control's pushed type is Extended or any other type with no category
            // here.
            get { return _categories.SearchCategory( _toolButtonsControl.CurrentCategoryType); }
        }
    }
}
