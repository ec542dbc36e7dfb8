/*
 * Signature form with an image box and Capturar, Aceptar and Cancelar buttons; only Capturar has a
 * handler.
 */
using System;
using System.Windows.Forms;


namespace SOLVERIX.S20.Presentacion.UI.WinForms
{
    public partial class FrmCapturarFirma : Form
    {
        public FrmCapturarFirma()
        {
            InitializeComponent();
        }

        private void btnCapturar_Click(object sender, EventArgs e)
        {

        }
    }
}
