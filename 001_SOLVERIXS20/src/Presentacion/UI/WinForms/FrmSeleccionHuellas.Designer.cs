namespace SOLVERIX.S20.Presentacion.UI.WinForms
{
    partial class FrmSeleccionHuellas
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
            this.gbDerecha = new System.Windows.Forms.GroupBox();
            this.cmbDedoDerecha = new System.Windows.Forms.ComboBox();
            this.btnCapturarDerecha = new System.Windows.Forms.Button();
            this.lblEstadoDerecha = new System.Windows.Forms.Label();
            this.gbIzquierda = new System.Windows.Forms.GroupBox();
            this.cmbDedoIzquierda = new System.Windows.Forms.ComboBox();
            this.btnCapturarIzquierda = new System.Windows.Forms.Button();
            this.lblEstadoIzquierda = new System.Windows.Forms.Label();
            this.lblMensaje = new System.Windows.Forms.Label();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.gbDerecha.SuspendLayout();
            this.gbIzquierda.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDerecha
            // 
            this.gbDerecha.Controls.Add(this.cmbDedoDerecha);
            this.gbDerecha.Controls.Add(this.btnCapturarDerecha);
            this.gbDerecha.Controls.Add(this.lblEstadoDerecha);
            this.gbDerecha.Location = new System.Drawing.Point(12, 12);
            this.gbDerecha.Name = "gbDerecha";
            this.gbDerecha.Size = new System.Drawing.Size(200, 130);
            this.gbDerecha.TabIndex = 0;
            this.gbDerecha.TabStop = false;
            this.gbDerecha.Text = "Mano derecha";
            // 
            // cmbDedoDerecha
            // 
            this.cmbDedoDerecha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDedoDerecha.Items.AddRange(new object[] { "Pulgar", "Indice", "Medio", "Anular", "Meñique" });
            this.cmbDedoDerecha.Location = new System.Drawing.Point(15, 25);
            this.cmbDedoDerecha.Name = "cmbDedoDerecha";
            this.cmbDedoDerecha.Size = new System.Drawing.Size(170, 21);
            this.cmbDedoDerecha.TabIndex = 0;
            // 
            // btnCapturarDerecha
            // 
            this.btnCapturarDerecha.Location = new System.Drawing.Point(15, 55);
            this.btnCapturarDerecha.Name = "btnCapturarDerecha";
            this.btnCapturarDerecha.Size = new System.Drawing.Size(170, 32);
            this.btnCapturarDerecha.TabIndex = 1;
            this.btnCapturarDerecha.Text = "Capturar";
            this.btnCapturarDerecha.UseVisualStyleBackColor = true;
            this.btnCapturarDerecha.Click += new System.EventHandler(this.btnCapturarDerecha_Click);
            // 
            // lblEstadoDerecha
            // 
            this.lblEstadoDerecha.Location = new System.Drawing.Point(15, 95);
            this.lblEstadoDerecha.Name = "lblEstadoDerecha";
            this.lblEstadoDerecha.Size = new System.Drawing.Size(170, 20);
            this.lblEstadoDerecha.Text = "Sin capturar";
            // 
            // gbIzquierda
            // 
            this.gbIzquierda.Controls.Add(this.cmbDedoIzquierda);
            this.gbIzquierda.Controls.Add(this.btnCapturarIzquierda);
            this.gbIzquierda.Controls.Add(this.lblEstadoIzquierda);
            this.gbIzquierda.Location = new System.Drawing.Point(228, 12);
            this.gbIzquierda.Name = "gbIzquierda";
            this.gbIzquierda.Size = new System.Drawing.Size(200, 130);
            this.gbIzquierda.TabIndex = 1;
            this.gbIzquierda.TabStop = false;
            this.gbIzquierda.Text = "Mano izquierda";
            // 
            // cmbDedoIzquierda
            // 
            this.cmbDedoIzquierda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDedoIzquierda.Items.AddRange(new object[] { "Pulgar", "Indice", "Medio", "Anular", "Meñique" });
            this.cmbDedoIzquierda.Location = new System.Drawing.Point(15, 25);
            this.cmbDedoIzquierda.Name = "cmbDedoIzquierda";
            this.cmbDedoIzquierda.Size = new System.Drawing.Size(170, 21);
            this.cmbDedoIzquierda.TabIndex = 0;
            // 
            // btnCapturarIzquierda
            // 
            this.btnCapturarIzquierda.Location = new System.Drawing.Point(15, 55);
            this.btnCapturarIzquierda.Name = "btnCapturarIzquierda";
            this.btnCapturarIzquierda.Size = new System.Drawing.Size(170, 32);
            this.btnCapturarIzquierda.TabIndex = 1;
            this.btnCapturarIzquierda.Text = "Capturar";
            this.btnCapturarIzquierda.UseVisualStyleBackColor = true;
            this.btnCapturarIzquierda.Click += new System.EventHandler(this.btnCapturarIzquierda_Click);
            // 
            // lblEstadoIzquierda
            // 
            this.lblEstadoIzquierda.Location = new System.Drawing.Point(15, 95);
            this.lblEstadoIzquierda.Name = "lblEstadoIzquierda";
            this.lblEstadoIzquierda.Size = new System.Drawing.Size(170, 20);
            this.lblEstadoIzquierda.Text = "Sin capturar";
            // 
            // lblMensaje
            // 
            this.lblMensaje.ForeColor = System.Drawing.Color.DarkRed;
            this.lblMensaje.Location = new System.Drawing.Point(12, 150);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(416, 20);
            this.lblMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Enabled = false;
            this.btnAceptar.Location = new System.Drawing.Point(228, 180);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(104, 36);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(108, 180);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(104, 36);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // FrmSeleccionHuellas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 230);
            this.Controls.Add(this.gbDerecha);
            this.Controls.Add(this.gbIzquierda);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSeleccionHuellas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Selección de huellas";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSeleccionHuellas_FormClosing);
            this.Load += new System.EventHandler(this.FrmSeleccionHuellas_Load);
            this.gbDerecha.ResumeLayout(false);
            this.gbIzquierda.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbDerecha;
        private System.Windows.Forms.ComboBox cmbDedoDerecha;
        private System.Windows.Forms.Button btnCapturarDerecha;
        private System.Windows.Forms.Label lblEstadoDerecha;
        private System.Windows.Forms.GroupBox gbIzquierda;
        private System.Windows.Forms.ComboBox cmbDedoIzquierda;
        private System.Windows.Forms.Button btnCapturarIzquierda;
        private System.Windows.Forms.Label lblEstadoIzquierda;
        private System.Windows.Forms.Label lblMensaje;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
