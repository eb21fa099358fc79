/*
 * Settings for a stamp that uses a character range, 'A' to 'Z' by default, layered on the shared
 * stamp settings. Reset restores the range before running the base reset. CopyFrom copies the
 * range plus the shared size, shape type, rotation and shape properties. It then calls
 * ReleaseResources and installs a clone of the source's shape.
 */
namespace valsaVia.Interface
{
    public class LetterStampSettings : StampSettings
    {
        public const char InvalidLetter = (char)0;
        public const char DefaultStartChar = 'A';
        public const char DefaultEndChar = 'Z';

        private char _startChar = DefaultStartChar;
        private char _endChar = DefaultEndChar;

        public LetterStampSettings()
            : base()
        {
        }

        public override void Reset()
        {
            _startChar = DefaultStartChar;
            _endChar = DefaultEndChar;
            base.Reset();           
        }

        /// <summary>
        /// ReleaseResources runs before the shape field is overwritten. A null source shape leaves
        /// the field null, and so does a clone that is not an IShape, because of the as cast.
        /// </summary>
        public void CopyFrom(LetterStampSettings data)
        {
            if (data != null)
            {
                this.StartChar = data.StartChar;
                this.EndChar = data.EndChar;

                this.Width = data.Width;
                this.Height = data.Height;
                this.ShapeType = data.ShapeType;
                this.Rotation = data.Rotation;
                this.ShapeProperties.CopyFrom(data.ShapeProperties);
                this.ReleaseResources();

                _shape = (data.Shape == null) ? null : (data.Shape.Clone() as IShape);
            }
        }

        /// <summary>
        /// The setters store any char. Nothing orders StartChar against EndChar or rejects
        /// InvalidLetter.
        /// </summary>
        public char StartChar
        {
            get { return _startChar; }
            set
            {               
                _startChar = value;
            }
        }

        public char EndChar
        {
            get { return _endChar; }
            set
            {               
                _endChar = value;
            }
        }
    }
}
