/*
 * Lets an operator pick a finger on a two-hand picture and drives an embedded UserBio scanner
 * control to enroll or verify that finger, then reports results to the host through events. The
 * host first calls Enrolar, ObtenerTemplate or a Verificar method, each of which resets state
 * through Reiniciar. A finger click then goes through ActivarMano, which starts capture and sets
 * the corriendo flag. UserBio events come back on any thread and are marshalled to the UI thread
 * by InvokeIfRequired, which swaps the finger images, updates the prompts and the semaphore
 * lights, and raises this control's events. Each enrolled finger is stored as a FingerRecord in
 * _huellas and read back through 1-based accessors.
 */
using App.Resources;
using Neurotec.Biometrics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VELVEVEL
{
	/// <summary>
	/// Summary description for UserHands.
	/// </summary>
	public class UserHands : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Tipos de Visualizacion
		/// </summary>
		public enum TipoVisualizacion
		{
			/// <summary>
			/// Visualización Completa, muestra imagen binaria de la huella y mensajes del proceso de captura.
			/// </summary>
			Completa = 0,
			/// <summary>
			/// Sin Visualización de la imagen binaria de la huella, pero muestra mensajes del proceso de captura.
			/// </summary>
			SinImagenHuella = 1,
			/// <summary>
			/// No muestra mensajes del proceso de captura, pero visualiza la imagen binaria de la huella.
			/// </summary>
			SoloImagenHuella = 2
		}
		#region Eventos

		/// <summary>
		/// Datos adicionales que se envían en el evento del mismo nombre
		/// </summary>
		public class HuellaTomadaEventArgs: System.EventArgs
		{
			/// <summary>
			/// Both fields are readonly and are set only by the constructor, so the pair stays
			/// fixed for one notification.
			/// </summary>
			private readonly NTemplate _huellaTemplate;
			private readonly Image _huellaImagen;

			/// <summary>
			/// NTemplate biometrico de la huella
			/// </summary>
			public NTemplate HuellaTemplate
			{
				get { return _huellaTemplate; }
			}

#pragma warning disable CA1416 // This call site is reachable on all platforms. 'Image' is unsupported on: 'ios', 'maccatalyst', 'tvos'
			/// <summary>
			/// Imagen de la huella
			/// </summary>
			public Image HuellaImagen
			{
				get { return _huellaImagen; }
			}
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'Image' is unsupported on: 'ios', 'maccatalyst', 'tvos'

#pragma warning disable CA1416 // This call site is reachable on all platforms. 'Image' is unsupported on: 'ios', 'maccatalyst', 'tvos'
			/// <summary>
			/// Constructor de un eventargs
			/// </summary>
			/// <param name="template">Neurotec template</param>
			/// <param name="imagen">Neurotec imagen</param>
			public HuellaTomadaEventArgs(NTemplate template, Image imagen) : base()
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'Image' is unsupported on: 'ios', 'maccatalyst', 'tvos'
			{
				_huellaTemplate = template;
				_huellaImagen = imagen;
			}
		}
		/// <summary>
		/// Evento de enrolamiento completo
		/// </summary>
		public event System.EventHandler Enrolado;	
		/// <summary>
		/// Evento de error en el enrolamiento
		/// </summary>
		public event System.EventHandler ErrorEnrolamiento;	
		/// <summary>
		/// Evento sin lectores conectados
		/// </summary>
		public event System.EventHandler SinLectorConectado;	
		/// <summary>
		/// Evento start del semaforo
		/// </summary>
		public event System.EventHandler<int> Semaforo;	
		/// <summary>
		/// Evento de dedo colocado
		/// </summary>
		public event System.EventHandler DedoPuesto;	
		/// <summary>
		/// Evento de dedo levantado
		/// </summary>
		public event System.EventHandler DedoLevantado;
		/// <summary>
		/// Evento para mensaje de levantar el dedo
		/// </summary>
		public event System.EventHandler LevantarDedo;
		/// <summary>
		/// Evento que se produce al obtener un template
		/// </summary>
		public event System.EventHandler<TemplateObtenidoEventArgs> TemplateObtenido;
		/// <summary>
		/// Parámetros adicionales para el evento de finalización de verificación.
		/// </summary>
		public class TemplateObtenidoEventArgs : System.EventArgs
		{
			/// <summary>
			/// Template ISO que se venia en el template verificado.
			/// </summary>
			public byte[] TemplateISO { get { return _templateISO; } set { _templateISO = value; } }
			/// <summary>
			/// Starts as an empty array, so a reader gets a non-null value unless a handler assigns
			/// null.
			/// </summary>
			byte[] _templateISO = Array.Empty<byte>();
		}
		/// <summary>
		/// Eventos que se producen durante el proceso de verificación de una huella
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void VerificadoEventHandler(object sender, VerificadoEventArgs e);
		/// <summary>
		/// Evento de Verificación
		/// </summary>
		public event VerificadoEventHandler Verificado;
		/// <summary>
		/// Parámetros adicionales para el evento de finalización de verificación.
		/// </summary>
		public class VerificadoEventArgs : System.EventArgs
		{
			/// <summary>
			/// Zero means no hand or finger; real values are 1 or 2 for the hand and 1 to 5 for the
			/// finger.
			/// </summary>
			int _mano = 0;
			int _dedo = 0;
			System.Drawing.Image _imagenSimple;
			byte[] _templateISO = Array.Empty<byte>();
			/// <summary>
			/// Mano verificada, 1 = izquierda, 2 = derecha
			/// </summary>
			public int Mano
			{
				get { return _mano; }
				set { _mano = value; }
			}
			/// <summary>
			/// Dedo verificado, 1 = pulgar, 2 = indice, 3 = medio, 4 = anular, 5 = meñique
			/// </summary>
			public int Dedo
			{
				get { return _dedo; }
				set { _dedo = value; }
			}
			/// <summary>
			/// Imagen de la huella verificada
			/// </summary>
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'Image' is unsupported on: 'ios', 'maccatalyst', 'tvos'
			public System.Drawing.Image ImagenSimple
			{
				get { return _imagenSimple; }
				set { _imagenSimple = value; }
			}
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'Image' is unsupported on: 'ios', 'maccatalyst', 'tvos'
			/// <summary>
			/// Template de la huella verificada
			/// </summary>
			public byte[] TemplateISO
			{
				get { return _templateISO; }
				set { _templateISO = value; }
			}
		}
		/// <summary>
		/// Clase para Huella Tomada
		/// </summary>
		/// <param name="mano"></param>
		/// <param name="dedo"></param>
		/// <param name="imagenSimple"></param>
		/// <param name="imagenBiometrica"></param>
		public delegate void HuellaTomadaEventHandler (int mano, int dedo, System.Drawing.Image imagenSimple, System.Drawing.Image imagenBiometrica);
		/// <summary>
		/// Evento Huella Tomada
		/// </summary>
		public event HuellaTomadaEventHandler HuellaTomada;
		/// <summary>
		/// Parametrizables Eventos HuellaTomada
		/// </summary>
		public delegate void AntesSeleccionarDedoEventHandler(int mano , int dedo , ref bool confirmar);
		/// <summary>
		/// Boton o area seleccionada dedo
		/// </summary>
		public event AntesSeleccionarDedoEventHandler AntesSeleccionarDedo;
		/// <summary>
		/// Parametrizables Eventos HuellaTomada
		/// </summary>
		public delegate void DedoSeleccionadoEventHandler(int mano , int dedo);
		/// <summary>
		/// Dedo seleccionado
		/// </summary>
		public event DedoSeleccionadoEventHandler DedoSeleccionado;
		/// <summary>
		/// Raised by AlPresionarCancelarEnrol with confirmar set to true; a handler that sets it to
		/// false stops the cancel before anything changes.
		/// </summary>
		public delegate void AntesCancelarDedoEventHandler(int mano , int dedo , ref bool confirmar);
		public event AntesCancelarDedoEventHandler AntesCancelarDedo;
		/// <summary>
		/// Parametrizables Eventos HuellaTomada
		/// </summary>
		public delegate void DedoCanceladoEventHandler(int mano , int dedo);
		/// <summary>
		/// Dedo cancelado
		/// </summary>
		public event DedoCanceladoEventHandler DedoCancelado;

		#endregion
		#region Miembros

		/// <summary>
		/// Hand (1 or 2) and finger (1 to 5) of the current selection, set by ActivarMano. Capture
		/// callbacks read them later to know which finger the scanner result belongs to.
		/// </summary>
		private int _mano;
		private int _dedo;
		/// <summary>
		/// Holds the last value from the Semaforo event and is reset to 3 by Reiniciar and
		/// ActivarMano. AlLevantarDedo tests it for 0 and AlEsperarCaptura tests it for 1 to choose
		/// their prompts.
		/// </summary>
		private int cntDedosPorMano;
		/// <summary>
		/// Counts enrollments per hand. When a count reaches _cantMaxDedosPorMano, AlEnrolar hides
		/// every selectable button of that hand. Reiniciar sets both counts back to zero.
		/// </summary>
		private int botonesSeleccionadosIzq;
		private int botonesSeleccionadosDer;
		/// <summary>
		/// Kept in 1..5 by the CantMaxDedosPorMano setter.
		/// </summary>
		private int _cantMaxDedosPorMano = 5;
		private bool Activo;
		/// <summary>
		/// True while a capture or verification is in progress. ActivarMano ignores clicks while it
		/// is set, and the hover labels stay hidden. Completion, error and cancel paths clear it.
		/// </summary>
		private bool corriendo;
		private bool _autoMensaje = true;
		/// <summary>
		/// Last mouse point used to place the hover label, so repeated MouseMove events at the same
		/// point do not move the label again.
		/// </summary>
		private System.Drawing.Point ultimoPunto;
		/// <summary>
		/// Template passed to VerificarTemplate. Reiniciar clears it.
		/// </summary>
		private byte[] templateHuellaBD;
		private System.Collections.ArrayList arreglolstTemplatesDB;
		private TipoOperacion _operacion;
		private TipoVisualizacion _visualizacion = TipoVisualizacion.SoloImagenHuella;
		/// <summary>
		/// Holds boxed FingerRecord values in enrollment order. Mano, Dedo, TemplateISO and
		/// ImagenSimple index it from 1.
		/// </summary>
		private System.Collections.ArrayList _huellas = new System.Collections.ArrayList();
		/// <summary>
		/// The two VerificarTemplateFlash overloads fill one of templateHuellaFlash and
		/// lstTemplatesFlash and set the other to null.
		/// </summary>
		private byte[] templateHuellaFlash;
		private System.Collections.ArrayList lstTemplatesFlash;
		private int _timeOutLector = 5000;
		private bool _verificacionContinua = true;

		/// <summary>
		/// Keys are the same StringTable values that InitializeComponent assigns as control Names,
		/// and values are fractions of picMano's size where each image is centred. Each group of
		/// five keys maps to one image set (pic, picRojo or boton) of one hand, and matching
		/// fingers share a point so their three images overlap. For example, the key used as
		/// picDerPulgar's Name (0.565, 0.61), with picMano at 8,20 sized 448 by 254 and a 37 by 33
		/// picture, gives left 8+253.12-18 = 243 and top 20+154.94-16 = 158.
		/// </summary>
		readonly Dictionary<string, System.Drawing.PointF> _posiciones = new Dictionary<string, System.Drawing.PointF>
		{
			{ StringTable.CachedString475(), new System.Drawing.PointF(0.565f, 0.61f) },
			{ StringTable.CachedString476(), new System.Drawing.PointF(0.625f, 0.18f) },
			{ StringTable.CachedString477(), new System.Drawing.PointF(0.69f, 0.072f) },
			{ StringTable.CachedString478(), new System.Drawing.PointF(0.795f, 0.09f) },
			{ StringTable.CachedString479(), new System.Drawing.PointF(0.935f, 0.2f) },
			{ StringTable.CachedString480(), new System.Drawing.PointF(0.435f, 0.61f) },
			{ StringTable.CachedString481(), new System.Drawing.PointF(0.375f, 0.18f) },
			{ StringTable.CachedString482(), new System.Drawing.PointF(0.305f, 0.072f) },
			{ StringTable.CachedString483(), new System.Drawing.PointF(0.201f, 0.09f) },
			{ StringTable.CachedString484(), new System.Drawing.PointF(0.069f, 0.2f) },
			{ StringTable.CachedString485(), new System.Drawing.PointF(0.565f, 0.61f) },
			{ StringTable.CachedString486(), new System.Drawing.PointF(0.625f, 0.18f) },
			{ StringTable.CachedString487(), new System.Drawing.PointF(0.69f, 0.072f) },
			{ StringTable.CachedString488(), new System.Drawing.PointF(0.795f, 0.09f) },
			{ StringTable.CachedString489(), new System.Drawing.PointF(0.935f, 0.2f) },
			{ StringTable.CachedString490(), new System.Drawing.PointF(0.435f, 0.61f) },
			{ StringTable.CachedString491(), new System.Drawing.PointF(0.375f, 0.18f) },
			{ StringTable.CachedString492(), new System.Drawing.PointF(0.305f, 0.072f) },
			{ StringTable.CachedString493(), new System.Drawing.PointF(0.201f, 0.09f) },
			{ StringTable.CachedString494(), new System.Drawing.PointF(0.069f, 0.2f) },
			{ StringTable.CachedString495(), new System.Drawing.PointF(0.565f, 0.61f) },
			{ StringTable.CachedString496(), new System.Drawing.PointF(0.625f, 0.18f) },
			{ StringTable.CachedString497(), new System.Drawing.PointF(0.69f, 0.072f) },
			{ StringTable.CachedString498(), new System.Drawing.PointF(0.795f, 0.09f) },
			{ StringTable.CachedString499(), new System.Drawing.PointF(0.935f, 0.2f) },
			{ StringTable.CachedString500(), new System.Drawing.PointF(0.435f, 0.61f) },
			{ StringTable.CachedString501(), new System.Drawing.PointF(0.375f, 0.18f) },
			{ StringTable.CachedString502(), new System.Drawing.PointF(0.305f, 0.072f) },
			{ StringTable.CachedString503(), new System.Drawing.PointF(0.201f, 0.09f) },
			{ StringTable.CachedString504(), new System.Drawing.PointF(0.069f, 0.2f) }
		};

		/// <summary>
		/// Designer container holding ToolTip1 and contextMenuDedo. Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxPrincipal;
		private System.Windows.Forms.Label lblMensajes;
		private System.Windows.Forms.ToolTip ToolTip1;
		private System.Windows.Forms.Label lblMensajeEstado;
		private System.Windows.Forms.GroupBox groupBoxSemaforo;
		private System.Windows.Forms.Button btnRojo;
		private System.Windows.Forms.Button btnAmarillo;
		private System.Windows.Forms.Button btnVerde;
		private System.Windows.Forms.PictureBox picDerA;
		private System.Windows.Forms.PictureBox picDerM;
		private System.Windows.Forms.PictureBox picDerI;
		private System.Windows.Forms.PictureBox picDerPulgar;
		private System.Windows.Forms.PictureBox picIzqPulgar;
		private System.Windows.Forms.PictureBox picIzqI;
		private System.Windows.Forms.PictureBox picIzqM;
		private System.Windows.Forms.PictureBox picIzqA;
		private System.Windows.Forms.PictureBox picIzqP;
		private System.Windows.Forms.PictureBox botonDerA;
		private System.Windows.Forms.PictureBox botonDerM;
		private System.Windows.Forms.PictureBox botonDerI;
		private System.Windows.Forms.PictureBox botonDerPulgar;
		private System.Windows.Forms.PictureBox botonIzqPulgar;
		private System.Windows.Forms.PictureBox botonIzqI;
		private System.Windows.Forms.PictureBox botonIzqM;
		private System.Windows.Forms.PictureBox botonIzqA;
		private System.Windows.Forms.PictureBox botonIzqP;
		private System.Windows.Forms.PictureBox picRojoIzqP;
		private System.Windows.Forms.PictureBox picRojoDerA;
		private System.Windows.Forms.PictureBox picRojoDerM;
		private System.Windows.Forms.PictureBox picRojoDerI;
		private System.Windows.Forms.PictureBox picRojoDerPulgar;
		private System.Windows.Forms.PictureBox picRojoIzqPulgar;
		private System.Windows.Forms.PictureBox picRojoIzqI;
		private System.Windows.Forms.PictureBox picRojoIzqM;
		private System.Windows.Forms.PictureBox picRojoIzqA;
		private System.Windows.Forms.GroupBox groupBoxManos;
		private System.Windows.Forms.GroupBox groupBoxMensajes;
		private System.Windows.Forms.GroupBox groupBoxLector;
		private System.Windows.Forms.Label lblTipoDedo;
		private System.Windows.Forms.Label lblMensajeLector;
		private System.Windows.Forms.ContextMenuStrip contextMenuDedo;
		private System.Windows.Forms.ToolStripMenuItem menuCancelarDedo;
		/// <summary>
		/// Embedded scanner control, created in the constructor rather than by the designer. Every
		/// capture, verification and reader call goes through it.
		/// </summary>
		private UserBio _huellaUC;
		private System.Windows.Forms.PictureBox botonDerP;
		private System.Windows.Forms.PictureBox picDerP;
		private System.Windows.Forms.PictureBox picRojoDerP;
		private System.Windows.Forms.PictureBox picMano;

		#endregion

		public UserHands()
		{
			// Must run first because every designer field used below is assigned here.
			InitializeComponent();
			_huellas = new System.Collections.ArrayList();
			// InitializeComponent never creates _huellaUC, so this block always runs when the
			// control is constructed.
			if (_huellaUC == null)
			{
				_huellaUC = new UserBio();
				_huellaUC.Location = new System.Drawing.Point(1, 1);
				_huellaUC.Size = new System.Drawing.Size(230, 250);
				// Hosted inside groupBoxLector, so it is laid out and disposed with that group.
				groupBoxLector.Controls.Add(_huellaUC);
				// UserBio events go to handlers that marshal onto the UI thread. Its
				// TemplateObtenido goes to AlErrorVerificacion and its Verificado goes to
				// AlEscanearBio.
				_huellaUC.DedoLevantado += AlLevantarDedo;
				_huellaUC.DedoPuesto += AlPonerDedo;
				_huellaUC.Enrolado += AlEnrolarBio;
				_huellaUC.ErrorEnrolamiento += AlErrorEnrolamiento;
				_huellaUC.SinLectorConectado += AlNoHayLectoresConectados;
				_huellaUC.TemplateObtenido += AlErrorVerificacion;
				_huellaUC.Verificado += AlEscanearBio;
				_huellaUC.Semaforo += OnSemaforo;
				_huellaUC.LevantarDedo += _huellaUC_OnLevantarDedo;
				_huellaUC.MensajeUI += AlInvocarMensaje;
			}
			// Only the picRojo images, shown while a finger is being captured, get the context
			// menu. Right-clicking one offers the cancel item.
			foreach (PictureBox pic in new PictureBox[] { picRojoIzqPulgar, picRojoIzqI, picRojoIzqM, picRojoIzqA, picRojoIzqP, picRojoDerPulgar, picRojoDerI, picRojoDerM, picRojoDerA, picRojoDerP })
			{
				pic.ContextMenuStrip = contextMenuDedo;
			}
			menuCancelarDedo.Text = StringTable.Text42();
			menuCancelarDedo.Click += AlPresionarCancelarEnrol;
			// Hovering a selectable boton image places the hover label through
			// MuestraBotonLiveScan. Hovering an enrolled pic image uses MuestraBotonLectoraDatos,
			// which acts only in Obtencion mode.
			botonIzqP.MouseMove += botonIzqP_MouseMove;
			botonIzqA.MouseMove += botonIzqA_MouseMove;
			botonIzqM.MouseMove += botonIzqM_MouseMove;
			botonIzqI.MouseMove += botonIzqI_MouseMove;
			botonIzqPulgar.MouseMove += botonIzqPulgar_MouseMove;
			botonDerPulgar.MouseMove += botonDerPulgar_MouseMove;
			botonDerI.MouseMove += botonDerI_MouseMove;
			botonDerM.MouseMove += botonDerM_MouseMove;
			botonDerA.MouseMove += botonDerA_MouseMove;
			botonDerP.MouseMove += botonDerP_MouseMove;
			picIzqP.MouseMove += picIzqP_MouseMove;
			picIzqA.MouseMove += picIzqA_MouseMove;
			picIzqM.MouseMove += picIzqM_MouseMove;
			picIzqI.MouseMove += picIzqI_MouseMove;
			picIzqPulgar.MouseMove += picIzqPulgar_MouseMove;
			picDerPulgar.MouseMove += picDerPulgar_MouseMove;
			picDerI.MouseMove += picDerI_MouseMove;
			picDerM.MouseMove += picDerM_MouseMove;
			picDerA.MouseMove += picDerA_MouseMove;
			picDerP.MouseMove += picDerP_MouseMove;
			// The finger images are placed on Load because picMano has its final AutoSize size
			// only by then.
			base.Load += UserHands_Load;
		}

		/// <summary>
		/// Runs the action directly on the UI thread. Otherwise it posts the action with
		/// BeginInvoke and returns at once, so the caller continues before the action runs. A
		/// disposed control drops the action silently. Nested use such as Cancelar → Limpiar →
		/// ResetearCuadrosMano can therefore post twice.
		/// </summary>
		private void InvokeIfRequired(Action accion)
		{
			if (base.IsDisposed)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				base.BeginInvoke(accion);
				return;
			}
			accion();
		}

		private void UserHands_Load(object sender, EventArgs e)
		{
			AjustarPosiciones();
		}

		/// <summary>
		/// Ubica las imagenes de los dedos sobre la imagen de las manos
		/// </summary>
		private void AjustarPosiciones()
		{
			// Controls.Find searches recursively because the finger images sit inside
			// groupBoxManos rather than directly in this control. A key with no matching
			// PictureBox is skipped.
			foreach (KeyValuePair<string, PointF> posicion in _posiciones)
			{
				PictureBox pic = Controls.Find(posicion.Key, true).FirstOrDefault() as PictureBox;
				if (pic != null)
				{
					// Integer division of pic.Width and pic.Height centres the image on the point.
					// The sum is truncated toward zero by the int cast.
					pic.Left = (int)(picMano.Left + picMano.Width * posicion.Value.X - pic.Width / 2);
					pic.Top = (int)(picMano.Top + picMano.Height * posicion.Value.Y - pic.Height / 2);
				}
			}
		}

		/// <summary>
		/// base.OnLoad raises Load, so AjustarPosiciones has already run when the DesignMode check
		/// follows.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!base.DesignMode)
			{
				_ = LicenseManager.UsageMode;
			}
		}

		#region Eventos de la huella

		/// <summary>
		/// Only the enrollment prompt differs. Obtencion and Verificacion share the other text.
		/// </summary>
		private void AlPonerDedo()
		{
			lblTipoDedo.Text = (this._operacion == TipoOperacion.Enrolamiento) ? StringTable.CachedString578() : StringTable.CachedString577();
		}

		private void AlLevantarDedo()
		{
			// Enrollment picks one of two prompts depending on whether the last semaphore value
			// was 0. Every other operation uses a third text.
			lblTipoDedo.Text = (this._operacion == TipoOperacion.Enrolamiento) ? (this.cntDedosPorMano == 0) ? StringTable.CachedString583() : StringTable.CachedString582() : StringTable.CachedString581();
		}

		private void AlEsperarCaptura()
		{
			// Enrollment with a semaphore value of 1 gets its own prompt. Every other case shares
			// one text.
			lblTipoDedo.Text = (this._operacion == TipoOperacion.Enrolamiento) ? (this.cntDedosPorMano == 1) ? StringTable.CachedString580() : StringTable.CachedString579() : StringTable.CachedString579();
		}

		/// <summary>
		/// Runs on the UI thread after UserBio reports a successful enrollment. Example: with
		/// CantMaxDedosPorMano at 2, the second left-hand enrollment raises botonesSeleccionadosIzq
		/// to 2, and all five left boton images are hidden even if some were never used.
		/// </summary>
		private void AlEnrolar()
		{
			if (this._mano == 1)
			{
				botonesSeleccionadosIzq++;
				if (botonesSeleccionadosIzq >= _cantMaxDedosPorMano)
				{
					botonIzqPulgar.Visible = botonIzqI.Visible = botonIzqM.Visible = botonIzqA.Visible = botonIzqP.Visible = false;
				}
			}
			else
			{
				botonesSeleccionadosDer++;
				if (botonesSeleccionadosDer >= _cantMaxDedosPorMano)
				{
					botonDerPulgar.Visible = botonDerI.Visible = botonDerM.Visible = botonDerA.Visible = botonDerP.Visible = false;
				}
			}
			// Hides the finger's boton and picRojo images and shows its enrolled pic image, as
			// MarcarDedoVerificado also does.
			picDedo(StringTable.CachedString505(), _mano, _dedo).Visible = false;
			picDedo(StringTable.CachedString507(), _mano, _dedo).Visible = false;
			picDedo(StringTable.CachedString506(), _mano, _dedo).Visible = true;
			lblTipoDedo.Text = StringTable.CachedString576();
			if (AutoMensaje)
			{
				// Shows one message while any boton image is still visible, and an empty text once
				// none remain.
				lblMensajeEstado.Text = HayHuellasEnPictures() ? StringTable.CachedString570() : string.Empty;
				lblMensajeEstado.Refresh();
			}
			this.Refresh();
		}

		/// <summary>
		/// Clears corriendo so another finger can be chosen, turns the semaphore off, and then
		/// raises ErrorEnrolamiento.
		/// </summary>
		private void AlErrorEnrolamiento(object sender, System.EventArgs e)
		{
			this.corriendo = false;
			Limpiar();
			if (AutoMensaje)
			{
				this.InvokeIfRequired(SetMensajeErrorEnrolamiento);
			}
			ErrorEnrolamiento?.Invoke(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// Sets the status text when AutoMensaje is on and forwards the notification as
		/// SinLectorConectado.
		/// </summary>
		void AlNoHayLectoresConectados(object sender, System.EventArgs e)
		{
			if (AutoMensaje)
			{
				this.InvokeIfRequired(SetMensajeLector);
			}
			SinLectorConectado?.Invoke(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// Handles UserBio's TemplateObtenido. It sets the status text and raises HuellaTomada with
		/// the scanner's current images. It leaves corriendo unchanged.
		/// </summary>
		private void AlErrorVerificacion(object sender, UserBio.TemplateObtenidoEventArgs e)
		{
			if (AutoMensaje)
			{
				this.InvokeIfRequired(SetMensajeVerificar);
			}
			HuellaTomada?.Invoke(_mano, _dedo, _huellaUC?.ImagenSimple, _huellaUC?.ImagenBiometrica);
		}

		/// <summary>
		/// Clears corriendo first so a new finger can be chosen, then raises HuellaTomada and
		/// Verificado in that order. When called off the UI thread, MarcarDedoVerificado is only
		/// queued, so handlers can run before the finger images change.
		/// </summary>
		private void AlEscanearBio(object sender, UserBio.VerificadoEventArgs e)
		{
			this.corriendo = false;
			this.InvokeIfRequired(MarcarDedoVerificado);
			HuellaTomada?.Invoke(this._mano, this._dedo, _huellaUC?.ImagenSimple, _huellaUC?.ImagenBiometrica);
			Verificado?.Invoke(this, new VerificadoEventArgs { Mano = this._mano, Dedo = this._dedo, ImagenSimple = this._huellaUC?.ImagenSimple, TemplateISO = this._huellaUC?.TemplateISO ?? Array.Empty<byte>() });
		}

		private void _huellaUC_OnLevantarDedo(object sender, EventArgs e)
		{
			this.InvokeIfRequired(AlEsperarCaptura);
		}

		/// <summary>
		/// Builds the record from UserBio's current TemplateISO and images. Missing values become
		/// empty arrays, null images and zero sizes. The record is added and Enrolado is raised
		/// before AlEnrolar updates the UI, so CantidadHuellas already includes this finger inside
		/// the handler.
		/// </summary>
		private void AlEnrolarBio(object sender, EventArgs e)
		{
			this.corriendo = false;
			FingerRecord huella = default(FingerRecord);
			huella.Hand = this._mano;
			huella.Finger = this._dedo;
			huella.TemplateIso = _huellaUC?.TemplateISO ?? Array.Empty<byte>();
			huella.TemplateIsoCopy = _huellaUC?.TemplateISO ?? Array.Empty<byte>();
			huella.TemplateBackup = Array.Empty<byte>();
			huella.SimpleImage = _huellaUC?.ImagenSimple;
			huella.BiometricImage = _huellaUC?.ImagenBiometrica;
			huella.TemplatePlaceholder = Array.Empty<byte>();
			huella.ImageHeight = _huellaUC?.ImagenSimple?.Height ?? 0;
			huella.ImageWidth = _huellaUC?.ImagenSimple?.Width ?? 0;
			this._huellas.Add(huella);
			Enrolado?.Invoke(this, EventArgs.Empty);
			this.InvokeIfRequired(AlEnrolar);
		}

		/// <summary>
		/// Acts on the finger in _mano and _dedo from the last ActivarMano, because one context
		/// menu is shared by all picRojo images.
		/// </summary>
		private void AlPresionarCancelarEnrol(object sender, EventArgs e)
		{
			
			bool confirmar = true;
			AntesCancelarDedo?.Invoke(_mano, _dedo, ref confirmar);
			if (!confirmar)
				return;
			// Cancelar stops the scanner first; AlCerrarEscaneo then restores the finger's boton
			// image and hides its picRojo image.
			this.Cancelar();
			this.InvokeIfRequired(AlCerrarEscaneo);
			DedoCancelado?.Invoke(_mano, _dedo);
		}

		#endregion

		#region Eventos de los botones

		/// <summary>
		/// Clicks map to ActivarMano(hand, finger), with hand 1 for Izq and 2 for Der, and finger 1
		/// thumb, 2 index, 3 middle, 4 ring and 5 little, matching ConvertirPosicion.
		/// </summary>
		private void botonIzqP_Click(object sender, EventArgs e)
		{
			this.ActivarMano(1, 5);
		}

		private void botonIzqA_Click(object sender, EventArgs e)
		{
			this.ActivarMano(1, 4);
		}

		private void botonIzqM_Click(object sender, EventArgs e)
		{
			this.ActivarMano(1, 3);
		}

		private void botonIzqI_Click(object sender, EventArgs e)
		{
			this.ActivarMano(1, 2);
		}

		private void botonIzqPulgar_Click(object sender, EventArgs e)
		{
			this.ActivarMano(1, 1);
		}

		private void botonDerPulgar_Click(object sender, EventArgs e)
		{
			this.ActivarMano(2, 1);
		}

		private void botonDerI_Click(object sender, EventArgs e)
		{
			this.ActivarMano(2, 2);
		}

		private void botonDerM_Click(object sender, EventArgs e)
		{
			this.ActivarMano(2, 3);
		}

		private void botonDerA_Click(object sender, EventArgs e)
		{
			this.ActivarMano(2, 4);
		}

		private void botonDerP_Click(object sender, EventArgs e)
		{
			this.ActivarMano(2, 5);
		}

		/// <summary>
		/// Each boton hover passes the image's location and the pointer position inside it, plus
		/// that finger's caption, to MuestraBotonLiveScan.
		/// </summary>
		private void botonIzqP_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLiveScan(1, 5, botonIzqP.Location, e.Location, StringTable.CachedString560());
		}

		private void botonIzqA_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLiveScan(1, 4, botonIzqA.Location, e.Location, StringTable.CachedString561());
		}

		private void botonIzqM_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLiveScan(1, 3, botonIzqM.Location, e.Location, StringTable.CachedString562());
		}

		private void botonIzqI_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLiveScan(1, 2, botonIzqI.Location, e.Location, StringTable.CachedString563());
		}

		private void botonIzqPulgar_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLiveScan(1, 1, botonIzqPulgar.Location, e.Location, StringTable.CachedString564());
		}

		private void botonDerPulgar_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLiveScan(2, 1, botonDerPulgar.Location, e.Location, StringTable.CachedString565());
		}

		private void botonDerI_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLiveScan(2, 2, botonDerI.Location, e.Location, StringTable.CachedString566());
		}

		private void botonDerM_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLiveScan(2, 3, botonDerM.Location, e.Location, StringTable.CachedString567());
		}

		private void botonDerA_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLiveScan(2, 4, botonDerA.Location, e.Location, StringTable.CachedString568());
		}

		private void botonDerP_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLiveScan(2, 5, botonDerP.Location, e.Location, StringTable.CachedString569());
		}



		/// <summary>
		/// Same hover pattern for enrolled pic images, through MuestraBotonLectoraDatos.
		/// </summary>
		private void picIzqP_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLectoraDatos(1, 5, picIzqP.Location, e.Location, StringTable.CachedString560());
		}

		private void picIzqA_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLectoraDatos(1, 4, picIzqA.Location, e.Location, StringTable.CachedString561());
		}

		private void picIzqM_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLectoraDatos(1, 3, picIzqM.Location, e.Location, StringTable.CachedString562());
		}

		private void picIzqI_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLectoraDatos(1, 2, picIzqI.Location, e.Location, StringTable.CachedString563());
		}

		private void picIzqPulgar_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLectoraDatos(1, 1, picIzqPulgar.Location, e.Location, StringTable.CachedString564());
		}

		private void picDerPulgar_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLectoraDatos(2, 1, picDerPulgar.Location, e.Location, StringTable.CachedString565());
		}

		private void picDerI_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLectoraDatos(2, 2, picDerI.Location, e.Location, StringTable.CachedString566());
		}

		private void picDerM_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLectoraDatos(2, 3, picDerM.Location, e.Location, StringTable.CachedString567());
		}

		private void picDerA_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLectoraDatos(2, 4, picDerA.Location, e.Location, StringTable.CachedString568());
		}

		private void picDerP_MouseMove(object sender, MouseEventArgs e)
		{
			this.MuestraBotonLectoraDatos(2, 5, picDerP.Location, e.Location, StringTable.CachedString569());
		}

		private void picIzqP_Click(object sender, EventArgs e)
		{
			this.SeleccionarDedoEnrolado(1, 5);
		}

		private void picIzqA_Click(object sender, EventArgs e)
		{
			this.SeleccionarDedoEnrolado(1, 4);
		}

		private void picIzqM_Click(object sender, EventArgs e)
		{
			this.SeleccionarDedoEnrolado(1, 3);
		}

		private void picIzqI_Click(object sender, EventArgs e)
		{
			this.SeleccionarDedoEnrolado(1, 2);
		}

		private void picIzqPulgar_Click(object sender, EventArgs e)
		{
			this.SeleccionarDedoEnrolado(1, 1);
		}

		private void picDerPulgar_Click(object sender, EventArgs e)
		{
			this.SeleccionarDedoEnrolado(2, 1);
		}

		private void picDerI_Click(object sender, EventArgs e)
		{
			this.SeleccionarDedoEnrolado(2, 2);
		}

		private void picDerM_Click(object sender, EventArgs e)
		{
			this.SeleccionarDedoEnrolado(2, 3);
		}

		private void picDerA_Click(object sender, EventArgs e)
		{
			this.SeleccionarDedoEnrolado(2, 4);
		}

		#endregion
		#region Métodos



		#region Mensajería y Visualización de huella

		/// <summary>
		/// Marshals the semaphore reset to the UI thread.
		/// </summary>
		private void Limpiar()
		{
			this.InvokeIfRequired(ResetearCuadrosMano);
		}

		void PonerMensajeToolTip()
		{
			lblMensajeEstado.Text = StringTable.CachedString570();
		}

		/// <summary>
		/// Refresh repaints the label at once, so the text shows even while the UI thread is busy.
		/// </summary>
		void SetMensajeLector()
		{
			lblMensajeEstado.Text = StringTable.CachedString571();
			lblMensajeEstado.Refresh();
		}

		void SetMensajeErrorEnrolamiento()
		{
			lblMensajeEstado.Text = StringTable.CachedString572();
			lblMensajeEstado.Refresh();
		}

		/// <summary>
		/// Apaga los indicadores del semáforo.
		/// </summary>
		private void ResetearCuadrosMano()
		{
			// Gainsboro is the same unlit color that AlActualizaSemaforo uses, so a reset matches
			// the off state of a light.
			btnRojo.Text = btnAmarillo.Text = btnVerde.Text = string.Empty;
			btnRojo.BackColor = btnAmarillo.BackColor = btnVerde.BackColor = Color.Gainsboro;
		}

		/// <summary>
		/// Reads the embedded control's VerificacionContinua to choose the message. Refresh runs
		/// even when AutoMensaje leaves the text unchanged.
		/// </summary>
		private void MarcarDedoVerificado()
		{
			if (AutoMensaje)
			{
				lblMensajeEstado.Text = _huellaUC.VerificacionContinua ? StringTable.CachedString574() : StringTable.CachedString575();
			}
			lblMensajeEstado.Refresh();
			picDedo(StringTable.CachedString505(), _mano, _dedo).Visible = false;
			picDedo(StringTable.CachedString507(), _mano, _dedo).Visible = false;
			picDedo(StringTable.CachedString506(), _mano, _dedo).Visible = true;
			lblTipoDedo.Text = StringTable.CachedString576();
			lblTipoDedo.Refresh();
			this.Refresh();
		}

		/// <summary>
		/// Returns the finger to selectable: it shows its boton image and hides both the picRojo
		/// and pic images.
		/// </summary>
		private void AlCerrarEscaneo()
		{
			picDedo(StringTable.CachedString507(), _mano, _dedo).Visible = false;
			picDedo(StringTable.CachedString505(), _mano, _dedo).Visible = true;
			picDedo(StringTable.CachedString506(), _mano, _dedo).Visible = false;
			lblTipoDedo.Text = string.Empty;
		}

		/// <summary>
		/// Devuelve si queda algún dedo disponible para seleccionar
		/// </summary>
		/// <returns>hay algún dedo visible para seleccionar</returns>
		private bool HayHuellasEnPictures()
		{
			// The boton images are hidden by AlEnrolar at the per-hand limit, by ActivarMano while
			// capturing, and by HabilitarDedos.
			return botonIzqP.Visible || botonIzqA.Visible ||
				botonIzqM.Visible || botonIzqI.Visible || botonIzqPulgar.Visible || botonDerPulgar.Visible || botonDerI.Visible ||
				botonDerM.Visible || botonDerA.Visible || botonDerP.Visible;
		}

		#endregion

		/// <summary>
		/// Any hand other than 1 maps to the right hand. For example, (1, 3) gives
		/// LeftMiddleFinger, (7, 2) gives RightIndexFinger, and a finger outside 1..5 gives
		/// Unknown.
		/// </summary>
		public static NFPosition ConvertirPosicion(int mano, int dedo)
		{
			return (mano == 1) ? dedo switch
			{
				1 => NFPosition.LeftThumb,
				2 => NFPosition.LeftIndexFinger,
				3 => NFPosition.LeftMiddleFinger,
				4 => NFPosition.LeftRingFinger,
				5 => NFPosition.LeftLittleFinger,
				_ => NFPosition.Unknown,
			} : dedo switch
			{
				1 => NFPosition.RightThumb,
				2 => NFPosition.RightIndexFinger,
				3 => NFPosition.RightMiddleFinger,
				4 => NFPosition.RightRingFinger,
				5 => NFPosition.RightLittleFinger,
				_ => NFPosition.Unknown,
			};
		}

		#endregion

		#region Propiedades

		/// <summary>
		/// Read-only. It changes only through Enrolar, ObtenerTemplate, the Verificar methods and
		/// Reiniciar.
		/// </summary>
		public TipoOperacion Operacion
		{
			get { return _operacion; }
		}

		/// <summary>
		/// Read by SetMensajeVerificar to choose the verification message.
		/// </summary>
		public TipoVisualizacion Visualizacion
		{
			get { return _visualizacion; }
			set { _visualizacion = value; }
		}

		public int TimeOutLector
		{
			get { return _timeOutLector; }
			set { _timeOutLector = value; }
		}

		public bool VerificacionContinua
		{
			get { return _verificacionContinua; }
			set { _verificacionContinua = value; }
		}

		/// <summary>
		/// When false, the handlers leave lblMensajeEstado alone. lblTipoDedo prompts still change.
		/// </summary>
		public bool AutoMensaje
		{
			get { return _autoMensaje; }
			set { _autoMensaje = value; }
		}

		public int CantMaxDedosPorMano
		{
			get { return _cantMaxDedosPorMano; }
			set
			{
				// Values outside 1..5 are ignored and the old limit stays. The limit is checked
				// again only on the next AlEnrolar, so lowering it does not hide buttons at once.
				if (value >= 1 && value <= 5)
				{
					_cantMaxDedosPorMano = value;
				}
			}
		}

		/// <summary>
		/// Upper bound for the 1-based item accessors below.
		/// </summary>
		public int CantidadHuellas
		{
			get { return _huellas.Count; }
		}

		public string EscribirMensaje
		{
			get
			{
				// The getter reads through Invoke, which waits for the UI thread. The setter uses
				// BeginInvoke and does not wait, so a get right after a cross-thread set can still
				// return the old text.
				if (lblMensajeEstado.InvokeRequired)
				{
					string texto = string.Empty;
					lblMensajeEstado.Invoke(new Action(() => texto = lblMensajeEstado.Text));
					return texto;
				}
				return lblMensajeEstado.Text;
			}
			set
			{
				if (lblMensajeEstado.InvokeRequired)
				{
					lblMensajeEstado.BeginInvoke(new Action(() =>
					{
						lblMensajeEstado.Text = value;
						lblMensajeEstado.Refresh();
					}));
					return;
				}
				lblMensajeEstado.Text = value;
				lblMensajeEstado.Refresh();
			}
		}

		/// <summary>
		/// Items are 1-based. After two enrollments, Mano(2) is the second finger's hand, and
		/// Mano(0) or Mano(3) returns 0.
		/// </summary>
		public int Mano(int item)
		{
			if (item < 1 || item > _huellas.Count)
			{
				return 0;
			}
			return ((FingerRecord)_huellas[item - 1]).Hand;
		}

		public int Dedo(int item)
		{
			if (item < 1 || item > _huellas.Count)
			{
				return 0;
			}
			return ((FingerRecord)_huellas[item - 1]).Finger;
		}

		/// <summary>
		/// Out-of-range items give null here, not the 0 that Mano and Dedo return.
		/// </summary>
		public byte[] TemplateISO(int item)
		{
			if (item < 1 || item > _huellas.Count)
			{
				return null;
			}
			return ((FingerRecord)_huellas[item - 1]).TemplateIso;
		}

		public System.Drawing.Image ImagenSimple(int item)
		{
			if (item < 1 || item > _huellas.Count)
			{
				return null;
			}
			return ((FingerRecord)_huellas[item - 1]).SimpleImage;
		}

		/// <summary>
		/// Null when there is no scanner control.
		/// </summary>
		public string Serial
		{
			get { return _huellaUC?.Serial(); }
		}

		#endregion

		#region Desarrollo Metodos

		/// <summary>
		/// Permite inicializar o reiniciar los componentes de captura de huellas
		/// Inicializa el control para el enrolamiento de las 10 huellas
		/// </summary>
		public void Enrolar()
		{
			// Resetea clase
			this.Reiniciar();
			// asigna el tipo de operacion
			this._operacion = TipoOperacion.Enrolamiento;
			// Reiniciar has just cleared the status text, so this sets the opening enrollment
			// message only when AutoMensaje is on.
			if (AutoMensaje)
			{
				this.InvokeIfRequired(PonerMensajeToolTip);
			}
		}

		/// <summary>
		/// Inicializa el control para la obtencion de la huella
		/// </summary>
		public void ObtenerTemplate()
		{
			// The operation is set after Reiniciar because Reiniciar sets it to Ninguna. In
			// Obtencion mode ActivarMano starts no capture, and only the pic hover labels respond.
			this.Reiniciar();
			this._operacion = TipoOperacion.Obtencion;
		}

		/// <summary>
		/// Inicializa el control para la verificacion no es un proceso continuo
		/// </summary>
		/// <param name="template"></param>
		public void VerificarTemplate(byte[] template)
		{
			this.Reiniciar();
			this._operacion = TipoOperacion.Verificacion;
			// Stored after Reiniciar, which would otherwise clear it.
			templateHuellaBD = template;
		}

		public void VerificarTemplateFlash()
		{
			// Sets verification mode and leaves templateHuellaFlash and lstTemplatesFlash as they
			// were.
			this.Reiniciar();
			this._operacion = TipoOperacion.Verificacion;
		}
		/// <summary>
		/// Este método permite llamar a la verificación de un template en forma continua en el usercontrol desde flash
		/// </summary>
		/// <param name="template">El template de la huella a verificar</param>
		/// <param name="mano">Mano de la huella 1 izquierda 2 derecha</param>
		/// <param name="dedo">El Dedo de la huella 1 pulgar 2 indice 3 medio 4 anular 5 menique</param>
		public void VerificarTemplateFlash(byte[] template, int mano = 2, int dedo = 2)
		{
			// Keeps a single template and drops any collection set by the other overload.
			this.Reiniciar();
			this._operacion = TipoOperacion.Verificacion;
			templateHuellaFlash = template;
			lstTemplatesFlash = null;
		}

		public void VerificarTemplateFlash(System.Collections.ArrayList coleccionTemplates, int mano = 2, int dedo = 2)
		{
			// Keeps the collection and drops any single template.
			this.Reiniciar();
			this._operacion = TipoOperacion.Verificacion;
			templateHuellaFlash = null;
			lstTemplatesFlash = coleccionTemplates;
		}

		/// <summary>
		/// Stops any capture, then clears the operation, templates, stored fingers, per-hand counts
		/// and message labels. Finger image visibility is left unchanged; the host sets it through
		/// HabilitarDedos and MostrarEnrolados.
		/// </summary>
		public void Reiniciar()
		{
			Cancelar();
			_operacion = TipoOperacion.Ninguna;
			corriendo = false;
			templateHuellaBD = null;
			arreglolstTemplatesDB = null;
			_huellas.Clear();
			this.botonesSeleccionadosIzq = 0;
			this.botonesSeleccionadosDer = 0;
			// 3 is the same starting semaphore value that ActivarMano uses, and it matches no
			// prompt branch in AlLevantarDedo or AlEsperarCaptura.
			this.cntDedosPorMano = 3;
			lblTipoDedo.Text = string.Empty;
			lblMensajes.Text = string.Empty;
			lblMensajeEstado.Text = string.Empty;
			Limpiar();
		}


		public void Cancelar()
		{
			// Cleared before the scanner call so the control accepts a new selection even if
			// UserBio.Cancelar throws. The empty catch swallows that exception, and the UI reset
			// still runs.
			corriendo = false;
			try
			{
				_huellaUC?.Cancelar();
			}
			catch 
			{ 
			}
			this.InvokeIfRequired(Limpiar);
		}

		/// <summary>
		/// The embedded control's LastError, or empty when there is no control or no value.
		/// </summary>
		internal string ReaderIdentifier { get { return _huellaUC?.LastError ?? string.Empty; } }
		/// <summary>
		/// Suspender el lector cuando se descarta o ya no se requiere el mismo
		/// </summary>
		public void SuspenderLector()
		{
			// Clears corriendo before suspending. Exceptions from the scanner are swallowed.
			corriendo = false;
			try
			{
				_huellaUC?.SuspenderLector();
			}
			catch
			{
			}
		}

		public async System.Threading.Tasks.Task SuspenderLectorAsync()
		{
			// Same as SuspenderLector, but awaits the scanner's asynchronous suspend. Failures are
			// swallowed, so the task completes normally.
			corriendo = false;
			try
			{
				if (_huellaUC != null) await _huellaUC.SuspenderLectorAsync();
			}
			catch
			{
			}
		}

		public async System.Threading.Tasks.Task LiberarParaCamaraAsync()
		{
			// Clears corriendo and awaits the scanner's release. Any exception is swallowed.
			corriendo = false;
			try
			{
				if (_huellaUC != null) await _huellaUC.LiberarParaCamaraAsync();
			}
			catch { }
		}

		public bool IniciarCapturaParaDedo(int mano, int dedo)
		{
			// Returns false when there is no scanner control, so ActivarMano then follows its
			// failure path.
			return _huellaUC?.IniciarCapturaParaDedo(mano, dedo) ?? false;
		}
		/// <summary>
		/// Devuelve si el dispositivo es reconocido para ser utilizado
		/// </summary>
		/// <returns>el usb es reconocido</returns>
		public bool ReconocerDispositivo()
		{
			return _huellaUC?.ReconocerDispositivo() ?? false;
		}

		public async System.Threading.Tasks.Task<bool> EnsureReadyAsync()
		{
			// False without a scanner control. Otherwise it awaits the control's own readiness
			// check.
			return _huellaUC is { } uc && await uc.EnsureReadyAsync();
		}

		/// <summary>
		/// Four outcomes: continuous verification with SinImagenHuella, continuous with other
		/// modes, non-continuous with SinImagenHuella, and empty text for the non-continuous
		/// remaining modes.
		/// </summary>
		void SetMensajeVerificar()
		{
			string mensaje = string.Empty;
			if (_huellaUC.VerificacionContinua)
			{
				mensaje = (Visualizacion == TipoVisualizacion.SinImagenHuella) ? StringTable.CachedString574() : StringTable.CachedString573();
			}
			else
			{
				mensaje = (Visualizacion == TipoVisualizacion.SinImagenHuella) ? StringTable.CachedString575() : string.Empty;
			}
			lblMensajeEstado.Text = mensaje;
			lblMensajeEstado.Refresh();
		}

		/// <summary>
		/// The color argument is compared with three StringTable values. The first selects the
		/// boton set, the second the pic set and the third the picRojo set, and the hand and finger
		/// then pick one image.
		/// </summary>
		public PictureBox picDedo(string color, int mano, int dedo)
		{
			if (color == StringTable.CachedString505())
			{
				if (mano == 1)
				{
					switch (dedo)
					{
						case 1:
							return this.botonIzqPulgar;
						case 2:
							return this.botonIzqI;
						case 3:
							return this.botonIzqM;
						case 4:
							return this.botonIzqA;
						case 5:
							return this.botonIzqP;
					}
				}
				else
				{
					switch (dedo)
					{
						case 1:
							return this.botonDerPulgar;
						case 2:
							return this.botonDerI;
						case 3:
							return this.botonDerM;
						case 4:
							return this.botonDerA;
						case 5:
							return this.botonDerP;
					}
				}
			}
			else if (color == StringTable.CachedString506())
			{
				if (mano == 1)
				{
					switch (dedo)
					{
						case 1:
							return this.picIzqPulgar;
						case 2:
							return this.picIzqI;
						case 3:
							return this.picIzqM;
						case 4:
							return this.picIzqA;
						case 5:
							return this.picIzqP;
					}
				}
				else
				{
					switch (dedo)
					{
						case 1:
							return this.picDerPulgar;
						case 2:
							return this.picDerI;
						case 3:
							return this.picDerM;
						case 4:
							return this.picDerA;
						case 5:
							return this.picDerP;
					}
				}
			}
			else if (color == StringTable.CachedString507())
			{
				if (mano == 1)
				{
					switch (dedo)
					{
						case 1:
							return this.picRojoIzqPulgar;
						case 2:
							return this.picRojoIzqI;
						case 3:
							return this.picRojoIzqM;
						case 4:
							return this.picRojoIzqA;
						case 5:
							return this.picRojoIzqP;
					}
				}
				else
				{
					switch (dedo)
					{
						case 1:
							return this.picRojoDerPulgar;
						case 2:
							return this.picRojoDerI;
						case 3:
							return this.picRojoDerM;
						case 4:
							return this.picRojoDerA;
						case 5:
							return this.picRojoDerP;
					}
				}
			}

			// Any unmatched color, a finger outside 1..5, or a hand of 1 with a bad finger, falls
			// through to botonDerI.
			return this.botonDerI;
		}

		public PictureBox ObtenerPicDedo(string color, int mano, int dedo)
		{
			// Same lookup as picDedo.
			return picDedo(color, mano, dedo);
		}

		/// <summary>
		/// Every parameter defaults to false, so a call with no arguments hides every selectable
		/// button. The per-hand counters are not changed.
		/// </summary>
		public void HabilitarDedos(bool meniqueIzq = false, bool anularIzq = false, bool medioIzq = false, bool indiceIzq = false,
			bool pulgarIzq = false, bool pulgarDer = false, bool indiceDer = false, bool medioDer = false,
			bool anularDer = false, bool meniqueDer = false)
		{
			this.botonIzqP.Visible = meniqueIzq;
			this.botonIzqA.Visible = anularIzq;
			this.botonIzqM.Visible = medioIzq;
			this.botonIzqI.Visible = indiceIzq;
			this.botonIzqPulgar.Visible = pulgarIzq;
			this.botonDerPulgar.Visible = pulgarDer;
			this.botonDerI.Visible = indiceDer;
			this.botonDerM.Visible = medioDer;
			this.botonDerA.Visible = anularDer;
			this.botonDerP.Visible = meniqueDer;
		}

		/// <summary>
		/// Sets each finger's enrolled pic image to the given flag. With no arguments, all ten are
		/// hidden.
		/// </summary>
		public void MostrarEnrolados(bool meniqueIzq = false, bool anularIzq = false, bool medioIzq = false, bool indiceIzq = false,
			bool pulgarIzq = false, bool pulgarDer = false, bool indiceDer = false, bool medioDer = false,
			bool anularDer = false, bool meniqueDer = false)
		{
			this.picIzqP.Visible = meniqueIzq;
			this.picIzqA.Visible = anularIzq;
			this.picIzqM.Visible = medioIzq;
			this.picIzqI.Visible = indiceIzq;
			this.picIzqPulgar.Visible = pulgarIzq;
			this.picDerPulgar.Visible = pulgarDer;
			this.picDerI.Visible = indiceDer;
			this.picDerM.Visible = medioDer;
			this.picDerA.Visible = anularDer;
			this.picDerP.Visible = meniqueDer;
		}

		private void ActivarMano(int mano, int dedo)
		{
			// Re-posts itself to the UI thread, so UI-thread code below can assume it.
			if (InvokeRequired)
			{
				BeginInvoke(new Action(() => ActivarMano(mano, dedo)));
				return;
			}

			// A second click while a capture runs is ignored rather than queued.
			if (corriendo)
			{
				return;
			}

			if (this._operacion == TipoOperacion.Enrolamiento)
			{
				bool confirmar = true;
				// A handler can veto the selection by setting confirmar to false. The images and
				// state stay unchanged.
				AntesSeleccionarDedo?.Invoke(mano, dedo, ref confirmar);
				if (!confirmar)
					return;
				this.lblTipoDedo.Text = StringTable.CachedString508();
				this.lblMensajeLector.Visible = false;
				this.Refresh();				
				this._mano = mano;
				this._dedo = dedo;
				this.cntDedosPorMano = 3;
				// Hides the boton image and shows the picRojo image, marking the finger as being
				// captured.
				this.picDedo(StringTable.CachedString505(), mano, dedo).Visible = false;
				this.picDedo(StringTable.CachedString507(), mano, dedo).Visible = true;
				Limpiar();
				this.lblTipoDedo.Text = AutoMensaje ? StringTable.CachedString510() : StringTable.CachedString509();
				this.Refresh();
				DedoSeleccionado?.Invoke(mano, dedo);

				// corriendo is set only after the scanner accepts the request. On failure it shows
				// an error, puts the boton image back, hides the picRojo image and leaves
				// corriendo false.
				if (!IniciarCapturaParaDedo(mano, dedo))
				{
					MessageBox.Show(StringTable.CachedString511(), StringTable.Text173(), MessageBoxButtons.OK, MessageBoxIcon.Error);
					picDedo(StringTable.CachedString505(), mano, dedo).Visible = true;
					picDedo(StringTable.CachedString507(), mano, dedo).Visible = false;
					Limpiar();
					this.corriendo = false;
					return;
				}
				this.corriendo = true;
				return;
			}

			// Verification sets corriendo before calling Verificar and clears it if that call does
			// not return true. Finger images change only later, in MarcarDedoVerificado. Obtencion
			// and Ninguna do nothing here.
			if (this._operacion == TipoOperacion.Verificacion)
			{
				bool confirmar = true;
				AntesSeleccionarDedo?.Invoke(mano, dedo, ref confirmar);
				if (!confirmar)
					return;
				this.lblTipoDedo.Text = StringTable.CachedString508();
				this.lblMensajeLector.Visible = false;
				this.Refresh();
				this.corriendo = true;
				this._mano = mano;
				this._dedo = dedo;
				this.cntDedosPorMano = 3;
				Limpiar();
				if (_huellaUC?.Verificar() != true)
				{
					MessageBox.Show(StringTable.CachedString512(), StringTable.Text173(), MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.corriendo = false;
				}
			}
		}

		private void SeleccionarDedoEnrolado(int mano, int dedo)
		{
		}

		/// <summary>
		/// p is the image's location in groupBoxManos and p1 is the pointer inside the image, so
		/// their sum places the label in groupBoxManos coordinates. Example: botonIzqP at 19,40
		/// with the pointer at 5,6 gives 24,46, so the label's left is 25 and its bottom edge sits
		/// one pixel above 46. For the right hand the label is shifted left by its own width.
		/// </summary>
		private void MuestraBotonLiveScan(int mano, int dedo, System.Drawing.Point p, System.Drawing.Point p1, string text)
		{
			if (this.corriendo == false && ultimoPunto != p1)
			{
				this.ultimoPunto = p1;
				this.Activo = true;
				Point point = new Point(p.X + p1.X, p.Y + p1.Y);
				this.lblMensajeLector.Text = StringTable.Text106() + text + StringTable.Text106();
				if (mano == 2)
				{
					point.X -= this.lblMensajeLector.Width;
				}

				this.lblMensajeLector.Left = point.X + 1;
				this.lblMensajeLector.Top = point.Y - this.lblMensajeLector.Height - 1;
				this.lblMensajeLector.Visible = true;
			}
		}

		private void MuestraBotonLectoraDatos(int mano, int dedo, System.Drawing.Point p, System.Drawing.Point p1, string text)
		{
			// Same placement as MuestraBotonLiveScan, but only in Obtencion mode and only while no
			// capture runs.
			if (this.Operacion == TipoOperacion.Obtencion && this.corriendo == false && this.ultimoPunto != p1)
			{
				this.ultimoPunto = p1;
				this.Activo = true;
				Point point = new Point(p.X + p1.X, p.Y + p1.Y);
				this.lblMensajeLector.Text = StringTable.Text106() + text + StringTable.Text106();
				if (mano == 2)
				{
					point.X -= this.lblMensajeLector.Width;
				}

				this.lblMensajeLector.Left = point.X + 1;
				this.lblMensajeLector.Top = point.Y - this.lblMensajeLector.Height - 1;
				this.lblMensajeLector.Visible = true;
			}
		}

		/// <summary>
		/// This handler and the ones below hide the hover label when the pointer moves over any
		/// surface other than a finger image that shows it.
		/// </summary>
		private void picture_mousemove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		private void lblMensajeEstado_MouseMove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		private void groupBoxSemaforo_MouseMove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		private void btnRojo_MouseMove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		private void btnAmarillo_MouseMove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		private void btnVerde_MouseMove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		private void lblMensajes_MouseMove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		private void groupBoxMensajes_MouseMove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		private void groupBoxManos_MouseMove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		private void lblMensajeLector_MouseMove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		private void groupBoxLector_MouseMove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		private void UserHands_MouseMove(object sender, MouseEventArgs e)
		{
			lblMensajeLector.Visible = false;
		}

		/// <summary>
		/// The value is stored for the prompt logic in every mode. The lights are updated only
		/// during enrollment.
		/// </summary>
		private void OnSemaforo(object sender, int e)
		{
			cntDedosPorMano = e;
			if (this._operacion != TipoOperacion.Enrolamiento)
			{
				return;
			}
			this.InvokeIfRequired(() => this.AlActualizaSemaforo(e));
		}

		/// <summary>
		/// Adapt UserBio's EventHandler events to the parameterless prompt methods, marshalled to
		/// the UI thread.
		/// </summary>
		private void AlPonerDedo(object sender, EventArgs e) => this.InvokeIfRequired(AlPonerDedo);

		private void AlLevantarDedo(object sender, EventArgs e) => this.InvokeIfRequired(AlLevantarDedo);


		/// <summary>
		/// Lower values light more lamps. Example: 0 or below lights green, yellow and red; 1
		/// lights yellow and red; 2 lights only red; 3 or more lights none.
		/// </summary>
		private void AlActualizaSemaforo(int Estado)
		{
			btnRojo.Text = StringTable.LoadString827();
			btnAmarillo.Text = StringTable.LoadString828();
			btnVerde.Text = StringTable.LoadString829();
			btnRojo.BackColor = Estado <= 2 ? Color.Red : Color.Gainsboro;
			btnAmarillo.BackColor = Estado <= 1 ? Color.Yellow : Color.Gainsboro;
			btnVerde.BackColor = Estado <= 0 ? Color.LimeGreen : Color.Gainsboro;

			if (this.AutoMensaje)
			{
				this.lblMensajeEstado.Text = StringTable.LoadString830();
			}
		}

		/// <summary>
		/// A null color resets the text to black, replacing the designer's blue.
		/// </summary>
		private void AlInvocarMensaje(string Texto, System.Drawing.Color? Color = null)
		{
			InvokeIfRequired(new Action(() =>
			{
				this.lblTipoDedo.Text = Texto;
				this.lblTipoDedo.ForeColor = Color ?? System.Drawing.Color.Black;
			}));
		}

		#endregion        

		/// <summary>
		/// Child controls, _huellaUC included, are in the Controls tree and are disposed by
		/// base.Dispose. components covers the non-control parts.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Control Names come from StringTable and must match the _posiciones keys for
		/// AjustarPosiciones to move the images. Every finger image starts hidden until the host
		/// calls HabilitarDedos or MostrarEnrolados, or a capture shows one.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserHands));
			this.groupBoxPrincipal = new System.Windows.Forms.GroupBox();
			this.lblMensajeEstado = new System.Windows.Forms.Label();
			this.groupBoxSemaforo = new System.Windows.Forms.GroupBox();
			this.btnRojo = new System.Windows.Forms.Button();
			this.btnAmarillo = new System.Windows.Forms.Button();
			this.btnVerde = new System.Windows.Forms.Button();
			this.lblMensajes = new System.Windows.Forms.Label();
			this.groupBoxMensajes = new System.Windows.Forms.GroupBox();
			this.groupBoxManos = new System.Windows.Forms.GroupBox();
			this.picRojoIzqP = new System.Windows.Forms.PictureBox();
			this.lblTipoDedo = new System.Windows.Forms.Label();
			this.picRojoIzqA = new System.Windows.Forms.PictureBox();
			this.botonDerA = new System.Windows.Forms.PictureBox();
			this.botonDerM = new System.Windows.Forms.PictureBox();
			this.picIzqP = new System.Windows.Forms.PictureBox();
			this.botonDerI = new System.Windows.Forms.PictureBox();
			this.picRojoIzqM = new System.Windows.Forms.PictureBox();
			this.botonDerPulgar = new System.Windows.Forms.PictureBox();
			this.picRojoIzqI = new System.Windows.Forms.PictureBox();
			this.botonIzqPulgar = new System.Windows.Forms.PictureBox();
			this.picIzqA = new System.Windows.Forms.PictureBox();
			this.botonIzqI = new System.Windows.Forms.PictureBox();
			this.picRojoIzqPulgar = new System.Windows.Forms.PictureBox();
			this.botonIzqM = new System.Windows.Forms.PictureBox();
			this.picRojoDerPulgar = new System.Windows.Forms.PictureBox();
			this.botonIzqA = new System.Windows.Forms.PictureBox();
			this.picIzqM = new System.Windows.Forms.PictureBox();
			this.botonIzqP = new System.Windows.Forms.PictureBox();
			this.lblMensajeLector = new System.Windows.Forms.Label();
			this.picIzqI = new System.Windows.Forms.PictureBox();
			this.picRojoDerA = new System.Windows.Forms.PictureBox();
			this.picIzqPulgar = new System.Windows.Forms.PictureBox();
			this.picRojoDerM = new System.Windows.Forms.PictureBox();
			this.picDerI = new System.Windows.Forms.PictureBox();
			this.picDerPulgar = new System.Windows.Forms.PictureBox();
			this.picRojoDerI = new System.Windows.Forms.PictureBox();
			this.picDerM = new System.Windows.Forms.PictureBox();
			this.picDerA = new System.Windows.Forms.PictureBox();
			this.groupBoxLector = new System.Windows.Forms.GroupBox();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.contextMenuDedo = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuCancelarDedo = new System.Windows.Forms.ToolStripMenuItem();
			this.picMano = new System.Windows.Forms.PictureBox();
			this.botonDerP = new System.Windows.Forms.PictureBox();
			this.picDerP = new System.Windows.Forms.PictureBox();
			this.picRojoDerP = new System.Windows.Forms.PictureBox();
			this.groupBoxPrincipal.SuspendLayout();
			this.groupBoxSemaforo.SuspendLayout();
			this.groupBoxManos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picRojoIzqP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoIzqA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.botonDerA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.botonDerM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picIzqP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.botonDerI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoIzqM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.botonDerPulgar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoIzqI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.botonIzqPulgar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picIzqA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.botonIzqI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoIzqPulgar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.botonIzqM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoDerPulgar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.botonIzqA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picIzqM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.botonIzqP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picIzqI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoDerA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picIzqPulgar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoDerM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picDerI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picDerPulgar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoDerI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picDerM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picDerA)).BeginInit();
			this.contextMenuDedo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMano)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.botonDerP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picDerP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoDerP)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxPrincipal
			// 
			this.groupBoxPrincipal.Controls.Add(this.lblMensajeEstado);
			this.groupBoxPrincipal.Controls.Add(this.groupBoxSemaforo);
			this.groupBoxPrincipal.Controls.Add(this.lblMensajes);
			this.groupBoxPrincipal.Controls.Add(this.groupBoxMensajes);
			this.groupBoxPrincipal.Controls.Add(this.groupBoxManos);
			this.groupBoxPrincipal.Controls.Add(this.groupBoxLector);
			this.groupBoxPrincipal.Location = new System.Drawing.Point(6, 0);
			this.groupBoxPrincipal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxPrincipal.Name = StringTable.CachedString513();
			this.groupBoxPrincipal.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxPrincipal.Size = new System.Drawing.Size(718, 275);
			this.groupBoxPrincipal.TabIndex = 1;
			this.groupBoxPrincipal.TabStop = false;
			// 
			// lblMensajeEstado
			// 
			this.lblMensajeEstado.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblMensajeEstado.Location = new System.Drawing.Point(595, 146);
			this.lblMensajeEstado.Name = StringTable.CachedString514();
			this.lblMensajeEstado.Size = new System.Drawing.Size(118, 62);
			this.lblMensajeEstado.TabIndex = 4;
			this.ToolTip1.SetToolTip(this.lblMensajeEstado, StringTable.CachedString515());
			this.lblMensajeEstado.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblMensajeEstado_MouseMove);
			// 
			// groupBoxSemaforo
			// 
			this.groupBoxSemaforo.Controls.Add(this.btnRojo);
			this.groupBoxSemaforo.Controls.Add(this.btnAmarillo);
			this.groupBoxSemaforo.Controls.Add(this.btnVerde);
			this.groupBoxSemaforo.Location = new System.Drawing.Point(591, 50);
			this.groupBoxSemaforo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxSemaforo.Name = StringTable.CachedString516();
			this.groupBoxSemaforo.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxSemaforo.Size = new System.Drawing.Size(122, 94);
			this.groupBoxSemaforo.TabIndex = 3;
			this.groupBoxSemaforo.TabStop = false;
			this.groupBoxSemaforo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupBoxSemaforo_MouseMove);
			// 
			// btnRojo
			// 
			this.btnRojo.BackColor = System.Drawing.SystemColors.ButtonShadow;
			this.btnRojo.Location = new System.Drawing.Point(4, 64);
			this.btnRojo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnRojo.Name = StringTable.CachedString517();
			this.btnRojo.Size = new System.Drawing.Size(113, 20);
			this.btnRojo.TabIndex = 3;
			this.btnRojo.UseVisualStyleBackColor = false;
			this.btnRojo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnRojo_MouseMove);
			// 
			// btnAmarillo
			// 
			this.btnAmarillo.BackColor = System.Drawing.SystemColors.ButtonShadow;
			this.btnAmarillo.Location = new System.Drawing.Point(4, 40);
			this.btnAmarillo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnAmarillo.Name = StringTable.CachedString518();
			this.btnAmarillo.Size = new System.Drawing.Size(113, 20);
			this.btnAmarillo.TabIndex = 2;
			this.btnAmarillo.UseVisualStyleBackColor = false;
			this.btnAmarillo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnAmarillo_MouseMove);
			// 
			// btnVerde
			// 
			this.btnVerde.BackColor = System.Drawing.SystemColors.ButtonShadow;
			this.btnVerde.Location = new System.Drawing.Point(4, 16);
			this.btnVerde.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnVerde.Name = StringTable.CachedString519();
			this.btnVerde.Size = new System.Drawing.Size(113, 20);
			this.btnVerde.TabIndex = 0;
			this.btnVerde.UseVisualStyleBackColor = false;
			this.btnVerde.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnVerde_MouseMove);
			// 
			// lblMensajes
			// 
			this.lblMensajes.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblMensajes.Location = new System.Drawing.Point(591, 9);
			this.lblMensajes.Name = StringTable.CachedString520();
			this.lblMensajes.Size = new System.Drawing.Size(122, 38);
			this.lblMensajes.TabIndex = 2;
			this.ToolTip1.SetToolTip(this.lblMensajes, StringTable.CachedString515());
			this.lblMensajes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblMensajes_MouseMove);
			// 
			// groupBoxMensajes
			// 
			this.groupBoxMensajes.Location = new System.Drawing.Point(588, 3);
			this.groupBoxMensajes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxMensajes.Name = StringTable.CachedString521();
			this.groupBoxMensajes.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxMensajes.Size = new System.Drawing.Size(130, 204);
			this.groupBoxMensajes.TabIndex = 32;
			this.groupBoxMensajes.TabStop = false;
			this.groupBoxMensajes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupBoxMensajes_MouseMove);
			// 
			// groupBoxManos
			// 
			this.groupBoxManos.BackColor = System.Drawing.SystemColors.Control;
			this.groupBoxManos.Controls.Add(this.botonDerP);
			this.groupBoxManos.Controls.Add(this.picDerP);
			this.groupBoxManos.Controls.Add(this.picRojoDerP);
			this.groupBoxManos.Controls.Add(this.picRojoIzqP);
			this.groupBoxManos.Controls.Add(this.lblTipoDedo);
			this.groupBoxManos.Controls.Add(this.picRojoIzqA);
			this.groupBoxManos.Controls.Add(this.botonDerA);
			this.groupBoxManos.Controls.Add(this.botonDerM);
			this.groupBoxManos.Controls.Add(this.picIzqP);
			this.groupBoxManos.Controls.Add(this.botonDerI);
			this.groupBoxManos.Controls.Add(this.picRojoIzqM);
			this.groupBoxManos.Controls.Add(this.botonDerPulgar);
			this.groupBoxManos.Controls.Add(this.picRojoIzqI);
			this.groupBoxManos.Controls.Add(this.botonIzqPulgar);
			this.groupBoxManos.Controls.Add(this.picIzqA);
			this.groupBoxManos.Controls.Add(this.botonIzqI);
			this.groupBoxManos.Controls.Add(this.picRojoIzqPulgar);
			this.groupBoxManos.Controls.Add(this.botonIzqM);
			this.groupBoxManos.Controls.Add(this.picRojoDerPulgar);
			this.groupBoxManos.Controls.Add(this.botonIzqA);
			this.groupBoxManos.Controls.Add(this.picIzqM);
			this.groupBoxManos.Controls.Add(this.botonIzqP);
			this.groupBoxManos.Controls.Add(this.lblMensajeLector);
			this.groupBoxManos.Controls.Add(this.picIzqI);
			this.groupBoxManos.Controls.Add(this.picRojoDerA);
			this.groupBoxManos.Controls.Add(this.picIzqPulgar);
			this.groupBoxManos.Controls.Add(this.picRojoDerM);
			this.groupBoxManos.Controls.Add(this.picDerI);
			this.groupBoxManos.Controls.Add(this.picDerPulgar);
			this.groupBoxManos.Controls.Add(this.picRojoDerI);
			this.groupBoxManos.Controls.Add(this.picDerM);
			this.groupBoxManos.Controls.Add(this.picDerA);
			this.groupBoxManos.Controls.Add(this.picMano);
			this.groupBoxManos.Location = new System.Drawing.Point(0, 0);
			this.groupBoxManos.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxManos.Name = StringTable.CachedString522();
			this.groupBoxManos.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxManos.Size = new System.Drawing.Size(461, 276);
			this.groupBoxManos.TabIndex = 31;
			this.groupBoxManos.TabStop = false;
			this.groupBoxManos.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupBoxManos_MouseMove);
			// 
			// picRojoIzqP
			// 
			this.picRojoIzqP.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString523())));
			this.picRojoIzqP.Location = new System.Drawing.Point(19, 128);
			this.picRojoIzqP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picRojoIzqP.Name = StringTable.CachedString494();
			this.picRojoIzqP.Size = new System.Drawing.Size(35, 40);
			this.picRojoIzqP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picRojoIzqP.TabIndex = 2;
			this.picRojoIzqP.TabStop = false;
			this.picRojoIzqP.Visible = false;
			this.picRojoIzqP.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_mousemove);
			// 
			// lblTipoDedo
			// 
			this.lblTipoDedo.BackColor = System.Drawing.Color.Transparent;
			this.lblTipoDedo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTipoDedo.ForeColor = System.Drawing.Color.Blue;
			this.lblTipoDedo.Location = new System.Drawing.Point(56, 239);
			this.lblTipoDedo.Name = StringTable.Text59();
			this.lblTipoDedo.Size = new System.Drawing.Size(325, 24);
			this.lblTipoDedo.TabIndex = 0;
			this.lblTipoDedo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// picRojoIzqA
			// 
			this.picRojoIzqA.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString524())));
			this.picRojoIzqA.Location = new System.Drawing.Point(73, 128);
			this.picRojoIzqA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picRojoIzqA.Name = StringTable.CachedString493();
			this.picRojoIzqA.Size = new System.Drawing.Size(35, 35);
			this.picRojoIzqA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picRojoIzqA.TabIndex = 22;
			this.picRojoIzqA.TabStop = false;
			this.picRojoIzqA.Visible = false;
			this.picRojoIzqA.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_mousemove);
			// 
			// botonDerA
			// 
			this.botonDerA.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString525())));
			this.botonDerA.Location = new System.Drawing.Point(348, 24);
			this.botonDerA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.botonDerA.Name = StringTable.CachedString498();
			this.botonDerA.Size = new System.Drawing.Size(35, 35);
			this.botonDerA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.botonDerA.TabIndex = 12;
			this.botonDerA.TabStop = false;
			this.botonDerA.Visible = false;
			this.botonDerA.Click += new System.EventHandler(this.botonDerA_Click);
			// 
			// botonDerM
			// 
			this.botonDerM.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString526())));
			this.botonDerM.Location = new System.Drawing.Point(300, 24);
			this.botonDerM.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.botonDerM.Name = StringTable.CachedString497();
			this.botonDerM.Size = new System.Drawing.Size(31, 23);
			this.botonDerM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.botonDerM.TabIndex = 11;
			this.botonDerM.TabStop = false;
			this.botonDerM.Visible = false;
			this.botonDerM.Click += new System.EventHandler(this.botonDerM_Click);
			// 
			// picIzqP
			// 
			this.picIzqP.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString527())));
			this.picIzqP.Location = new System.Drawing.Point(19, 84);
			this.picIzqP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picIzqP.Name = StringTable.CachedString484();
			this.picIzqP.Size = new System.Drawing.Size(35, 40);
			this.picIzqP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picIzqP.TabIndex = 2;
			this.picIzqP.TabStop = false;
			this.picIzqP.Visible = false;
			this.picIzqP.Click += new System.EventHandler(this.picIzqP_Click);
			// 
			// botonDerI
			// 
			this.botonDerI.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString528())));
			this.botonDerI.Location = new System.Drawing.Point(272, 51);
			this.botonDerI.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.botonDerI.Name = StringTable.CachedString496();
			this.botonDerI.Size = new System.Drawing.Size(33, 31);
			this.botonDerI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.botonDerI.TabIndex = 10;
			this.botonDerI.TabStop = false;
			this.botonDerI.Visible = false;
			this.botonDerI.Click += new System.EventHandler(this.botonDerI_Click);
			// 
			// picRojoIzqM
			// 
			this.picRojoIzqM.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString529())));
			this.picRojoIzqM.Location = new System.Drawing.Point(114, 128);
			this.picRojoIzqM.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picRojoIzqM.Name = StringTable.CachedString492();
			this.picRojoIzqM.Size = new System.Drawing.Size(31, 23);
			this.picRojoIzqM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picRojoIzqM.TabIndex = 23;
			this.picRojoIzqM.TabStop = false;
			this.picRojoIzqM.Visible = false;
			this.picRojoIzqM.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_mousemove);
			// 
			// botonDerPulgar
			// 
			this.botonDerPulgar.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString530())));
			this.botonDerPulgar.Location = new System.Drawing.Point(248, 160);
			this.botonDerPulgar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.botonDerPulgar.Name = StringTable.CachedString495();
			this.botonDerPulgar.Size = new System.Drawing.Size(37, 33);
			this.botonDerPulgar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.botonDerPulgar.TabIndex = 9;
			this.botonDerPulgar.TabStop = false;
			this.botonDerPulgar.Visible = false;
			this.botonDerPulgar.Click += new System.EventHandler(this.botonDerPulgar_Click);
			// 
			// picRojoIzqI
			// 
			this.picRojoIzqI.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString531())));
			this.picRojoIzqI.Location = new System.Drawing.Point(151, 123);
			this.picRojoIzqI.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picRojoIzqI.Name = StringTable.CachedString491();
			this.picRojoIzqI.Size = new System.Drawing.Size(33, 31);
			this.picRojoIzqI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picRojoIzqI.TabIndex = 24;
			this.picRojoIzqI.TabStop = false;
			this.picRojoIzqI.Visible = false;
			this.picRojoIzqI.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_mousemove);
			// 
			// botonIzqPulgar
			// 
			this.botonIzqPulgar.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString532())));
			this.botonIzqPulgar.Location = new System.Drawing.Point(180, 161);
			this.botonIzqPulgar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.botonIzqPulgar.Name = StringTable.CachedString500();
			this.botonIzqPulgar.Size = new System.Drawing.Size(37, 33);
			this.botonIzqPulgar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.botonIzqPulgar.TabIndex = 8;
			this.botonIzqPulgar.TabStop = false;
			this.botonIzqPulgar.Visible = false;
			this.botonIzqPulgar.Click += new System.EventHandler(this.botonIzqPulgar_Click);
			// 
			// picIzqA
			// 
			this.picIzqA.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString533())));
			this.picIzqA.Location = new System.Drawing.Point(73, 84);
			this.picIzqA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picIzqA.Name = StringTable.CachedString483();
			this.picIzqA.Size = new System.Drawing.Size(35, 35);
			this.picIzqA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picIzqA.TabIndex = 14;
			this.picIzqA.TabStop = false;
			this.picIzqA.Visible = false;
			this.picIzqA.Click += new System.EventHandler(this.picIzqA_Click);
			// 
			// botonIzqI
			// 
			this.botonIzqI.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString534())));
			this.botonIzqI.Location = new System.Drawing.Point(160, 48);
			this.botonIzqI.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.botonIzqI.Name = StringTable.CachedString501();
			this.botonIzqI.Size = new System.Drawing.Size(33, 31);
			this.botonIzqI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.botonIzqI.TabIndex = 7;
			this.botonIzqI.TabStop = false;
			this.botonIzqI.Visible = false;
			this.botonIzqI.Click += new System.EventHandler(this.botonIzqI_Click);
			// 
			// picRojoIzqPulgar
			// 
			this.picRojoIzqPulgar.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString535())));
			this.picRojoIzqPulgar.Location = new System.Drawing.Point(190, 123);
			this.picRojoIzqPulgar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picRojoIzqPulgar.Name = StringTable.CachedString490();
			this.picRojoIzqPulgar.Size = new System.Drawing.Size(37, 33);
			this.picRojoIzqPulgar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picRojoIzqPulgar.TabIndex = 25;
			this.picRojoIzqPulgar.TabStop = false;
			this.picRojoIzqPulgar.Visible = false;
			this.picRojoIzqPulgar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_mousemove);
			// 
			// botonIzqM
			// 
			this.botonIzqM.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString536())));
			this.botonIzqM.Location = new System.Drawing.Point(130, 24);
			this.botonIzqM.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.botonIzqM.Name = StringTable.CachedString502();
			this.botonIzqM.Size = new System.Drawing.Size(31, 23);
			this.botonIzqM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.botonIzqM.TabIndex = 6;
			this.botonIzqM.TabStop = false;
			this.botonIzqM.Visible = false;
			this.botonIzqM.Click += new System.EventHandler(this.botonIzqM_Click);
			// 
			// picRojoDerPulgar
			// 
			this.picRojoDerPulgar.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString537())));
			this.picRojoDerPulgar.Location = new System.Drawing.Point(248, 123);
			this.picRojoDerPulgar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picRojoDerPulgar.Name = StringTable.CachedString485();
			this.picRojoDerPulgar.Size = new System.Drawing.Size(37, 33);
			this.picRojoDerPulgar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picRojoDerPulgar.TabIndex = 26;
			this.picRojoDerPulgar.TabStop = false;
			this.picRojoDerPulgar.Visible = false;
			this.picRojoDerPulgar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_mousemove);
			// 
			// botonIzqA
			// 
			this.botonIzqA.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString538())));
			this.botonIzqA.Location = new System.Drawing.Point(82, 24);
			this.botonIzqA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.botonIzqA.Name = StringTable.CachedString503();
			this.botonIzqA.Size = new System.Drawing.Size(35, 35);
			this.botonIzqA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.botonIzqA.TabIndex = 5;
			this.botonIzqA.TabStop = false;
			this.botonIzqA.Visible = false;
			this.botonIzqA.Click += new System.EventHandler(this.botonIzqA_Click);
			// 
			// picIzqM
			// 
			this.picIzqM.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString539())));
			this.picIzqM.Location = new System.Drawing.Point(114, 84);
			this.picIzqM.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picIzqM.Name = StringTable.CachedString482();
			this.picIzqM.Size = new System.Drawing.Size(31, 23);
			this.picIzqM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picIzqM.TabIndex = 15;
			this.picIzqM.TabStop = false;
			this.picIzqM.Visible = false;
			this.picIzqM.Click += new System.EventHandler(this.picIzqM_Click);
			// 
			// botonIzqP
			// 
			this.botonIzqP.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString540())));
			this.botonIzqP.Location = new System.Drawing.Point(19, 40);
			this.botonIzqP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.botonIzqP.Name = StringTable.CachedString504();
			this.botonIzqP.Size = new System.Drawing.Size(35, 40);
			this.botonIzqP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.botonIzqP.TabIndex = 2;
			this.botonIzqP.TabStop = false;
			this.botonIzqP.Visible = false;
			this.botonIzqP.Click += new System.EventHandler(this.botonIzqP_Click);
			// 
			// lblMensajeLector
			// 
			this.lblMensajeLector.Location = new System.Drawing.Point(201, 108);
			this.lblMensajeLector.Name = StringTable.CachedString541();
			this.lblMensajeLector.Size = new System.Drawing.Size(2, 14);
			this.lblMensajeLector.TabIndex = 1;
			this.lblMensajeLector.Text = StringTable.Text213();
			this.lblMensajeLector.Visible = false;
			this.lblMensajeLector.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblMensajeLector_MouseMove);
			// 
			// picIzqI
			// 
			this.picIzqI.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString542())));
			this.picIzqI.Location = new System.Drawing.Point(151, 84);
			this.picIzqI.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picIzqI.Name = StringTable.CachedString481();
			this.picIzqI.Size = new System.Drawing.Size(33, 31);
			this.picIzqI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picIzqI.TabIndex = 16;
			this.picIzqI.TabStop = false;
			this.picIzqI.Visible = false;
			this.picIzqI.Click += new System.EventHandler(this.picIzqI_Click);
			// 
			// picRojoDerA
			// 
			this.picRojoDerA.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString543())));
			this.picRojoDerA.Location = new System.Drawing.Point(373, 124);
			this.picRojoDerA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picRojoDerA.Name = StringTable.CachedString488();
			this.picRojoDerA.Size = new System.Drawing.Size(35, 35);
			this.picRojoDerA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picRojoDerA.TabIndex = 29;
			this.picRojoDerA.TabStop = false;
			this.picRojoDerA.Visible = false;
			this.picRojoDerA.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_mousemove);
			// 
			// picIzqPulgar
			// 
			this.picIzqPulgar.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString544())));
			this.picIzqPulgar.Location = new System.Drawing.Point(190, 86);
			this.picIzqPulgar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picIzqPulgar.Name = StringTable.CachedString480();
			this.picIzqPulgar.Size = new System.Drawing.Size(37, 33);
			this.picIzqPulgar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picIzqPulgar.TabIndex = 17;
			this.picIzqPulgar.TabStop = false;
			this.picIzqPulgar.Visible = false;
			this.picIzqPulgar.Click += new System.EventHandler(this.picIzqPulgar_Click);
			// 
			// picRojoDerM
			// 
			this.picRojoDerM.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString545())));
			this.picRojoDerM.Location = new System.Drawing.Point(334, 124);
			this.picRojoDerM.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picRojoDerM.Name = StringTable.CachedString487();
			this.picRojoDerM.Size = new System.Drawing.Size(31, 23);
			this.picRojoDerM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picRojoDerM.TabIndex = 28;
			this.picRojoDerM.TabStop = false;
			this.picRojoDerM.Visible = false;
			this.picRojoDerM.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_mousemove);
			// 
			// picDerI
			// 
			this.picDerI.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString546())));
			this.picDerI.Location = new System.Drawing.Point(291, 84);
			this.picDerI.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picDerI.Name = StringTable.CachedString476();
			this.picDerI.Size = new System.Drawing.Size(33, 31);
			this.picDerI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picDerI.TabIndex = 19;
			this.picDerI.TabStop = false;
			this.picDerI.Visible = false;
			this.picDerI.Click += new System.EventHandler(this.picDerI_Click);
			// 
			// picDerPulgar
			// 
			this.picDerPulgar.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString547())));
			this.picDerPulgar.Location = new System.Drawing.Point(248, 84);
			this.picDerPulgar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picDerPulgar.Name = StringTable.CachedString475();
			this.picDerPulgar.Size = new System.Drawing.Size(37, 33);
			this.picDerPulgar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picDerPulgar.TabIndex = 18;
			this.picDerPulgar.TabStop = false;
			this.picDerPulgar.Visible = false;
			this.picDerPulgar.Click += new System.EventHandler(this.picDerPulgar_Click);
			// 
			// picRojoDerI
			// 
			this.picRojoDerI.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString548())));
			this.picRojoDerI.Location = new System.Drawing.Point(291, 124);
			this.picRojoDerI.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picRojoDerI.Name = StringTable.CachedString486();
			this.picRojoDerI.Size = new System.Drawing.Size(33, 31);
			this.picRojoDerI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picRojoDerI.TabIndex = 27;
			this.picRojoDerI.TabStop = false;
			this.picRojoDerI.Visible = false;
			this.picRojoDerI.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_mousemove);
			// 
			// picDerM
			// 
			this.picDerM.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString549())));
			this.picDerM.Location = new System.Drawing.Point(330, 84);
			this.picDerM.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picDerM.Name = StringTable.CachedString477();
			this.picDerM.Size = new System.Drawing.Size(31, 23);
			this.picDerM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picDerM.TabIndex = 20;
			this.picDerM.TabStop = false;
			this.picDerM.Visible = false;
			this.picDerM.Click += new System.EventHandler(this.picDerM_Click);
			// 
			// picDerA
			// 
			this.picDerA.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString550())));
			this.picDerA.Location = new System.Drawing.Point(365, 83);
			this.picDerA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picDerA.Name = StringTable.CachedString478();
			this.picDerA.Size = new System.Drawing.Size(35, 35);
			this.picDerA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picDerA.TabIndex = 21;
			this.picDerA.TabStop = false;
			this.picDerA.Visible = false;
			this.picDerA.Click += new System.EventHandler(this.picDerA_Click);
			// 
			// groupBoxLector
			// 
			this.groupBoxLector.Location = new System.Drawing.Point(467, 9);
			this.groupBoxLector.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxLector.Name = StringTable.CachedString551();
			this.groupBoxLector.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxLector.Size = new System.Drawing.Size(123, 206);
			this.groupBoxLector.TabIndex = 33;
			this.groupBoxLector.TabStop = false;
			this.groupBoxLector.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupBoxLector_MouseMove);
			// 
			// contextMenuDedo
			// 
			this.contextMenuDedo.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenuDedo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuCancelarDedo});
			this.contextMenuDedo.Name = StringTable.CachedString552();
			this.contextMenuDedo.Size = new System.Drawing.Size(121, 26);
			// 
			// menuCancelarDedo
			// 
			this.menuCancelarDedo.Name = StringTable.CachedString553();
			this.menuCancelarDedo.Size = new System.Drawing.Size(120, 22);
			this.menuCancelarDedo.Text = StringTable.Text42();
			// 
			// picMano
			// 
			this.picMano.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picMano.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString554())));
			this.picMano.Location = new System.Drawing.Point(8, 20);
			this.picMano.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picMano.Name = StringTable.CachedString555();
			this.picMano.Size = new System.Drawing.Size(448, 254);
			this.picMano.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picMano.TabIndex = 32;
			this.picMano.TabStop = false;
			// 
			// botonDerP
			// 
			this.botonDerP.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString556())));
			this.botonDerP.Location = new System.Drawing.Point(408, 50);
			this.botonDerP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.botonDerP.Name = StringTable.CachedString499();
			this.botonDerP.Size = new System.Drawing.Size(35, 40);
			this.botonDerP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.botonDerP.TabIndex = 33;
			this.botonDerP.TabStop = false;
			this.botonDerP.Visible = false;
			this.botonDerP.Click += new System.EventHandler(this.botonDerP_Click);
			// 
			// picDerP
			// 
			this.picDerP.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString557())));
			this.picDerP.Location = new System.Drawing.Point(406, 104);
			this.picDerP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picDerP.Name = StringTable.CachedString479();
			this.picDerP.Size = new System.Drawing.Size(35, 40);
			this.picDerP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picDerP.TabIndex = 34;
			this.picDerP.TabStop = false;
			this.picDerP.Visible = false;
			// 
			// picRojoDerP
			// 
			this.picRojoDerP.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString558())));
			this.picRojoDerP.Location = new System.Drawing.Point(406, 148);
			this.picRojoDerP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.picRojoDerP.Name = StringTable.CachedString489();
			this.picRojoDerP.Size = new System.Drawing.Size(35, 40);
			this.picRojoDerP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picRojoDerP.TabIndex = 35;
			this.picRojoDerP.TabStop = false;
			this.picRojoDerP.Visible = false;
			// 
			// UserHands
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxPrincipal);
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = StringTable.CachedString559();
			this.Size = new System.Drawing.Size(727, 277);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserHands_MouseMove);
			this.groupBoxPrincipal.ResumeLayout(false);
			this.groupBoxSemaforo.ResumeLayout(false);
			this.groupBoxManos.ResumeLayout(false);
			this.groupBoxManos.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picRojoIzqP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoIzqA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.botonDerA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.botonDerM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picIzqP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.botonDerI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoIzqM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.botonDerPulgar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoIzqI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.botonIzqPulgar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picIzqA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.botonIzqI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoIzqPulgar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.botonIzqM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoDerPulgar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.botonIzqA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picIzqM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.botonIzqP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picIzqI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoDerA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picIzqPulgar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoDerM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picDerI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picDerPulgar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoDerI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picDerM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picDerA)).EndInit();
			this.contextMenuDedo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picMano)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.botonDerP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picDerP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRojoDerP)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Estructuras

		/// <summary>
		/// Stored boxed in an ArrayList, so changing a field on a retrieved copy does not change
		/// the stored entry. AlEnrolarBio sets TemplateBackup and TemplatePlaceholder to empty
		/// arrays.
		/// </summary>
		private struct FingerRecord
		{
			public int Hand;
			public int Finger;
			public byte[] TemplateIsoCopy;
			public byte[] TemplateIso;
			public byte[] TemplateBackup;
			public Image SimpleImage;
			public Image BiometricImage;
			public byte[] TemplatePlaceholder;
			public int ImageHeight;
			public int ImageWidth;
		}

		#endregion

	} // ControlManos class
}
