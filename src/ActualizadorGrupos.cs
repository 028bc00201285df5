/*
 * Syncs English-course groups and their students between the local database and the ZALTANO
 * service on a BackgroundWorker. ProcesarGrupos resets state, wires the student updater's events,
 * picks the step list from Informacion settings and starts the worker, whose DoWork runs the
 * chosen steps one after another: load database groups, load ZALTANO groups, merge enrollment
 * data, compare and delete or add groups, update students, and the empty-group cleanup. The steps
 * share GruposInglesBD and GruposInglesZALTANO, so each later step reads what earlier steps
 * filled. Progress goes through CalcularAvanceSeccion and ReportProgress, and Detener stops a run
 * through both CancelAsync and the Cancelado flag. On completion the run reports cancel, error or
 * success, and on success it passes the overlap text to CrearArchivoEmpalmes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace ActualizaGruposDeIngles
{
    /// <summary>
    /// Each ProcesarGrupos call builds a new worker and clears shared state; Detener acts on the
    /// worker made by the latest call.
    /// </summary>
    class ActualizadorGrupos
    {
        /// <summary>
        /// Carries the overall percentage, up to 100 in whole steps, and the current step name;
        /// raised from ProgressChanged.
        /// </summary>
        public event Action<int, string> ProgresoActualizado;
        /// <summary>
        /// Raised once per run from RunWorkerCompleted with the outcome kind and a message.
        /// </summary>
        public event Action<Enumeradores.Mensaje, string> ProgresoFinalizado;

        #region Actualiza DataGrid View
        /// <summary>
        /// The group grid events are raised directly from the worker thread while the steps run,
        /// not through ReportProgress.
        /// </summary>
        public event Action<Grupo, string> ActualizaDgvGruposActualizados;
        public event Action<Grupo> ActualizaDgvGruposOriginales;
        /// <summary>
        /// These two are not raised here; InicializarEventosActualizadorAlumnos passes their
        /// handlers on to ActualizadorAlumnos.
        /// </summary>
        public event Action<string> ActualizaDgvAlumnosEncontrados;
        public event Action<Alumno, string, string, Enumeradores.Log> ActualizaDgvAlumnosActualizados;
        /// <summary>
        /// Receives the overlap text from ActualizadorAlumnos, and only after a run that ended
        /// without cancel or error.
        /// </summary>
        public event Action<string> CrearArchivoEmpalmes;
        #endregion
        /// <summary>
        /// Recreated with fresh handlers on every ProcesarGrupos call.
        /// </summary>
        private BackgroundWorker WorkerActualizarGrupos;
        /// <summary>
        /// Replaced by ReiniciarDatos on every run, so its events are wired again after the reset;
        /// the overlap text read on success comes from this instance.
        /// </summary>
        private ActualizadorAlumnos ActualizadorAlumnos = new ActualizadorAlumnos();

        /// <summary>
        /// Filled by the ZALTANO steps: step 1 replaces the list and step 2 adds to it.
        /// </summary>
        private List<Grupo> GruposInglesZALTANO = new List<Grupo>();
        /// <summary>
        /// Database groups as loaded in step 0; later steps read this list but never reload it.
        /// </summary>
        private List<Grupo> GruposInglesBD = new List<Grupo>();

        /// <summary>
        /// Key of the running step, used by CalcularAvanceSeccion to find the step's position and
        /// display name.
        /// </summary>
        private int ProcesoActual = 0;
        /// <summary>
        /// Set by Detener so loops inside a step can stop mid-step, since the worker's
        /// CancellationPending is checked only between steps.
        /// </summary>
        private bool Cancelado = false;
        /// <summary>
        /// Step key to display name for the current run, rebuilt by InicializarProcesos; its count
        /// sets each step's share of the progress bar.
        /// </summary>
        private Dictionary<int, string> Procesos = new Dictionary<int, string>();

        public ActualizadorGrupos()
        {

        }

        
        /// <summary>
        /// Adds the handlers subscribed to this class at this moment, so handlers added after
        /// ProcesarGrupos starts do not reach the student updater; an event with no handlers adds
        /// nothing.
        /// </summary>
        private void InicializarEventosActualizadorAlumnos(){
            ActualizadorAlumnos.ActualizaDgvAlumnosEncontrados += ActualizaDgvAlumnosEncontrados;
            ActualizadorAlumnos.ActualizaDgvAlumnosActualizados += ActualizaDgvAlumnosActualizados;
        }

        /// <summary>
        /// Only keys present in the table are copied. Procesos must be empty first, which
        /// ReiniciarDatos ensures, because a repeated key would make Add throw.
        /// </summary>
        private void InicializarProcesos()
        {
            var todosLosProcesos = new Dictionary<int, string>
            {
                { 0, "Cargando Grupos actuales" },
                { 1, "Cargando Grupos ZALTANO" },
                { 2, "Cargando Grupos ZALTANO" },
                { 3, "Comparando Grupos" },
                { 4, "Actualizando grupos" },
                { 5, "Actualizando Inscripción Alumnos" }
            };
            var indicesSeleccionados = SeleccionarIndicesProcesos();
            foreach (int item in indicesSeleccionados)
            {
                if (todosLosProcesos.ContainsKey(item))
                    Procesos.Add(item, todosLosProcesos[item]);
            }
        }

        /// <summary>
        /// For example, no student key with ActualizarAlumnos and EliminarGposVacios set gives
        /// 0,1,2,3,4,5; with a student key step 1 is left out, since step 2 then fetches only that
        /// student's group.
        /// </summary>
        private List<int> SeleccionarIndicesProcesos()
        {
            List<int> indices = new List<int>();
            if (Informacion.claveAlumno == "")
            {
                if (Informacion.ActualizarAlumnos)
                    indices = new List<int> { 0, 1, 2, 3, 4 };
                else
                    indices = new List<int> { 0, 1, 3 };
            }
            else
            {
                if (Informacion.ActualizarAlumnos)
                    indices = new List<int> { 0, 2, 3, 4 };
                else
                    indices = new List<int> { 0, 2, 4 };
            }
            // When selected, the empty-group cleanup is added last.
            if (Informacion.EliminarGposVacios)
                indices.Add(5);
            return indices;
        }

        /// <summary>
        /// Must run before the event wiring and the step selection, because it replaces the student
        /// updater and clears Procesos.
        /// </summary>
        private void ReiniciarDatos()
        {
            Cancelado = false;
            GruposInglesZALTANO.Clear();
            GruposInglesBD.Clear();
            Procesos.Clear();
            ActualizadorAlumnos = new ActualizadorAlumnos();
        }

        #region Inicio Actualiza Grupos
        /// <summary>
        /// The worker is created first so that Detener and progress reports have a target, then
        /// state is reset, the new student updater is wired, and Procesos is filled before DoWork
        /// reads it.
        /// </summary>
        public void ProcesarGrupos()
        {
            InicializarWorkerActualizarGrupos();
            ReiniciarDatos();
            InicializarEventosActualizadorAlumnos();
            InicializarProcesos();
            WorkerActualizarGrupos.RunWorkerAsync();
        }


        private void ProcesarGrupoExterno(Grupo grupoExterno)
        {
            ComparaDatosGruposZALTANO(grupoExterno);
        }

        /// <summary>
        /// Both progress reports and cancellation are enabled; without WorkerReportsProgress,
        /// ReportProgress would throw, and CalcularAvanceSeccion would swallow it.
        /// </summary>
        private void InicializarWorkerActualizarGrupos()
        {
            WorkerActualizarGrupos = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };

            WorkerActualizarGrupos.DoWork += new DoWorkEventHandler(WorkerActualizarGrupos_DoWork);
            WorkerActualizarGrupos.ProgressChanged += new ProgressChangedEventHandler(WorkerActualizarGrupos_ProgressChanged);
            WorkerActualizarGrupos.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerActualizarGrupos_RunWorkerCompleted);
            WorkerActualizarGrupos.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Runs on a thread-pool thread; an exception from any step leaves the loop and reaches
        /// RunWorkerCompleted as e.Error.
        /// </summary>
        private void WorkerActualizarGrupos_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The cancellation check runs between steps and once more after the last one;
                // inside a step, the Cancelado flag ends its loop early instead.
                foreach (var section in Procesos.Keys)
                {
                    if (WorkerActualizarGrupos.CancellationPending)
                    {
                        // Si el usuario solicita la cancelación, salir del proceso
                        e.Cancel = true;
                        return;
                    }
                    // Set before the step runs so that its progress reports use this step's
                    // position and name.
                    ProcesoActual = section;
                    switch (section)
                    {
                        // Aquí se realiza el procesamiento principal de la tarea en segundo plano
                        case 0:
                            CargaGruposBD();
                            break;
                        case 1:
                            CargaGruposZALTANO();
                            break;
                        case 2:
                            CargaGruposZALTANOInscripcion();
                            break;
                        case 3:
                            ComparaDatosGruposZALTANO();
                            break;
                        case 4:
                            ActualizarAlumnos();
                            break;
                        case 5:
                            EliminarGruposVacios();
                            break;
                        default:
                            break;
                    }
                }
                // A stop asked for during the last step ends that step early, so the run counts as
                // cancelled too.
                e.Cancel = WorkerActualizarGrupos.CancellationPending;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Maps item progress within the current step onto the whole run. With 5 steps each step
        /// gets 20; item 9 of 10 in the third step gives 2*20 + (9+1)*20/10 = 60.
        /// </summary>
        private void CalcularAvanceSeccion(int valor, int total)
        {
            // Any failure, such as total 0 dividing by zero or an empty Procesos, only skips this
            // report.
            try
            {
                // Integer share per step; with 3 steps it is 33, so a finished run reaches 99, not
                // 100.
                int divisionGeneral = 100 / Procesos.Count;
                // This is the position of the current key in Procesos, not the key itself: with
                // steps 0,2,4, step 4 is at position 2.
                int seccionActual = Procesos.Select((item, index) => new { item, index })
                        .First(x => x.item.Key == ProcesoActual).index;
                int valorActual = seccionActual * divisionGeneral;
                // valor is zero-based, so the last item (valor = total - 1) fills the step's whole
                // share.
                int divisionParcial = (valor + 1) * divisionGeneral / total;
                int porcentaje = valorActual + divisionParcial;
                WorkerActualizarGrupos.ReportProgress(porcentaje, Procesos[ProcesoActual]);
            }
            catch
            {

            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the synchronization context captured by RunWorkerAsync,
        /// so when a UI thread starts the run, handlers run on that thread.
        /// </summary>
        private void WorkerActualizarGrupos_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Actualiza la barra de progreso y el mensaje en la interfaz de usuario
            // UserState is always the step name passed by CalcularAvanceSeccion, so it is never
            // null here.
            ProgresoActualizado?.Invoke(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// Cancelled is checked first, and Error holds the exception thrown from DoWork; only a
        /// clean run reads the overlap text.
        /// </summary>
        private void WorkerActualizarGrupos_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // La operación fue cancelada por el usuario
                ProgresoFinalizado?.Invoke(Enumeradores.Mensaje.INFORMACION, "La operación fue cancelada.");
            }
            else if (e.Error != null)
            {
                // Ocurrió un error durante el proceso
                ProgresoFinalizado?.Invoke(Enumeradores.Mensaje.ERROR, "Ocurrió un error: " + e.Error.Message);
            }
            else
            {
                ProgresoFinalizado?.Invoke(Enumeradores.Mensaje.INFORMACION, "El proceso finalizó correctamente.");
                // The text comes from the student updater used in this run, because ReiniciarDatos
                // replaced the earlier one.
                CrearArchivoEmpalmes?.Invoke(this.ActualizadorAlumnos.RetornaTextoEmpalmes());
            }
        }

        /// <summary>
        /// Does nothing when no run is active; otherwise it asks the worker to stop and sets
        /// Cancelado so loops in the current step return early.
        /// </summary>
        public void Detener()
        {
            if (WorkerActualizarGrupos.IsBusy)
            {
                WorkerActualizarGrupos.CancelAsync();
                Cancelado = true;
            }
        }
        
        #endregion

        #region Cargar Grupos y Horario

        /// <summary>
        /// Fills GruposInglesBD, which the compare and update steps read.
        /// </summary>
        public void CargaGruposBD()
        {
            DataTable dt = new DataTable();
            DatabaseHelper.CargaGruposInglesBD(ref dt);
            AgregarGruposInglesBD(dt);
        }
        /// <summary>
        /// Each row becomes a Grupo that is stored and shown in the original-groups grid before
        /// progress is reported; a null or empty table adds nothing.
        /// </summary>
        private void AgregarGruposInglesBD(DataTable dt)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Grupo grupo = new Grupo(dt.Rows[i]);
                    GruposInglesBD.Add(grupo);
                    ActualizaDgvGruposOriginales(grupo);
                    CalcularAvanceSeccion(i, dt.Rows.Count);
                    // Checked after each row, so on cancel the groups loaded so far stay in the
                    // list.
                    if (Cancelado)
                        return;
                }
            }
        }

        /// <summary>
        /// Fetches the dependency's group list as JSON and regroups the hour fields before
        /// deserializing, so that each Grupo gets a Horario object.
        /// </summary>
        private void CargaGruposZALTANO()
        {
            try
            {
                cServicioZALTANO servicioZALTANO = new cServicioZALTANO(Informacion.Prueba);
                string json = servicioZALTANO.ListaGrupos(Informacion.IdDependencia);
                AgruparHorarioJson(ref json);
                // DeserializarJson returns either the requested type or a MensajeZALTANO, so the
                // result is tested by type; a fatal message throws and ends the whole run as an
                // error.
                object contenidoJson = servicioZALTANO.DeserializarJson<List<Grupo>>(json);
                if (contenidoJson is List<Grupo>)
                {
                    // Replaces the list outright, so this step must run before step 2, which
                    // appends enrollment groups.
                    GruposInglesZALTANO = (List<Grupo>)contenidoJson;
                    for (int i = 0; i < GruposInglesZALTANO.Count; i++)
                    {
                        var item = GruposInglesZALTANO[i];
                        // Each group is normalized in place before any comparison uses it.
                        item.CorregirFormatoServicioZALTANO();
                        CalcularAvanceSeccion(i, GruposInglesZALTANO.Count);
                        if (Cancelado)
                            return;
                    }
                }
                else if (contenidoJson is MensajeZALTANO)
                {
                    // A non-fatal service message leaves the ZALTANO list empty and lets the run go
                    // on.
                    if ((contenidoJson as MensajeZALTANO).EsErrorFatal())
                        throw new Exception();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Works out both change lists from the lists as loaded before touching the database, then
        /// applies them.
        /// </summary>
        private void ComparaDatosGruposZALTANO()
        {


            #region Buscar en BD grupos a eliminar
            //Primero, verificar si el GRUPO DEL QUE SE REQUIERE ESTÁ EN LA BD
            List<Grupo> gruposAEliminar = new List<Grupo>();

            // Deletions are found first because the add list also takes back every group that is
            // being deleted.
            GruposPorEliminar(ref gruposAEliminar);
            #endregion
            #region Buscar en ZALTANO grupos a agregar
            //Cuando ya termina de eliminar grupos, ahora busca en ZALTANO grupos que se deben agregar

            List<Grupo> gruposAAgregar = new List<Grupo>();
            GruposPorAgregar(ref gruposAAgregar, gruposAEliminar);
            #endregion

            // Progress runs across both loops together: with 2 deletions and 3 additions, addition
            // i reports as item i + 2 of 5. When both lists are empty, no progress is reported.
            int totalCambios = gruposAAgregar.Count + gruposAEliminar.Count;

            #region Eliminar - Agregar Grupos
            // Deleted groups are removed before groups are added, so a changed group is re-added
            // from ZALTANO data under the same keys.
            for (int i = 0; i < gruposAEliminar.Count; i++)
            {
                var item = gruposAEliminar[i];
                EliminarGrupos(item);
                CalcularAvanceSeccion(i, totalCambios);
                if (Cancelado)
                    return;
            }

            for (int i = 0; i < gruposAAgregar.Count; i++)
            {
                Grupo item = gruposAAgregar[i];
                AgregarGrupo(item);
                CalcularAvanceSeccion(i + gruposAEliminar.Count, totalCambios);
                if (Cancelado)
                    return;
            }
            #endregion

        }

        /// <summary>
        /// Adds the given ZALTANO group when GruposInglesBD does not contain it, using whatever
        /// equality Grupo defines.
        /// </summary>
        private void ComparaDatosGruposZALTANO(Grupo grupoZALTANOExterno)
        {
            if (!GruposInglesBD.Contains(grupoZALTANOExterno))
            {
                AgregarGrupo(grupoZALTANOExterno);
            }
        }

        /// <summary>
        /// The list passed in is replaced, not added to. The branches differ because with a student
        /// key step 1 is skipped and GruposInglesZALTANO holds at most that student's group, so the
        /// all-groups rule would delete every other database group.
        /// </summary>
        private void GruposPorEliminar(ref List<Grupo> gruposAEliminar)
        {
            if (string.IsNullOrEmpty(Informacion.claveAlumno))
            {
                // With all groups, a database group is deleted when no ZALTANO group matches it in
                // every field, schedule included.
                gruposAEliminar = GruposInglesBD.Where(bd => !GruposInglesZALTANO.Any(zaltano =>
                    zaltano.ClaveGrupo == bd.ClaveGrupo &&
                    zaltano.ClaveMateria == bd.ClaveMateria &&
                    zaltano.ClaveSalon == bd.ClaveSalon &&
                    zaltano.RpeProfesor == bd.RpeProfesor &&
                    zaltano.Modular == bd.Modular &&
                    zaltano.Horario.HoraLu == bd.Horario.HoraLu &&
                    zaltano.Horario.HoraMa == bd.Horario.HoraMa &&
                    zaltano.Horario.HoraMi == bd.Horario.HoraMi &&
                    zaltano.Horario.HoraJu == bd.Horario.HoraJu &&
                    zaltano.Horario.HoraVi == bd.Horario.HoraVi &&
                    zaltano.Horario.HoraSa == bd.Horario.HoraSa)).ToList();
            }
            else
            {
                // With one student, only groups that ZALTANO still has under the same keys but with
                // changed room, teacher, modular flag or hours are deleted.
                gruposAEliminar = GruposInglesBD.Where(bd => GruposInglesZALTANO.Any(zaltano =>
                                                               (bd.ClaveGrupo == zaltano.ClaveGrupo &&
                                                               bd.ClaveMateria == zaltano.ClaveMateria &&
                                                               (bd.ClaveSalon != zaltano.ClaveSalon ||
                                                               bd.RpeProfesor != zaltano.RpeProfesor ||
                                                               bd.Modular != zaltano.Modular ||
                                                               bd.Horario.HoraLu != zaltano.Horario.HoraLu ||
                                                               bd.Horario.HoraMa != zaltano.Horario.HoraMa ||
                                                               bd.Horario.HoraMi != zaltano.Horario.HoraMi ||
                                                               bd.Horario.HoraJu != zaltano.Horario.HoraJu ||
                                                               bd.Horario.HoraVi != zaltano.Horario.HoraVi ||
                                                               bd.Horario.HoraSa != zaltano.Horario.HoraSa)))).ToList();
            }

        }

        /// <summary>
        /// A ZALTANO group is added when no database group shares its group, subject and modular
        /// keys, or when it matches a group being deleted. For example, a group whose room changed
        /// is deleted and then re-added from ZALTANO data, while a brand-new group is only added.
        /// </summary>
        private void GruposPorAgregar(ref List<Grupo> gruposAAgregar, List<Grupo> gruposAEliminar)
        {
            //Buscar en ZALTANO grupos que están en BD pero necesitan ACTUALIZARSE
            gruposAAgregar = GruposInglesZALTANO.Where(zaltano =>
                !GruposInglesBD.Any(bd =>
                    bd.ClaveGrupo == zaltano.ClaveGrupo &&
                    bd.ClaveMateria == zaltano.ClaveMateria &&
                    bd.Modular == zaltano.Modular) ||
                 gruposAEliminar.Any(eliminar =>
                    eliminar.ClaveGrupo == zaltano.ClaveGrupo &&
                    eliminar.ClaveMateria == zaltano.ClaveMateria &&
                    eliminar.Modular == zaltano.Modular)).ToList();
        }

        /// <summary>
        /// Only the subject and group keys are passed to the database call.
        /// </summary>
        private void EliminarGrupos(Grupo grupo)
        {
            DatabaseHelper.EliminarGrupo(grupo.ClaveMateria, grupo.ClaveGrupo);
            ActualizaDgvGruposActualizados(grupo, "GRUPO ELIMINADO");
        }

        /// <summary>
        /// Inserts the ZALTANO form of the group and logs it in the updated-groups grid.
        /// </summary>
        private void AgregarGrupo(Grupo grupo)
        {
            DatabaseHelper.AgregarGrupoIngles(grupo);
            ActualizaDgvGruposActualizados(grupo, "GRUPO AGREGADO");
        }

        /// <summary>
        /// Gathers groups with their enrolled students: every enrolled group of the dependency, or
        /// with a student key just that student's group, then merges them into GruposInglesZALTANO.
        /// </summary>
        private void CargaGruposZALTANOInscripcion()
        {
            List<Grupo> gruposZALTANOInscripcion = new List<Grupo>();
            if (Informacion.claveAlumno == "")
            {
                gruposZALTANOInscripcion = ObtenerGruposConAlumnos();
            }
            else
            {
                // The student is looked up by the student updater from the configured key.
                Alumno alumno = ActualizadorAlumnos.CargarAlumnoIngles();
                // A key with no active student row loads no student, and then no group.
                var grupoAlumno = alumno != null ? CargarGrupoAlumno(alumno) : null;
                if (grupoAlumno != null && !string.IsNullOrEmpty(grupoAlumno.ClaveMateria))
                    gruposZALTANOInscripcion.Add(grupoAlumno);
            }
            // Groups already in the ZALTANO list with the same group and subject are not added twice;
            // the listed group takes their students instead.
            foreach (Grupo grupo in gruposZALTANOInscripcion)
                GruposInglesZALTANO.Where(g => g.ClaveGrupo == grupo.ClaveGrupo && g.ClaveMateria == grupo.ClaveMateria)
                                   .ToList().ForEach(g => g.Alumnos.AddRange(grupo.Alumnos));
            GruposInglesZALTANO.AddRange(gruposZALTANOInscripcion
                                      .Where(a => !GruposInglesZALTANO.Any(g => g.ClaveGrupo == a.ClaveGrupo
                                      && g.ClaveMateria == a.ClaveMateria)));
        }

        /// <summary>
        /// Asks the service for enrollments in the dependency for the current short cycle and
        /// period; a non-fatal message gives an empty list, and a fatal one throws and ends the
        /// run.
        /// </summary>
        private List<Grupo> ObtenerGruposConAlumnos()
        {
            try
            {
                cServicioZALTANO servicioZALTANO = new cServicioZALTANO(Informacion.Prueba);
                string jsonInscritos = servicioZALTANO.Inscritos(Informacion.IdDependencia, Informacion.CicloCorto(), Informacion.NumeroPeriodo());
                object contenidoJsonIns = servicioZALTANO.DeserializarJson<Dictionary<string, List<Alumno>>>(jsonInscritos);
                List<Grupo> gruposZALTANOInscripcion = new List<Grupo>();
                if (contenidoJsonIns is Dictionary<string, List<Alumno>>)
                {
                    gruposZALTANOInscripcion = GenerarGrupoConAlumnos((Dictionary<string, List<Alumno>>)contenidoJsonIns);
                }
                else if (contenidoJsonIns is MensajeZALTANO)
                {
                    if ((contenidoJsonIns as MensajeZALTANO).EsErrorFatal())
                        throw new Exception();
                }
                return gruposZALTANOInscripcion;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Each dictionary key is a comma-separated list of group attributes handed to the Grupo
        /// constructor, and its students are reloaded by unique key through the student updater.
        /// </summary>
        private List<Grupo> GenerarGrupoConAlumnos(Dictionary<string, List<Alumno>> diccionario)
        {
            List<Grupo> grupos = new List<Grupo>();
            for (int i = 0; i < diccionario.Count; i++)
            {
                KeyValuePair<string, List<Alumno>> item = diccionario.ElementAt(i);
                string[] atributosGrupo = item.Key.Split(',');
                // Only the unique keys from the service are kept; the other student fields come
                // from CargarAlumnosIngles.
                var alumnosUnicos = item.Value.Select(alumno => alumno.ClaveUnica).ToList();
                Grupo grupo = new Grupo(atributosGrupo);
                // Looks up the subject name in Informacion.MateriasIngles; with no match it stays
                // null.
                grupo.NombreMateria = Informacion.MateriasIngles.Where(m => m.Clave == grupo.ClaveMateria)
                                                                .Select(m => m.Nombre).FirstOrDefault();
                grupo.Alumnos = ActualizadorAlumnos.CargarAlumnosIngles(alumnosUnicos);
                grupos.Add(grupo);

                // Reports once per enrolled group.
                CalcularAvanceSeccion(i, diccionario.Count);
            }
            return grupos;
        }
        /// <summary>
        /// Returns the student's ZALTANO group with the student added, or a new Grupo if the run
        /// was cancelled; the caller keeps the group only when its ClaveMateria is set.
        /// </summary>
        public Grupo CargarGrupoAlumno(Alumno alumno)
        {
            var grupoAlumno = RetornaGrupoAlumno(alumno);
            // A student with no English group in ZALTANO is recorded as not enrolled rather than added
            // to a group.
            if (!string.IsNullOrEmpty(grupoAlumno.ClaveMateria))
                grupoAlumno.Alumnos.Add(alumno);
            else
                ActualizadorAlumnos.ActualizarAlumnoNoInscrito(alumno);
            // A single student counts as the whole step, so this fills the step's share.
            CalcularAvanceSeccion(0, 1);
            if (Cancelado)
                return new Grupo();
            return grupoAlumno;
        }

        /// <summary>
        /// Asks the service for the student's status and reads it as a group after regrouping the
        /// hour fields; a non-fatal message leaves a new empty Grupo, and a fatal one throws.
        /// </summary>
        private Grupo RetornaGrupoAlumno(Alumno alumno)
        {
            try
            {
                cServicioZALTANO servicioZALTANO = new cServicioZALTANO(Informacion.Prueba);
                string json = servicioZALTANO.EstatusAlumno(alumno.ClaveUnica, Informacion.IdDependencia);
                AgruparHorarioJson(ref json);
                Grupo grupo = new Grupo();
                object contenidoJson = servicioZALTANO.DeserializarJson<Grupo>(json);
                if (contenidoJson is Grupo)
                {
                    grupo = (Grupo)contenidoJson;
                    grupo.CorregirFormatoServicioZALTANO();
                }
                else if (contenidoJson is MensajeZALTANO)
                {
                    if ((contenidoJson as MensajeZALTANO).EsErrorFatal())
                        throw new Exception();
                }
                return grupo;
            }
            catch
            {
                throw;
            }

        }

        #endregion

        #region Actualizar Grupos y Alumnos
        /// <summary>
        /// Step 4: for each group, drops students whose schedule overlaps it, then hands the group
        /// to the student updater.
        /// </summary>
        private void ActualizarAlumnos()
        {
            try
            {
                List<Grupo> gruposActualizar = new List<Grupo>();
                // ZALTANO groups come first, then database groups, so a group can be processed twice
                // if it is in both lists.
                gruposActualizar.AddRange(GruposInglesZALTANO);
                gruposActualizar.AddRange(GruposInglesBD);
                for (int i = 0; i < gruposActualizar.Count; i++)
                {
                    Grupo grupo = gruposActualizar[i];
                    QuitarAlumnosConEmpalmes(ref grupo);
                    ActualizadorAlumnos.ActualizarBDAlumnos(grupo);
                    CalcularAvanceSeccion(i, gruposActualizar.Count);
                    if (Cancelado)
                        return;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// For each student, loads their other database groups and asks ExisteEmpalme whether they
        /// overlap this group's Horario. Matches are collected first and removed afterwards,
        /// because removing from a List while foreach walks it throws InvalidOperationException.
        /// </summary>
        private void QuitarAlumnosConEmpalmes(ref Grupo grupo)
        {
            List<Alumno> alumnosEliminar = new List<Alumno>();
            foreach (var item in grupo.Alumnos)
            {
                var otrosGrupos = CargaGruposOtrasMaterias(item);
                if (ActualizadorAlumnos.ExisteEmpalme(item, grupo.Horario, otrosGrupos))
                    alumnosEliminar.Add(item);
            }
            foreach (var item in alumnosEliminar)
            {
                grupo.Alumnos.Remove(item);
            }
        }

        /// <summary>
        /// One database query per student; each returned row becomes a Grupo carrying part of that
        /// student's schedule.
        /// </summary>
        private List<Grupo> CargaGruposOtrasMaterias(Alumno alumno)
        {
            DataTable dt = new DataTable();
            DatabaseHelper.RetornarHorarioAlumno(alumno.ClaveUnica, ref dt);
            List<Grupo> gruposAlumno = new List<Grupo>();
            foreach (DataRow item in dt.Rows)
                gruposAlumno.Add(new Grupo(item));
            return gruposAlumno;
        }

        /// <summary>
        /// One database call for the whole step, then the step's full share of progress.
        /// </summary>
        private void EliminarGruposVacios()
        {
            DatabaseHelper.EliminarGruposVacios();
            CalcularAvanceSeccion(0, 1);
        }

        /// <summary>
        /// For example "horaLu":"07-08", ..., "horaSa":"" becomes "horario":{"horaLu":"07-08", ...,
        /// "horaSa":""}, so the hours deserialize into a nested object; the lazy group stops at the
        /// first quote after the Saturday value.
        /// </summary>
        private void AgruparHorarioJson(ref string json)
        {
            string inicioHorario = "\\\"horaLu\\\":";
            string finHorario = "\\\"horaSa\\\":\\\"(.*?)\\\"";
            // Closes the wrapper after the Saturday value. In a regular expression \" is a plain
            // quote, so both patterns match the service's plain JSON.
            json = Regex.Replace(json, finHorario, match => match.Value + "}");
            // A wrapper is opened at every horaLu key, so a list gets one wrapper per group.
            json = Regex.Replace(json, inicioHorario, match => "\"horario\":{" + match.Value);
        }
        #endregion
    }


}
