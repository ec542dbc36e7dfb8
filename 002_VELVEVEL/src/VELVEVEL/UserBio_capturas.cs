/*
 * Runs fingerprint enrollment as a series of takes and keeps the best one. An entry point checks
 * that a scanner is stored, creates a fresh cancellation source and starts Enrolar3TomasAsync,
 * which always attempts three takes. Each take goes through CaptureSegundoIntento, which repeats
 * CaptureWithRetryAsync after spoof or quality failures. CaptureWithRetryAsync captures with the
 * SDK client, retries BadObject results and builds an ISO finger-minutiae template. Good takes are
 * ranked by two template bytes, and the winner becomes TemplateISO and the image before Enrolado
 * fires. Cancelar and SuspenderLectorAsync stop a run through the token and the client, and
 * EnsureReadyAsync reattaches the scanner afterwards.
 */
namespace VELVEVEL;

using global::Biometrics;
using global::App.Resources;

using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
// NeuroTec SDK
using Neurotec.Biometrics;
using Neurotec.Devices;
using Neurotec.Biometrics.Client;
using Neurotec.Licensing;
using Neurotec.Media;
using System.Runtime.CompilerServices;

public partial class UserBio : UserControl
{
  // ============================================
  // MÉTODOS DE CONTROL
  // ============================================

  public bool ReconocerDispositivo()
  {

    // Only reports whether InicializarLector stored a scanner. It does not search for devices or
    // check that the scanner is still attached to the client, and SuspenderLectorAsync detaches it
    // while leaving _scanner set.
    if (_scanner != null)
      return true; // ya está conectado


    return false;
  }

  /// <summary>
  /// Both wrappers start the same three-take run. The flag only decides whether Semaforo first
  /// announces the full count of takes.
  /// </summary>
  public bool Enrolar() => EnrolarVerificar(true);

  public bool Verificar() => EnrolarVerificar(false);


  /// <summary>
  /// Comienza la captura del dedo y evento cuando capture.
  /// </summary>
  public bool IniciarCapturaParaDedo(int mano, int dedo)
  {
    // While a run is active, a second call returns true without starting anything. A run counts
    // as active until its task ends, whichever entry point started it and even after Cancelar or
    // SuspenderLectorAsync have cleared the flags.
    DiagnosticLog.WriteLogEntry(StringTable.Text222(), StringTable.Text223() + mano + StringTable.Text224() + dedo + StringTable.Text225() + _reinitializingDevice);

    // Evitar solicitudes re-entrantes (early-return explícito)
    if (_reinitializingDevice || _captureTask?.IsCompleted == false)
      return true;

    if (!ReconocerDispositivo())
    {
      SinLectorConectado?.Invoke(this, EventArgs.Empty);
      return false;
    }

    // Cleared in the finally of Enrolar3TomasAsync, so the flag covers the whole run, including a
    // cancelled or failed one.
    _reinitializingDevice = true;
    _mano = mano;
    _dedo = dedo;
    _currentAttempt = 0;
    _verifying = true;

    _captureCts?.Dispose();
    // A new source per run means a later Cancelar reaches only the run started last.
    _captureCts = new CancellationTokenSource();
    // The task is started, not awaited, and runs synchronously up to its first await. Started from
    // the UI thread, its continuations and the events it raises return to that thread. The task is
    // kept so SuspenderLectorAsync can wait for it.
    _captureTask = Enrolar3TomasAsync(mano, dedo, _captureCts.Token);
    return true;
  }



  /// <summary>True while a run started by Verificar is going on.</summary>
  private bool _soloVerificar;

  /// <summary>
  /// Uses the hand and finger stored by the last IniciarCapturaParaDedo call, or the default 0
  /// values if that method was never called.
  /// </summary>
  private bool EnrolarVerificar(bool ENROLAR)
  {
    DiagnosticLog.WriteLogEntry(StringTable.Text226(), StringTable.Text227() + ENROLAR + StringTable.Text228() + _isCapturing + StringTable.Text106() + StringTable.Text229() + _mano + StringTable.Text230() + _dedo);

    // Evitar solicitudes re-entrantes: the previous run's task must have ended, as above.
    if (_isCapturing || _captureTask?.IsCompleted == false)
      return false;

    if (!ReconocerDispositivo())
    {
      SinLectorConectado?.Invoke(this, EventArgs.Empty);
      return false;
    }

    // Enrolar3TomasAsync sets _verifying to true again as soon as it starts, so this value only
    // matters for the Semaforo call just below.
    _verifying = ENROLAR;
    _soloVerificar = !ENROLAR;

    _currentAttempt = 0;
    if (_verifying)
      Semaforo?.Invoke(this, VERIFY_ATTEMPTS);

    // Abrir compuerta inmediatamente si el lector ya está encendido
    _isCapturing = true;

    _captureCts?.Dispose();
    _captureCts = new CancellationTokenSource();
    _captureTask = Enrolar3TomasAsync(_mano, _dedo, _captureCts.Token);

    return true;
  }

