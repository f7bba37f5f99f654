/*
 * Holds a fixed, ordered palette of named colors and lazily derives a matching array of named
 * brushes from it. The palette array is built once, when the class is initialized. The first read
 * of BrushDescs passes that array through BrushDesc.CreateBrushes and caches the result, so every
 * later read returns the same brush array. Both properties hand out the shared arrays themselves
 * rather than copies. Index i of the brush array describes palette entry i as it stood at that
 * first brush read.
 */
using System.Windows.Media;

namespace MonetFramework.PredefinedColors
{
/// <summary>
/// Has no instance state: every member is static, so all callers share one palette and one brush
/// cache. The class is neither sealed nor static, so it can be derived from, and a subclass can
/// reach _values because that field is protected.
/// </summary>
public class RegularColors
{
    /// <summary>
    /// Cache behind BrushDescs. It stays null until the first read of that property, then holds the
    /// array built from Values. Nothing in the class resets it, so once filled it is never rebuilt.
    /// Later edits to _values, whether by reassigning the field or by changing entries in place, do
    /// not reach the brushes. Each brush also holds its own copy of the Color struct, so changing a
    /// palette entry's Color afterwards leaves the matching brush unchanged.
    /// </summary>
    static BrushDesc[] _brushDescs                      = null;

    /// <summary>
    /// Palette table, read in index order, because BrushDescs pairs each brush with the entry at
    /// the same index. Color.FromArgb takes alpha, red, green and blue in that order. The first
    /// entry is the only one with alpha 0x00; every other entry has alpha 0xFF. In the Grey entries
    /// the three channels are equal and fall as the number rises. The layout is Transparent, White,
    /// fifteen greys and Black; then six groups of eighteen, Purple through Magenta; then twelve
    /// groups of six, Violet through Twilight, for 198 entries. Nothing checks that names are
    /// unique.
    /// </summary>
    protected static ColorDesc[] _values = new ColorDesc[]
    {new ColorDesc(Color.FromArgb((byte)0x00, (byte)0xFF, (byte)0xFF, (byte)0xFF), "Transparent"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0xFF), "White"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xF0, (byte)0xF0, (byte)0xF0), "Grey 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xE1, (byte)0xE1, (byte)0xE1), "Grey 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xD0, (byte)0xD0, (byte)0xD0), "Grey 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xC0, (byte)0xC0, (byte)0xC0), "Grey 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xB0, (byte)0xB0, (byte)0xB0), "Grey 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xA0, (byte)0xA0, (byte)0xA0), "Grey 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x90, (byte)0x90, (byte)0x90), "Grey 7"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x80, (byte)0x80, (byte)0x80), "Grey 8"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x70, (byte)0x70, (byte)0x70), "Grey 9"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x60, (byte)0x60, (byte)0x60), "Grey 10"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x50, (byte)0x50, (byte)0x50), "Grey 11"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x40, (byte)0x40, (byte)0x40), "Grey 12"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x30, (byte)0x30, (byte)0x30), "Grey 13"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x20, (byte)0x20, (byte)0x20), "Grey 14"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x10, (byte)0x10, (byte)0x10), "Grey 15"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x00, (byte)0x00), "Black"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xF3, (byte)0xEF, (byte)0xF5), "Purple 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xE7, (byte)0xDF, (byte)0xEB), "Purple 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xDB, (byte)0xCF, (byte)0xE1), "Purple 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xCF, (byte)0xBF, (byte)0xD7), "Purple 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xC3, (byte)0xAF, (byte)0xCD), "Purple 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xB7, (byte)0x9F, (byte)0xC3), "Purple 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xAB, (byte)0x8F, (byte)0xB9), "Purple 7"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xA0, (byte)0x80, (byte)0xB0), "Purple 8"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x94, (byte)0x70, (byte)0xA6), "Purple 9"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x88, (byte)0x60, (byte)0x9C), "Purple 10"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x7C, (byte)0x50, (byte)0x92), "Purple 11"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x70, (byte)0x40, (byte)0x88), "Purple 12"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x64, (byte)0x30, (byte)0x7E), "Purple 13"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x58, (byte)0x20, (byte)0x74), "Purple 14"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x4C, (byte)0x10, (byte)0x6A), "Purple 15"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x40, (byte)0x00, (byte)0x60), "Purple 16"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x30, (byte)0x00, (byte)0x48), "Purple 17"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x20, (byte)0x00, (byte)0x30), "Purple 18"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xEF, (byte)0xF7, (byte)0xFF), "Cyan 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xDF, (byte)0xEF, (byte)0xFF), "Cyan 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xCF, (byte)0xE8, (byte)0xFF), "Cyan 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xBF, (byte)0xE0, (byte)0xFF), "Cyan 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xAF, (byte)0xD8, (byte)0xFF), "Cyan 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x9F, (byte)0xD0, (byte)0xFF), "Cyan 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x8F, (byte)0xC8, (byte)0xFF), "Cyan 7"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x80, (byte)0xC1, (byte)0xFF), "Cyan 8"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x70, (byte)0xB9, (byte)0xFF), "Cyan 9"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x60, (byte)0xB1, (byte)0xFF), "Cyan 10"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x50, (byte)0xA9, (byte)0xFF), "Cyan 11"),    
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x40, (byte)0xA1, (byte)0xFF), "Cyan 12"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x30, (byte)0x99, (byte)0xFF), "Cyan 13"), 
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x20, (byte)0x92, (byte)0xFF), "Cyan 14"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x10, (byte)0x8A, (byte)0xFF), "Cyan 15"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x82, (byte)0xFF), "Cyan 16"), 
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x72, (byte)0xFF), "Cyan 17"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x62, (byte)0xBF), "Cyan 18"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xEF, (byte)0xF7, (byte)0xEF), "Green 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xDF, (byte)0xEF, (byte)0xDF), "Green 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xCF, (byte)0xE7, (byte)0xCF), "Green 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xBF, (byte)0xDF, (byte)0xBF), "Green 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xAF, (byte)0xD7, (byte)0xAF), "Green 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x9F, (byte)0xCF, (byte)0x9F), "Green 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x8F, (byte)0xC7, (byte)0x8F), "Green 7"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x80, (byte)0xc0, (byte)0x80), "Green 8"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x70, (byte)0xB8, (byte)0x70), "Green 9"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x60, (byte)0xB0, (byte)0x60), "Green 10"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x50, (byte)0xA8, (byte)0x50), "Green 11"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x40, (byte)0xA0, (byte)0x40), "Green 12"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x30, (byte)0x98, (byte)0x30), "Green 13"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x20, (byte)0x90, (byte)0x20), "Green 14"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x10, (byte)0x88, (byte)0x10), "Green 15"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x80, (byte)0x00), "Green 16"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x70, (byte)0x00), "Green 17"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x60, (byte)0x00), "Green 18"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0xEF), "Yellow 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0xDF), "Yellow 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0xCF), "Yellow 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0xBF), "Yellow 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0xAF), "Yellow 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0x9F), "Yellow 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0x8F), "Yellow 7"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0x80), "Yellow 8"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0x70), "Yellow 9"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0x60), "Yellow 10"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0x50), "Yellow 11"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0x40), "Yellow 12"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0x30), "Yellow 13"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0x20), "Yellow 14"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0x10), "Yellow 15"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xFF, (byte)0x00), "Yellow 16"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xDF, (byte)0xDF, (byte)0x00), "Yellow 17"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xBF, (byte)0xBF, (byte)0x00), "Yellow 18"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xF1, (byte)0xEF), "Orange 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xE3, (byte)0xDF), "Orange 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xD5, (byte)0xCF), "Orange 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xC7, (byte)0xBF), "Orange 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xB9, (byte)0xAF), "Orange 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xAB, (byte)0x9F), "Orange 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x9D, (byte)0x8F), "Orange 7"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x90, (byte)0x80), "Orange 8"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x82, (byte)0x70), "Orange 9"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x74, (byte)0x60), "Orange 10"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x66, (byte)0x50), "Orange 11"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x58, (byte)0x40), "Orange 12"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x4A, (byte)0x30), "Orange 13"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x3C, (byte)0x20), "Orange 14"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x2E, (byte)0x10), "Orange 15"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x20, (byte)0x00), "Orange 16"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xDF, (byte)0x1C, (byte)0x00), "Orange 17"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xBF, (byte)0x18, (byte)0x00), "Orange 18"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xEF, (byte)0xF7), "Magenta 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xDF, (byte)0xEF), "Magenta 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xCF, (byte)0xE7), "Magenta 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xBF, (byte)0xDF), "Magenta 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xAF, (byte)0xD7), "Magenta 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x9F, (byte)0xCF), "Magenta 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x8F, (byte)0xC7), "Magenta 7"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x80, (byte)0xC0), "Magenta 8"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x70, (byte)0xB8), "Magenta 9"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x60, (byte)0xB0), "Magenta 10"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x50, (byte)0xA8), "Magenta 11"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x40, (byte)0xA0), "Magenta 12"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x30, (byte)0x98), "Magenta 13"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x20, (byte)0x90), "Magenta 14"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x10, (byte)0x88), "Magenta 15"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x00, (byte)0x80), "Magenta 16"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xDF, (byte)0x00, (byte)0x70), "Magenta 17"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xBF, (byte)0x00, (byte)0x60), "Magenta 18"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xE7, (byte)0x00, (byte)0x7C), "Violet 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xCF, (byte)0x00, (byte)0x78), "Violet 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xB7, (byte)0x00, (byte)0x74), "Violet 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xA0, (byte)0x00, (byte)0x70), "Violet 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x88, (byte)0x00, (byte)0x6C), "Violet 5"), 
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x70, (byte)0x00, (byte)0x68), "Violet 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x1B, (byte)0x0F, (byte)0x67), "Blue 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x30, (byte)0x21, (byte)0x88), "Blue 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x28, (byte)0x31, (byte)0x9C), "Blue 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x20, (byte)0x41, (byte)0xB0), "Blue 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x18, (byte)0x51, (byte)0xC3), "Blue 5"),   
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x10, (byte)0x62, (byte)0xD7), "Blue 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x82, (byte)0xDF), "Aqua 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x82, (byte)0xBF), "Aqua 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x81, (byte)0x9F), "Aqua 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x81, (byte)0x80), "Aqua 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x81, (byte)0x60), "Aqua 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x00, (byte)0x81, (byte)0x40), "Aqua 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x20, (byte)0x90, (byte)0x00), "Lime 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x40, (byte)0xA0, (byte)0x00), "Lime 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x60, (byte)0xB0, (byte)0x00), "Lime 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x80, (byte)0xC0, (byte)0x00), "Lime 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x9F, (byte)0xCF, (byte)0x00), "Lime 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xBF, (byte)0xDF, (byte)0x00), "Lime 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xE3, (byte)0x00), "Amber 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xC7, (byte)0x00), "Amber 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xAB, (byte)0x00), "Amber 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x90, (byte)0x00), "Amber 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x74, (byte)0x00), "Amber 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x58, (byte)0x00), "Amber 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x1C, (byte)0x10), "Red 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x18, (byte)0x20), "Red 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x14, (byte)0x30), "Red 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x10, (byte)0x40), "Red 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x0C, (byte)0x50), "Red 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x08, (byte)0x60), "Red 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x38, (byte)0x10, (byte)0x54), "Mineral 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x30, (byte)0x20, (byte)0x48), "Mineral 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x28, (byte)0x30, (byte)0x3C), "Mineral 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x20, (byte)0x40, (byte)0x30), "Mineral 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x18, (byte)0x50, (byte)0x24), "Mineral 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x10, (byte)0x60, (byte)0x18), "Mineral 6"),     
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x20, (byte)0x74, (byte)0x00), "Citrus 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x40, (byte)0x68, (byte)0x00), "Citrus 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x60, (byte)0x5C, (byte)0x00), "Citrus 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x80, (byte)0x50, (byte)0x00), "Citrus 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x9F, (byte)0x44, (byte)0x00), "Citrus 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xBF, (byte)0x38, (byte)0x00), "Citrus 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xE7, (byte)0x1C, (byte)0x0C), "Tropical 1"),     
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xCF, (byte)0x18, (byte)0x18), "Tropical 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xB7, (byte)0x14, (byte)0x24), "Tropical 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xA0, (byte)0x10, (byte)0x30), "Tropical 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x88, (byte)0x0C, (byte)0x3C), "Tropical 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x70, (byte)0x08, (byte)0x48), "Tropical 6"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x20, (byte)0x92, (byte)0xDF), "Midday 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x40, (byte)0xA1, (byte)0xBF), "Midday 2"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x60, (byte)0xB1, (byte)0x9F), "Midday 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x80, (byte)0xC1, (byte)0x80), "Midday 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x9F, (byte)0xD0, (byte)0x60), "Midday 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xBF, (byte)0xE0, (byte)0x40), "Midday 6"),     
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xDF, (byte)0x10), "Sunset 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0xBF, (byte)0x20), "Sunset 2"), 
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x9F, (byte)0x30), "Sunset 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x80, (byte)0x40), "Sunset 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x60, (byte)0x50), "Sunset 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xFF, (byte)0x40, (byte)0x60), "Sunset 6"),     
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xDF, (byte)0x10, (byte)0x90), "Twilight 1"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0xBF, (byte)0x21, (byte)0xA0), "Twilight 2"),   
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x9F, (byte)0x31, (byte)0xB0), "Twilight 3"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x80, (byte)0x41, (byte)0xC0), "Twilight 4"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x60, (byte)0x51, (byte)0xCF), "Twilight 5"),
     new ColorDesc(Color.FromArgb((byte)0xFF, (byte)0x40, (byte)0x62, (byte)0xDF), "Twilight 6")
    };

    /// <summary>
    /// Lazily built brush list. On the first read it creates one named brush per palette entry; for
    /// example, BrushDescs[1] gets the name "White" and a brush of Values[1].Color. Every later
    /// read returns that same array reference. As a result, replacing an element, or changing a
    /// BrushDesc's Brush or Name through it, is seen by every other caller. The array's length
    /// equals the palette length at the moment of the first read.
    /// </summary>
    public static BrushDesc[] BrushDescs
    {
        // The brushes are created as ordinary, unfrozen SolidColorBrush objects. WPF ties such
        // objects to the thread that created them, so the thread that performs the first read here
        // owns every cached brush. Other threads cannot use those brushes directly.
        get
        {
            // A null field is the only signal that the cache is empty. CreateBrushes returns a new
            // array on success, so this branch runs on the first read and not again. If
            // CreateBrushes throws instead, for example because a subclass set _values to null,
            // the field stays null and the next read retries the build.
            if(_brushDescs == null)
            {
                // Goes through Values, which returns whatever array _values holds right now. The
                // brushes therefore reflect the palette as it is at this first read, including any
                // in-place edits made to it before then.
                _brushDescs = BrushDesc.CreateBrushes(Values);
            }
            
            // Returns the cached array itself, not a copy.
            return _brushDescs;
        }
    }

    /// <summary>
    /// Gives callers the live palette array, not a copy. ColorDesc is a struct with public fields,
    /// and array elements are variables. So an assignment such as Values[2].Name = "x" changes the
    /// shared palette in place for every reader. It changes the brushes only if it happens before
    /// BrushDescs is first read.
    /// </summary>
    public static ColorDesc[] Values
    {
        get
        {
            // Returns the current content of the protected field. If a subclass reassigns _values,
            // later reads here see the new array, while an already built brush cache keeps the old
            // pairing.
            return _values;
        }
    }

}
}
