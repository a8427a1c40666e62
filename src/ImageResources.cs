/*
 * Serves toolbar and menu images through separate parameterless getters. Every getter returns the
 * result of Placeholder, so all of them yield the same kind of image: a new, blank 16x16 bitmap.
 * The numbers in the getter names are not contiguous, and each getter works without reference to
 * the others. No getter caches its bitmap, so repeated calls build new objects. A caller that
 * assigns an image to a control or disposes it is therefore working with its own copy, and
 * disposing one image never affects another caller's.
 */
using System.Drawing;

internal static class ImageResources
{
    /// <summary>
    /// Builds a new 16x16 bitmap in the default 32-bit ARGB format, with every pixel zero and so
    /// fully transparent. The bitmap holds GDI+ resources and belongs to the caller, who should
    /// dispose it when the image is no longer shown.
    /// </summary>
    private static Bitmap Placeholder()
    {
        return new Bitmap(16, 16);
    }

    public static Bitmap GetBitmap01()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap02()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap04()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap07()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap08()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap09()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap11()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap12()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap14()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap15()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap16()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap17()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap20()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap21()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap22()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap23()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap24()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap27()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap28()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap29()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap30()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap31()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap32()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap34()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap35()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap37()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap38()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap39()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap40()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap41()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap44()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap45()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap49()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap50()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap51()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap52()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap53()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap54()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap55()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap56()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap57()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap58()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap59()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap60()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap61()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap62()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap63()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap64()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap66()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap67()
    {
        return Placeholder();
    }

    public static Bitmap GetBitmap68()
    {
        return Placeholder();
    }
}
