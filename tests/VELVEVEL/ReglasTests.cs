/*
 * Checks small rules of the Biometrics helpers: the SHA-1 hex output of CryptoHelper, how
 * DiagnosticLog reads an on/off switch, the liveness settings of BiometricService, and how
 * SerialReader turns buffered bytes into a frame after a silence. Private members are reached by
 * reflection, and EntregarPorSilencio is shared with the UserBasicos test to feed it a frame
 * without a port.
 */
using System.Reflection;
using Biometrics;
using Neurotec.Biometrics.Client;
using Xunit;

namespace Pruebas.VELVEVEL
{
    public class ReglasTests
    {
        [Fact]
        public void CryptoHelper_Sha1EnHexMinusculaDeTextoYBase64()
        {
            var cripto = new CryptoHelper();
            // The expected value is the standard SHA-1 of "abc" in lowercase hex; all three entry
            // points must give it, so the text, byte and Base64 inputs carry the same bytes.
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", cripto.Sha1HexOfText("abc"));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", cripto.Sha1HexOfBytes(System.Text.Encoding.ASCII.GetBytes("abc")));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", cripto.Sha1HexOfBase64("YWJj"));
        }

        /// <summary>
        /// A key = value line is read by its value (Sí counts as true); lines starting with # or //
        /// are skipped, so off decides; a bare =1 still reads 1 as true; an unrecognised word falls
        /// back to the default.
        /// </summary>
        [Theory]
        [InlineData("enabled = Sí", false, true)]
        [InlineData("# comentario\r\n// otro\r\noff", true, false)]
        [InlineData("=1", false, true)]
        [InlineData("quizas", true, true)]
        public void DiagnosticLog_InterruptorLeeLaPrimeraLineaReconocida(string texto, bool porDefecto, bool esperado)
        {
            // EsValorTrue is private and static, so it is invoked with a null target.
            var metodo = typeof(DiagnosticLog).GetMethod("EsValorTrue", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal(esperado, (bool)metodo.Invoke(null, new object[] { texto, porDefecto }));
        }

        [Fact]
        public void Liveness_NivelFueraDeRangoVuelveATresYElUmbralSigueAlNivel()
        {
            var cliente = new NBiometricClient();
            // Level 9 is out of range, so the level falls back to 3 with threshold 50; level 5
            // gives 80, and the static getter reports the same value set on the client.
            BiometricService.ConfigureLiveness(cliente, 9);
            Assert.Equal(3, BiometricService.GetLivenessLevel());
            Assert.True(cliente.FingersDetectLiveness);
            Assert.Equal(50, cliente.FingersLivenessConfidenceThreshold);
            BiometricService.ConfigureLiveness(cliente, 5);
            Assert.Equal(80, cliente.FingersLivenessConfidenceThreshold);
            Assert.Equal(80, BiometricService.GetConfidenceThreshold());
            // The level is held statically, so it is set back to 3 to leave other tests
            // unaffected.
            BiometricService.ConfigureLiveness(cliente, 3);
        }
    }

    public class SerialReaderTests
    {
        /// <summary>
        /// Mono cannot open a pty as a serial port and never raises DataReceived, so the bytes go
        /// into the reader's buffer as its DataReceived handler puts them there, and the idle
        /// timeout is fired by hand. Returns the buffer.
        /// </summary>
        internal static System.IO.MemoryStream EntregarPorSilencio(SerialReader lector, byte[] bytes)
        {
            const BindingFlags privado = BindingFlags.NonPublic | BindingFlags.Instance;
            var acumulado = (System.IO.MemoryStream)typeof(SerialReader).GetField("_acumulado", privado).GetValue(lector);
            acumulado.Write(bytes, 0, bytes.Length);
            // GestionarTimeout takes two arguments, passed here as null in place of the ones an
            // event would supply.
            typeof(SerialReader).GetMethod("GestionarTimeout", privado).Invoke(lector, new object[] { null, null });
            return acumulado;
        }

        [Fact]
        public void Framing_ElSilencioEntregaLoAcumuladoSiLlegaAlMinimo()
        {
            var lector = new SerialReader();
            var tramas = new System.Collections.Concurrent.BlockingCollection<byte[]>();
            lector.AddDataReceived(t => tramas.Add(t));

            // 300 bytes meet the default minimum, so a single 300-byte frame is delivered and the
            // buffer is emptied.
            var acumulado = EntregarPorSilencio(lector, new byte[300]);
            byte[] trama;
            Assert.True(tramas.TryTake(out trama, 5000));
            Assert.Equal(300, trama.Length);
            Assert.Equal(0, acumulado.Length);

            // With a minimum of 400, the same 300 bytes are dropped: no frame arrives within 300
            // ms, yet the buffer is still cleared.
            lector.SetMinimumLength(400);
            EntregarPorSilencio(lector, new byte[300]);
            Assert.False(tramas.TryTake(out trama, 300));
            Assert.Equal(0, acumulado.Length);
        }
    }
}
