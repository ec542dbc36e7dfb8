namespace VELVEVEL
{
    partial class UserCam
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Apagar();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pbxCamara = new System.Windows.Forms.PictureBox();
            this.lblEstado = new System.Windows.Forms.Label();
            this.btnTomar = new System.Windows.Forms.Button();
            this.btnGrabar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCamara)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxCamara
            // 
            this.pbxCamara.BackColor = System.Drawing.Color.Black;
            this.pbxCamara.Location = new System.Drawing.Point(20, 20);
            this.pbxCamara.Name = "pbxCamara";
            this.pbxCamara.Size = new System.Drawing.Size(400, 300);
            this.pbxCamara.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxCamara.TabStop = false;
            // 
            // lblEstado
            // 
            this.lblEstado.Location = new System.Drawing.Point(20, 326);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(400, 20);
            // 
            // btnTomar
            // 
            this.btnTomar.Enabled = false;
            this.btnTomar.Location = new System.Drawing.Point(20, 352);
            this.btnTomar.Name = "btnTomar";
            this.btnTomar.Size = new System.Drawing.Size(120, 32);
            this.btnTomar.Text = "Tomar foto";
            this.btnTomar.Click += new System.EventHandler(this.btnTomar_Click);
            // 
            // btnGrabar
            // 
            this.btnGrabar.Enabled = false;
            this.btnGrabar.Location = new System.Drawing.Point(160, 352);
            this.btnGrabar.Name = "btnGrabar";
            this.btnGrabar.Size = new System.Drawing.Size(120, 32);
            this.btnGrabar.Text = "Grabar";
            this.btnGrabar.Click += new System.EventHandler(this.btnGrabar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(300, 352);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(120, 32);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // UserCam
            // 
            this.Controls.Add(this.pbxCamara);
            this.Controls.Add(this.lblEstado);
            this.Controls.Add(this.btnTomar);
            this.Controls.Add(this.btnGrabar);
            this.Controls.Add(this.btnCancelar);
            this.Name = "UserCam";
            this.Size = new System.Drawing.Size(440, 400);
            ((System.ComponentModel.ISupportInitialize)(this.pbxCamara)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pbxCamara;
        private System.Windows.Forms.Label lblEstado;
        private System.Windows.Forms.Button btnTomar;
        private System.Windows.Forms.Button btnGrabar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
