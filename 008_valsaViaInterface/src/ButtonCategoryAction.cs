/*
 * Pairs a button category with an image action, which start as Unknown and None, and can copy the
 * pair from another instance or compare two instances by value.
 */
namespace valsaVia.Interface
{
    public class ButtonCategoryAction
    {
        public ButtonCategoryAction()
        {
        }

        private ButtonCategoryType _category = ButtonCategoryType.Unknown;
        private ImageActionType _action = ImageActionType.None;

        public ButtonCategoryType Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public ImageActionType Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public void CopyFrom(ButtonCategoryAction data)
        {
            if (data != null)
            {
                _category = data.Category;
                _action = data.Action;
            }
        }

        /// <summary>
        /// Equal only when the other object is a ButtonCategoryAction with the same category and
        /// the same action; null or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            ButtonCategoryAction other = obj as ButtonCategoryAction;
            if (other == null)
            {
                return false;
            }

            return other.Category == Category && other.Action == Action;
        }
    }
}
