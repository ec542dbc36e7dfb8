/*
 * Exposes biometric operations to a host program, each running its work through
 * EjecutarEnStaInterna. Enrolar and Autenticar_Ciudadano set up a capture form, show it modally
 * and copy every output field from it into this object's read-only properties. They then return a
 * DPAPI-protected string holding the form's response code, the SHA-1 of the calling assembly's
 * file and a SHA-1 checksum of both. Only the same Windows user can read that result. Other calls
 * probe the fingerprint scanner, serial ports, signature pad and webcam, or show consent text on
 * the pad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Windows.Forms;
using Biometrics;
namespace VELVEVEL
{
    public partial class BiometriaIND : IDisposable
    {
        // Variables de RUNT
        frmRunt frRunt;
        /// <summary>
        /// Set on the first Dispose so that later calls, including the one from the finalizer,
        /// return at once.
        /// </summary>
        bool disposedValue;
        /// <summary>
        /// Lowercase because EsOvisDroidCamera lowercases the device moniker before searching it
        /// for this text.
        /// </summary>
        private const string PATRON_OVIS = "vid_16d1";
        private string _RTemplate = string.Empty;
        private string _Huella1 = string.Empty;
        private string _Huella2 = string.Empty;
        private string _BC2D = string.Empty;
        private string _FOTO = string.Empty;
        private string _FOTOHIFI = string.Empty;
        private string _FIRMA = string.Empty;
        private string _N_DEDO1 = string.Empty;
        private string _N_DEDO2 = string.Empty;
        private string _NOMBRE1 = string.Empty;
        private string _NOMBRE2 = string.Empty;
        private string _APELLIDO1 = string.Empty;
        private string _APELLIDO2 = string.Empty;
        private string _FEC_NAC = string.Empty;
        private string _SEXO = string.Empty;
        private string _RH = string.Empty;
        private string _R_Excepcion = string.Empty;
        public BiometriaIND()
        {
            // Culture is per thread, so only the thread that constructs the object is set to
            // es-CO.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO");
        }
        private static void EjecutarEnStaInterna(Action accion)
        {
            // Adapts a void action to the generic overload by returning null, so void and
            // value-returning work take the same path.
            EjecutarEnStaInterna<object?>(() =>
            {
                accion();
                return null;
            });
        }
        public byte[] Enrolar(byte[] INPUT)
        {
            // Captured here, outside the lambda, because inside it the immediate caller would be
            // this library rather than the host program whose file is hashed into the result.
            var ensambladoLlamador = Assembly.GetCallingAssembly();
            return EjecutarEnStaInterna(() =>
            {
                try
                {
                    // IDXTYPE | JAVA.LANG.STRING        | ************************
                    // PARAM 1 | Tipo de Documento
                    // PARAM 2 | Numero de Documento
                    // PARAM 3 | Codigo de Dispositivo
                    // PARAM 4 | Huellero a utilizar
                    //----------------------------------
                    string STRING_PARAM = ConvertProtectedDataToString(INPUT);
                    // Parameters are single characters at 1-based positions 2, 5, 8 and 11, one
                    // every three characters: for "x1xx3xx2xx0x" they are 1, 3, 2 and 0. A missing
                    // or non-digit character gives 0.
                    int iTdoc = int.TryParse(TextoDesde(STRING_PARAM, 2, 1), out var lTdoc) ? lTdoc : 0;
                    int iDispositivo = int.TryParse(TextoDesde(STRING_PARAM, 5, 1), out var lDisp) ? lDisp : 0;
                    int iHuellero = int.TryParse(TextoDesde(STRING_PARAM, 8, 1), out var lHuellero) ? lHuellero : 0;
                    int iTipoConsulta = int.TryParse(TextoDesde(STRING_PARAM, 11, 1), out var lConsulta) ? lConsulta : 0;
                    using var frmRunt = new frmRunt();
                    // Publishing the open form lets Dispose reach and dispose it while the modal
                    // dialog is still showing; the field is cleared once the results are copied.
                    this.frRunt = frmRunt;
                    frmRunt.Enrolar(iTdoc, iDispositivo, iHuellero, iTipoConsulta);
                    frmRunt.ShowDialog();
                    // Must follow ShowDialog so the properties hold the finished capture; it
                    // overwrites every value left by an earlier call.
                    AsignarResultadoEnrolamiento(frmRunt);
                    this.frRunt = null;
                    // IDXTYPE | JAVA.LANG.STRING        | ************************
                    // PARAM 1 | RESPUESTA
                    // - 00 | ENROLAMIENTO_EXITOSO
                    // - 10 | NO_SE_TOMO_TEMPLATE
                    // - 20 | ENROLAMIENTO_NOREALIZADO
                    // PARAM 2 | DEDOS REALIZADOS
                    // PARAM 3 | TEMPLATE1
                    // PARAM 4 | TEMPLATE2
                    // PARAM 5 | MINUCIA1 | 3 |  0  |  0  |  2
                    // PARAM 6 | MINUCIA1 | 3 |  1  |  0  |  2
                    // PARAM 7 | MINUCIA1 | 3 |  5  |  1  |  2
                    // PARAM 8 | MINUCIA1 | 3 |  5  |  2  |  2
                    // PARAM 9 | MINUCIA2 | 3 |  5  |  2  |  10
                    //----------------------------------
                    string RTATDP = frmRunt.RESPUESTA + "|"
                                   + ObtenerHuellaCliente(ensambladoLlamador) + "|";
                    // The checksum covers only "code|hash|" and is appended after one more '|'.
                    // Response "00" and hash h give "00|h|", then "00|h||c|", where c is the
                    // 40-character SHA-1 of "00|h|".
                    RTATDP = RTATDP + "|" + new CryptoHelper().Sha1HexOfText(RTATDP) + "|";
                    return ConvertStringToProtectedData(RTATDP);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(@"Error en: " + ex.Message + "\n\n\n El detalle es: \n   " + ex.InnerException?.Message, "VALIDADOR FNMT ODS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On any failure, including input protected by another Windows user, the
                    // caller gets a zero-length array instead of a protected blob.
                    return ConvertStringToProtectedData(string.Empty);
                }
            });
        }
        public byte[] Autenticar_Ciudadano()
        {
            var ensambladoLlamador = Assembly.GetCallingAssembly();
            return EjecutarEnStaInterna(() =>
            {
                try
                {
                    using var frmRunt = new frmRunt();
                    this.frRunt = frmRunt;
                    // Same flow as Enrolar but without input parameters: the form is set up for
                    // authentication, shown modally, read back and wrapped in the same checksum
                    // format.
                    frmRunt.Autenticar_Ciudadano();
                    frmRunt.ShowDialog();
                    AsignarResultadoEnrolamiento(frmRunt);
                    this.frRunt = null;
                    // IDXTYPE | JAVA.LANG.STRING        | ************************
                    // PARAM 1 | RESPUESTA
                    // - 00 | ENROLAMIENTO_EXITOSO
                    // - 10 | NO_SE_TOMO_TEMPLATE
                    // - 20 | ENROLAMIENTO_NOREALIZADO
                    // PARAM 2 | DEDOS REALIZADOS
                    // PARAM 3 | TEMPLATE1
                    // PARAM 4 | TEMPLATE2
                    //----------------------------------
                    string RTATDP = frmRunt.RESPUESTA + "|"
                                   + ObtenerHuellaCliente(ensambladoLlamador) + "|";
                    RTATDP = RTATDP + "|" + new CryptoHelper().Sha1HexOfText(RTATDP) + "|";
                    return ConvertStringToProtectedData(RTATDP);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(@"Error en: " + ex.Message + "\n\n\n El detalle es: \n   " + ex.InnerException?.Message + "\n\n\n El detalle es: \n   " + ex.Source,
                                    "VALIDADOR FNMT ODS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return ConvertStringToProtectedData(string.Empty);
                }
            });
        }
        /// <summary>
        /// Returns ScannerProbe.DetectFingerprintScanner's value unchanged, or 0 when the probe
        /// throws; Validar_Conectividad_Dispositivos treats only 1 as a present scanner.
        /// </summary>
        public int ValidarDispositivo()
        {
            return EjecutarEnStaInterna(() =>
            {
                // (1) Huellero -----------------------------------------------
                int i;
                try
                {
                    var query = new ScannerProbe();
                    i = query.DetectFingerprintScanner();
                }
                catch
                {
                    i = 0;
                }
                return i;
            });
        }
        public bool[] Validar_Conectividad_Dispositivos()
        {
            return EjecutarEnStaInterna(() =>
            {
                // Slots are 0 serial ports, 1 signature pad, 2 webcam and 3 fingerprint scanner.
                // Each check has its own try, so one failing device leaves the other results
                // intact.
                bool[] bDevices = new bool[4];
                // (1) Puertos disponibles -----------------------------------------------
                try
                {
                    var seriales = SerialPort.GetPortNames();
                    // True when at least one serial port name is reported; whether anything
                    // answers on that port is not tested.
                    bDevices[0] = seriales is not null && seriales.Length > 0;
                }
                catch
                {
                    bDevices[0] = false;
                }
                // (2) Pad de firma -------------------------------------------------------
                try
                {
                    // AxHost controls cannot be used until their window exists, so an invisible
                    // form kept out of the taskbar is created and shown just to host the pad
                    // control for this check.
                    using var lform = new Form { ShowInTaskbar = false, Opacity = 0 };
                    var iPad = new AxEPADINKCTRLLib.AxPad();
                    ((System.ComponentModel.ISupportInitialize)iPad).BeginInit();
                    iPad.Visible = false;
                    iPad.Size = new System.Drawing.Size(1, 1);
                    lform.Controls.Add(iPad);
                    ((System.ComponentModel.ISupportInitialize)iPad).EndInit();
                    lform.Show();
                    var lResultado = iPad.OpenConnection();
                    // A nonzero return counts as connected, and the connection is closed right
                    // away so the check does not keep the pad open.
                    bDevices[1] = lResultado != 0;
                    if (lResultado != 0)
                    {
                        try { iPad.CloseConnection(); } catch { }
                    }
                    try { lform.Controls.Remove(iPad); } catch { }
                    try { ((System.ComponentModel.IComponent)iPad).Dispose(); } catch { }
                    lform.Close();
                }
                catch
                {
                    bDevices[1] = false;
                }
                // (3) Camara Web -------------------------------------------------------
                try
                {
                    // True when at least one video input device does not match the exclusion
                    // patterns; no cameras, or only excluded ones, gives false.
                    bDevices[2] = DetectarOvisCamaraWeb();
                }
                catch
                {
                    bDevices[2] = false;
                }
                // (4) Huellero ---------------------------------------------------------
                try
                {
                    var query = new ScannerProbe();
                    bDevices[3] = query.DetectFingerprintScanner() == 1;
                }
                catch
                {
                    bDevices[3] = false;
                }
                return bDevices;
            });
        }
        public bool MostrarATDP(string texto)
        {
            return EjecutarEnStaInterna(() =>
            {
                try
                {
                    var modulo = new EpadAtdpModule();
                    // Returns the module's result; any exception shows a message box and returns
                    // false instead.
                    return modulo.MostrarATDP(texto);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error en: " + ex.Message, "VALIDADOR FNMT ODS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            });
        }
        /// <summary>
        /// These getters return empty strings until the first capture completes.
        /// </summary>
        public string Template => _RTemplate;
        public string Huella1 => _Huella1;
        public string Huella2 => _Huella2;
        public string BC2D => _BC2D;
        public string FOTO => _FOTO;
        public string FOTOHIFI => _FOTOHIFI;
        public string FIRMA => _FIRMA;
        public string N_DEDO1 => _N_DEDO1;
        public string N_DEDO2 => _N_DEDO2;
        public string NOMBRE1 => _NOMBRE1;
        public string NOMBRE2 => _NOMBRE2;
        public string APELLIDO1 => _APELLIDO1;
        public string APELLIDO2 => _APELLIDO2;
        public string FEC_NAC => _FEC_NAC;
        public string SEXO => _SEXO;
        public string RH => _RH;
        public string R_Excepcion => _R_Excepcion;
        public static byte[] ConvertStringToProtectedData(string? plainText)
        {
            // Null and empty both map to a zero-length array, which ConvertProtectedDataToString
            // maps back to an empty string, so the empty round trip holds.
            if (string.IsNullOrEmpty(plainText))
            {
                return Array.Empty<byte>();
            }
            // Encodes the text as UTF-16 and protects it with DPAPI for the current Windows user
            // with no extra entropy, so only that user account can decode it; the plaintext byte
            // copy is zeroed afterwards.
            var buffer = Encoding.Unicode.GetBytes(plainText);
            var protectedData = ProtectedData.Protect(buffer, null, DataProtectionScope.CurrentUser);
            Array.Clear(buffer, 0, buffer.Length);
            return protectedData;
        }
        public static string ConvertProtectedDataToString(byte[]? protectedData)
        {
            if (protectedData == null || protectedData.Length == 0)
            {
                return string.Empty;
            }
            // Throws CryptographicException when the data was protected by another user or
            // altered; Enrolar catches it in its general handler.
            var buffer = ProtectedData.Unprotect(protectedData, null, DataProtectionScope.CurrentUser);
            try
            {
                return Encoding.Unicode.GetString(buffer);
            }
            finally
            {
                Array.Clear(buffer, 0, buffer.Length);
            }
        }
        public void Dispose()
        {
            if (disposedValue)
            {
                return;
            }
            disposedValue = true;
            // Only a call still showing its form has an operation of its own in the shared client;
            // any other operation there belongs to another instance.
            bool operacionPropia = frRunt != null;
            try
            {
                // Disposes the capture form if a call is still showing it; errors are ignored
                // because the form may already have been disposed.
                frRunt?.Dispose();
            }
            catch
            {
                // Protección operativa: el recurso ya pudo haberse liberado externamente.
            }
            frRunt = null;
            // Called on the first Dispose of an instance whose capture is running, with any
            // exception ignored; the finalizer of a dropped instance cancels nothing.
            if (operacionPropia)
                try { BiometricService.CancelOperation(); } catch { }
            // Keeps the finalizer from running Dispose a second time once disposal was explicit.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Libera los recursos; equivale a Dispose.
        /// </summary>
        public void Finalizar()
        {
            Dispose();
        }
        ~BiometriaIND()
        {
            Dispose();
        }
        private void AsignarResultadoEnrolamiento(frmRunt form)
        {
            // Null outputs from the form become empty strings, which keeps every public getter
            // non-null.
            _RTemplate = form.RTemplate ?? string.Empty;
            _Huella1 = form.Huella1 ?? string.Empty;
            _Huella2 = form.Huella2 ?? string.Empty;
            _BC2D = form.BC2D ?? string.Empty;
            _FOTO = form.FOTO ?? string.Empty;
            _FOTOHIFI = form.FOTOHIFI ?? string.Empty;
            _FIRMA = form.FIRMA ?? string.Empty;
            _N_DEDO1 = form.N_DEDO1 ?? string.Empty;
            _N_DEDO2 = form.N_DEDO2 ?? string.Empty;
            _NOMBRE1 = form.NOMBRE1 ?? string.Empty;
            _NOMBRE2 = form.NOMBRE2 ?? string.Empty;
            _APELLIDO1 = form.APELLIDO1 ?? string.Empty;
            _APELLIDO2 = form.APELLIDO2 ?? string.Empty;
            _FEC_NAC = form.FEC_NAC ?? string.Empty;
            _SEXO = form.SEXO ?? string.Empty;
            _RH = form.RH ?? string.Empty;
            _R_Excepcion = form.R_Excepcion ?? string.Empty;
        }

        private static string ObtenerHuellaCliente(Assembly ensamblado)
        {
            try
            {
                if (ensamblado is null)
                    return string.Empty;

                // Location is empty for an assembly loaded from bytes; that case, a missing file
                // or any read error yields an empty hash.
                var ruta = ensamblado.Location;
                if (string.IsNullOrEmpty(ruta) || !File.Exists(ruta))
                    return string.Empty;

                var binarios = File.ReadAllBytes(ruta);
                // Two lowercase hex digits per byte of the 20-byte SHA-1 give 40 characters, the
                // same form Sha1HexOfText produces.
                var hash = SHA1.Create().ComputeHash(binarios);
                var constructor = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                    constructor.Append(b.ToString("x2"));
                return constructor.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Takes a substring from a 1-based start. ("ABCDE", 2, 1) gives "B"; ("ABCDE", 5, 3)
        /// clamps the length to 1 and gives "E"; a start past the end gives an empty string.
        /// </summary>
        private static string TextoDesde(string? texto, int posInicial, int longitud)
        {
            if (string.IsNullOrEmpty(texto) || posInicial > texto.Length)
                return string.Empty;
            if ((posInicial + longitud - 1) > texto.Length)
                longitud = texto.Length - posInicial + 1;

            return texto.Substring(posInicial - 1, longitud);
        }
        /// <summary>
        /// Lowercase fragments searched for in the lowercased device name; any match marks that
        /// camera as excluded.
        /// </summary>
        private static readonly string[] CADENAS_PATRON_OVIS = { "16d1:63c0", "04e8:7022", "pylonas pad tactile", "optitriad", "hfutech" };

        private static bool DetectarOvisCamaraWeb()
        {
            try
            {
                var camaras = new AForge.Video.DirectShow.FilterInfoCollection(AForge.Video.DirectShow.FilterCategory.VideoInputDevice);
                for (int i = 0; i < camaras.Count; i++)
                    if (!EsOvisDroidCamera(camaras[i])) return true;
                return false;
            }
            catch { return false; }
        }
        private static bool EsOvisDroidCamera(AForge.Video.DirectShow.FilterInfo info)
        {
            // Lowercasing both the name and the moniker makes the match case-insensitive against
            // the lowercase patterns.
            string name = (info.Name ?? string.Empty).ToLowerInvariant();

            foreach (string key in CADENAS_PATRON_OVIS)
            {
                if (name.Contains(key))
                    return true;
            }

            string moniker = (info.MonikerString ?? string.Empty).ToLowerInvariant();
            return moniker.Contains(PATRON_OVIS);
        }
    }
}
