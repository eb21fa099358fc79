/*
 * Builds a fixed set of eight color palettes once, the first time the class is used, and
 * afterwards only lets callers take copies of them. The static constructor calls one private
 * Create method per palette. Each method creates a MyColorPalette from a resource-based display
 * name, an identifier string and a ColorPaletteType, stores it in its own static field, and fills
 * it with ColorSwatchGroup objects built from hard-coded names and integer values. Once all eight
 * fields are set, the constructor adds them to the private _palettes collection in a fixed order.
 * The public methods never return that collection; they pass it as the source of
 * ColorPalettes.CopyFrom into an instance that the caller supplies or receives new.
 */
using System.Drawing;

namespace valsaVia.Interface
{
    /// <summary>
    ///     Class that provides access to predefined palettes
    /// </summary>
    public static class PredefinedColorPalettes
    {
        /// <summary>
        /// Holds the palette built by CreateBasicColors. Like the seven fields below it, it is
        /// assigned once, inside its own Create method while the static constructor runs, and is
        /// read again only by the AddPalette calls in that constructor. No other member of this
        /// class reads or writes it afterwards.
        /// </summary>
        private static MyColorPalette _basicColors;
        /// <summary>
        /// Set by CreateHtmlColors and passed to AddPalette second, right after the basic palette.
        /// </summary>
        private static MyColorPalette _htmlColors;
        /// <summary>
        /// Set by CreateMaterialDesignColors. It is built fourth but handed to AddPalette last, so
        /// its position among the palettes comes from the AddPalette sequence and not from the
        /// order of construction.
        /// </summary>
        private static MyColorPalette _materialDesignColors;
        /// <summary>
        /// Set by CreateBritshStandard381; added fourth, after the palette held in _fs595c.
        /// </summary>
        private static MyColorPalette _bs381;
        /// <summary>
        /// Set by CreateBritshStandard4800; added fifth.
        /// </summary>
        private static MyColorPalette _bs4800;
        /// <summary>
        /// Set by CreateAustralianStandard2700; added sixth.
        /// </summary>
        private static MyColorPalette _as2700;
        /// <summary>
        /// Set by CreateRALStandard; added seventh, just before the Material Design palette.
        /// </summary>
        private static MyColorPalette _ral;
        /// <summary>
        /// Set by CreateFederalStandard595CColors. It is built third and also added third, directly
        /// after the HTML palette.
        /// </summary>
        private static MyColorPalette _fs595c;

        /// <summary>
        /// The source of every copy this class hands out. It is created first in the static
        /// constructor and receives the eight palettes there. After that it is only passed as the
        /// argument of CopyFrom in CopyPalettesTo. It is private and no member returns it, so code
        /// outside this class cannot replace it or add to it through this class.
        /// </summary>
        private static ColorPalettes _palettes;

        /// <summary>
        ///     Creates the predefined color palettes
        /// </summary>
        static PredefinedColorPalettes()
        {
            // The collection must exist before the AddPalette calls below. If any Create method
            // throws, the exception leaves the static constructor as a
            // TypeInitializationException. The runtime does not run the constructor again, so
            // every later use of the class also fails; it does not go on with a half-filled set.
            _palettes = new ColorPalettes();
            // Each Create call writes only its own field and reads nothing built by the others, so
            // the order of these eight calls does not change the result. What matters is that all
            // eight finish before the AddPalette calls, which would otherwise receive fields that
            // are still null.
            CreateBasicColors();
            CreateHtmlColors();
            CreateFederalStandard595CColors();
            // Built fourth here but added last below. Moving this call does not move the palette;
            // only reordering the AddPalette lines does.
            CreateMaterialDesignColors();
            CreateBritshStandard381();
            CreateBritshStandard4800();
            CreateAustralianStandard2700();
            CreateRALStandard();

            // These eight calls fix the sequence in which the palettes reach _palettes: basic,
            // HTML, FS595C, BS381, BS4800, AS2700, RAL, then Material Design. Every field has been
            // assigned by this point, because all Create calls above have returned.
            _palettes.AddPalette(_basicColors);
            _palettes.AddPalette(_htmlColors);
            _palettes.AddPalette(_fs595c);
            _palettes.AddPalette(_bs381);
            _palettes.AddPalette(_bs4800);
            _palettes.AddPalette(_as2700);
            _palettes.AddPalette(_ral);
            // The last palette added. A new predefined palette needs both a Create call above and
            // its own AddPalette call here; without the latter it is built but never reaches
            // _palettes or any copy.
            _palettes.AddPalette(_materialDesignColors);
        }

        /// <summary>
        ///     Copies all palettes to the specified <see cref="ColorPalettes" /> instance
        /// </summary>
        public static bool CopyPalettesTo(ColorPalettes palettes)
        {
            // The result starts as false, and only the non-null branch sets it to true. A null
            // argument therefore returns false without throwing and without touching _palettes.
            bool success = false;

            if (palettes != null)
            {
                // The caller's object is the receiver of CopyFrom and _palettes is its argument,
                // so the shared collection serves only as the source. What happens to palettes
                // that the target already held, and whether the copied palettes share objects with
                // _palettes, is decided inside ColorPalettes.CopyFrom.
                palettes.CopyFrom(_palettes);
                // Set only after CopyFrom returns. If CopyFrom throws, the exception reaches the
                // caller instead of a false result, so false means exactly that the argument was
                // null.
                success = true;
            }

            // The returned flag reports only the null check; it says nothing about how many
            // palettes were copied.
            return success;
        }

        /// <summary>
        ///     Creates a copy of all palettes
        /// </summary>
        public static ColorPalettes CreateCopy()
        {
            // A freshly constructed instance is never null, so the call below always takes its
            // copying branch. Its bool result would always be true, which is why it is discarded.
            ColorPalettes newPalettes = new ColorPalettes();
            CopyPalettesTo(newPalettes);
            // Each call returns a separate new ColorPalettes and never _palettes itself, so two
            // calls give two distinct objects that a caller can change without altering the other.
            // Whether they share palette or swatch objects underneath depends on CopyFrom.
            return newPalettes;
        }

        /// <summary>
        ///     Creates basic colors
        /// </summary>
        private static void CreateBasicColors()
        {
            // The display name comes from the project resources and is read only here, while the
            // static constructor runs. Because that constructor runs once, the name stays whatever
            // the resource lookup returned at that moment; this code never reads it again after a
            // later change of UI culture.
            string paletteName = Properties.Resources.PredefinedColorPalettes_BasicColors;
            // This is the only palette created with ColorPaletteType.Basic, and the only one whose
            // identifier comes from Guid.Empty.ToString() instead of a fixed GUID literal. Every
            // other palette in this class uses ColorPaletteType.Predefined and its own literal.
            _basicColors = new MyColorPalette(paletteName, System.Guid.Empty.ToString(), ColorPaletteType.Basic);
            MyColorPalette palette = _basicColors;

            // The basic palette consists of six unnamed groups with exactly ten swatches each. It
            // is the only palette here whose swatches are added through the AddSwatch overload
            // that takes a value and no name; every other palette passes a name with each value.
            ColorSwatchGroup group = new ColorSwatchGroup();
            group.AddSwatch(0xffffff);
            group.AddSwatch(0x000000);
            group.AddSwatch(0xf6ead2);
            group.AddSwatch(0x1a3e72);
            group.AddSwatch(0x527aae);
            group.AddSwatch(0xba4642);
            group.AddSwatch(0x96b656);
            group.AddSwatch(0x8066a0);
            group.AddSwatch(0x4bacc6);
            group.AddSwatch(0xf59d56);
            // A group reaches the palette only through this call, made after its ten AddSwatch
            // calls. A group that is built but never passed to AddSwatchGroup does not appear in
            // the palette at all.
            palette.AddSwatchGroup(group);

            // A new group object is created for each block rather than reusing the previous one,
            // so the group just handed to the palette gets none of the swatches added below. The
            // same pattern repeats for all six groups.
            group = new ColorSwatchGroup();
            group.AddSwatch(0xd2d2d2);
            group.AddSwatch(0x727272);
            group.AddSwatch(0xb6aea6);
            group.AddSwatch(0xc2ceda);
            group.AddSwatch(0xd2def3);
            group.AddSwatch(0xeecece);
            group.AddSwatch(0xe2eed2);
            group.AddSwatch(0xdfd8e7);
            group.AddSwatch(0xd2eaf0);
            group.AddSwatch(0xfce6d4);
            palette.AddSwatchGroup(group);

            // The third group, again ten unnamed swatches. Groups are attached in the order of
            // their AddSwatchGroup calls, so this one follows the two above.
            group = new ColorSwatchGroup();
            group.AddSwatch(0xbababa);
            group.AddSwatch(0x6a6a6a);
            group.AddSwatch(0x9a968e);
            group.AddSwatch(0x869ab6);
            group.AddSwatch(0xa6bad6);
            group.AddSwatch(0xda9e9e);
            group.AddSwatch(0xcadaaa);
            group.AddSwatch(0xbfb2cf);
            group.AddSwatch(0xa5d5e2);
            group.AddSwatch(0xfaceaa);
            palette.AddSwatchGroup(group);

            // The fourth group of ten. If swatches are added or removed, keep the counts equal,
            // because every group in this palette currently has the same length.
            group = new ColorSwatchGroup();
            group.AddSwatch(0x9a9a9a);
            group.AddSwatch(0x4e4e4e);
            group.AddSwatch(0x726e6a);
            group.AddSwatch(0x4e6a96);
            group.AddSwatch(0x7a9ac2);
            group.AddSwatch(0xca726e);
            group.AddSwatch(0xaec67e);
            group.AddSwatch(0x9f8cb7);
            group.AddSwatch(0x78c0d4);
            group.AddSwatch(0xf7b580);
            palette.AddSwatchGroup(group);

            // The fifth group of ten, built and attached in the same way as the others.
            group = new ColorSwatchGroup();
            group.AddSwatch(0x828282);
            group.AddSwatch(0x363636);
            group.AddSwatch(0x4e4a46);
            group.AddSwatch(0x122e52);
            group.AddSwatch(0x3a567e);
            group.AddSwatch(0x86322e);
            group.AddSwatch(0x6a823e);
            group.AddSwatch(0x604c78);
            group.AddSwatch(0x388194);
            group.AddSwatch(0xb77540);
            palette.AddSwatchGroup(group);

            // The sixth and last group of ten. Its AddSwatchGroup call ends the method, and after
            // that nothing else in this class adds to _basicColors.
            group = new ColorSwatchGroup();
            group.AddSwatch(0x727272);
            group.AddSwatch(0x1e1e1e);
            group.AddSwatch(0x363232);
            group.AddSwatch(0x0a1e36);
            group.AddSwatch(0x26364e);
            group.AddSwatch(0x56221e);
            group.AddSwatch(0x425226);
            group.AddSwatch(0x403350);
            group.AddSwatch(0x255663);
            group.AddSwatch(0x7a4e2b);
            palette.AddSwatchGroup(group);
        }

