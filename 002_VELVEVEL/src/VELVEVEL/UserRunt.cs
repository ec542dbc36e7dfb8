/*
 * Hosts a step menu on the first page of a tab control, plus four capture controls that are built
 * the first time their page is selected or their menu button is clicked. Each capture control
 * reports back through events that set a per-step flag, show that row's check image and return to
 * the menu. The host starts with Enrolar or Autenticar_Ciudadano and receives one string through
 * Enrolado: either a record that joins personal fields with SHA-1 hex digests of the fingerprint,
 * photo, signature and barcode data, or a cancellation notice. The public getters expose captured
 * data only while datosConfirmados is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Resources;
using Biometrics;

namespace VELVEVEL
{
    public partial class UserRunt : UserControl
    {
        private string referencia;
        /// <summary>
        /// Set by Enrolar. A step counts as required only when its value is exactly 1, and
        /// BtnReintentar_Click lists the missing required steps from these.
        /// </summary>
        private int requiereBiograficos;
        private int requiereFirma;
        private int requiereFoto;
        private int requiereHuellas;
        /// <summary>
        /// Per-step completion flags, set by the capture controls' events and cleared by Enrolar.
        /// Any true flag changes the cancel prompt, and a true flag makes the matching button ask
        /// before redoing its step.
        /// </summary>
        private bool biograficosOk = false;
        private bool huellasOk = false;
        private bool fotoOk = false;
        private bool firmaOk = false;
        /// <summary>
        /// Gates every public data getter. While it is false, those getters, and so the records
        /// built from them, yield empty strings.
        /// </summary>
        private bool datosConfirmados = false;
        /// <summary>
        /// Created on demand by the Asegurar methods and kept for the control's lifetime, so
        /// captured data survives switching pages.
        /// </summary>
        private UserBasicos userBasicos;
        private UserHuellas userHuellas;
        private UserCam userCam;
        private UserFirma userFirma;
        /// <summary>
        /// Null until something first calls AsegurarHuellas.
        /// </summary>
        public UserHuellas UserHuellas1 { get { return userHuellas; } }

        /// <summary>
        /// Raised with either the hashed summary record or the cancellation text; handlers tell
        /// them apart by content.
        /// </summary>
        public event EventHandler<string> Enrolado;

        #region "*** COMPONENTES WINDOWS"
        /// <summary>
        /// Builds the menu page: four step buttons, each with an icon at its left and a hidden
        /// check image at its right (pictureBox9, 10, 11 and 7 from top to bottom), plus Reintentar
        /// and Cancelar. Pages two to five stay empty for the Asegurar methods to fill. BtnCancelar
        /// and the tab control's selection event are wired only in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserRunt));
            label1 = new Label();
            BtnDatosPersonalesConHuellaDigital = new Button();
            BtnEnrolarHuellasDactilares = new Button();
            BtnFotografiaPersonal = new Button();
            tabControl1 = new TabControlSinPestanas();
            tabPage1 = new TabPage();
            label2 = new Label();
            pictureBox7 = new PictureBox();
            pictureBox11 = new PictureBox();
            pictureBox10 = new PictureBox();
            pictureBox9 = new PictureBox();
            pictureBox4 = new PictureBox();
            pictureBox6 = new PictureBox();
            BtnCancelar = new Button();
            pictureBox8 = new PictureBox();
            pictureBox5 = new PictureBox();
            BtnReintentar = new Button();
            pictureBox3 = new PictureBox();
            pictureBox2 = new PictureBox();
            BtnEnrolarDatosBasicos = new Button();
            tabPage2 = new TabPage();
            tabPage3 = new TabPage();
            tabPage4 = new TabPage();
            tabPage5 = new TabPage();
            groupBox1 = new GroupBox();
            groupBox2 = new GroupBox();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox11).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Font = new Font(StringTable.Text47(), 12F, FontStyle.Bold);
            label1.ForeColor = Color.Red;
            label1.Location = new Point(31, 8);
            label1.Name = StringTable.Text213();
            label1.Size = new Size(145, 21);
            label1.TabIndex = 0;
            label1.Text = StringTable.CachedString678();

            BtnDatosPersonalesConHuellaDigital.BackColor = SystemColors.ButtonShadow;
            BtnDatosPersonalesConHuellaDigital.Font = new Font(StringTable.Text47(), 9F, FontStyle.Bold);
            BtnDatosPersonalesConHuellaDigital.ForeColor = Color.Black;
            BtnDatosPersonalesConHuellaDigital.Location = new Point(256, 81);
            BtnDatosPersonalesConHuellaDigital.Margin = new Padding(3, 2, 3, 2);
            BtnDatosPersonalesConHuellaDigital.Name = StringTable.CachedString679();
            BtnDatosPersonalesConHuellaDigital.Size = new Size(416, 60);
            BtnDatosPersonalesConHuellaDigital.TabIndex = 3;
            BtnDatosPersonalesConHuellaDigital.Text = StringTable.CachedString614();
            BtnDatosPersonalesConHuellaDigital.UseVisualStyleBackColor = false;
            BtnDatosPersonalesConHuellaDigital.Click += BtnDatosPersonalesConHuellaDigital_Click;

            BtnEnrolarHuellasDactilares.BackColor = SystemColors.ButtonShadow;
            BtnEnrolarHuellasDactilares.Font = new Font(StringTable.Text47(), 9F, FontStyle.Bold);
            BtnEnrolarHuellasDactilares.ForeColor = Color.Black;
            BtnEnrolarHuellasDactilares.Location = new Point(256, 146);
            BtnEnrolarHuellasDactilares.Margin = new Padding(3, 2, 3, 2);
            BtnEnrolarHuellasDactilares.Name = StringTable.CachedString680();
            BtnEnrolarHuellasDactilares.Size = new Size(416, 60);
            BtnEnrolarHuellasDactilares.TabIndex = 4;
            BtnEnrolarHuellasDactilares.Text = StringTable.Text323();
            BtnEnrolarHuellasDactilares.UseVisualStyleBackColor = false;
            BtnEnrolarHuellasDactilares.Click += BtnEnrolarHuellasDactilares_Click;

            BtnFotografiaPersonal.BackColor = SystemColors.ButtonShadow;
            BtnFotografiaPersonal.Font = new Font(StringTable.Text47(), 9F, FontStyle.Bold);
            BtnFotografiaPersonal.ForeColor = Color.Black;
            BtnFotografiaPersonal.Location = new Point(256, 210);
            BtnFotografiaPersonal.Margin = new Padding(3, 2, 3, 2);
            BtnFotografiaPersonal.Name = StringTable.CachedString681();
            BtnFotografiaPersonal.Size = new Size(416, 60);
            BtnFotografiaPersonal.TabIndex = 5;
            BtnFotografiaPersonal.Text = StringTable.CachedString450();
            BtnFotografiaPersonal.UseVisualStyleBackColor = false;
            BtnFotografiaPersonal.Click += BtnFotografiaPersonal_Click;

            tabControl1.Alignment = TabAlignment.Bottom;
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage5);
            tabControl1.Location = new Point(18, 50);
            tabControl1.Margin = new Padding(3, 2, 3, 2);
            tabControl1.Name = StringTable.CachedString682();
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(937, 464);
            tabControl1.SizeMode = TabSizeMode.Fixed;
            tabControl1.TabIndex = 6;

            tabPage1.Controls.Add(label2);
            tabPage1.Controls.Add(pictureBox7);
            tabPage1.Controls.Add(pictureBox11);
            tabPage1.Controls.Add(pictureBox10);
            tabPage1.Controls.Add(pictureBox9);
            tabPage1.Controls.Add(pictureBox4);
            tabPage1.Controls.Add(pictureBox6);
            tabPage1.Controls.Add(BtnCancelar);
            tabPage1.Controls.Add(pictureBox8);
            tabPage1.Controls.Add(pictureBox5);
            tabPage1.Controls.Add(BtnReintentar);
            tabPage1.Controls.Add(pictureBox3);
            tabPage1.Controls.Add(pictureBox2);
            tabPage1.Controls.Add(BtnEnrolarDatosBasicos);
            tabPage1.Controls.Add(BtnFotografiaPersonal);
            tabPage1.Controls.Add(BtnDatosPersonalesConHuellaDigital);
            tabPage1.Controls.Add(BtnEnrolarHuellasDactilares);
            tabPage1.ForeColor = Color.Transparent;
            tabPage1.Location = new Point(4, 4);
            tabPage1.Margin = new Padding(3, 2, 3, 2);
            tabPage1.Name = StringTable.CachedString683();
            tabPage1.Padding = new Padding(3, 2, 3, 2);
            tabPage1.Size = new Size(929, 436);
            tabPage1.TabIndex = 0;
            tabPage1.UseVisualStyleBackColor = true;

            label2.AutoSize = true;
            label2.Font = new Font(StringTable.Text47(), 9F, FontStyle.Bold);
            label2.ForeColor = Color.Red;
            label2.Location = new Point(326, 2);
            label2.Name = StringTable.Text211();
            label2.Size = new Size(231, 15);
            label2.TabIndex = 14;
            label2.Text = StringTable.CachedString684();

            pictureBox7.Image = ImageResources.Bitmap02();
            pictureBox7.Location = new Point(695, 210);
            pictureBox7.Margin = new Padding(3, 2, 3, 2);
            pictureBox7.Name = StringTable.CachedString685();
            pictureBox7.Size = new Size(80, 56);
            pictureBox7.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox7.TabIndex = 17;
            pictureBox7.TabStop = false;
            pictureBox7.Visible = false;

            pictureBox11.Image = ImageResources.Bitmap02();
            pictureBox11.Location = new Point(695, 146);
            pictureBox11.Margin = new Padding(3, 2, 3, 2);
            pictureBox11.Name = StringTable.CachedString438();
            pictureBox11.Size = new Size(80, 56);
            pictureBox11.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox11.TabIndex = 16;
            pictureBox11.TabStop = false;
            pictureBox11.Visible = false;

            pictureBox10.Image = ImageResources.Bitmap02();
            pictureBox10.Location = new Point(695, 85);
            pictureBox10.Margin = new Padding(3, 2, 3, 2);
            pictureBox10.Name = StringTable.CachedString686();
            pictureBox10.Size = new Size(80, 56);
            pictureBox10.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox10.TabIndex = 15;
            pictureBox10.TabStop = false;
            pictureBox10.Visible = false;

            pictureBox9.Image = ImageResources.Bitmap02();
            pictureBox9.Location = new Point(695, 19);
            pictureBox9.Margin = new Padding(3, 2, 3, 2);
            pictureBox9.Name = StringTable.CachedString687();
            pictureBox9.Size = new Size(80, 56);
            pictureBox9.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox9.TabIndex = 14;
            pictureBox9.TabStop = false;
            pictureBox9.Visible = false;

            pictureBox4.Image = ImageResources.Bitmap14();
            pictureBox4.Location = new Point(160, 19);
            pictureBox4.Margin = new Padding(3, 2, 3, 2);
            pictureBox4.Name = StringTable.CachedString688();
            pictureBox4.Size = new Size(78, 58);
            pictureBox4.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox4.TabIndex = 9;
            pictureBox4.TabStop = false;

            pictureBox6.Image = ImageResources.Bitmap13();
            pictureBox6.Location = new Point(822, 19);
            pictureBox6.Margin = new Padding(3, 2, 3, 2);
            pictureBox6.Name = StringTable.CachedString689();
            pictureBox6.Size = new Size(88, 255);
            pictureBox6.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox6.TabIndex = 11;
            pictureBox6.TabStop = false;

            BtnCancelar.BackColor = SystemColors.ButtonShadow;
            BtnCancelar.Font = new Font(StringTable.Text47(), 18F);
            BtnCancelar.ForeColor = Color.Red;
            BtnCancelar.Location = new Point(500, 308);
            BtnCancelar.Margin = new Padding(3, 2, 3, 2);
            BtnCancelar.Name = StringTable.Text41();
            BtnCancelar.Size = new Size(134, 50);
            BtnCancelar.TabIndex = 13;
            BtnCancelar.Text = StringTable.Text100();
            BtnCancelar.UseVisualStyleBackColor = false;

            pictureBox8.Image = (Image)resources.GetObject(StringTable.CachedString690());
            pictureBox8.Location = new Point(22, 19);
            pictureBox8.Margin = new Padding(3, 2, 3, 2);
            pictureBox8.Name = StringTable.CachedString691();
            pictureBox8.Size = new Size(108, 251);
            pictureBox8.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox8.TabIndex = 10;
            pictureBox8.TabStop = false;

            pictureBox5.Image = ImageResources.Bitmap08();
            pictureBox5.Location = new Point(160, 81);
            pictureBox5.Margin = new Padding(3, 2, 3, 2);
            pictureBox5.Name = StringTable.CachedString692();
            pictureBox5.Size = new Size(78, 60);
            pictureBox5.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox5.TabIndex = 8;
            pictureBox5.TabStop = false;

            BtnReintentar.BackColor = SystemColors.ButtonShadow;
            BtnReintentar.Font = new Font(StringTable.Text47(), 18F);
            BtnReintentar.ForeColor = Color.Green;
            BtnReintentar.Location = new Point(218, 308);
            BtnReintentar.Margin = new Padding(3, 2, 3, 2);
            BtnReintentar.Name = StringTable.Text190();
            BtnReintentar.Size = new Size(134, 51);
            BtnReintentar.TabIndex = 12;
            BtnReintentar.Text = StringTable.CachedString693();
            BtnReintentar.UseVisualStyleBackColor = false;
            BtnReintentar.Click += BtnReintentar_Click;

            pictureBox3.Image = ImageResources.Bitmap01();
            pictureBox3.Location = new Point(160, 146);
            pictureBox3.Margin = new Padding(3, 2, 3, 2);
            pictureBox3.Name = StringTable.CachedString694();
            pictureBox3.Size = new Size(78, 56);
            pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox3.TabIndex = 7;
            pictureBox3.TabStop = false;

            pictureBox2.Image = ImageResources.Bitmap03();
            pictureBox2.Location = new Point(160, 210);
            pictureBox2.Margin = new Padding(3, 2, 3, 2);
            pictureBox2.Name = StringTable.Text220();
            pictureBox2.Size = new Size(78, 56);
            pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox2.TabIndex = 6;
            pictureBox2.TabStop = false;

            BtnEnrolarDatosBasicos.BackColor = SystemColors.ButtonShadow;
            BtnEnrolarDatosBasicos.Font = new Font(StringTable.Text47(), 9F, FontStyle.Bold);
            BtnEnrolarDatosBasicos.ForeColor = SystemColors.ControlText;
            BtnEnrolarDatosBasicos.Location = new Point(256, 19);
            BtnEnrolarDatosBasicos.Margin = new Padding(3, 2, 3, 2);
            BtnEnrolarDatosBasicos.Name = StringTable.CachedString695();
            BtnEnrolarDatosBasicos.Size = new Size(416, 60);
            BtnEnrolarDatosBasicos.TabIndex = 0;
            BtnEnrolarDatosBasicos.Text = StringTable.CachedString696();
            BtnEnrolarDatosBasicos.UseVisualStyleBackColor = false;
            BtnEnrolarDatosBasicos.Click += BtnEnrolarDatosBasicos_Click;

            tabPage2.Location = new Point(4, 4);
            tabPage2.Margin = new Padding(3, 2, 3, 2);
            tabPage2.Name = StringTable.CachedString697();
            tabPage2.Padding = new Padding(3, 2, 3, 2);
            tabPage2.Size = new Size(929, 436);
            tabPage2.TabIndex = 1;
            tabPage2.UseVisualStyleBackColor = true;

            tabPage3.Location = new Point(4, 4);
            tabPage3.Margin = new Padding(3, 2, 3, 2);
            tabPage3.Name = StringTable.CachedString698();
            tabPage3.Padding = new Padding(3, 2, 3, 2);
            tabPage3.Size = new Size(929, 436);
            tabPage3.TabIndex = 2;
            tabPage3.UseVisualStyleBackColor = true;

            tabPage4.Location = new Point(4, 4);
            tabPage4.Margin = new Padding(3, 2, 3, 2);
            tabPage4.Name = StringTable.CachedString699();
            tabPage4.Padding = new Padding(3, 2, 3, 2);
            tabPage4.Size = new Size(929, 436);
            tabPage4.TabIndex = 3;
            tabPage4.UseVisualStyleBackColor = true;

            tabPage5.Location = new Point(4, 4);
            tabPage5.Margin = new Padding(3, 2, 3, 2);
            tabPage5.Name = StringTable.CachedString700();
            tabPage5.Padding = new Padding(3, 2, 3, 2);
            tabPage5.Size = new Size(929, 436);
            tabPage5.TabIndex = 4;
            tabPage5.UseVisualStyleBackColor = true;

            groupBox1.Controls.Add(groupBox2);
            groupBox1.Location = new Point(22, 50);
            groupBox1.Margin = new Padding(3, 2, 3, 2);
            groupBox1.Name = StringTable.CachedString655();
            groupBox1.Padding = new Padding(3, 2, 3, 2);
            groupBox1.Size = new Size(930, 314);
            groupBox1.TabIndex = 15;
            groupBox1.TabStop = false;
            groupBox1.Text = StringTable.Text67();

            groupBox2.Location = new Point(7, -48);
            groupBox2.Margin = new Padding(3, 2, 3, 2);
            groupBox2.Name = StringTable.CachedString464();
            groupBox2.Padding = new Padding(3, 2, 3, 2);
            groupBox2.Size = new Size(941, 467);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = StringTable.Text67();

            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl1);
            Controls.Add(label1);
            Controls.Add(groupBox1);
            Margin = new Padding(3, 2, 3, 2);
            Name = StringTable.CachedString701();
            Size = new Size(1009, 556);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox7).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox11).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox10).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox9).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox4).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox6).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox8).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox5).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Runs on every page change, creating that page's capture control if needed before telling
        /// it to get ready. Being async void, it returns to the message loop at the camera branch's
        /// await.
        /// </summary>
        async private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var pagina = tabControl1.SelectedTab;
            if (pagina == null) { return; }
            // The two side images show only on the menu page.
            var esInicio = (pagina == tabPage1);
            pictureBox8.Visible = esInicio;
            pictureBox6.Visible = esInicio;
            if (pagina == tabPage2)
            {
                AsegurarBasicos();
                userBasicos?.EnsureReady();
            }
            else if (pagina == tabPage3)
            {
                AsegurarHuellas();
                // Deferred with BeginInvoke so EnsureReady runs after the selection change has
                // finished, not inside this event.
                BeginInvoke(new Action(PrepararHuellas));
            }
            else if (pagina == tabPage4)
            {
                AsegurarCamara();
                // The fingerprint control's release call is awaited first, so the camera is
                // prepared only after it completes. When no fingerprint control exists, the camera
                // is prepared at once.
                if (userHuellas != null) await userHuellas.LiberarParaCamaraAsync();
                userCam?.EnsureReady();
            }
            else if (pagina == tabPage5)
            {
                AsegurarFirma();
                userFirma?.EnsureReady();
            }
        }

        /// <summary>
        /// Creates the biographic form once, docked to fill page two and replacing anything on it,
        /// and subscribes to its save and cancel events; later calls return immediately.
        /// DatosBiograficos runs on creation, and BtnEnrolarDatosBasicos_Click calls it again
        /// afterwards.
        /// </summary>
        private void AsegurarBasicos()
        {
            if (userBasicos != null) { return; }

            tabPage2.SuspendLayout();
            tabPage2.Padding = new Padding(0);
            tabPage2.AutoScroll = true;
            tabPage2.Controls.Clear();
            userBasicos = new UserBasicos
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            userBasicos.Grabar += UserBasicos_Grabar;
            userBasicos.Cancelar += UserBasicos_Cancelar;
            tabPage2.Controls.Add(userBasicos);
            userBasicos.BringToFront();
            tabPage2.ResumeLayout();
            userBasicos.DatosBiograficos();
        }

        /// <summary>
        /// Same lazy pattern for the fingerprint page, but nothing is started here: EnsureReady
        /// comes from the page-change handler, and capture from Enrolar or Autenticar_Ciudadano.
        /// </summary>
        private void AsegurarHuellas()
        {
            if (userHuellas != null) { return; }

            tabPage3.SuspendLayout();
            tabPage3.Padding = new Padding(0);
            tabPage3.AutoScroll = true;
            tabPage3.Controls.Clear();
            userHuellas = new UserHuellas
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            userHuellas.Enrolado += UserHuellas_Enrolado;
            userHuellas.Cancelar += UserHuellas_Cancelar;
            tabPage3.Controls.Add(userHuellas);
            userHuellas.BringToFront();
            tabPage3.ResumeLayout();
        }

        /// <summary>
        /// Same lazy pattern for the camera page, wiring save and cancel.
        /// </summary>
        private void AsegurarCamara()
        {
            if (userCam != null) { return; }

            tabPage4.SuspendLayout();
            tabPage4.Padding = new Padding(0);
            tabPage4.AutoScroll = true;
            tabPage4.Controls.Clear();
            userCam = new UserCam
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            userCam.Grabar += UserCam_Grabar;
            userCam.Cancelar += UserCam_Cancelar;
            tabPage4.Controls.Add(userCam);
            userCam.BringToFront();
            tabPage4.ResumeLayout();
        }

        /// <summary>
        /// Same lazy pattern for the signature page, wiring Grabar and Volver rather than a cancel
        /// event.
        /// </summary>
        private void AsegurarFirma()
        {
            if (userFirma != null) { return; }

            // Marshals creation onto the UI thread when called from another thread. The null check
            // above runs first, so an existing control returns without marshaling.
            if (InvokeRequired) { Invoke(new Action(AsegurarFirma)); return; }

            tabPage5.SuspendLayout();
            tabPage5.Padding = new Padding(0);
            tabPage5.AutoScroll = true;
            tabPage5.Controls.Clear();
            userFirma = new UserFirma
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            userFirma.Grabar += UserFirma_Grabar;
            userFirma.Volver += UserFirma_Volver;
            tabPage5.Controls.Add(userFirma);
            userFirma.BringToFront();
            // Forces the handles of the control and its children to be created now, even if page
            // five is not yet visible.
            userFirma.CreateControl();
            tabPage5.ResumeLayout();
        }

        /// <summary>
        /// Starts an enrolment: returns to the menu, resizes, records which steps are required and
        /// clears the completion flags. The check images and datosConfirmados keep whatever they
        /// held before.
        /// </summary>
        public void Enrolar(int Biograficos, int Firmar, int Foto, int Huellas)
        {
            tabControl1.SelectTab(0);
            tabControl1.Height = 503;
            tabControl1.Width = 803;
            Height = 505;
            Width = 809;
            Refresh();

            requiereBiograficos = Biograficos;
            requiereFirma = Firmar;
            requiereFoto = Foto;
            requiereHuellas = Huellas;

            if (Foto == 1)
            {
                // Camera prewarm failures are swallowed, so an enrolment still starts without it.
                try { UserCam.Prewarm(); } catch { /* best-effort */ }
            }

            biograficosOk = false;
            huellasOk = false;
            fotoOk = false;
            firmaOk = false;

            // Each button is enabled when its parameter is exactly 1. The pairing follows the page
            // each handler opens: BtnDatosPersonalesConHuellaDigital opens fingerprints (Huellas),
            // BtnEnrolarHuellasDactilares opens the camera (Foto) and BtnFotografiaPersonal opens
            // the signature pad (Firmar).
            BtnEnrolarDatosBasicos.Enabled = Biograficos == 1;
            BtnDatosPersonalesConHuellaDigital.Enabled = Huellas == 1;
            BtnEnrolarHuellasDactilares.Enabled = Foto == 1;
            BtnFotografiaPersonal.Enabled = Firmar == 1;
        }

        /// <summary>
        /// Starts an authentication on the fingerprint page instead of an enrolment; requirement
        /// and completion flags are left as they are.
        /// </summary>
        public void Autenticar_Ciudadano()
        {
            tabControl1.SelectTab(tabPage3);
            tabControl1.Height = 501;
            tabControl1.Width = 938;
            Height = 505;
            Width = 946;
            Refresh();

            // Set before capture so the getters, and the record built in UserHuellas_Enrolado,
            // carry real values.
            datosConfirmados = true;
            // Needed because SelectTab raises no selection event when page three is already
            // selected, which would leave the control uncreated.
            AsegurarHuellas();
            if (userHuellas == null) { return; }
            if (!userHuellas.ValidarLicencia()) { return; }
            userHuellas.Autenticar_Ciudadano();
        }

        /// <summary>
        /// Returns to the menu keeping every flag and capture control, unlike Enrolar, which clears
        /// the flags.
        /// </summary>
        public void ReanudarSinReiniciar()
        {
            MostrarMenu();
        }

        /// <summary>
        /// Every step button follows one order: create the page control, check its licence, ask
        /// before redoing a finished step, then switch pages. A failed licence or a declined
        /// question leaves the menu as it was.
        /// </summary>
        private void BtnEnrolarDatosBasicos_Click(object sender, EventArgs e)
        {
            AsegurarBasicos();
            if (userBasicos == null) { return; }
            if (!userBasicos.ValidarLicencia()) { return; }
            if (biograficosOk)
            {
                if (MessageBox.Show(StringTable.CachedString659(), StringTable.Text33(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }
            }
            // Selecting the page runs the change handler, which calls EnsureReady before
            // DatosBiograficos below.
            tabControl1.SelectTab(tabPage2);
            Refresh();
            userBasicos.DatosBiograficos();
        }

        private void BtnDatosPersonalesConHuellaDigital_Click(object sender, EventArgs e)
        {
            AsegurarHuellas();
            if (userHuellas == null) { return; }
            if (!userHuellas.ValidarLicencia()) { return; }
            if (huellasOk)
            {
                if (MessageBox.Show(StringTable.CachedString660(), StringTable.Text33(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }
            }
            tabControl1.SelectTab(tabPage3);
            Refresh();
            userHuellas.Enrolar();
        }

        /// <summary>
        /// Opens the camera page and starts nothing itself; the page-change handler prepares the
        /// camera.
        /// </summary>
        private void BtnEnrolarHuellasDactilares_Click(object sender, EventArgs e)
        {
            AsegurarCamara();
            if (userCam == null) { return; }
            if (!userCam.ValidarLicencia()) { return; }
            if (fotoOk)
            {
                if (MessageBox.Show(StringTable.CachedString661(), StringTable.Text33(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }
            }
            tabControl1.SelectTab(tabPage4);
        }

        /// <summary>
        /// Opens the signature page and connects the pad. If ConectarPad returns false or throws,
        /// the problem is reported and the screen goes back to the menu, leaving firmaOk unchanged.
        /// </summary>
        private void BtnFotografiaPersonal_Click(object sender, EventArgs e)
        {
            AsegurarFirma();
            if (userFirma == null) { return; }
            if (!userFirma.ValidarLicencia()) { return; }
            if (firmaOk)
            {
                if (MessageBox.Show(StringTable.CachedString662(), StringTable.Text33(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }
            }
            tabControl1.SelectTab(tabPage5);
            Refresh();

            try
            {
                if (!userFirma.ConectarPad())
                {
                    _ = MessageBox.Show(StringTable.CachedString663(), StringTable.Text33(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MostrarMenu();
                }
            }
            catch (Exception ex)
            {
                _ = MessageBox.Show(StringTable.CachedString664() + ex.Message, StringTable.Text33(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                MostrarMenu();
            }
        }

        /// <summary>
        /// Confirms the enrolment. The prompt lists each required step whose flag is still false,
        /// or gives a plain confirmation when none is missing. A Yes answer emits the record either
        /// way, so missing steps only warn.
        /// </summary>
        private void BtnReintentar_Click(object sender, EventArgs e)
        {
            string mensaje = string.Empty;
            // Example: with Biograficos and Foto both 1, fotoOk true and biograficosOk false, only
            // the biographic line is added between the opening and closing texts.
            if ((requiereBiograficos == 1 && !biograficosOk) || (requiereFirma == 1 && !firmaOk) || (requiereFoto == 1 && !fotoOk) || (requiereHuellas == 1 && !huellasOk))
            {
                mensaje = StringTable.CachedString665();
                if (requiereBiograficos == 1 && !biograficosOk) { mensaje += StringTable.CachedString666(); }
                if (requiereFirma == 1 && !firmaOk) { mensaje += StringTable.CachedString667(); }
                if (requiereFoto == 1 && !fotoOk) { mensaje += StringTable.CachedString668(); }
                if (requiereHuellas == 1 && !huellasOk) { mensaje += StringTable.CachedString669(); }
                mensaje += StringTable.CachedString670();
            }
            else { mensaje = StringTable.CachedString671(); }

            if (MessageBox.Show(mensaje, StringTable.Text33(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }

            // Must come before the record is built: NOMBRE1 through N_DEDO2 below are this class's
            // getters, which return empty strings while datosConfirmados is false.
            datosConfirmados = true;
            CryptoHelper hash = new();

            // Fields are joined by the Text84 separator in a fixed order: document, names, birth
            // date, sex, RH, the two finger identifiers, a timestamp and the fingerprint control's
            // Serial. Then come SHA-1 hex digests of both fingerprints, the template, the photo,
            // the signature and BC2D. A missing control or null value is hashed as Text6, so every
            // field keeps its position.
            string registro = StringTable.CachedString672() + userBasicos?.DOCUMENTO + StringTable.Text84() + NOMBRE1 + StringTable.Text84() + NOMBRE2 + StringTable.Text84() + APELLIDO1 + StringTable.Text84() + APELLIDO2 + StringTable.Text84() + FEC_NAC + StringTable.Text84() + SEXO + StringTable.Text84() + RH + StringTable.Text84() + N_DEDO1 + StringTable.Text84() + N_DEDO2 + StringTable.Text84() + DateTime.Now.ToString(StringTable.Text75()) + StringTable.Text84() + userHuellas?.Serial + StringTable.Text84() + hash.Sha1HexOfText(userHuellas?.Huella1 ?? StringTable.Text6()) + StringTable.Text84() + hash.Sha1HexOfText(userHuellas?.Huella2 ?? StringTable.Text6()) + StringTable.Text84() + hash.Sha1HexOfText(userHuellas?.RTemplate ?? StringTable.Text6()) + StringTable.Text84() + hash.Sha1HexOfText(userCam?.FOTO ?? StringTable.Text6()) + StringTable.Text84() + hash.Sha1HexOfText(userFirma?.FIRMA ?? StringTable.Text6()) + StringTable.Text84() + hash.Sha1HexOfText(userBasicos?.BC2D ?? StringTable.Text6()) + StringTable.Text77();
            // No return to the menu follows; the host decides what happens next.
            Enrolado?.Invoke(this, registro);
        }

        /// <summary>
        /// Cancels after a confirmation whose wording depends on whether any step had finished.
        /// Clearing datosConfirmados makes every public getter return empty. The cancellation text,
        /// with referencia and a timestamp, goes out through the same Enrolado event as a record.
        /// </summary>
        private void BtnCancelar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(biograficosOk || firmaOk || fotoOk || huellasOk ? StringTable.CachedString674() : StringTable.CachedString673(), StringTable.Text33(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }
            datosConfirmados = false;
            string mensaje = StringTable.CachedString675() + referencia + StringTable.CachedString676() + DateTime.Now.ToString(StringTable.Text75()) + StringTable.CachedString677();
            Enrolado?.Invoke(this, mensaje);
            MostrarMenu();
        }

        /// <summary>
        /// Capture-control callbacks: each sets or clears its step's flag, returns to the menu and
        /// shows or hides that row's check image.
        /// </summary>
        private void UserBasicos_Grabar(object sender, EventArgs e)
        {
            biograficosOk = true;
            MostrarMenu();
            pictureBox9.Visible = true;
        }

        private void UserBasicos_Cancelar(object sender, EventArgs e)
        {
            biograficosOk = false;
            MostrarMenu();
            pictureBox9.Visible = false;
        }

        /// <summary>
        /// If RespuestaEnrolamiento equals Text82, the step is marked not done and a record led by
        /// that response is emitted at once, without leaving the current page. Any other response
        /// marks fingerprints done and shows their check.
        /// </summary>
        private void UserHuellas_Enrolado(object sender, EventArgs e)
        {
            if (userHuellas?.RespuestaEnrolamiento == StringTable.Text82())
            {
                huellasOk = false;
                CryptoHelper hash = new();
                // Same layout as the confirmation record, with the response as an extra leading
                // field. The personal fields are empty unless datosConfirmados was set earlier, as
                // Autenticar_Ciudadano does.
                string registro = StringTable.Text83() + userHuellas?.RespuestaEnrolamiento + StringTable.Text84() + userBasicos?.DOCUMENTO + StringTable.Text84() + NOMBRE1 + StringTable.Text84() + NOMBRE2 + StringTable.Text84() + APELLIDO1 + StringTable.Text84() + APELLIDO2 + StringTable.Text84() + FEC_NAC + StringTable.Text84() + SEXO + StringTable.Text84() + RH + StringTable.Text84() + N_DEDO1 + StringTable.Text84() + N_DEDO2 + StringTable.Text84() + DateTime.Now.ToString(StringTable.Text75()) + StringTable.Text84() + userHuellas?.Serial + StringTable.Text84() + hash.Sha1HexOfText(userHuellas?.Huella1 ?? StringTable.Text6()) + StringTable.Text84() + hash.Sha1HexOfText(userHuellas?.Huella2 ?? StringTable.Text6()) + StringTable.Text84() + hash.Sha1HexOfText(userHuellas?.RTemplate ?? StringTable.Text6()) + StringTable.Text84() + hash.Sha1HexOfText(userCam?.FOTO ?? StringTable.Text6()) + StringTable.Text84() + hash.Sha1HexOfText(userFirma?.FIRMA ?? StringTable.Text6()) + StringTable.Text84() + hash.Sha1HexOfText(userBasicos?.BC2D ?? StringTable.Text6()) + StringTable.Text77();
                Enrolado?.Invoke(this, registro);
                return;
            }
            huellasOk = true;
            MostrarMenu();
            pictureBox10.Visible = true;
        }

        private void UserHuellas_Cancelar(object sender, EventArgs e)
        {
            huellasOk = false;
            MostrarMenu();
            pictureBox10.Visible = false;
        }

        private void UserCam_Grabar(object sender, EventArgs e)
        {
            fotoOk = true;
            MostrarMenu();
            pictureBox11.Visible = true;
        }

        private void UserCam_Cancelar(object sender, EventArgs e)
        {
            fotoOk = false;
            MostrarMenu();
            pictureBox11.Visible = false;
        }

        private void UserFirma_Grabar(object sender, EventArgs e)
        {
            firmaOk = true;
            MostrarMenu();
            pictureBox7.Visible = true;
        }

        /// <summary>
        /// Target of the deferred BeginInvoke from the page-change handler.
        /// </summary>
        private void PrepararHuellas()
        {
            userHuellas?.EnsureReady();
        }
        #endregion

        /// <summary>
        /// Capture getters return empty while datosConfirmados is false or the owning control was
        /// never created; otherwise they return the control's value, with null turned into an empty
        /// string.
        /// </summary>
        public string Huella1 { get { if (datosConfirmados == false || userHuellas == null) { return string.Empty; } else { return userHuellas.Huella1 ?? string.Empty; } } }
        public string Huella2 { get { if (datosConfirmados == false || userHuellas == null) { return string.Empty; } else { return userHuellas.Huella2 ?? string.Empty; } } }
        public string RTemplate { get { if (datosConfirmados == false || userHuellas == null) { return string.Empty; } else { return userHuellas.RTemplate ?? string.Empty; } } }
        public string N_DEDO1 { get { if (datosConfirmados == false || userHuellas == null) { return string.Empty; } else { return userHuellas.N_DEDO1 ?? string.Empty; } } }
        public string N_DEDO2 { get { if (datosConfirmados == false || userHuellas == null) { return string.Empty; } else { return userHuellas.N_DEDO2 ?? string.Empty; } } }
        public string FOTO { get { if (datosConfirmados == false || userCam == null) { return string.Empty; } else { return userCam.FOTO ?? string.Empty; } } }
        public string FOTOHIFI { get { if (datosConfirmados == false || userCam == null) { return string.Empty; } else { return userCam.FOTOHIFI ?? string.Empty; } } }
        public string FIRMA { get { if (datosConfirmados == false || userFirma == null) { return string.Empty; } else { return userFirma.FIRMA ?? string.Empty; } } }
        /// <summary>
        /// The biographic getters pass the form's values through without turning null into an empty
        /// string.
        /// </summary>
        public string NOMBRE1 { get { if (datosConfirmados == false || userBasicos == null) { return string.Empty; } else { return userBasicos.NOMBRE1; } } }
        public string NOMBRE2 { get { if (datosConfirmados == false || userBasicos == null) { return string.Empty; } else { return userBasicos.NOMBRE2; } } }
        public string APELLIDO1 { get { if (datosConfirmados == false || userBasicos == null) { return string.Empty; } else { return userBasicos.APELLIDO1; } } }
        public string APELLIDO2 { get { if (datosConfirmados == false || userBasicos == null) { return string.Empty; } else { return userBasicos.APELLIDO2; } } }
        public string FEC_NAC { get { if (datosConfirmados == false || userBasicos == null) { return string.Empty; } else { return userBasicos.FEC_NAC; } } }
        public string SEXO { get { if (datosConfirmados == false || userBasicos == null) { return string.Empty; } else { return userBasicos.SEXO; } } }
        public string RH { get { if (datosConfirmados == false || userBasicos == null) { return string.Empty; } else { return userBasicos.RH; } } }
        public string BC2D { get { if (datosConfirmados == false || userBasicos == null) { return string.Empty; } else { return userBasicos.BC2D; } } }
        public string R_Excepcion { get { if (datosConfirmados == false || userBasicos == null) { return string.Empty; } else { return userBasicos.R_Excepcion; } } }

        /// <summary>
        /// Selecting the menu page raises the change handler, which shows the side images again.
        /// Nothing happens if the page has been removed from the tab control.
        /// </summary>
        private void MostrarMenu()
        {
            if (tabControl1.TabPages.Contains(tabPage1)) { tabControl1.SelectedTab = tabPage1; }
        }

        #region "*** COMPONENTES WINDOWS"
        /// <summary>
        /// Disposes the designer container; the base class disposes child controls, including the
        /// capture controls, with the control collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private Label label1;
        private Label label2;
        private Button BtnEnrolarDatosBasicos;
        private Button BtnDatosPersonalesConHuellaDigital;
        private Button BtnEnrolarHuellasDactilares;
        private Button BtnFotografiaPersonal;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox5;
        private Button BtnReintentar;
        private PictureBox pictureBox8;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Button BtnCancelar;
        private PictureBox pictureBox7;
        private PictureBox pictureBox11;
        private PictureBox pictureBox10;
        private PictureBox pictureBox9;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private PictureBox pictureBox6;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        #endregion

        /// <summary>
        /// Docks the tab control, lets each page scroll and wires every event handler.
        /// </summary>
        public UserRunt()
        {
            InitializeComponent();
            tabControl1.Dock = DockStyle.Fill;

            foreach (TabPage tp in tabControl1.TabPages)
            {
                tp.Padding = new Padding(0);
                tp.AutoScroll = true;
            }

            // Each handler is removed before it is added, so handlers InitializeComponent already
            // attached run once per event, not twice. BtnCancelar and the selection event are
            // attached only here.
            tabControl1.SelectedIndexChanged -= TabControl1_SelectedIndexChanged;
            tabControl1.SelectedIndexChanged += TabControl1_SelectedIndexChanged;

            BtnEnrolarDatosBasicos.Click -= BtnEnrolarDatosBasicos_Click;
            BtnEnrolarDatosBasicos.Click += BtnEnrolarDatosBasicos_Click;

            BtnDatosPersonalesConHuellaDigital.Click -= BtnDatosPersonalesConHuellaDigital_Click;
            BtnDatosPersonalesConHuellaDigital.Click += BtnDatosPersonalesConHuellaDigital_Click;

            BtnEnrolarHuellasDactilares.Click -= BtnEnrolarHuellasDactilares_Click;
            BtnEnrolarHuellasDactilares.Click += BtnEnrolarHuellasDactilares_Click;

            BtnFotografiaPersonal.Click -= BtnFotografiaPersonal_Click;
            BtnFotografiaPersonal.Click += BtnFotografiaPersonal_Click;

            BtnReintentar.Click -= BtnReintentar_Click;
            BtnReintentar.Click += BtnReintentar_Click;

            BtnCancelar.Click -= BtnCancelar_Click;
            BtnCancelar.Click += BtnCancelar_Click;
        }

        /// <summary>
        /// The signature control's Volver returns to the menu without touching firmaOk or its check
        /// image.
        /// </summary>
        private void UserFirma_Volver(object sender, EventArgs e)
        {
            tabControl1.SelectTab(tabPage1);
        }
    }
}
