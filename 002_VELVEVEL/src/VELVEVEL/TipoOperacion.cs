/*
 * Kinds of operation; Ninguna is zero, so an unset value means none.
 */
namespace VELVEVEL
{
    public enum TipoOperacion
    {
        Ninguna = 0,
        Enrolamiento = 1,
        Obtencion = 2,
        Verificacion = 3
    }


}