        /// <summary>
        ///     Creates html colors
        /// </summary>
        private static void CreateHtmlColors()
        {
            // The palette name is localized through resources, but the identifier passed next is a
            // constant. Translating or renaming the display string therefore leaves the palette's
            // identifier unchanged.
            string paletteName = Properties.Resources.PredefinedColorPalettes_HtmlColors;
            // The GUID literal is the same on every run. Each palette in this class passes a
            // different one, so a new palette should get its own literal rather than a copy of an
            // existing one.
            _htmlColors = new MyColorPalette(paletteName, "B5A25E81-60C1-4BF3-A7D0-5995D08B3D34",
                ColorPaletteType.Predefined);
            MyColorPalette palette = _htmlColors;

            // From here groups are created with a name string, unlike the unnamed groups of the
            // basic palette, and each swatch carries a name as well as a value. This first group
            // holds six swatches.
            ColorSwatchGroup group = new ColorSwatchGroup("Pink");
            group.AddSwatch("Pink", 0xffc0cb);
            group.AddSwatch("LightPink", 0xffb6c1);
            group.AddSwatch("HotPink", 0xff69b4);
            group.AddSwatch("DeepPink", 0xff1493);
            group.AddSwatch("PaleVioletRed", 0xdb7093);
            group.AddSwatch("MediumVioletRed", 0xc71585);
            palette.AddSwatchGroup(group);

            // Nineteen swatches. Fuchsia and Magenta are passed the same value and are still added
            // as two separate swatches, because AddSwatch is called once per name.
            group = new ColorSwatchGroup("Purple");
            group.AddSwatch("Lavender", 0xe6e6fa);
            group.AddSwatch("Thistle", 0xd8bfd8);
            group.AddSwatch("Plum", 0xdda0dd);
            group.AddSwatch("Orchid", 0xda70d6);
            group.AddSwatch("Violet", 0xee82ee);
            group.AddSwatch("Fuchsia", 0xff00ff);
            group.AddSwatch("Magenta", 0xff00ff);
            group.AddSwatch("MediumOrchid", 0xba55d3);
            group.AddSwatch("DarkOrchid", 0x9932cc);
            group.AddSwatch("DarkViolet", 0x9400d3);
            group.AddSwatch("BlueViolet", 0x8a2be2);
            group.AddSwatch("DarkMagenta", 0x8b008b);
            group.AddSwatch("Purple", 0x800080);
            group.AddSwatch("MediumPurple", 0x9370db);
            group.AddSwatch("MediumSlateBlue", 0x7b68ee);
            group.AddSwatch("SlateBlue", 0x6a5acd);
            group.AddSwatch("DarkSlateBlue", 0x483d8b);
            group.AddSwatch("RebeccaPurple", 0x663399);
            group.AddSwatch("Indigo", 0x4b0082);
            palette.AddSwatchGroup(group);

            // Nine swatches. A swatch belongs to whichever group variable it was added to before
            // that group's AddSwatchGroup call; no test on the value decides its group.
            group = new ColorSwatchGroup("Red");
            group.AddSwatch("LightSalmon", 0xffa07a);
            group.AddSwatch("Salmon", 0xfa8072);
            group.AddSwatch("DarkSalmon", 0xe9967a);
            group.AddSwatch("LightCoral", 0xf08080);
            group.AddSwatch("IndianRed", 0xcd5c5c);
            group.AddSwatch("Crimson", 0xdc143c);
            group.AddSwatch("Red", 0xff0000);
            group.AddSwatch("FireBrick", 0xb22222);
            group.AddSwatch("DarkRed", 0x8b0000);
            palette.AddSwatchGroup(group);

            // Five swatches, the smallest group in this palette.
            group = new ColorSwatchGroup("Orange");
            group.AddSwatch("Orange", 0xffa500);
            group.AddSwatch("DarkOrange", 0xff8c00);
            group.AddSwatch("Coral", 0xff7f50);
            group.AddSwatch("Tomato", 0xff6347);
            group.AddSwatch("OrangeRed", 0xff4500);
            palette.AddSwatchGroup(group);

            // Eleven swatches. Group size varies from group to group, so nothing here assumes a
            // fixed count per group, unlike the basic palette.
            group = new ColorSwatchGroup("Yellow");
            group.AddSwatch("Gold", 0xffd700);
            group.AddSwatch("Yellow", 0xffff00);
            group.AddSwatch("LightYellow", 0xffffe0);
            group.AddSwatch("LemonChiffon", 0xfffacd);
            group.AddSwatch("LightGoldenRodYellow", 0xfafad2);
            group.AddSwatch("PapayaWhip", 0xffefd5);
            group.AddSwatch("Moccasin", 0xffe4b5);
            group.AddSwatch("PeachPuff", 0xffdab9);
            group.AddSwatch("PaleGoldenRod", 0xeee8aa);
            group.AddSwatch("Khaki", 0xf0e68c);
            group.AddSwatch("DarkKhaki", 0xbdb76b);
            palette.AddSwatchGroup(group);

            // Twenty-two swatches, the largest group in this palette. It includes entries such as
            // DarkCyan and Teal, placed here simply because their calls sit in this block.
            group = new ColorSwatchGroup("Green");
            group.AddSwatch("GreenYellow", 0xadff2f);
            group.AddSwatch("Chartreuse", 0x7fff00);
            group.AddSwatch("LawnGreen", 0x7cfc00);
            group.AddSwatch("Lime", 0x00ff00);
            group.AddSwatch("LimeGreen", 0x32cd32);
            group.AddSwatch("PaleGreen", 0x98fb98);
            group.AddSwatch("LightGreen", 0x90ee90);
            group.AddSwatch("MediumSpringGreen", 0x00fa9a);
            group.AddSwatch("SpringGreen", 0x00ff7f);
            group.AddSwatch("MediumSeaGreen", 0x3cb371);
            group.AddSwatch("SeaGreen", 0x2e8b57);
            group.AddSwatch("ForestGreen", 0x228b22);
            group.AddSwatch("Green", 0x008000);
            group.AddSwatch("DarkGreen", 0x006400);
            group.AddSwatch("YellowGreen", 0x9acd32);
            group.AddSwatch("OliveDrab", 0x6b8e23);
            group.AddSwatch("DarkOliveGreen", 0x556b2f);
            group.AddSwatch("MediumAquaMarine", 0x66cdaa);
            group.AddSwatch("DarkSeaGreen", 0x8fbc8f);
            group.AddSwatch("LightSeaGreen", 0x20b2aa);
            group.AddSwatch("DarkCyan", 0x008b8b);
            group.AddSwatch("Teal", 0x008080);
            palette.AddSwatchGroup(group);

            // Eight swatches. Aqua and Cyan are passed the same value and become two separate
            // swatches, just as Fuchsia and Magenta do in the purple group.
            group = new ColorSwatchGroup("Cyan");
            group.AddSwatch("Aqua", 0x00ffff);
            group.AddSwatch("Cyan", 0x00ffff);
            group.AddSwatch("LightCyan", 0xe0ffff);
            group.AddSwatch("PaleTurquoise", 0xafeeee);
            group.AddSwatch("Aquamarine", 0x7fffd4);
            group.AddSwatch("Turquoise", 0x40e0d0);
            group.AddSwatch("MediumTurquoise", 0x48d1cc);
            group.AddSwatch("DarkTurquoise", 0x00ced1);
            palette.AddSwatchGroup(group);

            // Sixteen swatches.
            group = new ColorSwatchGroup("Blue");
            group.AddSwatch("CadetBlue", 0x5f9ea0);
            group.AddSwatch("SteelBlue", 0x4682b4);
            group.AddSwatch("LightSteelBlue", 0xb0c4de);
            group.AddSwatch("LightBlue", 0xadd8e6);
            group.AddSwatch("PowderBlue", 0xb0e0e6);
            group.AddSwatch("LightSkyBlue", 0x87cefa);
            group.AddSwatch("SkyBlue", 0x87ceeb);
            group.AddSwatch("CornflowerBlue", 0x6495ed);
            group.AddSwatch("DeepSkyBlue", 0x00bfff);
            group.AddSwatch("DodgerBlue", 0x1e90ff);
            group.AddSwatch("RoyalBlue", 0x4169e1);
            group.AddSwatch("Blue", 0x0000ff);
            group.AddSwatch("MediumBlue", 0x0000cd);
            group.AddSwatch("DarkBlue", 0x00008b);
            group.AddSwatch("Navy", 0x000080);
            group.AddSwatch("MidnightBlue", 0x191970);
            palette.AddSwatchGroup(group);

            // Eighteen swatches.
            group = new ColorSwatchGroup("Brown");
            group.AddSwatch("Cornsilk", 0xfff8dc);
            group.AddSwatch("BlanchedAlmond", 0xffebcd);
            group.AddSwatch("Bisque", 0xffe4c4);
            group.AddSwatch("NavajoWhite", 0xffdead);
            group.AddSwatch("Wheat", 0xf5deb3);
            group.AddSwatch("BurlyWood", 0xdeb887);
            group.AddSwatch("Tan", 0xd2b48c);
            group.AddSwatch("RosyBrown", 0xbc8f8f);
            group.AddSwatch("SandyBrown", 0xf4a460);
            group.AddSwatch("GoldenRod", 0xdaa520);
            group.AddSwatch("DarkGoldenRod", 0xb8860b);
            group.AddSwatch("Peru", 0xcd853f);
            group.AddSwatch("Chocolate", 0xd2691e);
            group.AddSwatch("Olive", 0x808000);
            group.AddSwatch("SaddleBrown", 0x8b4513);
            group.AddSwatch("Sienna", 0xa0522d);
            group.AddSwatch("Brown", 0xa52a2a);
            group.AddSwatch("Maroon", 0x800000);
            palette.AddSwatchGroup(group);

            // Seventeen swatches.
            group = new ColorSwatchGroup("White");
            group.AddSwatch("White", 0xffffff);
            group.AddSwatch("Snow", 0xfffafa);
            group.AddSwatch("HoneyDew", 0xf0fff0);
            group.AddSwatch("MintCream", 0xf5fffa);
            group.AddSwatch("Azure", 0xf0ffff);
            group.AddSwatch("AliceBlue", 0xf0f8ff);
            group.AddSwatch("GhostWhite", 0xf8f8ff);
            group.AddSwatch("WhiteSmoke", 0xf5f5f5);
            group.AddSwatch("SeaShell", 0xfff5ee);
            group.AddSwatch("Beige", 0xf5f5dc);
            group.AddSwatch("OldLace", 0xfdf5e6);
            group.AddSwatch("FloralWhite", 0xfffaf0);
            group.AddSwatch("Ivory", 0xfffff0);
            group.AddSwatch("AntiqueWhite", 0xfaebd7);
            group.AddSwatch("Linen", 0xfaf0e6);
            group.AddSwatch("LavenderBlush", 0xfff0f5);
            group.AddSwatch("MistyRose", 0xffe4e1);
            palette.AddSwatchGroup(group);

            // Ten swatches ending with Black. The palette's groups are attached in this order:
            // Pink, Purple, Red, Orange, Yellow, Green, Cyan, Blue, Brown, White, Grey.
            group = new ColorSwatchGroup("Grey");
            group.AddSwatch("Gainsboro", 0xdcdcdc);
            group.AddSwatch("LightGray", 0xd3d3d3);
            group.AddSwatch("Silver", 0xc0c0c0);
            group.AddSwatch("DarkGray", 0xa9a9a9);
            group.AddSwatch("DimGray", 0x696969);
            group.AddSwatch("Gray", 0x808080);
            group.AddSwatch("LightSlateGray", 0x778899);
            group.AddSwatch("SlateGray", 0x708090);
            group.AddSwatch("DarkSlateGray", 0x2f4f4f);
            group.AddSwatch("Black", 0x000000);
            palette.AddSwatchGroup(group);
        }

