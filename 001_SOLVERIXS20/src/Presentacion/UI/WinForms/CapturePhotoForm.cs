using AForge.Video;
using AForge.Video.DirectShow;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace SOLVERIX.S20.Presentacion.UI.WinForms
{
    public partial class CapturePhotoForm : Form
    {
        /// <summary>
        /// La foto tomada, JPEG en Base64. Null si se cancela o no hay cámara.
        /// </summary>
        public string ImageBase64 { get; set; }

        private VideoCaptureDevice camara;
        private Bitmap ultimoCuadro;

        public CapturePhotoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Muestra la primera cámara de video que haya; sin cámara solo se puede cancelar.
        /// </summary>
        private void CapturePhotoForm_Load(object sender, EventArgs e)
        {
            ImageBase64 = null;
            var camaras = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            if (camaras.Count == 0)
            {
                lblMensaje.Text = "No se encontró una cámara";
                return;
            }
            camara = new VideoCaptureDevice(camaras[0].MonikerString);
            camara.NewFrame += Camara_NewFrame;
            camara.Start();
        }

        /// <summary>
        /// Llega desde el hilo de la cámara: el cuadro se copia y se muestra en el hilo del form.
        /// </summary>
        private void Camara_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            var cuadro = (Bitmap)eventArgs.Frame.Clone();
            try
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    var anterior = ultimoCuadro;
                    ultimoCuadro = cuadro;
                    pbxCamara.Image = cuadro;
                    anterior?.Dispose();
                    btnTomar.Enabled = true;
                }));
            }
            catch (Exception)
            {
                // El form ya se cerró.
                cuadro.Dispose();
            }
        }

        private void btnTomar_Click(object sender, EventArgs e)
        {
            DetenerCamara();
            using (var memoria = new MemoryStream())
            {
                ultimoCuadro.Save(memoria, ImageFormat.Jpeg);
                ImageBase64 = Convert.ToBase64String(memoria.ToArray());
            }
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            ImageBase64 = null;
            Close();
        }

        private void CapturePhotoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DetenerCamara();
        }

        void DetenerCamara()
        {
            if (camara != null)
            {
                camara.NewFrame -= Camara_NewFrame;
                camara.SignalToStop();
                camara = null;
            }
        }
    }
}
