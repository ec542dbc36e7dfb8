/*
 * Flood-fills a region of a bitmap through GDI. The image is copied into a 24-bit DIB section, and
 * the contiguous area sharing the seed pixel's colour is painted there with a solid brush. The
 * caller's reference is then replaced with a new Bitmap built from that DIB. The imported gdi32
 * functions and the header struct serve only that one method.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Biometrics
{
    internal class BitmapFloodFiller
    {
        #region dll
        [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC", SetLastError = true)]
        private static extern IntPtr
       CreateCompatibleDC(IntPtr hdc); // handle to DC

        [DllImport("gdi32.dll", EntryPoint = "CreateDIBSection", SetLastError = true)]
        private static extern IntPtr
           CreateDIBSection(IntPtr hdc,            // handle to DC
           [In] ref BitmapInfoHeader bmi, // bitmap data
           uint Usage,
           out IntPtr bits,
           IntPtr hSection,         // handle to file mapping object
           uint dwOffset);

        [DllImport("gdi32.dll", EntryPoint = "BitBlt", SetLastError = true)]
        private static extern Int32
            BitBlt(IntPtr hObject,// Handle to the device context.
           Int32 intX,          // The left-most start of the block in our Graphics bitmap.
           Int32 intY,          // The top-most start of the block in our Graphics bitmap.
           Int32 intWidth,      // Width of the block in our Graphics bitmap.
           Int32 intHeight,     // Height of the block in our Graphics bitmap.
           IntPtr hdcSrc,       // Handle of our Temporary Device Context.
           Int32 intSrcX,
           Int32 intSrcY,
           Int32 intParam);      // SRCCOPY constant from the API function.

        /// <summary>
        /// nREGB is a COLORREF; with the mode FloodFill passes, the fill spreads through pixels
        /// equal to it.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "ExtFloodFill")]
        private static extern int
            ExtFloodFill(IntPtr hdc, int nXStart, int nYStart, int nREGB, uint rrf);

        [DllImport("gdi32.dll", EntryPoint = "CreateSolidBrush")]
        private static extern IntPtr
            CreateSolidBrush(int crColor);

        [DllImport("gdi32.dll", EntryPoint = "GetPixel")]
        private static extern int
            GetPixel(IntPtr hdc, int nXPos, int nYPos);

        [DllImport("gdi32.dll", EntryPoint = "SelectObject")]
        private static extern IntPtr
            SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool
          DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
        private static extern bool
           DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll", EntryPoint = "GdiFlush", SetLastError = true)]
        private static extern int
            GdiFlush();

        // Operacion de copia directa de BitBlt (SRCCOPY)
        const int cintSrcCopy = 0x00CC0020;
        #endregion

        /// <summary>
        /// bmp is passed by ref because it is replaced with a new Bitmap; a null bitmap returns
        /// before any GDI object is created.
        /// </summary>
        public void FloodFill(ref Bitmap bmp, Color colColor, Point pntNewPoint)
        {
            if (bmp is null) return;

            // Creamos los contextos de dispositivo del bitmap original y de la copia
            IntPtr hdc = CreateCompatibleDC(IntPtr.Zero);
            // This second memory DC holds the DIB copy that is filled and returned. The header
            // below has a positive Height, giving a bottom-up DIB, and zero Compression, giving
            // uncompressed RGB; at 24 bits per pixel any alpha in the source is lost.
            IntPtr hdcBmpCopy = CreateCompatibleDC(IntPtr.Zero);

            // Definimos caracteristicas del Bitmap por copiar
            BitmapInfoHeader bmpInfo = new BitmapInfoHeader
            {
                Size = Marshal.SizeOf<BitmapInfoHeader>(),
                Width = bmp.Width,
                Height = bmp.Height,
                Planes = 1,
                BitCount = 24 // Bits por pixel
            };

            // GetHbitmap makes a separate GDI bitmap from the managed image; selected into the
            // first DC, it serves only as the BitBlt source.
            IntPtr hBmp = bmp.GetHbitmap();                     // Handle del Bitmap
            IntPtr hOldBmp = SelectObject(hdc, hBmp);           // Seleccionamos el bitmap en el contexto del dispositivo.

            // Usage 0 means the header describes plain RGB colours; the out pointer gives direct
            // access to the copy's pixel bits.
            IntPtr hBitmapCopy = CreateDIBSection(hdcBmpCopy, ref bmpInfo, 0, out IntPtr bytes, IntPtr.Zero, 0);

            IntPtr hOldBmpCopy = SelectObject(hdcBmpCopy, hBitmapCopy);

            // Copiamos los bits del bitmap original hacia la copia
            BitBlt(hdcBmpCopy, 0, 0, bmp.Width, bmp.Height, hdc, 0, 0, cintSrcCopy);
            // Flushes GDI's batched work so the copy is complete before the seed pixel is read and
            // the fill starts.
            GdiFlush();

            // Obtenemos el pincel con el Cual Pintaremos
            IntPtr hBrush = CreateSolidBrush(ColorTranslator.ToOle(colColor));
            // The selected brush sets the fill colour, with ToOle having turned the Color into a
            // COLORREF (0x00BBGGRR). Mode 1 then spreads through every pixel connected to the seed
            // that has the colour GetPixel read there, so the boundary is wherever the colour
            // changes. A seed outside the bitmap fills nothing.
            IntPtr hOldBrush = SelectObject(hdcBmpCopy, hBrush);

            // Pintamos sobre el bitmap
            ExtFloodFill(hdcBmpCopy, pntNewPoint.X, pntNewPoint.Y, GetPixel(hdcBmpCopy, pntNewPoint.X, pntNewPoint.Y), 1);


            // Retornamos el bitmap resultante
            bmp = Image.FromHbitmap(hBitmapCopy);      // handle -> imagen windows forms

            // By now bmp holds a new Bitmap built from the copy: a 24-bit image even when nothing
            // was filled. The object it referred to before is not disposed here.
            // GDI deletes no object still selected into a DC: the original objects go back first.
            SelectObject(hdcBmpCopy, hOldBrush);
            DeleteObject(hBrush);          // elimina el pincel que Usamos.

            SelectObject(hdcBmpCopy, hOldBmpCopy);
            SelectObject(hdc, hOldBmp);
            DeleteObject(hBmp);

            DeleteObject(hOldBrush);
            DeleteObject(bytes);
            DeleteObject(hOldBmpCopy);
            DeleteObject(hOldBmp);
            DeleteObject(hBitmapCopy);
            DeleteDC(hdcBmpCopy);
            DeleteDC(hdc);
        }
        /// <summary>
        /// Mirrors the Win32 BITMAPINFOHEADER field by field; order and sizes must stay as they
        /// are, because Size is computed from this layout and GDI reads it raw.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct BitmapInfoHeader
        {
            public int Size;
            public int Width;
            public int Height;
            public short Planes;
            public short BitCount;
            public int Compression;
            public int SizeImage;
            public int XPelsPerMeter;
            public int YPelsPerMeter;
            public int ClrUsed;
            public int ClrImportant;
        }
    }
}