        /// <summary>
        ///     Creates federal standard 595C colors
        /// </summary>
        private static void CreateFederalStandard595CColors()
        {
            // Same resource pattern as the other palettes: the display name is read once during
            // type initialization, while the identifier below is a fixed literal.
            string paletteName = Properties.Resources.PredefinedColorPalettes_FS595C;
            // Created as a Predefined palette with its own GUID literal, distinct from every other
            // palette's.
            _fs595c = new MyColorPalette(paletteName, "EEF8EE51-7BE4-4865-BF55-972C2FCB8BB5",
                ColorPaletteType.Predefined);
            MyColorPalette palette = _fs595c;
            // The whole standard goes into this one unnamed group, which holds 610 swatches and is
            // attached only once, at the end of the method. No sub-groups are made for ranges of
            // codes.
            ColorSwatchGroup group = new ColorSwatchGroup();

            // Every name starts with a five-digit code. Where more text follows, a hyphen
            // separates it from the code, and that text may hold several comma-separated aliases.
            // The whole string is passed as one name and is not split. Entries are listed by that
            // leading code.
            group.AddSwatch("10032", 0x2A1610);
            group.AddSwatch("10045", 0x523F3E);
            group.AddSwatch("10049-Maroon 81352, ANA 510", 0x421814);
            group.AddSwatch("10055-DoT Highway Brown", 0x633517);
            group.AddSwatch("10075", 0x592E29);
            group.AddSwatch("10076-Coast Guard Deck Red, Metallic Red-Brown", 0x712617);
            group.AddSwatch("10080-Seal Brown, NASA Safety Brown", 0x553A28);
            group.AddSwatch("10091-Dark Oak", 0x773517);
            group.AddSwatch("10115", 0x9E5D38);
            group.AddSwatch("10219", 0x926F5D);
            group.AddSwatch("10233-Cocoa Brown, National Parks Service 1", 0xA46D63);
            group.AddSwatch("10260", 0xCBA46A);
            group.AddSwatch("10266-Middlestone", 0xAA824E);
            group.AddSwatch("10324", 0xAF8D81);
            group.AddSwatch("10371-Buff, TT-E-489", 0xC78D59);
            group.AddSwatch("11086-DoT Highway Red", 0xA6001A);
            group.AddSwatch("11105-OSHA Safety Red, DoT Red", 0xA60117);
            group.AddSwatch("11120-OSHA Safety Red", 0xBD1E24);
            group.AddSwatch("11136-Insignia Red, Carmine Red", 0x9B0A18);
            group.AddSwatch("11140-OSHA Safety Red", 0xA7071C);
            group.AddSwatch("11302", 0xC8372E);
            group.AddSwatch("11310-Post Office Red", 0xB44441);
            group.AddSwatch("11328", 0xB83347);
            group.AddSwatch("11350-Coast Guard Buoy Red", 0xA93D43);
            group.AddSwatch("11400", 0xD33723);
            group.AddSwatch("11630", 0xE5B6B9);
            group.AddSwatch("11670-Peach", 0xF7CAB9);
            group.AddSwatch("12160-Orange-Brown", 0xAC543B);
            group.AddSwatch("12197-International Orange, ANA 508", 0xCE3500);
            group.AddSwatch("12199-Coast Guard Red #40", 0xE62200);
            group.AddSwatch("12215", 0xD34B0C);
            group.AddSwatch("12243-DoT Highway Orange", 0xE06000);
            group.AddSwatch("12246-OSHA Safety Orange", 0xDC4A00);
            group.AddSwatch("12250-Coast Guard Orange", 0xDB4E3B);
            group.AddSwatch("12300-OSHA Safety Orange", 0xE97600);
            group.AddSwatch("12473", 0xEB6602);
            group.AddSwatch("12648", 0xECBF9E);
            group.AddSwatch("13275-Post Office Yellow", 0xB4823A);
            group.AddSwatch("13415-School Bus Yellow", 0xEE9600);
            group.AddSwatch("13432", 0xF49600);
            group.AddSwatch("13507-DoT Highway Yellow", 0xFFAB00);
            group.AddSwatch("13522", 0xCEB6A0);
            group.AddSwatch("13523", 0xDBB883);
            group.AddSwatch("13531-Beige", 0xD3B6A4);
            group.AddSwatch("13538-DoT Highway Yellow, ANA 506", 0xF8A300);
            group.AddSwatch("13578-Warm Gray", 0xDCC2A4);
            group.AddSwatch("13591-OSHA Safety Yellow", 0xF6C700);
            group.AddSwatch("13594-Aircraft Cream, ANA 507", 0xF0C282);
            group.AddSwatch("13596", 0xE5BC7F);
            group.AddSwatch("13613-Buff", 0xF0C8A6);
            group.AddSwatch("13618-Postal Service Cream", 0xF5C964);
            group.AddSwatch("13637", 0xE0A816);
            group.AddSwatch("13655-OSHA Safety Yellow, ANA 505", 0xFFBB00);
            group.AddSwatch("13670-Yellow-Green", 0xDED560);
            group.AddSwatch("13690-Park Service Cream", 0xEAD1B5);
            group.AddSwatch("13695-Ivory, Forest Service", 0xF6CB82);
            group.AddSwatch("13711", 0xEECDAE);
            group.AddSwatch("14036", 0x172E29);
            group.AddSwatch("14050-Army Green, NATO Green", 0x343730);
            group.AddSwatch("14052-Marine Green #23", 0x35352B);
            group.AddSwatch("14056", 0x29332F);
            group.AddSwatch("14062-Deep Green", 0x0F482E);
            group.AddSwatch("14064", 0x3F3B2F);
            group.AddSwatch("14066-DoT Highway Green", 0x004D33);
            group.AddSwatch("14077", 0x383E37);
            group.AddSwatch("14079", 0x434333);
            group.AddSwatch("14081-Sikorsky Green", 0x525347);
            group.AddSwatch("14084", 0x2D271A);
            group.AddSwatch("14087", 0x2E271A);
            group.AddSwatch("14090", 0x006539);
            group.AddSwatch("14097", 0x53593E);
            group.AddSwatch("14109-DoT Highway Green", 0x005139);
            group.AddSwatch("14110-NASA Safety Medium Green", 0x18622D);
            group.AddSwatch("14115", 0x006D4E);
            group.AddSwatch("14120-OSHA Safety Green", 0x007256);
            group.AddSwatch("14158", 0x5F6C6D);
            group.AddSwatch("14159", 0x686D64);
            group.AddSwatch("14187-Oxygen Tank Green, ANA 503", 0x457725);
            group.AddSwatch("14193-Coast Guard Green", 0x2F9254);
            group.AddSwatch("14223", 0x528060);
            group.AddSwatch("14241", 0x7D9792);
            group.AddSwatch("14255", 0x8F8156);
            group.AddSwatch("14257", 0x8B845C);
            group.AddSwatch("14260-OSHA Safety Green", 0x569376);
            group.AddSwatch("14272", 0x6F947A);
            group.AddSwatch("14277", 0x819290);
            group.AddSwatch("14325", 0x79A196);
            group.AddSwatch("14449", 0xA2B398);
            group.AddSwatch("14491", 0xA7B8AA);
            group.AddSwatch("14516", 0xB1BEB5);
            group.AddSwatch("14533", 0xABB593);
            group.AddSwatch("14672-Army Admin Vehicles", 0xD1D2BF);
            group.AddSwatch("15042-Sea Blue, Teal Blue, ANA 623", 0x002D30);
            group.AddSwatch("15044-Dark Blue, Insignia Blue, ANA 502", 0x172035);
            group.AddSwatch("15045-Strata Blue, Air Force Blue, ANA 516", 0x122B3E);
            group.AddSwatch("15048-Post Office Dark Blue", 0x3C485C);
            group.AddSwatch("15050-Post Office Box", 0x123057);
            group.AddSwatch("15052-Post Office Medium Blue", 0x3A5174);
            group.AddSwatch("15055", 0x3E476A);
            group.AddSwatch("15056", 0x16216A);
            group.AddSwatch("15065-DoT Highway Blue", 0x00477E);
            group.AddSwatch("15080-Handicap Blue", 0x0F4267);
            group.AddSwatch("15090-DoT Highway Blue", 0x004472);
            group.AddSwatch("15092-OSHA Safety Blue", 0x0067A7);
            group.AddSwatch("15095-Post Office Light Blue", 0x3B6BA5);
            group.AddSwatch("15102-OSHA Safety Blue, ANA 501", 0x09568D);
            group.AddSwatch("15107", 0x557792);
            group.AddSwatch("15123-Bright Blue", 0x2C5DA3);
            group.AddSwatch("15125", 0x006088);
            group.AddSwatch("15177-Clear Blue", 0x547495);
            group.AddSwatch("15180-Blue, 85285", 0x0065B1);
            group.AddSwatch("15182-Coast Guard Blue", 0x0073AD);
            group.AddSwatch("15187", 0x0090C7);
            group.AddSwatch("15193-Light Blue", 0x4A808F);
            group.AddSwatch("15200", 0x47ADD5);
            group.AddSwatch("15450", 0x8EB1D6);
            group.AddSwatch("15526", 0xADBBCC);
            group.AddSwatch("16076-Coast Guard Deck Gray", 0x5B606A);
            group.AddSwatch("16081-Dark Gray, ANA 513", 0x47484A);
            group.AddSwatch("16099-Coast Guard Blue Gray", 0x494F58);
            group.AddSwatch("16160", 0x806947);
            group.AddSwatch("16165", 0x706A5D);
            group.AddSwatch("16187-Mechanic Gray Navy Standard", 0x647489);
            group.AddSwatch("16251", 0x848288);
            group.AddSwatch("16307-Machinery Gray", 0x95928F);
            group.AddSwatch("16314", 0x929396);
            group.AddSwatch("16350", 0x908472);
            group.AddSwatch("16357", 0xA79E92);
            group.AddSwatch("16360", 0xAFA396);
            group.AddSwatch("16376", 0xA19D99);
            group.AddSwatch("16405-Parchment", 0xC3B4A4);
            group.AddSwatch("16440-Light Gray 85285, 81352", 0xB5AFAF);
            group.AddSwatch("16473-Aircraft Gray, NASA, ANA 512", 0xA2A7AD);
            group.AddSwatch("16480-Canada 501-109", 0xADBAB5);
            group.AddSwatch("16492-Dawn Gray", 0xBFB9BB);
            group.AddSwatch("16515-Boeing Gray 707", 0xC2BFC6);
            group.AddSwatch("16555", 0xCEBCA6);
            group.AddSwatch("17038-OSHA Black, ANA 515, 622", 0x0B0B0D);
            group.AddSwatch("17043", 0x8E763E);
            group.AddSwatch("17100", 0x683C72);
            group.AddSwatch("17142-OSHA Safety Purple", 0x994680);
            group.AddSwatch("17155-OSHA Safety Purple", 0x964F8E);
            group.AddSwatch("17178-Silver/ International Aluminum", 0x92909A);
            group.AddSwatch("17773-Blue White", 0xE3E3E4);
            group.AddSwatch("17778", 0xF0E1D3);
            group.AddSwatch("17855", 0xF4DFC5);
            group.AddSwatch("17860-Coast Guard White", 0xECE6EA);
            group.AddSwatch("17865-Hawker Beechcraft White", 0xE2E5E3);
            group.AddSwatch("17875-Insignia White, ANA 511", 0xF0E9EE);
            group.AddSwatch("17877-Coast Guard White", 0xE5EFE9);
            group.AddSwatch("17886-Bone White", 0xF6EAE6);
            group.AddSwatch("17925-Untinted White", 0xFAEFF5);
            // Codes starting with 2 begin here, but the flat list continues in the same group; the
            // change of leading digit has no effect on how the swatch is stored.
            group.AddSwatch("20040", 0x42332A);
            group.AddSwatch("20045", 0x544040);
            group.AddSwatch("20059-Forest Service Sign Standard", 0x503832);
            group.AddSwatch("20061", 0x603335);
            group.AddSwatch("20062", 0x493937);
            group.AddSwatch("20065-Brown 356", 0x594F47);
            group.AddSwatch("20068-Madeira 1957", 0x5D5343);
            group.AddSwatch("20090-Highland 480", 0x685240);
            group.AddSwatch("20095", 0x705B4B);
            group.AddSwatch("20100", 0x85482B);
            group.AddSwatch("20109-F.S. Seminal Brown", 0x833E33);
            group.AddSwatch("20117", 0x7C503A);
            group.AddSwatch("20122", 0x6B462F);
            group.AddSwatch("20140", 0x7C5E50);
            group.AddSwatch("20150-Coyote 476/498", 0x776550);
            group.AddSwatch("20152", 0x8C372E);
            group.AddSwatch("20155-Light Brown 493", 0x7D5947);
            group.AddSwatch("20170-Olive Mohave", 0x7E6C5B);
            group.AddSwatch("20180-Tan 499", 0x7F7260);
            group.AddSwatch("20206", 0x967070);
            group.AddSwatch("20219", 0x92705C);
            group.AddSwatch("20220-Light Coyote 481", 0x8E7C6C);
            group.AddSwatch("20227", 0x9B7D6F);
            group.AddSwatch("20233", 0xA56F68);
            group.AddSwatch("20252-Rose", 0xB47160);
            group.AddSwatch("20260", 0xCDA367);
            group.AddSwatch("20266", 0xA8844C);
            group.AddSwatch("20270-Urban Tan 478", 0x9D8C85);
            group.AddSwatch("20313", 0xAD8D84);
            group.AddSwatch("20318", 0xA8937E);
            group.AddSwatch("20372-Tan", 0xB19B8B);
            group.AddSwatch("20400", 0xCD9A71);
            group.AddSwatch("20450", 0xC7A595);
            group.AddSwatch("20460-Mushroom", 0xC0B6A2);
            group.AddSwatch("20475-Saudi Color #11, (SANG)", 0xCDB090);
            group.AddSwatch("21105", 0xB20013);
            group.AddSwatch("21136", 0x9A141D);
            group.AddSwatch("21158", 0xBC465A);
            group.AddSwatch("21302", 0xC53633);
            group.AddSwatch("21400", 0xD3341F);
            group.AddSwatch("21433", 0xCD9284);
            group.AddSwatch("21575", 0xE6B4A7);
            group.AddSwatch("21643", 0xEECCBA);
            group.AddSwatch("21667", 0xEFCBB1);
            group.AddSwatch("21668", 0xEFC9CA);
            group.AddSwatch("21670", 0xF3C8B8);
            group.AddSwatch("22144", 0xA7452E);
            group.AddSwatch("22190", 0xD82907);
            group.AddSwatch("22203", 0xBD5232);
            group.AddSwatch("22246", 0xDE511C);
            group.AddSwatch("22276", 0xC96C55);
            // 22356 and 32356 are passed the same value. Each is still its own swatch, because
            // every AddSwatch call adds one entry regardless of its value.
            group.AddSwatch("22356", 0xDB7868);
            group.AddSwatch("22510", 0xFF6600);
            group.AddSwatch("22516-Light Orange Brown", 0xDF9471);
            group.AddSwatch("22519-Rosewood", 0xDCAF9A);
            group.AddSwatch("22544", 0xF89243);
            group.AddSwatch("22563-Beachwood", 0xDDB79E);
            group.AddSwatch("22630-Buff", 0xEABFA7);
            group.AddSwatch("22648-Buff", 0xF1C3A8);
            group.AddSwatch("23275", 0xBA843D);
            group.AddSwatch("23420-Khaki 475", 0x7D776A);
            group.AddSwatch("23430-Khaki P1", 0x9A8E79);
            group.AddSwatch("23435-Light Khaki 494", 0x9C917D);
            group.AddSwatch("23448", 0xBB9E7A);
            group.AddSwatch("23522", 0xCEB5A0);
            group.AddSwatch("23525-Desert Sand 500/503", 0xBFB4AC);
            group.AddSwatch("23530-Light Tan 479", 0xB4A6A0);
            group.AddSwatch("23531-Light Mushroom Navy", 0xD3B8A5);
            group.AddSwatch("23538", 0xFDA800);
            group.AddSwatch("23564", 0xDEC5A0);
            group.AddSwatch("23578", 0xDAC3A7);
            group.AddSwatch("23594", 0xF1C386);
            group.AddSwatch("23613-Buff", 0xEDC6A3);
            group.AddSwatch("23617", 0xDDC3B0);
            group.AddSwatch("23619", 0xE7C6A3);
            group.AddSwatch("23640-Yellow 13655", 0xF7B800);
            group.AddSwatch("23655", 0xFFC000);
            group.AddSwatch("23685", 0xEADBA7);
            group.AddSwatch("23690", 0xE8CFB4);
            group.AddSwatch("23695-Forest Service Sign Standard", 0xF7CB85);
            group.AddSwatch("23697-Sunglow", 0xF4CE88);
            group.AddSwatch("23711", 0xF2D2B1);
            group.AddSwatch("23717", 0xEED4B8);
            group.AddSwatch("23722", 0xECD2AC);
            group.AddSwatch("23727", 0xF1D8AB);
            group.AddSwatch("23785", 0xF3CD46);
            group.AddSwatch("23793", 0xF8E28F);
            group.AddSwatch("23814", 0xE5DFA0);
            group.AddSwatch("24052-Marine Green #23", 0x3B3B33);
            group.AddSwatch("24064", 0x423E33);
            group.AddSwatch("24070-Army Green 491", 0x3C4541);
            group.AddSwatch("24079", 0x4A493D);
            group.AddSwatch("24084", 0x383125);
            group.AddSwatch("24087", 0x373024);
            group.AddSwatch("24091", 0x574F4F);
            group.AddSwatch("24097", 0x545A42);
            group.AddSwatch("24098", 0x5C5734);
            group.AddSwatch("24108", 0x345B47);
            group.AddSwatch("24111-Dark Green 355", 0x4C594A);
            group.AddSwatch("24112-Green 474", 0x536158);
            group.AddSwatch("24120-Marine OD Green", 0x685A3A);
            group.AddSwatch("24148", 0x546A6E);
            group.AddSwatch("24158", 0x606B6E);
            group.AddSwatch("24159", 0x6C7067);
            group.AddSwatch("24165-Foliage Green 502/504", 0x686B69);
            group.AddSwatch("24172", 0x61705E);
            group.AddSwatch("24201", 0x847761);
            group.AddSwatch("24210-Light Green 354", 0x7E755E);
            group.AddSwatch("24226", 0x7A8377);
            group.AddSwatch("24227", 0x748669);
            group.AddSwatch("24233", 0x798A8D);
            group.AddSwatch("24241", 0x7F9894);
            group.AddSwatch("24260", 0x61947C);
            group.AddSwatch("24272-MIL-P-24441 Primer", 0x6A9076);
            group.AddSwatch("24277", 0x819190);
            group.AddSwatch("24300", 0x82988F);
            group.AddSwatch("24325", 0x77A095);
            group.AddSwatch("24373", 0x99A590);
            group.AddSwatch("24410", 0xA0ADA4);
            group.AddSwatch("24417", 0xA9AEA0);
            group.AddSwatch("24424", 0xACAB99);
            group.AddSwatch("24432", 0xABADA2);
            group.AddSwatch("24441", 0xAAB29C);
            group.AddSwatch("24449", 0xA0B195);
            group.AddSwatch("24466", 0x9FB39F);
            group.AddSwatch("24491", 0xA6B9AD);
            group.AddSwatch("24504", 0xABB7A4);
            group.AddSwatch("24516-Clipper Blue", 0xB1BCB2);
            group.AddSwatch("24518", 0xABB7AC);
            group.AddSwatch("24525", 0xB2BCA8);
            group.AddSwatch("24533-Seafoam Green, Navy", 0xACB693);
            group.AddSwatch("24552", 0xCDC486);
            group.AddSwatch("24554", 0xD3CEB9);
            group.AddSwatch("24558", 0xBCC8B0);
            group.AddSwatch("24583", 0xC6D4B6);
            group.AddSwatch("24585-Postal Green", 0xC9DAC7);
            group.AddSwatch("24664", 0xC0D1BF);
            group.AddSwatch("24670", 0xCFD5CC);
            group.AddSwatch("24672", 0xD3D5C0);
            group.AddSwatch("25042-Blue Sea, ANA 606", 0x262F39);
            group.AddSwatch("25045", 0x1D3044);
            group.AddSwatch("25049", 0x3C3B40);
            group.AddSwatch("25051-Army Blue 450", 0x383E58);
            group.AddSwatch("25053-Royal Blue", 0x253B5A);
            group.AddSwatch("25056", 0x16226C);
            group.AddSwatch("25060-Army Blue 451", 0x3A435D);
            group.AddSwatch("25102", 0x205485);
            group.AddSwatch("25109", 0x436480);
            group.AddSwatch("25177", 0x576F94);
            group.AddSwatch("25183", 0x1C70AE);
            group.AddSwatch("25184", 0x447998);
            group.AddSwatch("25189", 0x687D8D);
            group.AddSwatch("25190", 0x5883A3);
            group.AddSwatch("25193", 0x508190);
            group.AddSwatch("25230-Electrical Blue", 0x5490C4);
            group.AddSwatch("25237", 0x79838F);
            group.AddSwatch("25240", 0x748CB9);
            group.AddSwatch("25299", 0x6F9C9D);
            group.AddSwatch("25352", 0x889BA0);
            group.AddSwatch("25414", 0x8FA7AD);
            group.AddSwatch("25440-Admiral Blue", 0x85AFC7);
            group.AddSwatch("25488", 0x99B4DA);
            group.AddSwatch("25526-Pastel Blue", 0xB1BCCE);
            group.AddSwatch("25550", 0xCDD6E9);
            group.AddSwatch("25622", 0xD0D2D3);
            group.AddSwatch("25630-Carl Vinson Blue", 0xDAD3D8);
            group.AddSwatch("26008-Exterior Deck Gray", 0x464850);
            group.AddSwatch("26044", 0x2F353F);
            group.AddSwatch("26081-Sea Plane Gray, ANA 625", 0x4B4C50);
            group.AddSwatch("26120", 0x54433E);
            group.AddSwatch("26122", 0x615B5F);
            group.AddSwatch("26132-Slate Gray", 0x636269);
            group.AddSwatch("26134-Gray, Filing Cabinet", 0x686566);
            group.AddSwatch("26152", 0x666971);
            group.AddSwatch("26173-Ocean Gray, NAVSEA", 0x757684);
            group.AddSwatch("26176-Ocean Gray", 0x6B7283);
            group.AddSwatch("26187", 0x70757D);
            group.AddSwatch("26231", 0x7F8089);
            group.AddSwatch("26250", 0x82858A);
            group.AddSwatch("26251", 0x88868C);
            group.AddSwatch("26255-Dark Gray 509", 0x80838D);
            group.AddSwatch("26260-Urban Gray 501/505", 0x848584);
            group.AddSwatch("26270-Interior Haze Gray", 0x878892);
            group.AddSwatch("26280", 0x8D8C90);
            group.AddSwatch("26290-Gray 26270", 0x8C8F98);
            group.AddSwatch("26293", 0x908F97);
            group.AddSwatch("26295-Gray 510", 0x9D9FAE);
            group.AddSwatch("26306-Sand Gray", 0x9C8D88);
            group.AddSwatch("26307-Bulkhead Machinery Gray #30", 0x94918D);
            group.AddSwatch("26314", 0x919397);
            group.AddSwatch("26329", 0x8E9AA3);
            group.AddSwatch("26357", 0xA49D96);
            group.AddSwatch("26360", 0xAEA396);
            group.AddSwatch("26373-Light Gray #37", 0xA4A3AD);
            group.AddSwatch("26380-Medium Gray 508", 0x9FA5B3);
            group.AddSwatch("26400-Yellow Gray", 0xD0C0AD);
            group.AddSwatch("26405", 0xBDAFA1);
            group.AddSwatch("26408", 0xBEB7B1);
            group.AddSwatch("26420-DLA", 0xB3AFAC);
            group.AddSwatch("26424", 0xC1B2B0);
            group.AddSwatch("26440", 0xB2ACAE);
            group.AddSwatch("26480-Canada 501-109", 0xAEBBB5);
            group.AddSwatch("26492", 0xBFBABD);
            group.AddSwatch("26493-Pearl Gray", 0xBCB8C0);
            group.AddSwatch("26496-Green Gray", 0xB4B0AC);
            group.AddSwatch("26521", 0xCAB6AF);
            group.AddSwatch("26555", 0xD1BFA9);
            group.AddSwatch("26559-Parchment", 0xC7BEB7);
            group.AddSwatch("26586", 0xD1C2B0);
            group.AddSwatch("26595", 0xC6C0BB);
            group.AddSwatch("26622", 0xCBC2C1);
            group.AddSwatch("26630-Light Gray 507", 0xCBCFD9);
            group.AddSwatch("27038-ANA 514", 0x1C1D22);
            group.AddSwatch("27040-Filing Cabinet Black", 0x222227);
            group.AddSwatch("27041-Black", 0x39383A);
            group.AddSwatch("27043-Gold", 0x967D46);
            group.AddSwatch("27142", 0x9A477D);
            group.AddSwatch("27144", 0x515FC1);
            group.AddSwatch("27722", 0xE5D9D5);
            group.AddSwatch("27769-Parchment", 0xE6D3C4);
            group.AddSwatch("27778-Candlelight", 0xEFE1D5);
            group.AddSwatch("27780", 0xF2E5DF);
            group.AddSwatch("27855", 0xE8DDBA);
            group.AddSwatch("27875-ANA 626", 0xF2EBF0);
            group.AddSwatch("27880", 0xFBEEEC);
            group.AddSwatch("27885-White 506", 0xF3F2E7);
            group.AddSwatch("27886", 0xF9ECE7);
            group.AddSwatch("27925", 0xF9F0F7);
            // Codes starting with 3 begin here and continue to the end of the list, still in the
            // single group created above.
            group.AddSwatch("30040", 0x524641);
            group.AddSwatch("30045", 0x584645);
            group.AddSwatch("30051-Brown 383 Camo", 0x594D45);
            group.AddSwatch("30097-Earth Brown Camo", 0x5E4D43);
            group.AddSwatch("30099-Earth Brown", 0x685347);
            group.AddSwatch("30108-Walnut Brown", 0x60443B);
            group.AddSwatch("30109-Dull Red, ANA 618", 0x874840);
            group.AddSwatch("30111-Maroon Olympic Russet, Park Service Brown", 0x724A46);
            group.AddSwatch("30117-International Brown", 0x7F5745);
            group.AddSwatch("30118-Field Drab Camo, ANA 617", 0x705A43);
            group.AddSwatch("30140-International Brown", 0x7E5D4D);
            group.AddSwatch("30145-Butternut Stain", 0x81634E);
            group.AddSwatch("30160", 0x7C424F);
            group.AddSwatch("30166", 0x864B45);
            group.AddSwatch("30206", 0x976F6F);
            group.AddSwatch("30215", 0x96674A);
            group.AddSwatch("30219-Sierra Tan, ANA 628", 0x987563);
            group.AddSwatch("30227", 0x9B7D72);
            group.AddSwatch("30233", 0xA46F67);
            group.AddSwatch("30252-Rust Red", 0xB47360);
            group.AddSwatch("30257-Earth Yellow", 0xBD8E60);
            group.AddSwatch("30266-Tan, ANA 615", 0xA98652);
            group.AddSwatch("30277-Sand", 0x9E8A75);
            group.AddSwatch("30279-Desert Sand, ANA 616", 0xB19083);
            group.AddSwatch("30313-Desert Sand", 0xB08E84);
            group.AddSwatch("30315-Desert Sand CAMO", 0xAE8E83);
            group.AddSwatch("30318", 0xAB957F);
            group.AddSwatch("30324-Desert Sand", 0xB09185);
            group.AddSwatch("30372", 0xAF9A8A);
            group.AddSwatch("30450-Beige", 0xCAA898);
            group.AddSwatch("31090-Earth Red CAMO", 0x79533D);
            group.AddSwatch("31136-International Red, CARC Aircraft Red, ANA 619", 0xA0333A);
            group.AddSwatch("31158-International Light Red", 0xBD4255);
            group.AddSwatch("31400", 0xD04032);
            group.AddSwatch("31433", 0xD28586);
            group.AddSwatch("31575", 0xE4B2A3);
            group.AddSwatch("31638", 0xF0ACB7);
            group.AddSwatch("31643", 0xEBC9B9);
            group.AddSwatch("31667-Tan", 0xF0CBB2);
            group.AddSwatch("31668", 0xEBC8C9);
            group.AddSwatch("31669", 0xF5C9D1);
            group.AddSwatch("31670", 0xF2C9BB);
            group.AddSwatch("32169", 0xAF5438);
            group.AddSwatch("32246-Navy Torpedo", 0xE85E31);
            group.AddSwatch("32276", 0xCE705A);
            group.AddSwatch("32356", 0xDB7868);
            group.AddSwatch("32473", 0xE77543);
            group.AddSwatch("32516", 0xDC946F);
            group.AddSwatch("32540-Navair Flat Orange #1", 0xE28563);
            group.AddSwatch("32544", 0xFB9756);
            group.AddSwatch("32555", 0xFDA85E);
            group.AddSwatch("32630", 0xE8BDA4);
            group.AddSwatch("32648", 0xF1C4A5);
            group.AddSwatch("33070-Olive Drab CAMO", 0x595142);
            group.AddSwatch("33105-Field Drab Camo", 0x745D46);
            group.AddSwatch("33245-Earth Yellow Camo", 0xAC7E54);
            group.AddSwatch("33303-Sand Camo", 0xA9947B);
            group.AddSwatch("33434", 0xD69C50);
            group.AddSwatch("33440-Green Gold Stain", 0x9F825B);
            group.AddSwatch("33446-Tan 686A Camo", 0xB49D80);
            group.AddSwatch("33448", 0xBEA07D);
            group.AddSwatch("33481", 0xD1AF4D);
            group.AddSwatch("33510-Dark Sandstone Camo", 0xBCAB90);
            group.AddSwatch("33522-Tan", 0xCFB69F);
            group.AddSwatch("33531-Sand", 0xD2B7A7);
            group.AddSwatch("33538-International Yellow, Traffic Yellow, ANA 614", 0xFFAA07);
            group.AddSwatch("33564", 0xDAC39C);
            group.AddSwatch("33578", 0xD9C2A7);
            group.AddSwatch("33613", 0xEEC6A5);
            group.AddSwatch("33617-Sand, TT-P-47", 0xE1C7B7);
            group.AddSwatch("33637", 0xEDB750);
            group.AddSwatch("33655", 0xFFBF00);
            group.AddSwatch("33685", 0xE8D8A6);
            group.AddSwatch("33690-Very Light Sand", 0xEED2B5);
            group.AddSwatch("33695", 0xFAD08D);
            group.AddSwatch("33696", 0xFFCF6B);
            group.AddSwatch("33711", 0xEFCFAE);
            group.AddSwatch("33717-Tan", 0xEDD3BA);
            group.AddSwatch("33722", 0xECD1AF);
            group.AddSwatch("33727", 0xF1D7AC);
            group.AddSwatch("33793", 0xF9E58C);
            group.AddSwatch("33798", 0xFADEA4);
            group.AddSwatch("33814", 0xE6E3A0);
            group.AddSwatch("34031-Aircraft Green Camo", 0x4A4444);
            group.AddSwatch("34052-Marine Green #23", 0x484743);
            group.AddSwatch("34058-Dark Blue Green", 0x2F4F52);
            group.AddSwatch("34064-Olive Drab 85285", 0x514D4B);
            group.AddSwatch("34079-Army Forest Green, ANA 631", 0x4C4D43);
            group.AddSwatch("34082-Dark green Camo", 0x535640);
            group.AddSwatch("34083-Air Force Forest Green", 0x504E44);
            group.AddSwatch("34084-Dark green Camo", 0x49433C);
            group.AddSwatch("34086-Army Forest Green Camo", 0x54504B);
            group.AddSwatch("34088-Olive Drab CARC", 0x473F37);
            group.AddSwatch("34089-Light Green CAMO", 0x63613E);
            group.AddSwatch("34090", 0x14764E);
            group.AddSwatch("34092-Gunship Green, ANA 612", 0x46554F);
            group.AddSwatch("34094-Green 383 Camo", 0x4A5444);
            group.AddSwatch("34095-Field Green", 0x4C5037);
            group.AddSwatch("34096", 0x545447);
            group.AddSwatch("34097-Field Green ANA 627", 0x575C45);
            group.AddSwatch("34098", 0x635D41);
            group.AddSwatch("34102-Dark Green", 0x565845);
            group.AddSwatch("34108-International Dark Green, Navy Torpedo", 0x39604B);
            group.AddSwatch("34127-Light Green CAMO", 0x645F40);
            group.AddSwatch("34128", 0x586553);
            group.AddSwatch("34129-Navair Flat Green #2", 0x4C4E43);
            group.AddSwatch("34130-Munsell Color 10Y3/3", 0x5D583C);
            group.AddSwatch("34138", 0x517845);
            group.AddSwatch("34148", 0x586C6E);
            group.AddSwatch("34151-Interior Green TT-P-1757, ANA 611", 0x65623C);
            group.AddSwatch("34158-Blue Drab", 0x5F6B6E);
            group.AddSwatch("34159", 0x676C63);
            group.AddSwatch("34160-Foliage Green", 0x686664);
            group.AddSwatch("34170-Navair Flat Green #1", 0x4F5149);
            group.AddSwatch("34201", 0x827660);
            group.AddSwatch("34226-NASA Primer", 0x798175);
            group.AddSwatch("34227", 0x748567);
            group.AddSwatch("34230", 0x4C934F);
            group.AddSwatch("34233", 0x788A8F);
            group.AddSwatch("34241", 0x809993);
            group.AddSwatch("34258", 0x87885E);
            group.AddSwatch("34259", 0x847536);
            group.AddSwatch("34272", 0x6C9178);
            group.AddSwatch("34277-Sea Mist Green", 0x7E918F);
            group.AddSwatch("34300", 0x81978F);
            group.AddSwatch("34325", 0x769E92);
            group.AddSwatch("34350-Forest Service Green", 0x6FC7B0);
            group.AddSwatch("34373-Sagebrush", 0x98A48D);
            group.AddSwatch("34410", 0x99A9A1);
            group.AddSwatch("34414", 0xB1BAAA);
            group.AddSwatch("34424-ANA 610", 0xACAC9A);
            group.AddSwatch("34432", 0xA9ACA0);
            group.AddSwatch("34441", 0xA8B09A);
            group.AddSwatch("34449-International Light Green", 0x9FB396);
            group.AddSwatch("34491", 0xAABAAB);
            group.AddSwatch("34504", 0xAFBAA8);
            group.AddSwatch("34516", 0xAFBCB1);
            group.AddSwatch("34518", 0xABB8B0);
            group.AddSwatch("34524", 0xB5BC98);
            group.AddSwatch("34533", 0xAEBA99);
            group.AddSwatch("34540", 0x99CA85);
            group.AddSwatch("34552", 0xD0C58A);
            group.AddSwatch("34554-Public Building Standard", 0xCECCB7);
            group.AddSwatch("34558-International Light Green", 0xBAC7AD);
            group.AddSwatch("34583", 0xBCB9A0);
            group.AddSwatch("34666", 0xD7E0A8);
            group.AddSwatch("34670", 0xCCD2C9);
            group.AddSwatch("34672-Pastel Blue", 0xD1D3BE);
            group.AddSwatch("35042-Sea Blue, ANA 607", 0x373A42);
            group.AddSwatch("35044-Aircraft Insignia Blue, ANA 605", 0x363848);
            group.AddSwatch("35045", 0x324052);
            group.AddSwatch("35056", 0x24357D);
            group.AddSwatch("35109-International Light Blue", 0x37647E);
            group.AddSwatch("35164-Navy Blue 212, ANA 608", 0x646E83);
            group.AddSwatch("35177", 0x587594);
            group.AddSwatch("35180", 0x056CB9);
            group.AddSwatch("35183", 0x1373AF);
            group.AddSwatch("35189", 0x637D8B);
            group.AddSwatch("35190", 0x5683A5);
            group.AddSwatch("35193", 0x4C8392);
            group.AddSwatch("35231-ANA 609", 0x7284B7);
            group.AddSwatch("35237-Blue Gray", 0x7C8592);
            group.AddSwatch("35240", 0x748FBD);
            group.AddSwatch("35250-UN Flag Blue", 0x4E9BD7);
            group.AddSwatch("35260-Forest Service Blue", 0x45ABC9);
            group.AddSwatch("35275", 0x2699A9);
            group.AddSwatch("35299", 0x6B9A99);
            group.AddSwatch("35352", 0x899DA4);
            group.AddSwatch("35414-Blue Green", 0x94A8AB);
            group.AddSwatch("35450", 0x88ACD1);
            group.AddSwatch("35466", 0x7BC2E7);
            group.AddSwatch("35488", 0x98B0D2);
            group.AddSwatch("35526", 0xAFBACC);
            group.AddSwatch("35550", 0xC9D2E4);
            group.AddSwatch("35622", 0xC8CFCE);
            group.AddSwatch("35630", 0xD8D2D6);
            group.AddSwatch("36076-Navy Gray #2, Dark Gray", 0x4A4C57);
            group.AddSwatch("36081-Deep Gray, F-4 Aircraft", 0x4E4F54);
            group.AddSwatch("36099-Dark Blue Gray", 0x525660);
            group.AddSwatch("36118-Gunship Gray, ANA 603", 0x5B5E6A);
            group.AddSwatch("36152", 0x686B73);
            group.AddSwatch("36170-Camouflage Gray", 0x5C5C5B);
            group.AddSwatch("36173-Ocean Gray, NAVSEA", 0x747683);
            group.AddSwatch("36176-Ocean Gray", 0x6B7282);
            group.AddSwatch("36231-International Gray, Aircraft Gray #23, ANA 621", 0x7E7E87);
            group.AddSwatch("36251", 0x848388);
            group.AddSwatch("36270-Haze Gray", 0x858691);
            group.AddSwatch("36280", 0x8C8B90);
            group.AddSwatch("36293", 0x8F8D96);
            group.AddSwatch("36300-Aircraft Gray Camo", 0x9495A5);
            group.AddSwatch("36306", 0xA2928D);
            group.AddSwatch("36307-Bulkhead Gray", 0x979392);
            group.AddSwatch("36314", 0x929396);
            group.AddSwatch("36320", 0x8F94A6);
            group.AddSwatch("36357", 0xA59D97);
            group.AddSwatch("36373", 0xA6A6AF);
            group.AddSwatch("36375-Medium Gray", 0x9FA1B2);
            group.AddSwatch("36405", 0xC1B3A4);
            group.AddSwatch("36415-Beige Gray Stain", 0xC1AA97);
            group.AddSwatch("36424", 0xBEAFAC);
            group.AddSwatch("36440-Light Gray 81352, ANA 602, 620", 0xB0AAAD);
            group.AddSwatch("36463", 0xAAA8AF);
            group.AddSwatch("36473", 0xA6AAB1);
            group.AddSwatch("36480-Canada 501-109", 0xAAB7B2);
            group.AddSwatch("36492", 0xBCB6BE);
            group.AddSwatch("36495", 0xCAC8D2);
            group.AddSwatch("36521", 0xCEBAB2);
            group.AddSwatch("36555-Beige", 0xD0BCA4);
            group.AddSwatch("36559", 0xC4BAB1);
            group.AddSwatch("36586", 0xCFC2B5);
            group.AddSwatch("36595", 0xC8C0BD);
            group.AddSwatch("36622", 0xD0C6C7);
            group.AddSwatch("36628", 0xD4CFD5);
            group.AddSwatch("36642", 0xE7CEC2);
            group.AddSwatch("37030-Black Camo", 0x373538);
            group.AddSwatch("37031-Interior Aircraft Black", 0x343337);
            group.AddSwatch("37038-International Black, Navy #3 Black, ANA 604", 0x343236);
            group.AddSwatch("37056", 0x493F3E);
            group.AddSwatch("37100", 0x6E4177);
            group.AddSwatch("37142", 0x974A80);
            group.AddSwatch("37144", 0x815C89);
            group.AddSwatch("37150", 0xDACAC3);
            group.AddSwatch("37200", 0x97939A);
            group.AddSwatch("37722", 0xE9DBD5);
            group.AddSwatch("37769", 0xDFCCBF);
            group.AddSwatch("37778", 0xF0DFD0);
            group.AddSwatch("37855-Eggshell, Ivory", 0xF5E4C8);
            group.AddSwatch("37875-International White, Aircraft White, Insignia White, ANA 601", 0xF1EAEE);
            group.AddSwatch("37886", 0xF7EAE4);
            group.AddSwatch("37925", 0xFBF1FB);
            // The only AddSwatchGroup call in this method, so the palette ends up with exactly one
            // group.
            palette.AddSwatchGroup(group);
        }

