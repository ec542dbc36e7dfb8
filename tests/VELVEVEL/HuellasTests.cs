/*
 * Drives UserHuellas mostly without showing it: private fields and click handlers are reached by
 * reflection, the reader is marked ready, and the UserBio inside UserHands gets a capture client.
 * Background captures are awaited through PasosTests.Esperar. The tests cover authentication with
 * two fingers, the enrolment options for two fingers, one hand or no fingers, and a reader that
 * stays suspended when the control is hidden during its readiness wait.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using App.Resources;
using Pruebas.Ayudantes;
using VELVEVEL;
using Xunit;

namespace Pruebas.VELVEVEL
{
    public class HuellasTests
    {
        private const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null, so the
        /// call throws.
        /// </summary>
        private static object Campo(object objeto, string nombre)
        {
            return objeto.GetType().GetField(nombre, Privado).GetValue(objeto);
        }

        /// <summary>UserHuellas with its reader ready: its UserBio gets the stand-in's client and scanner.</summary>
        private static UserHands Preparar(UserHuellas huellas)
        {
            // Setting _lectorListo by hand lets the control take the reader as ready without its
            // own readiness step.
            typeof(UserHuellas).GetField("_lectorListo", Privado).SetValue(huellas, true);
            var manos = (UserHands)Campo(huellas, "userHands");
            PasosTests.BioConLector((UserBio)Campo(manos, "_huellaUC"));
            return manos;
        }

        private static void Clic(UserHands manos, string boton)
        {
            // Invokes a private click handler directly with a null sender, because these controls
            // are never shown.
            typeof(UserHands).GetMethod(boton, Privado).Invoke(manos, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void AutenticarCiudadano_DosDedosYSiguienteAvisaAutenticado()
        {
            Muestras.Usar(Muestras.Huellas(1, 2, 3, 4, 5, 6));
            using (var huellas = new UserHuellas())
            {
                var manos = Preparar(huellas);
                bool autenticado = false;
                huellas.Autenticado += (s, e) => autenticado = true;
                // Autenticar_Ciudadano puts the control into authentication mode before any finger
                // button is clicked.
                huellas.Autenticar_Ciudadano();
                Clic(manos, "botonIzqI_Click");
                // Captures run in the background, and the wait also requires corriendo to clear,
                // so the second click cannot start while the first capture is still running.
                PasosTests.Esperar(() => huellas.N_DEDO1 != "" && !(bool)Campo(manos, "corriendo"));
                Clic(manos, "botonDerI_Click");
                PasosTests.Esperar(() => huellas.N_DEDO2 != "");
                var siguiente = (Button)Campo(huellas, "BtnSiguiente");
                PasosTests.Esperar(() => siguiente.Enabled);
                // The control is not on screen, so the click is the button's own handler.
                typeof(UserHuellas).GetMethod("BtnSiguiente_Click", Privado).Invoke(huellas, new object[] { siguiente, EventArgs.Empty });
                PasosTests.Esperar(() => autenticado);
                Assert.Equal(StringTable.Text81(), huellas.RespuestaAutenticacion);
                // The two fingers must differ, both images must be present, and RTemplate must
                // split into two records.
                Assert.NotEqual(huellas.N_DEDO1, huellas.N_DEDO2);
                Assert.False(string.IsNullOrEmpty(huellas.Huella1));
                Assert.False(string.IsNullOrEmpty(huellas.Huella2));
                var registros = new ISO().DividirTemplates(Convert.FromBase64String(huellas.RTemplate));
                Assert.Equal(2, registros.Count);
            }
        }

        [Fact]
        public void EnrolarHuellas_OpcionDeDosIndicesLlenaLosDosSlotsYSiguienteAvisaEnrolado()
        {
            Muestras.Usar(Muestras.Huellas(1, 2, 3, 4, 5, 6));
            using (var huellas = new UserHuellas())
            {
                var manos = Preparar(huellas);
                bool enrolado = false;
                huellas.Enrolado += (s, e) => enrolado = true;
                huellas.Enrolar();
                // The finger numbers this option yields are checked below as 7 then 2; after the
                // first finger, enrolment is not yet complete.
                typeof(UserHuellas).GetMethod("RbDedoPulgarIzquierdo_Click", Privado).Invoke(huellas, new object[] { null, EventArgs.Empty });
                Clic(manos, "botonIzqI_Click");
                PasosTests.Esperar(() => huellas.N_DEDO1 != "" && !(bool)Campo(manos, "corriendo"));
                Assert.NotEqual(StringTable.Text81(), huellas.RespuestaEnrolamiento);
                Clic(manos, "botonDerI_Click");
                // RespuestaEnrolamiento becomes Text81 only after the second finger, so this wait
                // doubles as the completion check.
                PasosTests.Esperar(() => huellas.RespuestaEnrolamiento == StringTable.Text81());
                typeof(UserHuellas).GetMethod("BtnSiguiente_Click", Privado).Invoke(huellas, new object[] { null, EventArgs.Empty });
                // Enrolado fires within the handler call, since it is asserted without any wait.
                Assert.True(enrolado);
                Assert.Equal(new[] { "7", "2" }, new[] { huellas.N_DEDO1, huellas.N_DEDO2 });
                Assert.Equal(2, new ISO().DividirTemplates(Convert.FromBase64String(huellas.RTemplate)).Count);
            }
        }

        [Fact]
        public void OpcionDeUnaSolaMano_UnaHuellaCompletaElEnrolamiento()
        {
            Muestras.Usar(Muestras.Huellas(4, 5, 6));
            using (var huellas = new UserHuellas())
            {
                var manos = Preparar(huellas);
                huellas.Enrolar();
                ((RadioButton)Campo(huellas, "RbAmbasManos")).Checked = true;
                // RbAmbasManos was checked by hand just above, because invoking the handler
                // through reflection does not change the radio button's state.
                typeof(UserHuellas).GetMethod("RbAmbasManos_Click", Privado).Invoke(huellas, new object[] { null, EventArgs.Empty });
                // A single right-hand capture completes enrolment, so N_DEDO2 stays empty and
                // RTemplate holds one record.
                Clic(manos, "botonDerM_Click");
                PasosTests.Esperar(() => huellas.RespuestaEnrolamiento == StringTable.Text81());
                Assert.Equal("", huellas.N_DEDO2);
                Assert.Equal(1, new ISO().DividirTemplates(Convert.FromBase64String(huellas.RTemplate)).Count);
            }
        }

        [Fact]
        public void OcultoDuranteLaEsperaDelLector_NoLoVuelveAActivar()
        {
            Muestras.Usar(Muestras.Huellas(1));
            using (var form = new Form())
            using (var huellas = new UserHuellas())
            {
                // The client is read from the UserBio's _bc field so that its FingerScanner can be
                // watched.
                var cliente = (Neurotec.Biometrics.Client.NBiometricClient)Campo(Campo(Preparar(huellas), "_huellaUC"), "_bc");
                form.Controls.Add(huellas);
                // Shown, the readiness attempt waits its ten seconds; hidden within them, the
                // reader is suspended, and it stays so.
                form.Show();
                huellas.Visible = false;
                Assert.Null(cliente.FingerScanner);
                // The wait allows up to 20 for _actualizando to clear, which is past the readiness
                // attempt, and the scanner must still be unset afterwards.
                PasosTests.Esperar(() => !(bool)Campo(huellas, "_actualizando"), 20);
                Assert.Null(cliente.FingerScanner);
            }
        }

        [Fact]
        public void OpcionSinDedos_CompletaDeUnaVezYSiguienteAvisaEnroladoSinHuellas()
        {
            Muestras.Usar(Muestras.Huellas(1));
            using (var huellas = new UserHuellas())
            {
                Preparar(huellas);
                bool enrolado = false;
                huellas.Enrolado += (s, e) => enrolado = true;
                huellas.Enrolar();
                // This option needs no capture: RespuestaEnrolamiento is already Text81 after the
                // handler, and Huella1, N_DEDO1 and RTemplate end empty.
                typeof(UserHuellas).GetMethod("RbDedoPulgarDerecho_Click", Privado).Invoke(huellas, new object[] { null, EventArgs.Empty });
                Assert.Equal(StringTable.Text81(), huellas.RespuestaEnrolamiento);
                typeof(UserHuellas).GetMethod("BtnSiguiente_Click", Privado).Invoke(huellas, new object[] { null, EventArgs.Empty });
                Assert.True(enrolado);
                Assert.Equal(new[] { "", "", "" }, new[] { huellas.Huella1, huellas.N_DEDO1, huellas.RTemplate });
            }
        }
    }
}
