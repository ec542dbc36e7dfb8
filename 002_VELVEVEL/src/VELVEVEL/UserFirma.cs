/*
 * Captures a handwritten signature from the pad control and turns it into a Base64 GIF with the
 * signer's name and the date stamped along the bottom. The hosting form checks the licence,
 * prepares the pad through ConectarPad or EnsureReady, then calls SolicitarATDP_WinForms, whose
 * answer enables or disables the pad and the save and clear buttons. Saving exports the pad to a
 * temporary GIF, draws the label, encodes the result into firmaBase64, exposes it through FIRMA
 * and raises Grabar. All methods share firmaBase64: connecting and clearing empty it, EnsureReady
 * and the back button test it.
 */
namespace VELVEVEL
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;
    using App.Resources;
    using Biometrics;
    using DrawingFont = System.Drawing.Font;

    /// <summary>
    /// Control de firma manuscrita sobre el pad, con solicitud explícita del ATDP desde el formulario.
    /// </summary>
    public partial class UserFirma : System.Windows.Forms.UserControl
    {
        #region Campos

        /// <summary>
        /// Last saved signature as Base64 GIF bytes; an empty string means nothing has been saved
        /// since the last connect or clear.
        /// </summary>
        private string firmaBase64 = string.Empty;
        private string signerName = string.Empty;
        private string textoATDP = string.Empty;
        /// <summary>
        /// Caches only a successful check, so a failed licence is checked again on every later
        /// call.
        /// </summary>
        private bool licenciaValida;

        // Eventos públicos
        public event EventHandler Grabar;
        /// <summary>
        /// Raised right after Volver on the same back click, so a form subscribed to both gets two
        /// notifications.
        /// </summary>
        public event EventHandler Cancelar;
        public event EventHandler Volver;

        // Propiedades (compatibilidad)
        public string SignerName
        {
            get => signerName;
            set => signerName = value;
        }

        /// <summary>
        /// Only the first 162 characters reach the acceptance prompt; null is treated as empty.
        /// </summary>
        public string TextoATDP
        {
            get => textoATDP;
            set => textoATDP = value;
        }

        /// <summary>Indica si el ciudadano aceptó el ATDP.</summary>
        public bool ATDP_Aceptado { get; private set; } = false;

        #endregion
        /// <summary>
        /// The loop overrides the designer's 148 by 26 size and colours so all three buttons share
        /// one flat style.
        /// </summary>
        public UserFirma()
        {
            InitializeComponent();

            // === UI: botones flat + tamaño unificado ===
            foreach (var b in new[] { btnGrabar, btnLimpiar, btnVolver })
            {
                b.FlatStyle = FlatStyle.Flat;
                b.BackColor = Color.Silver;
                b.ForeColor = Color.Black;
                b.Cursor = Cursors.Hand;
                b.FlatAppearance.BorderColor = Color.Gray;
                b.FlatAppearance.BorderSize = 2;
                b.Size = new Size(150, 35); // <- tamaño fijo para los 3
            }

            // Eventos
            this.btnGrabar.Click += BtnGrabar_Click;
            this.btnLimpiar.Click += BtnLimpiar_Click;
            this.btnVolver.Click += BtnVolver_Click;

            axeSignCtrl.Visible = true;
            axeSignCtrl.BringToFront();
        }

        #region Licencias

        /// <summary>
        /// Returns the cached true without calling the validator again once a check has passed.
        /// </summary>
        public bool ValidarLicencia()
        {
            if (licenciaValida) return true;
            licenciaValida = (new LicenseValidator().CheckLicense(StringTable.CachedString450()));
            return licenciaValida;
        }

        #endregion

        #region Conexión y ATDP

        /// <summary>
        /// Failures of ClearSign and SetSignerDetailsEx are swallowed inside, so the outer catch
        /// and a false result come only from the remaining UI steps.
        /// </summary>
        public bool ConectarPad()
        {
            try
            {
                // Mostrar estado
                lblStatusConnecting.Visible = true;
                lblStatusReady.Visible = false;
                lblStatusSaving.Visible = false;
                // Forces an immediate repaint; the method runs synchronously on the UI thread, so
                // the label would otherwise show only after it returns.
                this.Refresh();

                firmaBase64 = string.Empty; // limpiar último buffer

                // Limpieza preventiva del control (por si venía de un estado previo)
                try { axeSignCtrl.ClearSign(); } catch { /* ignorar */ }

                // ====== DATOS DEL FIRMANTE ======
                try
                {
                    // Only the first signer field gets a value; the other seven are passed empty.
                    axeSignCtrl.SetSignerDetailsEx(
                        StringTable.CachedString451(),
                        "", "", "", "", "", "", ""              // resto vacíos
                    );
                }
                catch
                {
                    // Si la DLL no soporta esta llamada, el control seguirá operando sin datos.
                }

                axeSignCtrl.Enabled = true;
                axeSignCtrl.Visible = true;
                axeSignCtrl.BringToFront();
                axeSignCtrl.Focus();
                lblStatusConnecting.Visible = false;
                lblStatusReady.Visible = true;
                this.Refresh();
                return true;
            }
            catch (Exception ex)
            {
                // Ocultar mensaje si falló
                lblStatusConnecting.Visible = false;
                this.Refresh();

                MessageBox.Show("No se pudo iniciar el control de firma.\r\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// With a 200-character text, the first 162 are kept, then two line breaks and the
        /// question; Yes sets ATDP_Aceptado, and No or closing the box clears it and disables the
        /// pad and buttons.
        /// </summary>
        public bool SolicitarATDP_WinForms()
        {
            string msg = (TextoATDP ?? string.Empty);
            if (msg.Length > 162) msg = msg.Substring(0, 162);
            msg += Environment.NewLine + Environment.NewLine + @"¿Está de acuerdo con este ATDP, y autoriza a Valtanex Af para que actúe en mi nombre?";

            var dr = MessageBox.Show(
                msg,
                "Autorización técnica para el trámite",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question
            );

            ATDP_Aceptado = (dr == DialogResult.Yes);
            axeSignCtrl.Enabled = ATDP_Aceptado;
            btnGrabar.Enabled = ATDP_Aceptado;
            btnLimpiar.Enabled = ATDP_Aceptado;
            return ATDP_Aceptado;
        }
        // Evitar conexiones duplicadas o solapadas
        private bool conectando = false;
        /// <summary>
        /// conectando blocks re-entry while a connect is running; ultimoIntento spaces out
        /// attempts.
        /// </summary>
        private DateTime ultimoIntento = DateTime.MinValue;

        /// <summary>
        /// Example: a call at 0 ms connects, one at 500 ms returns at once, one at 900 ms goes on.
        /// The timestamp is stored before the saved-signature test, so a skipped call also restarts
        /// the 800 ms window, and an existing signature is never wiped by ConectarPad here.
        /// </summary>
        public void EnsureReady()
        {
            if (conectando) return;
            if ((DateTime.Now - ultimoIntento).TotalMilliseconds < 800) return;
            ultimoIntento = DateTime.Now;
            conectando = true;
            try
            {
                if (!string.IsNullOrEmpty(firmaBase64)) return; // ya listo
                ConectarPad();
            }
            finally
            {
                conectando = false;
            }
        }
        #endregion

        #region Botones

        private void BtnGrabar_Click(object sender, EventArgs e)
        {
            string tempFile = null;
            try
            {
                // A result of zero means no strokes; any other value is taken as signed.
                int signed = axeSignCtrl.IsSigned();
                if (signed == 0)
                {
                    MessageBox.Show("Falta la firma del ciudadano.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Busy UI
                btnGrabar.Enabled = false;
                btnLimpiar.Enabled = false;
                lblStatusSaving.Visible = true;
                this.Refresh();

                // 1) Exportar a .gif en temp
                string tempDir = Path.Combine(Path.GetTempPath(), "FirmaManual");
                Directory.CreateDirectory(tempDir);
                // The millisecond timestamp keeps files from back-to-back saves from sharing a
                // name.
                tempFile = Path.Combine(tempDir, $"firma_{DateTime.Now:yyyyMMdd_HHmmssfff}.gif");
                axeSignCtrl.SaveToFile(tempFile, eSign.FILETYPE.FILETYPE_GIF);

                // 2) Etiqueta en la esquina (estabilizada)
                string etiquetaNombre = string.IsNullOrWhiteSpace(SignerName) ? "Firmante" : SignerName;
                string etiquetaFecha = DateTime.Now.ToString("yyyy-MM-dd HH:mm");

                // The GIF loads as an indexed bitmap, which Graphics cannot draw on: the label is
                // drawn on a full-colour copy.
                using (Bitmap gif = new Bitmap(tempFile))
                using (Bitmap bmp = new Bitmap(gif))
                using (Graphics g = Graphics.FromImage(bmp))
                using (var ms = new MemoryStream())
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    int margin = 10; // margen respecto al borde del bitmap
                    using (DrawingFont font = new DrawingFont("Segoe UI", 10, FontStyle.Bold))
                    {
                        // Altura suficiente para 2 líneas + padding
                        int lineH = font.Height;
                        // About two and a half lines tall: with a font height of 19, boxH is
                        // (int)49.4, which is 49.
                        int boxH = (int)(lineH * 2.6);

                        // Rectángulo de ETIQUETA en la parte inferior
                        var labelRect = new Rectangle(
                            margin,
                            bmp.Height - boxH - margin,
                            bmp.Width - margin * 2,
                            boxH
                        );

                        // Fondo semitransparente + texto negro (máximo contraste)
                        using (var bgBrush = new SolidBrush(Color.FromArgb(160, Color.White)))
                        using (var fgMain = new SolidBrush(Color.Black))
                        using (var fgShadow = new SolidBrush(Color.FromArgb(160, Color.Black)))
                        {
                            g.FillRectangle(bgBrush, labelRect);

                            // Posiciones de línea 1 y línea 2
                            var p1 = new PointF(labelRect.Left + 6, labelRect.Top + 4);
                            // With lineH 19, the first line sits 4 px and the second 25 px below
                            // the box top.
                            var p2 = new PointF(labelRect.Left + 6, labelRect.Top + 4 + lineH + 2);

                            // Sombra simple para legibilidad en fondos mixtos
                            g.DrawString(etiquetaNombre, font, fgShadow, p1.X + 1, p1.Y + 1);
                            g.DrawString(etiquetaFecha, font, fgShadow, p2.X + 1, p2.Y + 1);

                            // Texto principal
                            g.DrawString(etiquetaNombre, font, fgMain, p1);
                            g.DrawString(etiquetaFecha, font, fgMain, p2);
                        }
                    }

                    // 3) Encode a Base64
                    bmp.Save(ms, ImageFormat.Gif);
                    // firmaBase64 changes only here, after the stamped image has been re-encoded;
                    // any earlier exception leaves the previous value in place.
                    firmaBase64 = Convert.ToBase64String(ms.ToArray());
                }

                // Grabar is raised only after firmaBase64 holds the new image, so a handler
                // reading FIRMA gets it.
                lblStatusSaving.Visible = false;
                this.Refresh();

                // Notificar al Form externo
                Grabar?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al generar la imagen de firma:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after success, after an error and after the missing-signature return alike,
                // so both buttons end enabled and the saving label hidden.
                // Limpieza temporal, también si algo falló
                try { File.Delete(tempFile); } catch { /* ignorar */ }
                btnGrabar.Enabled = true;
                btnLimpiar.Enabled = true;
                lblStatusSaving.Visible = false;
            }
        }



        /// <summary>
        /// Dropping firmaBase64 empties FIRMA and lets the next EnsureReady call reconnect.
        /// </summary>
        private void BtnLimpiar_Click(object sender, EventArgs e)
        {
            try { axeSignCtrl.ClearSign(); } catch { /* ignorar */ }
            firmaBase64 = string.Empty;
        }

        /// <summary>
        /// The confirmation appears only when a signature has been saved; answering No does
        /// nothing, and otherwise the pad and the saved signature are cleared before Volver and
        /// Cancelar fire.
        /// </summary>
        private void BtnVolver_Click(object sender, EventArgs e)
        {
            bool clear = true;
            if (!string.IsNullOrEmpty(firmaBase64))
            {
                var dr = MessageBox.Show(
                    "Ya existe una firma grabada. Si vuelve atrás se perderá.\r\n\r\n¿Desea continuar?",
                    "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                clear = (dr == DialogResult.Yes);
            }

            if (clear)
            {
                try { axeSignCtrl.ClearSign(); } catch { /* ignorar */ }
                // La firma grabada se pierde, como se le dijo al usuario.
                firmaBase64 = string.Empty;

                lblStatusSaving.Visible = true;
                this.Refresh();
                lblStatusSaving.Visible = false;
                this.Refresh();
                // Notificar al form principal
                Volver?.Invoke(this, EventArgs.Empty);
                // Compatibilidad: si alguien se suscribe aún a 'Cancelar', también dispara
                Cancelar?.Invoke(this, EventArgs.Empty);
            }
        }

        // Firma grabada, en Base64
        public string FIRMA
        {
            // An empty value set here makes EnsureReady reconnect on its next allowed call.
            get => firmaBase64;
            set => firmaBase64 = value;
        }

        #endregion
    }
}