        /// <summary>
        ///     Creates material design colors
        /// </summary>
        private static void CreateMaterialDesignColors()
        {
            // The display name is resolved from resources once, as for the other palettes.
            string paletteName = Properties.Resources.PredefinedColorPalettes_MaterialDesign;
            // Predefined type with its own GUID literal.
            _materialDesignColors = new MyColorPalette(paletteName, "9B977AA5-C916-4B2D-9337-44017F19A22B",
                ColorPaletteType.Predefined);
            MyColorPalette palette = _materialDesignColors;

            // Each group is named for a hue. Inside it, swatch names are shade labels: 50 through
            // 900, then a100 to a700, fourteen in all. The same labels repeat in every group, so a
            // swatch is identified by its group name together with its own name, never by its name
            // alone.
            ColorSwatchGroup group = new ColorSwatchGroup("Red");
            group.AddSwatch("50", 0xffebee);
            group.AddSwatch("100", 0xffcdd2);
            group.AddSwatch("200", 0xef9a9a);
            group.AddSwatch("300", 0xe57373);
            group.AddSwatch("400", 0xef5350);
            group.AddSwatch("500", 0xf44336);
            group.AddSwatch("600", 0xe53935);
            group.AddSwatch("700", 0xd32f2f);
            group.AddSwatch("800", 0xc62828);
            group.AddSwatch("900", 0xb71c1c);
            group.AddSwatch("a100", 0xff8a80);
            group.AddSwatch("a200", 0xff5252);
            group.AddSwatch("a400", 0xff1744);
            group.AddSwatch("a700", 0xd50000);
            palette.AddSwatchGroup(group);

            // Fourteen swatches, using the same label set as Red.
            group = new ColorSwatchGroup("Pink");
            group.AddSwatch("50", 0xfce4ec);
            group.AddSwatch("100", 0xf8bbd0);
            group.AddSwatch("200", 0xf48fb1);
            group.AddSwatch("300", 0xf06292);
            group.AddSwatch("400", 0xec407a);
            group.AddSwatch("500", 0xe91e63);
            group.AddSwatch("600", 0xd81b60);
            group.AddSwatch("700", 0xc2185b);
            group.AddSwatch("800", 0xad1457);
            group.AddSwatch("900", 0x880e4f);
            group.AddSwatch("a100", 0xff80ab);
            group.AddSwatch("a200", 0xff4081);
            group.AddSwatch("a400", 0xf50057);
            group.AddSwatch("a700", 0xc51162);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Purple");
            group.AddSwatch("50", 0xf3e5f5);
            group.AddSwatch("100", 0xe1bee7);
            group.AddSwatch("200", 0xce93d8);
            group.AddSwatch("300", 0xba68c8);
            group.AddSwatch("400", 0xab47bc);
            group.AddSwatch("500", 0x9c27b0);
            group.AddSwatch("600", 0x8e24aa);
            group.AddSwatch("700", 0x7b1fa2);
            group.AddSwatch("800", 0x6a1b9a);
            group.AddSwatch("900", 0x4a148c);
            group.AddSwatch("a100", 0xea80fc);
            group.AddSwatch("a200", 0xe040fb);
            group.AddSwatch("a400", 0xd500f9);
            group.AddSwatch("a700", 0xaa00ff);
            palette.AddSwatchGroup(group);

            // Group names are passed exactly as written here, including the lower-case second word
            // in names such as "Deep purple".
            group = new ColorSwatchGroup("Deep purple");
            group.AddSwatch("50", 0xede7f6);
            group.AddSwatch("100", 0xd1c4e9);
            group.AddSwatch("200", 0xb39ddb);
            group.AddSwatch("300", 0x9575cd);
            group.AddSwatch("400", 0x7e57c2);
            group.AddSwatch("500", 0x673ab7);
            group.AddSwatch("600", 0x5e35b1);
            group.AddSwatch("700", 0x512da8);
            group.AddSwatch("800", 0x4527a0);
            group.AddSwatch("900", 0x311b92);
            group.AddSwatch("a100", 0xb388ff);
            group.AddSwatch("a200", 0x7c4dff);
            group.AddSwatch("a400", 0x651fff);
            group.AddSwatch("a700", 0x6200ea);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Indigo");
            group.AddSwatch("50", 0xe8eaf6);
            group.AddSwatch("100", 0xc5cae9);
            group.AddSwatch("200", 0x9fa8da);
            group.AddSwatch("300", 0x7986cb);
            group.AddSwatch("400", 0x5c6bc0);
            group.AddSwatch("500", 0x3f51b5);
            group.AddSwatch("600", 0x3949ab);
            group.AddSwatch("700", 0x303f9f);
            group.AddSwatch("800", 0x283593);
            group.AddSwatch("900", 0x1a237e);
            group.AddSwatch("a100", 0x8c9eff);
            group.AddSwatch("a200", 0x536dfe);
            group.AddSwatch("a400", 0x3d5afe);
            group.AddSwatch("a700", 0x304ffe);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Blue");
            group.AddSwatch("50", 0xe3f2fd);
            group.AddSwatch("100", 0xbbdefb);
            group.AddSwatch("200", 0x90caf9);
            group.AddSwatch("300", 0x64b5f6);
            group.AddSwatch("400", 0x42a5f5);
            group.AddSwatch("500", 0x2196f3);
            group.AddSwatch("600", 0x1e88e5);
            group.AddSwatch("700", 0x1976d2);
            group.AddSwatch("800", 0x1565c0);
            group.AddSwatch("900", 0x0d47a1);
            group.AddSwatch("a100", 0x82b1ff);
            group.AddSwatch("a200", 0x448aff);
            group.AddSwatch("a400", 0x2979ff);
            group.AddSwatch("a700", 0x2962ff);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Light blue");
            group.AddSwatch("50", 0xe1f5fe);
            group.AddSwatch("100", 0xb3e5fc);
            group.AddSwatch("200", 0x81d4fa);
            group.AddSwatch("300", 0x4fc3f7);
            group.AddSwatch("400", 0x29b6f6);
            group.AddSwatch("500", 0x03a9f4);
            group.AddSwatch("600", 0x039be5);
            group.AddSwatch("700", 0x0288d1);
            group.AddSwatch("800", 0x0277bd);
            group.AddSwatch("900", 0x01579b);
            group.AddSwatch("a100", 0x80d8ff);
            group.AddSwatch("a200", 0x40c4ff);
            group.AddSwatch("a400", 0x00b0ff);
            group.AddSwatch("a700", 0x0091ea);
            palette.AddSwatchGroup(group);

            // Fourteen swatches. A hue name here, such as Cyan, can match a group name in the HTML
            // palette, but each belongs to a separate MyColorPalette.
            group = new ColorSwatchGroup("Cyan");
            group.AddSwatch("50", 0xe0f7fa);
            group.AddSwatch("100", 0xb2ebf2);
            group.AddSwatch("200", 0x80deea);
            group.AddSwatch("300", 0x4dd0e1);
            group.AddSwatch("400", 0x26c6da);
            group.AddSwatch("500", 0x00bcd4);
            group.AddSwatch("600", 0x00acc1);
            group.AddSwatch("700", 0x0097a7);
            group.AddSwatch("800", 0x00838f);
            group.AddSwatch("900", 0x006064);
            group.AddSwatch("a100", 0x84ffff);
            group.AddSwatch("a200", 0x18ffff);
            group.AddSwatch("a400", 0x00e5ff);
            group.AddSwatch("a700", 0x00b8d4);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Teal");
            group.AddSwatch("50", 0xe0f2f1);
            group.AddSwatch("100", 0xb2dfdb);
            group.AddSwatch("200", 0x80cbc4);
            group.AddSwatch("300", 0x4db6ac);
            group.AddSwatch("400", 0x26a69a);
            group.AddSwatch("500", 0x009688);
            group.AddSwatch("600", 0x00897b);
            group.AddSwatch("700", 0x00796b);
            group.AddSwatch("800", 0x00695c);
            group.AddSwatch("900", 0x004d40);
            group.AddSwatch("a100", 0xa7ffeb);
            group.AddSwatch("a200", 0x64ffda);
            group.AddSwatch("a400", 0x1de9b6);
            group.AddSwatch("a700", 0x00bfa5);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Green");
            group.AddSwatch("50", 0xe8f5e9);
            group.AddSwatch("100", 0xc8e6c9);
            group.AddSwatch("200", 0xa5d6a7);
            group.AddSwatch("300", 0x81c784);
            group.AddSwatch("400", 0x66bb6a);
            group.AddSwatch("500", 0x4caf50);
            group.AddSwatch("600", 0x43a047);
            group.AddSwatch("700", 0x388e3c);
            group.AddSwatch("800", 0x2e7d32);
            group.AddSwatch("900", 0x1b5e20);
            group.AddSwatch("a100", 0xb9f6ca);
            group.AddSwatch("a200", 0x69f0ae);
            group.AddSwatch("a400", 0x00e676);
            group.AddSwatch("a700", 0x00c853);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Light green");
            group.AddSwatch("50", 0xf1f8e9);
            group.AddSwatch("100", 0xdcedc8);
            group.AddSwatch("200", 0xc5e1a5);
            group.AddSwatch("300", 0xaed581);
            group.AddSwatch("400", 0x9ccc65);
            group.AddSwatch("500", 0x8bc34a);
            group.AddSwatch("600", 0x7cb342);
            group.AddSwatch("700", 0x689f38);
            group.AddSwatch("800", 0x558b2f);
            group.AddSwatch("900", 0x33691e);
            group.AddSwatch("a100", 0xccff90);
            group.AddSwatch("a200", 0xb2ff59);
            group.AddSwatch("a400", 0x76ff03);
            group.AddSwatch("a700", 0x64dd17);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Lime");
            group.AddSwatch("50", 0xf9fbe7);
            group.AddSwatch("100", 0xf0f4c3);
            group.AddSwatch("200", 0xe6ee9c);
            group.AddSwatch("300", 0xdce775);
            group.AddSwatch("400", 0xd4e157);
            group.AddSwatch("500", 0xcddc39);
            group.AddSwatch("600", 0xc0ca33);
            group.AddSwatch("700", 0xafb42b);
            group.AddSwatch("800", 0x9e9d24);
            group.AddSwatch("900", 0x827717);
            group.AddSwatch("a100", 0xf4ff81);
            group.AddSwatch("a200", 0xeeff41);
            group.AddSwatch("a400", 0xc6ff00);
            group.AddSwatch("a700", 0xaeea00);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Yellow");
            group.AddSwatch("50", 0xfffde7);
            group.AddSwatch("100", 0xfff9c4);
            group.AddSwatch("200", 0xfff59d);
            group.AddSwatch("300", 0xfff176);
            group.AddSwatch("400", 0xffee58);
            group.AddSwatch("500", 0xffeb3b);
            group.AddSwatch("600", 0xfdd835);
            group.AddSwatch("700", 0xfbc02d);
            group.AddSwatch("800", 0xf9a825);
            group.AddSwatch("900", 0xf57f17);
            group.AddSwatch("a100", 0xffff8d);
            group.AddSwatch("a200", 0xffff00);
            group.AddSwatch("a400", 0xffea00);
            group.AddSwatch("a700", 0xffd600);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Amber");
            group.AddSwatch("50", 0xfff8e1);
            group.AddSwatch("100", 0xffecb3);
            group.AddSwatch("200", 0xffe082);
            group.AddSwatch("300", 0xffd54f);
            group.AddSwatch("400", 0xffca28);
            group.AddSwatch("500", 0xffc107);
            group.AddSwatch("600", 0xffb300);
            group.AddSwatch("700", 0xffa000);
            group.AddSwatch("800", 0xff8f00);
            group.AddSwatch("900", 0xff6f00);
            group.AddSwatch("a100", 0xffe57f);
            group.AddSwatch("a200", 0xffd740);
            group.AddSwatch("a400", 0xffc400);
            group.AddSwatch("a700", 0xffab00);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Orange");
            group.AddSwatch("50", 0xfff3e0);
            group.AddSwatch("100", 0xffe0b2);
            group.AddSwatch("200", 0xffcc80);
            group.AddSwatch("300", 0xffb74d);
            group.AddSwatch("400", 0xffa726);
            group.AddSwatch("500", 0xff9800);
            group.AddSwatch("600", 0xfb8c00);
            group.AddSwatch("700", 0xf57c00);
            group.AddSwatch("800", 0xef6c00);
            group.AddSwatch("900", 0xe65100);
            group.AddSwatch("a100", 0xffd180);
            group.AddSwatch("a200", 0xffab40);
            group.AddSwatch("a400", 0xff9100);
            group.AddSwatch("a700", 0xff6d00);
            palette.AddSwatchGroup(group);

            // Fourteen swatches, the last group that carries the a100 to a700 labels.
            group = new ColorSwatchGroup("Deep orange");
            group.AddSwatch("50", 0xfbe9e7);
            group.AddSwatch("100", 0xffccbc);
            group.AddSwatch("200", 0xffab91);
            group.AddSwatch("300", 0xff8a65);
            group.AddSwatch("400", 0xff7043);
            group.AddSwatch("500", 0xff5722);
            group.AddSwatch("600", 0xf4511e);
            group.AddSwatch("700", 0xe64a19);
            group.AddSwatch("800", 0xd84315);
            group.AddSwatch("900", 0xbf360c);
            group.AddSwatch("a100", 0xff9e80);
            group.AddSwatch("a200", 0xff6e40);
            group.AddSwatch("a400", 0xff3d00);
            group.AddSwatch("a700", 0xdd2c00);
            palette.AddSwatchGroup(group);

            // Brown, Grey and Blue grey hold only the ten numbered shades and no a-labelled
            // entries. Groups in this palette therefore have either fourteen or ten swatches, and
            // code reading them cannot assume one fixed length.
            group = new ColorSwatchGroup("Brown");
            group.AddSwatch("50", 0xefebe9);
            group.AddSwatch("100", 0xd7ccc8);
            group.AddSwatch("200", 0xbcaaa4);
            group.AddSwatch("300", 0xa1887f);
            group.AddSwatch("400", 0x8d6e63);
            group.AddSwatch("500", 0x795548);
            group.AddSwatch("600", 0x6d4c41);
            group.AddSwatch("700", 0x5d4037);
            group.AddSwatch("800", 0x4e342e);
            group.AddSwatch("900", 0x3e2723);
            palette.AddSwatchGroup(group);

            // Ten swatches, numbered labels only.
            group = new ColorSwatchGroup("Grey");
            group.AddSwatch("50", 0xfafafa);
            group.AddSwatch("100", 0xf5f5f5);
            group.AddSwatch("200", 0xeeeeee);
            group.AddSwatch("300", 0xe0e0e0);
            group.AddSwatch("400", 0xbdbdbd);
            group.AddSwatch("500", 0x9e9e9e);
            group.AddSwatch("600", 0x757575);
            group.AddSwatch("700", 0x616161);
            group.AddSwatch("800", 0x424242);
            group.AddSwatch("900", 0x212121);
            palette.AddSwatchGroup(group);

            // Ten swatches and the final group. The palette has nineteen groups, attached in the
            // order they appear in this method.
            group = new ColorSwatchGroup("Blue grey");
            group.AddSwatch("50", 0xeceff1);
            group.AddSwatch("100", 0xcfd8dc);
            group.AddSwatch("200", 0xb0bec5);
            group.AddSwatch("300", 0x90a4ae);
            group.AddSwatch("400", 0x78909c);
            group.AddSwatch("500", 0x607d8b);
            group.AddSwatch("600", 0x546e7a);
            group.AddSwatch("700", 0x455a64);
            group.AddSwatch("800", 0x37474f);
            group.AddSwatch("900", 0x263238);
            palette.AddSwatchGroup(group);
        }

