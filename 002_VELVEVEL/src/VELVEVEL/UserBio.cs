/*
 * Holds the state of a fingerprint enrollment control: the SDK client, subject and finger objects,
 * the scanner, the capture flags and the best sample so far, plus the events through which it
 * reports to the hosting form. Configuration properties write through to the biometric client only
 * once it exists, so values set earlier stay only in the local fields. The other parts of the
 * class share these fields. The flags _isCapturing and _reinitializingDevice, and the task of the
 * last run until it ends, gate new captures, and _captureCts lets a running capture be stopped.
 */
namespace VELVEVEL;

using global::Biometrics;
using global::App.Resources;

using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
// NeuroTec SDK
using Neurotec.Biometrics;
using Neurotec.Devices;
using Neurotec.Biometrics.Client;
using Neurotec.Licensing;
using Neurotec.Media;


public partial class UserBio : UserControl
{

  /// <summary>
  /// Carries the number of good takes still missing, from 3 at the start down to 0 after the third
  /// good take.
  /// </summary>
  public event EventHandler<int> Semaforo;

  public event EventHandler Enrolado;
  public event EventHandler ErrorEnrolamiento;
  public event EventHandler SinLectorConectado;   // (opcional)

  // Evento cuando obtenemos la plantilla
  public class TemplateObtenidoEventArgs : EventArgs
  {
     public byte[] TemplateISO { get; set; } = Array.Empty<byte>();
 }
/// <summary>
/// Raised for every template created, not only for the one finally chosen, so a handler can receive
/// up to three templates in one enrollment.
/// </summary>
public event EventHandler<TemplateObtenidoEventArgs> TemplateObtenido;

  public event EventHandler DedoPuesto;     // (opcional)
  public event EventHandler DedoLevantado;  // (opcional)
  public event EventHandler LevantarDedo;   // (opcional)
  public event EventHandler LectorListo;    // (opcional)

  // Datos de la verificación
  public class VerificadoEventArgs : EventArgs
  {
    public int Mano { get; set; }
    public int Dedo { get; set; }
    public Image ImagenSimple { get; set; }
    public byte[] TemplateISO { get; set; } = Array.Empty<byte>();
  }

  // Evento para la verificación. "Verificado(object sender, VerificadoEventArgs e)"
  public delegate void VerificadoEventHandler(object sender, VerificadoEventArgs e);
  public event VerificadoEventHandler Verificado;

  // Evento opcional para logs en UI (lo pintas en un Label si quieres)
  public event Action<string, Color?> MensajeUI;

  /// <summary>
  /// Number of takes in one enrollment run; a good take does not end the run early.
  /// </summary>
  private const int VERIFY_ATTEMPTS = 3;
  private const byte TEMPLATE_PADDING_BYTE = 0x30;
  private const string SBB_BIOMETRIC_PREFIX = "SBBIOMS2S00000000000000";
  private const int SBB_BIOMETRIC_EXTERNAL_LENGTH = 9;
  /// <summary>
  /// Cap on capture operations inside one CaptureWithRetryAsync call when the SDK keeps reporting
  /// BadObject.
  /// </summary>
  private const int SEGUNDO_INTENTO_CAPTURA = 3;
  private const int PAUSA_ERROR_RETRY_CAPTURA_MS = 300;
  /// <summary>
  /// Cap on CaptureWithRetryAsync calls per take when the status is SpoofDetected or
  /// QualityCheckFailed.
  /// </summary>
  private const int MAX_CAPTURE_RETRIES_TOTAL = 3;
  private const int PAUSA_INTENTO_VERIFICACION_MS = 1200;
  private const int PAUSA_ENROLAMIENTO_TOMA_MS = 2500;
  private NBiometricClient _bc;
  private NSubject _subject;
  private NFinger _finger;
  private NDeviceManager _deviceManager;
  private NFScanner _scanner;

  // Config calidad y timeout
  private byte _qualityThreshold; // 0..100
  private int _timeoutEnrollMs = 10000; // ms

