/*
 * Reads palettes from a file the user picks into a private collection, then copies its standard
 * palettes into a caller's collection as new custom palettes. Both methods share _data, so
 * MergePalettes only has something to copy after ImportPalettes has filled it.
 */
using System;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    internal class ColorPalettesImporter
    {
        IFileService _sysService;
        /// <summary>
        /// Holds the last import; if the user cancels the file dialog, the early return skips Clear
        /// and the previous contents remain.
        /// </summary>
        ColorPalettes _data;
        public ColorPalettesImporter(IFileService sysService)
        {
            _sysService = sysService;
            _data = new ColorPalettes();
        }

        public bool ImportPalettes()
        {
            bool saved = false;
            string fileName = _sysService.ChooseOpenColorsFile();
            if (string.IsNullOrWhiteSpace(fileName)) return false;

            _data.Clear();
            try
            {
                using (new AutoWaitCursor())
                {
                    ColorPalettesPersister.ReadDataFromFile(fileName, _data);
                }
                // A file that reads without error but yields no palettes still counts as failure:
                // an error is shown and false returned.
                if (_data.Count <= 0)
                {
                    UtilMsgBox.ShowErrorMsg(string.Format(Properties.Resources.ColorPalettesImporter_ErrNoPalettes, fileName));
                    return false;
                }
                saved = true;
            }
            catch (Exception ex)
            {
                // Read errors are reported here and saved stays false, though _data may keep
                // palettes read before the throw.
                LogHelper.ShowError(string.Format(Properties.Resources.ColorPalettesImporter_ErrLoadFile, fileName), ex);
            }
            return saved;
        }

        public void MergePalettes(ColorPalettes data)
        {
            if (data != null)
            {
                foreach (var item in _data)
                {
                    if (item.PaletteType == ColorPaletteType.Standard)
                    {//只导入标准调色板.
                        MyColorPalette newPalette = new MyColorPalette();
                        newPalette.CopyFrom(item);
                        // Every merge gives each copy a new Id, distinct from the imported palette
                        // and from earlier merges.
                        newPalette.Id = Guid.NewGuid();
                        // kept as the user's own palette, the kind that is saved
                        newPalette.PaletteType = ColorPaletteType.Custom;
                        data.AddPalette(newPalette);
                    }
                }
            }
        }
    }
}