        /// <summary>
        ///     Creates the british standard 381 colors
        /// </summary>
        private static void CreateBritshStandard381()
        {
            // Display name from resources, read once.
            string paletteName = Properties.Resources.PredefinedColorPalettes_BS381;
            // Predefined type with its own GUID literal.
            _bs381 = new MyColorPalette(paletteName, "4FDAB4A1-B6E5-44B9-8121-2C3F96223E09",
                ColorPaletteType.Predefined);
            MyColorPalette palette = _bs381;
            // One unnamed group holds all 119 swatches. Names are descriptive with no numeric
            // code, and some join two alternatives with a slash in a single string.
            ColorSwatchGroup group = new ColorSwatchGroup();

            group.AddSwatch("Sky blue", 0x94BFAC);
            group.AddSwatch("Turquoise blue", 0x5B9291);
            group.AddSwatch("Peacock blue", 0x3B6879);
            group.AddSwatch("Azure blue", 0x264D7E);
            group.AddSwatch("Oxford blue", 0x1F3057);
            group.AddSwatch("Royal blue", 0x2A283D);
            group.AddSwatch("Strong blue", 0x3A73A9);
            group.AddSwatch("Aircraft blue", 0x173679);
            group.AddSwatch("Middle blue/Anchusa", 0x1C5680);
            group.AddSwatch("Roundel blue", 0x2C3E75);
            group.AddSwatch("", 0x8CC5BB);
            group.AddSwatch("Arctic blue/Fiesta Blue", 0x78ADC2);
            group.AddSwatch("Deep saxe blue", 0x3F687D);
            group.AddSwatch("Rail blue", 0x1F4B61);
            group.AddSwatch("Cobalt blue", 0x5F88C1);
            group.AddSwatch("French blue", 0x2458AF);
            group.AddSwatch("Pale roundel blue", 0xA7C6EB);
            group.AddSwatch("", 0x64A0AA);
            group.AddSwatch("Light French blue", 0x4F81C5);
            group.AddSwatch("Sky", 0xBBC9A5);
            group.AddSwatch("Eau de Nil", 0xBCD890);
            group.AddSwatch("Sea green", 0x96BF65);
            group.AddSwatch("Grass green", 0x698B47);
            group.AddSwatch("Olive green", 0x4B5729);
            group.AddSwatch("Brilliant green", 0x507D3A);
            group.AddSwatch("Light bronze green", 0x6A7031);
            group.AddSwatch("Middle bronze green", 0x49523A);
            group.AddSwatch("Deep bronze green", 0x3E4630);
            group.AddSwatch("Light Brunswick green", 0x406A28);
            group.AddSwatch("Mid Brunswick green", 0x33533B);
            group.AddSwatch("Deep Brunswick green", 0x254432);
            group.AddSwatch("Emerald green/Viridian", 0x428B64);
            group.AddSwatch("Dark green", 0x4F5241);
            group.AddSwatch("Bold green", 0x44945E);
            group.AddSwatch("Deep chrome green/Traffic green", 0x476A4C);
            group.AddSwatch("Opaline green", 0x8FC693);
            group.AddSwatch("Light olive green", 0x87965A);
            group.AddSwatch("Verdigris green", 0x68AB77);
            group.AddSwatch("Forest green", 0x506B52);
            group.AddSwatch("Aircraft grey green", 0x7E8F6E);
            group.AddSwatch("Spruce green", 0x6B6F5A);
            group.AddSwatch("NATO green", 0x5F5C4B);
            group.AddSwatch("Olive drab", 0x4F5138);
            // The list moves from greens into yellows and creams without starting a new group; the
            // order of calls is the only order these swatches have.
            group.AddSwatch("Canary yellow", 0xFEEC04);
            group.AddSwatch("Primrose", 0xFEF963);
            group.AddSwatch("Grapefruit", 0xFEF96A);
            group.AddSwatch("Light brown", 0x9E7339);
            group.AddSwatch("Very dark drab", 0x4C4A3C);
            group.AddSwatch("Dark earth", 0x7B6B4F);
            group.AddSwatch("Pale cream", 0xFCED96);
            group.AddSwatch("Deep cream", 0xFDF07A);
            group.AddSwatch("Lemon", 0xFDD906);
            group.AddSwatch("Golden yellow", 0xFCC808);
            group.AddSwatch("Light buff", 0xF6C870);
            group.AddSwatch("Middle buff", 0xDBAC50);
            group.AddSwatch("Light stone", 0xD4B97D);
            group.AddSwatch("Bold yellow", 0xFDE706);
            group.AddSwatch("Vellum", 0xF4F0BD);
            group.AddSwatch("Light beige", 0xF5E7A1);
            group.AddSwatch("Manilla", 0xFEF6BF);
            group.AddSwatch("Biscuit", 0xFEEBA8);
            group.AddSwatch("Camouflage desert sand", 0xBBA38A);
            group.AddSwatch("Light straw", 0xEEDFA5);
            group.AddSwatch("Beige", 0xE4CF93);
            group.AddSwatch("Camouflage beige", 0xB2A788);
            group.AddSwatch("Middle brown", 0x74542F);
            group.AddSwatch("Dark brown", 0x5C422E);
            group.AddSwatch("Golden brown", 0xA86C29);
            group.AddSwatch("Dark camouflage desert sand", 0xA89177);
            group.AddSwatch("Camouflage red", 0x845B4D);
            group.AddSwatch("Dark camouflage brown", 0x564B47);
            group.AddSwatch("Terracotta", 0xA65341);
            group.AddSwatch("Venetian red", 0x83422B);
            group.AddSwatch("Red oxide", 0x774430);
            group.AddSwatch("Salmon pink", 0xF3B28B);
            group.AddSwatch("Deep Indian red", 0x67403A);
            group.AddSwatch("Light purple brown", 0x693B3F);
            group.AddSwatch("Dark crimson", 0x613339);
            group.AddSwatch("Shell pink", 0xFBDED6);
            group.AddSwatch("Pale roundel red", 0xE8A1A2);
            group.AddSwatch("Deep Buff", 0xBD8F56);
            group.AddSwatch("Gulf red", 0x793932);
            group.AddSwatch("Leaf brown", 0x8D5B41);
            group.AddSwatch("Service brown", 0x59493E);
            group.AddSwatch("Signal red", 0xDD3420);
            group.AddSwatch("Post office red/Cherry", 0xC41C22);
            group.AddSwatch("Currant red", 0xD21E2B);
            group.AddSwatch("Crimson", 0x8B1A32);
            group.AddSwatch("Maroon", 0x471B21);
            group.AddSwatch("Ruby", 0x982D57);
            group.AddSwatch("Light orange", 0xEF841E);
            group.AddSwatch("Bold red", 0xDD3524);
            group.AddSwatch("Apricot", 0xFB9C06);
            group.AddSwatch("International orange", 0xE45523);
            group.AddSwatch("Rail red/Azo orange", 0xF24816);
            // The greys that follow are still in the same single group; nothing in this method
            // sorts or groups them by value.
            group.AddSwatch("Camouflage grey", 0xA0A9AA);
            group.AddSwatch("Light aircraft grey", 0xBEC0B8);
            group.AddSwatch("Dark camouflage grey", 0x7A838B);
            group.AddSwatch("French grey", 0xA5AD98);
            group.AddSwatch("Light grey", 0x9AAA9F);
            group.AddSwatch("Dark admiralty grey", 0x6B7477);
            group.AddSwatch("RAF blue-grey", 0x424C53);
            group.AddSwatch("Slate", 0x6F7264);
            group.AddSwatch("Lead", 0x525B55);
            group.AddSwatch("PRU blue", 0x5F7682);
            group.AddSwatch("Medium sea grey", 0x8E9B9C);
            group.AddSwatch("Dark sea grey", 0x6C7377);
            group.AddSwatch("Light slate grey", 0x667563);
            group.AddSwatch("Extra dark sea grey", 0x566164);
            group.AddSwatch("Night", 0x282B2F);
            group.AddSwatch("Middle graphite", 0x4E5355);
            group.AddSwatch("Light weatherwork grey", 0xA9B7B9);
            group.AddSwatch("Dark weatherwork grey", 0x676F76);
            group.AddSwatch("Smoke grey", 0x7B93A3);
            group.AddSwatch("Aircraft grey", 0x88918D);
            group.AddSwatch("Dove grey", 0x909A92);
            group.AddSwatch("Light admiralty grey", 0xB6D3CC);
            group.AddSwatch("Dark violet", 0x6E4A75);
            group.AddSwatch("Light violet", 0xC9A8CE);
            // The only AddSwatchGroup call here, so this palette has exactly one group.
            palette.AddSwatchGroup(group);
        }

