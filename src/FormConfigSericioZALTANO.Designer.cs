namespace ActualizaGruposDeIngles
{
    partial class FormConfigSericioZALTANO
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
            this.labelTitulo = new System.Windows.Forms.Label();
            this.radioButtonPruebas = new System.Windows.Forms.RadioButton();
            this.radioButtonInscripciones = new System.Windows.Forms.RadioButton();
            this.buttonGuardar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitulo
            // 
            this.labelTitulo.AutoSize = true;
            this.labelTitulo.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitulo.Location = new System.Drawing.Point(71, 27);
            this.labelTitulo.Name = "labelTitulo";
            this.labelTitulo.Size = new System.Drawing.Size(343, 29);
            this.labelTitulo.TabIndex = 167;
            this.labelTitulo.Text = "CONFIGURAR SERVICIO ZALTANO";
            // 
            // radioButtonPruebas
            // 
            this.radioButtonPruebas.AutoSize = true;
            this.radioButtonPruebas.Checked = true;
            this.radioButtonPruebas.Location = new System.Drawing.Point(22, 88);
            this.radioButtonPruebas.Name = "radioButtonPruebas";
            this.radioButtonPruebas.Size = new System.Drawing.Size(440, 22);
            this.radioButtonPruebas.TabIndex = 169;
            this.radioButtonPruebas.Text = "PRUEBAS - Usar el Servicio ZALTANO en modalidad de Pruebas";
            this.radioButtonPruebas.UseVisualStyleBackColor = true;
            // 
            // radioButtonInscripciones
            // 
            this.radioButtonInscripciones.AutoSize = true;
            this.radioButtonInscripciones.Location = new System.Drawing.Point(22, 126);
            this.radioButtonInscripciones.Name = "radioButtonInscripciones";
            this.radioButtonInscripciones.Size = new System.Drawing.Size(456, 22);
            this.radioButtonInscripciones.TabIndex = 170;
            this.radioButtonInscripciones.Text = "INSCRIPCIONES - Usar el Servicio ZALTANO para las Inscripciones";
            this.radioButtonInscripciones.UseVisualStyleBackColor = true;
            // 
            // buttonGuardar
            // 
            this.buttonGuardar.BackColor = System.Drawing.Color.PaleGreen;
            this.buttonGuardar.BackgroundImage = global::ActualizaGruposDeIngles.Properties.Resources.textura_oscura;
            this.buttonGuardar.ForeColor = System.Drawing.Color.White;
            this.buttonGuardar.Location = new System.Drawing.Point(171, 181);
            this.buttonGuardar.Name = "buttonGuardar";
            this.buttonGuardar.Size = new System.Drawing.Size(142, 56);
            this.buttonGuardar.TabIndex = 172;
            this.buttonGuardar.Text = "GUARDAR LOS CAMBIOS";
            this.buttonGuardar.UseVisualStyleBackColor = false;
            this.buttonGuardar.Click += new System.EventHandler(this.buttonGuardar_Click);
            this.buttonGuardar.Enter += new System.EventHandler(this.buttonGuardar_Enter);
            // 
            // FormConfigSericioZALTANO
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(221)))), ((int)(((byte)(231)))));
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.buttonGuardar);
            this.Controls.Add(this.radioButtonInscripciones);
            this.Controls.Add(this.radioButtonPruebas);
            this.Controls.Add(this.labelTitulo);
            this.Font = new System.Drawing.Font("Arial", 12F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfigSericioZALTANO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FormConfigSericioZALTANO_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label labelTitulo;
        private System.Windows.Forms.RadioButton radioButtonPruebas;
        private System.Windows.Forms.RadioButton radioButtonInscripciones;
        private System.Windows.Forms.Button buttonGuardar;
    }
}
