/*
 * Describes a request about an office document: which OfficeProductType it targets, whether a new
 * document is created, and the name of a document to open. The field initializers set the defaults
 * to Unknown, create-new on and an empty name, and the setters store values without checks.
 */
namespace valsaVia.Interface
{
    public class OpenOfficeDocAction
    {
        public OpenOfficeDocAction()
        {
        }

        public OfficeProductType ProductType
        {
            get
            {
                return _productType;
            }
            set
            {
                _productType = value;
            }
        }

        public bool CreateNew
        {
            get
            {
                return _createNew;
            }
            set
            {
                _createNew = value;
            }
        }

        public string OpenDocumentName
        {
            get
            {
                return _openDocumentName;
            }
            set
            {
                _openDocumentName = value;
            }
        }

        private OfficeProductType _productType = OfficeProductType.Unknown;
        private bool _createNew = true;
        private string _openDocumentName = string.Empty;
    }
}
