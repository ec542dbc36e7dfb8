/*
 * Shows the shared capture form modally for enrollment and copies what its view holds afterwards
 * into an Enrolamiento. The caller's flag array picks which capture groups appear, and the
 * operation code marks the run as enrollment. The view is read only after ShowDialog returns,
 * while still inside the using block, so the form has not yet been disposed.
 */
using System.Collections.Generic;
using SOLVERIX.S20.Ayudantes.Utilidades;
using SOLVERIX.S20.Negocio.Entidades;
using SOLVERIX.S20.Presentacion.UI.WinForms;
using SOLVERIX.S20.Presentacion.Vistas;

namespace SOLVERIX.S20.Presentacion.Presentadores
{
    public class EnrolamientoPresentador
    {
        /// <summary>
        /// Despliega el formulario de capturas con los grupos pedidos (0 BC2D, 1 firma, 2 foto,
        /// 3 huellas) y devuelve lo que la vista tiene al cerrarse u ocultarse.
        /// </summary>
        public Enrolamiento DesplegarFormPrincipal(bool[] entrada)
        {
            using (var form = new FrmCapturaBase())
            {
                form.Entrada = entrada;
                form.Operacion = (int)Enumeraciones.Operaciones.Enrolamiento;
                form.ShowDialog();
                IEnrolamientoView vista = form;
                // Capturas becomes an empty list when the view has none; every other field passes
                // through unchanged, null included.
                return new Enrolamiento
                {
                    Resultado = vista.Resultado,
                    Capturas = vista.Capturas ?? new List<Captura>(),
                    SerialHuellero = vista.SerialHuellero,
                    NumeroDedo1 = vista.NumeroDedo1,
                    NumeroDedo2 = vista.NumeroDedo2,
                    Firma = vista.Firma,
                    BC2D = vista.BC2D,
                    Foto = vista.Foto,
                    Documento = vista.Documento,
                    Nombre1 = vista.Nombre1,
                    Nombre2 = vista.Nombre2,
                    Apellido1 = vista.Apellido1,
                    Apellido2 = vista.Apellido2,
                    FechaNacimiento = vista.FechaNacimiento,
                    Sexo = vista.Sexo,
                    RH = vista.RH
                };
            }
        }
    }
}
