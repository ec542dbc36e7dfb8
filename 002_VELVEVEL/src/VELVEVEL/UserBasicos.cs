/*
 * The biographic step: reads the ID card's barcode from the serial reader (SerialReader, 531-byte
 * frames) on the port that My.MySettings.PuertoCedula names, cuts the fields at the same places
 * as the capture form of the other library, and lets the operator save (Grabar) or cancel.
 * BC2D is the frame as Base64; R_Excepcion tells why a card could not be read, empty otherwise.
 */
namespace VELVEVEL
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using Biometrics;

    public partial class UserBasicos : UserControl
    {
        private SerialReader lector;
        private bool licenciaValida;

        public event EventHandler Grabar;
        public event EventHandler Cancelar;

        public UserBasicos()
        {
            InitializeComponent();
            Limpiar();
        }

        #region Propiedades
        public string DOCUMENTO { get; private set; }
        public string NOMBRE1 { get; private set; }
        public string NOMBRE2 { get; private set; }
        public string APELLIDO1 { get; private set; }
        public string APELLIDO2 { get; private set; }
        public string FEC_NAC { get; private set; }
        public string SEXO { get; private set; }
        public string RH { get; private set; }
        public string BC2D { get; private set; }
        public string R_Excepcion { get; private set; }
        #endregion

        public bool ValidarLicencia()
        {
            if (licenciaValida) return true;
            licenciaValida = new LicenseValidator().CheckLicense(RuntRegistryNames.BiographicsKey);
            return licenciaValida;
        }

        /// <summary>
        /// Empieza una lectura nueva: limpia los datos y espera la cédula en el lector.
        /// </summary>
        public void DatosBiograficos()
        {
            Limpiar();
            EnsureReady();
        }

        /// <summary>
        /// Abre el lector si no está abierto; si el puerto no abre, lo dice en R_Excepcion.
        /// </summary>
        public void EnsureReady()
        {
            if (lector != null) return;
            var puerto = My.MySettings.Default.PuertoCedula;
            var nuevo = new SerialReader();
            nuevo.AddDataReceived(AlRecibirTrama);
            if (!nuevo.Open(puerto))
            {
                R_Excepcion = "No se pudo abrir el lector de cédula en " + puerto;
                lblEstado.Text = R_Excepcion;
                return;
            }
            lector = nuevo;
            lblEstado.Text = "Pase la cédula por el lector";
        }

        /// <summary>Llega desde el hilo del puerto serie.</summary>
        private void AlRecibirTrama(byte[] trama)
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(() => CargarTrama(trama)));
        }

        /// <summary>
        /// Corta los campos de la trama: documento 48-57, apellidos 58-80 y 81-103, nombres
        /// 104-126 y 127-149, sexo 151, nacimiento 152-159 (aaaammdd), RH 166-167. Cada byte es un
        /// carácter, y '¥' en la tarjeta quiere decir 'Ñ'.
        /// </summary>
        public void CargarTrama(byte[] trama)
        {
            Limpiar();
            var texto = new StringBuilder(trama.Length);
            foreach (var b in trama) texto.Append((char)b);
            var bc2d = texto.ToString();
            if (bc2d.Length < 168)
            {
                R_Excepcion = "Lectura incompleta de la cédula (" + trama.Length + " bytes)";
                lblEstado.Text = R_Excepcion;
                return;
            }
            DOCUMENTO = bc2d.Substring(48, 10).TrimStart('0');
            APELLIDO1 = Campo(bc2d, 58);
            APELLIDO2 = Campo(bc2d, 81);
            NOMBRE1 = Campo(bc2d, 104);
            NOMBRE2 = Campo(bc2d, 127);
            SEXO = bc2d.Substring(151, 1);
            FEC_NAC = bc2d.Substring(152, 4) + '/' + bc2d.Substring(156, 2) + '/' + bc2d.Substring(158, 2);
            RH = bc2d.Substring(166, 2);
            BC2D = Convert.ToBase64String(trama);
            txtDocumento.Text = DOCUMENTO;
            txtNombre1.Text = NOMBRE1;
            txtNombre2.Text = NOMBRE2;
            txtApellido1.Text = APELLIDO1;
            txtApellido2.Text = APELLIDO2;
            txtFechaNacimiento.Text = FEC_NAC;
            txtSexo.Text = SEXO;
            txtRh.Text = RH;
            lblEstado.Text = "Cédula leída";
            btnGrabar.Enabled = true;
        }

        private static string Campo(string bc2d, int inicio)
        {
            return bc2d.Substring(inicio, 23).TrimEnd('\0').Replace("¥", "Ñ").TrimEnd();
        }

        private void Limpiar()
        {
            DOCUMENTO = NOMBRE1 = NOMBRE2 = APELLIDO1 = APELLIDO2 = FEC_NAC = SEXO = RH = BC2D = R_Excepcion = string.Empty;
            foreach (var caja in new[] { txtDocumento, txtNombre1, txtNombre2, txtApellido1, txtApellido2, txtFechaNacimiento, txtSexo, txtRh })
                caja.Text = string.Empty;
            btnGrabar.Enabled = false;
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            CerrarLector();
            Grabar?.Invoke(this, EventArgs.Empty);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CerrarLector();
            Cancelar?.Invoke(this, EventArgs.Empty);
        }

        private void CerrarLector()
        {
            if (lector == null) return;
            lector.RemoveDataReceived(AlRecibirTrama);
            lector.Close();
            lector = null;
        }
    }
}
