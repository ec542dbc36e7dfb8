using SOLVERIX.S20.Ayudantes.Utilidades;
using SOLVERIX.S20.Negocio.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SOLVERIX.S20.Presentacion.UI.WinForms
{
    public partial class FrmSeleccionHuellas : Form
    {
        /// <summary>
        /// Enumeraciones.Operaciones: en autenticación se toma una captura por dedo
        /// (FrmCapturarAutenticacion); en cualquier otro caso tres (FrmCapturarEnrolamiento).
        /// </summary>
        public int Operacion { get; set; }
        public string SerialHuellero { get; set; }
        /// <summary>
        /// Las capturas aceptadas de los dos dedos, derecho primero. Null si se cancela o cierra.
        /// </summary>
        public List<Captura> Capturas { get; set; }

        private List<Captura> capturasDerecha;
        private List<Captura> capturasIzquierda;

        bool EsAutenticacion
        {
            get { return Operacion == (int)Enumeraciones.Operaciones.Autenticacion; }
        }

        public FrmSeleccionHuellas()
        {
            InitializeComponent();
            cmbDedoDerecha.SelectedIndex = 1;
            cmbDedoIzquierda.SelectedIndex = 1;
        }

        private void FrmSeleccionHuellas_Load(object sender, EventArgs e)
        {
            Capturas = null;
            var escaner = new Com.Suprema.HidScanner();
            Com.Suprema.HidScanner seleccionado;
            if (ScannerUtil.GetCurrentScanner(escaner, out seleccionado))
            {
                SerialHuellero = ScannerUtil.GetSerial(seleccionado);
            }
            escaner.Dispose();
        }

        private void btnCapturarDerecha_Click(object sender, EventArgs e)
        {
            capturasDerecha = CapturarDedo(cmbDedoDerecha.SelectedIndex + 1, capturasIzquierda, lblEstadoDerecha);
            btnAceptar.Enabled = capturasDerecha != null && capturasIzquierda != null;
        }

        private void btnCapturarIzquierda_Click(object sender, EventArgs e)
        {
            capturasIzquierda = CapturarDedo(cmbDedoIzquierda.SelectedIndex + 6, capturasDerecha, lblEstadoIzquierda);
            btnAceptar.Enabled = capturasDerecha != null && capturasIzquierda != null;
        }

        /// <summary>
        /// Abre la captura del dedo y devuelve sus capturas si cumplen las reglas, o null.
        /// </summary>
        List<Captura> CapturarDedo(int numeroDedo, List<Captura> otraMano, Label lblEstado)
        {
            List<Captura> capturas;
            if (EsAutenticacion)
            {
                using (var frm = new FrmCapturarAutenticacion())
                {
                    frm.NumeroDedo = numeroDedo;
                    frm.SerialHuellero = SerialHuellero;
                    frm.ShowDialog();
                    capturas = frm.Capturas;
                    SerialHuellero = frm.SerialHuellero;
                }
            }
            else
            {
                using (var frm = new FrmCapturarEnrolamiento())
                {
                    frm.NumeroDedo = numeroDedo;
                    frm.SerialHuellero = SerialHuellero;
                    frm.ShowDialog();
                    capturas = frm.Capturas;
                }
            }

            string error = ValidarCapturas(capturas, otraMano);
            lblMensaje.Text = error ?? "";
            lblEstado.Text = error == null ? "Capturado: dedo " + numeroDedo : "Sin capturar";
            return error == null ? capturas : null;
        }

        /// <summary>
        /// Null si las capturas del dedo sirven, o el motivo si no. En autenticación basta una
        /// captura; en enrolamiento se piden tres que coincidan entre sí y que ninguna coincida
        /// con las del dedo de la otra mano.
        /// </summary>
        public string ValidarCapturas(List<Captura> capturas, List<Captura> otraMano)
        {
            int esperadas = EsAutenticacion ? 1 : 3;
            if (capturas == null || capturas.Count != esperadas)
            {
                return "No se completaron las capturas del dedo";
            }
            if (EsAutenticacion)
            {
                return null;
            }
            using (var comparador = new FrmCapturarEnrolamiento())
            {
                for (int i = 0; i < capturas.Count; i++)
                {
                    for (int j = i + 1; j < capturas.Count; j++)
                    {
                        if (!comparador.TemplatesIguales(capturas[i].Template, capturas[j].Template))
                        {
                            return "Las tres capturas no son del mismo dedo";
                        }
                    }
                }
                if (otraMano != null && capturas.Any(c => otraMano.Any(o => !comparador.TemplatesDiferentes(c.Template, o.Template))))
                {
                    return "Los dedos de las dos manos deben ser distintos";
                }
            }
            return null;
        }

        /// <summary>
        /// Ends the dialog with DialogResult OK instead of closing it, so FormClosing does not
        /// clear Capturas before the caller reads it.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Capturas = capturasDerecha.Concat(capturasIzquierda).ToList();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Capturas = null;
            Close();
        }

        private void FrmSeleccionHuellas_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.None && this.DialogResult != DialogResult.OK)
            {
                Capturas = null;
            }
        }
    }
}