  // ============================================
  // ENROLAMIENTO EN VARIAS TOMAS
  // ============================================

  public async Task Enrolar3TomasAsync(int mano, int dedo, CancellationToken ct = default)
  {
    // Callable directly as well, but then neither entry guard is set beforehand. The finally below
    // still clears both guards.
    DiagnosticLog.WriteLogEntry(StringTable.LoadString775(), $"{StringTable.LoadString776()}{mano}{StringTable.Text224()}{dedo}");

    try
    {
      _currentAttempt = 0;
      _mano = mano;
      _dedo = dedo;
      _verifying = true;

      var capturaExitosa = false;
      var tomasValidas = 0;

      // Clears the ranking state and the last template, so a run never picks a sample from an
      // earlier run. TemplateISO reads as empty until a good take arrives.
      _bestTemplateIso = Array.Empty<byte>();
      _bestImage = null;
      _bestCalidadHuella = -1;
      _bestNfiq = -1;
      _lastIso = Array.Empty<byte>();

      // The loop leaves early only on cancellation or a detached scanner. For example, the
      // sequence fail, ok, ok gives tomasValidas 2 and capturaExitosa true.
      for (var numeroIntento = 1; numeroIntento <= VERIFY_ATTEMPTS; numeroIntento++)
      {
        if (ct.IsCancellationRequested)
        {
          DiagnosticLog.WriteLogEntry(StringTable.LoadString775(), $"{StringTable.LoadString777()}{numeroIntento}{StringTable.LoadString778()}");
          break;
        }

        UICapaChange($"{StringTable.LoadString779()}{numeroIntento}{StringTable.LoadString780()}{VERIFY_ATTEMPTS}{StringTable.LoadString781()}", Color.Blue);
        DiagnosticLog.WriteLogEntry(StringTable.LoadString775(), $"{StringTable.CachedString733()}{numeroIntento}{StringTable.Text170()}{VERIFY_ATTEMPTS}{StringTable.LoadString782()}{mano}{StringTable.Text224()}{dedo}");

        var status = await CaptureSegundoIntento(mano, dedo, numeroIntento, ct);

        DiagnosticLog.WriteLogEntry(StringTable.LoadString775(), $"{StringTable.CachedString733()}{numeroIntento}{StringTable.LoadString783()}{status}");

        // Checked again after the await because Cancelar can fire during a capture. A take that
        // finishes under cancellation is not counted, even when its status is Ok.
        if (ct.IsCancellationRequested)
        {
          DiagnosticLog.WriteLogEntry(StringTable.LoadString775(), $"{StringTable.LoadString784()}{numeroIntento}{StringTable.LoadString778()}");
          break;
        }

        _currentAttempt = numeroIntento;

        // The take is ranked at once, while _lastIso and _lastImage still hold this take's
        // results.
        if (status == NBiometricStatus.Ok) // SI
        {
          capturaExitosa = true;
          tomasValidas++;
          SeleccionarMuestraConMasMinucias(numeroIntento);
          // After the second good take this sends 3 - 2 = 1.
          Semaforo?.Invoke(this, Math.Max(0, VERIFY_ATTEMPTS - tomasValidas));
          LevantarDedo?.Invoke(this, EventArgs.Empty);

          // Gives the finger one second to leave the scanner before the next take. Cancellation
          // during this wait ends the run.
          try { await Task.Delay(1000, ct); }
          catch (TaskCanceledException) { break; }

          DedoLevantado?.Invoke(this, EventArgs.Empty);
          continue;
        }

        var mensaje = status != NBiometricStatus.Timeout
          ? $"{StringTable.LoadString785()}{numeroIntento}{StringTable.Text129()}{status}"
          : $"{StringTable.LoadString786()}{numeroIntento}{StringTable.LoadString787()}";

        // _msg_error holds the reason from the last CaptureWithRetryAsync call, so this take's
        // cause is appended to the message.
        if (!string.IsNullOrEmpty(_msg_error))
          mensaje = mensaje + StringTable.LoadString788() + _msg_error;

        if (numeroIntento < VERIFY_ATTEMPTS)
          mensaje = mensaje + $"{StringTable.LoadString789()}{numeroIntento + 1}{StringTable.LoadString780()}{VERIFY_ATTEMPTS}{StringTable.LoadString790()}";

        UICapaChange(mensaje, Color.Red);

        // After SuspenderLectorAsync detaches the scanner, the run stops here instead of failing
        // each remaining take.
        if (_bc == null || _bc.FingerScanner == null)
        {
          DiagnosticLog.WriteLogEntry(StringTable.LoadString775(), $"{StringTable.LoadString791()}{numeroIntento}{StringTable.LoadString792()}{StringTable.LoadString793()}{_bc != null}{StringTable.Text114()}");
          break;
        }

        // A 2.5-second pause after a failed take. Cancellation here ends the run.
        try { await Task.Delay(PAUSA_ENROLAMIENTO_TOMA_MS, ct); }
        catch (TaskCanceledException) { break; }
      }

      _verifying = false;

      var eventoFinal = capturaExitosa ? StringTable.LoadString798() : StringTable.LoadString797();
      DiagnosticLog.WriteLogEntry(StringTable.LoadString775(), $"{StringTable.LoadString794()}{mano}{StringTable.Text224()}{dedo}{StringTable.LoadString795()}{capturaExitosa}{StringTable.Text106()}{StringTable.LoadString796()}{eventoFinal}");

      // One good take is enough for Enrolado. A run cancelled after one good take still ends with
      // Enrolado, and that take is applied.
      // A run started by Verificar ends in Verificado, with the chosen take's image and template.
      if (capturaExitosa)
      {
        AplicarMejorMuestra();
        if (_soloVerificar)
          Verificado?.Invoke(this, new VerificadoEventArgs { Mano = mano, Dedo = dedo, ImagenSimple = ImagenSimple, TemplateISO = TemplateISO });
        else
          Enrolado?.Invoke(this, EventArgs.Empty);
      }
      else
      {
        ErrorEnrolamiento?.Invoke(this, EventArgs.Empty);
      }
    }
    finally

    {
      // Runs on every exit, including exceptions thrown by event handlers, so that new captures
      // can start again.
      _reinitializingDevice = false;
      _isCapturing = false;
      _soloVerificar = false;
    }
  }


