/*
 * Shows a signing prompt on a signature tablet and reports whether the person accepted it, using a
 * hidden form only as a host for the tablet's ActiveX control. The Load handler opens the tablet
 * connection, turns on its light and asks the tablet to show the text as screen 1001. The tablet
 * answers later through OnHandleData, whose handler stores the outcome, releases the tablet and
 * closes the form with OK or Cancel. ReleasePad can be reached from the data handler, FormClosing
 * and Dispose, so the zeroed connection handle and the closing and disposed flags make every call
 * after the first return early.
 */
using System;
using System.Windows.Forms;
using AxEPADINKCTRLLib;
using EPADINKCTRLLib;
using VELVEVEL;
using Neurotec.Biometrics;
using Neurotec.Biometrics.Client;
using Neurotec.Devices;
using App.Resources;

namespace Biometrics
{
    // ════════════════════════════════════════════════════════════════════
    // FORM AUXILIAR PARA FIRMA DIGITAL EN TABLET
    // ════════════════════════════════════════════════════════════════════
    // Form invisible que captura un evento OnHandleData de la tablet.
    //
    // El patrón es:
    //   1. Levantar un PadCaptureForm nuevo (se muestra con opacidad 0 y tamaño 1×1).
    //   2. En Load: OpenConnection + CreateScreen (esto emite el OnHandleData
    //      que nos interesa).
    //   3. En OnHandleData(screenID=1001, eventID=8 o 9): cerrar el form con
    //      DialogResult = OK o Cancel.
    //
    // La lógica de cerrar la conexión y apagar la luz ocurre en ambos
    // casos (eventID 8 = OK, 9 = Cancelar).
    // ════════════════════════════════════════════════════════════════════
    internal class PadCaptureForm : Form
    {
        #region Campos

        /// <summary>
        /// Owned by this form: it is added to Controls in the constructor and is removed and
        /// disposed only in Dispose.
        /// </summary>
        private readonly AxPad _axPad;
        private readonly string _textoFirma;

        /// <summary>
        /// Connection handle from OpenConnection; zero means no open connection, which makes
        /// ReleasePad skip its work, and ReleasePad sets it back to zero after closing.
        /// </summary>
        private long _idHandle;
        /// <summary>
        /// Set once a result has been taken or the form starts closing, so tablet events that
        /// arrive afterwards are dropped.
        /// </summary>
        private bool _formCerrandose;
        private bool _disposed;
        /// <summary>
        /// True only when the tablet reported event 8 on screen 1001; it stays false on cancel, on
        /// a failed connection, or when the form closes without any tablet event.
        /// </summary>
        private bool _confirmado;

        #endregion

        /// <summary>
        /// Meant to be read after the dialog has closed; it matches the DialogResult of OK set by
        /// the data handler.
        /// </summary>
        public bool IsConfirmed()
        {
            return this._confirmado;
        }

        private void SetConfirmed(bool value)
        {
            this._confirmado = value;
        }

        #region Constructor y ciclo de la vida

        public PadCaptureForm(string textoFirma)
        {
            _textoFirma = textoFirma;

            // Oculto desde el inicio — la tablet es la única interfaz visible.
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            Size = new System.Drawing.Size(1, 1);
            StartPosition = FormStartPosition.Manual;
            // The manual start position is what lets this off-screen location apply instead of a
            // default placement.
            Location = new System.Drawing.Point(-9999, -9999);
            Opacity = 0;

            // Control ActiveX de la tablet
            _axPad = new AxPad();
            ((System.ComponentModel.ISupportInitialize)(_axPad)).BeginInit();
            // The control stays invisible but is still added to Controls, so it is created with
            // the form and can raise its events.
            _axPad.Visible = false;
            _axPad.Size = new System.Drawing.Size(40, 40);
            Controls.Add(_axPad);
            ((System.ComponentModel.ISupportInitialize)(_axPad)).EndInit();

            // Subscribed before Load runs, so the event produced by CreateScreen in Load cannot be
            // missed.
            _axPad.OnHandleData += Pad_OnHandleData;
            Load += PadCaptureForm_Load;
            FormClosing += PadCaptureForm_FormClosing;
        }

        /// <summary>
        /// Libera recursos: desuscribe eventos, cierra la tablet y la ventana.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Dispose can run after FormClosing has already released the tablet; this flag makes
            // the second call do nothing.
            if (_disposed) return;
            _disposed = true;

