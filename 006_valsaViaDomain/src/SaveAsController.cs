/*
 * Saves the current picture document under a path the user picks. Three facts choose how the file
 * is written: whether the project has never been saved, whether the new path is the current file,
 * and whether each path is an IPDX package. IPDX targets are written through IPDXPersister. Other
 * targets first get the image copied, extracted or re-exported, and then
 * DocumentControl.SaveDocument writes the edit data into that file. Edit data is pushed from the
 * EditController into the document before any branch runs, so each branch saves the latest edits.
 */
using System; 
using System.Drawing;
using System.Drawing.Imaging; 
using System.IO; 
using System.Windows.Forms;
using valsaVia.Editor;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Document; 
using valsaVia.ImageViewer;

namespace valsaVia.Domain
{  
    internal class SaveAsController
    { 
        public SaveAsController() 
        { 
        }

        /// <summary>
        /// Returns false with an empty path and ImageType.Custom when the chosen name is blank.
        /// Otherwise newFile and imgType report the chosen path and its type.
        /// </summary>
        public bool SaveCurrentDocumentAs(DocumentControl docController, EditController editController, out string newFile, out ImageType imgType)
        { 
            bool blnSucc = false;
            newFile=string.Empty;
            imgType=ImageType.Custom;

            string file = ChooseImageFileToSave();
            if (string.IsNullOrWhiteSpace(file))
            { 
                return false; 
            }

            SystemEnv env = SystemEnv.GetInstance();
            IPicDocument doc = env.CurrentPicDoc; 
            Interface.IImageProjectManager projMgr = env.ImageProjectManager;

            CurrentAndNewFiles files = new CurrentAndNewFiles();
            files.CurrentFile=projMgr.FilePath;
            files.NewFile = file;

            //Save edit information 
            editController.SaveEditDataToImageDocument();


            // The wait cursor is restored even if a branch throws; exceptions are not caught here
            // and reach the caller.
            using (new AutoWaitCursor())
            { 
                // For a project not yet saved to disk, an IPDX target is built from the blank
                // document or from the original image in the picture box. Any other target gets
                // that image exported and the data saved into it.
                if (projMgr.IsNewFile) 
                {
                    if (files.NewImageType == ImageType.IPDX)
                    {   
                        //The image file doesn't exist, get orginal image from the basic image

                        if (projMgr.IsBlankImage)
                        {   
                            //It is a new document, create new image as the basic image 
                            //Saving as new file 
                            IPDXPersister.Save(files.NewFile, doc as valsaVia.Document.Document, projMgr.IPDXFileInfo); 
                        }
                        else  
                        { 
                            //Real image exists 
                            Image img = env.PicBox.GetOriginalImage();

                            IPDXFileInfo fileInfo = IPDXPersister.SaveNewImage(files.NewFile, doc as valsaVia.Document.Document, img, projMgr.IPDXFileInfo.ImageBackgroundColor);
                            //Only update FileInfo excludes the ImageName 
                            projMgr.IPDXFileInfo.CopyFrom(fileInfo);
                        } 
                    }
                    else 
                    {
                        //it really belongs to the normal image files
                        SaveImageAndData(docController, files.NewFile); 
                    } 
                } 
                else if (files.IsSameFile) 
                {
                    //Save to the file immediately 
                    if (files.NewImageType == ImageType.IPDX)
                    {   
                        //only update the data is enough 
                        IPDXPersister.UpdateDataXml(files.NewFile, (valsaVia.Document.Document)doc);
                    }
                    else 
                    {   
                        //normal image 
                        docController.SaveDocument(files.CurrentFile);
                    } 
                } 
                else 
                {
                    // Saving to a different path: the source and target types pick one of four
                    // routes. For example, photo.jpg saved as photo.ipdx goes to
                    // IPDXPersister.Save with the current file as the image source, while
                    // photo.jpg saved as photo.png goes to SaveNormalImageFileAs.
                    if (files.CurrentImageType == ImageType.IPDX)
                    {   
                        //Save as a new file 
                        if (files.NewImageType == ImageType.IPDX)
                        {   
                            SaveIPDX2IPDX(files, (valsaVia.Document.Document)doc); 
                        }
                        else 
                        {   
                            //Restore the original file to the new file 
                            SaveIPDX2Image(files, (valsaVia.Document.Document)doc, docController);
                        } 
                    }
                    else 
                    { 
                        if (files.NewImageType == ImageType.IPDX)
                        {
                            // The current image file is passed as the image source for the new
                            // package.
                            IPDXPersister.Save(files.NewFile, files.CurrentFile, (valsaVia.Document.Document)doc, true);
                        }
                        else  
                        {
                            //Normal image file 
                            blnSucc = SaveNormalImageFileAs(docController, files);
                        } 
                    } 
                } 

                // Any branch that finishes without throwing reports success.
                blnSucc = true;  
            }

            newFile = files.NewFile;
            imgType = files.NewImageType;

            return blnSucc; 
        }


