/*
 * Holds the window, picture box, document, edit controller, project manager and dialog factory
 * passed in by the caller, and builds three helper objects from them once in the constructor.
 * Read-only properties hand out these same instances, so every consumer shares one shape-transform
 * controller, one split-shape controller and one folder-file list. None of the references can be
 * replaced after construction.
 */
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain {
  internal class ControllersProxy {
    private IWin32Window _owner;
    private IEditController _editController;
    private IPicBox _picBox;
    private IPicDocument _picDoc;
    private ImageProjectManager _projectManager;
    private DialogFactory _dialogFactory;
    private IMainForm _mainForm;

    ShapeTransformController _shapeTransformController;
    SplitShapeController _splitShapeController;
    CurrentFolderFiles  _currentFolderFiles;

    public ControllersProxy(IWin32Window owner, IPicBox picBox, IPicDocument picDoc, IEditController editController, ImageProjectManager projectManager, DialogFactory dialogFactory) {
      _owner = owner;
      _mainForm = owner as IMainForm; // it's possibly null here
      _picBox = picBox;
      _picDoc = picDoc;
      _editController = editController;
      _projectManager = projectManager;
      _dialogFactory = dialogFactory;
      // Must run after all fields are assigned, because the helpers are built from _owner,
      // _picBox, _editController and _projectManager.
      InitMembers();
    }

    private void InitMembers() {
      // The transform controller gets the raw owner window, not the IMainForm cast, so it is built
      // even when that cast gave null.
      _shapeTransformController = new ShapeTransformController(_owner, _picBox, _editController);
      _splitShapeController = new SplitShapeController(_editController);
      // The folder-file list works from the project manager, not from the picture document.
      _currentFolderFiles = new CurrentFolderFiles(_projectManager);
    }

    public ShapeTransformController ShapeTransformController {
      get {
        return _shapeTransformController;
      }
    }

    public SplitShapeController SplitShapeController {
      get {
        return _splitShapeController;
      }
    }

    public CurrentFolderFiles CurrentFolderFiles {
      get {
        return _currentFolderFiles;
      }
    }

    public DialogFactory DialogFactory {
      get {
        return _dialogFactory;
      }
    }

    public IWin32Window WindowOwner {
      get {
        return _owner;
      }
    }

    public IPicBox PicBox {
      get {
        return _picBox;
      }
    }

    public IPicDocument PicDoc {
      get {
        return _picDoc;
      }
    }

    public IMainForm MainForm {
      get {
        return _mainForm;
      }
    }
  }
}
