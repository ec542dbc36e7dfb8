/*
 * Stand-in for Suprema's scanner SDK (Com.Suprema.HidScanner): only the members this project
 * calls. The scanner is connected while DISPOSITIVOS_DIR/huellas holds fingerprint images; each
 * capture takes the next image in name order, and the template is the ISO 19794-2 record that
 * Stubs.Comun.RegistroIso19794 computes from it. No image left means the capture times out (-40).
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using Stubs.Comun;

namespace Com.Suprema
{
    public delegate void CaptureProc(int err, byte[] image_data, int size, int type);

    public class HidScanner : IDisposable
    {
        public const int ERROR_TIMEOUT = -40;
        public const int ERROR_NO_DEVICE = -1;

        private byte[] imagenCapturada;
        private byte[] template;
        private int calidad;

        public int GetDeviceCount()
        {
            return Dispositivos.ImagenesHuellas().Count > 0 ? 1 : 0;
        }

        public int Init(int indice)
        {
            return GetDeviceCount() > indice ? 0 : ERROR_NO_DEVICE;
        }

        /// <summary>Fills the serial; the other fields stay zero. 0 when the scanner is there.</summary>
        public int GetDeviceInfo(byte[] product, byte[] serial, byte[] vid, byte[] pid, byte[] version)
        {
            if (GetDeviceCount() == 0) return ERROR_NO_DEVICE;
            var bytes = Encoding.Default.GetBytes(Dispositivos.SerialHuellero());
            Array.Copy(bytes, serial, Math.Min(bytes.Length, serial.Length - 1));
            return 0;
        }

        #region Configuracion (the stand-in keeps no settings)
        public int SetImageFormat(int formato) { return 0; }
        public int SetWSQCompRatio(byte[] razon) { return 0; }
        public int SetTemplateFormat(int formato) { return 0; }
        public int SetTemplateSize(int tamanho) { return 0; }
        public int SetCaptureTimeout(int milisegundos) { return 0; }
        public int SetLFDLevel(int nivel) { return 0; }
        public int SetCaptureSensitivity(int sensibilidad) { return 0; }
        public int SetAutoRotate(bool rotar) { return 0; }
        public int SetSecurityLevel(int nivel) { return 0; }
        #endregion

        /// <summary>Takes the next image and calls back at once, on the caller's thread.</summary>
        public int CaptureSingle(CaptureProc callback)
        {
            var ruta = Dispositivos.SiguienteHuella();
            imagenCapturada = ruta == null ? null : File.ReadAllBytes(ruta);
            template = null;
            if (imagenCapturada == null)
                callback(ERROR_TIMEOUT, null, 0, 0);
            else
                callback(0, imagenCapturada, imagenCapturada.Length, 1);
            return 0;
        }

        public int ExtractFromCapturedImage()
        {
            if (imagenCapturada == null) return ERROR_TIMEOUT;
            using (var imagen = new Bitmap(new MemoryStream(imagenCapturada)))
                template = RegistroIso19794.Crear(imagen, out calidad);
            return 0;
        }

        public int ReceiveCaptureTemplate(ref byte[] template, ref int quality, ref int templateSize, ref int enrollQuality, bool enrolar)
        {
            if (this.template == null) return ERROR_TIMEOUT;
            template = (byte[])this.template.Clone();
            quality = calidad;
            templateSize = template.Length;
            enrollQuality = calidad;
            return 0;
        }

        public int StopCapture() { return 0; }

        public void Dispose() { imagenCapturada = null; template = null; }
    }
}
