/*
 * Runs a fingerprint screen in two modes around one UserHands child control, which the constructor
 * creates, places and subscribes to. In enrolment mode, Enrolar opens a set of option buttons, and
 * each option enables certain fingers on the child. The child's Enrolado event then fills one or
 * two capture slots, and once the result is complete the "next" button raises Enrolado to the
 * host. In citizen mode, Autenticar_Ciudadano restricts the child to two fingers, and two
 * Verificado events fill the same slots before the host is told through Autenticado. Each capture
 * slot holds a JPEG as base64, a raw template and a finger number, and the two templates are
 * merged into RTemplate. Showing the control starts EnsureReadyAsync, which is guarded and
 * throttled and sets _lectorListo. That flag gates every option button, and the method re-applies
 * the enable layout of whichever mode was last requested.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Biometrics;
using App.Resources;

namespace VELVEVEL
{
    /// <summary>
    /// Holds all capture results itself and exposes them read-only, so the host should read the
    /// properties only after one of the events below fires.
    /// </summary>
    public class UserHuellas : UserControl
    {
        // -----------------------------------------------------------------
        //  Eventos
        // -----------------------------------------------------------------
        public event EventHandler Enrolado;
        /// <summary>
        /// Raised when the citizen check finishes, when the user cancels it, or when the reader
        /// disappears in that mode; the host tells these apart by RespuestaAutenticacion (Text81,
        /// Text82 or LoadString841).
        /// </summary>
        public event EventHandler Autenticado;
        /// <summary>
        /// Raised only by BtnCancelarAut outside citizen mode, after every output has been cleared.
        /// </summary>
        public event EventHandler Cancelar;
        public event EventHandler<UserHands.VerificadoEventArgs> Verificado;
        /// <summary>
        /// Forwarded every time the child reports no reader, even though the warning box is shown
        /// only once per readiness attempt.
        /// </summary>
        public event EventHandler SinLectorConectado;

        // -----------------------------------------------------------------
        //  Estado interno
        // -----------------------------------------------------------------
        private string RespuestaReact = StringTable.Text82();
        /// <summary>
        /// Citizen-mode result marker, starting at CachedString584; it becomes Text81 on a
        /// completed check, Text82 on cancel and LoadString841 when no reader is found.
        /// RespuestaReact plays the same role for enrolment, where Text81 means complete.
        /// </summary>
        private string RespuestaReactAut = StringTable.CachedString584();
        /// <summary>
        /// Reader serial handed to the host; it is copied from the child when the "next" button is
        /// pressed in enrolment, or kept fresh by ActualizarSerial in citizen mode, and cleared by
        /// Autenticar_Ciudadano.
        /// </summary>
        private string SerialStr = string.Empty;

        public string RespuestaEnrolamiento => RespuestaReact;
        public string RespuestaAutenticacion => RespuestaReactAut;
        public string Serial => SerialStr;

        /// <summary>
        /// Raw template of each capture slot, which is the input to CombinarTemplates; every reset
        /// points both slots at BufferVacio.
        /// </summary>
        private byte[] Huella1Aux = Array.Empty<byte>();
        private byte[] Huella2Aux = Array.Empty<byte>();
        /// <summary>
        /// One shared zero-length array, reused for every reset instead of allocating a new one.
        /// </summary>
        private readonly byte[] BufferVacio = Array.Empty<byte>();

        /// <summary>
        /// Base64 result of CombinarTemplates; it is empty when no slot held a template of at least
        /// 28 bytes.
        /// </summary>
        public string RTemplate { get; private set; }
        /// <summary>
        /// Base64 of the first capture's JPEG image; it is an empty string when the child had no
        /// image for the slot.
        /// </summary>
        public string Huella1 { get; private set; }
        public string Huella2 { get; private set; }
        /// <summary>
        /// Finger number 1 to 10 from ObtenerNumeroDedo, stored as text; it is "0" when the child
        /// reports a finger outside 1 to 5.
        /// </summary>
        public string N_DEDO1 { get; private set; }
        public string N_DEDO2 { get; private set; }

        /// <summary>
        /// Caches only a successful licence check; Load resets it, so each load of the control
        /// checks again.
        /// </summary>
        private bool _licenciaVerificada = false;
        /// <summary>
        /// Counts citizen-mode captures. Case 0 moves it to 1, but case 1 leaves it at 1, so any
        /// further Verificado event runs the second-slot branch again.
        /// </summary>
        private int Capturada = 0;
        /// <summary>
        /// Keeps the no-reader warning box to one per readiness attempt; EnsureReadyAsync clears it
        /// at the start of each attempt.
        /// </summary>
        private bool _sinLectorAlertado = false;
        /// <summary>
        /// Result of the last readiness check; every option button handler returns early while it
        /// is false, and Enrolar and Autenticar_Ciudadano use it to decide what to enable.
        /// </summary>
        private bool _lectorListo = false;
        /// <summary>
        /// Set by Enrolar and cleared by Autenticar_Ciudadano, so that a readiness check finishing
        /// later enables the right controls for the mode the host last asked for.
        /// </summary>
        private bool _modoEnrolarSolicitado = false;

        // -----------------------------------------------------------------
        //  Guard + espera mínima entre intentos de preparar el lector
        // -----------------------------------------------------------------
        private bool _actualizando = false;
        /// <summary>
        /// Time of the last readiness attempt that got past both guards. Starting at MinValue lets
        /// the first attempt through the 800 ms check.
        /// </summary>
        private DateTime _ultimoIntentoActualizacion = DateTime.MinValue;

        /// <summary>
        /// Builds the designer layout first, then adds the hands control in code, so every later
        /// reference to userHands depends on this constructor having run.
        /// </summary>
        public UserHuellas()
        {
            InitializeComponent();
            if (userHands == null)
            {
                // Placed inside grp_opciones2 next to the option group and above grp_botones; all
                // seven handlers are attached here once, and the control starts disabled until a
                // readiness check succeeds.
                userHands = new UserHands();
                userHands.Location = new System.Drawing.Point(150, 20);
                userHands.Size = new System.Drawing.Size(718, 275);
                grp_opciones2.Controls.Add(userHands);

                userHands.HuellaTomada += UserHands_HuellaTomada;
                userHands.DedoCancelado += UserHands_DedoCancelado;
                userHands.DedoSeleccionado += UserHands_DedoSeleccionado;
                userHands.Enrolado += UserHands_Enrolado;
                userHands.ErrorEnrolamiento += UserHands_ErrorEnrolamiento;
                userHands.Verificado += UserHands_Verificado;
                userHands.SinLectorConectado += UserHands_SinLectorConectado;
                userHands.Enabled = false;
            }

            PicMano1.SizeMode = PictureBoxSizeMode.Zoom;
            PicMano2.SizeMode = PictureBoxSizeMode.Zoom;

            // Reestilo del botón "Siguiente" al cambiar su habilitación.
            BtnSiguiente.EnabledChanged += BtnSiguiente_EnabledChanged;
            // EnabledChanged does not fire for the initial state, so the starting colours are
            // applied by hand once.
            ActualizarEstiloBotonSiguiente();

            // Label de estado del dispositivo.
            lblEstadoLector.AutoSize = true;
            // These settings run after InitializeComponent, so they replace the label's designer
            // font and position.
            lblEstadoLector.Font = new System.Drawing.Font(StringTable.CachedString585(), 11F, System.Drawing.FontStyle.Bold);
            lblEstadoLector.Location = new System.Drawing.Point(172, 435);
            lblEstadoLector.TextChanged += LblEstadoLector_TextChanged;

            // Keeps the cancel button and status label on top of any sibling drawn over them,
            // including the hands control added to the same group.
            BtnCancelarAut.BringToFront();
            lblEstadoLector.BringToFront();

            // The initial Text never raised TextChanged through the new handler, so the colour is
            // set once here.
            ActualizarEstiloLabelEstadoLector();
        }

        // -----------------------------------------------------------------
        //  Carga del control
        // -----------------------------------------------------------------
        private void UserHuellas_Load(object sender, EventArgs e)
        {
            // Configures the child and disables every interactive group, so nothing can be used
            // until EnsureReadyAsync finishes and enables the parts suited to the current mode.
            _licenciaVerificada = false;
            userHands.AutoMensaje = false;
            userHands.TimeOutLector = 2;
            userHands.CantMaxDedosPorMano = 1;
            gbEnrolamiento.Enabled = false;
            userHands.Enabled = false;
            grp_botones.Enabled = false;
            BtnSiguiente.Enabled = false;
            BtnCancelarAut.Enabled = false;
        }

        // -----------------------------------------------------------------
        //  Sesión del lector: suspender / reanudar.
        // -----------------------------------------------------------------
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Showing starts a readiness check without waiting for it, and hiding suspends the
            // reader; both run on every visibility change, including changes caused by a parent
            // being shown or hidden.
            base.OnVisibleChanged(e);
            if (Visible)
                EnsureReady();
            else
                SuspenderLector();
        }

        /// <summary>
        /// Errors from the child are swallowed, so hiding the control never throws; the log entry
        /// is written before the attempt.
        /// </summary>
        public void SuspenderLector()
        {
            DiagnosticLog.WriteLogEntry(StringTable.CachedString586(), StringTable.CachedString587());
            try
            {
                userHands?.SuspenderLector();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Awaitable form of SuspenderLector, for callers that must know the reader has been
        /// suspended before they go on; errors are swallowed.
        /// </summary>
        public async Task SuspenderLectorAsync()
        {
            DiagnosticLog.WriteLogEntry(StringTable.CachedString586(), StringTable.LoadString839());
            try
            {
                if (userHands != null)
                    await userHands.SuspenderLectorAsync();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Awaitable hand-off of the reader to the child's camera release; like the two methods
        /// above, it only logs and delegates, and ignores errors.
        /// </summary>
        public async Task LiberarParaCamaraAsync()
        {
            DiagnosticLog.WriteLogEntry(StringTable.CachedString586(), StringTable.LoadString838());
            try
            {
                if (userHands != null)
                    await userHands.LiberarParaCamaraAsync();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Throttled readiness check. It cancels any capture, waits a fixed 10 s with a status
        /// text, asks the child whether the reader is ready, then enables controls to match the
        /// requested mode.
        /// </summary>
        public async Task EnsureReadyAsync()
        {
            DiagnosticLog.WriteLogEntry(StringTable.LoadString831(),
                StringTable.LoadString832() + _actualizando + StringTable.Text106()
                + StringTable.Text368() + (DateTime.Now - _ultimoIntentoActualizacion).TotalMilliseconds.ToString(StringTable.Text369()));

            // 800 ms mínimo entre intentos.
            if (_actualizando)
            {
                DiagnosticLog.WriteLogEntry(StringTable.LoadString831(), StringTable.LoadString833());
                return;
            }

            // Example: an attempt at t=0 stamps the time; a call at t=500 ms returns here. Because
            // the 10 s delay keeps _actualizando set, most calls during an attempt are stopped by
            // the check above instead.
            if ((DateTime.Now - _ultimoIntentoActualizacion).TotalMilliseconds < 800)
            {
                DiagnosticLog.WriteLogEntry(StringTable.LoadString831(), StringTable.LoadString834());
                return;
            }

            // The time is stamped before any work, so the 800 ms gap counts from when an attempt
            // starts, not from when it ends.
            _ultimoIntentoActualizacion = DateTime.Now;
            _actualizando = true;

            try
            {
                // Clearing the flag lets a reader that is still missing on this attempt show its
                // warning box again.
                _sinLectorAlertado = false;
                DiagnosticLog.WriteLogEntry(StringTable.LoadString831(), StringTable.LoadString835());
                // Stops any capture in progress before the reader is checked again.
                await CancelarCapturaAsync();

                lblEstadoLector.Text = StringTable.LoadString836();
                // The wait is awaited, so the UI stays responsive while the status text is shown;
                // callers of the async form take at least this long.
                await Task.Delay(10000);

                // Hidden during the wait, the reader was suspended (or handed to the camera) and
                // stays so; showing the control again starts a new attempt.
                if (!Visible)
                    return;

                bool listo = await userHands.EnsureReadyAsync();
                // The text is cleared and then set, so TextChanged fires twice and the colour is
                // worked out again for the final text.
                lblEstadoLector.Text = string.Empty;

                _lectorListo = listo;
                lblEstadoLector.Text = listo ? StringTable.LoadString837() : StringTable.LoadString812();

                // In enrolment mode only the option group and the cancel button become usable, and
                // the hands control waits for an option to be clicked; in citizen mode the hands
                // control itself is enabled at once.
                if (_modoEnrolarSolicitado)
                {
                    gbEnrolamiento.Enabled = listo;
                    userHands.Enabled = false;
                    grp_botones.Enabled = false;
                    BtnSiguiente.Enabled = false;
                    BtnCancelarAut.Enabled = listo;
                }
                else
                {
                    userHands.Enabled = listo;
                    grp_botones.Enabled = false;
                    BtnSiguiente.Enabled = false;
                    BtnCancelarAut.Enabled = listo;
                }
            }
            finally
            {
                // The guard is released even if the child throws; such an exception still reaches
                // whoever awaits this method.
                _actualizando = false;
            }
        }

        /// <summary>
        /// Fire-and-forget entry point used by OnVisibleChanged; it does nothing on a control that
        /// is disposed or being disposed.
        /// </summary>
        public void EnsureReady()
        {
            if (IsDisposed || Disposing) return;
            _ = EnsureReadyAsync();
        }

        /// <summary>
        /// Wraps the child's synchronous cancel as a completed task and swallows any error it
        /// throws, so callers can await it inside their own sequences.
        /// </summary>
        private Task CancelarCapturaAsync()
        {
            try { userHands.Cancelar(); }
            catch { }
            return Task.CompletedTask;
        }

        // -----------------------------------------------------------------
        //  Imagen capturada (hands.HuellaTomada)
        // -----------------------------------------------------------------
        private void UserHands_HuellaTomada(int mano, int dedo, Image imagenSimple, Image imagenBiometrica)
        {
            // Only once the child reports three prints does the fourth argument replace a preview,
            // with hand 1 going to PicMano1 and any other hand value to PicMano2.
            if (userHands.CantidadHuellas == 3)
            {
                if (mano == 1)
                    PicMano1.Image = imagenBiometrica;
                else
                    PicMano2.Image = imagenBiometrica;
            }
        }

        // -----------------------------------------------------------------
        //  Cancelación de dedo (hands.DedoCancelado)
        // -----------------------------------------------------------------
        private void UserHands_DedoCancelado(int mano, int dedo)
        {
            // With no prints left, the operator may pick a different option again; while prints
            // remain, the option group stays locked and only cancellation is offered.
            if (userHands.CantidadHuellas == 0)
            {
                BtnCancelarEnrolam.Enabled = false;
                gbEnrolamiento.Enabled = true;
            }
            else
            {
                BtnCancelarEnrolam.Enabled = true;
                gbEnrolamiento.Enabled = false;
            }

            // Clears the preview of the hand whose finger was cancelled, using the same hand rule
            // as the capture handlers.
            if (mano == 1)
                PicMano1.Image = null;
            else
                PicMano2.Image = null;

            userHands.EscribirMensaje = StringTable.CachedString570();
        }

        // -----------------------------------------------------------------
        //  Dedo seleccionado (hands.DedoSeleccionado)
        // -----------------------------------------------------------------
        private void UserHands_DedoSeleccionado(int mano, int dedo)
        {
            // Locks the option group, marks the finger, starts its capture, and shows how many
            // prints remain as 3 minus the current count; for example, one print taken gives 2.
            BtnCancelarEnrolam.Enabled = true;
            gbEnrolamiento.Enabled = false;
            userHands.ObtenerPicDedo(StringTable.CachedString505(), mano, dedo).BackColor = Color.LightGreen;
            userHands.IniciarCapturaParaDedo(mano, dedo);
            int faltantes = 3 - userHands.CantidadHuellas;
            userHands.EscribirMensaje =
                StringTable.CachedString588() + StringTable.CachedString589() + faltantes + StringTable.CachedString590();
        }

        // -----------------------------------------------------------------
        //  Enrolado (hands.Enrolado)
        // -----------------------------------------------------------------
        private void UserHands_Enrolado(object sender, EventArgs e)
        {
            // Reads the child's print count to decide how many slots to fill. Counts other than 1
            // or 2 change nothing except the log.
            DiagnosticLog.WriteLogEntry(StringTable.CachedString591(), StringTable.CachedString592() + userHands.CantidadHuellas);

            switch (userHands.CantidadHuellas)
            {
                case 1:
                    // Converts the child's slot-1 image to JPEG base64; with no image,
                    // ObtenerImagenJpeg returns an empty array and this becomes an empty string.
                    Huella1 = System.Convert.ToBase64String(ObtenerImagenJpeg(1));
                    Huella1Aux = userHands.TemplateISO(1) ?? Array.Empty<byte>();
                    // With only one template, RTemplate is empty unless that template is at least
                    // 28 bytes long.
                    RTemplate = CombinarTemplates(Huella1Aux);
                    N_DEDO1 = ObtenerNumeroDedo(userHands.Mano(1), userHands.Dedo(1)).ToString();

                    // Hand 1 fills PicMano1, and any other hand value fills PicMano2.
                    if (userHands.Mano(1) == 1)
                        PicMano1.Image = userHands.ImagenSimple(1);
                    else
                        PicMano2.Image = userHands.ImagenSimple(1);

                    // These two options enable fingers of only one hand (the first five flags or
                    // the last five), so a single print completes enrolment, as two do below: only
                    // with its image and the merged template non-empty. Every other option waits
                    // for the second Enrolado event.
                    if (RbDedoMenniqueIzquierdo.Checked || RbAmbasManos.Checked)
                    {
                        if (!string.IsNullOrEmpty(Huella1) && !string.IsNullOrEmpty(RTemplate))
                        {
                            MarcarEnrolamientoCompleto();
                            userHands.EscribirMensaje = StringTable.CachedString593();
                        }
                        else
                        {
                            userHands.EscribirMensaje = StringTable.CachedString596();
                        }
                    }
                    else
                    {
                        userHands.EscribirMensaje = StringTable.CachedString594();
                    }
                    break;

                // Both slots are refilled from the child each time, so the result reflects the
                // child's current prints rather than anything kept from earlier events.
                case 2:
                    Huella1 = System.Convert.ToBase64String(ObtenerImagenJpeg(1));
                    Huella2 = System.Convert.ToBase64String(ObtenerImagenJpeg(2));

                    Huella1Aux = userHands.TemplateISO(1) ?? Array.Empty<byte>();
                    Huella2Aux = userHands.TemplateISO(2) ?? Array.Empty<byte>();

                    N_DEDO1 = ObtenerNumeroDedo(userHands.Mano(1), userHands.Dedo(1)).ToString();
                    N_DEDO2 = ObtenerNumeroDedo(userHands.Mano(2), userHands.Dedo(2)).ToString();

                    PicMano1.Image = userHands.ImagenSimple(1);
                    PicMano2.Image = userHands.ImagenSimple(2);

                    RTemplate = CombinarTemplates(Huella1Aux, Huella2Aux);
                    // Enrolment is marked complete only when both images and the merged template
                    // are non-empty; otherwise the "next" button stays disabled and a different
                    // message is shown.
                    if (!string.IsNullOrEmpty(Huella1)
                        && !string.IsNullOrEmpty(Huella2)
                        && !string.IsNullOrEmpty(RTemplate))
                    {
                        MarcarEnrolamientoCompleto();
                        userHands.EscribirMensaje = StringTable.CachedString595();
                    }
                    else
                    {
                        userHands.EscribirMensaje = StringTable.CachedString596();
                    }
                    break;
            }

            DiagnosticLog.WriteLogEntry(StringTable.CachedString591(), StringTable.CachedString420());
        }

        // -----------------------------------------------------------------
        //  Error de enrolamiento (hands.ErrorEnrolamiento)
        // -----------------------------------------------------------------
        private void UserHands_ErrorEnrolamiento(object sender, EventArgs e)
        {
            // The warning text gets the reader identifier appended, with a separator string, only
            // when the identifier is not blank; a null child gives no detail.
            string texto = StringTable.CachedString597();
            string mensajeDetalle = userHands?.ReaderIdentifier ?? string.Empty;

            if (!string.IsNullOrWhiteSpace(mensajeDetalle))
                texto += StringTable.CachedString598() + mensajeDetalle;

            MessageBox.Show(
                texto,
                StringTable.Text33(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        // -----------------------------------------------------------------
        //  SinLectorConectado
        // -----------------------------------------------------------------
        private async void UserHands_SinLectorConectado(object sender, EventArgs e)
        {
            // Shows the warning once per readiness attempt, but always disables "next", enables
            // both cancel buttons and forwards the event to the host.
            if (!_sinLectorAlertado)
            {
                _sinLectorAlertado = true;
                MessageBox.Show(
                    StringTable.LoadString840(),
                    StringTable.Text33(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            BtnSiguiente.Enabled = false;
            BtnCancelarEnrolam.Enabled = true;
            BtnCancelarAut.Enabled = true;
            SinLectorConectado?.Invoke(this, EventArgs.Empty);

            // In citizen mode the check cannot go on, so the hands control is disabled, capture is
            // cancelled, both markers are set to LoadString841, and Autenticado is raised so the
            // host can end the check.
            if (userHands.Visualizacion == UserHands.TipoVisualizacion.SoloImagenHuella)
            {
                userHands.Enabled = false;
                // Repaints the disabled state before the cancel runs.
                this.Refresh();
                await CancelarCapturaAsync();

                RespuestaReactAut = StringTable.LoadString841();
                RespuestaReact = StringTable.LoadString841();
                Autenticado?.Invoke(this, EventArgs.Empty);
                return;
            }

            await CancelarCapturaAsync();
        }

        // -----------------------------------------------------------------
        //  Verificación encontró coincidencia (hands.Verificado)
        // -----------------------------------------------------------------
        private void UserHands_Verificado(object sender, UserHands.VerificadoEventArgs e)
        {
            // Logs the slot counter, hand, finger and template length; a null template is logged
            // as length 0.
            string msg = StringTable.CachedString600() + Capturada;
            msg += StringTable.Text106() + StringTable.Text223() + e.Mano;
            msg += StringTable.Text224() + e.Dedo;
            msg += StringTable.CachedString601() + (e.TemplateISO?.Length ?? 0);
            DiagnosticLog.WriteLogEntry(StringTable.CachedString599(), msg);

            // The first match fills slot 1 and the second fills slot 2, then the result is
            // finished; the template may be null, which CombinarTemplates skips.
            switch (Capturada)
            {
                // The first match stores slot 1, shows the image under its hand's preview and asks
                // for the next finger, while the hands control stays enabled.
                case 0:
                    Capturada = 1;
                    Huella1Aux = e.TemplateISO;
                    N_DEDO1 = ObtenerNumeroDedo(e.Mano, e.Dedo).ToString();
                    Huella1 = ImagenABase64(e.ImagenSimple);
                    if (e.Mano == 1)
                        PicMano1.Image = e.ImagenSimple;
                    else
                        PicMano2.Image = e.ImagenSimple;
                    userHands.EscribirMensaje = StringTable.CachedString602();
                    break;

                // The second match disables the hands control first, so no further matches arrive
                // while the result is being built.
                case 1:
                    userHands.Enabled = false;
                    this.Refresh();

                    // The success marker and serial are set before slot 2 is stored, so the host
                    // sees a complete result once "next" raises Autenticado.
                    RespuestaReactAut = StringTable.Text81();
                    ActualizarSerial();

                    Huella2Aux = e.TemplateISO;
                    N_DEDO2 = ObtenerNumeroDedo(e.Mano, e.Dedo).ToString();
                    Huella2 = ImagenABase64(e.ImagenSimple);
                    if (e.Mano == 1)
                        PicMano1.Image = e.ImagenSimple;
                    else
                        PicMano2.Image = e.ImagenSimple;

                    userHands.EscribirMensaje = StringTable.CachedString603();
                    // Merges both slot templates; a slot whose template is null or shorter than 28
                    // bytes is left out, and if both are, the result is empty.
                    RTemplate = CombinarTemplates(Huella1Aux, Huella2Aux);

                    // Unlike MarcarEnrolamientoCompleto, this does not touch RespuestaReact,
                    // because citizen mode reports through RespuestaReactAut.
                    HabilitarBotones();
                    userHands.EscribirMensaje = StringTable.CachedString604();
                    break;
            }

            DiagnosticLog.WriteLogEntry(StringTable.CachedString599(), StringTable.CachedString420());
        }

        // -----------------------------------------------------------------
        //  RadioButton RbDedoPulgarIzquierdo
        // -----------------------------------------------------------------
        private void RbDedoPulgarIzquierdo_Click(object sender, EventArgs e)
        {
            // Con el lector no listo, los botones del módulo no actúan.
            if (!_lectorListo)
                return;

            // The ten flags go to the child in a fixed order; this option enables only the 4th and
            // 7th, the same pair Autenticar_Ciudadano uses. Every option resets RespuestaReact to
            // Text82, so an earlier completion cannot carry over to "next".
            userHands.HabilitarDedos(false, false, false, true, false, false, true, false, false, false);
            userHands.Enrolar();
            userHands.Enabled = true;
            BtnSiguiente.Enabled = false;
            userHands.EscribirMensaje = StringTable.CachedString605();
            RespuestaReact = StringTable.Text82();
        }

        // -----------------------------------------------------------------
        //  RadioButton RbDedoMenniqueIzquierdo (una sola mano)
        // -----------------------------------------------------------------
        private void RbDedoMenniqueIzquierdo_Click(object sender, EventArgs e)
        {
            if (!_lectorListo)
                return;

            // Enables only the first five flags, one hand's worth, which lets a single print
            // complete enrolment in UserHands_Enrolado.
            userHands.HabilitarDedos(true, true, true, true, true, false, false, false, false, false);
            userHands.Enrolar();
            userHands.Enabled = true;
            BtnSiguiente.Enabled = false;
            userHands.EscribirMensaje = StringTable.CachedString570();
            RespuestaReact = StringTable.Text82();
        }

        // -----------------------------------------------------------------
        //  RadioButton RbAmbasManos (la otra mano sola)
        // -----------------------------------------------------------------
        private void RbAmbasManos_Click(object sender, EventArgs e)
        {
            if (!_lectorListo)
                return;

            // Enables only the last five flags; like the option above, it completes after one
            // print.
            userHands.HabilitarDedos(false, false, false, false, false, true, true, true, true, true);
            userHands.Enrolar();
            userHands.Enabled = true;
            BtnSiguiente.Enabled = false;
            userHands.EscribirMensaje = StringTable.CachedString570();
            RespuestaReact = StringTable.Text82();
        }

        // -----------------------------------------------------------------
        //  RadioButton RbDedoPulgarDerecho (sin dedos a capturar)
        // -----------------------------------------------------------------
        private void RbDedoPulgarDerecho_Click(object sender, EventArgs e)
        {
            if (!_lectorListo)
                return;

            // Enables no finger and marks enrolment complete at once, so "next" raises Enrolado
            // with the empty outputs left by Enrolar.
            userHands.HabilitarDedos(false, false, false, false, false, false, false, false, false, false);
            MarcarEnrolamientoCompleto();
            userHands.EscribirMensaje = StringTable.CachedString606();
        }

        // -----------------------------------------------------------------
        //  RadioButton RbDedoIndiceIzquierdo
        // -----------------------------------------------------------------
        private void RbDedoIndiceIzquierdo_Click(object sender, EventArgs e)
        {
            if (!_lectorListo)
                return;

            // Enables the 4th, 6th, 8th, 9th and 10th flags; completion needs two prints.
            userHands.HabilitarDedos(false, false, false, true, false, true, false, true, true, true);
            userHands.Enrolar();
            userHands.Enabled = true;
            BtnSiguiente.Enabled = false;
            userHands.EscribirMensaje = StringTable.CachedString570();
            RespuestaReact = StringTable.Text82();
        }

        // -----------------------------------------------------------------
        //  RadioButton RbDedoMedioIzquierdo
        // -----------------------------------------------------------------
        private void RbDedoMedioIzquierdo_Click(object sender, EventArgs e)
        {
            if (!_lectorListo)
                return;

            // Enables the 1st, 2nd, 3rd, 5th and 7th flags; completion needs two prints.
            userHands.HabilitarDedos(true, true, true, false, true, false, true, false, false, false);
            userHands.Enrolar();
            userHands.Enabled = true;
            BtnSiguiente.Enabled = false;
            userHands.EscribirMensaje = StringTable.CachedString570();
            RespuestaReact = StringTable.Text82();
        }

        // -----------------------------------------------------------------
        //  RadioButton RbDedoAnularIzquierdo
        // -----------------------------------------------------------------
        private void RbDedoAnularIzquierdo_Click(object sender, EventArgs e)
        {
            if (!_lectorListo)
                return;

            // Enables every flag except the 4th and 7th; completion needs two prints.
            userHands.HabilitarDedos(true, true, true, false, true, true, false, true, true, true);
            userHands.Enrolar();
            userHands.Enabled = true;
            BtnSiguiente.Enabled = false;
            userHands.EscribirMensaje = StringTable.CachedString570();
            RespuestaReact = StringTable.Text82();
        }

        // -----------------------------------------------------------------
        //  Botón "Siguiente"
        // -----------------------------------------------------------------
        private void BtnSiguiente_Click(object sender, EventArgs e)
        {
            // Citizen mode first: the serial is refreshed only if still empty, capture is
            // cancelled and Autenticado is raised with the Text81 marker.
            if (userHands.Visualizacion == UserHands.TipoVisualizacion.SoloImagenHuella)
            {
                userHands.Enabled = false;
                this.Refresh();
                if (string.IsNullOrEmpty(SerialStr)) ActualizarSerial();
                userHands.Cancelar();
                RespuestaReactAut = StringTable.Text81();
                Autenticado?.Invoke(this, EventArgs.Empty);
                return;
            }

            // A completed enrolment goes straight to the host without checking that the child's
            // serial is present.
            if (RespuestaReact == StringTable.Text81())
            {
                userHands.Enabled = false;
                this.Refresh();
                userHands.Cancelar();
                SerialStr = userHands.Serial ?? string.Empty;
                Enrolado?.Invoke(this, EventArgs.Empty);
                return;
            }

            // An incomplete enrolment may still move on, but only when the child reports a serial;
            // the host can tell it apart because RespuestaEnrolamiento is not Text81.
            if (string.IsNullOrEmpty(userHands.Serial))
            {
                MessageBox.Show(
                    StringTable.CachedString607(),
                    StringTable.CachedString608(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }

            userHands.Enabled = false;
            this.Refresh();
            userHands.Cancelar();
            SerialStr = userHands.Serial ?? string.Empty;
            Enrolado?.Invoke(this, EventArgs.Empty);
        }

        // -----------------------------------------------------------------
        //  Botón "Cancelar enrolamiento"
        // -----------------------------------------------------------------
        private void BtnCancelarEnrolam_Click(object sender, EventArgs e)
        {
            // After confirmation, clears every output, returns to option selection, and re-enables
            // all ten fingers on the child so any option can be picked again.
            var r = MessageBox.Show(
                StringTable.CachedString609(),
                StringTable.Text33(),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (r != DialogResult.Yes)
                return;

            RespuestaReact = StringTable.Text82();
            RTemplate = Huella1 = N_DEDO1 = Huella2 = N_DEDO2 = string.Empty;
            Huella1Aux = Huella2Aux = BufferVacio;
            gbEnrolamiento.Enabled = true;
            userHands.Enabled = false;
            grp_botones.Enabled = false;
            BtnSiguiente.Enabled = false;
            BtnCancelarEnrolam.Enabled = false;
            PicMano1.Image = null;
            PicMano2.Image = null;

            LimpiarSeleccion();
            this.Refresh();
            // Cancelling after Refresh repaints the disabled layout first.
            userHands.Cancelar();
            userHands.HabilitarDedos(true, true, true, true, true, true, true, true, true, true);
            userHands.EscribirMensaje = StringTable.CachedString610();
        }

        // -----------------------------------------------------------------
        //  Botón "Cancelar"
        // -----------------------------------------------------------------
        private void BtnCancelarAut_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only while the enrolment cancel button is enabled, which marks
            // a capture in progress; the question text depends on the display mode.
            bool confirmado = false;
            if (BtnCancelarEnrolam.Enabled)
            {
                var r = MessageBox.Show(
                    userHands.Visualizacion == UserHands.TipoVisualizacion.SinImagenHuella
                        ? StringTable.CachedString612()
                        : StringTable.CachedString611(),
                    StringTable.Text33(),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (r == DialogResult.Yes)
                    confirmado = true;
            }
            else
                confirmado = true;
            if (!confirmado)
                return;

            // Clears every output and disables every group including this button, so after a
            // cancel the host must call Enrolar or Autenticar_Ciudadano again to make the control
            // usable.
            RTemplate = Huella1 = N_DEDO1 = Huella2 = N_DEDO2 = string.Empty;
            Huella1Aux = Huella2Aux = BufferVacio;
            BtnSiguiente.Enabled = false;
            BtnCancelarEnrolam.Enabled = false;
            BtnCancelarAut.Enabled = false;
            gbEnrolamiento.Enabled = false;
            grp_botones.Enabled = false;
            userHands.Enabled = false;
            LimpiarSeleccion();
            this.Refresh();
            userHands.Cancelar();

            if (userHands.Visualizacion == UserHands.TipoVisualizacion.SoloImagenHuella)
            {
                // Caso ciudadano: notificamos que el usuario canceló.
                RespuestaReactAut = StringTable.Text82();
                Autenticado?.Invoke(this, EventArgs.Empty);
                return;
            }

            // Caso enrolamiento.
            RespuestaReact = StringTable.Text82();
            Cancelar?.Invoke(this, EventArgs.Empty);
        }

        // -----------------------------------------------------------------
        //  API pública: abrir modo enrolar
        // -----------------------------------------------------------------
        public void Enrolar()
        {
            // Sets the mode flag first, so a readiness check finishing later keeps the enrolment
            // layout. The option group opens only if the reader is already ready; otherwise
            // EnsureReadyAsync opens it.
            _modoEnrolarSolicitado = true;
            RespuestaReact = StringTable.Text82();
            RTemplate = Huella1 = N_DEDO1 = Huella2 = N_DEDO2 = string.Empty;
            Huella1Aux = Huella2Aux = BufferVacio;

            gbEnrolamiento.Enabled = _lectorListo;
            userHands.Enabled = false;
            grp_botones.Enabled = false;
            BtnSiguiente.Enabled = false;
            BtnCancelarEnrolam.Enabled = false;
            BtnCancelarAut.Enabled = _lectorListo;
            PicMano1.Image = null;
            PicMano2.Image = null;
            // The display mode set here is what BtnSiguiente, BtnCancelarAut and the no-reader
            // handler check to tell enrolment from citizen mode.
            userHands.Visualizacion = UserHands.TipoVisualizacion.SinImagenHuella;
            gbEnrolamiento.Visible = true;
            PicMano1.Visible = true;
            LimpiarSeleccion();
            userHands.EscribirMensaje = StringTable.CachedString610();
            gbEnrolamiento.Focus();
            this.Refresh();
        }

        // -----------------------------------------------------------------
        //  API pública: autenticar ciudadano
        // -----------------------------------------------------------------
        public void Autenticar_Ciudadano()
        {
            // Resets the slot counter and serial so the next two Verificado events fill slots 1
            // and 2 afresh; the display mode is set before VerificarTemplateFlash is called.
            _modoEnrolarSolicitado = false;
            RespuestaReactAut = StringTable.CachedString584();
            Capturada = 0;
            SerialStr = string.Empty;
            userHands.Enabled = _lectorListo;
            grp_botones.Enabled = false;
            userHands.Visualizacion = UserHands.TipoVisualizacion.SoloImagenHuella;
            userHands.VerificacionContinua = false;
            gbEnrolamiento.Visible = false;
            BtnSiguiente.Visible = true;
            BtnSiguiente.Enabled = false;
            BtnCancelarEnrolam.Visible = false;
            BtnCancelarAut.Enabled = _lectorListo;
            this.Refresh();

            userHands.VerificarTemplateFlash();

            // Limits the check to the same two flags, 4th and 7th, that the first enrolment option
            // enables.
            userHands.HabilitarDedos(false, false, false, true, false, false, true, false, false, false);
            userHands.EscribirMensaje = StringTable.CachedString613();
        }

        /// <summary>Valida la licencia una sola vez; luego devuelve el resultado guardado.</summary>
        public bool ValidarLicencia()
        {
            // Only success is cached; a failed check runs the validator again on every call until
            // one succeeds.
            if (_licenciaVerificada) return true;
            _licenciaVerificada = new LicenseValidator().CheckLicense(StringTable.CachedString614());
            return _licenciaVerificada;
        }

        // -----------------------------------------------------------------
        //  Helpers privados
        // -----------------------------------------------------------------
        private void MarcarEnrolamientoCompleto()
        {
            // Text81 is the completion marker that BtnSiguiente_Click looks for before raising
            // Enrolado without a serial check.
            RespuestaReact = StringTable.Text81();
            grp_botones.Enabled = true;
            BtnSiguiente.Enabled = true;
        }

        /// <summary>
        /// Enables the "next" path without touching either result marker.
        /// </summary>
        private void HabilitarBotones()
        {
            grp_botones.Enabled = true;
            BtnSiguiente.Enabled = true;
        }

        private void ActualizarSerial()
        {
            // Logs the child's serial and the current one; the stored serial is replaced only when
            // the child reports a non-empty value, so an earlier serial survives a blank read.
            string reactUltimo = userHands.Serial ?? string.Empty;
            string msg = StringTable.CachedString616() + reactUltimo;
            msg += StringTable.CachedString617() + SerialStr;
            msg += StringTable.Text290();
            DiagnosticLog.WriteLogEntry(StringTable.CachedString615(), msg);

            if (!string.IsNullOrEmpty(reactUltimo))
                SerialStr = reactUltimo;
        }

        // -----------------------------------------------------------------
        //  Estilo visual del botón "Siguiente"
        // -----------------------------------------------------------------
        private void ActualizarEstiloBotonSiguiente()
        {
            // Flat style without visual-style colours lets BackColor show; enabled is green with a
            // darker border and a hand cursor, and disabled is grey.
            BtnSiguiente.UseVisualStyleBackColor = false;
            BtnSiguiente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            if (BtnSiguiente.Enabled)
            {
                BtnSiguiente.BackColor = System.Drawing.Color.FromArgb(46, 125, 50);
                BtnSiguiente.ForeColor = System.Drawing.Color.White;
                BtnSiguiente.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(27, 94, 32);
                BtnSiguiente.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else
            {
                BtnSiguiente.BackColor = System.Drawing.Color.Gainsboro;
                BtnSiguiente.ForeColor = System.Drawing.Color.Gray;
                BtnSiguiente.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
                BtnSiguiente.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// These are radio buttons drawn as buttons; unchecking them through Checked does not raise
        /// Click, so the option handlers above do not run.
        /// </summary>
        private void LimpiarSeleccion()
        {
            RbDedoPulgarIzquierdo.Checked = false;
            RbDedoMenniqueIzquierdo.Checked = false;
            RbAmbasManos.Checked = false;
            RbDedoPulgarDerecho.Checked = false;
            RbDedoIndiceIzquierdo.Checked = false;
            RbDedoMedioIzquierdo.Checked = false;
            RbDedoAnularIzquierdo.Checked = false;
        }

        /// <summary>
        /// Maps hand and finger to 1 to 10: hand 1 gives 6 to 10, and any other hand value gives 1
        /// to 5. For example, (1, 3) gives 8 and (2, 3) gives 3, while a finger outside 1 to 5
        /// gives 0.
        /// </summary>
        private int ObtenerNumeroDedo(int mano, int dedo)
        {
            if (mano == 1)
                switch (dedo)
                {
                    case 1: return 6;
                    case 2: return 7;
                    case 3: return 8;
                    case 4: return 9;
                    case 5: return 10;
                }
            else
                switch (dedo)
                {
                    case 1: return 1;
                    case 2: return 2;
                    case 3: return 3;
                    case 4: return 4;
                    case 5: return 5;
                }
            return 0;
        }

        /// <summary>
        /// Encodes the child's slot image as JPEG bytes; a missing image gives an empty array
        /// instead of null.
        /// </summary>
        private byte[] ObtenerImagenJpeg(int item)
        {
            var image = userHands.ImagenSimple(item);
            if (image == null)
                return Array.Empty<byte>();

            using var stream = new System.IO.MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
            return stream.ToArray();
        }

        /// <summary>
        /// Same JPEG encoding for an image received in event args, returned directly as base64;
        /// null gives an empty string.
        /// </summary>
        private static string ImagenABase64(Image imagen)
        {
            if (imagen == null) return string.Empty;
            using var memoryStream = new System.IO.MemoryStream();
            imagen.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
            return System.Convert.ToBase64String(memoryStream.ToArray());
        }

        /// <summary>
        /// Keeps only templates that are non-null and at least 28 bytes, lets TemplateCodec build
        /// one base64 string from them, and logs an estimated byte size.
        /// </summary>
        private static string CombinarTemplates(params byte[][] templatesFmr)
        {
            var validos = new List<byte[]>();
            foreach (var buf in templatesFmr)
                if (buf != null && buf.Length >= 28) validos.Add(buf);

            DiagnosticLog.WriteLogEntry(StringTable.CachedString620(), StringTable.CachedString621() + templatesFmr.Length
                + StringTable.CachedString622() + validos.Count + StringTable.Text106()
                + StringTable.CachedString623() + string.Join(StringTable.CachedString624(), validos.ConvertAll(v => v.Length)) + StringTable.CachedString625());

            // With no usable template, nothing is encoded and the empty result makes the enrolment
            // completeness check fail.
            if (validos.Count == 0)
            {
                DiagnosticLog.WriteLogEntry(StringTable.CachedString620(), StringTable.CachedString626());
                return string.Empty;
            }

            var coleccion = new Microsoft.VisualBasic.Collection();
            validos.ForEach(v => coleccion.Add(v));
            var b64 = new ISO().ConsolidarTemplates(coleccion);
            // The byte estimate is a quarter of the text length times three, minus 2 or 1 when the
            // text ends with one of the two checked suffixes; for example, 1000 characters with
            // the first suffix give 750 - 2 = 748.
            int padChars = b64.EndsWith(StringTable.CachedString627()) ? 2 : (b64.EndsWith(StringTable.CachedString628()) ? 1 : 0);
            int templateBytes = b64.Length == 0 ? 0 : (b64.Length / 4) * 3 - padChars;
            DiagnosticLog.WriteLogEntry(StringTable.CachedString620(), StringTable.CachedString629() + b64.Length + StringTable.CachedString630() + templateBytes);
            return b64;
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip; the base call disposes the
        /// child controls, including the hands control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout of seven option buttons, the previews, the three buttons and
        /// the nested groups; the hands control is not created here, and the label's position is
        /// later changed by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            RbDedoPulgarIzquierdo = new System.Windows.Forms.RadioButton();
            RbDedoIndiceIzquierdo = new System.Windows.Forms.RadioButton();
            RbDedoMedioIzquierdo = new System.Windows.Forms.RadioButton();
            RbDedoAnularIzquierdo = new System.Windows.Forms.RadioButton();
            RbDedoMenniqueIzquierdo = new System.Windows.Forms.RadioButton();
            RbAmbasManos = new System.Windows.Forms.RadioButton();
            RbDedoPulgarDerecho = new System.Windows.Forms.RadioButton();
            gbEnrolamiento = new System.Windows.Forms.GroupBox();
            PbLogo = new System.Windows.Forms.PictureBox();
            PicMano1 = new System.Windows.Forms.PictureBox();
            PicMano2 = new System.Windows.Forms.PictureBox();
            BtnSiguiente = new System.Windows.Forms.Button();
            BtnCancelarEnrolam = new System.Windows.Forms.Button();
            BtnCancelarAut = new System.Windows.Forms.Button();
            ttip1 = new System.Windows.Forms.ToolTip(components);
            grp_botones = new System.Windows.Forms.GroupBox();
            lblEstadoLector = new System.Windows.Forms.Label();
            grp_opciones2 = new System.Windows.Forms.GroupBox();
            gbEnrolamiento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PbLogo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PicMano1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PicMano2).BeginInit();
            grp_botones.SuspendLayout();
            grp_opciones2.SuspendLayout();
            SuspendLayout();
            // 
            // RbDedoPulgarIzquierdo
            // 
            RbDedoPulgarIzquierdo.Appearance = System.Windows.Forms.Appearance.Button;
            RbDedoPulgarIzquierdo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RbDedoPulgarIzquierdo.Font = new System.Drawing.Font(StringTable.CachedString585(), 9F, System.Drawing.FontStyle.Bold);
            RbDedoPulgarIzquierdo.Location = new System.Drawing.Point(5, 21);
            RbDedoPulgarIzquierdo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            RbDedoPulgarIzquierdo.Name = StringTable.CachedString632();
            RbDedoPulgarIzquierdo.Size = new System.Drawing.Size(123, 40);
            RbDedoPulgarIzquierdo.TabIndex = 2;
            RbDedoPulgarIzquierdo.TabStop = true;
            RbDedoPulgarIzquierdo.Text = StringTable.CachedString633();
            RbDedoPulgarIzquierdo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RbDedoPulgarIzquierdo.UseVisualStyleBackColor = true;
            RbDedoPulgarIzquierdo.Click += new System.EventHandler(RbDedoPulgarIzquierdo_Click);
            // 
            // RbDedoIndiceIzquierdo
            // 
            RbDedoIndiceIzquierdo.Appearance = System.Windows.Forms.Appearance.Button;
            RbDedoIndiceIzquierdo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RbDedoIndiceIzquierdo.Font = new System.Drawing.Font(StringTable.CachedString585(), 9F, System.Drawing.FontStyle.Bold);
            RbDedoIndiceIzquierdo.Location = new System.Drawing.Point(5, 65);
            RbDedoIndiceIzquierdo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            RbDedoIndiceIzquierdo.Name = StringTable.CachedString634();
            RbDedoIndiceIzquierdo.Size = new System.Drawing.Size(123, 40);
            RbDedoIndiceIzquierdo.TabIndex = 7;
            RbDedoIndiceIzquierdo.TabStop = true;
            RbDedoIndiceIzquierdo.Text = StringTable.CachedString635();
            RbDedoIndiceIzquierdo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RbDedoIndiceIzquierdo.UseVisualStyleBackColor = true;
            RbDedoIndiceIzquierdo.Click += new System.EventHandler(RbDedoIndiceIzquierdo_Click);
            // 
            // RbDedoMedioIzquierdo
            // 
            RbDedoMedioIzquierdo.Appearance = System.Windows.Forms.Appearance.Button;
            RbDedoMedioIzquierdo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RbDedoMedioIzquierdo.Font = new System.Drawing.Font(StringTable.CachedString585(), 9F, System.Drawing.FontStyle.Bold);
            RbDedoMedioIzquierdo.Location = new System.Drawing.Point(5, 110);
            RbDedoMedioIzquierdo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            RbDedoMedioIzquierdo.Name = StringTable.CachedString636();
            RbDedoMedioIzquierdo.Size = new System.Drawing.Size(123, 40);
            RbDedoMedioIzquierdo.TabIndex = 8;
            RbDedoMedioIzquierdo.TabStop = true;
            RbDedoMedioIzquierdo.Text = StringTable.CachedString637();
            RbDedoMedioIzquierdo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RbDedoMedioIzquierdo.UseVisualStyleBackColor = true;
            RbDedoMedioIzquierdo.Click += new System.EventHandler(RbDedoMedioIzquierdo_Click);
            // 
            // RbDedoAnularIzquierdo
            // 
            RbDedoAnularIzquierdo.Appearance = System.Windows.Forms.Appearance.Button;
            RbDedoAnularIzquierdo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RbDedoAnularIzquierdo.Font = new System.Drawing.Font(StringTable.CachedString585(), 9F, System.Drawing.FontStyle.Bold);
            RbDedoAnularIzquierdo.Location = new System.Drawing.Point(5, 154);
            RbDedoAnularIzquierdo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            RbDedoAnularIzquierdo.Name = StringTable.CachedString638();
            RbDedoAnularIzquierdo.Size = new System.Drawing.Size(123, 40);
            RbDedoAnularIzquierdo.TabIndex = 9;
            RbDedoAnularIzquierdo.TabStop = true;
            RbDedoAnularIzquierdo.Text = StringTable.CachedString639();
            RbDedoAnularIzquierdo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RbDedoAnularIzquierdo.UseVisualStyleBackColor = true;
            RbDedoAnularIzquierdo.Click += new System.EventHandler(RbDedoAnularIzquierdo_Click);
            // 
            // RbDedoMenniqueIzquierdo
            // 
            RbDedoMenniqueIzquierdo.Appearance = System.Windows.Forms.Appearance.Button;
            RbDedoMenniqueIzquierdo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RbDedoMenniqueIzquierdo.Font = new System.Drawing.Font(StringTable.CachedString585(), 9F, System.Drawing.FontStyle.Bold);
            RbDedoMenniqueIzquierdo.Location = new System.Drawing.Point(5, 198);
            RbDedoMenniqueIzquierdo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            RbDedoMenniqueIzquierdo.Name = StringTable.CachedString640();
            RbDedoMenniqueIzquierdo.Size = new System.Drawing.Size(123, 40);
            RbDedoMenniqueIzquierdo.TabIndex = 10;
            RbDedoMenniqueIzquierdo.TabStop = true;
            RbDedoMenniqueIzquierdo.Text = StringTable.CachedString641();
            RbDedoMenniqueIzquierdo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RbDedoMenniqueIzquierdo.UseVisualStyleBackColor = true;
            RbDedoMenniqueIzquierdo.Click += new System.EventHandler(RbDedoMenniqueIzquierdo_Click);
            // 
            // RbAmbasManos
            // 
            RbAmbasManos.Appearance = System.Windows.Forms.Appearance.Button;
            RbAmbasManos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RbAmbasManos.Font = new System.Drawing.Font(StringTable.CachedString585(), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            RbAmbasManos.Location = new System.Drawing.Point(5, 242);
            RbAmbasManos.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            RbAmbasManos.Name = StringTable.CachedString642();
            RbAmbasManos.Size = new System.Drawing.Size(123, 40);
            RbAmbasManos.TabIndex = 11;
            RbAmbasManos.TabStop = true;
            RbAmbasManos.Text = StringTable.CachedString643();
            RbAmbasManos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RbAmbasManos.UseVisualStyleBackColor = true;
            RbAmbasManos.Click += new System.EventHandler(RbAmbasManos_Click);
            // 
            // RbDedoPulgarDerecho
            // 
            RbDedoPulgarDerecho.Appearance = System.Windows.Forms.Appearance.Button;
            RbDedoPulgarDerecho.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RbDedoPulgarDerecho.Font = new System.Drawing.Font(StringTable.CachedString585(), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            RbDedoPulgarDerecho.Location = new System.Drawing.Point(5, 286);
            RbDedoPulgarDerecho.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            RbDedoPulgarDerecho.Name = StringTable.CachedString644();
            RbDedoPulgarDerecho.Size = new System.Drawing.Size(123, 40);
            RbDedoPulgarDerecho.TabIndex = 12;
            RbDedoPulgarDerecho.TabStop = true;
            RbDedoPulgarDerecho.Text = StringTable.CachedString645();
            RbDedoPulgarDerecho.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RbDedoPulgarDerecho.UseVisualStyleBackColor = true;
            RbDedoPulgarDerecho.Click += new System.EventHandler(RbDedoPulgarDerecho_Click);
            // 
            // gbEnrolamiento
            // 
            gbEnrolamiento.Controls.Add(RbDedoPulgarDerecho);
            gbEnrolamiento.Controls.Add(RbAmbasManos);
            gbEnrolamiento.Controls.Add(RbDedoPulgarIzquierdo);
            gbEnrolamiento.Controls.Add(RbDedoMenniqueIzquierdo);
            gbEnrolamiento.Controls.Add(RbDedoIndiceIzquierdo);
            gbEnrolamiento.Controls.Add(RbDedoAnularIzquierdo);
            gbEnrolamiento.Controls.Add(RbDedoMedioIzquierdo);
            gbEnrolamiento.Location = new System.Drawing.Point(4, 0);
            gbEnrolamiento.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            gbEnrolamiento.Name = StringTable.CachedString646();
            gbEnrolamiento.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            gbEnrolamiento.Size = new System.Drawing.Size(137, 334);
            gbEnrolamiento.TabIndex = 13;
            gbEnrolamiento.TabStop = false;
            gbEnrolamiento.Text = StringTable.CachedString647();
            // 
            // PbLogo
            // 
            PbLogo.Image = ImageResources.Bitmap15();
            PbLogo.Location = new System.Drawing.Point(9, 338);
            PbLogo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            PbLogo.Name = StringTable.Text220();
            PbLogo.Size = new System.Drawing.Size(123, 68);
            PbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PbLogo.TabIndex = 14;
            PbLogo.TabStop = false;
            // 
            // PicMano1
            // 
            PicMano1.BackColor = System.Drawing.Color.White;
            PicMano1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            PicMano1.Location = new System.Drawing.Point(14, 19);
            PicMano1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            PicMano1.Name = StringTable.CachedString648();
            PicMano1.Size = new System.Drawing.Size(167, 132);
            PicMano1.TabIndex = 16;
            PicMano1.TabStop = false;
            // 
            // PicMano2
            // 
            PicMano2.BackColor = System.Drawing.Color.White;
            PicMano2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            PicMano2.Location = new System.Drawing.Point(234, 19);
            PicMano2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            PicMano2.Name = StringTable.CachedString649();
            PicMano2.Size = new System.Drawing.Size(167, 132);
            PicMano2.TabIndex = 17;
            PicMano2.TabStop = false;
            // 
            // BtnSiguiente
            // 
            BtnSiguiente.BackColor = System.Drawing.SystemColors.ButtonShadow;
            BtnSiguiente.Location = new System.Drawing.Point(407, 18);
            BtnSiguiente.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            BtnSiguiente.Name = StringTable.Text190();
            BtnSiguiente.Size = new System.Drawing.Size(116, 29);
            BtnSiguiente.TabIndex = 18;
            BtnSiguiente.Text = StringTable.CachedString650();
            ttip1.SetToolTip(BtnSiguiente, StringTable.CachedString651());
            BtnSiguiente.UseVisualStyleBackColor = false;
            BtnSiguiente.Click += new System.EventHandler(BtnSiguiente_Click);
            // 
            // BtnCancelarEnrolam
            // 
            BtnCancelarEnrolam.BackColor = System.Drawing.SystemColors.ButtonShadow;
            BtnCancelarEnrolam.Location = new System.Drawing.Point(407, 68);
            BtnCancelarEnrolam.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            BtnCancelarEnrolam.Name = StringTable.CachedString446();
            BtnCancelarEnrolam.Size = new System.Drawing.Size(116, 28);
            BtnCancelarEnrolam.TabIndex = 19;
            BtnCancelarEnrolam.Text = StringTable.CachedString652();
            ttip1.SetToolTip(BtnCancelarEnrolam, StringTable.CachedString653());
            BtnCancelarEnrolam.UseVisualStyleBackColor = false;
            BtnCancelarEnrolam.Click += new System.EventHandler(BtnCancelarEnrolam_Click);
            // 
            // BtnCancelarAut
            // 
            BtnCancelarAut.BackColor = System.Drawing.SystemColors.ButtonShadow;
            BtnCancelarAut.Location = new System.Drawing.Point(562, 403);
            BtnCancelarAut.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            BtnCancelarAut.Name = StringTable.Text41();
            BtnCancelarAut.Size = new System.Drawing.Size(116, 28);
            BtnCancelarAut.TabIndex = 20;
            BtnCancelarAut.Text = StringTable.Text42();
            ttip1.SetToolTip(BtnCancelarAut, StringTable.CachedString654());
            BtnCancelarAut.UseVisualStyleBackColor = false;
            BtnCancelarAut.Click += new System.EventHandler(BtnCancelarAut_Click);
            // 
            // grp_botones
            // 
            grp_botones.Controls.Add(BtnCancelarEnrolam);
            grp_botones.Controls.Add(PicMano1);
            grp_botones.Controls.Add(BtnSiguiente);
            grp_botones.Controls.Add(PicMano2);
            grp_botones.Location = new System.Drawing.Point(155, 289);
            grp_botones.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            grp_botones.Name = StringTable.CachedString655();
            grp_botones.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            grp_botones.Size = new System.Drawing.Size(717, 169);
            grp_botones.TabIndex = 21;
            grp_botones.TabStop = false;
            grp_botones.Text = StringTable.CachedString656();
            // 
            // lblEstadoLector
            // 
            lblEstadoLector.AutoSize = true;
            lblEstadoLector.Location = new System.Drawing.Point(172, 446);
            lblEstadoLector.Name = StringTable.CachedString657();
            lblEstadoLector.Size = new System.Drawing.Size(0, 15);
            lblEstadoLector.TabIndex = 18;
            // 
            // grp_opciones2
            // 
            grp_opciones2.Controls.Add(grp_botones);
            grp_opciones2.Controls.Add(BtnCancelarAut);
            grp_opciones2.Controls.Add(lblEstadoLector);
            grp_opciones2.Location = new System.Drawing.Point(-7, -3);
            grp_opciones2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            grp_opciones2.Name = StringTable.CachedString464();
            grp_opciones2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            grp_opciones2.Size = new System.Drawing.Size(886, 544);
            grp_opciones2.TabIndex = 22;
            grp_opciones2.TabStop = false;
            // 
            // UserHuellas
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(PbLogo);
            Controls.Add(gbEnrolamiento);
            Controls.Add(grp_opciones2);
            Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Name = StringTable.CachedString658();
            Size = new System.Drawing.Size(878, 462);
            Load += UserHuellas_Load;
            gbEnrolamiento.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)PbLogo).EndInit();
            ((System.ComponentModel.ISupportInitialize)PicMano1).EndInit();
            ((System.ComponentModel.ISupportInitialize)PicMano2).EndInit();
            grp_botones.ResumeLayout(false);
            grp_opciones2.ResumeLayout(false);
            grp_opciones2.PerformLayout();
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton RbDedoPulgarIzquierdo;
        private System.Windows.Forms.RadioButton RbDedoIndiceIzquierdo;
        private System.Windows.Forms.RadioButton RbDedoMedioIzquierdo;
        private System.Windows.Forms.RadioButton RbDedoAnularIzquierdo;
        private System.Windows.Forms.RadioButton RbDedoMenniqueIzquierdo;
        private System.Windows.Forms.RadioButton RbAmbasManos;
        private System.Windows.Forms.RadioButton RbDedoPulgarDerecho;
        private System.Windows.Forms.GroupBox gbEnrolamiento;
        private System.Windows.Forms.PictureBox PbLogo;
        /// <summary>
        /// Created and subscribed in the constructor rather than in InitializeComponent; every
        /// capture, cancel and readiness call goes through it.
        /// </summary>
        private UserHands userHands;
        private System.Windows.Forms.PictureBox PicMano1;
        private System.Windows.Forms.PictureBox PicMano2;
        private System.Windows.Forms.Button BtnSiguiente;
        private System.Windows.Forms.Button BtnCancelarEnrolam;
        private System.Windows.Forms.Button BtnCancelarAut;
        /// <summary>
        /// Created with the components container, so it is disposed together with that container.
        /// </summary>
        private System.Windows.Forms.ToolTip ttip1;
        private System.Windows.Forms.GroupBox grp_botones;
        private System.Windows.Forms.GroupBox grp_opciones2;
        private System.Windows.Forms.Label lblEstadoLector;

        /// <summary>
        /// Any code that toggles BtnSiguiente.Enabled gets the matching colours automatically
        /// through this handler.
        /// </summary>
        private void BtnSiguiente_EnabledChanged(object sender, EventArgs e) => ActualizarEstiloBotonSiguiente();
        private void LblEstadoLector_TextChanged(object sender, EventArgs e) => ActualizarEstiloLabelEstadoLector();

        /// <summary>
        /// Colours the status text by a case-insensitive substring match against two table strings,
        /// checked in order with the first match winning; text matching neither uses the default
        /// control text colour.
        /// </summary>
        private void ActualizarEstiloLabelEstadoLector()
        {
            string texto = lblEstadoLector.Text ?? string.Empty;
            if (texto.IndexOf(StringTable.CachedString618(), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                lblEstadoLector.ForeColor = System.Drawing.Color.FromArgb(46, 125, 50);
            }
            else if (texto.IndexOf(StringTable.CachedString619(), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                lblEstadoLector.ForeColor = System.Drawing.Color.Firebrick;
            }
            else
            {
                lblEstadoLector.ForeColor = System.Drawing.SystemColors.ControlText;
            }
        }
    }
}
