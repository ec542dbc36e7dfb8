/*
 * Hosts UserFirma on a shown form with the firma.png sample and checks the whole signature flow.
 * It connects to the pad, accepts the SolicitarATDP_WinForms question, saves the signature as a
 * GIF while raising Grabar, and loses the signature once the operator goes back and confirms.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Pruebas.Ayudantes;
using VELVEVEL;
using Xunit;

namespace Pruebas.VELVEVEL
{
    public class FirmaTests
    {
        [Fact]
        public void UserFirma_ConATDPAceptadoGrabaLaFirmaEnGif()
        {
            Muestras.Usar("firma.png");
            using (var form = new Form())
            using (var firma = new UserFirma())
            {
                form.Controls.Add(firma);
                form.Show();
                bool grabado = false;
                firma.Grabar += (s, e) => grabado = true;
                Assert.True(firma.ConectarPad());
                // The operator answers the ATDP question with the first button (Yes).
                using (new Operador().Hacer("MessageBoxForm", null, (f, c) => f.Controls.OfType<Button>().First().PerformClick()))
                    Assert.True(firma.SolicitarATDP_WinForms());
                ((Button)Operador.Buscar(firma, App.Resources.StringTable.Text190())).PerformClick();
                // The save button is found by its text, StringTable.Text190, and Grabar has fired
                // by the time the click returns.
                Assert.True(grabado);
                var gif = Convert.FromBase64String(firma.FIRMA);
                // FIRMA is Base64 of a GIF file, recognised by its first three bytes.
                Assert.Equal("GIF", System.Text.Encoding.ASCII.GetString(gif, 0, 3));
                // Going back, and answering Yes to losing the saved signature, loses it.
                using (new Operador().Hacer("MessageBoxForm", null, (f, c) => f.Controls.OfType<Button>().First().PerformClick()))
                    ((Button)Operador.Buscar(firma, App.Resources.StringTable.Text41())).PerformClick();
                Assert.Equal("", firma.FIRMA);
            }
        }
    }
}
