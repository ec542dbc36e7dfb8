namespace VELVEVEL
{
    using System.Windows.Forms;
    using global::App.Resources;

    public partial class UserBio : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox Imagen;

        private void InitializeComponent()
        {
            this.Imagen = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.Imagen)).BeginInit();
            this.SuspendLayout();
            // 
            // Imagen
            // 
            this.Imagen.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Imagen.Location = new System.Drawing.Point(3, 0);
            this.Imagen.Name = StringTable.Text293();
            this.Imagen.Size = new System.Drawing.Size(140, 204);
            this.Imagen.TabIndex = 0;
            this.Imagen.TabStop = false;
            // 
            // UserBio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.Controls.Add(this.Imagen);
            this.Name = StringTable.Text294();
            this.Size = new System.Drawing.Size(145, 209);
            ((System.ComponentModel.ISupportInitialize)(this.Imagen)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