  // Mano y dedo de la captura en curso
  private int _mano;
  private int _dedo;

  // Resultados generación de template
  private byte[] _lastIso = Array.Empty<byte>();
  private byte[] _bestTemplateIso = Array.Empty<byte>();
  private Image _bestImage;
  /// <summary>
  /// -1 means no sample has been chosen yet. Any template of 28 or more bytes reads a byte value of
  /// at least 0, so it beats this start value.
  /// </summary>
  private int _bestCalidadHuella = -1;
  private int _bestNfiq = -1;

  // Imagen generada
  private Image _lastImage;
  // Flags
  private bool _ctrlCaptura = true;
  private int _currentAttempt = 0;
  private bool _verifying = false;
  private bool _isCapturing = false;
  private bool _hasDeviceRegistered = false;
  private bool _reinitializingDevice = false;
  private bool _inicializando = false;
  private CancellationTokenSource _captureCts;
  private Task _captureTask;


  public bool Inicializando => _inicializando;

  public UserBio()
  {
    InitializeComponent();
    Load += UserBio_Load;
  }

  // === PROPIEDADES DE CONFIGURACIÓN ===

  public int  TimeOutLector
  {
    get => _timeoutEnrollMs;
    set
    {
         // The value always lands in the field, but it reaches the client only if the client
         // already exists.
         _timeoutEnrollMs = value;
          if (_bc != null)
             _bc.Timeout=TimeSpan.FromMilliseconds(value);


    }
  }

  public bool VerificacionContinua
  {
    get => _ctrlCaptura;
    set => _ctrlCaptura = value;
  }


    // Plantilla ISO
    public byte[] TemplateISO => _lastIso;

  // Imagen “simple” (alias a la generada)
  public Image ImagenSimple => _lastImage;
  // Imagen “biométrica”
  public Image ImagenBiometrica => _lastImage;

  // Último mensaje de error de captura
  internal string LastError => _msg_error;

  /// <summary>
  /// Número de serie del lector registrado; null mientras no hay lector.
  /// </summary>
  public string Serial() => _scanner?.SerialNumber;

  public byte QualityThreshold
    {
        // Once the client exists, the getter reports the client's value rather than the stored
        // field.
        get => _bc?.FingersQualityThreshold ?? _qualityThreshold;
        set
        {
            _qualityThreshold = value;
            if (_bc != null)
                _bc.FingersQualityThreshold = value;
        }
    }

    public int NivelHuellaViva
    {
        get => BiometricService.GetLivenessLevel();
        set
        {
            // Setting this before the client exists has no effect, and the getter always asks
            // BiometricService rather than this control.
            if (_bc != null)
                BiometricService.ConfigureLiveness(_bc, value);
        }
    }

    private static string NormalizarTemplate28ParaBio(string template)
  {
    // Null or empty input, input that already starts with the table prefix, and input shorter than
    // nine characters all come back unchanged.
    if (string.IsNullOrEmpty(template) || template.StartsWith(StringTable.Text291()) || template.Length < SBB_BIOMETRIC_EXTERNAL_LENGTH)
      return template;

    // Keeps only the last nine characters. A 20-character input loses its first 11 characters, and
    // the nine that remain are appended to the other table prefix.
    var ultimosNueve = template.Substring(template.Length - SBB_BIOMETRIC_EXTERNAL_LENGTH);
    return StringTable.Text292() + ultimosNueve;
  }

  // ============================================
  // DISPOSE
  // ============================================

  protected override void Dispose(bool disposing)
  {
    // Cancels a running capture first, so the loop stops before the finger and subject it may
    // still use are disposed.
    if (disposing)
    {
      try { _captureCts?.Cancel(); } catch { }
      _ctrlCaptura = false;
      _finger?.Dispose(); _finger = null;
      _subject?.Dispose(); _subject = null;
      components?.Dispose();
    }
    base.Dispose(disposing);
  }

}
