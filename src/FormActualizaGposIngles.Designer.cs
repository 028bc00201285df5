namespace ActualizaGruposDeIngles
{
    partial class FormActualizaGposIngles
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle estiloEncabezadoOriginales = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloEncabezadoActualizados = new System.Windows.Forms.DataGridViewCellStyle();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.btnDetener = new System.Windows.Forms.Button();
            this.textBoxDescCicloPeriodo = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBoxAVANCE5 = new System.Windows.Forms.PictureBox();
            this.pictureBoxAVANCE4 = new System.Windows.Forms.PictureBox();
            this.pictureBoxAVANCE2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxAVANCE1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxAVANCE3 = new System.Windows.Forms.PictureBox();
            this.textBoxEspera = new System.Windows.Forms.TextBox();
            this.textBoxPorcentajeEspera = new System.Windows.Forms.TextBox();
            this.labelTitulo = new System.Windows.Forms.Label();
            this.btnComenzar = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.scInscripciones = new System.Windows.Forms.SplitContainer();
            this.btnInformacionInscripciones = new System.Windows.Forms.Button();
            this.dgvAlumnosEncontrados = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbAlumnosPreinscritos = new System.Windows.Forms.Label();
            this.lbAlumnosEncontrados = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dgvAlumnosActualizados = new System.Windows.Forms.DataGridView();
            this.iaClaveUnica = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iaMateria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iaGrupo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iaEstatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.scGrupos = new System.Windows.Forms.SplitContainer();
            this.btnInformacionGrupos = new System.Windows.Forms.Button();
            this.lbGruposActualizados = new System.Windows.Forms.Label();
            this.lbGruposOriginales = new System.Windows.Forms.Label();
            this.dgvGruposOriginales = new System.Windows.Forms.DataGridView();
            this.gpoclaveMateria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gpoNombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gpoGrupo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvGruposActualizados = new System.Windows.Forms.DataGridView();
            this.gpaClaveMateria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gpaNombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gpaGrupo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gpaEstatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAVANCE5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAVANCE4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAVANCE2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAVANCE1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAVANCE3)).BeginInit();
            this.panel3.SuspendLayout();
            this.scInscripciones.Panel1.SuspendLayout();
            this.scInscripciones.Panel2.SuspendLayout();
            this.scInscripciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlumnosEncontrados)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlumnosActualizados)).BeginInit();
            this.scGrupos.Panel1.SuspendLayout();
            this.scGrupos.Panel2.SuspendLayout();
            this.scGrupos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGruposOriginales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGruposActualizados)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // btnDetener
            // 
            this.btnDetener.BackColor = System.Drawing.Color.White;
            this.btnDetener.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDetener.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDetener.Font = new System.Drawing.Font("Arial", 9F);
            this.btnDetener.ForeColor = System.Drawing.Color.Red;
            this.btnDetener.Location = new System.Drawing.Point(154, 3);
            this.btnDetener.Name = "btnDetener";
            this.btnDetener.Size = new System.Drawing.Size(146, 29);
            this.btnDetener.TabIndex = 192;
            this.btnDetener.Text = "Detener Proceso";
            this.btnDetener.UseVisualStyleBackColor = false;
            this.btnDetener.Click += new System.EventHandler(this.BtnDetener_Click);
            // 
            // textBoxDescCicloPeriodo
            // 
            this.textBoxDescCicloPeriodo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textBoxDescCicloPeriodo.BackColor = System.Drawing.Color.FromArgb(214, 221, 231);
            this.textBoxDescCicloPeriodo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDescCicloPeriodo.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxDescCicloPeriodo.Enabled = false;
            this.textBoxDescCicloPeriodo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDescCicloPeriodo.ForeColor = System.Drawing.Color.Black;
            this.textBoxDescCicloPeriodo.Location = new System.Drawing.Point(3, 50);
            this.textBoxDescCicloPeriodo.Name = "textBoxDescCicloPeriodo";
            this.textBoxDescCicloPeriodo.Size = new System.Drawing.Size(660, 19);
            this.textBoxDescCicloPeriodo.TabIndex = 204;
            this.textBoxDescCicloPeriodo.TabStop = false;
            this.textBoxDescCicloPeriodo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.textBoxEspera);
            this.panel1.Controls.Add(this.textBoxPorcentajeEspera);
            this.panel1.Location = new System.Drawing.Point(98, 77);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(469, 58);
            this.panel1.TabIndex = 203;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.pictureBoxAVANCE5);
            this.panel2.Controls.Add(this.pictureBoxAVANCE4);
            this.panel2.Controls.Add(this.pictureBoxAVANCE2);
            this.panel2.Controls.Add(this.pictureBoxAVANCE1);
            this.panel2.Controls.Add(this.pictureBoxAVANCE3);
            this.panel2.Location = new System.Drawing.Point(56, 13);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(350, 12);
            this.panel2.TabIndex = 187;
            // 
            // pictureBoxAVANCE5
            // 
            this.pictureBoxAVANCE5.BackColor = System.Drawing.Color.FromArgb(214, 221, 231);
            this.pictureBoxAVANCE5.Location = new System.Drawing.Point(278, -1);
            this.pictureBoxAVANCE5.Name = "pictureBoxAVANCE5";
            this.pictureBoxAVANCE5.Size = new System.Drawing.Size(70, 10);
            this.pictureBoxAVANCE5.TabIndex = 123;
            this.pictureBoxAVANCE5.TabStop = false;
            this.pictureBoxAVANCE5.Visible = false;
            // 
            // pictureBoxAVANCE4
            // 
            this.pictureBoxAVANCE4.BackColor = System.Drawing.Color.FromArgb(214, 221, 231);
            this.pictureBoxAVANCE4.Location = new System.Drawing.Point(208, -1);
            this.pictureBoxAVANCE4.Name = "pictureBoxAVANCE4";
            this.pictureBoxAVANCE4.Size = new System.Drawing.Size(70, 10);
            this.pictureBoxAVANCE4.TabIndex = 122;
            this.pictureBoxAVANCE4.TabStop = false;
            this.pictureBoxAVANCE4.Visible = false;
            // 
            // pictureBoxAVANCE2
            // 
            this.pictureBoxAVANCE2.BackColor = System.Drawing.Color.FromArgb(214, 221, 231);
            this.pictureBoxAVANCE2.Location = new System.Drawing.Point(68, -1);
            this.pictureBoxAVANCE2.Name = "pictureBoxAVANCE2";
            this.pictureBoxAVANCE2.Size = new System.Drawing.Size(70, 10);
            this.pictureBoxAVANCE2.TabIndex = 119;
            this.pictureBoxAVANCE2.TabStop = false;
            this.pictureBoxAVANCE2.Visible = false;
            // 
            // pictureBoxAVANCE1
            // 
            this.pictureBoxAVANCE1.BackColor = System.Drawing.Color.FromArgb(214, 221, 231);
            this.pictureBoxAVANCE1.Location = new System.Drawing.Point(-2, -1);
            this.pictureBoxAVANCE1.Name = "pictureBoxAVANCE1";
            this.pictureBoxAVANCE1.Size = new System.Drawing.Size(70, 10);
            this.pictureBoxAVANCE1.TabIndex = 118;
            this.pictureBoxAVANCE1.TabStop = false;
            this.pictureBoxAVANCE1.Visible = false;
            // 
            // pictureBoxAVANCE3
            // 
            this.pictureBoxAVANCE3.BackColor = System.Drawing.Color.FromArgb(214, 221, 231);
            this.pictureBoxAVANCE3.Location = new System.Drawing.Point(138, -1);
            this.pictureBoxAVANCE3.Name = "pictureBoxAVANCE3";
            this.pictureBoxAVANCE3.Size = new System.Drawing.Size(70, 10);
            this.pictureBoxAVANCE3.TabIndex = 120;
            this.pictureBoxAVANCE3.TabStop = false;
            this.pictureBoxAVANCE3.Visible = false;
            // 
            // textBoxEspera
            // 
            this.textBoxEspera.BackColor = System.Drawing.Color.FromArgb(214, 221, 231);
            this.textBoxEspera.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEspera.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxEspera.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxEspera.ForeColor = System.Drawing.Color.Black;
            this.textBoxEspera.Location = new System.Drawing.Point(45, 30);
            this.textBoxEspera.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxEspera.Name = "textBoxEspera";
            this.textBoxEspera.ReadOnly = true;
            this.textBoxEspera.Size = new System.Drawing.Size(408, 19);
            this.textBoxEspera.TabIndex = 117;
            this.textBoxEspera.TabStop = false;
            this.textBoxEspera.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxPorcentajeEspera
            // 
            this.textBoxPorcentajeEspera.BackColor = System.Drawing.Color.FromArgb(214, 221, 231);
            this.textBoxPorcentajeEspera.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPorcentajeEspera.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxPorcentajeEspera.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPorcentajeEspera.ForeColor = System.Drawing.Color.Black;
            this.textBoxPorcentajeEspera.Location = new System.Drawing.Point(415, 10);
            this.textBoxPorcentajeEspera.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPorcentajeEspera.Name = "textBoxPorcentajeEspera";
            this.textBoxPorcentajeEspera.ReadOnly = true;
            this.textBoxPorcentajeEspera.Size = new System.Drawing.Size(44, 19);
            this.textBoxPorcentajeEspera.TabIndex = 124;
            this.textBoxPorcentajeEspera.TabStop = false;
            this.textBoxPorcentajeEspera.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelTitulo
            // 
            this.labelTitulo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelTitulo.AutoSize = true;
            this.labelTitulo.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitulo.Location = new System.Drawing.Point(126, 9);
            this.labelTitulo.Name = "labelTitulo";
            this.labelTitulo.Size = new System.Drawing.Size(413, 29);
            this.labelTitulo.TabIndex = 205;
            this.labelTitulo.Text = "ACTUALIZAR GRUPOS DE INGLÉS";
            // 
            // btnComenzar
            // 
            this.btnComenzar.BackColor = System.Drawing.Color.White;
            this.btnComenzar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnComenzar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComenzar.Font = new System.Drawing.Font("Arial", 9F);
            this.btnComenzar.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.btnComenzar.Location = new System.Drawing.Point(3, 3);
            this.btnComenzar.Name = "btnComenzar";
            this.btnComenzar.Size = new System.Drawing.Size(145, 29);
            this.btnComenzar.TabIndex = 206;
            this.btnComenzar.Text = "Comenzar";
            this.btnComenzar.UseVisualStyleBackColor = false;
            this.btnComenzar.Click += new System.EventHandler(this.BtnComenzar_Click);
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.scInscripciones);
            this.panel3.Controls.Add(this.scGrupos);
            this.panel3.Location = new System.Drawing.Point(7, 163);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(10);
            this.panel3.Size = new System.Drawing.Size(850, 448);
            this.panel3.TabIndex = 210;
            // 
            // scInscripciones
            // 
            this.scInscripciones.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scInscripciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.scInscripciones.IsSplitterFixed = true;
            this.scInscripciones.Location = new System.Drawing.Point(10, 310);
            this.scInscripciones.Name = "scInscripciones";
            this.scInscripciones.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scInscripciones.Panel1
            // 
            this.scInscripciones.Panel1.Controls.Add(this.btnInformacionInscripciones);
            // 
            // scInscripciones.Panel2
            // 
            this.scInscripciones.Panel2.Controls.Add(this.dgvAlumnosEncontrados);
            this.scInscripciones.Panel2.Controls.Add(this.lbAlumnosPreinscritos);
            this.scInscripciones.Panel2.Controls.Add(this.lbAlumnosEncontrados);
            this.scInscripciones.Panel2.Controls.Add(this.label5);
            this.scInscripciones.Panel2.Controls.Add(this.label6);
            this.scInscripciones.Panel2.Controls.Add(this.dgvAlumnosActualizados);
            this.scInscripciones.Panel2MinSize = 0;
            this.scInscripciones.Size = new System.Drawing.Size(809, 300);
            this.scInscripciones.SplitterDistance = 30;
            this.scInscripciones.TabIndex = 216;
            // 
            // btnInformacionInscripciones
            // 
            this.btnInformacionInscripciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnInformacionInscripciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInformacionInscripciones.ForeColor = System.Drawing.Color.Blue;
            this.btnInformacionInscripciones.Location = new System.Drawing.Point(0, 0);
            this.btnInformacionInscripciones.Name = "btnInformacionInscripciones";
            this.btnInformacionInscripciones.Size = new System.Drawing.Size(807, 28);
            this.btnInformacionInscripciones.TabIndex = 207;
            this.btnInformacionInscripciones.Text = "- Información de Inscripciones";
            this.btnInformacionInscripciones.UseVisualStyleBackColor = true;
            this.btnInformacionInscripciones.Click += new System.EventHandler(this.BtnInformacionInscripciones_Click);
            // 
            // dgvAlumnosEncontrados
            // 
            this.dgvAlumnosEncontrados.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dgvAlumnosEncontrados.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAlumnosEncontrados.BackgroundColor = System.Drawing.Color.White;
            this.dgvAlumnosEncontrados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAlumnosEncontrados.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            this.dgvAlumnosEncontrados.Location = new System.Drawing.Point(24, 57);
            this.dgvAlumnosEncontrados.Name = "dgvAlumnosEncontrados";
            this.dgvAlumnosEncontrados.ReadOnly = true;
            this.dgvAlumnosEncontrados.RowHeadersVisible = false;
            this.dgvAlumnosEncontrados.Size = new System.Drawing.Size(164, 195);
            this.dgvAlumnosEncontrados.TabIndex = 214;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 118.1538F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Clave única";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // lbAlumnosPreinscritos
            // 
            this.lbAlumnosPreinscritos.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAlumnosPreinscritos.Location = new System.Drawing.Point(369, 23);
            this.lbAlumnosPreinscritos.Name = "lbAlumnosPreinscritos";
            this.lbAlumnosPreinscritos.Size = new System.Drawing.Size(46, 15);
            this.lbAlumnosPreinscritos.TabIndex = 213;
            this.lbAlumnosPreinscritos.Text = "0";
            // 
            // lbAlumnosEncontrados
            // 
            this.lbAlumnosEncontrados.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAlumnosEncontrados.Location = new System.Drawing.Point(160, 23);
            this.lbAlumnosEncontrados.Name = "lbAlumnosEncontrados";
            this.lbAlumnosEncontrados.Size = new System.Drawing.Size(46, 15);
            this.lbAlumnosEncontrados.TabIndex = 212;
            this.lbAlumnosEncontrados.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(231, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(132, 15);
            this.label5.TabIndex = 211;
            this.label5.Text = "Alumnos preinscritos:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(24, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(135, 15);
            this.label6.TabIndex = 210;
            this.label6.Text = "Alumnos encontrados:";
            // 
            // dgvAlumnosActualizados
            // 
            this.dgvAlumnosActualizados.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dgvAlumnosActualizados.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAlumnosActualizados.BackgroundColor = System.Drawing.Color.White;
            this.dgvAlumnosActualizados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAlumnosActualizados.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iaClaveUnica,
            this.iaMateria,
            this.iaGrupo,
            this.iaEstatus});
            this.dgvAlumnosActualizados.Location = new System.Drawing.Point(223, 57);
            this.dgvAlumnosActualizados.Name = "dgvAlumnosActualizados";
            this.dgvAlumnosActualizados.ReadOnly = true;
            this.dgvAlumnosActualizados.RowHeadersVisible = false;
            this.dgvAlumnosActualizados.Size = new System.Drawing.Size(583, 195);
            this.dgvAlumnosActualizados.TabIndex = 189;
            // 
            // iaClaveUnica
            // 
            this.iaClaveUnica.HeaderText = "Clave única";
            this.iaClaveUnica.MinimumWidth = 100;
            this.iaClaveUnica.Name = "iaClaveUnica";
            this.iaClaveUnica.ReadOnly = true;
            // 
            // iaMateria
            // 
            this.iaMateria.HeaderText = "Materia";
            this.iaMateria.MinimumWidth = 100;
            this.iaMateria.Name = "iaMateria";
            this.iaMateria.ReadOnly = true;
            // 
            // iaGrupo
            // 
            this.iaGrupo.HeaderText = "Grupo";
            this.iaGrupo.MinimumWidth = 100;
            this.iaGrupo.Name = "iaGrupo";
            this.iaGrupo.ReadOnly = true;
            // 
            // iaEstatus
            // 
            this.iaEstatus.HeaderText = "Estatus";
            this.iaEstatus.MinimumWidth = 325;
            this.iaEstatus.Name = "iaEstatus";
            this.iaEstatus.ReadOnly = true;
            // 
            // scGrupos
            // 
            this.scGrupos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scGrupos.Dock = System.Windows.Forms.DockStyle.Top;
            this.scGrupos.IsSplitterFixed = true;
            this.scGrupos.Location = new System.Drawing.Point(10, 10);
            this.scGrupos.Name = "scGrupos";
            this.scGrupos.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scGrupos.Panel1
            // 
            this.scGrupos.Panel1.Controls.Add(this.btnInformacionGrupos);
            // 
            // scGrupos.Panel2
            // 
            this.scGrupos.Panel2.Controls.Add(this.lbGruposActualizados);
            this.scGrupos.Panel2.Controls.Add(this.lbGruposOriginales);
            this.scGrupos.Panel2.Controls.Add(this.dgvGruposOriginales);
            this.scGrupos.Panel2.Controls.Add(this.dgvGruposActualizados);
            this.scGrupos.Panel2.Controls.Add(this.label2);
            this.scGrupos.Panel2.Controls.Add(this.label1);
            this.scGrupos.Panel2MinSize = 0;
            this.scGrupos.Size = new System.Drawing.Size(809, 300);
            this.scGrupos.SplitterDistance = 30;
            this.scGrupos.TabIndex = 214;
            // 
            // btnInformacionGrupos
            // 
            this.btnInformacionGrupos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnInformacionGrupos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInformacionGrupos.ForeColor = System.Drawing.Color.Blue;
            this.btnInformacionGrupos.Location = new System.Drawing.Point(0, 0);
            this.btnInformacionGrupos.Name = "btnInformacionGrupos";
            this.btnInformacionGrupos.Size = new System.Drawing.Size(807, 28);
            this.btnInformacionGrupos.TabIndex = 197;
            this.btnInformacionGrupos.Text = "- Información de Grupos";
            this.btnInformacionGrupos.UseVisualStyleBackColor = true;
            this.btnInformacionGrupos.Click += new System.EventHandler(this.BtnInformacionGrupos_Click);
            // 
            // lbGruposActualizados
            // 
            this.lbGruposActualizados.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbGruposActualizados.Location = new System.Drawing.Point(474, 27);
            this.lbGruposActualizados.Name = "lbGruposActualizados";
            this.lbGruposActualizados.Size = new System.Drawing.Size(46, 15);
            this.lbGruposActualizados.TabIndex = 214;
            this.lbGruposActualizados.Text = "0";
            // 
            // lbGruposOriginales
            // 
            this.lbGruposOriginales.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbGruposOriginales.Location = new System.Drawing.Point(142, 27);
            this.lbGruposOriginales.Name = "lbGruposOriginales";
            this.lbGruposOriginales.Size = new System.Drawing.Size(46, 15);
            this.lbGruposOriginales.TabIndex = 213;
            this.lbGruposOriginales.Text = "0";
            // 
            // dgvGruposOriginales
            // 
            this.dgvGruposOriginales.AllowUserToAddRows = false;
            this.dgvGruposOriginales.AllowUserToDeleteRows = false;
            this.dgvGruposOriginales.BackgroundColor = System.Drawing.Color.White;
            estiloEncabezadoOriginales.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            estiloEncabezadoOriginales.BackColor = System.Drawing.SystemColors.Control;
            estiloEncabezadoOriginales.Font = new System.Drawing.Font("Arial", 9F);
            estiloEncabezadoOriginales.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloEncabezadoOriginales.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloEncabezadoOriginales.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloEncabezadoOriginales.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGruposOriginales.ColumnHeadersDefaultCellStyle = estiloEncabezadoOriginales;
            this.dgvGruposOriginales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGruposOriginales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gpoclaveMateria,
            this.gpoNombre,
            this.gpoGrupo});
            this.dgvGruposOriginales.Location = new System.Drawing.Point(24, 61);
            this.dgvGruposOriginales.Name = "dgvGruposOriginales";
            this.dgvGruposOriginales.ReadOnly = true;
            this.dgvGruposOriginales.RowHeadersVisible = false;
            this.dgvGruposOriginales.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvGruposOriginales.Size = new System.Drawing.Size(285, 165);
            this.dgvGruposOriginales.TabIndex = 199;
            // 
            // gpoclaveMateria
            // 
            this.gpoclaveMateria.FillWeight = 111.9289F;
            this.gpoclaveMateria.HeaderText = "Clave materia";
            this.gpoclaveMateria.Name = "gpoclaveMateria";
            this.gpoclaveMateria.ReadOnly = true;
            this.gpoclaveMateria.Width = 120;
            // 
            // gpoNombre
            // 
            this.gpoNombre.FillWeight = 111.9289F;
            this.gpoNombre.HeaderText = "Nombre";
            this.gpoNombre.Name = "gpoNombre";
            this.gpoNombre.ReadOnly = true;
            // 
            // gpoGrupo
            // 
            this.gpoGrupo.FillWeight = 76.14214F;
            this.gpoGrupo.HeaderText = "Grupo";
            this.gpoGrupo.Name = "gpoGrupo";
            this.gpoGrupo.ReadOnly = true;
            this.gpoGrupo.Width = 66;
            // 
            // dgvGruposActualizados
            // 
            this.dgvGruposActualizados.BackgroundColor = System.Drawing.Color.White;
            estiloEncabezadoActualizados.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            estiloEncabezadoActualizados.BackColor = System.Drawing.SystemColors.Control;
            estiloEncabezadoActualizados.Font = new System.Drawing.Font("Arial", 9F);
            estiloEncabezadoActualizados.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloEncabezadoActualizados.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloEncabezadoActualizados.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloEncabezadoActualizados.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGruposActualizados.ColumnHeadersDefaultCellStyle = estiloEncabezadoActualizados;
            this.dgvGruposActualizados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGruposActualizados.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gpaClaveMateria,
            this.gpaNombre,
            this.gpaGrupo,
            this.gpaEstatus});
            this.dgvGruposActualizados.Location = new System.Drawing.Point(341, 61);
            this.dgvGruposActualizados.Name = "dgvGruposActualizados";
            this.dgvGruposActualizados.ReadOnly = true;
            this.dgvGruposActualizados.RowHeadersVisible = false;
            this.dgvGruposActualizados.Size = new System.Drawing.Size(465, 165);
            this.dgvGruposActualizados.TabIndex = 198;
            // 
            // gpaClaveMateria
            // 
            this.gpaClaveMateria.FillWeight = 103.8961F;
            this.gpaClaveMateria.HeaderText = "Clave materia";
            this.gpaClaveMateria.Name = "gpaClaveMateria";
            this.gpaClaveMateria.ReadOnly = true;
            this.gpaClaveMateria.Width = 120;
            // 
            // gpaNombre
            // 
            this.gpaNombre.FillWeight = 82.66644F;
            this.gpaNombre.HeaderText = "Nombre";
            this.gpaNombre.Name = "gpaNombre";
            this.gpaNombre.ReadOnly = true;
            this.gpaNombre.Width = 95;
            // 
            // gpaGrupo
            // 
            this.gpaGrupo.FillWeight = 55.00965F;
            this.gpaGrupo.HeaderText = "Grupo";
            this.gpaGrupo.Name = "gpaGrupo";
            this.gpaGrupo.ReadOnly = true;
            this.gpaGrupo.Width = 64;
            // 
            // gpaEstatus
            // 
            this.gpaEstatus.FillWeight = 158.4278F;
            this.gpaEstatus.HeaderText = "Estatus";
            this.gpaEstatus.Name = "gpaEstatus";
            this.gpaEstatus.ReadOnly = true;
            this.gpaEstatus.Width = 183;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(341, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 15);
            this.label2.TabIndex = 201;
            this.label2.Text = "Grupos Actualizados:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 15);
            this.label1.TabIndex = 200;
            this.label1.Text = "Grupos Existentes:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.labelTitulo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxDescCicloPeriodo, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(100, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65.67164F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34.32836F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(666, 140);
            this.tableLayoutPanel1.TabIndex = 211;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.btnComenzar, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnDetener, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(554, 628);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(303, 35);
            this.tableLayoutPanel2.TabIndex = 212;
            // 
            // FormActualizaGposIngles
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(214, 221, 231);
            this.ClientSize = new System.Drawing.Size(866, 676);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel3);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "FormActualizaGposIngles";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.Load += new System.EventHandler(this.FormActualizaGposIngles_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAVANCE5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAVANCE4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAVANCE2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAVANCE1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAVANCE3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.scInscripciones.Panel1.ResumeLayout(false);
            this.scInscripciones.Panel2.ResumeLayout(false);
            this.scInscripciones.Panel2.PerformLayout();
            this.scInscripciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlumnosEncontrados)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlumnosActualizados)).EndInit();
            this.scGrupos.Panel1.ResumeLayout(false);
            this.scGrupos.Panel2.ResumeLayout(false);
            this.scGrupos.Panel2.PerformLayout();
            this.scGrupos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGruposOriginales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGruposActualizados)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private System.Windows.Forms.Button btnDetener;
        private System.Windows.Forms.Label labelTitulo;
        private System.Windows.Forms.TextBox textBoxDescCicloPeriodo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBoxAVANCE5;
        private System.Windows.Forms.PictureBox pictureBoxAVANCE4;
        private System.Windows.Forms.PictureBox pictureBoxAVANCE2;
        private System.Windows.Forms.PictureBox pictureBoxAVANCE1;
        private System.Windows.Forms.PictureBox pictureBoxAVANCE3;
        private System.Windows.Forms.TextBox textBoxEspera;
        private System.Windows.Forms.TextBox textBoxPorcentajeEspera;
        private System.Windows.Forms.Button btnComenzar;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.SplitContainer scGrupos;
        private System.Windows.Forms.Button btnInformacionGrupos;
        private System.Windows.Forms.Label lbGruposActualizados;
        private System.Windows.Forms.Label lbGruposOriginales;
        private System.Windows.Forms.DataGridView dgvGruposOriginales;
        private System.Windows.Forms.DataGridViewTextBoxColumn gpoclaveMateria;
        private System.Windows.Forms.DataGridViewTextBoxColumn gpoNombre;
        private System.Windows.Forms.DataGridViewTextBoxColumn gpoGrupo;
        private System.Windows.Forms.DataGridView dgvGruposActualizados;
        private System.Windows.Forms.DataGridViewTextBoxColumn gpaClaveMateria;
        private System.Windows.Forms.DataGridViewTextBoxColumn gpaNombre;
        private System.Windows.Forms.DataGridViewTextBoxColumn gpaGrupo;
        private System.Windows.Forms.DataGridViewTextBoxColumn gpaEstatus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer scInscripciones;
        private System.Windows.Forms.Button btnInformacionInscripciones;
        private System.Windows.Forms.Label lbAlumnosPreinscritos;
        private System.Windows.Forms.Label lbAlumnosEncontrados;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView dgvAlumnosActualizados;
        private System.Windows.Forms.DataGridView dgvAlumnosEncontrados;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn iaClaveUnica;
        private System.Windows.Forms.DataGridViewTextBoxColumn iaMateria;
        private System.Windows.Forms.DataGridViewTextBoxColumn iaGrupo;
        private System.Windows.Forms.DataGridViewTextBoxColumn iaEstatus;
    }
}
