/*
 * Stand-in for the signature pad's driver (SignPad.SignPadDriverLibrary): only the members this
 * project calls. The pad is connected while DISPOSITIVOS_DIR holds firma.* (the signature that
 * is written on it); getReportLine reads it and reports status 1 (signed), else 0.
 */
using System.Drawing;
using eSign3;
using Stubs.Comun;

namespace SignPad
{
    public static class SignPadDriverLibrary
    {
        public const uint OK = 0;
        public const uint SIN_PAD = 1;

        private static bool abierto;
        private static stPadConfig configuracion;
        private static stBitmapConfig configuracionImagen;

        /// <summary>The signature read by the last getReportLine, for esCapture.</summary>
        internal static Bitmap FirmaLeida { get; private set; }

        public static bool IsOpenPad() { return abierto; }

        public static uint OpenPad()
        {
            abierto = Dispositivos.Imagen("firma") != null;
            return abierto ? OK : SIN_PAD;
        }

        public static uint ClosePad()
        {
            abierto = false;
            return OK;
        }

        public static uint readConfiguration(ref stPadConfig config)
        {
            if (!abierto) return SIN_PAD;
            config = configuracion;
            return OK;
        }

        public static uint saveConfiguration(stPadConfig config)
        {
            if (!abierto) return SIN_PAD;
            configuracion = config;
            return OK;
        }

        public static uint getBitmapConfiguration(ref stBitmapConfig config)
        {
            config = configuracionImagen;
            return abierto ? OK : SIN_PAD;
        }

        public static uint setBitmapConfiguration(stBitmapConfig config)
        {
            configuracionImagen = config;
            return abierto ? OK : SIN_PAD;
        }

        public static uint getReportLine(ref stSignatureData datos, out byte estado)
        {
            var ruta = abierto ? Dispositivos.Imagen("firma") : null;
            FirmaLeida = ruta == null ? null : new Bitmap(ruta);
            estado = (byte)(FirmaLeida != null ? 1 : 0);
            return abierto ? OK : SIN_PAD;
        }

        public static uint getLastReport(out byte[] reporte)
        {
            reporte = System.Text.Encoding.ASCII.GetBytes(FirmaLeida != null ? "firmado" : "sin firma");
            return OK;
        }
    }
}
