/*
 * Runs SupremaSOLVERIX from a console in a fixed order. It validates the device, enrols and prints
 * every field of the response along with the capture properties, then authenticates and prints
 * Template again. Last it checks the licence with the serial from the second argument. All text
 * crosses the library boundary as SecureString, so SecurityUtils converts it on the way in and
 * back out.
 */
using System;
using System.Security;
using SOLVERIX.S20.Ayudantes.Utilidades;
using SOLVERIX.S20.Integracion.Servicios;
using SOLVERIX.S20.Negocio.Servicios.S20;

namespace SOLVERIX.Ejemplo
{
    /// <summary>
    /// Hace la parte del programa anfitrión: valida el huellero, enrola con las banderas dadas
    /// (por defecto &lt;1&gt;&lt;1&gt;&lt;1&gt;&lt;1&gt;), autentica y consulta la licencia del huellero.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var solverix = new SupremaSOLVERIX();
            Console.WriteLine("ValidarDispositivo: " + solverix.ValidarDispositivo());

            // With no arguments all four enrol flags are sent set to 1.
            var entrada = args.Length > 0 ? args[0] : "<1><1><1><1>";
            Imprimir("Enrolar " + entrada, solverix.Enrolar(SecurityUtils.ConvertStringToSecureString(entrada)));
            Console.WriteLine("Huella1: " + solverix.Huella1);
            Console.WriteLine("Huella2: " + solverix.Huella2);
            Console.WriteLine("Template: " + solverix.Template);
            Console.WriteLine("FIRMA: " + solverix.FIRMA);
            Console.WriteLine("BC2D: " + solverix.BC2D);
            Console.WriteLine("FOTO: " + solverix.FOTO);

            Imprimir("Autenticar_Ciudadano", solverix.Autenticar_Ciudadano());
            // Printed again so the value left by authentication can be compared with the one from
            // enrolment.
            Console.WriteLine("Template: " + solverix.Template);

            // Without a second argument an empty serial is passed to ValidarSPP.
            var serial = args.Length > 1 ? args[1] : "";
            Console.WriteLine("ValidarSPP: " + ServicioSPP.ValidarSPP(serial));
        }

        private static void Imprimir(string titulo, SecureString respuesta)
        {
            Console.WriteLine(titulo + ":");
            // Strips the outer brackets and splits on "><" to get one entry per field. For example
            // "<0><OK>" gives [0] "0" and [1] "OK". An empty response still prints one empty
            // field, [0].
            var campos = SecurityUtils.ConvertSecureStringToString(respuesta).TrimStart('<').TrimEnd('>').Split(new[] { "><" }, StringSplitOptions.None);
            for (int i = 0; i < campos.Length; i++)
            {
                Console.WriteLine("  [" + i + "] " + campos[i]);
            }
        }
    }
}