        /// <summary>
        /// Opens the save dialog starting from the project's current path, with an overwrite
        /// prompter built for that same path. The result is returned as is, and the caller treats a
        /// blank result as cancelled.
        /// </summary>
        public string ChooseImageFileToSave()
        { 
            SystemEnv env = SystemEnv.GetInstance();
            string saveFileName = env.ImageProjectManager.FilePath;
            FileSaveDialogOverwritePrompter overwritePrompt = new FileSaveDialogOverwritePrompter(saveFileName);
            return env.FileService.ChooseSaveAsImageFile(saveFileName, overwritePrompt, true);
        }

        //Save the image to the file 
        private bool SaveNormalImageFileAs(DocumentControl docController, CurrentAndNewFiles files)
        { 
            // Both source and target are ordinary images here. When the types match, as png to
            // png, the file is copied byte for byte and overwrites the target. When they differ,
            // as png to jpg, the original image in the picture box is exported to the new path.
            // Either way, the document data is then saved into the new file.
            bool blnSucc = false;
            SystemEnv env = SystemEnv.GetInstance();

            //First save the image to the new files
            if (files.CurrentImageType == files.NewImageType) 
            { 
                File.Copy(files.CurrentFile, files.NewFile, true);

                //Save data.xml to the image
                docController.SaveDocument(files.NewFile);

                blnSucc = true;
            } 
            else 
            { 
                UtilAppImage.ExportImageToFile(env.PicBox.GetOriginalImage(),files.NewFile); 
                docController.SaveDocument(files.NewFile);

                blnSucc = true; 
            }

            return blnSucc;
        }

        /// <summary>
        /// Copies the package, overwriting any existing target, then rewrites only its data so the
        /// stored image stays as it was.
        /// </summary>
        private void SaveIPDX2IPDX(CurrentAndNewFiles files, valsaVia.Document.Document doc)
        { 
            File.Copy(files.CurrentFile, files.NewFile, true); 
            IPDXPersister.UpdateDataXml(files.NewFile, doc);
        } 

        /// <summary>
        /// Restores an ordinary image from an IPDX package, routed by the type of the image the
        /// package was made from. A package made from scan.png and saved as out.png has its stored
        /// image bytes copied straight out. Saved as out.jpg, the picture box image is exported
        /// instead.
        /// </summary>
        private void SaveIPDX2Image(CurrentAndNewFiles files, valsaVia.Document.Document doc, DocumentControl docController) 
        { 
            SystemEnv env = SystemEnv.GetInstance(); 
            OriginalFileInfo info = env.ImageProjectManager.IPDXFileInfo.ImageFileInfo; 
            ImageType imgType = UtilImageType.GetImageTypeByFile(info.OriginalImageFileName);
            if (imgType == files.NewImageType) 
            { 
                //Restore  the original imag file to target file 
                using (FileStream fs = new FileStream(files.NewFile, FileMode.Create)) 
                {   
                    // FileMode.Create truncates an existing target, and the stored entry under the
                    // recorded internal name is written into it unchanged.
                    PackagingHelper.CopyBinaryDataToStream(files.CurrentFile, "Image", info.InternalImageFileName, fs);
                }

                //Save data.xml to the image
                docController.SaveDocument(files.NewFile);
            } 
            else 
            { 
                //Convert the image to the target file 
                SaveImageAndData(docController, files.NewFile);
            } 
        } 

        /// <summary>
        /// Exports the original image from the picture box to the path, then saves the document
        /// data into that file. Used whenever the image must be written anew rather than copied.
        /// </summary>
        private void SaveImageAndData(DocumentControl docController, string file) 
        { 
            SystemEnv env = SystemEnv.GetInstance();

            UtilAppImage.ExportImageToFile(env.PicBox.GetOriginalImage(),file); 
            docController.SaveDocument(file);
        }
    }
}