  /// <summary>
  /// Retries only SpoofDetected and QualityCheckFailed, up to three calls in all; every other
  /// status, including Ok and Timeout, returns at once. Each call can itself make three captures on
  /// BadObject, so one take can reach nine capture operations.
  /// </summary>
  private async Task<NBiometricStatus> CaptureSegundoIntento(int mano, int dedo, int numeroIntento, CancellationToken ct)
  {
    var status = NBiometricStatus.InternalError;

    for (var reintento = 1; reintento <= MAX_CAPTURE_RETRIES_TOTAL; reintento++)
    {
      status = await CaptureWithRetryAsync(mano, dedo);

      if (!EsEstadoReintentable(status))
        return status;

      // On the third retryable status, that status is returned and the take counts as failed.
      if (reintento >= MAX_CAPTURE_RETRIES_TOTAL)
      {
        DiagnosticLog.WriteLogEntry(StringTable.CachedString732(), $"{StringTable.CachedString733()}{numeroIntento}{StringTable.Text129()}{status}{StringTable.CachedString734()}{MAX_CAPTURE_RETRIES_TOTAL}{StringTable.CachedString735()}");
        return status;
      }

      if (ct.IsCancellationRequested)
      {
        DiagnosticLog.WriteLogEntry(StringTable.CachedString732(), $"{StringTable.CachedString733()}{numeroIntento}{StringTable.CachedString736()}{status}");
        return status;
      }

      if (_bc == null || _bc.FingerScanner == null)
      {
        DiagnosticLog.WriteLogEntry(StringTable.CachedString732(), $"{StringTable.CachedString733()}{numeroIntento}{StringTable.CachedString737()}{status}");
        return status;
      }

      DiagnosticLog.WriteLogEntry(StringTable.CachedString732(), $"{StringTable.CachedString733()}{numeroIntento}{StringTable.Text129()}{status}{StringTable.CachedString738()}{reintento + 1}{StringTable.Text170()}{MAX_CAPTURE_RETRIES_TOTAL}{StringTable.Text315()}{PAUSA_INTENTO_VERIFICACION_MS}{StringTable.Text299()}");
      // The wording depends on whether the failure came from liveness or from quality.
      UICapaChange(status == NBiometricStatus.SpoofDetected ? StringTable.CachedString740() : StringTable.CachedString739(), Color.Red);

      // Waits 1.2 seconds before the next call. Cancellation returns the last status instead of
      // retrying.
      try { await Task.Delay(PAUSA_INTENTO_VERIFICACION_MS, ct); }
      catch (TaskCanceledException) { return status; }
    }

    return status;
  }

  // ============================================
  // MÉTODOS AUXILIARES
  // ============================================

  /// <summary>
  /// Obtiene la calidad del template ISO (byte 26).
  /// </summary>
  private static int ObtenerCalidadNTech(byte[] template)
  {
    // The guard needs 28 bytes because the companion reader uses index 27. Null or shorter input
    // gives -1, which never beats a real byte when samples are ranked.
    if (template == null || template.Length < 28)
      return -1;

    return template[26];
  }

