/*
 * Asks the operator for a licence: shows the title and the request key, and returns what the
 * operator types (empty when the window is closed without accepting).
 */
using System;
using System.Windows.Forms;

namespace VELVEVEL
{
    public class sytariaLicencia : Form
    {
        private readonly Label lblTitulo = new Label { Left = 12, Top = 12, Width = 460 };
        /// <summary>
        /// Read-only, so the operator sees the request key but cannot alter it.
        /// </summary>
        private readonly TextBox txtLlave = new TextBox { Left = 12, Top = 40, Width = 460, ReadOnly = true, Name = "txtLlave" };
        private readonly TextBox txtLicencia = new TextBox { Left = 12, Top = 72, Width = 460, Name = "txtLicencia" };
        private readonly Button btnAceptar = new Button { Left = 372, Top = 104, Width = 100, Text = "Aceptar", Name = "btnAceptar" };
        private bool aceptado;

        public sytariaLicencia()
        {
            Controls.AddRange(new Control[] { lblTitulo, txtLlave, txtLicencia, btnAceptar });
            // Only this handler sets aceptado, and Enter triggers it too through AcceptButton.
            // Closing the window any other way leaves aceptado false.
            btnAceptar.Click += (s, e) => { aceptado = true; Close(); };
            AcceptButton = btnAceptar;
            ClientSize = new System.Drawing.Size(484, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        public string Titulo
        {
            get { return lblTitulo.Text; }
            // Also used as the window caption, so the title shows in the label and the title bar.
            set { lblTitulo.Text = value; Text = value; }
        }

        public string Llave
        {
            get { return txtLlave.Text; }
            set { txtLlave.Text = value; }
        }

        public string Licencia
        {
            // Before acceptance this returns empty even if text was typed. After acceptance,
            // leading and trailing whitespace is removed.
            get { return aceptado ? txtLicencia.Text.Trim() : string.Empty; }
        }
    }
}
