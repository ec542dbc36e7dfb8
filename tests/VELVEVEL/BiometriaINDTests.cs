/*
 * Tests BiometriaIND and the ISO helper against sample files. The cases are the device and
 * connectivity checks, the MostrarATDP prompt on the pad, the protected-data round trip, the
 * merging and splitting of fingerprint templates, and enrolment through frmRunt, either cancelled
 * or saved with the data read from a barcode. Forms are answered by an Operador script, and
 * private members of UserRunt are reached by reflection.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Pruebas.Ayudantes;
using Stubs.Comun;
using VELVEVEL;
using Xunit;

namespace Pruebas.VELVEVEL
{
    public class BiometriaINDTests
    {
        /// <summary>
        /// Builds an ISO 19794 record from the image huellaNN.png and discards the quality value.
        /// </summary>
        private static byte[] Registro(int huella)
        {
            int calidad;
            using (var imagen = new Bitmap(Path.Combine(Muestras.Origen, "huellas", "huella" + huella.ToString("00") + ".png")))
                return RegistroIso19794.Crear(imagen, out calidad);
        }

        [Fact]
        public void ValidarDispositivo_CeroPorqueElServidorDeLicenciasRechaza()
        {
            // Even with a fingerprint sample present the result is 0.
            Muestras.Usar(Muestras.Huellas(1));
            using (var biometria = new BiometriaIND())
                Assert.Equal(0, biometria.ValidarDispositivo());
        }

        [Fact]
        public void ValidarConectividad_PadYCamaraSegunLosArchivosYHuelleroSinLicencia()
        {
            Muestras.Usar(Muestras.Huellas(1).Concat(new[] { "pad.txt", "camara.png" }).ToArray());
            using (var biometria = new BiometriaIND())
            {
                // Four flags come back, and only the last three are checked: the first two follow
                // pad.txt and camara.png, and the third stays false even with a fingerprint
                // sample.
                var dispositivos = biometria.Validar_Conectividad_Dispositivos();
                Assert.Equal(4, dispositivos.Length);
                Assert.Equal(new[] { true, true, false }, dispositivos.Skip(1));
                // Changing the samples on the same instance changes the answer, so every call
                // checks the devices again.
                Muestras.Usar();
                Assert.Equal(new[] { false, false, false }, biometria.Validar_Conectividad_Dispositivos().Skip(1));
            }
        }

        [Fact]
        public void MostrarATDP_AceptarCancelarYSinPad()
        {
            var carpeta = Muestras.Usar("pad.txt");
            using (var biometria = new BiometriaIND())
            {
                // The pad sample as first written makes the prompt return true; rewriting pad.txt
                // to "9\n" makes the same prompt return false.
                Assert.True(biometria.MostrarATDP("Autorizo el tratamiento de mis datos"));
                File.WriteAllText(Path.Combine(carpeta, "pad.txt"), "9\n");
                Assert.False(biometria.MostrarATDP("Autorizo el tratamiento de mis datos"));
                Muestras.Usar();
                // Without a pad the form says so in a message box, which the operator closes.
                using (new Operador().Hacer("MessageBoxForm", null, (f, c) => f.Close()))
                    Assert.False(biometria.MostrarATDP("Autorizo el tratamiento de mis datos"));
            }
        }

        [Fact]
        public void DatosProtegidos_IdaYVuelta()
        {
            // Protection changes the bytes, so they differ from the plain UTF-16 text, and
            // unprotecting restores the string; an empty string maps to an empty array and back.
            var protegido = BiometriaIND.ConvertStringToProtectedData("x1xx3xx2xx0x");
            Assert.NotEqual(System.Text.Encoding.Unicode.GetBytes("x1xx3xx2xx0x"), protegido);
            Assert.Equal("x1xx3xx2xx0x", BiometriaIND.ConvertProtectedDataToString(protegido));
            Assert.Empty(BiometriaIND.ConvertStringToProtectedData(""));
            Assert.Equal("", BiometriaIND.ConvertProtectedDataToString(new byte[0]));
        }

        [Fact]
        public void ConsolidarYDividirTemplates()
        {
            var iso = new ISO();
            var coleccion = new Microsoft.VisualBasic.Collection();
            // Records from samples 1 and 4 are merged into one Base64 block.
            coleccion.Add(Registro(1));
            coleccion.Add(Registro(4));
            var compacto = System.Convert.FromBase64String(iso.ConsolidarTemplates(coleccion));
            // Two pieces, each a two-byte length and five bytes a minutia.
            int primero = compacto[0] + 256 * compacto[1];
            // Collection is 1-based, so divididos[1] is the first piece. Its rebuilt record must
            // hold primero / 5 minutiae; for example, a length of 40 gives 8.
            Assert.Equal(0, primero % 5);
            var divididos = iso.DividirTemplates(compacto);
            Assert.Equal(2, divididos.Count);
            var vuelta = (byte[])divididos[1];
            Assert.Equal(primero / 5, Stubs.Comun.RegistroIso19794.Leer(vuelta).Count);
            // The header's record length (bytes 8 to 11, high byte first) is the record's own.
            Assert.Equal(vuelta.Length, (vuelta[8] << 24) | (vuelta[9] << 16) | (vuelta[10] << 8) | vuelta[11]);
        }
    }
}

namespace Pruebas.VELVEVEL
{
    public class EnrolarTests
    {
        [Fact]
        public void Enrolar_CanceladoDevuelveElRegistroDeCancelacionProtegido()
        {
            // No samples are needed, because cancelling happens before any capture.
            Muestras.Usar();
            using (var biometria = new BiometriaIND())
            {
                byte[] resultado;
                // The script clicks the frmRunt button whose text is StringTable.Text41, then
                // presses the first button of the message box.
                using (new Operador()
                    .Clic("frmRunt", App.Resources.StringTable.Text41())
                    .Hacer("MessageBoxForm", null, (f, c) => f.Controls.OfType<System.Windows.Forms.Button>().First().PerformClick()))
                {
                    resultado = biometria.Enrolar(BiometriaIND.ConvertStringToProtectedData("x1xx1xx1xx1x"));
                }
                var texto = BiometriaIND.ConvertProtectedDataToString(resultado);
                var partes = texto.Split('|');
                // "record|hash||sha1|": the record is the cancellation text from UserRunt.
                Assert.StartsWith(App.Resources.StringTable.CachedString675(), partes[0]);
                // Example: parts r and h are sealed as the SHA-1 hex of "r|h|", which leaves the
                // third part empty.
                Assert.Equal(new Biometrics.CryptoHelper().Sha1HexOfText(partes[0] + "|" + partes[1] + "|"), partes[3]);
                // Cancelling leaves NOMBRE1 empty.
                Assert.Equal("", biometria.NOMBRE1);
            }
        }

        [Fact]
        public void Enrolar_ConfirmadoDevuelveElRegistroConLosDatosDelPaso()
        {
            Muestras.Usar();
            // The raw barcode sample is loaded into the control and later compared with BC2D.
            var trama = File.ReadAllBytes(Path.Combine(Muestras.Origen, "bc2d.bin"));
            const BindingFlags privado = BindingFlags.NonPublic | BindingFlags.Instance;
            using (var biometria = new BiometriaIND())
            {
                byte[] resultado;
                // The biographic step is driven from its control, behind its licence check.
                using (new Operador()
                    .Hacer("frmRunt", null, (f, c) =>
                    {
                        // AsegurarBasicos creates the biographic control so that its field can be
                        // read. CargarTrama then fills it from the scan, and the save handler is
                        // invoked with that control as sender.
                        var runt = f.Controls.OfType<UserRunt>().First();
                        typeof(UserRunt).GetMethod("AsegurarBasicos", privado).Invoke(runt, null);
                        var basicos = (UserBasicos)typeof(UserRunt).GetField("userBasicos", privado).GetValue(runt);
                        basicos.CargarTrama(trama);
                        typeof(UserRunt).GetMethod("UserBasicos_Grabar", privado).Invoke(runt, new object[] { basicos, System.EventArgs.Empty });
                    })
                    .Clic("frmRunt", App.Resources.StringTable.Text190())
                    .Hacer("MessageBoxForm", null, (f, c) => f.Controls.OfType<System.Windows.Forms.Button>().First().PerformClick()))
                {
                    resultado = biometria.Enrolar(BiometriaIND.ConvertStringToProtectedData("x1xx0xx0xx0x"));
                }
                var registro = BiometriaIND.ConvertProtectedDataToString(resultado).Split('|')[0];
                // Record fields are split on StringTable.Text84, and the first field carries the
                // CachedString672 prefix before the document number.
                var campos = registro.Split(new[] { App.Resources.StringTable.Text84() }, System.StringSplitOptions.None);
                Assert.Equal(App.Resources.StringTable.CachedString672() + "12345678", campos[0]);
                Assert.Equal(new[] { "JUAN", "CARLOS", "PEREZ", "MUÑOZ", "1980/01/15", "M", "O+" }, campos.Skip(1).Take(7));
                Assert.Equal("JUAN", biometria.NOMBRE1);
                // BC2D holds the whole raw scan as Base64.
                Assert.Equal(System.Convert.ToBase64String(trama), biometria.BC2D);
            }
        }
    }
}
