/*
 * The form BiometriaIND shows: it hosts one UserRunt, hands it the operation to run, and closes
 * once a result arrives, keeping that result in RESPUESTA. The getters pass UserRunt's.
 */
using System;
using System.Windows.Forms;

namespace VELVEVEL
{
    public class frmRunt : Form
    {
        private readonly UserRunt userRunt;

        /// <summary>
        /// The record UserRunt.Enrolado carried, or UserHuellas' RespuestaAutenticacion; empty
        /// until one arrives.
        /// </summary>
        public string RESPUESTA { get; private set; } = string.Empty;

        public frmRunt()
        {
            userRunt = new UserRunt { Dock = DockStyle.Fill };
            userRunt.Enrolado += UserRunt_Enrolado;
            Controls.Add(userRunt);
            ClientSize = new System.Drawing.Size(1024, 720);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "RUNT";
        }

        /// <summary>Biográficos, firma, foto y huellas, en ese orden, como los pide UserRunt.</summary>
        public void Enrolar(int Biograficos, int Firmar, int Foto, int Huellas)
        {
            userRunt.Enrolar(Biograficos, Firmar, Foto, Huellas);
        }

        public void Autenticar_Ciudadano()
        {
            userRunt.Autenticar_Ciudadano();
            userRunt.UserHuellas1.Autenticado -= UserHuellas_Autenticado;
            userRunt.UserHuellas1.Autenticado += UserHuellas_Autenticado;
        }

        private void UserRunt_Enrolado(object sender, string registro)
        {
            RESPUESTA = registro ?? string.Empty;
            Close();
        }

        private void UserHuellas_Autenticado(object sender, EventArgs e)
        {
            RESPUESTA = userRunt.UserHuellas1.RespuestaAutenticacion ?? string.Empty;
            Close();
        }

        public string RTemplate => userRunt.RTemplate;
        public string Huella1 => userRunt.Huella1;
        public string Huella2 => userRunt.Huella2;
        public string BC2D => userRunt.BC2D;
        public string FOTO => userRunt.FOTO;
        public string FOTOHIFI => userRunt.FOTOHIFI;
        public string FIRMA => userRunt.FIRMA;
        public string N_DEDO1 => userRunt.N_DEDO1;
        public string N_DEDO2 => userRunt.N_DEDO2;
        public string NOMBRE1 => userRunt.NOMBRE1;
        public string NOMBRE2 => userRunt.NOMBRE2;
        public string APELLIDO1 => userRunt.APELLIDO1;
        public string APELLIDO2 => userRunt.APELLIDO2;
        public string FEC_NAC => userRunt.FEC_NAC;
        public string SEXO => userRunt.SEXO;
        public string RH => userRunt.RH;
        public string R_Excepcion => userRunt.R_Excepcion;
    }
}
