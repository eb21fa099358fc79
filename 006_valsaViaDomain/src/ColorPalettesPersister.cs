/*
 * Writes a ColorPalettes collection to an XML document rooted at a ColorPalettes element and
 * rebuilds palettes from such a file. SaveDataToFile puts the default palette id and the show-name
 * flag on the root, then writes one Palette element per palette, with Group children that each
 * hold Swatch elements carrying a six-digit hex colour. ReadDataFromFile walks the same tree,
 * builds a MyColorPalette for each Palette element and merges it into the given collection by id.
 * Because of this, the two methods must agree on every element and attribute name. No state is
 * kept between calls.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Writes colour palettes to an XML file and reads them back: each palette with its name,
    /// id and type, its groups and their named swatches (RRGGBB).
    /// </summary>
    internal static class ColorPalettesPersister
    {
        /// <summary>
        /// Name of the root element; it is written on save and required on load, so a document with
        /// any other root is rejected.
        /// </summary>
        private const string RootNodeName = "ColorPalettes";

        /// <summary>
        /// The palettes of the file replace those of the same id and are added otherwise; the
        /// default palette and the name option are taken when the file has them.
        /// </summary>
        public static void ReadDataFromFile(string file, ColorPalettes data)
        {
            XmlDocument xml = new XmlDocument();
            // XmlDocument.Load throws on a missing file or ill-formed XML, and nothing here
            // catches it, so the caller receives the exception.
            xml.Load(file);
            XmlElement root = xml.DocumentElement;
            // A missing or wrongly named root raises InvalidDataException with the file path as
            // its message.
            if (root == null || root.Name != RootNodeName)
            {
                throw new InvalidDataException(file);
            }
            foreach (XmlNode node in root.SelectNodes("Palette"))
            {
                XmlElement element = (XmlElement)node;
                // Type is stored as the enum's integer. int.Parse throws if it is absent or not a
                // number, which ends the read after the palettes before it have already been
                // merged.
                MyColorPalette palette = new MyColorPalette(element.GetAttribute("Name"), element.GetAttribute("Id"),
                    (ColorPaletteType)int.Parse(element.GetAttribute("Type"), CultureInfo.InvariantCulture));
                foreach (XmlNode groupNode in element.SelectNodes("Group"))
                {
                    ColorSwatchGroup group = new ColorSwatchGroup(((XmlElement)groupNode).GetAttribute("Name"));
                    foreach (XmlNode swatchNode in groupNode.SelectNodes("Swatch"))
                    {
                        XmlElement swatch = (XmlElement)swatchNode;
                        group.AddSwatch(swatch.GetAttribute("Name"),
                            uint.Parse(swatch.GetAttribute("Color"), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    }
                    palette.AddSwatchGroup(group);
                }
                // Merge by id: a palette already present takes the read contents in place through
                // CopyFrom, and only an unknown id is appended.
                MyColorPalette existing = data.SearchPalette(palette.Id);
                if (existing != null)
                {
                    existing.CopyFrom(palette);
                }
                else
                {
                    data.AddPalette(palette);
                }
            }
            // The default is changed only if the attribute parses as a Guid and names a palette
            // now in the collection; otherwise the current default stays.
            Guid defaultId;
            if (Guid.TryParse(root.GetAttribute("DefaultPalette"), out defaultId) && data.SearchPalette(defaultId) != null)
            {
                data.DefaultPaletteId = defaultId;
            }
            if (root.HasAttribute("ShowColorName"))
            {
                // Only the exact lowercase "true" that SaveDataToFile writes turns the option on.
                // Any other value turns it off, and an absent attribute leaves it as it was.
                data.ShowColorName = root.GetAttribute("ShowColorName") == "true";
            }
        }

        /// <summary>
        /// Writes the palettes; with customOnly only the user's own (the others come with the
        /// program).
        /// </summary>
        public static void SaveDataToFile(string file, ColorPalettes data, bool customOnly)
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = xml.CreateElement(RootNodeName);
            // Written whatever customOnly is, so it can name a palette left out of this file; on
            // read it is taken only if the target collection already holds that id.
            root.SetAttribute("DefaultPalette", data.DefaultPaletteId.ToString());
            root.SetAttribute("ShowColorName", data.ShowColorName ? "true" : "false");
            xml.AppendChild(root);
            foreach (MyColorPalette palette in data)
            {
                // With customOnly, every palette whose type is not Custom is left out of the file.
                if (customOnly && palette.PaletteType != ColorPaletteType.Custom)
                {
                    continue;
                }
                XmlElement element = xml.CreateElement("Palette");
                element.SetAttribute("Name", palette.Name);
                element.SetAttribute("Id", palette.Id.ToString());
                // Written as an invariant-culture integer, which is the form ReadDataFromFile
                // parses back.
                element.SetAttribute("Type", ((int)palette.PaletteType).ToString(CultureInfo.InvariantCulture));
                foreach (ColorSwatchGroup group in palette.SwatchGroups)
                {
                    XmlElement groupNode = xml.CreateElement("Group");
                    groupNode.SetAttribute("Name", group.Name ?? string.Empty);
                    foreach (ColorSwatch swatch in group)
                    {
                        XmlElement swatchNode = xml.CreateElement("Swatch");
                        swatchNode.SetAttribute("Name", swatch.Name ?? string.Empty);
                        // Two uppercase hex digits per channel, e.g. R=255, G=128, B=0 gives
                        // FF8000; no alpha is written.
                        swatchNode.SetAttribute("Color", string.Format("{0:X2}{1:X2}{2:X2}", swatch.R, swatch.G, swatch.B));
                        groupNode.AppendChild(swatchNode);
                    }
                    element.AppendChild(groupNode);
                }
                root.AppendChild(element);
            }
            // GetDirectoryName gives an empty string for a bare file name, so a folder is created
            // only when the path names one. CreateDirectory does nothing if the folder already
            // exists.
            string dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // Save overwrites an existing file at this path.
            xml.Save(file);
        }
    }
}
