/*
 * Opens modal settings dialogs for leader lines, angular dimensions and highlighters, and hands
 * scale bar settings to a shared property dialog controller. Each dialog method loads the given
 * settings into its form and copies the edits back into the same object only when the user
 * confirms with OK, returning whether that happened. Init must run before ConfigScaleBar, because
 * it supplies the owner window and controller that method uses. ShapeProvider should be set before
 * the leader line or angular dimension forms are built, since they receive it.
 */
namespace valsaVia.Domain
{
    using valsaVia.Controls;
    using valsaVia.Interface;
    using valsaVia.Render;
    using System.Windows.Forms;

    /// <summary>
    /// This is a helper class used to do shape property config for some shape/delegate.
    /// </summary>
    internal class ConfigShapeProperties : IConfigShapeProperties
    {
        private ISpecialCharSymbolSettings _specialCharSymbols;
        private IShapeProvider _shapeProvider;

        /// <summary>
        /// Set only by Init, together with _owner; both stay null until Init is called.
        /// </summary>
        private PropertyDialogController _propertyDialogController;
        private IWin32Window _owner;

        /// <inheritdoc/>
        public IShapeProvider ShapeProvider
        {
            get { return _shapeProvider; }
            set { _shapeProvider = value; }
        }

        /// <summary>
        /// Creates a new instance of ConfigShapeProperties.
        /// </summary>
        /// <param name="specialCharSymbols">
        /// Special character symbols.
        /// </param>
        public ConfigShapeProperties(ISpecialCharSymbolSettings specialCharSymbols)
        {
            _specialCharSymbols = specialCharSymbols;
        }

        /// <inheritdoc/>
        public void Init(IWin32Window owner, PropertyDialogController propertyDialogController)
        {
            _owner = owner;
            _propertyDialogController = propertyDialogController;
        }

        /// <inheritdoc/>
        public bool ConfigLeaderLine(IDataSettings data)
        {
            bool isChanged = false;

            // The using block disposes the form once it closes, whether the user pressed OK or
            // cancelled.
            using (FormLeaderLineSettings form = new FormLeaderLineSettings(_specialCharSymbols, _shapeProvider))
            {
                form.SetData(data as LeaderLineSettings);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Edits are written into the caller's object in place, so true tells the
                    // caller its data was changed; on Cancel the object is left as it was.
                    form.GetData(data as LeaderLineSettings);
                    isChanged = true;
                }
            }

            return isChanged;
        }

        /// <inheritdoc/>
        public bool ConfigScaleBar(IDataSettings data)
        {
            bool isChanged = false;
            // The result stays false here whatever happens in the dialog, because isChanged is
            // never updated after ShowProperties.
            _propertyDialogController.ShowProperties(_owner, ShapeSettingsType.ScaleBarSettings);
            return isChanged;
        }

        /// <inheritdoc/>
        public bool ConfigAngularDimension(IDataSettings data, IAngularDimensionProvider angularDimensionProvider)
        {
            bool isChanged = false;
            {
                using (FormAngularDimensionSettings form = new FormAngularDimensionSettings(
                    _specialCharSymbols, _shapeProvider, angularDimensionProvider))
                {
                    form.SetData(data as AngularDimensionSettings);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        form.GetData(data as AngularDimensionSettings);
                        isChanged = true;
                    }
                }
            }

            return isChanged;
        }

        /// <inheritdoc/>
        public bool ConfigHighlighter(IDataSettings data, IHighlighterProvider highlighterProvider)
        {
            bool isChanged = false;

            // Unlike the other forms, this one receives only the highlighter provider, not the
            // special character symbols or the shape provider.
            using (FormHighlighterSettings form = new FormHighlighterSettings(highlighterProvider))
            {
                form.SetData(data as HighlightSettings);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    form.GetData(data as HighlightSettings);
                    isChanged = true;
                }
            }

            return isChanged;
        }
    }
}
