/*
 * Tests two capture forms directly, without the service that normally opens them. For the capture
 * form it covers how the Entrada flags hide groups and shrink the window, and how a second barcode
 * read undoes the first. For the fingerprint selection form it covers the validation of captures
 * in enrolment and in authentication. Controls are found by name through Operador.Buscar, and
 * fingerprint records are built from sample images with RegistroIso19794.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Pruebas.Ayudantes;
using SOLVERIX.S20.Ayudantes.Utilidades;
using SOLVERIX.S20.Negocio.Entidades;
using SOLVERIX.S20.Presentacion.UI.WinForms;
using Stubs.Comun;
using Xunit;

namespace Pruebas.SOLVERIX
{
    public class FormulariosTests
    {
        [Fact]
        public void Entrada_OcultaLosGruposNoPedidosYCorreLosDemasALaIzquierda()
        {
            using (var form = new FrmCapturaBase())
            {
                // Width and the fingerprint group's position are read before Entrada is set,
                // because setting it resizes the form and moves the groups that remain.
                int ancho = form.Width;
                var huella = Operador.Buscar(form, "gbHuella");
                int xHuella = huella.Location.X;
                form.Entrada = new[] { false, true, false, true };
                // With flags false, true, false, true, the first and third groups are hidden. The
                // form narrows by their widths, 301 + 207 = 508, and the fingerprint group slides
                // left by the same 508.
                Assert.Equal(ancho - 301 - 207, form.Width);
                Assert.Equal(xHuella - 301 - 207, huella.Location.X);
                // Flag 0 governs the barcode group, so its button is disabled, while the
                // fingerprint group's button stays enabled.
                Assert.False(Operador.Buscar(form, "btnCapturarBC2D").Enabled);
                Assert.True(Operador.Buscar(form, "btnCapturarHuellas").Enabled);
            }
            using (var form = new FrmCapturaBase())
            {
                // With all four flags false every group is hidden, the form falls to a width of
                // 300, and Aceptar's right edge sits 15 pixels left of the midpoint 150.
                form.Entrada = new bool[4];
                Assert.Equal(300, form.Width);
                var aceptar = Operador.Buscar(form, "btnAceptar");
                Assert.Equal(150 - 15, aceptar.Right);
            }
        }

        [Fact]
        public void BC2D_UnaNuevaLecturaQueNoEsCedulaDeshaceLaAnterior()
        {
            // Muestras.Usar returns the folder holding the sample, so the test can rewrite the
            // barcode file between the two scans.
            var carpeta = Muestras.Usar("bc2d.bin");
            using (var form = new FrmCapturaBase())
            {
                form.Entrada = new[] { true, false, false, false };
                form.Show();
                var aceptar = Operador.Buscar(form, "btnAceptar");
                var capturar = (System.Windows.Forms.Button)Operador.Buscar(form, "btnCapturarBC2D");
                capturar.PerformClick();
                // The first scan reads the full sample, and the wait ends once Aceptar is enabled.
                Pruebas.VELVEVEL.PasosTests.Esperar(() => aceptar.Enabled);
                // A second scan, of 100 bytes: no card.
                var bc2d = System.IO.Path.Combine(carpeta, "bc2d.bin");
                System.IO.File.WriteAllBytes(bc2d, System.IO.File.ReadAllBytes(bc2d).Take(100).ToArray());
                capturar.PerformClick();
                // The truncated read must disable Aceptar again, within the limit of 10 passed to
                // Esperar, and Resultado must end as "0".
                Pruebas.VELVEVEL.PasosTests.Esperar(() => !aceptar.Enabled, 10);
                Assert.Equal("0", form.Resultado);
            }
        }

        /// <summary>
        /// Builds one capture per number from the image huellaNN.png, taking the template and
        /// quality from RegistroIso19794.Crear. Going by the assertions below, samples 1 to 3 pass
        /// as three takes of one finger and samples 4 to 6 as takes of another.
        /// </summary>
        private static List<Captura> Capturas(params int[] huellas)
        {
            return huellas.Select(n =>
            {
                int calidad;
                using (var imagen = new Bitmap(System.IO.Path.Combine(Muestras.Origen, "huellas", "huella" + n.ToString("00") + ".png")))
                    return new Captura { NumeroDedo = n, Template = RegistroIso19794.Crear(imagen, out calidad), Calidad = calidad };
            }).ToList();
        }

        [Fact]
        public void ValidarCapturas_EnrolamientoPideTresTomasIgualesYDedosDistintos()
        {
            using (var form = new FrmSeleccionHuellas { Operacion = (int)Enumeraciones.Operaciones.Enrolamiento })
            {
                // A null result means the captures are accepted; otherwise the returned message
                // names the rule that failed. In enrolment each hand needs three matching takes.
                Assert.Null(form.ValidarCapturas(Capturas(1, 2, 3), null));
                Assert.Null(form.ValidarCapturas(Capturas(4, 5, 6), Capturas(1, 2, 3)));
                Assert.Equal("No se completaron las capturas del dedo", form.ValidarCapturas(Capturas(1, 2), null));
                Assert.Equal("Las tres capturas no son del mismo dedo", form.ValidarCapturas(Capturas(1, 2, 4), null));
                // Sample 7 with 2 and 3 against 1, 2, 3 is reported as a finger repeated across
                // the hands, not as a mismatch within the takes.
                Assert.Equal("Los dedos de las dos manos deben ser distintos", form.ValidarCapturas(Capturas(7, 2, 3), Capturas(1, 2, 3)));
            }
            using (var form = new FrmSeleccionHuellas { Operacion = (int)Enumeraciones.Operaciones.Autenticacion })
            {
                // Authentication accepts a single take per hand, but three takes with no second
                // hand still count as incomplete.
                Assert.Null(form.ValidarCapturas(Capturas(1), Capturas(1)));
                Assert.Equal("No se completaron las capturas del dedo", form.ValidarCapturas(Capturas(1, 2, 3), null));
            }
        }
    }
}
