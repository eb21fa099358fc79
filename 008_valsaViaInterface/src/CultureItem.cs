/*
 * Pairs a culture code with a display name; both are set at construction and can be changed later.
 */
namespace valsaVia.Interface
{
	public class CultureItem
	{
		private string _code;
		private string _name;

		public CultureItem(string code, string name)
		{
			this._code = code;
			this._name = name;
		}

		public string Code
		{
			get { return _code; }
			set { _code = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
	}
}
