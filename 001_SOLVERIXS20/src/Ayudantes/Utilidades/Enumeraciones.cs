/*
 * Enumerations for scanner validation states and the two operations, enrolment (1) and
 * authentication (2), with explicit values.
 */
namespace SOLVERIX.S20.Ayudantes.Utilidades
{
    public class Enumeraciones
    {
        public enum EstadosValidacionHuellero
        {
            Conectado,
            NoConectado,
            Licenciado,
            NoLicenciado,
            Error
        }

        public enum Operaciones
        {
            Enrolamiento = 1,
            Autenticacion = 2
        }
    }
}
