/*
 * Draws the window icon in code, a white "E" on the header title's dark blue, so the project needs
 * no icon file or resource.
 */
using System.Drawing;

namespace EkapXmlReader;

public static class IconHelper
{
    public static Icon CreateAppIcon()
    {
        using var bitmap = new Bitmap(32, 32);
        using (var g = Graphics.FromImage(bitmap))
        using (var font = new Font("Segoe UI", 18F, FontStyle.Bold, GraphicsUnit.Pixel))
        using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
        {
            g.Clear(Color.FromArgb(20, 60, 120));
            g.DrawString("E", font, Brushes.White, new RectangleF(0, 0, 32, 32), format);
        }
        return Icon.FromHandle(bitmap.GetHicon());
    }
}
