/*
 * Describes one selectable choice by an integer id, display text and an enabled flag; the
 * parameterless constructor gives id 0, empty text and an enabled item.
 */
namespace valsaVia.Interface
{
    public class ChoiceItemDef
    {
        private int _id;
        private string _text;
        private bool _enabled;

        public ChoiceItemDef()
        {
            _id = 0;
            _text = "";
            _enabled = true;
        }

        /// <summary>
        /// Stores the arguments exactly as given, so a null text stays null.
        /// </summary>
        public ChoiceItemDef(int id, string strText, bool isEnabled)
        {
            _id = id;
            _text = strText;
            _enabled = isEnabled;
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public bool IsEnabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
    }
}
