namespace SOLVERIX.S20.Presentacion.UI.WinForms
{
    partial class FrmCapturarEnrolamiento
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
            this.pbx1 = new System.Windows.Forms.PictureBox();
            this.pbx3 = new System.Windows.Forms.PictureBox();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnRecapturar = new System.Windows.Forms.Button();
            this.lblDedo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx3)).BeginInit();
            this.SuspendLayout();
            // 
            // pbx2
            // 
            this.pbx2.BackColor = System.Drawing.Color.White;
            this.pbx2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbx2.Location = new System.Drawing.Point(269, 68);
            this.pbx2.Margin = new System.Windows.Forms.Padding(2);
            this.pbx2.Name = "pbx2";
            this.pbx2.Size = new System.Drawing.Size(157, 216);
            this.pbx2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbx2.TabIndex = 5;
            this.pbx2.TabStop = false;
            // 
            // pbx1
            // 
            this.pbx1.BackColor = System.Drawing.Color.White;
            this.pbx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbx1.Location = new System.Drawing.Point(62, 68);
            this.pbx1.Margin = new System.Windows.Forms.Padding(2);
            this.pbx1.Name = "pbx1";
            this.pbx1.Size = new System.Drawing.Size(157, 216);
            this.pbx1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbx1.TabIndex = 4;
            this.pbx1.TabStop = false;
            // 
            // pbx3
            // 
            this.pbx3.BackColor = System.Drawing.Color.White;
            this.pbx3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbx3.Location = new System.Drawing.Point(476, 68);
            this.pbx3.Margin = new System.Windows.Forms.Padding(2);
            this.pbx3.Name = "pbx3";
            this.pbx3.Size = new System.Drawing.Size(157, 216);
            this.pbx3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbx3.TabIndex = 6;
            this.pbx3.TabStop = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(295, 318);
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
            this.btnAceptar.Location = new System.Drawing.Point(428, 318);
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
            this.btnRecapturar.Location = new System.Drawing.Point(161, 318);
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
            this.lblDedo.Size = new System.Drawing.Size(688, 30);
            this.lblDedo.TabIndex = 11;
            this.lblDedo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmCapturarEnrolamiento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(706, 399);
            this.Controls.Add(this.lblDedo);
            this.Controls.Add(this.btnRecapturar);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.pbx3);
            this.Controls.Add(this.pbx2);
            this.Controls.Add(this.pbx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCapturarEnrolamiento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Capturas";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCapturarEnrolamiento_FormClosing);
            this.Load += new System.EventHandler(this.FrmCapturarEnrolamiento_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbx2;
        private System.Windows.Forms.PictureBox pbx1;
        private System.Windows.Forms.PictureBox pbx3;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnRecapturar;
        private System.Windows.Forms.Label lblDedo;
    }
}
