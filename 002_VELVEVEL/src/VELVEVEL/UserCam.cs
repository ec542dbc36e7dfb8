/*
 * The photo step: shows the webcam's picture (AForge), the operator takes the photo and saves it
 * (Grabar) or cancels. FOTO is the photo as a Base64 JPEG no larger than 320 x 240; FOTOHIFI the
 * same photo at the camera's full size.
 */
namespace VELVEVEL
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;
    using AForge.Video;
    using AForge.Video.DirectShow;
    using Biometrics;

    public partial class UserCam : UserControl
    {
        private static FilterInfoCollection camaras;
        private VideoCaptureDevice camara;
        private Bitmap ultimoCuadro;
        private Bitmap foto;
        private bool licenciaValida;

        public event EventHandler Grabar;
        public event EventHandler Cancelar;

        public string FOTO { get; private set; } = string.Empty;
        public string FOTOHIFI { get; private set; } = string.Empty;

        public UserCam()
        {
            InitializeComponent();
        }

        /// <summary>Enumera las cámaras antes de que se necesiten, para que la página abra rápido.</summary>
        public static void Prewarm()
        {
            camaras = new FilterInfoCollection(FilterCategory.VideoInputDevice);
        }

        public bool ValidarLicencia()
        {
            if (licenciaValida) return true;
            licenciaValida = new LicenseValidator().CheckLicense(RuntRegistryNames.PhotoKey);
            return licenciaValida;
        }

        /// <summary>Enciende la primera cámara si aún no está encendida.</summary>
        public void EnsureReady()
        {
            if (camara != null) return;
            if (camaras == null || camaras.Count == 0) Prewarm();
            if (camaras.Count == 0)
            {
                lblEstado.Text = "No se encontró una cámara";
                return;
            }
            camara = new VideoCaptureDevice(camaras[0].MonikerString);
            camara.NewFrame += Camara_NewFrame;
            camara.Start();
            lblEstado.Text = "Cámara lista";
        }

        /// <summary>Llega desde el hilo de la cámara.</summary>
        private void Camara_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            var cuadro = (Bitmap)eventArgs.Frame.Clone();
            try
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    if (foto != null) { cuadro.Dispose(); return; }
                    var anterior = ultimoCuadro;
                    ultimoCuadro = cuadro;
                    pbxCamara.Image = cuadro;
                    anterior?.Dispose();
                    btnTomar.Enabled = true;
                }));
            }
            catch (Exception)
            {
                cuadro.Dispose();
            }
        }

        /// <summary>Congela el cuadro actual como foto; otro clic vuelve a la vista en vivo.</summary>
        private void btnTomar_Click(object sender, EventArgs e)
        {
            if (foto != null)
            {
                foto = null;
                btnGrabar.Enabled = false;
                btnTomar.Text = "Tomar foto";
                return;
            }
            foto = (Bitmap)ultimoCuadro.Clone();
            pbxCamara.Image = foto;
            btnGrabar.Enabled = true;
            btnTomar.Text = "Repetir";
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            FOTOHIFI = Jpeg(foto);
            double escala = Math.Min(1.0, Math.Min(320.0 / foto.Width, 240.0 / foto.Height));
            using (var reducida = new Bitmap(foto, (int)Math.Round(foto.Width * escala), (int)Math.Round(foto.Height * escala)))
                FOTO = Jpeg(reducida);
            Apagar();
            Grabar?.Invoke(this, EventArgs.Empty);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Apagar();
            Cancelar?.Invoke(this, EventArgs.Empty);
        }

        private static string Jpeg(Image imagen)
        {
            using (var memoria = new MemoryStream())
            {
                imagen.Save(memoria, ImageFormat.Jpeg);
                return Convert.ToBase64String(memoria.ToArray());
            }
        }

        private void Apagar()
        {
            if (camara == null) return;
            camara.NewFrame -= Camara_NewFrame;
            camara.SignalToStop();
            camara = null;
        }
    }
}
