/*
 * Runs a single fingerprint capture for authentication and hands it to the caller through
 * Capturas. Load creates the scanner object and calls Capturar, which resets the list and buttons
 * and then calls CapturarHuella. The scanner reports back through CaptureCallback, which shows the
 * image, extracts a template and keeps a Captura only when its quality and template are non-empty.
 * Success, error and failed setup all end in siguienteCaptura, which enables Aceptar only when
 * exactly one capture was kept. Cancelado is shared by all these methods: once it is set, later
 * callbacks are ignored, and Cancelar or closing the form clears Capturas and releases the
 * scanner.
 */
using AForge.Video.DirectShow;
using SOLVERIX.S20.Ayudantes.Utilidades;
using SOLVERIX.S20.Negocio.Entidades;
using SOLVERIX.S20.Presentacion.Vistas;
using Suprema;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SOLVERIX.S20.Presentacion.UI.WinForms
{
    public partial class FrmCapturarAutenticacion : Form
    {
        /// <summary>
        /// Result read by the caller. Capturar replaces it with a new empty list, CaptureCallback
        /// fills it, and Cancelar or a close without DialogResult.OK sets it to null.
        /// </summary>
        public List<Captura> Capturas { get; set; }
        /// <summary>
        /// Set by any capture, extraction or setup error and by cancelling. While it is true,
        /// CaptureCallback ignores scanner results and siguienteCaptura enables only Recapturar.
        /// Capturar resets it to false.
        /// </summary>
        public bool Cancelado { get; set; }

        /// <summary>
        /// Scanner object created in Load. DetenerHuellero releases it and sets it to null.
        /// ScannerUtil.GetCurrentScanner resolves from it the device that is actually used.
        /// </summary>
        Com.Suprema.HidScanner mHidScanner;

        /// <summary>
        /// Serial of the reader. CapturarHuella reads it from the scanner only when it is null or
        /// empty, so a value the caller set is kept.
        /// </summary>
        public string SerialHuellero { get; set; }


        private int _NumeroDedo;
        /// <summary>
        /// Finger being captured, copied into each Captura. The setter also writes the prompt into
        /// lblDedo: 1 to 5 name the right-hand fingers from thumb to little finger, 6 to 10 name
        /// the left-hand ones, and any other value, such as 0, shows a generic instruction. For
        /// example, 7 shows "Indice Mano Izquierda".
        /// </summary>
        public int NumeroDedo
        {
            get { return _NumeroDedo; }
            set
            {
                _NumeroDedo = value;
                switch (value)
                {

                    case 1: lblDedo.Text = "Pulgar Mano Derecha"; break;
                    case 2: lblDedo.Text = "Indice Mano Derecha"; break;
                    case 3: lblDedo.Text = "Medio Mano Derecha"; break;
                    case 4: lblDedo.Text = "Anular Mano Derecha"; break;
                    case 5: lblDedo.Text = "Meñique Mano Derecha"; break;
                    case 6: lblDedo.Text = "Pulgar Mano Izquierda"; break;
                    case 7: lblDedo.Text = "Indice Mano Izquierda"; break;
                    case 8: lblDedo.Text = "Medio Mano Izquierda"; break;
                    case 9: lblDedo.Text = "Anular Mano Izquierda"; break;
                    case 10: lblDedo.Text = "Meñique Mano Izquierda"; break;
                    default: lblDedo.Text = "Sitúe su dedo sobre el lector"; break;

                }
            }
        }




        public FrmCapturarAutenticacion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the scanner only if none exists, clears Cancelado, makes Aceptar the Enter-key
        /// button and starts the first capture as soon as the form loads.
        /// </summary>
        private void FrmCapturarAutenticacion_Load(object sender, EventArgs e)
        {
            if (mHidScanner == null)
            {
                mHidScanner = new Com.Suprema.HidScanner();
            }
            Cancelado = false;

            this.AcceptButton = btnAceptar;

            Capturar();
        }

        void Capturar()
        {
            
            Capturas = new List<Captura>();
            Cancelado = false;
            // The previous image is disposed before the box is cleared, so a recapture does not
            // keep the old bitmap alive.
            pbx2.Image?.Dispose();
            pbx2.Image = null;
            btnRecapturar.Enabled = false;
            // Both buttons stay disabled until siguienteCaptura settles the outcome of this
            // capture.
            btnAceptar.Enabled = false;
         
            if (Cancelado == false)
            {
                CapturarHuella();
            }
                
           


        }

        /// <summary>
        /// Sets the buttons after each attempt. Aceptar is enabled and focused only when no error
        /// was flagged and Capturas holds exactly one capture. In every other case only Recapturar
        /// is offered, for example when the quality was 0 and nothing was added.
        /// </summary>
        void siguienteCaptura()
        {
            if (Cancelado == false)
            {
                // Invoke runs the button changes on the thread that owns the controls, so this
                // method can be called from the scanner callback as well as from UI code.
                btnAceptar.Invoke(new MethodInvoker(() => {
                    if (Capturas.Count == 1)
                    {
                        btnAceptar.Enabled = true;
                        btnRecapturar.Enabled = true;
                        btnAceptar.Focus();
                    }
                    else
                    {
                        btnAceptar.Enabled = false;
                        btnRecapturar.Enabled = true;
                    }
                }));
            }
            else
            {
                btnAceptar.Invoke(new MethodInvoker(() => {
                    btnAceptar.Enabled = false;
                    btnRecapturar.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// Configures the selected reader and starts one capture, whose result arrives in
        /// CaptureCallback. If GetCurrentScanner finds no scanner, no capture starts and both
        /// buttons stay disabled as Capturar left them.
        /// </summary>
        void CapturarHuella()

        {
            try
            {   
                Com.Suprema.HidScanner mSelScanner;
                if (ScannerUtil.GetCurrentScanner(mHidScanner, out mSelScanner))
                {
                    if (string.IsNullOrEmpty(SerialHuellero))
                    {
                        SerialHuellero = ScannerUtil.GetSerial(mSelScanner);
                    }
                    // These settings are applied before every capture. Template format and size
                    // come from Constantes, the same TEMPLATE_TYPE the enrollment form's matchers
                    // use.
                    mSelScanner.SetImageFormat(1);
                    mSelScanner.SetWSQCompRatio(System.Text.Encoding.UTF8.GetBytes("2.25000"));
                    mSelScanner.SetTemplateFormat(Constantes.TEMPLATE_TYPE);
                    mSelScanner.SetTemplateSize(Constantes.MAX_TEMPLATE_SIZE);
                    mSelScanner.SetCaptureTimeout(5000);
                    mSelScanner.SetLFDLevel(2);
                    mSelScanner.SetCaptureSensitivity(2);
                    mSelScanner.SetAutoRotate(true);
                    mSelScanner.SetSecurityLevel(4);

                    mSelScanner.CaptureSingle(CaptureCallback);
                }




            }
            catch (Exception ex)
            {
                // A scanner that fails to set up or start ends the round like a capture error.
                MessageBox.Show("Ocurrió un error al realizar la captura");
                this.Cancelado = true;
                siguienteCaptura();
            }
        }

        /// <summary>
        /// Receives the scanner's result. The error codes are checked first, each with its own
        /// message, and any of them turns the round into a cancelled one. On success the image is
        /// shown, the template is extracted and read back with its quality, and a Captura is built.
        /// </summary>
        private void CaptureCallback(int err, byte[] image_data, int size, int type)

        {
            // A result that arrives after Cancelar or an earlier error is dropped without touching
            // the form.
            if (Cancelado == false)
            {
                bool continua = true;
                if (err == -65)
                {
                    continua = false;
                    MessageBox.Show("Se ha detectado una huella falsa");
                }
                else if (err == -43)
                {
                    continua = false;
                    MessageBox.Show("Se ha detectado una huella falsa");
                }
                else if (err == -40)
                {
                    continua = false;
                    MessageBox.Show("Se exedio el tiempo de captura");
                }
                else if (err != 0 || (image_data == null))
                {
                    MessageBox.Show("Ocurrió un error al realizar la captura");
                    continua = false;
                }

                // Reached only when err is 0 and the image data is not null.
                if (continua)
                {
                    Com.Suprema.HidScanner mSelScanner;
                    if (ScannerUtil.GetCurrentScanner(mHidScanner, out mSelScanner))
                    {
                        // The stream is not disposed because Image.FromStream needs it for as long
                        // as the image is shown. Its bytes are also reused below for the base64
                        // image.
                        MemoryStream ms = new MemoryStream(image_data);
                        pbx2.Image = Image.FromStream(ms);
                        pbx2.SizeMode = PictureBoxSizeMode.StretchImage;

                        int quality = 0;
                        byte[] template = null;
                        int template_size = 0;
                        int enroll_quality = 0;

                        // A non-zero code from extraction or from template retrieval stops the
                        // round: it is marked cancelled and only Recapturar is left.
                        err = mSelScanner.ExtractFromCapturedImage();
                        if (err != 0)
                        {
                            MessageBox.Show("Ocurrió un error al extraer el template");
                            this.Cancelado = true;
                            siguienteCaptura();
                            return;
                        }
                        err = mSelScanner.ReceiveCaptureTemplate(ref template, ref quality, ref template_size, ref enroll_quality, false);
                        if (err != 0)
                        {
                            MessageBox.Show("Ocurrió un error al obtener la calidad de la huella");
                            this.Cancelado = true;
                            siguienteCaptura();
                            return;

                        }

                        Captura captura = new Captura();
                        byte[] imagen = ms.ToArray();


                        // Imagen holds the received image bytes as base64, Template the extracted
                        // bytes, and Calidad the quality reported with them.
                        captura.Imagen = System.Convert.ToBase64String(imagen);
                        captura.Template = template;
                        captura.NumeroDedo = NumeroDedo;
                        captura.Calidad = quality;
                        // A capture with quality 0 or an empty template is discarded. That leaves
                        // Capturas empty and keeps Aceptar disabled.
                        if (captura.Calidad > 0 && captura.Template.Length > 0)
                        {
                            Capturas.Add(captura);
                        }
                    }
                }
                else
                {
                    // Any error reported above marks the round cancelled, so siguienteCaptura
                    // offers only Recapturar.
                    this.Cancelado = true;


                }
                siguienteCaptura();

            }
        }

        /// <summary>
        /// Nulls Capturas and stops the scanner before closing, so the caller gets no partial
        /// result. FormClosing then calls DetenerHuellero again, which does nothing because
        /// mHidScanner is already null.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Cancelado = true;
            Capturas = null;
            DetenerHuellero();
            Close();
        }

        /// <summary>
        /// Ends the dialog with DialogResult OK instead of closing it, so FormClosing does not
        /// clear Capturas before the caller reads it.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {

            DetenerHuellero();
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Starts a new round from scratch, discarding the previous image and any captures.
        /// </summary>
        private void btnRecapturar_Click(object sender, EventArgs e)
        {
            Capturar();

        }

        /// <summary>
        /// Clears the result whenever the form closes for a known reason without an OK result, such
        /// as the window's close box. A close through btnAceptar keeps Capturas because
        /// DialogResult is already OK.
        /// </summary>
        private void FrmCapturarAutenticacion_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.None && this.DialogResult != DialogResult.OK)
            {
                Cancelado = true;
                Capturas = null;
                DetenerHuellero();
            }
        }

        /// <summary>
        /// Stops the capture and disposes the scanner, swallowing any exception. It then sets
        /// mHidScanner to null on every path, so repeated calls do nothing and a later Load creates
        /// a new scanner.
        /// </summary>
        void DetenerHuellero()
        {
            try
            {
                if (mHidScanner != null)
                {
                    mHidScanner.StopCapture();
                    mHidScanner.Dispose();

                }
            }
            catch (Exception ex)
            {
                //el hidscanner utiliza un thread que no por mas que se intentara cerrarlo, no se logra cerrar
                //no tiene sentido mostrar el error, ya que despues de eso el scanner no lo controla el programa
                //si se quedo inmobilizado el scanner, hay que reiniciar el programa para optimizar los recursos
            }
            mHidScanner = null;
        }
    }
}
