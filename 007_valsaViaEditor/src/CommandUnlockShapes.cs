/*
 * Command that unlocks every shape held by the LockedShapeManager and relocks the same shapes on
 * undo. Execute copies the locked shapes into _vShapesLocked before calling UnlockAll, then
 * selects them. Unexecute locks that saved list again and clears the selection.
 */
using valsaVia.Editor.Properties;
using valsaVia.Interface;
using System.Collections.Generic;

namespace valsaVia.Editor
{
    internal class CommandUnlockShapes : Command
    {
        public CommandUnlockShapes(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandEditUnlock_Name;

            _vShapesLocked = new List<IShape>();
        }

        public void Init(ShapeModifyController modifyController, LockedShapeManager lockedShapes)
        {
            _modifyController = modifyController;
            _lockedShapes = lockedShapes;
        }

        public override void Execute()
        {
            // The snapshot must be taken before UnlockAll, as it is the only record of which
            // shapes to relock.
            GetLockedShapes();

            _lockedShapes.UnlockAll();

            _modifyController.SetSelectedShapes(_vShapesLocked, false);
        }

        public override void Unexecute()
        {
            _lockedShapes.LockShapes(_vShapesLocked);
            _modifyController.Unselect();
        }

        private void GetLockedShapes()
        {
            _vShapesLocked.Clear();
            foreach (IShape s in _lockedShapes)
            {
                _vShapesLocked.Add(s);
            }
        }

        private LockedShapeManager _lockedShapes;

        private List<IShape> _vShapesLocked;

        private ShapeModifyController _modifyController;
    }
}
