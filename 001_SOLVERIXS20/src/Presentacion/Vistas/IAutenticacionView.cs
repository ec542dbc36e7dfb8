/*
 * View contract for the authentication screen, extending IView with the same fields as the
 * Autenticacion entity: captures, result, scanner serial and two finger numbers.
 */
using SOLVERIX.S20.Negocio.Entidades;
using SOLVERIX.S20.Presentacion.Vistas;
using SOLVERIX.S20.Presentacion.Vistas.Entidades;
using System;
using System.Collections.Generic;

namespace SOLVERIX.S20.Presentacion.Vistas
{
    public interface IAutenticacionView : IView
    {
        #region Propiedades
        List<Captura> Capturas { get; set; }
        String Resultado { get; set; }

        String SerialHuellero { get; set; }

        String NumeroDedo1 { get; set; }

        String NumeroDedo2 { get; set; }

        #endregion
    }
}
