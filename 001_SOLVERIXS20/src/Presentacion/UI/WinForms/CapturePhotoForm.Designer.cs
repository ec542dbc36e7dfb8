namespace SOLVERIX.S20.Presentacion.UI.WinForms
{
    partial class CapturePhotoForm
    {
        private System.ComponentModel.IContainer components = null;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbxCamara = new System.Windows.Forms.PictureBox();
            this.lblMensaje = new System.Windows.Forms.Label();
            this.btnTomar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)this.pbxCamara).BeginInit();
            this.SuspendLayout();
            // 
            // pbxCamara
            // 
            this.pbxCamara.BackColor = System.Drawing.Color.Black;
            this.pbxCamara.Location = new System.Drawing.Point(12, 12);
            this.pbxCamara.Name = "pbxCamara";
            this.pbxCamara.Size = new System.Drawing.Size(320, 240);
            this.pbxCamara.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxCamara.TabIndex = 0;
            this.pbxCamara.TabStop = false;
            // 
            // lblMensaje
            // 
            this.lblMensaje.ForeColor = System.Drawing.Color.DarkRed;
            this.lblMensaje.Location = new System.Drawing.Point(12, 258);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(320, 20);
            this.lblMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnTomar
            // 
            this.btnTomar.Enabled = false;
            this.btnTomar.Location = new System.Drawing.Point(178, 284);
            this.btnTomar.Name = "btnTomar";
            this.btnTomar.Size = new System.Drawing.Size(104, 36);
            this.btnTomar.TabIndex = 1;
            this.btnTomar.Text = "Tomar foto";
            this.btnTomar.UseVisualStyleBackColor = true;
            this.btnTomar.Click += new System.EventHandler(this.btnTomar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(62, 284);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(104, 36);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // CapturePhotoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 332);
            this.Controls.Add(this.pbxCamara);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.btnTomar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CapturePhotoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Foto";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CapturePhotoForm_FormClosing);
            this.Load += new System.EventHandler(this.CapturePhotoForm_Load);
            ((System.ComponentModel.ISupportInitialize)this.pbxCamara).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbxCamara;
        private System.Windows.Forms.Label lblMensaje;
        private System.Windows.Forms.Button btnTomar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