  /// <summary>
  /// Reads index 27, which serves only as the tie-breaker in SeleccionarMuestraConMasMinucias.
  /// </summary>
  private static int ObtenerNfiqInternoNTech(byte[] template)
  {
    if (template == null || template.Length < 28)
      return -1;

    return template[27];
  }

  /// <summary>
  /// Ranks the take by the byte at index 26 and breaks ties with index 27. A sample must be
  /// strictly greater to win, so on a full tie the earlier take stays. For example, takes reading
  /// 60/3, 72/1 and 72/4 end with the third chosen.
  /// </summary>
  private void SeleccionarMuestraConMasMinucias(int numeroIntento)
  {
    int calidadActual = ObtenerCalidadNTech(_lastIso);
    int nfiqActual = ObtenerNfiqInternoNTech(_lastIso);
    bool mejor = calidadActual > _bestCalidadHuella
                 || (calidadActual == _bestCalidadHuella && nfiqActual > _bestNfiq);
    if (mejor)
    {
      // Keeps references, not copies. Later takes assign new objects to _lastIso and _lastImage
      // instead of changing these.
      _bestTemplateIso = _lastIso;
      _bestImage = _lastImage;
      _bestCalidadHuella = calidadActual;
      _bestNfiq = nfiqActual;
    }

    var detalle = $"{StringTable.Text232()}{numeroIntento}{StringTable.Text233()}{calidadActual}{StringTable.Text234()}{nfiqActual}{StringTable.Text106()}";
    var resultado = mejor
      ? StringTable.Text236()
      : $"{StringTable.Text235()}{_bestCalidadHuella}{StringTable.Text234()}{_bestNfiq}{StringTable.Text114()}";
    DiagnosticLog.WriteLogEntry(StringTable.Text231(), detalle + resultado);
  }

  private void AplicarMejorMuestra()
  {
    // The best template is empty only when no good take ranked above -1, for example when every
    // template was shorter than 28 bytes. The last results then stay as they are.
    if (_bestTemplateIso.Length == 0)
    {
      DiagnosticLog.WriteLogEntry(StringTable.Text231(), StringTable.Text237());
      return;
    }

    // From here TemplateISO, ImagenSimple and ImagenBiometrica expose the chosen sample rather
    // than the last take.
    _lastIso = _bestTemplateIso;
    _lastImage = _bestImage;
    DiagnosticLog.WriteLogEntry(StringTable.Text231(), $"{StringTable.Text238()}{_bestCalidadHuella}{StringTable.Text234()}{_bestNfiq}{StringTable.Text106()}{StringTable.Text239()}{_lastIso.Length}");
  }

  /// <summary>
  /// Obtiene información de liveness y umbral de confianza del dedo capturado.
  /// </summary>
  private static string ObtenerInfoCalidad(NFinger finger)
  {
    // Builds a log text that never throws. With an SDK object present, it adds the liveness
    // confidence and its difference from the threshold: confidence 62 against threshold 50 gives
    // 12, with the sign text chosen by whether the difference is 0 or more.
    try
    {
      int calidad = BiometricService.GetLivenessLevel();

      int nfiq = BiometricService.GetConfidenceThreshold();

      if (finger == null || finger.Objects == null || finger.Objects.Count == 0)
      {
        return $"{StringTable.Text240()}{calidad}{StringTable.Text241()}{nfiq}{StringTable.Text242()}";
      }

      var attrs = finger.Objects[0];


      byte liveness = attrs.LivenessConfidence;
      int deltaLivenessNfiq = liveness - nfiq;

     return $"{StringTable.Text240()}{calidad}{StringTable.Text241()}{nfiq}{StringTable.Text243()}{liveness}{StringTable.Text106()}"
       + $"{StringTable.Text244()}{(deltaLivenessNfiq >= 0 ? StringTable.Text245() : StringTable.Text6())}{deltaLivenessNfiq}";
    }
    catch (Exception ex)
    {
      return $"{StringTable.Text246()}{ex.GetType().Name}{StringTable.Text114()}";
    }
  }