        /// <summary>
        ///     Creates the british standard 4800 colors
        /// </summary>
        private static void CreateBritshStandard4800()
        {
            // Display name from resources, read once.
            string paletteName = Properties.Resources.PredefinedColorPalettes_BS4800;
            // Predefined type with its own GUID literal.
            _bs4800 = new MyColorPalette(paletteName, "7982692E-8DF7-48D6-8417-52067E946E8D",
                ColorPaletteType.Predefined);
            MyColorPalette palette = _bs4800;

            // The first of two named groups, holding 100 swatches. Each name lists alternative
            // names separated by slashes and is passed as one string.
            ColorSwatchGroup group = new ColorSwatchGroup("Basic");
            group.AddSwatch("Ash grey/Oyster grey/Portland", 0xDEDED2);
            group.AddSwatch("Goose grey/Sea mist/Goosewing", 0xB5B8B3);
            group.AddSwatch("Flint grey/Flint", 0x788585);
            group.AddSwatch("Storm grey/Greyfriar", 0x385552);
            group.AddSwatch("Lupin pink/Candy floss/Pink wafer", 0xF7D0CF);
            group.AddSwatch("Clover pink/Corinth/Fontana", 0xA97681);
            group.AddSwatch("Victoria plum/Aubergine/Plum", 0x69474F);
            group.AddSwatch("Deep plum/Loganberry", 0x3F4042);
            group.AddSwatch("Rosepetal/Pastel pink/Dawn pink", 0xFDEEE6);
            group.AddSwatch("Dusty pink/Tea rose/Tearose", 0xEAD5CA);
            group.AddSwatch("Sable/Sierra", 0xA5978C);
            group.AddSwatch("Orchid pink/Parisian pink/Shell", 0xFACABC);
            group.AddSwatch("Autumn brown/Rosevale", 0xAC786B);
            group.AddSwatch("Brick red/Copperbeech", 0x704A3F);
            group.AddSwatch("Misty red/Tawny", 0xB05B4B);
            group.AddSwatch("Dark cherry/Russet/Monarch", 0x8B4131);
            group.AddSwatch("Rose pink/Petal", 0xFFECE0);
            group.AddSwatch("Salmon red/Lobster/Azalea", 0xF77D64);
            group.AddSwatch("Poppy/Carnival red", 0xE1553E);
            group.AddSwatch("Peach/Cameo", 0xF7D3AA);
            group.AddSwatch("Leather brown/Brownstone", 0x9F7159);
            group.AddSwatch("Saddle brown/Saddle", 0x634739);
            group.AddSwatch("Mid tan/Kalahari/Cinnamon", 0xCD864A);
            group.AddSwatch("Teak/Mace", 0x8F583D);
            group.AddSwatch("Mellow apricot/Apricot", 0xFFC882);
            group.AddSwatch("Mandarin orange/Clementine/Calendula", 0xFF9B61);
            group.AddSwatch("Maori brown/Nectarine", 0xBC6E3C);
            group.AddSwatch("Magnolia", 0xFFF7E3);
            group.AddSwatch("Honey beige/Fawn/Sandstone", 0xE9DAC3);
            group.AddSwatch("Antelope", 0xA69C8E);
            group.AddSwatch("Beaver brown/Beaver", 0x6A645D);
            group.AddSwatch("Bitter chocolate/Vandyke", 0x3B3C3D);
            group.AddSwatch("Honeysuckle cream/Blush stone", 0xFFF6D6);
            group.AddSwatch("Beige", 0xDBB17A);
            group.AddSwatch("Caramel/Bracken", 0x9D7C4D);
            group.AddSwatch("Coffee/Bison", 0x624F3E);
            group.AddSwatch("Golden yellow/Amber/Goldcup", 0xF8BF2C);
            group.AddSwatch("Dawn grey/Sink grey/Flake grey", 0xD8D6CD);
            group.AddSwatch("Nimbus grey/Wood ash/Woodash", 0x9F9E99);
            group.AddSwatch("Charcoal grey/Storm/Rhino", 0x606667);
            group.AddSwatch("Creamy white/Ivory/Gardenia", 0xFFFCE4);
            group.AddSwatch("Oatmeal/Greystone/Hopsack", 0xE0D6B4);
            group.AddSwatch("Lizard grey", 0xA5A086);
            group.AddSwatch("Turtle green/Turtle", 0x6F6B58);
            group.AddSwatch("Vandyke brown/Ironstone", 0x3A3830);
            group.AddSwatch("Ivory/Champagne/Buttermilk", 0xFFF5D0);
            group.AddSwatch("Vanilla/Pollen", 0xFAE6A8);
            group.AddSwatch("Wheat/Golden bronze/Savannah", 0xCCB66F);
            group.AddSwatch("Dark olive/Saluki/Seaweed/Riverbed", 0x594F31);
            group.AddSwatch("Golden maize/Banana/Capricorn", 0xD0B842);
            group.AddSwatch("French mustard/Florida", 0x988C38);
            group.AddSwatch("Pale primrose/Pale lemon/Jonquil", 0xFEF6B3);
            group.AddSwatch("Light grapefruit/Forsythia", 0xFFEB75);
            group.AddSwatch("Sunflower yellow/Canary/Aztec", 0xF2E428);
            group.AddSwatch("Sea foam/Seafoam", 0xFCFAE0);
            group.AddSwatch("Green Mist/Willow", 0xDDDCB7);
            group.AddSwatch("Mineral green/Opaline/Moorland", 0xA3A789);
            group.AddSwatch("Spruce green/Thyme/Chive", 0x696C5A);
            group.AddSwatch("Midnight green/Juniper", 0x3A3E33);
            group.AddSwatch("Green haze/Catkin", 0xDBDD9F);
            group.AddSwatch("Ivy green/Orchard", 0x49502D);
            group.AddSwatch("Greengage/Sapling/Springleaf", 0x8F9D38);
            group.AddSwatch("Dark laurel/Tundra/Sherwood", 0x626E19);
            group.AddSwatch("Pale lime/Citrine", 0xD2DD49);
            group.AddSwatch("Linden green/Linden", 0xA3BD42);
            group.AddSwatch("Glacial green/Alpine", 0xF1FBE9);
            group.AddSwatch("Iceplant green/Braemar", 0xACBFAB);
            group.AddSwatch("Holly green/Hollybush", 0x3E5041);
            group.AddSwatch("Moss green/Conifer", 0x32382B);
            group.AddSwatch("Bright green/Goblin/Garland", 0x74B979);
            group.AddSwatch("Irish green/Avarice/Verona", 0x448D60);
            group.AddSwatch("Duckegg/Duck egg blue", 0xC5DDD6);
            group.AddSwatch("Reef green/Orion", 0x648887);
            group.AddSwatch("Dark jade/Scarab", 0x264F52);
            group.AddSwatch("Aquamarine/Seafarer/Lido", 0x4B8E90);
            group.AddSwatch("Blue mink/Silver haze/Heron", 0xD6DFDC);
            group.AddSwatch("Squirrel grey/Tideway", 0x9CA4A5);
            group.AddSwatch("Dark admiralty grey/Merlin", 0x6A6F73);
            group.AddSwatch("Raven", 0x333335);
            group.AddSwatch("Ice blue/Spindrift", 0xFDFFF8);
            group.AddSwatch("Corvette blue/Pigeon", 0xA2B7BE);
            group.AddSwatch("Fathom blue/Deep river/Dolphin", 0x3B5264);
            group.AddSwatch("Dresden blue", 0x5C869D);
            group.AddSwatch("Crystal blue/Astral blue/Pinefrost", 0xE5F9F4);
            group.AddSwatch("Ribbon blue/Cirrus", 0xBDE1E9);
            group.AddSwatch("Delphinium Blue/Mermaid/Larkspur", 0x65A2C3);
            group.AddSwatch("Tartan blue/Cobalt blue/Regatta", 0x2569A1);
            group.AddSwatch("Porcelain blue/Pompadour", 0xCCDCEC);
            group.AddSwatch("Larkspur blue/Viking", 0x7489A6);
            group.AddSwatch("Duchess blue/Midnight", 0x29374B);
            group.AddSwatch("Sapphire blue/Maritime/Trafalgar", 0x3B5780);
            group.AddSwatch("Cornflower blue/Corfu/Cornflower", 0x72A2D9);
            group.AddSwatch("Pearl grey/Swansdown", 0xF8F6EE);
            group.AddSwatch("Pale lavender/Haze/Dove", 0xDBD9DA);
            group.AddSwatch("Purple heather/Heather", 0x847E9F);
            group.AddSwatch("Deep purple/Pageant", 0x524F81);
            group.AddSwatch("Pale lilac/Mallow", 0xE5D1DB);
            group.AddSwatch("Regal violet/Regalia", 0x684A6B);
            // Black and White close the Basic group; they are ordinary entries added in the same
            // way as the rest.
            group.AddSwatch("Black", 0x000000);
            group.AddSwatch("White", 0xFFFFFF);
            palette.AddSwatchGroup(group);

            // The second group holds 22 swatches. Several names repeat here with different values:
            // Green four times, Purple three times and Blue twice. Each call adds its own swatch,
            // so within this group a name alone does not single out one entry.
            group = new ColorSwatchGroup("Extended");
            group.AddSwatch("Pink", 0xFEE7D5);
            group.AddSwatch("Light orange", 0xEDA672);
            group.AddSwatch("Brown", 0x4B2C17);
            group.AddSwatch("Beige", 0xEFC289);
            group.AddSwatch("Light yellow", 0xE9EEAC);
            group.AddSwatch("Green", 0x5E6B1B);
            group.AddSwatch("Yellow", 0xFEBB75);
            group.AddSwatch("Green", 0xD4E273);
            group.AddSwatch("Powder blue", 0x97B5D5);
            group.AddSwatch("Purple", 0xAFADD5);
            group.AddSwatch("Red", 0xCF3B21);
            group.AddSwatch("Carnival red", 0xC71C2C);
            group.AddSwatch("Purple", 0x6A2C39);
            group.AddSwatch("Orange", 0xF99E2C);
            group.AddSwatch("Cannary yellow", 0xFFCB05);
            group.AddSwatch("Green", 0x5DA039);
            group.AddSwatch("Light green", 0xC0E1C2);
            group.AddSwatch("Green", 0x9DD29C);
            group.AddSwatch("Turquoise", 0x97D5C8);
            group.AddSwatch("Blue", 0x096EB2);
            group.AddSwatch("Blue", 0x014782);
            group.AddSwatch("Purple", 0x90538F);
            // Attaching the Extended group ends the method; the palette has two groups, Basic then
            // Extended.
            palette.AddSwatchGroup(group);
        }