            if (disposing)
            {
                try { _axPad.OnHandleData -= Pad_OnHandleData; }
                catch { /* ignored */ }

                // Does nothing when FormClosing or the data handler has already released the
                // tablet, because the handle is already zero.
                ReleasePad();

                try { Controls.Remove(_axPad); } catch { }
                try { _axPad.Dispose(); } catch { }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Handlers de eventos

        /// <summary>
        /// Al cargarse el form: abre la conexión con la tablet y pide el
        /// despliegue de firma.
        /// </summary>
        private void PadCaptureForm_Load(object sender, EventArgs e)
        {
            try
            {
                _idHandle = _axPad.OpenConnection();
                // A zero handle means no tablet could be opened: the user sees an error and the
                // dialog ends as Cancel, so IsConfirmed stays false.
                if (_idHandle == 0)
                {
                    MessageBox.Show(StringTable.Text103(),
                        StringTable.Text104(),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                // A failure to turn on the light is ignored and does not stop the signing prompt.
                try { _axPad.Light = EPADINKCTRLLib.State.On; } catch { }

                // Pedimos el despliegue de la firma con el texto legal.
                // Esto EMITE un evento OnHandleData más tarde con el
                // resultado (eventID 8 = OK firmado, 9 = Cancelar).
                _axPad.CreateScreen(
                    ScreenType.Accept,
                    ButtonType.ACP_BTN_SIGN_CONTRACT,
                    _textoFirma,
                    FontSize.Size_s0,
                    1001);
            }
            catch (Exception ex)
            {
                // Any exception from opening the connection or creating the screen also ends the
                // dialog as Cancel; if the connection was open, FormClosing releases it.
                MessageBox.Show(StringTable.Text105() + ex.Message,
                    StringTable.Text104(),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Evento de la tablet. Recibimos aquí el resultado del usuario.
        /// </summary>
        private void Pad_OnHandleData(object sender, _IPadEvents_OnHandleDataEvent e)
        {
            // Ya estamos cerrando — no procesar más eventos.
            if (_formCerrandose) return;
            // Only screen 1001, the one Load asks for, counts; this also drops any reply from the
            // screen 9999 that ReleasePad puts up.
            if (e.screenID != 1001) return;
            // Only events 8 (signed) and 9 (cancel) on that screen end the dialog; every other
            // event ID is ignored.
            if (e.eventID != 8 && e.eventID != 9) return;

            bool firmado = (e.eventID == 8);

            // Invoke runs the closing steps on the form's thread. The flag is checked again inside
            // because two events may both pass the first check before either delegate runs.
            Invoke(new Action(() =>
            {
                if (_formCerrandose) return;
                _formCerrandose = true;

                // Guarda el resultado en el campo interno
                SetConfirmed(firmado);

                // Desuscribir handlers ANTES de cerrar
                _axPad.OnHandleData -= Pad_OnHandleData;

                // Liberar la tablet
                ReleasePad();

                // For example, event 8 gives DialogResult.OK with IsConfirmed true, and event 9
                // gives Cancel with IsConfirmed false.
                DialogResult = firmado ? DialogResult.OK : DialogResult.Cancel;
                Close();
            }));
        }

        /// <summary>
        /// Libera la conexión física con la tablet y apaga la pantalla/luz.
        /// </summary>
        private void ReleasePad()
        {
            // Zero means never opened or already released, so repeated calls from the handler,
            // FormClosing and Dispose do nothing.
            if (_idHandle == 0) return;
            // Replaces the signing prompt with a cancel screen whose ID is 9999, not 1001, before
            // shutdown; every step that follows is attempted even if an earlier one throws.
            try
            {
                // Cerramos la pantalla nueva antes de shutdown.
                _axPad.CreateScreen(
                    ScreenType.Accept,
                    ButtonType.ACP_BTN_CANCEL,
                    StringTable.Text106(),
                    FontSize.Size_s0,
                    9999);
            }
            catch { /* ignored */ }
            try { _axPad.Light = EPADINKCTRLLib.State.Off; } catch { }
            try { _axPad.CloseConnection(); } catch { }
            // Reset last, so any later call returns at the guard above.
            _idHandle = 0;
        }

        /// <summary>
        /// Al cerrar: libera conexión con la tablet y desuscribe eventos.
        /// </summary>
        private void PadCaptureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Covers closes that do not come from the data handler, such as the Close calls in
            // Load, so the tablet is still released.
            _formCerrandose = true;
            try { _axPad.OnHandleData -= Pad_OnHandleData; } catch { }
            ReleasePad();
        }

        #endregion
    }
}
