/*
 * Stand-in support: every device stand-in reads what its device would sense from ONE folder,
 * named by the environment variable DISPOSITIVOS_DIR. A missing file means the device is absent
 * or sensed nothing.
 *   huellas/*.png|bmp|jpg  fingerprint images, taken in name order, one per capture
 *   huellas/serial.txt     the fingerprint scanner's serial number
 *   camara.*               the webcam's picture
 *   firma.*                the signature written on the pad
 *   bc2d.bin               the bytes of the ID card's barcode
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Stubs.Comun
{
    public static class Dispositivos
    {
        public const string VARIABLE = "DISPOSITIVOS_DIR";

        private static readonly string[] extensionesImagen = { ".png", ".bmp", ".jpg", ".jpeg", ".gif" };
        private static readonly object bloqueo = new object();
        private static string carpetaCursor;
        private static int cursorHuellas;

        public static string Carpeta
        {
            get { return Environment.GetEnvironmentVariable(VARIABLE) ?? ""; }
        }

        /// <summary>Ruta de un archivo de la carpeta, o null si no existe.</summary>
        public static string Archivo(string nombre)
        {
            if (Carpeta.Length == 0) return null;
            var ruta = Path.Combine(Carpeta, nombre);
            return File.Exists(ruta) ? ruta : null;
        }

        /// <summary>Primera imagen cuyo nombre sin extensión es el dado, o null.</summary>
        public static string Imagen(string nombre)
        {
            return extensionesImagen.Select(e => Archivo(nombre + e)).FirstOrDefault(r => r != null);
        }

        public static List<string> ImagenesHuellas()
        {
            var carpeta = Path.Combine(Carpeta, "huellas");
            if (Carpeta.Length == 0 || !Directory.Exists(carpeta)) return new List<string>();
            return Directory.GetFiles(carpeta)
                .Where(f => extensionesImagen.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
                .ToList();
        }

        public static string SerialHuellero()
        {
            var ruta = Archivo(Path.Combine("huellas", "serial.txt"));
            return ruta == null ? "" : File.ReadAllText(ruta).Trim();
        }

        /// <summary>
        /// The next fingerprint image in name order, or null once all are taken. The cursor is the
        /// finger on the one physical reader: it is shared by every scanner object of the process,
        /// and starts again when the folder changes.
        /// </summary>
        public static string SiguienteHuella()
        {
            lock (bloqueo)
            {
                if (carpetaCursor != Carpeta)
                {
                    carpetaCursor = Carpeta;
                    cursorHuellas = 0;
                }
                var imagenes = ImagenesHuellas();
                return cursorHuellas < imagenes.Count ? imagenes[cursorHuellas++] : null;
            }
        }
    }
}
