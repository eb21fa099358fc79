/*
 * Declares the image-editing toolbox: it tracks the current ImageActionType, declares
 * SelectedButtonChanged, and builds and refreshes its buttons, including extended ones from a
 * write-only IExtendedButtonsProvider. Default actions can be read out and replaced as a list, and
 * SetStatus passes in whether an image exists and the selected shape.
 */
using System.Collections.Generic;
using System.Drawing;


namespace valsaVia.Interface
{
    public interface IToolBoxManager
    {
        event SelectedButtonChangedEventHandler SelectedButtonChanged;

        ImageActionType CurrentAction { get; set; }

        bool Enabled { get;}

        IExtendedButtonsProvider ExtendedButtonsManager { set;}


        Color ToolboxBackColor { get;set;}

        void PushDefaultButton();


        void UpdateButtons();

        void InitButtons();

        List<ButtonCategoryAction> GetDefaultActions();

        void UpdateWithDefaultActions(List<ButtonCategoryAction> vActions);


        void UpdateExtendedButtons();

        void SetStatus(bool hasImage, IShape selectedShape);

    }
}
