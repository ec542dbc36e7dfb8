namespace VELVEVEL
{
    using App.Resources;
    using Biometrics;

    partial class UserFirma
    {
        ///<summary> 
        /// Variable del diseñador necesaria.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox grpPrincipal;
        private System.Windows.Forms.Label lblStatusConnecting;
        private System.Windows.Forms.Label lblStatusReady;
        private System.Windows.Forms.GroupBox grpFirma;
        private System.Windows.Forms.Label lblStatusSaving;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Button btnVolver;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnLimpiar;
        private System.Windows.Forms.Button btnGrabar;
        private AxeSign.AxeSignControl axeSignCtrl;

        ///<summary> 
        /// Limpiar los recursos que se estén utilizando.
        ///</summary>
        ///<param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        ///<summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        ///</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserFirma));
            this.grpPrincipal = new System.Windows.Forms.GroupBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblStatusReady = new System.Windows.Forms.Label();
            this.grpFirma = new System.Windows.Forms.GroupBox();
            this.axeSignCtrl = new AxeSign.AxeSignControl();
            this.btnVolver = new System.Windows.Forms.Button();
            this.btnLimpiar = new System.Windows.Forms.Button();
            this.btnGrabar = new System.Windows.Forms.Button();
            this.lblStatusSaving = new System.Windows.Forms.Label();
            this.lblStatusConnecting = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grpPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.grpFirma.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axeSignCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // grpPrincipal
            // 
            this.grpPrincipal.Controls.Add(this.picLogo);
            this.grpPrincipal.Controls.Add(this.lblStatusReady);
            this.grpPrincipal.Controls.Add(this.grpFirma);
            this.grpPrincipal.Controls.Add(this.lblStatusSaving);
            this.grpPrincipal.Controls.Add(this.lblStatusConnecting);
            this.grpPrincipal.Location = new System.Drawing.Point(4, -9);
            this.grpPrincipal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpPrincipal.Name = StringTable.CachedString466();
            this.grpPrincipal.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpPrincipal.Size = new System.Drawing.Size(747, 419);
            this.grpPrincipal.TabIndex = 0;
            this.grpPrincipal.TabStop = false;
            // 
            // picLogo
            // 
            this.picLogo.Image = ImageResources.Bitmap15();
            this.picLogo.Location = new System.Drawing.Point(-4, 9);
            this.picLogo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.picLogo.Name = StringTable.Text220();
            this.picLogo.Size = new System.Drawing.Size(155, 74);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabIndex = 4;
            this.picLogo.TabStop = false;
            // 
            // lblStatusReady
            // 
            this.lblStatusReady.AutoSize = true;
            this.lblStatusReady.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblStatusReady.Location = new System.Drawing.Point(178, 65);
            this.lblStatusReady.Name = StringTable.Text59();
            this.lblStatusReady.Size = new System.Drawing.Size(491, 19);
            this.lblStatusReady.TabIndex = 3;
            this.lblStatusReady.Text = StringTable.CachedString465();
            // 
            // grpFirma
            // 
            this.grpFirma.BackColor = System.Drawing.Color.Transparent;
            this.grpFirma.Controls.Add(this.axeSignCtrl);
            this.grpFirma.Controls.Add(this.btnVolver);
            this.grpFirma.Controls.Add(this.btnLimpiar);
            this.grpFirma.Controls.Add(this.btnGrabar);
            this.grpFirma.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.grpFirma.Location = new System.Drawing.Point(25, 97);
            this.grpFirma.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpFirma.Name = StringTable.CachedString467();
            this.grpFirma.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpFirma.Size = new System.Drawing.Size(698, 304);
            this.grpFirma.TabIndex = 2;
            this.grpFirma.TabStop = false;
            this.grpFirma.Text = StringTable.CachedString450();
            // 
            // axeSignCtrl
            // 
            this.axeSignCtrl.Enabled = true;
            this.axeSignCtrl.Location = new System.Drawing.Point(60, 22);
            this.axeSignCtrl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.axeSignCtrl.Name = StringTable.CachedString467Sign();
            this.axeSignCtrl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject(StringTable.CachedString468())));
            this.axeSignCtrl.Size = new System.Drawing.Size(618, 174);
            this.axeSignCtrl.TabIndex = 4;
            // 
            // btnVolver
            // 
            this.btnVolver.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnVolver.Location = new System.Drawing.Point(461, 222);
            this.btnVolver.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnVolver.Name = StringTable.Text41();
            this.btnVolver.Size = new System.Drawing.Size(148, 26);
            this.btnVolver.TabIndex = 3;
            this.btnVolver.Text = StringTable.Text42();
            this.toolTip.SetToolTip(this.btnVolver, StringTable.CachedString469());
            this.btnVolver.UseVisualStyleBackColor = false;
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnLimpiar.Location = new System.Drawing.Point(266, 222);
            this.btnLimpiar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnLimpiar.Name = StringTable.Text192();
            this.btnLimpiar.Size = new System.Drawing.Size(148, 26);
            this.btnLimpiar.TabIndex = 2;
            this.btnLimpiar.Text = StringTable.Text193();
            this.toolTip.SetToolTip(this.btnLimpiar, StringTable.CachedString470());
            this.btnLimpiar.UseVisualStyleBackColor = false;
            // 
            // btnGrabar
            // 
            this.btnGrabar.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnGrabar.Location = new System.Drawing.Point(77, 222);
            this.btnGrabar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnGrabar.Name = StringTable.Text190();
            this.btnGrabar.Size = new System.Drawing.Size(148, 26);
            this.btnGrabar.TabIndex = 1;
            this.btnGrabar.Text = StringTable.CachedString471();
            this.btnGrabar.UseVisualStyleBackColor = false;
            // 
            // lblStatusSaving
            // 
            this.lblStatusSaving.AutoSize = true;
            this.lblStatusSaving.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblStatusSaving.Location = new System.Drawing.Point(261, 343);
            this.lblStatusSaving.Name = StringTable.CachedString434();
            this.lblStatusSaving.Size = new System.Drawing.Size(208, 19);
            this.lblStatusSaving.TabIndex = 1;
            this.lblStatusSaving.Text = StringTable.CachedString472();
            this.lblStatusSaving.Visible = false;
            // 
            // lblStatusConnecting
            // 
            this.lblStatusConnecting.AutoSize = true;
            this.lblStatusConnecting.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblStatusConnecting.Location = new System.Drawing.Point(261, 326);
            this.lblStatusConnecting.Name = StringTable.CachedString436();
            this.lblStatusConnecting.Size = new System.Drawing.Size(193, 19);
            this.lblStatusConnecting.TabIndex = 0;
            this.lblStatusConnecting.Text = StringTable.CachedString473();
            this.lblStatusConnecting.Visible = false;
            // 
            // UserFirma
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpPrincipal);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = StringTable.CachedString474();
            this.Size = new System.Drawing.Size(763, 421);
            this.grpPrincipal.ResumeLayout(false);
            this.grpPrincipal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.grpFirma.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axeSignCtrl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