        /// <summary>
        ///     Creates the australian standard 2700 colors
        /// </summary>
        private static void CreateAustralianStandard2700()
        {
            // Display name from resources, read once.
            string paletteName = Properties.Resources.PredefinedColorPalettes_AS2700;
            // Predefined type with its own GUID literal.
            _as2700 = new MyColorPalette(paletteName, "D98EC787-45AB-447A-92FF-C1E0F4AC3A69",
                ColorPaletteType.Predefined);
            MyColorPalette palette = _as2700;
            // Groups here line up with the letter that opens each swatch name: B for Blue, G for
            // Green, N for Neutral, P for Purple, R for Red, T for Blue/Green, X for Yellow/Red
            // and Y for Yellow. The group is chosen only by which block a call sits in, so a new
            // entry must be placed in the block whose letter it carries.
            ColorSwatchGroup group = new ColorSwatchGroup("Blue");

            // Codes rise within the group, but the numbering skips some values; for example, B31,
            // B52, B54 and B63 are not listed. Twenty-five swatches in this group.
            group.AddSwatch("B11 Rich Blue", 0x2B3770);
            group.AddSwatch("B12 Royal Blue", 0x2C3563);
            group.AddSwatch("B13 Navy Blue", 0x28304D);
            group.AddSwatch("B14 Saphhire", 0x28426B);
            group.AddSwatch("B15 Mid Blue", 0x144B6F);
            group.AddSwatch("B21 Ultramarine", 0x2C5098);
            group.AddSwatch("B22 Homebush Blue", 0x215097);
            group.AddSwatch("B23 Bright Blue", 0x174F90);
            group.AddSwatch("B24 Harbour Blue", 0x1C6293);
            group.AddSwatch("B25 Aqua", 0x5097AC);
            group.AddSwatch("B32 Powder Blue", 0xB7C8DB);
            group.AddSwatch("B33 Mist Blue", 0xE0E6E2);
            group.AddSwatch("B34 Paradise Blue", 0x3499BA);
            group.AddSwatch("B35 Pale Blue", 0xCDE4E2);
            group.AddSwatch("B41 Bluebell", 0x5B94D1);
            group.AddSwatch("B42 Purple Blue", 0x5E7899);
            group.AddSwatch("B43 Grey Blue", 0x627C8D);
            group.AddSwatch("B44 Light Grey Blue", 0xC0C0C1);
            group.AddSwatch("B45 Sky Blue", 0x7DB7C7);
            group.AddSwatch("B51 Periwinkle", 0x3871AC);
            group.AddSwatch("B53 Dark Grey Blue", 0x4F6572);
            group.AddSwatch("B55 Storm Blue", 0x3F7C94);
            group.AddSwatch("B61 Coral Sea", 0x2B3873);
            group.AddSwatch("B62 Midnight Blue", 0x292A34);
            group.AddSwatch("B64 Charcoal", 0x363E45);
            palette.AddSwatchGroup(group);

            // Forty-one swatches, the largest group in this palette.
            group = new ColorSwatchGroup("Green");
            group.AddSwatch("G11 Bottle Green", 0x253A32);
            group.AddSwatch("G12 Holly", 0x21432D);
            group.AddSwatch("G13 Emerald", 0x195F35);
            group.AddSwatch("G14 Moss Green", 0x33572D);
            group.AddSwatch("G15 Rainforest Green", 0x3D492D);
            group.AddSwatch("G16 Traffic Green", 0x305442);
            group.AddSwatch("G17 Mint Green", 0x006B45);
            group.AddSwatch("G21 Jade", 0x127453);
            group.AddSwatch("G22 Serpentine", 0x78A681);
            group.AddSwatch("G23 Shamrock", 0x336634);
            group.AddSwatch("G24 Fern Tree", 0x477036);
            group.AddSwatch("G25 Olive", 0x595B2A);
            group.AddSwatch("G26 Apple Green", 0x4E9843);
            group.AddSwatch("G27 Homebush Green", 0x017F4D);
            group.AddSwatch("G31 Vertigris", 0x468A65);
            group.AddSwatch("G32 Opaline", 0xAFCBB8);
            group.AddSwatch("G33 Lettuce", 0x7B9954);
            group.AddSwatch("G34 Avocado", 0x757C4C);
            group.AddSwatch("G35 Lime Green", 0x89922E);
            group.AddSwatch("G36 Kikuyu", 0x95B43B);
            group.AddSwatch("G37 Beanstalk", 0x45A56A);
            group.AddSwatch("G41 Lawn Green", 0x0D875D);
            group.AddSwatch("G42 Glacier", 0xD5E1D2);
            group.AddSwatch("G43 Surf Green", 0xC8C8A7);
            group.AddSwatch("G44 Palm Green", 0x99B179);
            group.AddSwatch("G45 Chartreuse", 0xC7C98D);
            group.AddSwatch("G46 Citronella", 0xBFC83E);
            group.AddSwatch("G47 Crystal Green", 0xADCCA8);
            group.AddSwatch("G51 Spruce", 0x05674F);
            group.AddSwatch("G52 Eucalyptus", 0x66755B);
            group.AddSwatch("G53 Banksia", 0x929479);
            group.AddSwatch("G54 Mist Green", 0x7A836D);
            group.AddSwatch("G55 Lichen", 0xA7A98C);
            group.AddSwatch("G56 Sage Green", 0x677249);
            group.AddSwatch("G61 Dark Green", 0x283533);
            group.AddSwatch("G62 Rivergum", 0x617061);
            group.AddSwatch("G63 Deep Bronze Green", 0x333334);
            group.AddSwatch("G64 Slate", 0x5E6153);
            group.AddSwatch("G65 Ti-Tree", 0x5D5F4E);
            group.AddSwatch("G66 Environment Green", 0x484C3F);
            group.AddSwatch("G67 Zucchini", 0x2E443A);
            palette.AddSwatchGroup(group);

            // Twenty-four swatches. N12 and N23 are passed the same value and are still added as
            // separate swatches.
            group = new ColorSwatchGroup("Neutral");
            group.AddSwatch("N11 Pearl Grey", 0xD8D3C7);
            group.AddSwatch("N12 Pastel Grey", 0xCCCCCC);
            group.AddSwatch("N14 White", 0xFFFFFF);
            group.AddSwatch("N15 Homebush Grey", 0xA29B93);
            group.AddSwatch("N22 Cloud Grey", 0xC4C1B9);
            group.AddSwatch("N23 Neutral Grey", 0xCCCCCC);
            group.AddSwatch("N24 Silver Grey", 0xBDC7C5);
            group.AddSwatch("N25 Birch Grey", 0xABA498);
            group.AddSwatch("N32 Green Grey", 0x8E9282);
            group.AddSwatch("N33 Lightbox Grey", 0xACADAD);
            group.AddSwatch("N35 Light Grey", 0xA6A7A1);
            group.AddSwatch("N41 Oyster", 0x998F78);
            group.AddSwatch("N42 Storm Grey", 0x858F88);
            group.AddSwatch("N43 Pipeline Grey", 0x999999);
            group.AddSwatch("N44 Bridge Grey", 0x767779);
            group.AddSwatch("N45 Koala Grey", 0x928F88);
            group.AddSwatch("N52 Mid Grey", 0x727A77);
            group.AddSwatch("N53 Blue Grey", 0x7C8588);
            group.AddSwatch("N54 Basalt", 0x585C63);
            group.AddSwatch("N55 Lead Grey", 0x5E5C58);
            group.AddSwatch("N61 Black", 0x2A2A2C);
            group.AddSwatch("N63 Pewter", 0x596064);
            group.AddSwatch("N64 Dark Grey", 0x4B5259);
            group.AddSwatch("N65 Graphite Grey", 0x45474A);
            palette.AddSwatchGroup(group);

            // Fourteen swatches.
            group = new ColorSwatchGroup("Purple");
            group.AddSwatch("P11 Magenta", 0x7B2B48);
            group.AddSwatch("P12 Purple", 0x85467B);
            group.AddSwatch("P13 Violet", 0x5D3A61);
            group.AddSwatch("P14 Blueberry", 0x4C4176);
            group.AddSwatch("P21 Sunset Pink", 0xE3BBBD);
            group.AddSwatch("P22 Cyclamen", 0x83597D);
            group.AddSwatch("P23 Lilac", 0xA69FB1);
            group.AddSwatch("P24 Jackaranda", 0x795F91);
            group.AddSwatch("P31 Dusty Pink", 0xDBBEBC);
            group.AddSwatch("P33 Ribbon Pink", 0xD1BCC9);
            group.AddSwatch("P41 Erica Pink", 0xC55A83);
            group.AddSwatch("P42 Mulberry", 0xA06574);
            group.AddSwatch("P43 Wisteria", 0x756D91);
            group.AddSwatch("P52 Plum", 0x6E3D4B);
            palette.AddSwatchGroup(group);

            // Twenty-eight swatches.
            group = new ColorSwatchGroup("Red");
            group.AddSwatch("R11 International Orange", 0xCE482A);
            group.AddSwatch("R12 Scarlet", 0xCD392A);
            group.AddSwatch("R13 Signal Red", 0xBA312B);
            group.AddSwatch("R14 Waratah", 0xAA2429);
            group.AddSwatch("R15 Crimson", 0x9E2429);
            group.AddSwatch("R21 Tangerine", 0xE96957);
            group.AddSwatch("R22 Homebush Red", 0xD83A2D);
            group.AddSwatch("R23 Lollipop", 0xCC5058);
            group.AddSwatch("R24 Strawberry", 0xB4292A);
            group.AddSwatch("R25 Rose Pink", 0xE8919C);
            group.AddSwatch("R32 Apple Blossom", 0xF2E1D8);
            group.AddSwatch("R33 Ghost Gum", 0xE8DAD4);
            group.AddSwatch("R34 Mushroom", 0xD7C0B6);
            group.AddSwatch("R35 Deep Rose", 0xCD6D71);
            group.AddSwatch("R41 Shell Pink", 0xF9D9BB);
            group.AddSwatch("R42 Salmon Pink", 0xD99679);
            group.AddSwatch("R43 Red Dust", 0xD0674F);
            group.AddSwatch("R44 Possum", 0xA18881);
            group.AddSwatch("R45 Ruby", 0x8F3E5C);
            group.AddSwatch("R51 Burnt Pink", 0xE19B8E);
            group.AddSwatch("R52 Terracotta", 0xA04C36);
            group.AddSwatch("R53 Red Gum", 0x8D4338);
            group.AddSwatch("R54 Raspberry", 0x852F31);
            group.AddSwatch("R55 Claret", 0x67292D);
            group.AddSwatch("R62 Venetian Red", 0x77372B);
            group.AddSwatch("R63 Red Oxide", 0x663334);
            group.AddSwatch("R64 Deep Indian Red", 0x542E2B);
            group.AddSwatch("R65 Maroon", 0x3F2B3C);
            palette.AddSwatchGroup(group);

            // Fourteen swatches, all with the T prefix despite the group name.
            group = new ColorSwatchGroup("Blue/Green");
            group.AddSwatch("T11 Tropical Blue", 0x006698);
            group.AddSwatch("T12 Diamantia", 0x006C74);
            group.AddSwatch("T14 Malachite", 0x105154);
            group.AddSwatch("T15 Turquoise", 0x098587);
            group.AddSwatch("T22 Oriental Blue", 0x358792);
            group.AddSwatch("T24 Blue Jade", 0x427F7E);
            group.AddSwatch("T32 Huon Green", 0x72B3B1);
            group.AddSwatch("T33 Smoke Blue", 0x9EB6B2);
            group.AddSwatch("T35 Green Ice", 0x78AEA2);
            group.AddSwatch("T44 Blue Gum", 0x6A8A88);
            group.AddSwatch("T45 Cootamundra", 0x759E91);
            group.AddSwatch("T51 Mountain Blue", 0x295668);
            group.AddSwatch("T53 Peacock Blue", 0x245764);
            group.AddSwatch("T63 Teal", 0x183F4E);
            palette.AddSwatchGroup(group);

            // Twenty-seven swatches, all with the X prefix. X61 and X62 are passed the same value
            // and become two separate swatches.
            group = new ColorSwatchGroup("Yellow/Red");
            group.AddSwatch("X11 Butterscotch", 0xD38F43);
            group.AddSwatch("X12 Pumpkin", 0xDD7E1A);
            group.AddSwatch("X13 Marigold", 0xED7F15);
            group.AddSwatch("X14 Mandarin", 0xE45427);
            group.AddSwatch("X15 Orange", 0xE36C2B);
            group.AddSwatch("X21 Pale Ochre", 0xDAA45F);
            group.AddSwatch("X22 Saffron", 0xF6AA51);
            group.AddSwatch("X23 Apricot", 0xFEB56D);
            group.AddSwatch("X24 Rockmelon", 0xF6894B);
            group.AddSwatch("X31 Raffia", 0xEBC695);
            group.AddSwatch("X32 Magnolia", 0xF1DEBE);
            group.AddSwatch("X33 Warm White", 0xF3E7D4);
            group.AddSwatch("X34 Driftwood", 0xD5C4AE);
            group.AddSwatch("X41 Buff", 0xC28A44);
            group.AddSwatch("X42 Biscuit", 0xDEBA92);
            group.AddSwatch("X43 Beige", 0xC9AA8C);
            group.AddSwatch("X45 Cinnamon", 0xAC826D);
            group.AddSwatch("X51 Tan", 0x8F5F32);
            group.AddSwatch("X52 Coffee", 0xAD7948);
            group.AddSwatch("X53 Golden Tan", 0x925629);
            group.AddSwatch("X54 Brown", 0x68452C);
            group.AddSwatch("X55 Nut Brown", 0x764832);
            group.AddSwatch("X61 Wombat", 0x6E5D52);
            group.AddSwatch("X62 Dark Earth", 0x6E5D52);
            group.AddSwatch("X63 Ironbark", 0x443B36);
            group.AddSwatch("X64 Chocolate", 0x4A3B31);
            group.AddSwatch("X65 Dark Brown", 0x4F372D);
            palette.AddSwatchGroup(group);

            // Thirty-three swatches and the last group. The palette's groups are attached in this
            // order: Blue, Green, Neutral, Purple, Red, Blue/Green, Yellow/Red, Yellow.
            group = new ColorSwatchGroup("Yellow");
            group.AddSwatch("Y11 Canary", 0xE7BD11);
            group.AddSwatch("Y12 Wattle", 0xE8AF01);
            group.AddSwatch("Y13 Vivid Yellow", 0xFCAE01);
            group.AddSwatch("Y14 Golden Yellow", 0xF5A601);
            group.AddSwatch("Y15 Sunflower", 0xFFA709);
            group.AddSwatch("Y16 Inca Gold", 0xDF8C19);
            group.AddSwatch("Y21 Primrose", 0xF5CF5B);
            group.AddSwatch("Y22 Custard", 0xEFD25C);
            group.AddSwatch("Y23 Buttercup", 0xE0CD41);
            group.AddSwatch("Y24 Straw", 0xE3C882);
            group.AddSwatch("Y25 Deep Cream", 0xF3C968);
            group.AddSwatch("Y26 Homebush Gold", 0xFCC51A);
            group.AddSwatch("Y31 Lily Green", 0xE3E3CD);
            group.AddSwatch("Y32 Flummery", 0xE6DF9E);
            group.AddSwatch("Y33 Pale Primrose", 0xF5F3CE);
            group.AddSwatch("Y34 Cream", 0xEFE3BE);
            group.AddSwatch("Y35 Off White", 0xF1E9D5);
            group.AddSwatch("Y41 Olive Yellow", 0x8E7426);
            group.AddSwatch("Y42 Mustard", 0xC4A32E);
            group.AddSwatch("Y43 Parchment", 0xD4C9A3);
            group.AddSwatch("Y44 Sand", 0xDCC18B);
            group.AddSwatch("Y45 Manilla", 0xE5D0A7);
            group.AddSwatch("Y51 Bronze Olive", 0x695D3E);
            group.AddSwatch("Y52 Chamois", 0xBEA873);
            group.AddSwatch("Y53 Sandstone", 0xD5BF8E);
            group.AddSwatch("Y54 Oatmeal", 0xCAAE82);
            group.AddSwatch("Y55 Deep Stone", 0xBC9969);
            group.AddSwatch("Y56 Merino", 0xC9B79E);
            group.AddSwatch("Y61 Black Olive", 0x47473B);
            group.AddSwatch("Y62 Sugar Cane", 0xBCA55C);
            group.AddSwatch("Y63 Khaki", 0x826843);
            group.AddSwatch("Y65 Mushroom", 0xA39281);
            group.AddSwatch("Y66 Mudstone", 0x574E45);
            palette.AddSwatchGroup(group);
        }

