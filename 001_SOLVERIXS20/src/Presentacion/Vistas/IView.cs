namespace SOLVERIX.S20.Presentacion.Vistas
{
    /// <summary>
    /// Base de las vistas que despliegan los presentadores.
    /// </summary>
    public interface IView
    {
    }
}
