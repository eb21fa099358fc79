/*
 * Describes one external program by display name, file and a parameter string. New entries start
 * with empty name and file and a fixed default parameter string, which SetDefaultParameters can
 * restore later. CopyFrom and the copying constructor take over all three values.
 */
namespace valsaVia.Interface
{
    public class ExternalApp
    {
        string _name;
        string _file;
        string _parameters;

        public ExternalApp()
        {
            _name = string.Empty;
            _file = string.Empty;
            _parameters = "\"<%F>\"";
        }

        public ExternalApp(string name, string file, string parameters)
        {
            _name = name;
            _file = file;
            _parameters = parameters;
        }

        public ExternalApp(ExternalApp data)
        {
            // With a null source this constructor sets nothing, so all three strings stay null,
            // unlike the empty strings of the parameterless constructor.
            if (data != null)
            {
                _name = data.Name;
                _file = data.File;
                _parameters = data.Parameters;
            }
        }

        public void SetDefaultParameters()
        {
            Parameters = "\"<%F>\"";
        }

        public void CopyFrom(ExternalApp data)
        {
            if (data != null)
            {
                Name = data.Name;
                File = data.File;
                Parameters = data.Parameters;
            }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string File
        {
            get { return _file; }
            set { _file = value; }
        }

        public string Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
    }
}