        /// <summary>
        ///     Creates teh RAL Standard
        /// </summary>
        private static void CreateRALStandard()
        {
            // Display name from resources, read once.
            string paletteName = Properties.Resources.PredefinedColorPalettes_RALStandard;
            // Predefined type with its own GUID literal.
            _ral = new MyColorPalette(paletteName, "69041D0A-B0C7-4E25-BD7A-A8515A5F42F1",
                ColorPaletteType.Predefined);
            MyColorPalette palette = _ral;
            // One unnamed group holds all 213 swatches. Names carry no code and are passed exactly
            // as written, including the few that begin with a lower-case letter.
            ColorSwatchGroup group = new ColorSwatchGroup();

            group.AddSwatch("Green beige", 0xCCC58F);
            group.AddSwatch("Beige", 0xD1BC8A);
            group.AddSwatch("Sand yellow", 0xD2B773);
            group.AddSwatch("Signal yellow", 0xF7BA0B);
            group.AddSwatch("Golden yellow", 0xE2B007);
            group.AddSwatch("Honey yellow", 0xC89F04);
            group.AddSwatch("Maize yellow", 0xE1A100);
            group.AddSwatch("Daffodil yellow", 0xE79C00);
            group.AddSwatch("Brown beige", 0xAF8A54);
            group.AddSwatch("Lemon yellow", 0xD9C022);
            group.AddSwatch("Oyster white", 0xE9E5CE);
            group.AddSwatch("Ivory", 0xDFCEA1);
            group.AddSwatch("Light ivory", 0xEADEBD);
            group.AddSwatch("Sulfur yellow", 0xEAF044);
            group.AddSwatch("Saffron yellow", 0xF4B752);
            group.AddSwatch("Zinc yellow", 0xF3E03B);
            group.AddSwatch("Grey beige", 0xA4957D);
            group.AddSwatch("Olive yellow", 0x9A9464);
            group.AddSwatch("Rape yellow", 0xEEC900);
            group.AddSwatch("traffic yellow", 0xF0CA00);
            group.AddSwatch("Ochre yellow", 0xB89C50);
            group.AddSwatch("Luminous yellow", 0xF5FF00);
            group.AddSwatch("Curry", 0xA38C15);
            group.AddSwatch("Melon yellow", 0xFFAB00);
            group.AddSwatch("Broom yellow", 0xDDB00F);
            group.AddSwatch("Dahlia yellow", 0xFAAB21);
            group.AddSwatch("Pastel yellow", 0xEDAB56);
            group.AddSwatch("Pearl beige", 0xA29985);
            group.AddSwatch("Pearl gold", 0x927549);
            group.AddSwatch("Sun yellow", 0xEEA205);
            group.AddSwatch("Yellow orange", 0xDD7907);
            group.AddSwatch("Red orange", 0xBE4E20);
            group.AddSwatch("Vermillion", 0xC63927);
            group.AddSwatch("Pastel orange", 0xFA842B);
            group.AddSwatch("Pure orange", 0xE75B12);
            group.AddSwatch("Luminous orange", 0xFF2300);
            group.AddSwatch("Luminous bright orange", 0xFFA421);
            group.AddSwatch("Bright red orange", 0xF3752C);
            group.AddSwatch("traffic orange", 0xE15501);
            group.AddSwatch("Signal orange", 0xD4652F);
            group.AddSwatch("Deep orange", 0xEC7C25);
            group.AddSwatch("Salmon orange", 0xDB6A50);
            group.AddSwatch("Pearl orange", 0x954527);
            group.AddSwatch("Flame red", 0xAB2524);
            group.AddSwatch("Signal red", 0xA02128);
            group.AddSwatch("Carmine red", 0xA1232B);
            group.AddSwatch("Ruby red", 0x8d1d2c);
            group.AddSwatch("Purple red", 0x701F29);
            group.AddSwatch("Wine red", 0x5E2028);
            group.AddSwatch("Black red", 0x402225);
            group.AddSwatch("Oxide red", 0x703731);
            group.AddSwatch("Brown red", 0x7E292C);
            group.AddSwatch("Beige red", 0xCB8D73);
            group.AddSwatch("Tomato red", 0x9C322E);
            group.AddSwatch("Antique pink", 0xD47479);
            group.AddSwatch("Light pink", 0xE1A6AD);
            group.AddSwatch("Coral red", 0xAC4034);
            group.AddSwatch("Rose", 0xD3545F);
            group.AddSwatch("Strawberry red", 0xD14152);
            group.AddSwatch("traffic red", 0xC1121C);
            group.AddSwatch("Salmon pink", 0xD56D56);
            group.AddSwatch("Luminous red", 0xF70000);
            // Entries that differ by a small amount in value are kept side by side as written;
            // nothing here checks for near or exact matches.
            group.AddSwatch("Luminous bright red", 0xff0000);
            group.AddSwatch("Raspberry red", 0xB42041);
            group.AddSwatch("Pure red", 0xE72512);
            group.AddSwatch("Orient red", 0xAC323B);
            group.AddSwatch("Pearl ruby red", 0x711521);
            group.AddSwatch("Pearl pink", 0xB24C43);
            group.AddSwatch("Red lilac", 0x8A5A83);
            group.AddSwatch("Red violet", 0x933D50);
            group.AddSwatch("Heather violet", 0xD15B8F);
            group.AddSwatch("Claret violet", 0x691639);
            group.AddSwatch("Blue lilac", 0x83639D);
            group.AddSwatch("Traffic purple", 0x992572);
            group.AddSwatch("Purple violet", 0x4A203B);
            group.AddSwatch("Signal violet", 0x904684);
            group.AddSwatch("Pastel violet", 0xA38995);
            group.AddSwatch("Telemagenta", 0xC63678);
            group.AddSwatch("Pearl violet", 0x8773A1);
            group.AddSwatch("Pearl blackberry", 0x6B6880);
            group.AddSwatch("Violet blue", 0x384C70);
            group.AddSwatch("Green blue", 0x1F4764);
            group.AddSwatch("Ultramarine blue", 0x2B2C7C);
            group.AddSwatch("Sapphire blue", 0x2A3756);
            group.AddSwatch("Black blue", 0x1D1F2A);
            group.AddSwatch("Signal blue", 0x154889);
            group.AddSwatch("Brilliant blue", 0x41678D);
            group.AddSwatch("Grey blue", 0x313C48);
            group.AddSwatch("Azure blue", 0x2E5978);
            group.AddSwatch("Gentian blue", 0x13447C);
            group.AddSwatch("Steel blue", 0x232C3F);
            group.AddSwatch("Light blue", 0x3481B8);
            group.AddSwatch("Cobalt blue", 0x232D53);
            group.AddSwatch("Pigeon blue", 0x6C7C98);
            group.AddSwatch("Sky blue", 0x2874B2);
            group.AddSwatch("Traffic blue", 0x0E518D);
            group.AddSwatch("Turquoise blue", 0x21888F);
            group.AddSwatch("Capri blue", 0x1A5784);
            group.AddSwatch("Ocean blue", 0x0B4151);
            group.AddSwatch("Water blue", 0x07737A);
            group.AddSwatch("Night blue", 0x2F2A5A);
            group.AddSwatch("Distant blue", 0x4D668E);
            group.AddSwatch("Pastel blue", 0x6A93B0);
            group.AddSwatch("Pearl Gentian blue", 0x296478);
            group.AddSwatch("Pearl night blue", 0x102C54);
            group.AddSwatch("Patina green", 0x327662);
            group.AddSwatch("Emerald green", 0x28713E);
            group.AddSwatch("Leaf green", 0x276235);
            group.AddSwatch("Olive Green", 0x4B573E);
            group.AddSwatch("Blue green", 0x0E4243);
            group.AddSwatch("Moss green", 0x0F4336);
            group.AddSwatch("Grey olive", 0x40433B);
            group.AddSwatch("Bottle green", 0x283424);
            group.AddSwatch("Brown green", 0x35382E);
            group.AddSwatch("Fir green", 0x26392F);
            group.AddSwatch("Grass green", 0x3E753B);
            group.AddSwatch("Reseda green", 0x68825B);
            group.AddSwatch("Black green", 0x31403D);
            group.AddSwatch("Reed green", 0x797C5A);
            group.AddSwatch("Yellow olive", 0x444337);
            group.AddSwatch("Black olive", 0x3D403A);
            group.AddSwatch("Turquoise green", 0x026A52);
            group.AddSwatch("May green", 0x468641);
            group.AddSwatch("Yellow green", 0x48A43F);
            group.AddSwatch("pastel green", 0xB7D9B1);
            group.AddSwatch("Chrome green", 0x354733);
            group.AddSwatch("Pale green", 0x86A47C);
            group.AddSwatch("Brown olive", 0x3E3C32);
            group.AddSwatch("Traffic green", 0x008754);
            group.AddSwatch("Fern green", 0x53753C);
            group.AddSwatch("Opal green", 0x005D52);
            group.AddSwatch("Light green", 0x81C0BB);
            group.AddSwatch("Pine green", 0x2D5546);
            group.AddSwatch("Mint green", 0x007243);
            group.AddSwatch("Signal green", 0x0F8558);
            group.AddSwatch("Mint turquoise", 0x478A84);
            group.AddSwatch("Pastel turquoise", 0x7FB0B2);
            group.AddSwatch("Pearl green", 0x1B542C);
            group.AddSwatch("Pearl opal green", 0x005D4C);
            // The greys that follow stay in the same flat group as the greens before them.
            group.AddSwatch("Pure green", 0x25E712);
            group.AddSwatch("Luminous green", 0x00F700);
            group.AddSwatch("Squirrel grey", 0x7E8B92);
            group.AddSwatch("Silver grey", 0x8F999F);
            group.AddSwatch("Olive grey", 0x817F68);
            group.AddSwatch("Moss grey", 0x7A7B6D);
            group.AddSwatch("Signal grey", 0x9EA0A1);
            group.AddSwatch("Mouse grey", 0x6B716F);
            group.AddSwatch("Beige grey", 0x756F61);
            group.AddSwatch("Khaki grey", 0x746643);
            group.AddSwatch("Green grey", 0x5B6259);
            group.AddSwatch("Tarpaulin grey", 0x575D57);
            group.AddSwatch("Iron grey", 0x555D61);
            group.AddSwatch("Basalt grey", 0x596163);
            group.AddSwatch("Brown-grey", 0x555548);
            group.AddSwatch("Slate grey", 0x51565C);
            group.AddSwatch("Anthracite grey", 0x373F43);
            group.AddSwatch("Black grey", 0x2E3234);
            group.AddSwatch("Umbra grey", 0x4B4D46);
            group.AddSwatch("Concrete grey", 0x818479);
            group.AddSwatch("Graphite grey", 0x474A50);
            group.AddSwatch("Granite grey", 0x374447);
            group.AddSwatch("Stone grey", 0x939388);
            group.AddSwatch("Blue grey", 0x5D6970);
            group.AddSwatch("Pebble grey", 0xB9B9A8);
            group.AddSwatch("Cement grey", 0x818979);
            group.AddSwatch("Yellow grey", 0x939176);
            group.AddSwatch("Light grey", 0xcbd0cc);
            group.AddSwatch("Platinum grey", 0x9A9697);
            group.AddSwatch("Dusty grey", 0x7C7F7E);
            group.AddSwatch("Agate grey", 0xB4B8B0);
            group.AddSwatch("Quartz grey", 0x6B695F);
            group.AddSwatch("Window grey", 0x9DA3A6);
            group.AddSwatch("Traffic grey A", 0x8F9695);
            group.AddSwatch("Traffic grey B", 0x4E5451);
            group.AddSwatch("Silk grey", 0xBDBDB2);
            group.AddSwatch("Telegrey 1", 0x91969A);
            group.AddSwatch("Telegrey 2", 0x82898E);
            group.AddSwatch("Telegrey 4", 0xCFD0CF);
            group.AddSwatch("Pearl mouse grey", 0x888175);
            group.AddSwatch("Green brown", 0x887142);
            group.AddSwatch("Ochre brown", 0x9C6B30);
            group.AddSwatch("Signal brown", 0x7B5141);
            group.AddSwatch("Clay brown", 0x80542F);
            group.AddSwatch("Copper brown", 0x8F4E35);
            group.AddSwatch("Fawn brown", 0x6F4A2F);
            group.AddSwatch("Olive brown", 0x6F4F28);
            group.AddSwatch("Nut brown", 0x5A3A29);
            group.AddSwatch("Red brown", 0x673831);
            group.AddSwatch("Sepia brown", 0x49392D);
            group.AddSwatch("Chestnut brown", 0x633A34);
            group.AddSwatch("Mahogany brown", 0x4C2F26);
            group.AddSwatch("Chocolate brown", 0x44322D);
            group.AddSwatch("Grey brown", 0x3F3A3A);
            group.AddSwatch("Black brown", 0x211F20);
            group.AddSwatch("Orange brown", 0xA65E2F);
            group.AddSwatch("Beige brown", 0x79553C);
            group.AddSwatch("Pale brown", 0x755C49);
            group.AddSwatch("Terra brown", 0x4E3B31);
            group.AddSwatch("Pearl copper", 0x763C28);
            // The list ends with whites, blacks and greys, still in the single group.
            group.AddSwatch("Cream", 0xFDF4E3);
            group.AddSwatch("Grey white", 0xE7EBDA);
            group.AddSwatch("Signal white", 0xF4F4F4);
            group.AddSwatch("Signal black", 0x282828);
            group.AddSwatch("Jet black", 0x0A0A0A);
            group.AddSwatch("White aluminum", 0xA5A5A5);
            group.AddSwatch("Grey aluminum", 0x8F8F8F);
            group.AddSwatch("Pure white", 0xFFFFFF);
            group.AddSwatch("Graphite black", 0x1C1C1C);
            group.AddSwatch("Traffic white", 0xF6F6F6);
            group.AddSwatch("Traffic black", 0x1E1E1E);
            group.AddSwatch("Papyrus white", 0xD7D7D7);
            group.AddSwatch("Pearl light grey", 0x9C9C9C);
            group.AddSwatch("Pearl dark grey", 0x828282);

            // The only AddSwatchGroup call in this method, so the RAL palette ends up with one
            // group of 213 swatches. Its field is later passed to AddPalette in seventh position.
            palette.AddSwatchGroup(group);
        }
    }
}
