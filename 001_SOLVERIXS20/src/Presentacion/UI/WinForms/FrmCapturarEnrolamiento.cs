/*
 * Enrolls one finger by taking three captures in a row, each shown in its own picture box, and
 * hands them to the caller through Capturas. Capturar resets the list, the images and the counter,
 * then calls CapturarHuella. Each CaptureCallback stores a usable capture, advances capturaActual
 * and calls siguienteCaptura, which points pbxEnProceso at the next box and captures again until
 * three attempts are done. Aceptar is enabled only when all three attempts produced a capture; any
 * error sets Cancelado, which stops the chain and leaves only Recapturar. TemplatesDiferentes and
 * TemplatesIguales compare two templates with a new matcher that uses the scanner's template type
 * and security level.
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
    public partial class FrmCapturarEnrolamiento : Form
    {
        /// <summary>
        /// Captures kept in the current round: empty after Capturar, up to three once the chain
        /// ends, and null after Cancelar or a close without OK.
        /// </summary>
        public List<Captura> Capturas { get; set; }
        Com.Suprema.HidScanner mHidScanner;




        /// <summary>
        /// Picture box that the next successful callback draws into. Capturar sets it to pbx1, and
        /// siguienteCaptura moves it to pbx2 and then pbx3.
        /// </summary>
        PictureBox pbxEnProceso { get; set; }
        /// <summary>
        /// Number of finished attempts in this round, from 0 to 3. Attempts whose capture was
        /// discarded for low quality count too.
        /// </summary>
        int capturaActual { get; set; }
        public bool Cancelado { get; set; }

        public string SerialHuellero { get; set; }


        private int _NumeroDedo;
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

        public FrmCapturarEnrolamiento()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears Cancelado, makes Aceptar the Enter-key button, creates the scanner if none exists
        /// and starts the three-capture round.
        /// </summary>
        private void FrmCapturarEnrolamiento_Load(object sender, EventArgs e)
        {
            Cancelado = false;

            this.AcceptButton = btnAceptar;
            if (mHidScanner == null)
            {
                mHidScanner = new Com.Suprema.HidScanner();
            }
            Capturar();
        }



        /// <summary>
        /// Resets all round state in one place. pbxEnProceso and capturaActual must be set before
        /// CapturarHuella, because the callback draws into that box and siguienteCaptura reads the
        /// counter.
        /// </summary>
        void Capturar()
        {
            Cancelado = false;
            Capturas = new List<Captura>();
            pbx1.Image?.Dispose();
            pbx2.Image?.Dispose();
            pbx3.Image?.Dispose();
            pbx1.Image = null;
            pbx2.Image = null;
            pbx3.Image = null;

            btnRecapturar.Enabled = false;
            btnAceptar.Enabled = false;
            pbxEnProceso = pbx1;
            capturaActual = 0;
            
            CapturarHuella();



        }

        /// <summary>
        /// Drives the chain after each attempt. Trace: the first callback raises capturaActual to
        /// 1, so pbx2 is chosen and another capture starts; at 2 the default case picks pbx3; at 3
        /// the chain ends and the buttons are set.
        /// </summary>
        void siguienteCaptura()
        {
            if (Cancelado == false)
            {

                if (capturaActual < 3)
                {
                    switch (capturaActual)
                    {
                        case 1: pbxEnProceso = pbx2; break;
                        default: pbxEnProceso = pbx3; break;
                    }

                    CapturarHuella();

                }
                else
                {
                    btnAceptar.Invoke(new MethodInvoker(() => {
                        // Aceptar needs all three captures stored. If, for example, the second
                        // attempt had quality 0, Capturas holds two and only Recapturar is
                        // enabled.
                        if (Capturas.Count == 3)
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


            }
            else
            {


                // After an error the remaining captures are skipped and only a full recapture is
                // possible. Invoke runs these changes on the thread that owns the buttons, so this
                // works when called from the scanner callback.
                btnAceptar.Invoke(new MethodInvoker(() => {
                    btnAceptar.Enabled = false;
                    btnRecapturar.Enabled = true;

                }));

            }
        }

        /// <summary>
        /// Applies the same settings before each of the three captures and starts one capture,
        /// which reports back through CaptureCallback. A setup exception ends the round like a
        /// capture error.
        /// </summary>
        void CapturarHuella()

        {
            try
            {
                Com.Suprema.HidScanner mSelScanner;
                if (ScannerUtil.GetCurrentScanner(mHidScanner, out mSelScanner))
                {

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
        /// Same checks as a single capture, but the image goes into pbxEnProceso. Every attempt
        /// that gets past the early returns advances capturaActual before siguienteCaptura picks
        /// the next step.
        /// </summary>
        private void CaptureCallback(int err, byte[] image_data, int size, int type)
        {
            // Results that arrive after Cancelar or an error are ignored, so the counter does not
            // move.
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


                if (continua)
                {
                    Com.Suprema.HidScanner mSelScanner;
                    if (ScannerUtil.GetCurrentScanner(mHidScanner, out mSelScanner))
                    {
                        // The stream stays open because Image.FromStream needs it while the image
                        // is displayed. ToArray below copies its bytes for the base64 image.
                        MemoryStream ms = new MemoryStream(image_data);
                        pbxEnProceso.Image = Image.FromStream(ms);
                        pbxEnProceso.SizeMode = PictureBoxSizeMode.StretchImage;

                    
                        int quality = 0;
                        byte[] template = null;
                        int template_size = 0;
                        int enroll_quality = 0;

                        // Extraction and template errors return early without advancing
                        // capturaActual. Cancelado is already set by then, so siguienteCaptura
                        // only enables Recapturar.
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


                        captura.Imagen = System.Convert.ToBase64String(imagen);
                        captura.Template = template;
                        captura.NumeroDedo = NumeroDedo;
                        captura.Calidad = quality;
                        // A capture with quality 0 or an empty template still counts as an attempt
                        // but is not stored, which later keeps Capturas below three.
                        if (captura.Calidad > 0 && captura.Template.Length > 0)
                        {
                            Capturas.Add(captura);
                        }
                    }
                }
                else
                {
                    this.Cancelado = true;
                   

                }
                // Incremented whether or not the capture was stored, so a round without errors
                // ends after exactly three attempts.
                capturaActual++;
                siguienteCaptura();

            }

          
        }

        /// <summary>
        /// Nulls Capturas and stops the scanner before closing. The FormClosing handler then finds
        /// mHidScanner already null.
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

        private void btnRecapturar_Click(object sender, EventArgs e)
        {
            Capturar();

        }

        /// <summary>
        /// Any close with a known reason and no OK result discards the captures and stops the
        /// scanner. btnAceptar sets DialogResult to OK first, so its captures are kept.
        /// </summary>
        private void FrmCapturarEnrolamiento_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.None && this.DialogResult != DialogResult.OK)
            {
                Cancelado = true;
                Capturas = null;
                DetenerHuellero();

            }
        }


        /// <summary>
        /// Returns true only when the matcher initialises, Verify succeeds and the two templates do
        /// not match. A failed initialisation, a failed Verify call or a match all return false. A
        /// null template throws when its Length is read, and any exception is rethrown to the
        /// caller.
        /// </summary>
        public bool TemplatesDiferentes(byte[] Template1, byte[] Template2)

        {
            bool res = true;
            try
            {
                // Each call builds its own matcher with the template type and security level 4
                // that CapturarHuella sets on the scanner, with FastMode turned on.
                Suprema.UFMatcher matcher = new Suprema.UFMatcher();
                 matcher.nTemplateType = Constantes.TEMPLATE_TYPE;
                matcher.SecurityLevel = 4;
                matcher.FastMode = true;


               
                    if (matcher.InitResult == Suprema.UFM_STATUS.OK)
                    {
                        bool verificado = false;

                        if (matcher.Verify(Template1, Template1.Length, Template2, Template2.Length, out verificado) != Suprema.UFM_STATUS.OK)

                        { res = false; }
                        if (verificado) { res = false; }


                    }
                    else
                    {
                        res = false;
                    }
               
            }catch (Exception ex)
            {
                throw ex;
            }


            return res;


        }


        /// <summary>
        /// Returns true only when the matcher initialises and Verify reports a match. A failed
        /// initialisation, a failed Verify call or no match all give false, and exceptions,
        /// including a null template, reach the caller.
        /// </summary>
        public bool TemplatesIguales(byte[] Template1, byte[] Template2)

        {
            bool res = false;
            try
            {
                Suprema.UFMatcher matcher = new Suprema.UFMatcher();
                matcher.nTemplateType = Constantes.TEMPLATE_TYPE;
                matcher.SecurityLevel = 4;
                matcher.FastMode = true;



                if (matcher.InitResult == Suprema.UFM_STATUS.OK)
                {
                    bool verificado = false;

                    if (matcher.Verify(Template1, Template1.Length, Template2, Template2.Length, out verificado) != Suprema.UFM_STATUS.OK)

                    { res = false; }
                    // A reported match is the only way the result becomes true.
                    if (verificado) { res = true; }


                }
                else
                {
                    res = false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }


            return res;


        }



        /// <summary>
        /// Stops the capture and disposes the scanner, ignoring any exception. It then sets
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
