/*
 * Runs fingerprint authentication and enrollment. Each public operation first checks for an
 * attached scanner and shows a presenter's form. It then turns the best capture of each reported
 * finger into a converted minutiae template. The outcome is returned as a read-only SecureString
 * of angle-bracketed fields, ending in a SHA-1 checksum of the fields before it. Both operations
 * share instance fields, so each run clears them first, and the error-reset helpers blank them
 * again when input, device or conversion fails; Enrolar disposes the scanner at its end, while
 * Autenticar_Ciudadano leaves it open.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Com.Suprema;
using SOLVERIX.S20.Ayudantes.Utilidades;
using SOLVERIX.S20.Negocio.Entidades;
using SOLVERIX.S20.Presentacion.Presentadores;

#endregion

namespace SOLVERIX.S20.Negocio.Servicios.S20
{
    /// <summary>
    /// One instance carries results from a run to the property reads that follow it, so callers
    /// read the properties after a run and before starting the next one.
    /// </summary>
    public class SupremaSOLVERIX : ISupremaSOLVERIX
    {
        #region Atributos & Propiedades

        /// <summary>
        /// Created on first need by ValidarDispositivo or ObtenerSerial; DetenerHuellero disposes
        /// it and sets it back to null.
        /// </summary>
        private HidScanner mHidScanner;

        private string _BC2D = null;

        private string _FIRMA = null;

        private string _FOTO = null;

        private string _Huella1 = null;

        private string _Huella2 = null;

        private string _Template = null;

        /// <summary>
        /// Holds the form's result; the Configurar methods compare it with "1" to decide whether an
        /// empty capture list triggers a reset.
        /// </summary>
        private string resultado = "";

        private string numeroDedo1 = "";

        private string numeroDedo2 = "";

        private string serialHuellero = "";

        private string hashHuella1 = "";

        private string hashHuella2 = "";

        private string hashTemplate = "";

        /// <summary>
        /// Autenticar_Ciudadano always sets this to the SHA-1 of an empty string; Enrolar sets it
        /// only for accepted input and otherwise leaves the empty value from the reset.
        /// </summary>
        private string hashRunt = "";

        /// <summary>
        /// Each of these getters hands its value out once: it returns the field and then sets it to
        /// null, so a second read with no new run in between gives null.
        /// </summary>
        public string BC2D
        {
            get
            {
                var retorno = _BC2D;
                _BC2D = null;
                return retorno;
            }
        }

        public string FIRMA
        {
            get
            {
                var retorno = _FIRMA;
                _FIRMA = null;
                return retorno;
            }
        }

        public string FOTO
        {
            get
            {
                var retorno = _FOTO;
                _FOTO = null;
                return retorno;
            }
        }

        public string Huella1
        {
            get
            {
                var retorno = _Huella1;
                _Huella1 = null;
                return retorno;
            }
        }

        public string Huella2
        {
            get
            {
                var retorno = _Huella2;
                _Huella2 = null;
                return retorno;
            }
        }

        public string Template
        {
            get
            {
                var retorno = _Template;
                _Template = null;
                return retorno;
            }
        }

        /// <summary>
        /// Person data copied from the enrollment form and returned in slots 1 to 8 of the
        /// enrollment response; Enrolar resets them to empty at its start.
        /// </summary>
        private string Documento { get; set; }
        private string Nombre1 { get; set; }
        private string Nombre2 { get; set; }
        private string Apellido1 { get; set; }
        private string Apellido2 { get; set; }
        private string FechaNacimiento { get; set; }
        private string Sexo { get; set; }
        private string RH { get; set; }

        #endregion

        #region Metodos

        /// <summary>
        /// Metodo del servicio de autenticacion
        /// Todas las capturas de la huella se hacen de forma 
        /// local y de forma ISO
        /// </summary>
        /// <returns></returns>
        public SecureString Autenticar_Ciudadano()
        {
            resultado = "";
            numeroDedo1 = "";
            numeroDedo2 = "";
            serialHuellero = "";

            // Eight slots: 0 result, 1 and 2 finger numbers, 3 local timestamp, 4 scanner serial,
            // 5 template hash, 6 hash of an empty string, 7 checksum.
            var respuesta = CrearDiccionarioRespuesta(8);

            // Starts from the blanked state, so a missing scanner yields empty fields and hashes
            // of empty values.
            EstablecerRespuestaErrorAutenticacion();

            if (ValidarDispositivo())
            {
                var presentador = new AutenticacionPresentador();
                Autenticacion respAutenticacion =
                    presentador.DesplegarFormPrincipal();
                // The serial the form reports replaces the one ValidarDispositivo read.
                resultado = respAutenticacion.Resultado;
                numeroDedo1 = respAutenticacion.NumeroDedo1 == null
                              ? "" : respAutenticacion.NumeroDedo1;
                numeroDedo2 = respAutenticacion.NumeroDedo2 == null
                              ? "" : respAutenticacion.NumeroDedo2;
                serialHuellero = respAutenticacion.SerialHuellero == null
                                 ? "" : respAutenticacion.SerialHuellero;

                // Must run after the finger numbers are set, because it picks captures by
                // comparing each capture's NumeroDedo text with them. On failure it blanks these
                // fields again, so the response then carries empty values.
                ConfigurarPropiedadesAutenticacion(respAutenticacion.Capturas);
            }
            else
            {
                resultado = "";
            }

            //Sha1
            hashTemplate = SecurityUtils.GetSha1(_Template);
            hashRunt = SecurityUtils.GetSha1("");

            //Entrada
            respuesta[0] = resultado;
            respuesta[1] = numeroDedo1;
            respuesta[2] = numeroDedo2;
            respuesta[3] = DateTime.Now.ToString();
            respuesta[4] = serialHuellero;
            respuesta[5] = hashTemplate;
            respuesta[6] = hashRunt;
            // The checksum covers slots 0 to 6. Removing key 7, the last key, keeps the keys
            // contiguous from 0, which CodificarRespuesta requires; slot values "1","2",... are
            // hashed as "<1><2>...".
            respuesta[7] = SecurityUtils.GetSha1(CodificarRespuesta(
                respuesta
                    .Where(s => s.Key != 7)
                    .ToDictionary(p => p.Key, p => p.Value)));

            //SecureString
            SecureString output = SecurityUtils.ConvertStringToSecureString(CodificarRespuesta(respuesta));
            // Locking the SecureString keeps the caller from modifying the returned response.
            output.MakeReadOnly();
            return output;
        }

        public SecureString Enrolar(SecureString INPUT)
        {

            //Inicio
            resultado = "";
            numeroDedo1 = "";
            numeroDedo2 = "";
            serialHuellero = "";
            // Set to empty rather than null, so the read-once properties give empty text after a
            // rejected run.
            _FIRMA = "";
            _BC2D = "";
            _FOTO = "";
            Documento = "";
            Nombre1 = "";
            Nombre2 = "";
            Apellido1 = "";
            Apellido2 = "";
            FechaNacimiento = "";
            Sexo = "";
            RH = "";

            var resultadoEnrolamiento = string.Empty;
            var imagenFoto = string.Empty;
            var imagenFirma = string.Empty;
            var textoBC2D = string.Empty;
            // 21 slots: 0 result, 1 to 8 person data, 9 and 10 finger numbers, 11 timestamp, 12
            // serial read again from the device, 13 to 19 hashes, 20 checksum.
            var respuesta = CrearDiccionarioRespuesta(21);

            EstablecerRespuestaErrorEnrolamiento();
            // Filled with four flags from INPUT that are passed to the form. The run proceeds only
            // when every flag is 0 or 1 and at least one is 1.
            bool[] arrayEntrada;
            //Validar Entrada
            if (ValidarEntradaEnrolamiento(INPUT, out arrayEntrada))
            {

                //Validar Dispositivo
                if (ValidarDispositivo())
                {
                    var presentador = new EnrolamientoPresentador();
                    Enrolamiento respEnrolamiento =
                        presentador.DesplegarFormPrincipal(arrayEntrada);
                    resultadoEnrolamiento = respEnrolamiento.Resultado;
                    resultado = resultadoEnrolamiento;
                    numeroDedo1 = respEnrolamiento.NumeroDedo1 == null
                                    ? "" : respEnrolamiento.NumeroDedo1;
                    numeroDedo2 = respEnrolamiento.NumeroDedo2 == null
                                    ? "" : respEnrolamiento.NumeroDedo2;
                    serialHuellero = respEnrolamiento.SerialHuellero == null
                                        ? "" : respEnrolamiento.SerialHuellero;
                    _FIRMA = imagenFirma = respEnrolamiento.Firma == null
                                ? "" : respEnrolamiento.Firma;
                    _BC2D = textoBC2D = respEnrolamiento.BC2D == null
                                ? "" : respEnrolamiento.BC2D;
                    imagenFoto = string.IsNullOrEmpty(respEnrolamiento.Foto) ? "" : respEnrolamiento.Foto;
                    _FOTO = imagenFoto;
                    Documento = respEnrolamiento.Documento;
                    Nombre1 = respEnrolamiento.Nombre1;
                    Nombre2 = respEnrolamiento.Nombre2;
                    Apellido1 = respEnrolamiento.Apellido1;
                    Apellido2 = respEnrolamiento.Apellido2;
                    FechaNacimiento = respEnrolamiento.FechaNacimiento;
                    Sexo = respEnrolamiento.Sexo;
                    RH = respEnrolamiento.RH;
                    // Converts the templates into _Huella1, _Huella2 and _Template. Where a
                    // matching capture exists, the block below then replaces _Huella1 and _Huella2
                    // with capture images, so Huella1 and Huella2 end up holding images while
                    // Template holds the converted templates.
                    ConfigurarPropiedadesEnrolamiento(respEnrolamiento.Capturas);
                    if (respEnrolamiento.Capturas.Count > 0)
                    {
                        // A conversion that failed has cleared resultado; the response reports that
                        // rather than the form's result.
                        resultadoEnrolamiento = resultado;

                        #region Proceso captura 1

                        // Matching is by string, so numeroDedo1 must equal the exact ToString text
                        // of a capture's NumeroDedo.
                        var capturas1 = respEnrolamiento.Capturas
                            .Where(x => x.NumeroDedo.ToString().Equals(numeroDedo1))
                            .ToList();
                        if (capturas1 != null && capturas1.Count > 0)
                        {
                            //Se toma la primera captura con mejor calidad
                            // Only the highest-quality capture is kept. With equal quality, the
                            // first one in list order wins.
                            _Huella1 = capturas1.OrderByDescending(x => x.Calidad).FirstOrDefault().Imagen;
                        }

                        #endregion

                        #region Proceso captura 2

                        var capturas2 = respEnrolamiento.Capturas
                            .Where(x => x.NumeroDedo.ToString().Equals(numeroDedo2))
                            .ToList();
                        if (capturas2 != null && capturas2.Count > 0)
                        {
                            //Se toma la primera captura con mejor calidad
                            _Huella2 = capturas2.OrderByDescending(x => x.Calidad).FirstOrDefault().Imagen;
                        }

                        #endregion
                    }
                }
                else
                {
                    resultado = "";
                }

                //Sha1
                hashHuella1 = SecurityUtils.GetSha1(_Huella1);
                hashHuella2 = SecurityUtils.GetSha1(_Huella2);
                hashTemplate = SecurityUtils.GetSha1(_Template);
                hashRunt = SecurityUtils.GetSha1("");
            }

            // Reapplied because the error reset inside ConfigurarPropiedadesEnrolamiento blanks
            // _FOTO, _FIRMA and _BC2D after they were set above.
            _FOTO = imagenFoto;
            _FIRMA = imagenFirma;
            _BC2D = textoBC2D;
            //Entrada
            respuesta[0] = resultadoEnrolamiento;
            respuesta[1] = Documento;
            respuesta[2] = Nombre1;
            respuesta[3] = Nombre2;
            respuesta[4] = Apellido1;
            respuesta[5] = Apellido2;
            respuesta[6] = FechaNacimiento;
            respuesta[7] = Sexo;
            respuesta[8] = RH;
            respuesta[9] = numeroDedo1;
            respuesta[10] = numeroDedo2;
            respuesta[11] = DateTime.Now.ToString();
            // Reads the serial from the device again instead of using serialHuellero. It has to
            // come before DetenerHuellero at the end, which releases the scanner.
            respuesta[12] = ObtenerSerial();
            respuesta[13] = hashHuella1;
            respuesta[14] = hashHuella2;
            respuesta[15] = hashTemplate;
            // Slots 16 to 18 are hashed even for rejected input, in which case they are hashes of
            // empty values.
            respuesta[16] = SecurityUtils.GetSha1(imagenFoto);
            respuesta[17] = SecurityUtils.GetSha1(_FIRMA);
            respuesta[18] = SecurityUtils.GetSha1(_BC2D);
            respuesta[19] = hashRunt;
            // The checksum covers slots 0 to 19, encoded the same way as the full response.
            respuesta[20] = SecurityUtils.GetSha1(CodificarRespuesta(
                                respuesta.Where(s => s.Key != 20)
                                         .ToDictionary(p => p.Key, p => p.Value)));
            
            SecureString output = SecurityUtils.ConvertStringToSecureString(CodificarRespuesta(respuesta));
            output.MakeReadOnly();
            // The scanner is released after every enrollment, so the next ValidarDispositivo
            // builds a new one.
            DetenerHuellero();
            return output;
        }

        /// <summary>
        /// Configurar las propiedades (Enrolamiento)
        /// </summary>
        /// <param name="listaCapturas">Capturas de las huellas</param>
        private void ConfigurarPropiedadesEnrolamiento(List<Captura> listaCapturas)
        {
            // Any exception is caught and turned into the blanked error state, including a
            // template too short for its minutiae count or a coordinate out of range in
            // GetRuntTemplate.
            try
            {
                if (listaCapturas != null && listaCapturas.Count > 0)
                {
                    #region Procesar Captura 1

                    var capturas1 = listaCapturas
                        .Where(c => c.NumeroDedo.ToString().Equals(numeroDedo1))
                        .ToList();

                    var capturas2 = listaCapturas
                        .Where(c => c.NumeroDedo.ToString().Equals(numeroDedo2))
                        .ToList();


                    byte[] templateRunt1 = new byte[] { };
                    byte[] templateRunt2 = new byte[] { };
                    if (capturas1 != null && capturas1.Count() > 0)
                    {
                        // The capture with the highest Calidad wins. OrderByDescending is stable,
                        // so among equal qualities the first one in list order is taken.
                        var template1 = capturas1.OrderByDescending(x => x.Calidad).FirstOrDefault().Template;
                        templateRunt1 = GetRuntTemplate(template1);
                        _Huella1 = Convert.ToBase64String(templateRunt1);
                    }

                    #endregion

                    #region Procesar Captura 2

                    if (capturas2 != null && capturas2.Count() > 0)
                    {
                        var template2 = capturas2.OrderByDescending(x => x.Calidad).FirstOrDefault().Template;
                        templateRunt2 = GetRuntTemplate(template2);
                        _Huella2 = Convert.ToBase64String(templateRunt2);
                    }
                    #endregion

                    // Each converted template keeps its own two-byte length header, so the result
                    // is two length-prefixed blocks, and a finger with no capture adds nothing.
                    // For example, 20 and 15 minutiae give 102 + 77 = 179 bytes.
                    var templateCombinado = templateRunt1.Concat(templateRunt2).ToArray();
                    _Template = Convert.ToBase64String(templateCombinado);
                }
                else
                {
                    // An empty capture list resets the fields only when the form reported "1"; any
                    // other result is left as is.
                    if (resultado.Equals("1"))
                    {
                        EstablecerRespuestaErrorEnrolamiento();
                    }
                }
            }
            catch (Exception)
            {
                EstablecerRespuestaErrorEnrolamiento();
            }

        }

        /// <summary>
        /// Configurar las propiedades (Autenticacion)
        /// </summary>
        /// <param name="listaCapturas">Capturas de las huellas</param>
        private void ConfigurarPropiedadesAutenticacion(List<Captura> listaCapturas)
        {
            // Same selection and conversion as ConfigurarPropiedadesEnrolamiento, but failures
            // fall back to the authentication reset.
            try
            {
                if (listaCapturas != null && listaCapturas.Count > 0)
                {
                    #region Procesar Captura 1

                    var capturas1 = listaCapturas
                        .Where(c => c.NumeroDedo.ToString().Equals(numeroDedo1))
                        .ToList();

                    var capturas2 = listaCapturas
                        .Where(c => c.NumeroDedo.ToString().Equals(numeroDedo2))
                        .ToList();


                    byte[] templateRunt1 = new byte[] { };
                    byte[] templateRunt2 = new byte[] { };
                    if (capturas1 != null && capturas1.Count() > 0)
                    {
                        var template1 = capturas1.OrderByDescending(x => x.Calidad).FirstOrDefault().Template;
                        templateRunt1 = GetRuntTemplate(template1);
                        _Huella1 = Convert.ToBase64String(templateRunt1);
                    }

                    #endregion

                    #region Procesar Captura 2

                    if (capturas2 != null && capturas2.Count() > 0)
                    {
                        var template2 = capturas2.OrderByDescending(x => x.Calidad).FirstOrDefault().Template;
                        templateRunt2 = GetRuntTemplate(template2);
                        _Huella2 = Convert.ToBase64String(templateRunt2);
                    }
                    #endregion

                    // Autenticar_Ciudadano hashes this combined _Template into slot 5.
                    var templateCombinado = templateRunt1.Concat(templateRunt2).ToArray();
                    _Template = Convert.ToBase64String(templateCombinado);
                }
                else
                {
                    if (resultado.Equals("1"))
                    {
                        EstablecerRespuestaErrorAutenticacion();
                    }
                }
            }
            catch (Exception)
            {
                EstablecerRespuestaErrorAutenticacion();
            }

        }

        /// <summary>
        /// Metodo para convertir un template
        /// </summary>
        /// <param name="localTemplate"></param>
        /// <returns></returns>
        private byte[] GetRuntTemplate(byte[] localTemplate)
        {
            // Verificar la cantidad de minucias
            int tamanhoMinucias = localTemplate[27];

            // Creacion de longitud de array
            byte[] colaboradorTemplate = new byte[(tamanhoMinucias * 5) + 2];

            // Asignacion del tamano
            var tamanhoBytes = Convert.ToByte((tamanhoMinucias * 5) % 256);
            // The header is the payload length count*5 as a 16-bit value, low byte first. For
            // example, 60 minutiae give 300 bytes, so the header is [44, 1].
            colaboradorTemplate[0] = tamanhoBytes;
            var tamanhoBytes2 = Convert.ToByte((tamanhoMinucias * 5) / 256);
            colaboradorTemplate[1] = tamanhoBytes2;

            // Longitud de minucias inicial
            var aux = 2;

            // Posición inicial de minucias en local template
            var posicion = 28;
            // Input minutiae are 6 bytes each starting at offset 28; all six are read, but the
            // sixth is not copied. The input must hold at least 28 + 6*count bytes, or indexing
            // throws.
            for (int i = 0; i < tamanhoMinucias; i++)
            {
                var minucia = new byte[6];
                minucia[0] = localTemplate[posicion++];
                minucia[1] = localTemplate[posicion++];
                minucia[2] = localTemplate[posicion++];
                minucia[3] = localTemplate[posicion++];
                minucia[4] = localTemplate[posicion++];
                minucia[5] = localTemplate[posicion++];

                var minuciaConvert = new byte[5];
                // The top two bits of byte 0 are the type. x and y are 14-bit values built from
                // the low six bits of one byte and the full byte after it.
                var tipoMinucia = (minucia[0] & 192) >> 6;
                var x = ((minucia[0] & 63) * 256) + minucia[1];
                var y = ((minucia[2] & 63) * 256) + minucia[3];
                var angulo = minucia[4];
                // Coordinates are scaled by 5.08 and rounded, to even at midpoints.
                // Convert.ToInt16 throws above 32767, so any x or y above 6450 aborts the
                // conversion.
                var xActualiza = Convert.ToInt16(Math.Round(x * 5.08));
                var yActualiza = Convert.ToInt16(Math.Round(y * 5.08));
                // Example: input bytes 0x41 and 0x10 give type 1 and x 272. 272*5.08 = 1381.76
                // rounds to 1382 = 0x0566, so output bytes 0 and 1 are 0x45 and 0x66.
                var tipoMinuciaInt = BitConverter.GetBytes(tipoMinucia << 6)[0];
                // On little-endian hardware BitConverter index 1 is the high byte and index 0 the
                // low byte, so x and y are written high byte first, unlike the header.
                minuciaConvert[0] = BitConverter.GetBytes(tipoMinuciaInt | BitConverter.GetBytes(xActualiza)[1])[0];
                minuciaConvert[1] = BitConverter.GetBytes(xActualiza)[0];
                minuciaConvert[2] = BitConverter.GetBytes(yActualiza)[1];
                minuciaConvert[3] = BitConverter.GetBytes(yActualiza)[0];
                // The angle byte is copied unchanged.
                minuciaConvert[4] = BitConverter.GetBytes(angulo)[0];
                colaboradorTemplate[aux++] = minuciaConvert[0];
                colaboradorTemplate[aux++] = minuciaConvert[1];
                colaboradorTemplate[aux++] = minuciaConvert[2];
                colaboradorTemplate[aux++] = minuciaConvert[3];
                colaboradorTemplate[aux++] = minuciaConvert[4];
            }
            return colaboradorTemplate;
        }

        /// <summary>
        /// Returns true only when a current scanner is found and the device count is above zero; in
        /// that case serialHuellero holds its serial.
        /// </summary>
        public bool ValidarDispositivo()
        {
            if (mHidScanner == null)
            {
                // The same scanner object is reused across calls until DetenerHuellero releases
                // it.
                mHidScanner = new HidScanner();
            }

            HidScanner device;
            if (!ScannerUtil.GetCurrentScanner(mHidScanner, out device))
            {
                return false;
            }
            // Cleared only after a current scanner is found; on the early false return,
            // serialHuellero keeps its earlier value.
            serialHuellero = "";
            if (mHidScanner.GetDeviceCount() > 0)
            {
                serialHuellero = ScannerUtil.GetSerial(device);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Keys run from 0 to tamanho-1, each mapped to an empty string, so every slot encodes even
        /// if it is never filled.
        /// </summary>
        private Dictionary<int, string> CrearDiccionarioRespuesta(int tamanho)
        {
            Dictionary<int, string> diccionario = new Dictionary<int, string>();
            for (int i = 0; i < tamanho; i++)
            {
                diccionario.Add(i, "");
            }
            return diccionario;
        }

        /// <summary>
        /// Concatenates the values in key order, each as &lt;value&gt;. Keys must run from 0 to
        /// Count-1, or the lookup throws; {0:"1",1:"3"} gives "&lt;1&gt;&lt;3&gt;". Values are
        /// written as is.
        /// </summary>
        private string CodificarRespuesta(Dictionary<int, string> diccionario)
        {
            string salida = "";
            for (int i = 0; i < diccionario.Count; i++)
            {
                salida += "<" + diccionario[i] + ">";
            }
            return salida;
        }

        private bool ValidarEntradaEnrolamiento(SecureString input, out bool[] arrayEntrada)
        {
            try
            {
                var valido = false;
                arrayEntrada = new bool[4];
                // Expects text such as "<1><0><0><1>". Removing every '>' and then the first
                // character gives "1<0<0<1", which splits into four flags.
                string[] arrayInput = SecurityUtils.ConvertSecureStringToString(input).Replace(">", "").Substring(1).Split('<');
                // Any count other than four falls through and returns false, with all flags false.
                if (arrayInput.Length == 4)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (arrayInput[i].Equals("1") || arrayInput[i].Equals("0"))
                        {
                            if (arrayInput[i].Equals("1"))
                            {
                                arrayEntrada[i] = true;
                                valido = true;
                            }
                        }
                        else
                        {
                            // A value other than 0 or 1 discards any flags already set and rejects
                            // the input.
                            arrayEntrada = new bool[4];
                            return false;
                        }
                    }
                }
                // Input of all zeros returns false, even though every flag is well formed.
                return valido;
            }
            catch (Exception)
            {
                // Any exception rejects the input, for example Substring on empty text.
                arrayEntrada = new bool[4];
                return false;
            }
        }

        /// <summary>
        /// Blanks every result, hash and capture field to empty strings rather than null, so later
        /// hashing and encoding see empty text.
        /// </summary>
        private void EstablecerRespuestaErrorEnrolamiento()
        {
            resultado = "";
            numeroDedo1 = "";
            numeroDedo2 = "";
            serialHuellero = "";
            hashHuella1 = "";
            hashHuella2 = "";
            hashTemplate = "";
            hashRunt = "";
            _Huella1 = "";
            _Huella2 = "";
            _Template = "";
            _BC2D = "";
            _FIRMA = "";
            _FOTO = "";
        }

        /// <summary>
        /// Resets the same fields to the same values as the enrollment reset; it serves the
        /// authentication path.
        /// </summary>
        private void EstablecerRespuestaErrorAutenticacion()
        {
            resultado = "";
            numeroDedo1 = "";
            numeroDedo2 = "";
            serialHuellero = "";
            hashHuella1 = "";
            hashHuella2 = "";
            hashTemplate = "";
            hashRunt = "";
            _Huella1 = "";
            _Huella2 = "";
            _Template = "";
            _BC2D = "";
            _FIRMA = "";
            _FOTO = "";
        }

        /// <summary>
        /// Works like ValidarDispositivo but leaves serialHuellero untouched, and returns empty
        /// text when no scanner is found.
        /// </summary>
        private string ObtenerSerial()
        {
            if (mHidScanner == null)
            {
                mHidScanner = new HidScanner();
            }

            HidScanner device;
            if (ScannerUtil.GetCurrentScanner(mHidScanner, out device) &&
                mHidScanner.GetDeviceCount() > 0)
            {
                return ScannerUtil.GetSerial(device);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Does nothing to a scanner that was never created. Setting the field to null makes the
        /// next device check create a new HidScanner.
        /// </summary>
        private void DetenerHuellero()
        {
            if (mHidScanner != null)
            {
                mHidScanner.Dispose();
            }
            mHidScanner = null;
        }
        #endregion
    }
}
