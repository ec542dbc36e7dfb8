/*
 * Stand-in for the signature pad's form resource (SignUp.Properties.Resources.FIRMA): a blank
 * 260 x 178 placeholder form image.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SignUp.Properties
{
    public static class Resources
    {
        public static byte[] FIRMA
        {
            get
            {
                using (var imagen = new Bitmap(260, 178))
                using (var memoria = new MemoryStream())
                {
                    using (var g = Graphics.FromImage(imagen)) g.Clear(Color.White);
                    imagen.Save(memoria, ImageFormat.Bmp);
                    return memoria.ToArray();
                }
            }
        }
    }
}
