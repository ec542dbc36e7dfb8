namespace SOLVERIX.S20.Presentacion.UI.WinForms
{
    partial class FrmCapturaBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbHuella = new System.Windows.Forms.GroupBox();
            this.btnCapturarHuellas = new System.Windows.Forms.Button();
            this.pbxDerecha = new System.Windows.Forms.PictureBox();
            this.pbxIzquierda = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbFirma = new System.Windows.Forms.GroupBox();
            this.btnCapturarFirma = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.pbxFirma = new System.Windows.Forms.PictureBox();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.gbFoto = new System.Windows.Forms.GroupBox();
            this.btnCapturarFoto = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.pbxFoto = new System.Windows.Forms.PictureBox();
            this.gbBC2D = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtRh = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtSexo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtFechaNacimiento = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtApellido2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtApellido1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtNombre2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtNombre1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDocumento = new System.Windows.Forms.TextBox();
            this.btnCapturarBC2D = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.gbHuella.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDerecha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIzquierda)).BeginInit();
            this.gbFirma.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFirma)).BeginInit();
            this.gbFoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFoto)).BeginInit();
            this.gbBC2D.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbHuella
            // 
            this.gbHuella.Controls.Add(this.btnCapturarHuellas);
            this.gbHuella.Controls.Add(this.pbxDerecha);
            this.gbHuella.Controls.Add(this.pbxIzquierda);
            this.gbHuella.Controls.Add(this.label2);
            this.gbHuella.Controls.Add(this.label1);
            this.gbHuella.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbHuella.Location = new System.Drawing.Point(891, 12);
            this.gbHuella.Name = "gbHuella";
            this.gbHuella.Size = new System.Drawing.Size(382, 402);
            this.gbHuella.TabIndex = 8;
            this.gbHuella.TabStop = false;
            this.gbHuella.Text = "Huella";
            // 
            // btnCapturarHuellas
            // 
            this.btnCapturarHuellas.Location = new System.Drawing.Point(148, 338);
            this.btnCapturarHuellas.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnCapturarHuellas.Name = "btnCapturarHuellas";
            this.btnCapturarHuellas.Size = new System.Drawing.Size(104, 36);
            this.btnCapturarHuellas.TabIndex = 11;
            this.btnCapturarHuellas.Text = "Capturar huellas";
            this.btnCapturarHuellas.UseVisualStyleBackColor = true;
            this.btnCapturarHuellas.Click += new System.EventHandler(this.btnCapturarHuellas_Click);
            // 
            // pbxDerecha
            // 
            this.pbxDerecha.BackColor = System.Drawing.Color.White;
            this.pbxDerecha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxDerecha.Location = new System.Drawing.Point(206, 85);
            this.pbxDerecha.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pbxDerecha.Name = "pbxDerecha";
            this.pbxDerecha.Size = new System.Drawing.Size(157, 216);
            this.pbxDerecha.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxDerecha.TabIndex = 10;
            this.pbxDerecha.TabStop = false;
            // 
            // pbxIzquierda
            // 
            this.pbxIzquierda.BackColor = System.Drawing.Color.White;
            this.pbxIzquierda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxIzquierda.Location = new System.Drawing.Point(21, 85);
            this.pbxIzquierda.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pbxIzquierda.Name = "pbxIzquierda";
            this.pbxIzquierda.Size = new System.Drawing.Size(157, 216);
            this.pbxIzquierda.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxIzquierda.TabIndex = 9;
            this.pbxIzquierda.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(205, 37);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 17);
            this.label2.TabIndex = 8;
            this.label2.Text = "Mano derecha";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(18, 37);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 17);
            this.label1.TabIndex = 7;
            this.label1.Text = "Mano izquierda";
            // 
            // gbFirma
            // 
            this.gbFirma.Controls.Add(this.btnCapturarFirma);
            this.gbFirma.Controls.Add(this.label3);
            this.gbFirma.Controls.Add(this.pbxFirma);
            this.gbFirma.Location = new System.Drawing.Point(325, 12);
            this.gbFirma.Name = "gbFirma";
            this.gbFirma.Size = new System.Drawing.Size(347, 402);
            this.gbFirma.TabIndex = 9;
            this.gbFirma.TabStop = false;
            this.gbFirma.Text = "Firma";
            // 
            // btnCapturarFirma
            // 
            this.btnCapturarFirma.Location = new System.Drawing.Point(122, 338);
            this.btnCapturarFirma.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnCapturarFirma.Name = "btnCapturarFirma";
            this.btnCapturarFirma.Size = new System.Drawing.Size(104, 36);
            this.btnCapturarFirma.TabIndex = 14;
            this.btnCapturarFirma.Text = "Capturar firma";
            this.btnCapturarFirma.UseVisualStyleBackColor = true;
            this.btnCapturarFirma.Click += new System.EventHandler(this.btnCapturarFirma_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(111, 37);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 17);
            this.label3.TabIndex = 9;
            this.label3.Text = "Firma capturada";
            // 
            // pbxFirma
            // 
            this.pbxFirma.BackColor = System.Drawing.Color.White;
            this.pbxFirma.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxFirma.Location = new System.Drawing.Point(17, 85);
            this.pbxFirma.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pbxFirma.Name = "pbxFirma";
            this.pbxFirma.Size = new System.Drawing.Size(314, 216);
            this.pbxFirma.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxFirma.TabIndex = 8;
            this.pbxFirma.TabStop = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(647, 458);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(155, 40);
            this.btnCancelar.TabIndex = 15;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(484, 458);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(155, 40);
            this.btnAceptar.TabIndex = 14;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // gbFoto
            // 
            this.gbFoto.Controls.Add(this.btnCapturarFoto);
            this.gbFoto.Controls.Add(this.label4);
            this.gbFoto.Controls.Add(this.pbxFoto);
            this.gbFoto.Location = new System.Drawing.Point(678, 12);
            this.gbFoto.Name = "gbFoto";
            this.gbFoto.Size = new System.Drawing.Size(207, 402);
            this.gbFoto.TabIndex = 16;
            this.gbFoto.TabStop = false;
            this.gbFoto.Text = "Foto";
            // 
            // btnCapturarFoto
            // 
            this.btnCapturarFoto.Location = new System.Drawing.Point(51, 338);
            this.btnCapturarFoto.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnCapturarFoto.Name = "btnCapturarFoto";
            this.btnCapturarFoto.Size = new System.Drawing.Size(104, 36);
            this.btnCapturarFoto.TabIndex = 14;
            this.btnCapturarFoto.Text = "Capturar foto";
            this.btnCapturarFoto.UseVisualStyleBackColor = true;
            this.btnCapturarFoto.Click += new System.EventHandler(this.btnCapturarFoto_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(44, 37);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(118, 17);
            this.label4.TabIndex = 9;
            this.label4.Text = "Foto capturada";
            // 
            // pbxFoto
            // 
            this.pbxFoto.BackColor = System.Drawing.Color.White;
            this.pbxFoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxFoto.Location = new System.Drawing.Point(17, 85);
            this.pbxFoto.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pbxFoto.Name = "pbxFoto";
            this.pbxFoto.Size = new System.Drawing.Size(173, 216);
            this.pbxFoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxFoto.TabIndex = 8;
            this.pbxFoto.TabStop = false;
            // 
            // gbBC2D
            // 
            this.gbBC2D.Controls.Add(this.label13);
            this.gbBC2D.Controls.Add(this.txtRh);
            this.gbBC2D.Controls.Add(this.label12);
            this.gbBC2D.Controls.Add(this.txtSexo);
            this.gbBC2D.Controls.Add(this.label11);
            this.gbBC2D.Controls.Add(this.txtFechaNacimiento);
            this.gbBC2D.Controls.Add(this.label10);
            this.gbBC2D.Controls.Add(this.txtApellido2);
            this.gbBC2D.Controls.Add(this.label9);
            this.gbBC2D.Controls.Add(this.txtApellido1);
            this.gbBC2D.Controls.Add(this.label8);
            this.gbBC2D.Controls.Add(this.txtNombre2);
            this.gbBC2D.Controls.Add(this.label7);
            this.gbBC2D.Controls.Add(this.txtNombre1);
            this.gbBC2D.Controls.Add(this.label6);
            this.gbBC2D.Controls.Add(this.txtDocumento);
            this.gbBC2D.Controls.Add(this.btnCapturarBC2D);
            this.gbBC2D.Controls.Add(this.label5);
            this.gbBC2D.Location = new System.Drawing.Point(18, 12);
            this.gbBC2D.Name = "gbBC2D";
            this.gbBC2D.Size = new System.Drawing.Size(301, 402);
            this.gbBC2D.TabIndex = 17;
            this.gbBC2D.TabStop = false;
            this.gbBC2D.Text = "BC2D";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(82, 284);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(21, 13);
            this.label13.TabIndex = 30;
            this.label13.Text = "Rh";
            // 
            // txtRh
            // 
            this.txtRh.Location = new System.Drawing.Point(109, 281);
            this.txtRh.Name = "txtRh";
            this.txtRh.ReadOnly = true;
            this.txtRh.Size = new System.Drawing.Size(170, 20);
            this.txtRh.TabIndex = 29;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(72, 256);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 13);
            this.label12.TabIndex = 28;
            this.label12.Text = "Sexo";
            // 
            // txtSexo
            // 
            this.txtSexo.Location = new System.Drawing.Point(109, 253);
            this.txtSexo.Name = "txtSexo";
            this.txtSexo.ReadOnly = true;
            this.txtSexo.Size = new System.Drawing.Size(170, 20);
            this.txtSexo.TabIndex = 27;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 228);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(91, 13);
            this.label11.TabIndex = 26;
            this.label11.Text = "Fecha nacimiento";
            // 
            // txtFechaNacimiento
            // 
            this.txtFechaNacimiento.Location = new System.Drawing.Point(109, 225);
            this.txtFechaNacimiento.Name = "txtFechaNacimiento";
            this.txtFechaNacimiento.ReadOnly = true;
            this.txtFechaNacimiento.Size = new System.Drawing.Size(170, 20);
            this.txtFechaNacimiento.TabIndex = 25;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(53, 200);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "Apellido2";
            // 
            // txtApellido2
            // 
            this.txtApellido2.Location = new System.Drawing.Point(109, 197);
            this.txtApellido2.Name = "txtApellido2";
            this.txtApellido2.ReadOnly = true;
            this.txtApellido2.Size = new System.Drawing.Size(170, 20);
            this.txtApellido2.TabIndex = 23;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(53, 172);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(50, 13);
            this.label9.TabIndex = 22;
            this.label9.Text = "Apellido1";
            // 
            // txtApellido1
            // 
            this.txtApellido1.Location = new System.Drawing.Point(109, 169);
            this.txtApellido1.Name = "txtApellido1";
            this.txtApellido1.ReadOnly = true;
            this.txtApellido1.Size = new System.Drawing.Size(170, 20);
            this.txtApellido1.TabIndex = 21;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(53, 144);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 20;
            this.label8.Text = "Nombre2";
            // 
            // txtNombre2
            // 
            this.txtNombre2.Location = new System.Drawing.Point(109, 141);
            this.txtNombre2.Name = "txtNombre2";
            this.txtNombre2.ReadOnly = true;
            this.txtNombre2.Size = new System.Drawing.Size(170, 20);
            this.txtNombre2.TabIndex = 19;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(53, 116);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Nombre1";
            // 
            // txtNombre1
            // 
            this.txtNombre1.Location = new System.Drawing.Point(109, 113);
            this.txtNombre1.Name = "txtNombre1";
            this.txtNombre1.ReadOnly = true;
            this.txtNombre1.Size = new System.Drawing.Size(170, 20);
            this.txtNombre1.TabIndex = 17;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(41, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Documento";
            // 
            // txtDocumento
            // 
            this.txtDocumento.Location = new System.Drawing.Point(109, 85);
            this.txtDocumento.Name = "txtDocumento";
            this.txtDocumento.ReadOnly = true;
            this.txtDocumento.Size = new System.Drawing.Size(170, 20);
            this.txtDocumento.TabIndex = 15;
            // 
            // btnCapturarBC2D
            // 
            this.btnCapturarBC2D.Location = new System.Drawing.Point(94, 338);
            this.btnCapturarBC2D.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnCapturarBC2D.Name = "btnCapturarBC2D";
            this.btnCapturarBC2D.Size = new System.Drawing.Size(104, 36);
            this.btnCapturarBC2D.TabIndex = 14;
            this.btnCapturarBC2D.Text = "Capturar BC2D";
            this.btnCapturarBC2D.UseVisualStyleBackColor = true;
            this.btnCapturarBC2D.Click += new System.EventHandler(this.btnCapturarBC2D_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(83, 37);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(126, 17);
            this.label5.TabIndex = 9;
            this.label5.Text = "BC2D capturado";
            // 
            // FrmCapturaBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(1287, 536);
            this.Controls.Add(this.gbBC2D);
            this.Controls.Add(this.gbFoto);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.gbFirma);
            this.Controls.Add(this.gbHuella);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCapturaBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Resultado Capturas";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCapturaBase_FormClosing);
            this.Load += new System.EventHandler(this.FrmCapturaBase_Load);
            this.gbHuella.ResumeLayout(false);
            this.gbHuella.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDerecha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIzquierda)).EndInit();
            this.gbFirma.ResumeLayout(false);
            this.gbFirma.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFirma)).EndInit();
            this.gbFoto.ResumeLayout(false);
            this.gbFoto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFoto)).EndInit();
            this.gbBC2D.ResumeLayout(false);
            this.gbBC2D.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbHuella;
        private System.Windows.Forms.Button btnCapturarHuellas;
        private System.Windows.Forms.PictureBox pbxDerecha;
        private System.Windows.Forms.PictureBox pbxIzquierda;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbFirma;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pbxFirma;
        private System.Windows.Forms.Button btnCapturarFirma;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.GroupBox gbFoto;
        private System.Windows.Forms.Button btnCapturarFoto;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pbxFoto;
        private System.Windows.Forms.GroupBox gbBC2D;
        private System.Windows.Forms.Button btnCapturarBC2D;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtRh;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtSexo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtFechaNacimiento;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtApellido2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtApellido1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtNombre2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtNombre1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtDocumento;
    }
}
