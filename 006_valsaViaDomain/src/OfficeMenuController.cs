/*
 * Manages one reusable context menu that lets the user choose between a new Office document and
 * documents already open. Each ConstructMenuFor method clears the previous items, adds a "New"
 * item, a separator and one item per name, then shows the menu at the mouse pointer. Every
 * clickable item carries an OpenOfficeDocAction in its Tag, and a click hands that action to the
 * IOpenOfficeDocument given at construction. The menu and its items are released through Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Utility;
using valsaVia.Interface;
using System.Windows.Forms;
using ResImage = valsaVia.Domain.Properties.Resources; 

namespace valsaVia.Domain
{
    /// <summary>
    /// Manage the pop up menu for Office Tools
    /// </summary>
    internal class OfficeMenuController : IDisposable 
    {
        /// <summary>
        /// Receives the action of each clicked item; OfficeController passes itself here.
        /// </summary>
        private IOpenOfficeDocument _openOfficeDocument;
        /// <summary>
        /// One menu is reused for every call, and its items are replaced each time a menu is built.
        /// </summary>
        private ContextMenuStrip _menu; 
        private bool _disposed; 

        /// <summary>
        /// constructor
        /// </summary>
        public OfficeMenuController(IOpenOfficeDocument openOfficeDocument) 
        { 
            _openOfficeDocument = openOfficeDocument; 
            _menu = new ContextMenuStrip();
        }

        /// <summary>
        /// The finalizer passes false, so the menu is never touched from finalization.
        /// </summary>
        ~OfficeMenuController() 
        { 
            Dispose(false); 
        }

        /// <summary>
        /// Only explicit disposal releases the items and the menu; _disposed makes later calls
        /// return at once.
        /// </summary>
        protected virtual void Dispose(bool disposing) 
        { 
            if (_disposed) 
            {   
                return; 
            }

            if (disposing) 
            { 
                ReleaseResources(); 
            }

            _disposed = true; 
        }


        /// <summary>
        /// A null or empty list does nothing, leaving the previous items in place and showing no
        /// menu. For a list of two names, the menu holds "New Word Document", a separator and then
        /// two items in list order.
        /// </summary>
        public void ConstructMenuForDocuments(List<string> documents)
        {
            int count = documents == null ? 0 : documents.Count; 
            if (count > 0)
            {
                // Old items are unhooked and disposed before new ones are added, so items from an
                // earlier build never remain in the menu.
                ReleaseSubMenuItems();

                AddMenuItemForWord(true); 
                AddMenuSeparator(); 

                for (int i = 0; i < count; i++) 
                { 
                    AddMenuItemForWord(false, documents[i]); 
                }

                // Shown at the current screen position of the mouse pointer.
                _menu.Show(Cursor.Position.X, Cursor.Position.Y); 
            } 
        }

        /// <summary>
        /// Same steps as ConstructMenuForDocuments, with Excel items.
        /// </summary>
        public void ConstructMenuForWorkbooks(List<string> workbooks)
        {
            int count = workbooks == null ? 0 : workbooks.Count; 
            if (count > 0)
            {
                ReleaseSubMenuItems();

                AddMenuItemForExcel(true); 
                AddMenuSeparator(); 

                for (int i = 0; i < count; i++) 
                { 
                    AddMenuItemForExcel(false, workbooks[i]); 
                }

                _menu.Show(Cursor.Position.X, Cursor.Position.Y); 
            } 
        }

        /// <summary>
        /// Same steps as ConstructMenuForDocuments, with PowerPoint items.
        /// </summary>
        public void ConstructMenuForPresentations(List<string> presentations)
        {
            int count = presentations == null ? 0 : presentations.Count; 
            if (count > 0)
            {
                ReleaseSubMenuItems();

                AddMenuItemForPowerPoint(true); 
                AddMenuSeparator(); 

                for (int i = 0; i < count; i++) 
                { 
                    AddMenuItemForPowerPoint(false, presentations[i]); 
                }

                _menu.Show(Cursor.Position.X, Cursor.Position.Y); 
            } 
        }

        /// <summary>
        /// Builds its items with AddMenuItemForPowerPoint, so each one carries an action of product
        /// type MS_PowerPoint.
        /// </summary>
        public void ConstructMenuForEmails(List<string> emails)
        {
            int count = emails == null ? 0 : emails.Count;
            if (count > 0)
            {
                ReleaseSubMenuItems();

                AddMenuItemForPowerPoint(true);
                AddMenuSeparator();

                for (int i = 0; i < count; i++)
                {
                    AddMenuItemForPowerPoint(false, emails[i]);
                }

                _menu.Show(Cursor.Position.X, Cursor.Position.Y);
            }
        }



        /// <summary>
        /// Clears the items first, then disposes the menu and clears the field. ReleaseSubMenuItems
        /// checks for null, so calling this again after the menu is gone does nothing.
        /// </summary>
        private void ReleaseResources() 
        {
            ReleaseSubMenuItems();

            if (_menu != null) 
            { 
                _menu.Dispose(); 
                _menu = null; 
            } 
        }

        private void ReleaseSubMenuItems()
        {
            if (_menu != null) 
            { 
                // Walking from the last index down keeps the remaining indices valid if disposing
                // an item removes it from the collection; Clear then empties whatever is left.
                for (int i = _menu.Items.Count-1; i >= 0; i--) 
                {   
                    RemoveEventHandler(_menu.Items[i]);
                    _menu.Items[i].Dispose();
                }

                _menu.Items.Clear();
            } 
        }

        private void RemoveEventHandler(ToolStripItem item)
        {
            // Only items tagged with an OpenOfficeDocAction had OnItem_Click attached; separators
            // carry no tag and are skipped.
            if (item != null && item.Tag as OpenOfficeDocAction != null) 
            { 
                item.Click -= OnItem_Click; 
            }
        }

        private void AddMenuSeparator() 
        { 
            ToolStripSeparator sep = new ToolStripSeparator(); 
            _menu.Items.Add(sep); 
        }

        /// <summary>
        /// add menu item 
        /// </summary>
        private void AddMenuItemForWord(bool newDoc, string docName="") 
        { 
            string itemName=string.Empty; 
            Bitmap bmpIcon = null; 
            OpenOfficeDocAction data = new OpenOfficeDocAction(){ ProductType = OfficeProductType.MS_Word }; 
            // Passing true, or an empty name, gives the "New Word Document" item with CreateNew
            // set; otherwise the item shows the name and asks for that document. For example,
            // (false, "Report.docx") yields an item titled Report.docx with CreateNew false and
            // OpenDocumentName Report.docx.
            if (newDoc || string.IsNullOrEmpty(docName)) 
            { 
                data.CreateNew = true;
                itemName = "New Word Document"; 
                bmpIcon = ResImage.OfficeWord; 
            } 
            else 
            { 
                data.CreateNew = false;
                data.OpenDocumentName = docName; 
                itemName = docName;
                bmpIcon=ResImage.OfficeDocWord;
            }

            // The handler is attached and the action stored on the item, so OnItem_Click can read
            // the action back from Tag.
            ToolStripItem item = _menu.Items.Add(itemName, bmpIcon); 
            item.Click +=OnItem_Click; 
            item.Tag  = data;
        }


        /// <summary>
        /// add menu item 
        /// </summary>
        private void AddMenuItemForExcel(bool newWorkbook, string workbookName="") 
        { 
            string itemName=string.Empty; 
            Bitmap bmpIcon = null; 
            OpenOfficeDocAction data = new OpenOfficeDocAction(){ ProductType = OfficeProductType.MS_Excel }; 
            // Same rule as for Word: a true flag or an empty name makes the "New Excel Workbook"
            // item.
            if (newWorkbook || string.IsNullOrEmpty(workbookName)) 
            { 
                data.CreateNew = true;
                itemName = "New Excel Workbook"; 
                bmpIcon = ResImage.OfficeExcel; 
            } 
            else 
            { 
                data.CreateNew = false;
                data.OpenDocumentName = workbookName; 
                itemName = workbookName;
                bmpIcon=ResImage.OfficeDocExcel;
            }

            ToolStripItem item = _menu.Items.Add(itemName, bmpIcon); 
            item.Click +=OnItem_Click; 
            item.Tag  = data;
        }



        /// <summary>
        /// add menu item 
        /// </summary>
        private void AddMenuItemForPowerPoint(bool newPresentation, string presentationName="") 
        { 
            string itemName=string.Empty; 
            Bitmap bmpIcon = null; 
            OpenOfficeDocAction data = new OpenOfficeDocAction(){ ProductType = OfficeProductType.MS_PowerPoint }; 
            // Same rule as for Word: a true flag or an empty name makes the "New PowerPoint
            // Presentation" item.
            if (newPresentation || string.IsNullOrEmpty(presentationName)) 
            { 
                data.CreateNew = true;
                itemName = "New PowerPoint Presentation"; 
                bmpIcon = ResImage.OfficePowerPoint; 
            } 
            else 
            { 
                data.CreateNew = false;
                data.OpenDocumentName = presentationName; 
                itemName = presentationName;
                bmpIcon=ResImage.OfficeDocPowerPoint;
            }
            ToolStripItem item = _menu.Items.Add(itemName, bmpIcon);
            item.Click += OnItem_Click;
            item.Tag = data; 
        }

        /// <summary>
        /// If the sender is not a ToolStripItem, or its Tag is not an OpenOfficeDocAction, null is
        /// passed on; OfficeController.OpenDocument ignores null.
        /// </summary>
        private void OnItem_Click(object sender, EventArgs e) 
        { 
            try 
            {   
                OpenOfficeDocAction data = null;
                ToolStripItem item = sender as ToolStripItem; 
                if (item != null) 
                { 
                    data=item.Tag as OpenOfficeDocAction;
                }
                _openOfficeDocument.OpenDocument(data);
            }
            catch (Exception ex)
            { 
                // Errors raised while sending the image are shown to the user instead of escaping
                // the click event.
                LogHelper.ShowError(ex); 
            } 
        }
 
        #region IDisposable
        /// <summary>
        /// Releases the items and the menu, and stops the finalizer from running.
        /// </summary>
        public void Dispose() 
        { 
            Dispose(true);
            GC.SuppressFinalize(this); 
        }
        #endregion
    }
}
