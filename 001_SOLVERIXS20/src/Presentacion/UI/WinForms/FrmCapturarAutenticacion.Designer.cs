namespace SOLVERIX.S20.Presentacion.UI.WinForms
{
    partial class FrmCapturarAutenticacion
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
            this.pbx2 = new System.Windows.Forms.PictureBox();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnRecapturar = new System.Windows.Forms.Button();
            this.lblDedo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)this.pbx2).BeginInit();
            this.SuspendLayout();
            // 
            // pbx2
            // 
            this.pbx2.BackColor = System.Drawing.Color.White;
            this.pbx2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbx2.Location = new System.Drawing.Point(122, 74);
            this.pbx2.Margin = new System.Windows.Forms.Padding(2);
            this.pbx2.Name = "pbx2";
            this.pbx2.Size = new System.Drawing.Size(157, 216);
            this.pbx2.TabIndex = 5;
            this.pbx2.TabStop = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(147, 323);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(104, 36);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Enabled = false;
            this.btnAceptar.Location = new System.Drawing.Point(262, 323);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(2);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(104, 36);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnRecapturar
            // 
            this.btnRecapturar.Enabled = false;
            this.btnRecapturar.Location = new System.Drawing.Point(32, 323);
            this.btnRecapturar.Margin = new System.Windows.Forms.Padding(2);
            this.btnRecapturar.Name = "btnRecapturar";
            this.btnRecapturar.Size = new System.Drawing.Size(104, 36);
            this.btnRecapturar.TabIndex = 2;
            this.btnRecapturar.Text = "Recapturar";
            this.btnRecapturar.UseVisualStyleBackColor = true;
            this.btnRecapturar.Click += new System.EventHandler(this.btnRecapturar_Click);
            // 
            // lblDedo
            // 
            this.lblDedo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.lblDedo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDedo.Location = new System.Drawing.Point(9, 16);
            this.lblDedo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDedo.Name = "lblDedo";
            this.lblDedo.Size = new System.Drawing.Size(382, 30);
            this.lblDedo.TabIndex = 11;
            this.lblDedo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmCapturarAutenticacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 399);
            this.Controls.Add(this.lblDedo);
            this.Controls.Add(this.btnRecapturar);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.pbx2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCapturarAutenticacion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Capturas";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCapturarAutenticacion_FormClosing);
            this.Load += new System.EventHandler(this.FrmCapturarAutenticacion_Load);
            ((System.ComponentModel.ISupportInitialize)this.pbx2).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbx2;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnRecapturar;
        private System.Windows.Forms.Label lblDedo;
    }
}
