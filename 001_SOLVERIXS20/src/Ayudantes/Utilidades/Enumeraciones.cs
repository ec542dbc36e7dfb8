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
    }
}
