using System.Collections.Generic;
using SOLVERIX.S20.Ayudantes.Utilidades;
using SOLVERIX.S20.Negocio.Entidades;
using SOLVERIX.S20.Presentacion.UI.WinForms;
using SOLVERIX.S20.Presentacion.Vistas;

namespace SOLVERIX.S20.Presentacion.Presentadores
{
    public class AutenticacionPresentador
    {
        /// <summary>
        /// Despliega el formulario de capturas solo con el grupo de huellas, una captura por dedo,
        /// y devuelve lo que la vista tiene al cerrarse u ocultarse.
        /// </summary>
        public Autenticacion DesplegarFormPrincipal()
        {
            using (var form = new FrmCapturaBase())
            {
                form.Entrada = new bool[] { false, false, false, true };
                form.Operacion = (int)Enumeraciones.Operaciones.Autenticacion;
                form.ShowDialog();
                IAutenticacionView vista = form;
                return new Autenticacion
                {
                    Resultado = vista.Resultado,
                    Capturas = vista.Capturas ?? new List<Captura>(),
                    SerialHuellero = vista.SerialHuellero,
                    NumeroDedo1 = vista.NumeroDedo1,
                    NumeroDedo2 = vista.NumeroDedo2
                };
            }
        }
    }
}
