/*
 * Runs a modal dialog that collects up to four captures and exposes the results as public
 * properties: a 2D barcode read from an ID card through a barcode scanner, a signature from a
 * signature pad, a photo from a child form, and fingerprints from another child form. The caller
 * sets Entrada, whose setter hides the panels that are not needed, shifts the rest left and
 * enables only the matching capture buttons. Each capture button clears its success flag, runs its
 * device or dialog, stores the result (Base64 images or decoded card fields) and then calls
 * AnalizarRespuesta. AnalizarRespuesta enables Aceptar and sets Resultado to "1" only when every
 * required capture has succeeded. Aceptar keeps the results; any other close clears them, and both
 * paths try to close the scanner connection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using eSign3;
using System.Runtime.InteropServices;
using CoreScanner;

namespace SOLVERIX.S20.Presentacion.UI.WinForms
{
    public partial class FrmCapturaBase : Form, Vistas.IAutenticacionView, Vistas.IEnrolamientoView
    {        
        /// <summary>
        /// Status value from getReportLine that FinalizarCapturaFirma treats as a completed
        /// signature; any other value counts as a failed capture.
        /// </summary>
        private static readonly int SIGNATURE_COMPLETE_STATUS_OK = 1;

        /// <summary>
        /// A new object is created on each signature click, and FinalizarCapturaFirma reads the GIF
        /// from that same instance, so the two must run in that order.
        /// </summary>
        private eSign3.esCapture _epadCapture;
        /// <summary>
        /// Connection opened by the most recent BC2D click. It stays open so that barcode events
        /// can arrive later. It is closed on Aceptar, on a clearing close, or before the next BC2D
        /// click opens a new one.
        /// </summary>
        private CCoreScanner cCoreScannerClass;
        /// <summary>
        /// Each of these four flags is set to false when its capture starts and to true only on
        /// success. AnalizarRespuesta reads them, so a failed retry cancels an earlier success.
        /// </summary>
        private bool capturaHuellasExitosa;
        private bool capturaFotoExitosa;
        private bool capturaFirmaExitosa;
        private bool capturaBC2DExitosa;

        /// <summary>
        /// Index order is [0] BC2D, [1] signature, [2] photo, [3] fingerprints. The setter and
        /// AnalizarRespuesta both read indexes 0 to 3, so the array needs at least four elements
        /// and must be set before any capture button is used.
        /// </summary>
        private bool[] _Entrada;
        public bool[] Entrada
        {
            get { return _Entrada; }
            set
            {
                _Entrada = value;                

                // Each hidden panel shifts every panel to its right left by that panel's designer
                // width. For example, hiding BC2D (301) moves the signature box from 325 to 24,
                // the photo box from 678 to 377 and the fingerprint box from 891 to 590. The
                // shifts work from the current positions and Width, so they add up again if the
                // property is set a second time.
                if (!value[0])
                {                    
                    this.gbBC2D.Visible = false;
                    this.Width -= 301;
                    this.gbFirma.Location = new Point(this.gbFirma.Location.X - 301, this.gbFoto.Location.Y);
                    this.gbFoto.Location = new Point(this.gbFoto.Location.X - 301, this.gbFoto.Location.Y);
                    this.gbHuella.Location = new Point(this.gbHuella.Location.X - 301, this.gbBC2D.Location.Y);
                }
                // With BC2D also hidden, this second shift takes the photo box from 377 to 30 and
                // the fingerprint box from 590 to 243, so the next visible box again sits near the
                // left edge.
                if (!value[1])
                {
                    this.gbFirma.Visible = false;
                    this.Width -= 347;
                    this.gbFoto.Location = new Point(this.gbFoto.Location.X - 347, this.gbFoto.Location.Y);
                    this.gbHuella.Location = new Point(this.gbHuella.Location.X - 347, this.gbBC2D.Location.Y);
                }
                if (!value[2])
                {
                    this.gbFoto.Visible = false;
                    this.Width -= 207;
                    this.gbHuella.Location = new Point(this.gbHuella.Location.X - 207, this.gbBC2D.Location.Y);
                }
                if (!value[3])
                {
                    this.gbHuella.Visible = false;
                    this.Width -= 382;
                }

                // The total of all four panel widths is 1237, so this clamp applies when every
                // panel is hidden. It can also apply when only the 207-wide photo box is left,
                // since the client width is then 1287 − 1030 = 257 plus the frame. The 15 px nudge
                // only moves the photo box.
                if (this.Width < 300)
                {
                    this.gbFoto.Location = new Point(this.gbFoto.Location.X + 15, this.gbFoto.Location.Y);
                    this.Width = 300;
                }
                
                // Both buttons are centred on the new Width: Aceptar's right edge ends 15 px left
                // of the centre and Cancelar starts 15 px right of it, which leaves a 30 px gap.
                this.btnAceptar.Location = new Point((this.Width / 2) - (this.btnAceptar.Width + 15), this.btnAceptar.Location.Y);
                this.btnCancelar.Location = new Point((this.Width / 2) + 15, this.btnCancelar.Location.Y);
                this.btnCapturarBC2D.Enabled = value[0];
                this.btnCapturarFirma.Enabled = value[1];
                this.btnCapturarFoto.Enabled = value[2];
                this.btnCapturarHuellas.Enabled = value[3];                
            }
        }

        public FrmCapturaBase()
        {
            InitializeComponent();
        }

        #region Propiedades
        /// <summary>
        /// These are the results the caller reads after ShowDialog. After a successful capture,
        /// Firma, Foto and BC2D hold Base64 text. Resultado is "1" only when every required capture
        /// is complete, and "0" otherwise.
        /// </summary>
        public List<Negocio.Entidades.Captura> Capturas { get; set; }
        public string Resultado { get; set; }
        public string SerialHuellero { get; set; }
        public string NumeroDedo1 { get; set; }
        public string NumeroDedo2 { get; set; }
        public string Firma { get; set; }
        public string BC2D { get; set; }
        public string Foto { get; set; }
        public string Documento { get; set; }
        public string Nombre1 { get; set; }
        public string Nombre2 { get; set; }
        public string Apellido1 { get; set; }
        public string Apellido2 { get; set; }
        public string FechaNacimiento { get; set; }
        public string Sexo { get; set; }
        public string RH { get; set; }
        /// <summary>
        /// This value is passed to the fingerprint selection form when it opens.
        /// </summary>
        public int Operacion { get; set; }
        #endregion

        #region Pagina
        private void FrmCapturaBase_Load(object sender, EventArgs e)
        {
            // Aceptar starts disabled and is enabled only when AnalizarRespuesta finds every
            // capture required by Entrada.
            this.Capturas = null;
            this.btnAceptar.Enabled = false;
        }
        #endregion

        #region Botones
        private void btnCapturarHuellas_Click(object sender, EventArgs e)
        {            
            this.pbxDerecha.Image = null;
            this.pbxIzquierda.Image = null;
            this.capturaHuellasExitosa = false;           
            FrmSeleccionHuellas frmHuella = new FrmSeleccionHuellas();
            frmHuella.Operacion = Operacion;
            frmHuella.ShowDialog();

            // The reader serial is copied from the child form whether or not any fingerprint was
            // captured.
            this.SerialHuellero = frmHuella.SerialHuellero;

            if (frmHuella.Capturas != null && frmHuella.Capturas.Count > 0)
            {
                this.capturaHuellasExitosa = true;
                this.Capturas = frmHuella.Capturas;
                // Finger numbers 6 to 10 count as the left hand and 1 to 5 as the right; for each
                // hand the first matching capture in list order is shown. One hand alone is enough
                // to set the success flag. A hand with no capture keeps an empty picture, and its
                // NumeroDedo keeps its previous value.
                var izquierda = this.Capturas.FirstOrDefault((s) => s.NumeroDedo >= 6 && s.NumeroDedo <= 10);
                var derecha = this.Capturas.FirstOrDefault((s) => s.NumeroDedo >= 1 && s.NumeroDedo <= 5);
                    
                if (izquierda != null)
                {
                    // The Imagen text is decoded from Base64 and wrapped in a new Bitmap, and that
                    // Bitmap is what goes into the picture box.
                    Byte[] bytes = Convert.FromBase64String(izquierda.Imagen);
                    this.pbxIzquierda.Image = new Bitmap(Image.FromStream(new MemoryStream(bytes)));
                    NumeroDedo2 = izquierda.NumeroDedo.ToString();
                }

                if (derecha != null)
                {
                    Byte[] bytes = Convert.FromBase64String(derecha.Imagen);
                    this.pbxDerecha.Image = new Bitmap(Image.FromStream(new MemoryStream(bytes)));
                    NumeroDedo1 = derecha.NumeroDedo.ToString();
                }
            }
            else
            {
                // When no fingerprints come back, both finger numbers and Capturas are cleared, so
                // stale data from an earlier attempt is not left for the caller.
                this.Capturas = null;
                NumeroDedo1 = "";
                NumeroDedo2 = "";
            }

            this.AnalizarRespuesta();            
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Resultado = "0";
            this.Capturas = null;
            NumeroDedo1 = "";
            NumeroDedo2 = "";
            Firma = "";
            BC2D = "";
            Documento = "";
            Nombre1 = "";
            Nombre2 = "";
            Apellido1 = "";
            Apellido2 = "";
            FechaNacimiento = "";
            Sexo = "";
            RH = "";
            Foto = "";
            // Close raises FormClosing. Because DialogResult is not OK at that point, the handler
            // clears the results again and also tries to close the scanner connection.
            this.Close();            
        }

        /// <summary>
        /// Accept ends the dialog with DialogResult OK, so the caller can still read the
        /// properties; any other close runs FormClosing and clears them.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // If BC2D was never clicked the field is null, and the empty catch also absorbs that
            // exception. Setting DialogResult afterwards is what closes the modal form.
            try
            {
                int opStatus;
                cCoreScannerClass.Close(0, out opStatus);
            }
            catch (Exception)
            { 
            
            }
            this.DialogResult = DialogResult.OK;
        }

        private void FrmCapturaBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close with a known reason, including the X button, resets every result to empty
            // and Resultado to "0". After a capture session, only a form accepted with
            // DialogResult OK keeps its data (Mono raises FormClosing for it with UserClosing).
            if (e.CloseReason != CloseReason.None && this.DialogResult != DialogResult.OK)
            {
                try
                {
                    // This is the same scanner shutdown as on Aceptar, so a clearing close also
                    // ends the barcode connection.
                    int opStatus;
                    cCoreScannerClass.Close(0, out opStatus);
                }
                catch (Exception)
                {

                }
                this.Resultado = "0";
                this.Capturas = null;
                NumeroDedo1 = "";
                NumeroDedo2 = "";
                Firma = "";
                BC2D = "";
                Documento = "";
                Nombre1 = "";
                Nombre2 = "";
                Apellido1 = "";
                Apellido2 = "";
                FechaNacimiento = "";
                Sexo = "";
                RH = "";
                Foto = "";
            }
        }
        #endregion

        #region metodos WinForm Huella
        private void FinalizarCapturaFirma(int bSignStatus)
        {            
            // On success the pad image is fetched as a 260 × 178 GIF, which matches the bitmap
            // size set in btnCapturarFirma. The image is stored as Base64 and shown in the picture
            // box.
            if (SIGNATURE_COMPLETE_STATUS_OK == bSignStatus)
            {
                Byte[] imageBytes = (Byte[])((IesCapture)_epadCapture).GetImageBytes(260, 178, FILETYPE.GIF, 100, 0);
                Firma = Convert.ToBase64String(imageBytes);
                capturaFirmaExitosa = true;                
                this.pbxFirma.Image = new Bitmap(Image.FromStream(new MemoryStream(imageBytes)));
            }
            else
            {
                // The success flag is not set here, so it stays false from the start of
                // btnCapturarFirma_Click and Aceptar remains blocked if a signature is required.
                Firma = "";
            }
            this.AnalizarRespuesta();
        }
        private void OnBarcodeEvent(short eventType, ref string pscanData)
        {            
            BC2D = "";
            Documento = "";
            Nombre1 = "";
            Nombre2 = "";
            Apellido1 = "";
            Apellido2 = "";
            FechaNacimiento = "";
            Sexo = "";
            RH = "";            
            // A new scan undoes the earlier one until it is read as a card.
            this.capturaBC2DExitosa = false;

            // Must run before the Invoke block, which reads the raw text that ShowBarcodeLabel
            // leaves in BC2D. If the XML fails to parse, BC2D is empty.
            ShowBarcodeLabel(pscanData);
            // Invoke runs this block on the form's UI thread, which the text boxes require. The
            // field clearing above runs on the caller's thread.
            this.Invoke(new MethodInvoker(() =>
            {                
                // Fixed offsets into the decoded barcode string: document is chars 48-57, surnames
                // 58-80 and 81-103, given names 104-126 and 127-149, sex at 151, birth date
                // 152-159 as yyyy mm dd, blood type 166-167. A string shorter than 168 chars is
                // no card: the fields stay empty and Accept follows the failed capture.
                if (BC2D.Length < 168)
                {
                    this.AnalizarRespuesta();
                    return;
                }
                // TrimStart removes leading zeros from the 10-character document field, so
                // "0012345678" becomes "12345678". Name fields have trailing NUL characters and
                // then trailing spaces removed, with "¥" replaced by "Ñ".
                this.txtDocumento.Text = BC2D.Substring(48, 10).TrimStart('0');
                this.txtNombre1.Text = BC2D.Substring(104, 23).TrimEnd('\0').Replace("¥", "Ñ").TrimEnd();
                this.txtNombre2.Text = BC2D.Substring(127, 23).TrimEnd('\0').Replace("¥", "Ñ").TrimEnd();
                this.txtApellido1.Text = BC2D.Substring(58, 23).TrimEnd('\0').Replace("¥", "Ñ").TrimEnd();
                this.txtApellido2.Text = BC2D.Substring(81, 23).TrimEnd('\0').Replace("¥", "Ñ").TrimEnd();
                // The eight date characters are split 4/2/2, so "19850312" at offset 152 is shown
                // as "1985/03/12".
                this.txtFechaNacimiento.Text = BC2D.Substring(152, 4) + '/'
                                    + BC2D.Substring(156, 2) + '/'
                                    + BC2D.Substring(158, 2);
                this.txtSexo.Text = BC2D.Substring(151, 1);
                this.txtRh.Text = BC2D.Substring(166, 2);
                Documento = this.txtDocumento.Text;
                Nombre1 = this.txtNombre1.Text;
                Nombre2 = this.txtNombre2.Text;
                Apellido1 = this.txtApellido1.Text;
                Apellido2 = this.txtApellido2.Text;
                FechaNacimiento = this.txtFechaNacimiento.Text;
                Sexo = this.txtSexo.Text;
                RH = this.txtRh.Text;
                this.capturaBC2DExitosa = true;
                // After a successful read BC2D is replaced by the Base64 of its UTF-8 bytes, so
                // the caller receives the encoded form and not the raw card text.
                BC2D = Convert.ToBase64String(Encoding.UTF8.GetBytes(BC2D));
                this.AnalizarRespuesta(); 
            }));
        }
        private void ShowBarcodeLabel(string strXml)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // A null XmlResolver stops LoadXml from fetching any external resource referenced
                // by the scanner's XML.
                doc.XmlResolver = null;
                doc.LoadXml(strXml);
                BC2D = string.Empty;
                // Only the first datalabel element is read. If it is missing, Item(0) is null and
                // the resulting exception is caught below, which leaves BC2D empty.
                string strLabel = doc.DocumentElement.GetElementsByTagName("datalabel").Item(0).InnerText;
                string strCodeType = doc.DocumentElement.GetElementsByTagName("datatype").Item(0).InnerText;
                // The label is a list of hex codes separated by spaces, each turned into one
                // character, so "41 42 43" becomes "ABC". Reading stops at the first empty token,
                // such as one produced by a double or trailing space. A token that is not valid
                // hex throws and clears the whole result.
                foreach (string s in strLabel.Split(' '))
                {
                    if (string.IsNullOrEmpty(s))
                    {
                        break;
                    }
                    BC2D += Convert.ToChar(Convert.ToInt32(s, 16));
                }
            }
            catch (Exception)
            {
                BC2D = string.Empty;
            }
        }
        #endregion

        #region metodos WinForm Foto
        private static Image cropImage(Image img, Rectangle cropArea)
        {
            // The image is first copied into a Bitmap so that Clone can cut out cropArea while
            // keeping that Bitmap's pixel format.
            Bitmap bmpImage = new Bitmap(img);
            return bmpImage.Clone(cropArea, bmpImage.PixelFormat);
        }
        public static byte[] ImageToByte(System.Drawing.Image img)
        {
            System.Drawing.ImageConverter ic = new System.Drawing.ImageConverter();
            // ImageConverter serializes the image to a byte array, so the result can be stored or
            // encoded like the other captures.
            return (byte[])ic.ConvertTo(img, typeof(byte[]));
        }
        private static Image RotateImage(Image img, float rotationAngle)
        {
            //create an empty Bitmap image
            Bitmap bmp = new Bitmap(img.Width, img.Height);

            //turn the Bitmap into a Graphics object
            Graphics gfx = Graphics.FromImage(bmp);

            //now we set the rotation point to the center of our image
            gfx.TranslateTransform((float)bmp.Width / 2, (float)bmp.Height / 2);

            //now rotate the image
            gfx.RotateTransform(rotationAngle);

            // Translating back after the rotation makes the image turn about its centre while
            // still being drawn at (0, 0). The output keeps the original width and height, so
            // corners that rotate outside those bounds are clipped, for example at 45 degrees.
            gfx.TranslateTransform(-(float)bmp.Width / 2, -(float)bmp.Height / 2);

            //set the InterpolationMode to HighQualityBicubic so to ensure a high
            //quality image once it is transformed to the specified size
            gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;

            //now draw our new image onto the graphics object
            gfx.DrawImage(img, new Point(0, 0));

            //dispose of our Graphics object
            gfx.Dispose();

            //return the image
            return bmp;
        }
        #endregion

        #region metodos eventos
        private void btnCapturarFoto_Click(object sender, EventArgs e)
        {
            CapturePhotoForm capturePhotoForm = new CapturePhotoForm();
            this.capturaFotoExitosa = false;
            capturePhotoForm.ShowDialog();            
            // If the photo form returns null the value becomes an empty string. Decoding an empty
            // string gives an empty array, so the decode before the empty check does not throw.
            Foto = capturePhotoForm.ImageBase64 != null ? capturePhotoForm.ImageBase64 : "";
            Byte[] imageBytes = Convert.FromBase64String(Foto);
            if (!String.IsNullOrEmpty(Foto))
            {
                this.capturaFotoExitosa = true;
                // The decoded photo bytes are shown through a new Bitmap. An empty result clears
                // the picture instead.
                this.pbxFoto.Image = new Bitmap(Image.FromStream(new MemoryStream(imageBytes)));
            }
            else
            {
                this.pbxFoto.Image = null;
            }
            this.AnalizarRespuesta();  
        }
        #endregion

        void AnalizarRespuesta()
        {
            bool capturasCompletas = true;            
            // Only captures marked true in Entrada are checked. For example, with Entrada {true,
            // false, false, true}, a card read without fingerprints leaves Aceptar disabled and
            // Resultado "0".
            if (Entrada[0] && !capturaBC2DExitosa) //BC2D
            {                
                capturasCompletas = false;
            }
            if (Entrada[1] && !capturaFirmaExitosa) //Firma
            {
                capturasCompletas = false;
            }
            if (Entrada[2] && !capturaFotoExitosa) //Foto
            {
                capturasCompletas = false;
            }
            if (Entrada[3] && !capturaHuellasExitosa) //Huellas
            {
                capturasCompletas = false;
            }            
            this.btnAceptar.Enabled = capturasCompletas;
            if (capturasCompletas)
            {
                Resultado = "1";
                // Focus moves to Aceptar once everything required is captured, so pressing Enter
                // or Space accepts the dialog.
                this.btnAceptar.Focus();
            }
            else
            {
                Resultado = "0";
            }
        }

        private void btnCapturarBC2D_Click(object sender, EventArgs e)
        {
            CCoreScanner ScannerObj;
            int status;
            short scannerType = 1;
            try
            {
                // The connection a previous click opened is closed before a new one is opened.
                cCoreScannerClass?.Close(0, out status);
                // The new scanner is kept in the field so that Aceptar and FormClosing can close
                // it later.
                ScannerObj = cCoreScannerClass = new CCoreScanner();
                ////Initialize connection with core scanner driver
                ScannerObj.Open(0, scannerType, out status);
                // The barcode handler is attached to each new scanner object. Results arrive later
                // through OnBarcodeEvent, not from this method.
                ScannerObj.BarcodeEvent += OnBarcodeEvent;
                int nResult;
                int numberOfScannerTypes = 1;
                short[] scannerTypes = new short[1];
                scannerTypes[0] = SCANNER_TYPES.SCANNER_TYPES_ALL;
                ////Enable all barcode types
                ScannerObj.ExecCommand(12005, ref scannerTypes, ref numberOfScannerTypes, out nResult);

                string barCodeTypesInputXml;
                barCodeTypesInputXml = "<inArgs></inArgs>";
                var barCodeTypesOutputXml = string.Empty;
                ////Enable barcode type in general settings
                ScannerObj.ExecCommand(40006, ref barCodeTypesInputXml, out barCodeTypesOutputXml, out status);

                // This command sends a single integer argument wrapped in the same inArgs/cmdArgs
                // XML envelope used by the other calls. Its output is written back into the same
                // string.
                string sXMLpnd = "<inArgs>" + "<cmdArgs>" + "<arg-int>2</arg-int>"
                                + "</cmdArgs></inArgs>";
                ScannerObj.ExecCommand(12006, ref sXMLpnd, out sXMLpnd, out status);

                int retVal = Convert.ToInt32(SCANNER_TYPES.SCANNER_TYPES_ALL);
                int option = 1;

                string inXml = "<inArgs><scannerID>1</scannerID></inArgs>";
                string outXml;
                ScannerObj.AimType(status, retVal);

                ScannerObj.ExecCommand(option, ref inXml, out outXml, out status);
            }
            catch (Exception ex)
            {
                // Any failure while opening or configuring the scanner is shown to the user with
                // the full exception text, and no capture flag is changed.
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnCapturarFirma_Click(object sender, EventArgs e)
        {
            this.pbxFirma.Image = null;
            // The picture and the flag are cleared before the pad is used, so a failed attempt
            // leaves the signature marked as not captured.
            this.capturaFirmaExitosa = false;
            stPadConfig padConfig = new stPadConfig();
            stBitmapConfig bitmapConfig = new stBitmapConfig();
            stSignatureData signatureData = new stSignatureData();
            byte bSignStatus;
            IDisplay epadDisplay = null;
            _epadCapture = new eSign3.esCapture();
            PadConsts consts;
            uint uiStatus;
            byte[] reportTxt;

            padConfig.bPenDownWidth = 25;
            padConfig.bPenDownColor = 255;
            padConfig.uiPenMoveTimeout = 0;
            padConfig.uiPenDownTimeout = 0;
            padConfig.uiPenUpTimeout = 0;
            padConfig.bPenDownSpeed = 100;
            padConfig.bPenSpeedLimit = 50;
            padConfig.lPenSampleRate = 100;
            padConfig.bLCDContrast = 34;
            padConfig.bLCDBrightness = 50;
            padConfig.bPenDownSpeedLimit = 100;
            padConfig.PadReportMask = 5;
            padConfig.bSleepTimer = 0;
            padConfig.tempSensor = 0;
            padConfig.pressureSensor = 0;           

            // If the pad is not open yet, it is opened and its configuration is read into
            // padConfig. Only the two fields set here are changed before the configuration is
            // saved back. If the pad is already open, the bitmap setup in the else branch runs
            // instead.
            if (!SignPad.SignPadDriverLibrary.IsOpenPad())
            {                
                uiStatus = SignPad.SignPadDriverLibrary.OpenPad();
                _epadCapture.pDisplay = epadDisplay;
                consts = new PadConsts();
                _epadCapture.pPadConfig = padConfig;
                uiStatus = SignPad.SignPadDriverLibrary.readConfiguration(ref padConfig);
                padConfig.PadReportMask = 5;
                padConfig.bPenDownSpeedLimit = 3;
                uiStatus = SignPad.SignPadDriverLibrary.saveConfiguration(padConfig);
            }
            else
            {                
                _epadCapture.pDisplay = epadDisplay;
                consts = new PadConsts();                
                uiStatus = SignPad.SignPadDriverLibrary.getBitmapConfiguration(ref bitmapConfig);
                bitmapConfig.ulFlags = 0;
                // The pad bitmap is 260 × 178, the same size FinalizarCapturaFirma later requests
                // for the GIF.
                bitmapConfig.size.width = 260;
                bitmapConfig.size.height = 178;                
                byte[] bytes = SignUp.Properties.Resources.FIRMA;
                // The form image bytes are copied into unmanaged memory so that the native driver
                // can read them through the formsData pointer.
                IntPtr iptr = Marshal.AllocHGlobal(bytes.Length);
                Marshal.Copy(bytes, 0, iptr, bytes.Length);
                bitmapConfig.formsData = iptr;
                bitmapConfig.ulFormsDataSize = bytes.Length;
                uiStatus = SignPad.SignPadDriverLibrary.setBitmapConfiguration(bitmapConfig);
            }

            // The signature status returned here is the value compared with
            // SIGNATURE_COMPLETE_STATUS_OK. The image is read from the capture object before
            // ClosePad runs.
            uiStatus = SignPad.SignPadDriverLibrary.getReportLine(ref signatureData, out bSignStatus);

            FinalizarCapturaFirma((int)bSignStatus);
            SignPad.SignPadDriverLibrary.ClosePad();
            uiStatus = SignPad.SignPadDriverLibrary.getLastReport(out reportTxt);
        }
    }
}
