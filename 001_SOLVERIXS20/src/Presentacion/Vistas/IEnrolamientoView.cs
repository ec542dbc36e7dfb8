/*
 * View contract for the enrolment screen, extending IView. It carries the same capture, result,
 * serial and finger-number fields as the authentication view. It also holds the citizen's data as
 * strings: Firma, BC2D, photo, document, two given names, two surnames, birth date, sex and RH.
 */
using SOLVERIX.S20.Negocio.Entidades;
using SOLVERIX.S20.Presentacion.Vistas;
using SOLVERIX.S20.Presentacion.Vistas.Entidades;
using System;
using System.Collections.Generic;

namespace SOLVERIX.S20.Presentacion.Vistas
{
    public interface IEnrolamientoView : IView
    {
        #region Propiedades
        
        List<Captura> Capturas { get; set; }
        String Resultado { get; set; }
        String SerialHuellero { get; set; }
        String NumeroDedo1 { get; set; }
        String NumeroDedo2 { get; set; }
        
        String Firma { get; set; }
        String BC2D { get; set; }
        String Foto { get; set; }
        String Documento { get; set; }
        String Nombre1 { get; set; }
        String Nombre2 { get; set; }
        String Apellido1 { get; set; }
        String Apellido2 { get; set; }
        String FechaNacimiento { get; set; }
        String Sexo { get; set; }
        String RH { get; set; }
        #endregion
    }
}
