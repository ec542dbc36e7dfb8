/*
 * Drives the enrolment controls through their real calls: UserBio runs finger captures and raises
 * Enrolado, Verificado or ErrorEnrolamiento; UserCam takes and saves a photo; UserBasicos parses
 * an ID-card frame. Each test first queues its input with Muestras.Usar, then acts on the control
 * and waits with Esperar until the expected event or value shows up. Esperar pumps the WinForms
 * message loop while it waits, so handlers that depend on queued window messages can run. Every
 * UserBio capture needs BioConLector first, since it puts the client and scanner into private
 * fields.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Neurotec.Biometrics.Client;
using Neurotec.Devices;
using Pruebas.Ayudantes;
using VELVEVEL;
using Xunit;

namespace Pruebas.VELVEVEL
{
    /// <summary>
    /// Each enrolment step driven from its control, behind the licence checks that guard it.
    /// </summary>
    public class PasosTests
    {
        /// <summary>
        /// Polls the condition every 20 ms for up to the given seconds (30 by default), calling
        /// DoEvents between checks so queued window messages run on this thread; the final Assert
        /// reads the condition once more, so one that turns true right at the deadline still
        /// passes.
        /// </summary>
        internal static void Esperar(Func<bool> condicion, int segundos = 30)
        {
            var limite = DateTime.Now.AddSeconds(segundos);
            while (!condicion() && DateTime.Now < limite)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condicion(), "se acabó el tiempo");
        }

        /// <summary>Hands UserBio a client and the scanner that the stand-in senses.</summary>
        internal static UserBio BioConLector(UserBio bio = null)
        {
            // A caller may pass its own UserBio to have it wired; otherwise a new one is made.
            bio = bio ?? new UserBio();
            // UseDeviceManager makes the client list devices; First throws if no NFScanner is
            // listed, which fails the test before any capture.
            var cliente = new NBiometricClient { UseDeviceManager = true };
            var lector = cliente.DeviceManager.Devices.OfType<NFScanner>().First();
            cliente.FingerScanner = lector;
            // The three private fields are set together (the client, the scanner it uses, and the
            // flag that a device is registered), so UserBio acts as if it had found the reader
            // itself.
            var campos = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(UserBio).GetField("_bc", campos).SetValue(bio, cliente);
            typeof(UserBio).GetField("_scanner", campos).SetValue(bio, lector);
            typeof(UserBio).GetField("_hasDeviceRegistered", campos).SetValue(bio, true);
            return bio;
        }

        [Fact]
        public void UserBio_EnrolarTresTomasYSeQuedaConLaDeMasMinucias()
        {
            // Takes: finger A (29 minutiae), finger B (37), finger A again.
            Muestras.Usar(Muestras.Huellas(1, 4, 2));
            using (var bio = BioConLector())
            {
                bool enrolado = false;
                bio.Enrolado += (s, e) => enrolado = true;
                Assert.True(bio.Enrolar());
                Esperar(() => enrolado);
                // Byte 27 of the template is read as its minutiae count: 37 means the take from
                // finger B was kept over both takes of finger A (29).
                Assert.Equal(37, bio.TemplateISO[27]);
                Assert.NotNull(bio.ImagenSimple);
            }
        }

        [Fact]
        public void UserBio_VerificarTerminaEnVerificadoConLaTomaElegida()
        {
            Muestras.Usar(Muestras.Huellas(1, 2, 3));
            using (var bio = BioConLector())
            {
                UserBio.VerificadoEventArgs verificado = null;
                bool enrolado = false;
                bio.Verificado += (s, e) => verificado = e;
                bio.Enrolado += (s, e) => enrolado = true;
                Assert.True(bio.Verificar());
                Esperar(() => verificado != null);
                // Verification raises only Verificado, not Enrolado, and its event carries the
                // same template the control keeps.
                Assert.False(enrolado);
                Assert.Equal(bio.TemplateISO, verificado.TemplateISO);
                // 29 is finger A's count from the enrolment test, so a take of finger A is the one
                // chosen.
                Assert.Equal(29, verificado.TemplateISO[27]);
                Assert.NotNull(verificado.ImagenSimple);
            }
        }

        [Fact]
        public void UserBio_UnaCorridaALaVezAunqueSeHayaCancelado()
        {
            // Six samples are queued so that both runs in this test have takes to draw on.
            Muestras.Usar(Muestras.Huellas(1, 2, 3, 4, 5, 6));
            using (var bio = BioConLector())
            {
                bool terminado = false;
                bio.Enrolado += (s, e) => terminado = true;
                // Either outcome ends the run, so the wait below holds whether the cancelled run
                // fails or finishes.
                bio.ErrorEnrolamiento += (s, e) => terminado = true;
                Assert.True(bio.IniciarCapturaParaDedo(2, 2));
                // While a capture run is active, starting another kind of run is refused.
                Assert.False(bio.Verificar());
                // Cancelled, the run is still ending its take: no second run starts beside it.
                bio.Cancelar();
                Assert.False(bio.Enrolar());
                Esperar(() => terminado);
                terminado = false;
                // Only after the first run has raised its end event does a new run start.
                Assert.True(bio.Enrolar());
                Esperar(() => terminado);
            }
        }

        [Fact]
        public void UserCam_TomaYGrabaLaFotoReducidaYEnTamanoCompleto()
        {
            Muestras.Usar("camara.png");
            using (var form = new Form())
            using (var cam = new UserCam())
            {
                form.Controls.Add(cam);
                // Showing the form gives the control a window before EnsureReady is called.
                form.Show();
                bool grabado = false;
                cam.Grabar += (s, e) => grabado = true;
                cam.EnsureReady();
                var tomar = (Button)Operador.Buscar(cam, "btnTomar");
                // The take button is waited on because it becomes enabled only once the camera is
                // ready.
                Esperar(() => tomar.Enabled);
                tomar.PerformClick();
                ((Button)Operador.Buscar(cam, "btnGrabar")).PerformClick();
                Assert.True(grabado);
                using (var hifi = System.Drawing.Image.FromStream(new System.IO.MemoryStream(Convert.FromBase64String(cam.FOTOHIFI))))
                using (var foto = System.Drawing.Image.FromStream(new System.IO.MemoryStream(Convert.FromBase64String(cam.FOTO))))
                {
                    // FOTOHIFI holds the full-size image, 320 pixels wide; FOTO is the reduced
                    // copy and must fit within 320 by 240.
                    Assert.Equal(320, hifi.Width);
                    Assert.True(foto.Width <= 320 && foto.Height <= 240);
                }
            }
        }

        [Fact]
        public void UserBasicos_CortaLosCamposDeLaTramaDeLaCedula()
        {
            using (var basicos = new UserBasicos())
            {
                // No port opens here (none is there, and mono opens no pty), which R_Excepcion tells.
                basicos.DatosBiograficos();
                // With no port available, DatosBiograficos records an error that names the
                // configured port.
                Assert.Contains(global::VELVEVEL.My.MySettings.Default.PuertoCedula, basicos.R_Excepcion);
                // The frame comes as the reader hands it: its buffer filled, then the line's silence.
                var trama = System.IO.File.ReadAllBytes(System.IO.Path.Combine(Muestras.Origen, "bc2d.bin"));
                var lector = new Biometrics.SerialReader();
                // AlRecibirTrama is bound by name as the reader's data handler, the path a frame
                // would take from a real port.
                lector.AddDataReceived((Action<byte[]>)Delegate.CreateDelegate(typeof(Action<byte[]>), basicos, "AlRecibirTrama"));
                // Reading Handle creates the control's window handle if none exists yet.
                Assert.NotEqual(IntPtr.Zero, basicos.Handle);
                SerialReaderTests.EntregarPorSilencio(lector, trama);
                // DOCUMENTO starts empty and is filled only once the frame has been parsed.
                Esperar(() => basicos.DOCUMENTO != "");
                Assert.Equal(new[] { "12345678", "JUAN", "CARLOS", "PEREZ", "MUÑOZ", "1980/01/15", "M", "O+" },
                    new[] { basicos.DOCUMENTO, basicos.NOMBRE1, basicos.NOMBRE2, basicos.APELLIDO1, basicos.APELLIDO2, basicos.FEC_NAC, basicos.SEXO, basicos.RH });
                // BC2D keeps the whole raw frame as Base64, and a good parse leaves R_Excepcion
                // empty, clearing the earlier port error.
                Assert.Equal(Convert.ToBase64String(trama), basicos.BC2D);
                Assert.Equal("", basicos.R_Excepcion);
                // A frame cut to 100 bytes clears the parsed fields and sets an error rather than
                // keeping the earlier values.
                basicos.CargarTrama(trama.Take(100).ToArray());
                Assert.Equal("", basicos.DOCUMENTO);
                Assert.NotEqual("", basicos.R_Excepcion);
            }
        }
    }
}
