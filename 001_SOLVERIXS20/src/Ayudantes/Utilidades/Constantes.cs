/*
 * Integer constants shared by the fingerprint code, covering template size, template type and
 * capture timeout.
 */
namespace SOLVERIX.S20.Ayudantes.Utilidades
{
    public class Constantes
    {
        public const int MAX_TEMPLATE_SIZE = 1024;
        public const int TEMPLATE_TYPE = 2002;
        public const int CAPTURE_TIMEOUT = 60000;   // Capture Timeout
    }
}
