/*
 * Stand-in for the barcode scanner's driver (CoreScanner): only the members this project calls.
 * The card under the scanner is DISPOSITIVOS_DIR/bc2d.bin: once the scanner is open and a
 * handler listens, BarcodeEvent is raised once, from the driver's own thread, with the bytes as
 * the XML the real driver sends (datalabel: hex byte values separated by spaces).
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Stubs.Comun;

namespace CoreScanner
{
    public delegate void BarcodeEventHandler(short eventType, ref string pscanData);

    public static class SCANNER_TYPES
    {
        public const short SCANNER_TYPES_ALL = 1;
    }

    public class CCoreScanner
    {
        public const short SUBSCRIBE_BARCODE = 1;
        private bool abierto;
        private BarcodeEventHandler manejadores;

        public event BarcodeEventHandler BarcodeEvent
        {
            add
            {
                manejadores += value;
                var ruta = Dispositivos.Archivo("bc2d.bin");
                if (abierto && ruta != null)
                    new Thread(() => Leer(File.ReadAllBytes(ruta))) { IsBackground = true }.Start();
            }
            remove { manejadores -= value; }
        }

        public void Open(int reservado, short tipoEscaner, out int status)
        {
            abierto = true;
            status = 0;
        }

        public void Close(int reservado, out int status)
        {
            abierto = false;
            status = 0;
        }

        public void ExecCommand(int opcode, ref short[] tipos, ref int cantidad, out int status)
        {
            status = abierto ? 0 : 1;
        }

        public void ExecCommand(int opcode, ref string inXml, out string outXml, out int status)
        {
            outXml = "<outArgs></outArgs>";
            status = abierto ? 0 : 1;
        }

        public void AimType(int status, int tipo)
        {
        }

        public static string XmlDeLectura(byte[] datos)
        {
            var etiqueta = string.Join(" ", datos.Select(b => "0x" + b.ToString("X2")));
            return "<outArgs><scannerID>1</scannerID><arg-xml><scandata><scannerID>1</scannerID>"
                 + "<datatype>17</datatype><datalabel>" + etiqueta + "</datalabel></scandata></arg-xml></outArgs>";
        }

        /// <summary>
        /// The real driver raises the event through COM, which hands a handler's exception back
        /// to the driver; so does this thread, and the host program goes on.
        /// </summary>
        private void Leer(byte[] datos)
        {
            var xml = XmlDeLectura(datos);
            try
            {
                manejadores?.Invoke(SUBSCRIBE_BARCODE, ref xml);
            }
            catch (Exception)
            {
            }
        }
    }
}