  /// <summary>
  /// Obtiene información COMPLETA de todos los outputs (debug)
  /// </summary>
  private static string ObtenerInfoCalidadCompleta(NFinger finger)
  {

    if (finger == null)
      return StringTable.Text247();

    // Each section has its own try, so a failing SDK property replaces only its own part of the
    // text.
    var sb = new System.Text.StringBuilder();

    try
    {
      // Imagen
      var img = finger.Image;
      if (img != null)
      {
        sb.Append($"{StringTable.Text249()}{img.Width}{StringTable.Text250()}{img.Height}{StringTable.Text106()}{StringTable.Text251()}{img.HorzResolution}{StringTable.Text250()}{img.VertResolution}{StringTable.Text106()}{StringTable.Text252()}{img.PixelFormat}{StringTable.Text106()}");
      }
      else
      {
        sb.Append(StringTable.Text248());
      }
    }
    catch (Exception ex)
    {
      sb.Append($"{StringTable.Text253()}{ex.GetType().Name}{StringTable.Text254()}");
    }

    try
    {
      // Calidad general
      var quality = finger.Objects;
      // -1 marks a null Objects collection, unlike 0, which means an empty one.
      int count = quality?.Count ?? -1;
      sb.Append($"{StringTable.Text255()}{count}{StringTable.Text106()}");

      if (count > 0)
      {
        var attrs = finger.Objects[0];
        sb.Append($"{StringTable.Text256()}{attrs.Quality}{StringTable.Text257()}{attrs.Status}{StringTable.Text106()}");

        try { sb.Append($"{StringTable.Text258()}{attrs.DetectionConfidence}{StringTable.Text106()}"); }
        catch { sb.Append(StringTable.Text259()); }

        try { sb.Append($"{StringTable.Text260()}{attrs.PatternClass}{StringTable.Text261()}{attrs.BoundingRect}{StringTable.Text106()}"); }
        catch { sb.Append(StringTable.Text262()); }
      }
    }
    catch (Exception ex)
    {
      sb.Append($"{StringTable.Text263()}{ex.GetType().Name}{StringTable.Text254()}");
    }


    // ===== Binarización =====
    try
    {
      sb.Append($"{StringTable.Text264()}{BiometricService.GetBinarizeEnabled()}");
    }
    catch
    {
      sb.Append(StringTable.Text265());
    }

    return sb.ToString().TrimEnd();
  }

  /// <summary>
  /// Helper para convertir la imagen de Neurotec a Bitmap.
  /// </summary>
  private Bitmap ConvertirImagenNeurotec(Neurotec.Images.NImage image)
  {
    // Round-trips through PNG bytes into a Bitmap. On any failure it shows the error and returns
    // null, which the caller then stores as _lastImage.
    try
    {
      // Convertir NImage (Neurotec) a bytes PNG, luego a Bitmap (System.Drawing)
      // A Bitmap read from a stream needs that stream for its whole life, so a copy is returned.
      using (var ms = new MemoryStream(image.Save(Neurotec.Images.NImageFormat.Png).ToArray()))
      using (var leido = new Bitmap(ms))
      {
        return new Bitmap(leido);
      }
    }
    catch (Exception ex)
    {
      UICapaChange($"{StringTable.Text266()}{ex.Message}", Color.Red);
      return null;
    }
  }

  // Datos del template ISO: cabecera, resolución y calidad
  private static string ParsearTemplateISO(byte[] template)
  {
    // Produces only log text and changes nothing.
    if (template == null || template.Length < 28)
      return StringTable.Text267();

    // Header
    bool isFMR = template[0] == 0x46 && template[1] == 0x4D && template[2] == 0x52 && template[3] == 0x00;

    // Resolución vertical
    int resVert = (template[18] << 8) + template[19];
    // Each byte pair is read as a big-endian 16-bit number, so the bytes 0x00 and 0xC5 give 197.
    int resHorz = (template[20] << 8) + template[21];

    // Convertir a DPI: 1 ppcm = 2.54 ppi
    int dpi = (int)Math.Round(resVert * 2.54);

    // Only the vertical value feeds the DPI figure: 197 * 2.54 = 500.38 rounds to 500, which
    // passes the 495..505 check.
    return $"{StringTable.Text268()}{(isFMR ? StringTable.Text270() : StringTable.Text269())}{StringTable.Text271()}{template[22]}{StringTable.Text234()}{template[27]}{StringTable.Text106()}" +
       $"{StringTable.Text272()}{template[14] * 256 + template[15]}{StringTable.Text273()}{template[16] * 256 + template[17]}{StringTable.Text106()}" +
       $"{StringTable.Text274()}{resVert}{StringTable.Text275()}{resHorz}{StringTable.Text276()}{dpi}{StringTable.Text277()}" +
       $"{StringTable.Text278()}{dpi >= 495 && dpi <= 505}";
  }

  // Mensajes hacia la UI
  //----------------------------------//
  private void UICapaChange(string msg, Color? color = null)
  {
    // Handlers run synchronously on the calling thread. In the capture path, that is the thread
    // that started the run, because no await there uses ConfigureAwait(false).
    MensajeUI?.Invoke(msg, color);
  }

  public void Cancelar()
  {
    DiagnosticLog.WriteLogEntry(StringTable.Text279(), StringTable.Text280() + _reinitializingDevice + StringTable.Text228() + _isCapturing + StringTable.Text106() + StringTable.Text227() + _verifying + StringTable.Text149() + (_bc != null));
    // _isCapturing is cleared at once, but _reinitializingDevice is left to the run's finally.
    _isCapturing = false;
    Imagen.Image = null;
    _currentAttempt = 0;

    // The token stops the take loop at its next check or delay. _bc.Cancel is what ends a capture
    // already waiting on the scanner, since CaptureWithRetryAsync does not receive the token.
    // Unlike SuspenderLectorAsync, this method neither waits for the run nor detaches the scanner.
    try { _captureCts?.Cancel(); } catch { }

    // Hard cancel on the capture client
    _bc?.Cancel();
  }

