/*
 * Keeps two stacks of executed editing commands so edits to the picture document can be undone and
 * redone. Each AddCommand method builds one command around the document and hands it the
 * collaborators it needs, through Init or its constructor. Where there is data, it loads it with
 * SetData, then runs Execute, and only then records the command through InsertCommand.
 * InsertCommand pushes the command on the undo stack and empties the redo stack. Undo and Redo
 * move a single command between the two stacks, calling Unexecute or Execute as it passes. Because
 * Execute runs before InsertCommand, an exception from Execute leaves both stacks as they were.
 */
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    /// <summary>
    /// Manages commands that is needed to give to IUndoRedoManager
    /// </summary>
    public class CommandManager : ICommandManager
    {
        /// <summary>
        /// Commands already executed; the most recent is on top and is the one the next Undo
        /// reverses.
        /// </summary>
        private CommandStack _undoCommands;
        /// <summary>
        /// Commands undone and not yet redone; any command recorded through InsertCommand empties
        /// this stack.
        /// </summary>
        private CommandStack _redoCommands;

        /// <summary>
        /// Only AddCommandCentralizeShapes uses this stored picture box; the image commands receive
        /// theirs as a method parameter instead.
        /// </summary>
        private IPicBox _picBox;
        private IPicDocument _doc;
        /// <summary>
        /// Passed to Init of most shape commands; the image commands, the watermark, vertex and
        /// grid-overlay commands never receive it, and the length-scale command takes it through
        /// its constructor.
        /// </summary>
        private ShapeModifyController _modifyController;
        /// <summary>
        /// Handed only to the three locking commands, which receive it through Init together with
        /// the modify controller.
        /// </summary>
        private LockedShapeManager _lockedShapes;

        public CommandManager
            (
            IPicBox picBox, 
            IPicDocument doc,
            ShapeModifyController modifyController,
            LockedShapeManager lockedShapes
            )
        {
            _picBox = picBox;
            _doc = doc;
            _modifyController = modifyController;
            _lockedShapes = lockedShapes;

            // Both stacks start empty, so HasUndo and HasRedo are false until the first command is
            // recorded.
            _undoCommands = new CommandStack();
            _redoCommands = new CommandStack();
        }

        #region Undo/redo related methods

        /// <summary>
        /// Returns true if there are any undo-able operations
        /// </summary>
        public bool HasUndo
        {
            get
            {
                // Undo repeats this same count check, so calling Undo while this is false does
                // nothing.
                return (_undoCommands.Count > 0);
            }
        }

        /// <summary>
        /// Returns true if there are any redo-able operations
        /// </summary>
        public bool HasRedo
        {
            get
            {
                return (_redoCommands.Count > 0);
            }
        }

        /// <summary>
        /// Current undo operation's name
        /// </summary>
        public string CurrentUndoName
        {
            get
            {
                string s = "";
                // When Peek yields null, the empty string set above is returned instead of a
                // command name.
                ICommand command = _undoCommands.Peek();
                if (command != null)
                    s = command.Name;
                return s;
            }
        }

        /// <summary>
        /// Current redo operation's name
        /// </summary>
        public string CurrentRedoName
        {
            get
            {
                string s = "";
                // Same rule as CurrentUndoName: a null from Peek gives an empty string.
                ICommand command = _redoCommands.Peek();
                if (command != null)
                    s = command.Name;
                return s;
            }
        }

        /// <summary>
        /// Records a command that has already been executed; it never calls Execute itself. A null
        /// command is ignored entirely, and then the redo stack is left untouched as well.
        /// </summary>
        public void InsertCommand(ICommand command)
        {
            if (command != null)
            {
                _undoCommands.Push(command);
                // A new edit makes the undone history unreachable, so it is discarded. Example:
                // after edits A and B and one Undo, the stacks hold undo [A] and redo [B];
                // inserting C gives undo [A, C] and an empty redo stack, so B can no longer be
                // redone.
                _redoCommands.Clear();
            }
        }

        /// <summary>
        /// Take back the most recent edit change.
        /// </summary>
        public void Undo()
        {
            if (_undoCommands.Count > 0)
            {
                // The command is popped before Unexecute is called, and it reaches the redo stack
                // only after Unexecute returns.
                ICommand command = _undoCommands.Pop();
                command.Unexecute();
                // Repeated Undo calls stack commands here so that the most recently undone one is
                // redone first. Example: undo [A, B] and two Undo calls give redo [B, A], with A
                // on top.
                _redoCommands.Push(command);
            }
        }

        /// <summary>
        /// Restore an edit that was previously undone
        /// </summary>
        public void Redo()
        {
            if (_redoCommands.Count > 0)
            {
                ICommand command = _redoCommands.Pop();
                command.Execute();
                // Pushes directly instead of calling InsertCommand, which would clear the redo
                // stack and drop the commands still waiting there. Example: with redo [C, B] and B
                // on top, Redo moves B to the undo stack and C stays redoable.
                _undoCommands.Push(command);
            }
        }

        /// <summary>
        /// Drops only the history; nothing is unexecuted, so the document keeps its present state
        /// while HasUndo and HasRedo both become false.
        /// </summary>
        public void Clear()
        {
            _redoCommands.Clear();
            _undoCommands.Clear();
        }
        #endregion

        #region Various commands
        /// <summary>
        /// Adds a command to the undo/redo stack representing the
        /// creation of one new shape
        /// </summary>
        /// <param name="shape"></param>
        public void AddCommandCreateShape(IShape shape)
        {
            CommandCreateShape command = new CommandCreateShape(_doc);
            command.Init(_modifyController);
            command.SetData(shape);
            // The same order holds in every AddCommand method. SetData, where called, comes before
            // Execute so the command has its targets. Execute comes before InsertCommand, so an
            // edit is recorded only if it ran without throwing.
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the deletion
        /// of existing shapes
        /// </summary>
        /// <param name="shapes">Shapes</param>
        public void AddCommandDeleteShape(ShapesCollection shapes)
        {
            CommandDeleteShape command = new CommandDeleteShape(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Lock the specified shapes.
        /// </summary>
        /// <param name="shapes">Shapes</param>
        public void AddCommandLockShapes(ShapesCollection shapes)
        {
            CommandLockShapes command = new CommandLockShapes(_doc);
            // The locking commands are the only ones that receive the LockedShapeManager in Init.
            command.Init(_modifyController, _lockedShapes);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Lock all shapes
        /// </summary>
        public void AddCommandLockAllShapes()
        {
            CommandLockAllShapes command = new CommandLockAllShapes(_doc);
            command.Init(_modifyController, _lockedShapes);
            // There is no SetData call: this command is given no shape list, only the document,
            // the modify controller and the locked-shape manager.
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Unlock all shapes
        /// </summary>
        public void AddCommandUnlockShapes()
        {
            CommandUnlockShapes command = new CommandUnlockShapes(_doc);
            command.Init(_modifyController, _lockedShapes);
            // Like lock-all, this takes no shape list; Init and the document are all it receives
            // before Execute.
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the changing
        /// of the shape's order
        /// </summary>
        /// <param name="shapes">Shapes</param>
        public void AddCommandMoveForward(ShapesCollection shapes)
        {
            CommandChangeOrder command = new CommandChangeOrder(_doc);
            // The four reordering methods share CommandChangeOrder and differ only in the
            // ReorderShapeOption passed to Init. That option is set before SetData and Execute.
            command.Init(_modifyController, ReorderShapeOption.MoveForward);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the changing
        /// of the shape's order
        /// </summary>
        /// <param name="shapes">Shapes</param>
        public void AddCommandMoveBackward(ShapesCollection shapes)
        {
            CommandChangeOrder command = new CommandChangeOrder(_doc);
            command.Init(_modifyController, ReorderShapeOption.MoveBackward);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the changing
        /// of the shape's order
        /// </summary>
        /// <param name="shapes">Shapes</param>
        public void AddCommandMoveToFront(ShapesCollection shapes)
        {
            CommandChangeOrder command = new CommandChangeOrder(_doc);
            command.Init(_modifyController, ReorderShapeOption.MoveToFront);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the changing
        /// of the shape's order
        /// </summary>
        /// <param name="shapes">Shapes</param>
        public void AddCommandMoveToBack(ShapesCollection shapes)
        {
            CommandChangeOrder command = new CommandChangeOrder(_doc);
            command.Init(_modifyController, ReorderShapeOption.MoveToBack);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the
        /// moving of shapes
        /// </summary>
        /// <param name="shapes">Shapes</param>
        /// <param name="xDelta">Number of pixels moved horizontally</param>
        /// <param name="yDelta">Number of pixels moved vertically</param>
        public void AddCommandMoveShape(ShapesCollection shapes, double xDelta, double yDelta)
        {
            CommandMoveShape command = new CommandMoveShape(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            // The delta is handed over separately from the shapes, and both must be set before
            // Execute runs.
            command.SetDelta(xDelta, yDelta);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the
        /// moving of the main body of one shape
        /// </summary>
        /// <param name="shape">Shape</param>
        /// <param name="xDelta">Number of pixels moved horizontally</param>
        /// <param name="yDelta">Number of pixels moved vertically</param>
        public void AddCommandMoveShapeMainBody(IShape shape, double xDelta, double yDelta)
        {
            CommandMoveShapeMainBody command = new CommandMoveShapeMainBody(_doc);
            command.Init(_modifyController);
            command.SetData(shape);
            // Works on a single IShape, where AddCommandMoveShape takes a collection; the delta is
            // set the same way before Execute.
            command.SetDelta(xDelta, yDelta);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the rotation of shapes
        /// </summary>
        /// <param name="shapes">Shapes</param>
        /// <param name="rotationDiff">rotationDiff</param>
        public void AddCommandRotateShape(ShapesCollection shapes, double rotationDiff)
        {
            CommandRotate command = new CommandRotate(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            // The rotation difference goes in through its own setter after SetData and before
            // Execute.
            command.SetRotationDifference(rotationDiff);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the resizing of multiple shapes
        /// </summary>
        /// <param name="shapes">Shapes</param>
        /// <param name="vBoxes"></param>
        public void AddCommandResizeShape(ShapesCollection shapes, Dictionary<IShape, BoxResizeData> vBoxes)
        {
            CommandResize command = new CommandResize(_doc);
            command.Init(_modifyController);
            // Resize needs, besides the shapes, per-shape BoxResizeData looked up by IShape,
            // passed in one SetData call.
            command.SetData(shapes, vBoxes);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the modification of shapes
        /// </summary>
        /// <param name="shapes">Shapes</param>
        /// <param name="data">data</param>
        public void AddCommandModifyShape(ShapesCollection shapes, valsaVia.Render.ShapeDataItem data)
        {
            CommandModifyShape command = new CommandModifyShape(_doc);
            command.Init(_modifyController);
            command.SetData(shapes, data);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Changes settings
        /// </summary>
        public void AddCommandChangeSettings(IShape shape, ShapeDataSettings dataNew, ShapeDataSettings dataOld)
        {
            CommandChangeSettings command = new CommandChangeSettings(_doc);
            command.Init(_modifyController);
            // This overload passes both the new and the old settings explicitly to
            // CommandChangeSettings. The other two ChangeSettings overloads use
            // CommandChangeProperties and take the old values as an ISettingBucketMap.
            command.SetData(shape, dataNew, dataOld);
            command.Execute();
            InsertCommand(command);
        }
        
        /// <summary>
        /// Adds a command to the undo/redo stack representing the setting of the fill image of shapes
        /// </summary>
        public void AddCommandSetFillImage(List<IShape> shapes, string imageName, byte[] imageData)
        {
            CommandSetFillImage command = new CommandSetFillImage(_doc);
            command.Init(_modifyController);
            command.SetData(shapes, imageName, imageData);
            command.Execute();
            InsertCommand(command);
        }


        /// <summary>
        /// Adds a command to the undo/redo stack representing the setting of the text of shapes
        /// </summary>
        public void AddCommandSetText(List<IShape> shapes, string text)
        {
            CommandSetText command = new CommandSetText(_doc);
            command.Init(_modifyController);
            command.SetData(shapes, text);
            command.Execute();
            InsertCommand(command);
        }
        
        /// <summary>
        /// Changes settings
        /// </summary>
        public void AddCommandChangeSettings(IShape shape, BlockText dataNew, ISettingBucketMap dataOld, bool isGroupLevel)
        {
            CommandChangeProperties command = new CommandChangeProperties(_doc);
            command.Init(_modifyController);
            // A single BlockText is wrapped in a new SettingBucket, stored under the BlockText
            // settings type cast to int. This lets the overload reuse CommandChangeProperties like
            // the list overload below.
            valsaVia.Render.SettingBucket settings = new valsaVia.Render.SettingBucket();
            settings.SetDataSettings((int)valsaVia.Interface.ShapeSettingsType.BlockText, dataNew);
            // IsGroupLevel is set on the bucket before it reaches SetData, so the command receives
            // it together with the new BlockText.
            settings.IsGroupLevel = isGroupLevel;
            command.SetData(shape, settings, dataOld);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the changing of the settings of shapes
        /// </summary>
        /// <param name="shapes">Shapes</param>
        /// <param name="dataNew">dataNew</param>
        /// <param name="dataOld">dataOld</param>
        public void AddCommandChangeSettings(List<IShape> shapes, ISettingBucket dataNew, ISettingBucketMap dataOld)
        {
            CommandChangeProperties command = new CommandChangeProperties(_doc);
            command.Init(_modifyController);
            // Takes a list of shapes and a bucket the caller has already built, where the overload
            // above builds a one-entry bucket for a single shape.
            command.SetData(shapes, dataNew, dataOld);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the transformation of one shape
        /// </summary>
        /// <param name="shape">Shape</param>
        /// <param name="newData">newData</param>
        /// <param name="oldData">oldData</param>
        public void AddCommandTransformShape(IShape shape, ShapeSpatialData newData, ShapeSpatialData oldData)
        {
            CommandTransformShape command = new CommandTransformShape(_doc);
            command.Init(_modifyController);
            // The caller supplies both the new and the old spatial data; this method does not read
            // the shape's current state itself.
            command.SetData(shape, newData, oldData);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the cutting of shapes
        /// </summary>
        /// <param name="shapes">Shapes</param>
        public void AddCommandCut(ShapesCollection shapes, PasteController pasteController)
        {
            CommandCut command = new CommandCut(_doc);
            // The paste controller comes from the caller rather than from a field, and it goes to
            // Init together with the modify controller.
            command.Init(_modifyController, pasteController);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the pasting of shapes
        /// </summary>
        /// <param name="shapes">Shapes</param>
        public void AddCommandPaste(List<IShape> shapes)
        {
            CommandPaste command = new CommandPaste(_doc);
            command.Init(_modifyController);
            // Paste and duplicate take a List of shapes, not a ShapesCollection, and are otherwise
            // built the same way.
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the duplication of shapes
        /// </summary>
        /// <param name="shapes">Shapes</param>
        public void AddCommandCopyTo(List<IShape> shapes)
        {
            CommandDuplicateShape command = new CommandDuplicateShape(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        /// <summary>
        /// Adds a command to the undo/redo stack representing the flipping of shapes
        /// </summary>
        /// <param name="shapes">Shapes</param>
        /// <param name="flip">flip</param>
        public void AddCommandFlipShape(List<IShape> shapes, FlipResult flip)
        {
            CommandFlipShape command = new CommandFlipShape(_doc);
            command.Init(_modifyController);
            // The FlipResult is chosen by the caller and passed with the shapes in one SetData
            // call.
            command.SetData(shapes, flip);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandFlipImage(IPicBox picBox, FlipSettings data)
        {
            CommandFlipImage command = new CommandFlipImage(_doc);
            // Image-level commands are initialised with the caller's picture box instead of the
            // modify controller.
            command.Init(picBox);
            command.SetData(data);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandChangeCanvas(IPicBox picBox, CanvasSettings dataNew)
        {
            CommandChangeCanvas command = new CommandChangeCanvas(_doc);
            // The copy is made before Execute, so it holds the canvas settings as they stood
            // before this command ran.
            CanvasSettings dataOld = new CanvasSettings();
            dataOld.CopyFrom(_doc.ImageSettings.CanvasSettings);
            command.Init(picBox);
            command.SetData(dataNew, dataOld);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandTextToUpperCase(ShapesCollection shapes)
        {
            // The four text-case commands share one shape: Init with the modify controller,
            // SetData with the shapes, Execute, then record.
            CommandTextUpperCase command = new CommandTextUpperCase(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandTextToLowerCase(ShapesCollection shapes)
        {
            CommandTextLowerCase command = new CommandTextLowerCase(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandTextToTitleCase(ShapesCollection shapes)
        {
            CommandTextTitleCase command = new CommandTextTitleCase(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandTextToSentenceCase(ShapesCollection shapes)
        {
            CommandTextSentenceCase command = new CommandTextSentenceCase(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandSetShapeShadow(List<IShape> shapes, ISettingBucket dataNew, ISettingBucketMap dataOld)
        {
            CommandShapeShadow command = new CommandShapeShadow(_doc);
            command.Init(_modifyController);
            // Shadow, glow, wavy line and round corners follow the ChangeSettings pattern, with
            // both the new bucket and the map of old values supplied by the caller.
            command.SetData(shapes, dataNew, dataOld);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandUnsetShapeShadow(List<IShape> shapes, ISettingBucketMap dataOld)
        {
            CommandShapeUnsetShadow command = new CommandShapeUnsetShadow(_doc);
            command.Init(_modifyController);
            // Unsetting takes only the old values, since there is no new bucket to apply.
            command.SetData(shapes, dataOld);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandSetShapeGlow(List<IShape> shapes, ISettingBucket dataNew, ISettingBucketMap dataOld)
        {
            CommandShapeGlow command = new CommandShapeGlow(_doc);
            command.Init(_modifyController);
            command.SetData(shapes, dataNew, dataOld);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandSetShapeWavyLine(List<IShape> shapes, ISettingBucket dataNew, ISettingBucketMap dataOld)
        {
            CommandShapeWavyLine command = new CommandShapeWavyLine(_doc);
            command.Init(_modifyController);
            command.SetData(shapes, dataNew, dataOld);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandSetShapeRoundCorners(List<IShape> shapes, ISettingBucket dataNew, ISettingBucketMap dataOld)
        {
            CommandShapeRoundCorners command = new CommandShapeRoundCorners(_doc);
            command.Init(_modifyController);
            command.SetData(shapes, dataNew, dataOld);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandInvertImageColors(IPicBox picBox)
        {
            CommandInvertColors command = new CommandInvertColors(_doc);
            command.Init(picBox);
            // Invert, grayscale, sepia and the no-rotation command carry no data beyond the
            // picture box given to Init.
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandMakeGrayscaleImage(IPicBox picBox)
        {
            CommandGrayscaleImage command = new CommandGrayscaleImage(_doc);
            command.Init(picBox);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandMakeSepiaImage(IPicBox picBox)
        {
            CommandSepiaImage command = new CommandSepiaImage(_doc);
            command.Init(picBox);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandApplyImageEmboss(IPicBox picBox, EmbossSettings data)
        {
            CommandEmbossImage command = new CommandEmbossImage(_doc);
            command.Init(picBox);
            // Emboss, color replacement, brightness/contrast and hue/saturation each pass one
            // settings object to SetData after Init with the picture box.
            command.SetData(data);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandSetImageRotation(IPicBox picBox, double rotation)
        {
            CommandSetImageRotation command = new CommandSetImageRotation(_doc);
            command.Init(picBox);
            // The rotation value is passed to SetData exactly as the caller gave it.
            command.SetData(rotation);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandSetImageNoRotation(IPicBox picBox)
        {
            CommandImageNoRotation command = new CommandImageNoRotation(_doc);
            command.Init(picBox);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandReplaceImageColors(IPicBox picBox, ColorReplacementSettings data)
        {
            CommandImageReplaceColors command = new CommandImageReplaceColors(_doc);
            command.Init(picBox);
            command.SetData(data);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandChangeBrightnessContrast(IPicBox picBox, BrightnessContrastAdjustment data)
        {
            CommandChangeBrightnessContrast command = new CommandChangeBrightnessContrast(_doc);
            command.Init(picBox);
            command.SetData(data);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandChangeHueSaturation(IPicBox picBox, HueSaturationAdjustment data)
        {
            CommandChangeHueSaturation command = new CommandChangeHueSaturation(_doc);
            command.Init(picBox);
            command.SetData(data);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandSetWatermark(WatermarkInfoGroup originalWatermark, WatermarkInfoGroup currentWatermark, 
            IWatermarkTextSubstituter textSubstituter)
        {
            CommandSetWatermark command = new CommandSetWatermark(_doc);
            // There is no Init call here; besides the document, this command receives only what
            // SetData passes: the original and current watermark groups and the text substituter.
            command.SetData(originalWatermark, currentWatermark, textSubstituter);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandDeleteVertex(IShape shape, int indexVertex)
        {
            CommandDeleteVertex command = new CommandDeleteVertex(_doc);
            // Vertex commands are also built without Init, and the shape and vertex index go
            // straight to SetData.
            command.SetData(shape, indexVertex);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandAddVertex(IShape shape, int indexVertex, double x, double y)
        {
            CommandAddVertex command = new CommandAddVertex(_doc);
            // For insertion, the new vertex coordinates travel with the index in the same SetData
            // call.
            command.SetData(shape, indexVertex, x, y);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandAlign(ShapesCollection shapes, ObjectsAlignType alignType)
        {
            CommandAlign command = new CommandAlign(_doc);
            // Alignment, same-size, centralize and equal-space all set their option in Init,
            // before SetData.
            command.Init(_modifyController, alignType);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandSameSize(ShapesCollection shapes, SameSizeOption option)
        {
            CommandSameSize command = new CommandSameSize(_doc);
            command.Init(_modifyController, option);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandCentralizeShapes(ShapesCollection shapes, CentralizeOption option)
        {
            CommandCentralize command = new CommandCentralize(_doc);
            // This is the only command given the stored _picBox, which is placed first in Init,
            // ahead of the modify controller and the option.
            command.Init(_picBox, _modifyController, option);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandEqualSpace(ShapesCollection shapes, EqualSpaceOption option)
        {
            CommandEqualSpace command = new CommandEqualSpace(_doc);
            command.Init(_modifyController, option);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandRemoveHorizontalSpace(ShapesCollection shapes)
        {
            // The horizontal and vertical space-removal commands take no option; the direction is
            // fixed by which command class is built.
            CommandRemoveHorizontalSpace command = new CommandRemoveHorizontalSpace(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandRemoveVerticalSpace(ShapesCollection shapes)
        {
            CommandRemoveVerticalSpace command = new CommandRemoveVerticalSpace(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandGroupShapes(ShapesCollection shapes)
        {
            CommandGroupShapes command = new CommandGroupShapes(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandUngroupShapes(valsaVia.Render.ShapeGroup shape)
        {
            CommandUngroupShapes command = new CommandUngroupShapes(_doc);
            command.Init(_modifyController);
            // Ungroup takes a ShapeGroup directly, so callers must already hold a group rather
            // than any IShape.
            command.SetData(shape);
            command.Execute();
            InsertCommand(command);
        }
        
        public void AddCommandSetImageLengthScale(ImageLengthScaleInfo data, 
            valsaVia.Render.ShapeLinearDimension associatedShape = null)
        {
            // The modify controller goes to the constructor here rather than to Init;
            // associatedShape stays null when the caller omits it.
            CommandSetImageLengthScale command = new CommandSetImageLengthScale(_doc, _modifyController);
            command.SetData(data, associatedShape);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandUpdateGridOverlay(ImageGridOverlay data)
        {
            CommandUpdateGridOverlay command = new CommandUpdateGridOverlay(_doc);
            // The grid-overlay command receives only the document and the overlay data, with no
            // Init call.
            command.SetData(data);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandZoomFillImage(ShapesCollection shapes, double zoomMultiplier)
        {
            CommandZoomFillImage command = new CommandZoomFillImage(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            // The zoom multiplier is set through its own method after SetData and before Execute.
            command.SetZoomFactor(zoomMultiplier);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandPanFillImage(ShapesCollection shapes, double xDelta, double yDelta)
        {
            CommandPanFillImage command = new CommandPanFillImage(_doc);
            command.Init(_modifyController);
            command.SetData(shapes);
            // Like zoom, the pan offsets are set separately from the shapes and before Execute.
            command.SetPanData(xDelta, yDelta);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandChangeFontSize(ShapesCollection shapes, ChangeFontSizeOperation operation)
        {
            CommandChangeFontSize command = new CommandChangeFontSize(_doc);
            command.Init(_modifyController);
            command.SetData(shapes, operation);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandSplitShape(IShape shape, SplitShapeOperation operationData)
        {
            CommandSplitShape command = new CommandSplitShape(_doc);
            command.Init(_modifyController);
            // The split operation data travels with the single shape in one SetData call.
            command.SetData(shape, operationData);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandFillShapeWithCurrentImage(IShape shape, FillWithCurrentImageSettings data)
        {
            CommandFillShapeWithCurrentImage command = new CommandFillShapeWithCurrentImage(_doc);
            command.Init(_modifyController);
            command.SetData(shape, data);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandPasteFormatting(List<IShape> shapes)
        {
            CommandPasteFormatting command = new CommandPasteFormatting(_doc);
            command.Init(_modifyController);
            // The formatting to paste is read from the static FormatPainterDataContainer.Data at
            // call time, so it is whatever was last stored there, not something the caller passes.
            command.SetData(shapes, valsaVia.Utility.FormatPainterDataContainer.Data);
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandCloseShape(IShape shape)
        {
            CommandCloseShape command = new CommandCloseShape(_doc);
            command.Init(_modifyController);
            // The as cast gives null when the shape is not a ShapeLine, and that null is what
            // SetData receives.
            command.SetData((shape as valsaVia.Render.ShapeLine));
            command.Execute();
            InsertCommand(command);
        }

        public void AddCommandConnectShapes(IShape shape1, IShape shape2)
        {
            CommandConnectShapes command = new CommandConnectShapes(_doc);
            command.Init(_modifyController);
            // Each shape is cast on its own, so either one can reach SetData as null if it is not
            // a ShapeLine.
            command.SetData((shape1 as valsaVia.Render.ShapeLine), (shape2 as valsaVia.Render.ShapeLine));
            command.Execute();
            InsertCommand(command);
        }
        #endregion

    }
}
