/*
 * Runs a group-update process held in an ActualizadorGrupos instance and shows its progress and
 * results on this form. The constructor stores three flags in the static Informacion class,
 * creates the updater, builds the controls, and then subscribes handlers to the updater's events.
 * Comenzar disables itself, clears the grids, resets the counters and loads the data through
 * DatabaseHelper. Only a successful load reaches ProcesarGrupos. The grid handlers add rows and
 * update counters through InvocacionAFormulario, and ProcesoFinalizado fills the progress bar,
 * shows a message chosen by type and re-enables Comenzar.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ActualizaGruposDeIngles
{
    public partial class FormActualizaGposIngles : Form
    {
        /// <summary>
        /// A single instance is built in the constructor and subscribed once, so every run reuses
        /// the same updater and the same event handlers.
        /// </summary>
        private ActualizadorGrupos actualizadorGrupos;

        /// <summary>
        /// Heights in pixels that MostrarOcultarPaneles gives a split container; 300 matches the
        /// size the designer assigns to both containers.
        /// </summary>
        private const int PanelExpandido = 300;
        private const int PanelContraido = 25;
        /// <summary>
        /// Running totals shown in the four count labels. Each handler increments its total before
        /// it writes the label, and ReiniciaContadores sets all four back to zero at the start of
        /// each run.
        /// </summary>
        private int GruposOriginales = 0;
        private int GruposActualizados = 0;
        private int AlumnosEncontrados = 0;
        private int AlumnosPreinscritos = 0;

        /// <summary>
        /// The three flags go into the static Informacion before the updater exists, so they are
        /// already set when anything after this point reads them.
        /// </summary>
        public FormActualizaGposIngles(bool actualizar, bool eliminar, bool prueba)
        {
            Informacion.ActualizarAlumnos = actualizar;
            Informacion.EliminarGposVacios = eliminar;
            Informacion.Prueba = prueba;

            actualizadorGrupos = new ActualizadorGrupos();                    
            InitializeComponent();            
            // Must run after actualizadorGrupos is assigned; subscribing to a null updater would
            // throw.
            InicializarEventosActualizadorGrupos();
        }

        /// <summary>
        /// Works out the school cycle and period on open, shows its description, then leaves
        /// Comenzar enabled and Detener disabled.
        /// </summary>
        private void FormActualizaGposIngles_Load(object sender, EventArgs e)
        {
            DatabaseHelper.CalculaCicloPeriodo();
            textBoxDescCicloPeriodo.Text = DatabaseHelper.RetornaTextoCicloPeriodo();
            ProcesoDisponible(true);
        }

        private void InicializarEventosActualizadorGrupos()
        {
            //Eventos de actualización de la barra de progreso
            actualizadorGrupos.ProgresoActualizado += ProgresoActualizado;
            actualizadorGrupos.ProgresoFinalizado += ProcesoFinalizado;

            //Evento para actualizar los DataGridView
            actualizadorGrupos.ActualizaDgvGruposOriginales += ActualizaDgvGruposOriginales;
            actualizadorGrupos.ActualizaDgvGruposActualizados += ActualizaDgvGruposActualizados;

            actualizadorGrupos.ActualizaDgvAlumnosEncontrados += ActualizaDgvAlumnosEncontrados;
            actualizadorGrupos.ActualizaDgvAlumnosActualizados += ActualizaDgvAlumnosActualizados;

            //Evento para crear el Txt con Alumnos con empalmes al actualizar SÓLO el ZALTANO
            actualizadorGrupos.CrearArchivoEmpalmes += CrearArchivoEmpalmes;
        }

        /// <summary>
        /// The counts start from zero only because both steps run: LimpiarDatos clears the grids
        /// and labels, and ComenzarProceso resets the counters that the labels display.
        /// </summary>
        private void BtnComenzar_Click(object sender, EventArgs e)
        {
            ProcesoDisponible(false);
            LimpiarDatos();
            ComenzarProceso();
        }

        /// <summary>
        /// Comenzar is re-enabled right after the stop request, without waiting for
        /// ProgresoFinalizado.
        /// </summary>
        private void BtnDetener_Click(object sender, EventArgs e)
        {
            actualizadorGrupos.Detener();
            ProcesoDisponible(true);
        }
        
        private void BtnInformacionGrupos_Click(object sender, EventArgs e)
        {
            MostrarOcultarPaneles(ref scGrupos, ref btnInformacionGrupos);
        }

        private void BtnInformacionInscripciones_Click(object sender, EventArgs e)
        {
            MostrarOcultarPaneles(ref scInscripciones, ref btnInformacionInscripciones);
        }

        public void ComenzarProceso()
        {
            ReiniciaContadores();            
            // A failed load runs nothing and gives Comenzar back.
            if (CargandoDatos())
                actualizadorGrupos.ProcesarGrupos();
            else
                ProcesoDisponible(true);
        }

        private void ReiniciaContadores()
        {
            GruposOriginales = 0;
            GruposActualizados = 0;
            AlumnosEncontrados = 0;
            AlumnosPreinscritos = 0;
        }

        /// <summary>
        /// Every loader runs even if an earlier one has already failed, because all of them share
        /// one mensaje string passed by ref. CargaUsuario receives the watcher, and its Path is
        /// later used as the folder for the overlap file.
        /// </summary>
        private bool CargandoDatos()
        {
            //Cargar todos los datos necesarios y iniciar el proceso
            string mensaje = "";
            DatabaseHelper.CargaDatosZALTANO(ref mensaje);
            DatabaseHelper.CalculaCicloPeriodo();
            DatabaseHelper.CargaMaterias(ref mensaje);
            DatabaseHelper.CargaDatosCarreraPlan(ref mensaje);
            DatabaseHelper.CargaUsuario(ref fileSystemWatcher1);
            DatabaseHelper.CargaInicioFinSemestre(ref mensaje);

            // Any non-empty mensaje fails the load and is shown as an error. A clean load can
            // still fail if the semester start or end date came back empty; that message names the
            // cycle key and the period.
            if (mensaje != "")
            {
                MostrarMensajeError(mensaje);
                return false;
            }
            else if (Informacion.InicioSemestre == "" || Informacion.FinSemestre == "") //Si no se han cargado los datos (por que estan mal dados de alta en el ZALTANO)
            {
                string mensajeError = "No se han encontrado datos para el ciclo: " + Informacion.ClaveCicloEscolar + " " + Informacion.Periodo;
                MostrarMensajeError(mensajeError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The counter changes on the calling thread. The row add and the label update are each
        /// marshalled to the UI thread separately.
        /// </summary>
        private void ActualizaDgvGruposActualizados(Grupo g, string estatus)
        {
            GruposActualizados++;
            InvocacionAFormulario(dgvGruposActualizados, () => dgvGruposActualizados.Rows.Add(g.ClaveMateria, g.NombreMateria, g.ClaveGrupo, estatus));
            InvocacionAFormulario(lbGruposActualizados, () => lbGruposActualizados.Text = GruposActualizados.ToString());
        }

        private void ActualizaDgvGruposOriginales(Grupo g)
        {
            GruposOriginales++;
            InvocacionAFormulario(dgvGruposOriginales, () => dgvGruposOriginales.Rows.Add(g.ClaveMateria, g.NombreMateria, g.ClaveGrupo));
            InvocacionAFormulario(lbGruposOriginales, () => lbGruposOriginales.Text = GruposOriginales.ToString());
        }
        
        /// <summary>
        /// Every call counts as preinscribed, whatever the log value. The log value is only turned
        /// into the status text of the row.
        /// </summary>
        private void ActualizaDgvAlumnosActualizados(Alumno alumno, string nomMateria, string claveGrupo, Enumeradores.Log log)
        {
            AlumnosPreinscritos++;
            string estatus = GenerarTextoEstatus(log);

            InvocacionAFormulario(dgvAlumnosActualizados, () => dgvAlumnosActualizados.Rows.Add(
                alumno.ClaveUnica, nomMateria, claveGrupo, estatus));

            InvocacionAFormulario(lbAlumnosPreinscritos, () => lbAlumnosPreinscritos.Text = AlumnosPreinscritos.ToString());
        }

        private void ActualizaDgvAlumnosEncontrados(string claveUnica)
        {
            AlumnosEncontrados++;

            InvocacionAFormulario(dgvAlumnosEncontrados, () => dgvAlumnosEncontrados.Rows.Add(claveUnica));

            InvocacionAFormulario(lbAlumnosEncontrados, () => lbAlumnosEncontrados.Text = AlumnosEncontrados.ToString());
        }
        
        /// <summary>
        /// Fills five boxes from a 0–100 value. For 0, every box is made visible in the background
        /// colour, so the bar looks empty.
        /// </summary>
        private void ProgresoActualizado(int progreso, string mensaje)
        {
            //El progreso se define respecto al total de grupos. Se le resta en uno por que empieza en 0
            PictureBox[] cajasAvance = { pictureBoxAVANCE1, pictureBoxAVANCE2, pictureBoxAVANCE3, pictureBoxAVANCE4, pictureBoxAVANCE5 };
            // Picks the box that shows as current. In C#, (40-1)/16 = 2, so boxes 0 and 1 turn
            // GreenYellow, box 2 turns PaleTurquoise, and boxes 3 and 4 keep the background
            // colour. Values 1–16 highlight box 0, and 65–80 highlight box 4. From 81 up the index
            // is 5 or more, so all five boxes turn green.
            int intermedios = (progreso - 1) / 16;
            
            for (int i = 0; i < cajasAvance.Length; i++)
            {
                Color color = Color.FromArgb(214, 221, 231);//El color de fondo del formulario
                if (progreso > 0)
                {
                    color = (i == intermedios) ? Color.PaleTurquoise : (i > intermedios) ?
                         Color.FromArgb(214, 221, 231) :
                         Color.GreenYellow;
                    cajasAvance[i].BackColor = color;
                    cajasAvance[i].Visible = true;
                }
                else
                {
                    cajasAvance[i].BackColor = color;
                    cajasAvance[i].Visible = true;
                }
            }
            textBoxEspera.Text = mensaje;
            textBoxPorcentajeEspera.Text = progreso.ToString() + " %";
        }

        /// <summary>
        /// The call with 100 turns all five boxes green. The message box is modal, so "Proceso
        /// terminado" stays visible until the box is closed. After that, ProcesoDisponible empties
        /// both text boxes.
        /// </summary>
        private void ProcesoFinalizado(Enumeradores.Mensaje tipoMensaje, string mensaje)
        {            
            ProgresoActualizado(100, "Proceso terminado");
            MostrarMensajeFinalizacion(tipoMensaje, mensaje);
            ProcesoDisponible(true);
        }

        /// <summary>
        /// A message type not listed here shows nothing.
        /// </summary>
        private void MostrarMensajeFinalizacion(Enumeradores.Mensaje tipoMensaje, string mensaje)
        {
            switch (tipoMensaje)
            {
                case Enumeradores.Mensaje.INFORMACION:
                    MostrarMensajeInformacion(mensaje);
                    break;
                case Enumeradores.Mensaje.CANCELACION:
                    MostrarMensajeCancelacion(mensaje);
                    break;
                case Enumeradores.Mensaje.ERROR:
                    MostrarMensajeError(mensaje);
                    break;
            }
        }

        /// <summary>
        /// One flag drives both buttons. With true, Comenzar is enabled in blue and Detener is
        /// disabled in gray; with false, the reverse. Both wait text boxes are also cleared.
        /// </summary>
        private void ProcesoDisponible(bool estado)
        {
            textBoxEspera.Text = "";
            textBoxPorcentajeEspera.Text = "";            
            btnComenzar.Enabled = estado;
            btnComenzar.ForeColor = estado ? Color.Blue : Color.Gray;
            btnDetener.Enabled = !estado;
            btnDetener.ForeColor = estado ? Color.Gray : Color.Red;
        }

        /// <summary>
        /// Only the display is cleared here; the counters behind the labels are reset in
        /// ReiniciaContadores.
        /// </summary>
        private void LimpiarDatos()
        {
            dgvAlumnosEncontrados.Rows.Clear();
            dgvAlumnosActualizados.Rows.Clear();
            dgvGruposActualizados.Rows.Clear();
            dgvGruposOriginales.Rows.Clear();

            lbAlumnosEncontrados.Text = "0";
            lbGruposActualizados.Text = "0";
            lbGruposOriginales.Text = "0";
            lbAlumnosPreinscritos.Text = "0";
            lbAlumnosEncontrados.Text = "0";
        }

        /// <summary>
        /// The state is read from the button text. A leading '+' means the panel is collapsed, so
        /// it is expanded. For example, "- Información de Grupos" collapses to 25 px, hides Panel2
        /// and becomes "+ Información de Grupos". The text must begin with a sign and a space,
        /// because Substring(2) keeps everything after them.
        /// </summary>
        private void MostrarOcultarPaneles(ref SplitContainer contenedor, ref Button boton)
        {
            string texto_boton = boton.Text;
            string texto_controlado = texto_boton.Substring(2);
            char caracter_inicial = texto_boton[0];
            bool mostrarPanel = caracter_inicial == '+';

            contenedor.Height = mostrarPanel ? PanelExpandido : PanelContraido;
            contenedor.Panel2Collapsed = !mostrarPanel;
            // The splitter is set to 29 only when expanding; when collapsing it keeps its current
            // value.
            contenedor.SplitterDistance = mostrarPanel ? 29 : contenedor.SplitterDistance;
            boton.Text = (mostrarPanel ? "-" : "+") + " " + texto_controlado;
        }

        private void MostrarMensajeAdvertencia(string mensaje)
        {
            MessageBox.Show(mensaje, "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void MostrarMensajeInformacion(string mensaje)
        {
            MessageBox.Show(mensaje, "INFORMACION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void MostrarMensajeCancelacion(string mensaje)
        {
            MessageBox.Show(mensaje, "PROCESO CANCELADO", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void MostrarMensajeError(string mensaje)
        {
            MessageBox.Show(mensaje, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// When the control belongs to another thread, Invoke blocks the caller until the action
        /// has run on the UI thread.
        /// </summary>
        private static void InvocacionAFormulario<T>(T control, Action action) where T: Control
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action); // Invoca la acción en el hilo de la UI
            }
            else
            {
                action(); // Ejecuta la acción directamente si no se requiere Invoke
            }
        }

        /// <summary>
        /// Any log value without a case here gives an empty status.
        /// </summary>
        private string GenerarTextoEstatus(Enumeradores.Log log)
        {
            string estatus = "";
            switch (log)
            {
                case Enumeradores.Log.ACTUALIZO:
                    estatus = "INSCRIPCIÓN ACTUALIZADA";
                    break;
                case Enumeradores.Log.INSERTO:
                    estatus = "INSCRIPCIÓN INSERTADA";
                    break;
                case Enumeradores.Log.ELIMINO:
                    estatus = "INSCRIPCIÓN ELIMINADA";
                    break;
                case Enumeradores.Log.SIN_INSCRIPCION:
                    estatus = "SIN INSCRIPCIÓN";
                    break;
                case Enumeradores.Log.SIN_MODIFICACION:
                    estatus = "SIN MODIFICACIÓN";
                    break;
                case Enumeradores.Log.EMPALME:
                    estatus = "MATERIA EMPALMADA";
                    break;
            }
            return estatus;
        }

        /// <summary>
        /// Does nothing for null or empty text. The file is written in the watcher's folder, with
        /// its name prefixed by the dependency name.
        /// </summary>
        public void CrearArchivoEmpalmes(string AlumnosEmpalmados)
        {
            if (!string.IsNullOrEmpty(AlumnosEmpalmados))
            {
                //Crear ruta
                string ruta = Path.Combine(fileSystemWatcher1.Path, Informacion.NombreDependencia + " - Alumnos con Inglés inscrito sólo en el ZALTANO por empalmes.txt");

                //Grabar archivo
                using (StreamWriter sw = File.CreateText(ruta))
                {
                    // File.CreateText replaces any file already at that path, so only this run's
                    // list remains.
                    sw.WriteLine(AlumnosEmpalmados);
                }

                MostrarMensajeAdvertencia($"EMPALMES DETECTADOS.\n\nSe ha generado el archivo {ruta}, que contiene una lista de Alumnos inscritos en el ZALTANO pero no en la Facultad debido a empalmes.");
            }
        }
    }
}