  /// <summary>
  /// Returns before the suspension finishes; errors inside are only logged.
  /// </summary>
  public void SuspenderLector() => SuspenderLectorAsync();

  public async Task SuspenderLectorAsync()
  {
    DiagnosticLog.WriteLogEntry(StringTable.LoadString817(),
           $"{StringTable.LoadString818()}{_bc != null}{StringTable.CachedString745()}{_scanner != null}{StringTable.Text106()}{StringTable.CachedString746()}{_bc?.FingerScanner != null}" +
           $"{StringTable.Text106()}{StringTable.Text280()}{_reinitializingDevice}{StringTable.Text228()}{_isCapturing}");

    // 1) Cancel soft + stop
    _isCapturing = false;
    // Both guards are cleared here, before the await below, rather than waiting for the run's
    // finally.
    _reinitializingDevice = false;
    try { _captureCts?.Cancel(); }
    catch (Exception ex) { DiagnosticLog.WriteLogEntry(StringTable.LoadString817(), StringTable.LoadString819() + ex.Message); }

    try
    {
      _bc?.Cancel();
    }
    catch (Exception ex) { DiagnosticLog.WriteLogEntry(StringTable.LoadString817(), StringTable.LoadString820() + ex.Message); }

    // 2) Esperar la tarea de captura para que cierre stream/ventana
    if (_captureTask != null)
    {
      // ConfigureAwait(true) resumes on the UI thread once the run, including its finally and its
      // last events, has finished.
      try { await _captureTask.ConfigureAwait(true); }
      catch (Exception ex) { DiagnosticLog.WriteLogEntry(StringTable.LoadString817(), StringTable.LoadString821() + ex.Message); }
    }

    // 3) Soltar el lector
    try
    {
      if (_bc != null)
      {
        // Only detaches the scanner. _scanner and _hasDeviceRegistered remain set, so
        // ReconocerDispositivo still returns true, and EnsureReadyAsync reattaches the same
        // scanner without a new device search.
        _bc.FingerScanner = null;
        DiagnosticLog.WriteLogEntry(StringTable.LoadString817(), StringTable.LoadString822());
      }
    }
    catch (Exception ex) { DiagnosticLog.WriteLogEntry(StringTable.LoadString817(), StringTable.LoadString823() + ex.Message); }

    DiagnosticLog.WriteLogEntry(StringTable.LoadString817(), StringTable.LoadString824());
  }

  /// <summary>
  /// Same as SuspenderLectorAsync; the scanner stays detached until EnsureReadyAsync runs.
  /// </summary>
  public Task LiberarParaCamaraAsync() => SuspenderLectorAsync();

  /// <summary>En modo diseño, no hay que lanzar la inicialización del hardware.</summary>
  private async void UserBio_Load(object sender, EventArgs e)
  {
    // InicializarLector catches its own exceptions, so none escapes this async void handler.
    if (DesignMode) return;   // VS ignorará todo, y evita la excepción
    await InicializarLector();
  }

  /// <summary>
  /// Serializes EnsureReadyAsync calls only; the Load handler calls InicializarLector without it,
  /// which is why InicializarLector also checks _inicializando.
  /// </summary>
  private readonly SemaphoreSlim _initLock = new SemaphoreSlim(1, 1);
  /// <summary>
  /// Cleared at the start of each CaptureWithRetryAsync call and set on failure. The take loop
  /// appends it to its message, and LastError exposes it.
  /// </summary>
  private string _msg_error = string.Empty;

  /// <summary>
  /// Inicializa el cliente y el lector (una sola vez a la vez) y asegura que el lector quede asignado al cliente.
  /// </summary>
  public async Task<bool> EnsureReadyAsync()
  {
    DiagnosticLog.WriteLogEntry(StringTable.LoadString799(), $"{StringTable.LoadString800()}{_initLock.CurrentCount}{StringTable.Text254()}{StringTable.LoadString801()}{_hasDeviceRegistered}{StringTable.LoadString802()}{_inicializando}{StringTable.Text106()}{StringTable.Text280()}{_reinitializingDevice}{StringTable.Text228()}{_isCapturing}");
    await _initLock.WaitAsync();
    DiagnosticLog.WriteLogEntry(StringTable.LoadString799(), StringTable.LoadString803());
    try
    {
      // Returns at once when a scanner is already registered or another initialization is running.
      // In the second case deviceReady below can still be false.
      await InicializarLector();
      bool deviceReady = ReconocerDispositivo();

      DiagnosticLog.WriteLogEntry(StringTable.LoadString799(), $"{StringTable.LoadString804()}{deviceReady}{StringTable.LoadString805()}{_scanner != null}{StringTable.Text106()}{StringTable.CachedString746()}{_bc?.FingerScanner != null}");
      if (deviceReady && _scanner != null)
      {
        try
        {
          // Puts the scanner back after SuspenderLectorAsync has detached it from the client.
          if (_bc != null && _bc.FingerScanner == null)
          {
            _bc.FingerScanner = _scanner;
            DiagnosticLog.WriteLogEntry(StringTable.LoadString799(), StringTable.LoadString806());
          }
        }
        catch (Exception ex)
        {
          DiagnosticLog.WriteLogEntry(StringTable.LoadString799(), $"{StringTable.LoadString807()}{ex.Message}");
        }
        // Raised on every successful call, so LectorListo can fire again after InicializarLector
        // already raised it.
        LectorListo?.Invoke(this, EventArgs.Empty);
      }

      return deviceReady;
    }
    finally
    {
      _initLock.Release();
    }
  }

