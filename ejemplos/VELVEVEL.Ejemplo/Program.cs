/*
 * Runs BiometriaIND from a console. It checks the devices and shows the consent text, then enrols
 * and authenticates, dumping the properties after each call. Parameters and results are wrapped
 * and unwrapped with BiometriaIND's static ConvertStringToProtectedData and
 * ConvertProtectedDataToString.
 */
using System;
using VELVEVEL;

namespace VELVEVEL.Ejemplo
{
    /// <summary>
    /// Hace la parte del programa anfitrión: revisa los dispositivos, muestra el ATDP en el pad,
    /// enrola con el texto de parámetros del primer argumento (por defecto "x1xx1xx1xx1x") y
    /// autentica, e imprime lo que vuelve sin proteger y las propiedades.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // The using block disposes BiometriaIND only after both operations are done, so the
            // same instance serves enrolment and authentication.
            using (var biometria = new BiometriaIND())
            {
                // string.Join puts every entry of the connectivity result on one line, separated
                // by commas.
                Console.WriteLine("Validar_Conectividad_Dispositivos: " + string.Join(", ", biometria.Validar_Conectividad_Dispositivos()));
                Console.WriteLine("ValidarDispositivo: " + biometria.ValidarDispositivo());
                Console.WriteLine("MostrarATDP: " + biometria.MostrarATDP("Autorizo el tratamiento de mis datos personales."));

                var parametros = args.Length > 0 ? args[0] : "x1xx1xx1xx1x";
                // The parameter text must be protected before Enrolar accepts it. The returned
                // protected data is unwrapped only to print it.
                var enrolado = biometria.Enrolar(BiometriaIND.ConvertStringToProtectedData(parametros));
                Console.WriteLine("Enrolar: " + BiometriaIND.ConvertProtectedDataToString(enrolado));
                Imprimir(biometria);

                // Called on the instance that just enrolled, so the second Imprimir shows what
                // authentication changed or left in place.
                var autenticado = biometria.Autenticar_Ciudadano();
                Console.WriteLine("Autenticar_Ciudadano: " + BiometriaIND.ConvertProtectedDataToString(autenticado));
                Imprimir(biometria);
            }
        }

        /// <summary>
        /// Only reads properties, so it can be called after any operation. Any field that operation
        /// did not fill prints whatever the instance holds at that point.
        /// </summary>
        private static void Imprimir(BiometriaIND b)
        {
            Console.WriteLine("  Template: " + b.Template);
            Console.WriteLine("  Huella1: " + b.Huella1);
            Console.WriteLine("  Huella2: " + b.Huella2);
            Console.WriteLine("  N_DEDO1: " + b.N_DEDO1 + "  N_DEDO2: " + b.N_DEDO2);
            Console.WriteLine("  BC2D: " + b.BC2D);
            Console.WriteLine("  FOTO: " + b.FOTO);
            Console.WriteLine("  FOTOHIFI: " + b.FOTOHIFI);
            Console.WriteLine("  FIRMA: " + b.FIRMA);
            Console.WriteLine("  NOMBRE1: " + b.NOMBRE1 + "  NOMBRE2: " + b.NOMBRE2 + "  APELLIDO1: " + b.APELLIDO1 + "  APELLIDO2: " + b.APELLIDO2);
            Console.WriteLine("  FEC_NAC: " + b.FEC_NAC + "  SEXO: " + b.SEXO + "  RH: " + b.RH + "  R_Excepcion: " + b.R_Excepcion);
        }
    }
}
