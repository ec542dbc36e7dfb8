/*
 * Stand-in for Neurotec's biometric SDK: only the types and members this project calls.
 * The finger scanner is connected while DISPOSITIVOS_DIR/huellas holds fingerprint images; a
 * capture takes the next image in name order (none left: Timeout), and CreateTemplate builds the
 * ISO 19794-2 record from it with Stubs.Comun.RegistroIso19794, shared with the Suprema stand-in.
 * NLicense stands for the licence server: Obtain always refuses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using Stubs.Comun;

namespace Neurotec
{
    public class NBuffer
    {
        private readonly byte[] datos;
        public NBuffer(byte[] datos) { this.datos = datos ?? new byte[0]; }
        public byte[] ToArray() { return (byte[])datos.Clone(); }
    }
}

namespace Neurotec.Licensing
{
    public static class NLicense
    {
        private static readonly List<string> licencias = new List<string>();

        public static void Add(string licencia) { licencias.Add(licencia); }

        /// <summary>The licence server always refuses.</summary>
        public static bool Obtain(string direccion, int puerto, string productos) { return false; }
    }
}

namespace Neurotec.Images
{
    public enum NImageFormat { Png, Bmp, Jpeg }

    public class NImage : IDisposable
    {
        internal NImage(byte[] datos)
        {
            Datos = datos;
            using (var imagen = new Bitmap(new MemoryStream(datos)))
            {
                Width = (uint)imagen.Width;
                Height = (uint)imagen.Height;
                HorzResolution = imagen.HorizontalResolution;
                VertResolution = imagen.VerticalResolution;
                PixelFormat = imagen.PixelFormat.ToString();
            }
        }

        internal byte[] Datos { get; }
        public uint Width { get; }
        public uint Height { get; }
        public float HorzResolution { get; }
        public float VertResolution { get; }
        public string PixelFormat { get; }

        public NBuffer Save(NImageFormat formato)
        {
            using (var imagen = new Bitmap(new MemoryStream(Datos)))
            using (var memoria = new MemoryStream())
            {
                imagen.Save(memoria, formato == NImageFormat.Bmp ? ImageFormat.Bmp : formato == NImageFormat.Jpeg ? ImageFormat.Jpeg : ImageFormat.Png);
                return new NBuffer(memoria.ToArray());
            }
        }

        /// <summary>
        /// Dispose does nothing in this stub, while the SDK's objects wrap native handles that
        /// Dispose releases.
        /// </summary>
        public void Dispose() { }
    }
}

// Namespaces the project imports and uses nothing from; a type makes each exist in the assembly.
namespace Neurotec.Media { internal static class EspacioDeNombres { } }
namespace Neurotec.Drawing { internal static class EspacioDeNombres { } }

namespace Neurotec.Biometrics.Standards
{
    public static class FMRecord
    {
        public const byte VersionIso20 = 0x20;
    }
}

namespace Neurotec.Devices
{
    [Flags]
    public enum NDeviceType
    {
        None = 0,
        FingerScanner = 8
    }

    public class NDevice : IDisposable
    {
        public virtual NDeviceType DeviceType { get { return NDeviceType.None; } }
        /// <summary>
        /// DisplayName is never set in this stub, so it stays null, while the SDK fills it with the
        /// device's name.
        /// </summary>
        public string DisplayName { get; protected set; }
        public void Dispose() { }
    }

    public class NFScanner : NDevice
    {
        public override NDeviceType DeviceType { get { return NDeviceType.FingerScanner; } }
        public string SerialNumber { get; internal set; }
    }

    public class NDeviceManager : IDisposable
    {
        private readonly List<NDevice> dispositivos = new List<NDevice>();

        /// <summary>
        /// Ignored in this stub, which lists its finger scanner whatever types are set, while the
        /// SDK lists only devices of these types.
        /// </summary>
        public NDeviceType DeviceTypes { get; set; }

        public IList<NDevice> Devices
        {
            get
            {
                Refrescar();
                return dispositivos;
            }
        }

        public void Initialize() { Refrescar(); }

        /// <summary>One scanner while fingerprint images are there; its serial from serial.txt.</summary>
        private void Refrescar()
        {
            bool conectado = Dispositivos.ImagenesHuellas().Count > 0;
            if (!conectado) dispositivos.Clear();
            else if (dispositivos.Count == 0) dispositivos.Add(new NFScanner { SerialNumber = Dispositivos.SerialHuellero() });
        }

        public void Dispose() { dispositivos.Clear(); }
    }
}

namespace Neurotec.Biometrics
{
    using Neurotec.Images;

    public enum NBiometricStatus
    {
        None = -1,
        Ok = 0,
        Canceled = 1,
        Timeout = 2,
        BadObject = 3,
        QualityCheckFailed = 4,
        SpoofDetected = 5,
        InternalError = 100
    }

    [Flags]
    public enum NBiometricType { None = 0, Finger = 8 }

    [Flags]
    public enum NBiometricOperations { None = 0, Capture = 1, CreateTemplate = 2 }

    public enum NFPosition
    {
        Unknown = 0,
        RightThumb = 1, RightIndexFinger = 2, RightMiddleFinger = 3, RightRingFinger = 4, RightLittleFinger = 5,
        LeftThumb = 6, LeftIndexFinger = 7, LeftMiddleFinger = 8, LeftRingFinger = 9, LeftLittleFinger = 10
    }

    public class NFAttributes
    {
        public NBiometricStatus Status { get; internal set; }
        public byte DetectionConfidence { get; internal set; }
        public string PatternClass { get; internal set; } = "Unknown";
        public Rectangle BoundingRect { get; internal set; }
        public byte Quality { get; internal set; }
        public byte LivenessConfidence { get; internal set; }
    }

    public class NTemplate : IDisposable
    {
        internal NTemplate(byte[] registro) { Registro = registro; }
        internal byte[] Registro { get; }
        public void Dispose() { }
    }

    public class NFinger : IDisposable
    {
        public NFPosition Position { get; set; }
        public NImage Image { get; internal set; }
        public List<NFAttributes> Objects { get; } = new List<NFAttributes>();
        public void Dispose() { }
    }

    public class NSubject : IDisposable
    {
        public List<NFinger> Fingers { get; } = new List<NFinger>();
        public NTemplate Template { get; internal set; }

        /// <summary>The subject's ISO 19794-2 record (the stand-in makes only that format).</summary>
        public NBuffer GetTemplateBuffer(ushort formatoOwner, ushort formatoTipo, byte version)
        {
            if (Template == null) throw new InvalidOperationException("No template");
            return new NBuffer(Template.Registro);
        }

        public void Dispose() { }
    }
}

namespace Neurotec.Biometrics.Client
{
    using Neurotec.Devices;
    using Neurotec.Images;

    public class NBiometricTask : IDisposable
    {
        internal NBiometricTask(NBiometricOperations operaciones, NSubject sujeto)
        {
            Operations = operaciones;
            Subject = sujeto;
        }

        public NBiometricOperations Operations { get; }
        public NSubject Subject { get; }
        public NBiometricStatus Status { get; internal set; } = NBiometricStatus.None;
        public Exception Error { get; internal set; }
        public void Dispose() { }
    }

    public class NBiometricClient : IDisposable
    {
        private volatile bool cancelado;

        public bool UseDeviceManager { get; set; }
        public NBiometricType BiometricTypes { get; set; }
        public bool FingersReturnBinarizedImage { get; set; }
        /// <summary>
        /// This stub reads none of these settings: capture never waits for Timeout, and the quality
        /// and liveness thresholds are never checked, unlike in the SDK.
        /// </summary>
        public TimeSpan Timeout { get; set; }
        public bool FingersDetectLiveness { get; set; }
        public byte FingersLivenessConfidenceThreshold { get; set; }
        public byte FingersQualityThreshold { get; set; }
        public NDeviceManager DeviceManager { get; } = new NDeviceManager();
        public NFScanner FingerScanner { get; set; }

        public void Initialize() { }

        public void Cancel() { cancelado = true; }

        public NBiometricTask CreateTask(NBiometricOperations operaciones, NSubject sujeto)
        {
            return new NBiometricTask(operaciones, sujeto);
        }

        public Task<NBiometricTask> PerformTaskAsync(NBiometricTask tarea)
        {
            return Task.Run(() => PerformTask(tarea));
        }

        public NBiometricTask PerformTask(NBiometricTask tarea)
        {
            cancelado = false;
            try
            {
                tarea.Status = NBiometricStatus.Ok;
                foreach (var dedo in tarea.Subject.Fingers)
                {
                    if ((tarea.Operations & NBiometricOperations.Capture) != 0) tarea.Status = Capturar(dedo);
                    if (tarea.Status == NBiometricStatus.Ok && (tarea.Operations & NBiometricOperations.CreateTemplate) != 0)
                        tarea.Status = CrearTemplate(tarea.Subject, dedo);
                }
            }
            catch (Exception ex)
            {
                tarea.Error = ex;
                tarea.Status = NBiometricStatus.InternalError;
            }
            return tarea;
        }

        private NBiometricStatus Capturar(NFinger dedo)
        {
            if (cancelado) return NBiometricStatus.Canceled;
            if (FingerScanner == null) return NBiometricStatus.BadObject;
            var ruta = Dispositivos.SiguienteHuella();
            // With no image left, the capture ends at once with Timeout, while the SDK waits up to
            // Timeout for a finger.
            if (ruta == null) return NBiometricStatus.Timeout;
            dedo.Image = new NImage(File.ReadAllBytes(ruta));
            return NBiometricStatus.Ok;
        }

        private NBiometricStatus CrearTemplate(NSubject sujeto, NFinger dedo)
        {
            if (dedo.Image == null) return NBiometricStatus.BadObject;
            int calidad;
            byte[] registro;
            using (var imagen = new Bitmap(new MemoryStream(dedo.Image.Datos)))
                registro = RegistroIso19794.Crear(imagen, out calidad);
            // The single attribute set here takes the whole image as its bounding rectangle, while
            // the SDK reports the area in which it found the finger.
            dedo.Objects.Clear();
            // The stand-in senses no liveness: a live finger is assumed at the image's quality.
            dedo.Objects.Add(new NFAttributes
            {
                Status = NBiometricStatus.Ok,
                Quality = (byte)calidad,
                DetectionConfidence = (byte)calidad,
                LivenessConfidence = (byte)calidad,
                BoundingRect = new Rectangle(0, 0, (int)dedo.Image.Width, (int)dedo.Image.Height)
            });
            // Quality fails here only when the computed quality is 0 or when byte 27 is 0, which
            // in an ISO 19794-2 record is the first finger view's minutiae count.
            if (calidad == 0 || registro[27] == 0) return NBiometricStatus.QualityCheckFailed;
            registro[24] = (byte)dedo.Position;
            sujeto.Template = new NTemplate(registro);
            return NBiometricStatus.Ok;
        }

        public void Dispose() { }
    }
}