  #region CapturaHelper
  private static bool EsEstadoReintentable(NBiometricStatus status)
  {
    // Any other failure ends the take without another CaptureWithRetryAsync call.
    return status == NBiometricStatus.SpoofDetected || status == NBiometricStatus.QualityCheckFailed;
  }

  // ------- Helper de captura secuencial (no re-entrante) -------
  private async Task<NBiometricStatus> CaptureWithRetryAsync(int mano, int dedo)
  {
    // Cleared first so that a later failure message never carries text left over from an earlier
    // call.
    _msg_error = string.Empty;
    DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.CachedString742()}{mano}{StringTable.Text224()}{dedo}{StringTable.CachedString743()}{_currentAttempt}{StringTable.Text106()}{StringTable.Text227()}{_verifying}{StringTable.Text225()}{_reinitializingDevice}{StringTable.Text228()}{_isCapturing}{StringTable.Text106()}{StringTable.CachedString744()}{_bc != null}{StringTable.CachedString745()}{_scanner != null}{StringTable.Text106()}{StringTable.CachedString746()}{_bc?.FingerScanner != null}");

    // _scanner alone is not enough: SuspenderLectorAsync leaves it set while detaching it from the
    // client.
    if (_bc == null || _scanner == null || _bc.FingerScanner == null)
    {
      _msg_error = StringTable.CachedString747();
      UICapaChange(_msg_error, Color.Red);
      DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.CachedString748()}{_bc != null}{StringTable.CachedString745()}{_scanner != null}");
      return NBiometricStatus.InternalError;
    }

    int attempt = 0;

    try
    {
      while (true)
      {
        attempt++;
        // Each capture attempt disposes the previous objects and builds new ones, so every attempt
        // starts from empty finger data.
        _finger?.Dispose();
        _subject?.Dispose();
        _finger = new NFinger();
        _subject = new NSubject();
        _subject.Fingers.Add(_finger);

        DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.LoadString749()}{attempt}{StringTable.Text170()}{SEGUNDO_INTENTO_CAPTURA}{StringTable.Text106()}{StringTable.CachedString746()}{_bc.FingerScanner != null}");

        // The token is not passed to the SDK, so only Cancelar's _bc.Cancel ends a capture that is
        // waiting here.
        using var captureTask = _bc.CreateTask(NBiometricOperations.Capture, _subject);
        var captura = await _bc.PerformTaskAsync(captureTask);

        DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.LoadString750()}{attempt}{StringTable.LoadString751()}{captura.Status}");

        if (captura.Status == NBiometricStatus.Ok)
          break;

        // Only BadObject is retried in this loop. Attempts 1 and 2 retry after 300 ms; a third
        // BadObject is returned as the result.
        if (captura.Status == NBiometricStatus.BadObject && attempt < SEGUNDO_INTENTO_CAPTURA)
        {
          DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.LoadString752()}{captura.Status}{StringTable.LoadString753()}{StringTable.CachedString424()}{attempt}{StringTable.Text170()}{SEGUNDO_INTENTO_CAPTURA}{StringTable.LoadString754()}{PAUSA_ERROR_RETRY_CAPTURA_MS}{StringTable.Text299()}");

          UICapaChange(StringTable.LoadString755(), System.Drawing.Color.Blue);

          // ⏳ Pausa solicitada
          await Task.Delay(PAUSA_ERROR_RETRY_CAPTURA_MS);
          continue;
        }

        _msg_error = $"{StringTable.LoadString756()}{captura.Status}";
        if (captura.Error != null)
          _msg_error = _msg_error + StringTable.LoadString757() + captura.Error.Message;
        UICapaChange(_msg_error, Color.Red);

        DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.LoadString758()}{captura.Status}{StringTable.LoadString759()}{attempt}{StringTable.Text106()}{StringTable.LoadString760()}{captura.Error?.GetType().Name ?? StringTable.CachedString382()}{StringTable.Text106()}{StringTable.LoadString761()}{captura.Error?.ToString()?.Replace(Environment.NewLine, StringTable.CachedString392()) ?? StringTable.CachedString382()}{StringTable.Text106()}{StringTable.CachedString746()}{_bc.FingerScanner != null}");
        return captura.Status;
      }

      // Imagen solo después de una captura válida
      if (_finger.Image != null)
        _lastImage = ConvertirImagenNeurotec(_finger.Image);

      DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.LoadString762()}{_finger.Image != null}{StringTable.Text106()}{StringTable.LoadString763()}{_finger.Position}");
      DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), StringTable.LoadString764());

      // _lastImage already holds this capture's image at this point, and a failure below returns
      // with that image in place.
      using var templateTask = _bc.CreateTask(NBiometricOperations.CreateTemplate, _subject);
      var plantilla = await _bc.PerformTaskAsync(templateTask);

      DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.LoadString765()}{plantilla.Status}");

      if (plantilla.Status != NBiometricStatus.Ok)
      {
        // A spoof found while building the template is returned as SpoofDetected, so
        // CaptureSegundoIntento retries it like a capture-time spoof.
        if (plantilla.Status == NBiometricStatus.SpoofDetected)
        {
          _msg_error = StringTable.LoadString766();
          UICapaChange(_msg_error, Color.Red);
          DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.LoadString767()}{mano}{StringTable.Text224()}{dedo}{StringTable.Text106()}{StringTable.LoadString768()}{BiometricService.GetLivenessLevel()}{StringTable.Text106()}" + ObtenerInfoCalidad(_finger) + StringTable.Text106() + ObtenerInfoCalidadCompleta(_finger));
          return plantilla.Status;
        }

        _msg_error = $"{StringTable.LoadString769()}{plantilla.Status}";
        if (plantilla.Error != null)
          _msg_error = _msg_error + StringTable.LoadString757() + plantilla.Error.Message;
        UICapaChange(_msg_error, Color.Red);

        DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.LoadString770()}{plantilla.Status}{StringTable.Text106()}{StringTable.LoadString760()}{plantilla.Error?.GetType().Name ?? StringTable.CachedString382()}{StringTable.Text106()}{StringTable.LoadString761()}{plantilla.Error?.ToString()?.Replace(Environment.NewLine, StringTable.CachedString392()) ?? StringTable.CachedString382()}{StringTable.Text106()}{StringTable.LoadString762()}{_finger.Image != null}{StringTable.LoadString771()}{_finger.Position}{StringTable.Text106()}" + ObtenerInfoCalidad(_finger) + StringTable.Text106() + ObtenerInfoCalidadCompleta(_finger));
        return plantilla.Status;
      }

      // Serializes the subject's template as a new array in the ISO finger-minutiae record version
      // named by the constant. This same array goes to TemplateObtenido and may later become the
      // chosen sample.
      _lastIso = _subject.GetTemplateBuffer(257, 29, Neurotec.Biometrics.Standards.FMRecord.VersionIso20).ToArray();
      TemplateObtenido?.Invoke(this, new TemplateObtenidoEventArgs { TemplateISO = _lastIso });

      DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.LoadString772()}{mano}{StringTable.Text224()}{dedo}{StringTable.CachedString601()}{_lastIso.Length}{StringTable.Text106()}" + ParsearTemplateISO(_lastIso) + StringTable.Text106() + ObtenerInfoCalidad(_finger));
      return NBiometricStatus.Ok;
    }
    catch (Exception ex)
    {
      // Any exception here, including one thrown by a TemplateObtenido handler, becomes
      // InternalError, which CaptureSegundoIntento does not retry.
      _msg_error = StringTable.LoadString773() + ex.Message;
      if (ex.InnerException != null)
        _msg_error = _msg_error + StringTable.LoadString757() + ex.InnerException.Message;
      UICapaChange(_msg_error, Color.Red);

      DiagnosticLog.WriteLogEntry(StringTable.CachedString741(), $"{StringTable.LoadString774()}{mano}{StringTable.Text224()}{dedo}{StringTable.CachedString727()}{ex.GetType().Name}{StringTable.Text106()}{StringTable.CachedString728()}{ex.Message?.Replace(Environment.NewLine, StringTable.CachedString392())}{StringTable.Text106()}{StringTable.CachedString393()}{ex.InnerException?.Message?.Replace(Environment.NewLine, StringTable.CachedString392()) ?? StringTable.CachedString382()}");
      return NBiometricStatus.InternalError;
    }
    finally
    {
      // Runs after the info helpers above have read _finger. From here on _finger and _subject are
      // null until the next capture.
      _finger?.Dispose();
      _finger = null;
      _subject?.Dispose();
      _subject = null;
    }
  }

  #endregion
}
