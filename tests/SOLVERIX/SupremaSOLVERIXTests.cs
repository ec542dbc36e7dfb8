/*
 * Drives SupremaSOLVERIX end to end: sample files decide which devices and readings exist, an
 * Operador script answers the capture forms, and the tests split the secure response into fields
 * to check values, hashes and the closing seal. The response is read as "<a><b>...<z>": Campos
 * strips the outer brackets and splits on "><". The assembly attribute stops tests from running in
 * parallel, so tests that swap the shared samples through the static Muestras, or open forms,
 * never run at once.
 */
using System;
using System.Linq;
using System.Reflection;
using Pruebas.Ayudantes;
using SOLVERIX.S20.Ayudantes.Utilidades;
using SOLVERIX.S20.Integracion.Servicios;
using SOLVERIX.S20.Negocio.Servicios.S20;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pruebas.SOLVERIX
{
    public class SupremaSOLVERIXTests
    {
        /// <summary>
        /// Turns the secure response back into text; for example "&lt;1&gt;&lt;&gt;&lt;2&gt;"
        /// becomes "1", "", "2", and the rejection test relies on empty fields surviving the split.
        /// </summary>
        internal static string[] Campos(System.Security.SecureString respuesta)
        {
            var texto = SecurityUtils.ConvertSecureStringToString(respuesta);
            return texto.Substring(1, texto.Length - 2).Split(new[] { "><" }, StringSplitOptions.None);
        }

        /// <summary>The last field seals the others: SHA-1 of their "&lt;v&gt;" encoding.</summary>
        private static void VerificarSello(string[] campos)
        {
            // Example: for fields a, b and s, the body is "<a><b>", and s must equal its SHA-1.
            var cuerpo = string.Concat(campos.Take(campos.Length - 1).Select(c => "<" + c + ">"));
            Assert.Equal(SecurityUtils.GetSha1(cuerpo), campos.Last());
        }

        /// <summary>The operator's captures of the card, the signature and the photo, in that order.</summary>
        private static Operador CapturarBC2DFirmaYFoto()
        {
            // The clicks are scripted in this order, and callers append their fingerprint and
            // acceptance steps after them.
            return new Operador()
                .Clic("FrmCapturaBase", "btnCapturarBC2D")
                .Clic("FrmCapturaBase", "btnCapturarFirma")
                .Clic("FrmCapturaBase", "btnCapturarFoto")
                .Clic("CapturePhotoForm", "btnTomar");
        }

        [Fact]
        public void ValidarDispositivo_VerdaderoConHuelleroFalsoSinEl()
        {
            // With one fingerprint sample the device validates, and with no samples it does not;
            // each check uses a fresh instance.
            Muestras.Usar(Muestras.Huellas(1));
            Assert.True(new SupremaSOLVERIX().ValidarDispositivo());
            Muestras.Usar();
            Assert.False(new SupremaSOLVERIX().ValidarDispositivo());
        }

        [Fact]
        public void Enrolar_CapturaLosCuatroGruposYSellaLaRespuesta()
        {
            // Six fingerprint samples supply three takes per hand, alongside the barcode,
            // signature and camera samples.
            Muestras.Usar(Muestras.Huellas(1, 2, 3, 4, 5, 6).Concat(new[] { "bc2d.bin", "firma.png", "camara.png" }).ToArray());
            var solverix = new SupremaSOLVERIX();
            string[] campos;
            using (var operador = CapturarBC2DFirmaYFoto()
                .Clic("FrmCapturaBase", "btnCapturarHuellas")
                .Clic("FrmSeleccionHuellas", "btnCapturarDerecha")
                .Clic("FrmCapturarEnrolamiento", "btnAceptar")
                .Clic("FrmSeleccionHuellas", "btnCapturarIzquierda")
                .Clic("FrmCapturarEnrolamiento", "btnAceptar")
                .Clic("FrmSeleccionHuellas", "btnAceptar")
                .Clic("FrmCapturaBase", "btnAceptar"))
            {
                // The input "<1><1><1><1>" requests all four capture groups.
                campos = Campos(solverix.Enrolar(SecurityUtils.ConvertStringToSecureString("<1><1><1><1>")));
                // Terminado is read inside the using block, so it is checked before the script is
                // disposed.
                Assert.True(operador.Terminado);
            }

            // The response has 21 fields. The first eleven hold the identity data and finger
            // numbers, field 12 the serial, and fields 13, 16 and 17 the hashes of the first
            // fingerprint, the photo and the signature.
            Assert.Equal(21, campos.Length);
            Assert.Equal(new[] { "1", "12345678", "JUAN", "CARLOS", "PEREZ", "MUÑOZ", "1980/01/15", "M", "O+", "2", "7" }, campos.Take(11));
            Assert.Equal("S20-0001234", campos[12]);
            VerificarSello(campos);

            // The first read of Huella1 returns the value and the second returns null, so the
            // value is kept in a local before it is compared with field 13.
            var huella1 = solverix.Huella1;
            Assert.False(string.IsNullOrEmpty(huella1));
            Assert.Equal(SecurityUtils.GetSha1(huella1), campos[13]);
            Assert.Null(solverix.Huella1);
            Assert.False(string.IsNullOrEmpty(solverix.Huella2));
            Assert.False(string.IsNullOrEmpty(solverix.Template));
            var firma = solverix.FIRMA;
            Assert.False(string.IsNullOrEmpty(firma));
            Assert.Equal(SecurityUtils.GetSha1(firma), campos[17]);
            // BC2D is the Base64 of the raw scan; the ten characters from offset 48 hold the
            // zero-padded document number 0012345678.
            var bc2d = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(solverix.BC2D));
            Assert.Equal("0012345678", bc2d.Substring(48, 10));
            Assert.Equal(campos[16], SecurityUtils.GetSha1(solverix.FOTO));
        }

        [Fact]
        public void Enrolar_SinHuellasConservaFirmaYCodigoDeBarras()
        {
            // With one fingerprint sample and a last input flag of 0, the fingerprint group is
            // skipped, and the operator accepts right after the photo.
            Muestras.Usar(Muestras.Huellas(1).Concat(new[] { "bc2d.bin", "firma.png", "camara.png" }).ToArray());
            var solverix = new SupremaSOLVERIX();
            string[] campos;
            using (var operador = CapturarBC2DFirmaYFoto()
                .Clic("FrmCapturaBase", "btnAceptar"))
            {
                campos = Campos(solverix.Enrolar(SecurityUtils.ConvertStringToSecureString("<1><1><1><0>")));
                Assert.True(operador.Terminado);
            }

            Assert.Equal("PEREZ", campos[4]);
            var firma = solverix.FIRMA;
            var bc2d = solverix.BC2D;
            Assert.False(string.IsNullOrEmpty(firma));
            Assert.False(string.IsNullOrEmpty(bc2d));
            // Even without fingerprints, the signature and barcode keep their hashes in fields 17
            // and 18.
            Assert.Equal(SecurityUtils.GetSha1(firma), campos[17]);
            Assert.Equal(SecurityUtils.GetSha1(bc2d), campos[18]);
        }

        /// <summary>
        /// The rejected inputs are a flag of 2, all flags 0, and an empty string; each still yields
        /// the full 21-field shape.
        /// </summary>
        [Theory]
        [InlineData("<2><0><0><0>")]
        [InlineData("<0><0><0><0>")]
        [InlineData("")]
        public void Enrolar_EntradaRechazadaDaCamposVacios(string entrada)
        {
            Muestras.Usar(Muestras.Huellas(1));
            var campos = Campos(new SupremaSOLVERIX().Enrolar(SecurityUtils.ConvertStringToSecureString(entrada)));
            Assert.Equal(21, campos.Length);
            Assert.All(campos.Take(11), c => Assert.Equal("", c));
            // Fields 13 to 15 are blank, field 12 is left unchecked, and the seal still covers
            // every field.
            Assert.Equal(new[] { "", "", "" }, campos.Skip(13).Take(3));
            // Photo, signature and barcode are hashed even when empty.
            Assert.All(campos.Skip(16).Take(3), c => Assert.Equal(SecurityUtils.GetSha1(""), c));
            Assert.Equal("", campos[19]);
            VerificarSello(campos);
        }

        [Fact]
        public void Enrolar_CancelarLimpiaTodo()
        {
            // Only the barcode sample exists. Hacer runs an action instead of a click, here
            // pressing Cancelar from code once Aceptar is reached.
            Muestras.Usar(Muestras.Huellas(1).Concat(new[] { "bc2d.bin" }).ToArray());
            var solverix = new SupremaSOLVERIX();
            string[] campos;
            // Cancels once the barcode has arrived, that is once Aceptar is enabled.
            using (new Operador()
                .Clic("FrmCapturaBase", "btnCapturarBC2D")
                .Hacer("FrmCapturaBase", "btnAceptar", (f, c) => ((System.Windows.Forms.Button)Operador.Buscar(f, "btnCancelar")).PerformClick()))
            {
                campos = Campos(solverix.Enrolar(SecurityUtils.ConvertStringToSecureString("<1><0><0><0>")));
            }
            // Cancelling gives "0" in the first field and blank data in the next ten, and it
            // empties BC2D even though a scan was read.
            Assert.Equal("0", campos[0]);
            Assert.All(campos.Skip(1).Take(10), c => Assert.Equal("", c));
            Assert.Equal("", solverix.BC2D);
        }

        [Fact]
        public void AutenticarCiudadano_UnaHuellaPorDedoYTemplateConvertido()
        {
            // Samples 1 and 4 give one take for each hand, which is all that authentication asks
            // for.
            Muestras.Usar(Muestras.Huellas(1, 4));
            var solverix = new SupremaSOLVERIX();
            string[] campos;
            using (new Operador()
                .Clic("FrmCapturaBase", "btnCapturarHuellas")
                .Clic("FrmSeleccionHuellas", "btnCapturarDerecha")
                .Clic("FrmCapturarAutenticacion", "btnAceptar")
                .Clic("FrmSeleccionHuellas", "btnCapturarIzquierda")
                .Clic("FrmCapturarAutenticacion", "btnAceptar")
                .Clic("FrmSeleccionHuellas", "btnAceptar")
                .Clic("FrmCapturaBase", "btnAceptar"))
            {
                campos = Campos(solverix.Autenticar_Ciudadano());
            }
            // Authentication answers with 8 fields: the serial is in field 4, the template hash in
            // field 5, and the seal last.
            Assert.Equal(8, campos.Length);
            Assert.Equal(new[] { "1", "2", "7" }, campos.Take(3));
            Assert.Equal("S20-0001234", campos[4]);
            VerificarSello(campos);
            // Template is Base64; the decoded bytes are re-encoded before hashing, so field 5 is
            // compared against the same text.
            var template = Convert.FromBase64String(solverix.Template);
            Assert.Equal(SecurityUtils.GetSha1(Convert.ToBase64String(template)), campos[5]);
            // Two converted fingers, each a two-byte length and five bytes a minutia.
            int primero = template[0] + 256 * template[1];
            // Example: bytes 0x0A, 0x00 give a length of 10, which is two minutiae. The second
            // length is then at offsets 12 and 13, and the total must be 10 + second + 4.
            Assert.Equal(0, primero % 5);
            int segundo = template[primero + 2] + 256 * template[primero + 3];
            Assert.Equal(template.Length, primero + segundo + 4);
        }

        [Fact]
        public void ValidarSPP_ElServidorDeLicenciasRechaza()
        {
            Assert.Equal(0, ServicioSPP.ValidarSPP("S20-0001234"));
        }

        [Fact]
        public void GetRuntTemplate_EscalaCoordenadasYConservaTipoYAngulo()
        {
            // The input is a 28-byte header whose byte 27 holds the count, 2, followed by two
            // six-byte minutiae laid out as type with high x, low x, high y, low y, angle and
            // quality.
            var iso = new byte[28 + 12];
            iso[27] = 2;
            // ending at (100, 200), angle 64; bifurcation at (3, 5), angle 200
            new byte[] { 0x40, 100, 0, 200, 64, 50, 0x80, 3, 0, 5, 200, 50 }.CopyTo(iso, 28);
            // GetRuntTemplate is private, so it is reached by reflection on a fresh instance.
            var metodo = typeof(SupremaSOLVERIX).GetMethod("GetRuntTemplate", BindingFlags.NonPublic | BindingFlags.Instance);
            // The output starts with a two-byte little-endian length, 10, then five bytes per
            // minutia: type bits with high x, low x, high y, low y, and the unchanged angle.
            // Quality is dropped, and coordinates scale as 100 to 508, 200 to 1016, 3 to 15 and 5
            // to 25.
            var runt = (byte[])metodo.Invoke(new SupremaSOLVERIX(), new object[] { iso });
            // 508 = 0x01FC, 1016 = 0x03F8, 15 = 0x0F, 25 = 0x19
            Assert.Equal(new byte[] { 10, 0, 0x41, 0xFC, 0x03, 0xF8, 64, 0x80, 0x0F, 0x00, 0x19, 200 }, runt);
        }
    }
}
