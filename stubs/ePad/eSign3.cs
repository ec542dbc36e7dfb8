/*
 * Stand-in for the signature pad's capture library (eSign3): only the members this project
 * calls. The signature is the image that SignPad.SignPadDriverLibrary read from
 * DISPOSITIVOS_DIR/firma.*; GetImageBytes draws it at the size asked, in the format asked.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace eSign3
{
    public enum FILETYPE
    {
        BMP = 0,
        JPG = 1,
        GIF = 2,
        PNG = 3,
        TIF = 4
    }

    public struct stPadConfig
    {
        public byte bPenDownWidth;
        public byte bPenDownColor;
        public uint uiPenMoveTimeout;
        public uint uiPenDownTimeout;
        public uint uiPenUpTimeout;
        public byte bPenDownSpeed;
        public byte bPenSpeedLimit;
        public int lPenSampleRate;
        public byte bLCDContrast;
        public byte bLCDBrightness;
        public byte bPenDownSpeedLimit;
        public byte PadReportMask;
        public byte bSleepTimer;
        public byte tempSensor;
        public byte pressureSensor;
    }

    public struct stSize
    {
        public int width;
        public int height;
    }

    public struct stBitmapConfig
    {
        public uint ulFlags;
        public stSize size;
        public IntPtr formsData;
        public int ulFormsDataSize;
    }

    public struct stSignatureData
    {
        public int iPuntos;
    }

    public class PadConsts
    {
    }

    public interface IDisplay
    {
    }

    public interface IesCapture
    {
        object GetImageBytes(int ancho, int alto, FILETYPE tipo, int calidad, int opciones);
    }

    public class esCapture : IesCapture
    {
        public IDisplay pDisplay { get; set; }
        public stPadConfig pPadConfig { get; set; }

        public object GetImageBytes(int ancho, int alto, FILETYPE tipo, int calidad, int opciones)
        {
            var firma = SignPad.SignPadDriverLibrary.FirmaLeida;
            if (firma == null) return new byte[0];
            using (var lienzo = new Bitmap(ancho, alto))
            using (var memoria = new MemoryStream())
            {
                using (var g = Graphics.FromImage(lienzo))
                {
                    g.Clear(Color.White);
                    g.DrawImage(firma, 0, 0, ancho, alto);
                }
                lienzo.Save(memoria, Formato(tipo));
                return memoria.ToArray();
            }
        }

        private static ImageFormat Formato(FILETYPE tipo)
        {
            switch (tipo)
            {
                case FILETYPE.JPG: return ImageFormat.Jpeg;
                case FILETYPE.GIF: return ImageFormat.Gif;
                case FILETYPE.PNG: return ImageFormat.Png;
                case FILETYPE.TIF: return ImageFormat.Tiff;
                default: return ImageFormat.Bmp;
            }
        }
    }
}
