/*
 * Shows the consent (ATDP) text on the signature pad through PadCaptureForm and reports whether
 * the citizen accepted it.
 */
namespace Biometrics
{
    internal class EpadAtdpModule
    {
        public bool MostrarATDP(string texto)
        {
            using (var form = new PadCaptureForm(texto))
            {
                form.ShowDialog();
                return form.IsConfirmed();
            }
        }
    }
}
