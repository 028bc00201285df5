/*
 * Loads English-course students from the database, reconciles each student's single English
 * registration with a target group, and detects timetable clashes between English and other
 * subjects. Query results come back through DatabaseHelper as DataTables, are turned into Alumno
 * objects, and each student found is announced through ActualizaDgvAlumnosEncontrados.
 * Reconciliation looks up the stored registration, classifies it as missing, matching or
 * incorrect, then inserts, replaces or deletes it. Every change, and every clash, is written to a
 * log table and reported through ActualizaDgvAlumnosActualizados. Clash descriptions build up in a
 * text field that RetornaTextoEmpalmes returns.
 */
using CompactaHorario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ActualizaGruposDeIngles
{
    internal class ActualizadorAlumnos
    {
        /// <summary>
        /// Raised once per student built from a query row, with that student's ClaveUnica. It is
        /// invoked without a null check, so a handler must be attached before any load.
        /// </summary>
        public event Action<string> ActualizaDgvAlumnosEncontrados;
        /// <summary>
        /// Raised after each reconciliation or clash with the student, a subject name (empty in the
        /// removal and clash paths), the group key and the outcome. Like the other event, it needs
        /// a handler attached first.
        /// </summary>
        public event Action<Alumno, string, string, Enumeradores.Log> ActualizaDgvAlumnosActualizados;
        /// <summary>
        /// Gains one line per clashing group found by ExisteEmpalme and is never cleared here, so
        /// text builds up across calls on the same instance. It starts as null, which is what
        /// RetornaTextoEmpalmes gives back if no clash was ever recorded.
        /// </summary>
        private string AlumnosEmpalmados;
        public ActualizadorAlumnos()
        {
        }

        /// <summary>
        /// The DataTable is filled by reference with the rows for the given keys. With no rows, the
        /// result is an empty list, not null.
        /// </summary>
        public List<Alumno> CargarAlumnosIngles(List<string> clavesUnicas)
        {
            DataTable dt = new DataTable();
            List<Alumno> AlumnosIngles = new List<Alumno>();
            DatabaseHelper.CargaAlumnosIngles(ref dt, clavesUnicas);
            AgregarAlumnosIngles(dt, AlumnosIngles);
            return AlumnosIngles;
        }

        /// <summary>
        /// Returns null through FirstOrDefault when the query yields no row. If it yields several,
        /// all are built and announced, but only the first is returned.
        /// </summary>
        public Alumno CargarAlumnoIngles()
        {
            DataTable dt = new DataTable();
            List<Alumno> AlumnosIngles = new List<Alumno>();
            DatabaseHelper.CargaUnAlumnoIngles(ref dt);
            AgregarAlumnosIngles(dt, AlumnosIngles);
            return AlumnosIngles.FirstOrDefault();
        }

        private void AgregarAlumnosIngles(DataTable dt, List<Alumno> AlumnosIngles)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // ToString on a DBNull column gives an empty string, so null database fields
                    // become "" in the Alumno.
                    Alumno alumno = CreaAlumno(dt.Rows[i]);
                    AlumnosIngles.Add(alumno);
                    ActualizaDgvAlumnosEncontrados.Invoke(alumno.ClaveUnica);
                }
            }
        }

        private Alumno CreaAlumno(DataRow datosAlumno)
        {
            string clave_unica = datosAlumno["clave_unica"].ToString();
            string clave_carrera = datosAlumno["clave_carrera"].ToString();
            string clave_plan = datosAlumno["clave_plan_estudios"].ToString();
            string generacion = datosAlumno["generacion"].ToString();
            return new Alumno(clave_unica, clave_carrera, clave_plan, generacion);
        }

        /// <summary>
        /// Students are processed one at a time in list order, with one registration lookup and at
        /// most one delete plus insert each.
        /// </summary>
        public void ActualizarBDAlumnos(Grupo grupo)
        {
            for (int i = 0; i < grupo.Alumnos.Count; i++)
            {
                Alumno alumno = grupo.Alumnos[i];
                ActualizarAlumnoInscrito(alumno, grupo.ClaveMateria, grupo.NombreMateria, grupo.ClaveGrupo);
            }
        }

        public void ActualizarAlumnoNoInscrito(Alumno alumno)
        {
            string claveMateria = "";
            string claveGrupo = "";
            string nombreMateria = "";
            // Both keys are empty here, so ComparaInscripcion adopts the stored row and the result
            // is EXISTE whenever exactly one registration exists; two or more rows are INCORRECTO
            // and are removed as well. The filled keys then feed the log and grid.
            Enumeradores.Registro registro = BuscarInscripcionAlumno(alumno, ref claveMateria, ref nombreMateria, ref claveGrupo);
            Enumeradores.Log log = ProcesarAlumnoNoInscrito(alumno, registro);
            if (log != Enumeradores.Log.SIN_INSCRIPCION && log != Enumeradores.Log.SIN_MODIFICACION)
                GuardaLogInscripciones(alumno, claveMateria, claveGrupo, log);
            ActualizaDgvAlumnosActualizados.Invoke(alumno, "", claveGrupo, log);
        }

        private void ActualizarAlumnoInscrito(Alumno alumno, string claveMateria, string nombreMateria, string claveGrupo)
        {
            // The group's keys go in by reference. They are replaced by the stored ones only if
            // both are empty, so normally the group's own keys are compared and written. For
            // example, group G2 against a stored G3 gives INCORRECTO, the row is replaced and
            // ACTUALIZO is logged.
            Enumeradores.Registro registro = BuscarInscripcionAlumno(alumno, ref claveMateria, ref nombreMateria, ref claveGrupo);
            Enumeradores.Log log = ProcesarAlumnoInscrito(alumno, claveMateria, claveGrupo, registro);
            if (log != Enumeradores.Log.SIN_INSCRIPCION && log != Enumeradores.Log.SIN_MODIFICACION)
                GuardaLogInscripciones(alumno, claveMateria, claveGrupo, log);
            ActualizaDgvAlumnosActualizados.Invoke(alumno, nombreMateria, claveGrupo, log);
        }

        /// <summary>
        /// The logged subject and group are those of the clashing non-English group, not of the
        /// English group.
        /// </summary>
        private void ActualizarAlumnoEmpalmado(Alumno alumno, string nombreMateria, string claveMateria, string claveGrupo)
        {
            Enumeradores.Log log = Enumeradores.Log.EMPALME;
            AlumnosEmpalmados += "Alumno " + alumno.ClaveUnica + ":> la materia (" + claveMateria + ") " + nombreMateria + ", se empalma con: INGLES " + Environment.NewLine;
            GuardaLogInscripciones(alumno, claveMateria, claveGrupo, log);
            ActualizaDgvAlumnosActualizados.Invoke(alumno, "", claveGrupo, log);
        }

        private Enumeradores.Log ProcesarAlumnoInscrito(Alumno alumno, string claveMateria, string claveGrupo, Enumeradores.Registro registro)
        {
            // SIN_INSCRIPCION stays only for a Registro value outside the three handled cases.
            Enumeradores.Log log = Enumeradores.Log.SIN_INSCRIPCION;
            switch (registro)
            {
                case Enumeradores.Registro.NO_EXISTE:
                    AgregarInscripcion(alumno, claveMateria, claveGrupo);
                    log = Enumeradores.Log.INSERTO;
                    break;
                case Enumeradores.Registro.INCORRECTO:
                    ActualizarInscripcion(alumno, claveMateria, claveGrupo);
                    log = Enumeradores.Log.ACTUALIZO;
                    break;
                case Enumeradores.Registro.EXISTE:
                    log = Enumeradores.Log.SIN_MODIFICACION;
                    break;
            }
            return log;
        }

        private Enumeradores.Log ProcesarAlumnoNoInscrito(Alumno alumno, Enumeradores.Registro registro)
        {
            Enumeradores.Log log = Enumeradores.Log.SIN_INSCRIPCION;
            // Both EXISTE and INCORRECTO lead to removal, so any stored registration is deleted.
            // Only NO_EXISTE leaves the data untouched.
            if (registro != Enumeradores.Registro.NO_EXISTE)
            {
                EliminarInscripcion(alumno);
                log = Enumeradores.Log.ELIMINO;
            }
            return log;
        }

        /// <summary>
        /// The order matters: the delete is keyed only on the student's ClaveUnica, so it clears
        /// the old rows before the single new row is inserted.
        /// </summary>
        private void ActualizarInscripcion(Alumno alumno, string claveMateria, string claveGrupo)
        {
            EliminarInscripcion(alumno);
            AgregarInscripcion(alumno, claveMateria, claveGrupo);
        }

        private void AgregarInscripcion(Alumno alumno, string claveMateria, string claveGrupo)
        {
            DatabaseHelper.InsertaInscripcionIngles(alumno, claveMateria, claveGrupo);
        }

        private void EliminarInscripcion(Alumno alumno)
        {
            DatabaseHelper.EliminaInscripcionIngles(alumno.ClaveUnica);
        }

        private Enumeradores.Registro BuscarInscripcionAlumno(Alumno alumno, ref string claveMateria, ref string nombreMateria, ref string claveGrupo)
        {
            DataTable dtRegistros = new DataTable();
            DatabaseHelper.CargaInscripcionIngles(alumno.ClaveUnica, ref dtRegistros);
            // More than one row counts as INCORRECTO without any comparison. Only a single row is
            // compared field by field.
            if (dtRegistros?.Rows.Count == 0)
                return Enumeradores.Registro.NO_EXISTE;
            else if (dtRegistros?.Rows.Count > 1)
                return Enumeradores.Registro.INCORRECTO;
            else
                return ComparaInscripcion(alumno, ref claveMateria, ref nombreMateria, ref claveGrupo, dtRegistros);
        }

        private Enumeradores.Registro ComparaInscripcion(Alumno alumno, ref string claveMateria, ref string nombreMateria, ref string claveGrupo, DataTable dtRegistros)
        {
            // Convert.ToString turns DBNull into "", so a stored null key compares as an empty
            // string.
            string materiaRegistrada = Convert.ToString(dtRegistros.Rows[0]["clave_materia"]);
            string grupoRegistrado = Convert.ToString(dtRegistros.Rows[0]["clave_grupo"]);
            string nombreRegistrado = Convert.ToString(dtRegistros.Rows[0]["nombre"]);
            // Empty keys mean the caller has no target group. Adopting the stored keys makes the
            // test below pass, and it fills the out values used for logging.
            if (claveMateria == "" && claveGrupo == "")
            {
                claveMateria = materiaRegistrada;
                claveGrupo = grupoRegistrado;
                nombreMateria = nombreRegistrado;
            }
            if (claveMateria != materiaRegistrada || claveGrupo != grupoRegistrado)
                return Enumeradores.Registro.INCORRECTO;
            else
                return Enumeradores.Registro.EXISTE;
        }

        /// <summary>
        /// The loop does not stop at the first clash: each clashing group is logged, reported and
        /// appended to the clash text on its own, and the result is true if any group clashed.
        /// </summary>
        public bool ExisteEmpalme(Alumno alumno, Horario horarioIngles, List<Grupo> GruposMaterias)
        {
            bool empalme = false;
            foreach (Grupo grupoMateria in GruposMaterias)
            {
                Horario horarioMateria = grupoMateria.Horario;
                bool hayEmpalmeEnMateria = ExisteEmpalmeEnMateria(horarioIngles, horarioMateria);
                if (hayEmpalmeEnMateria)
                {
                    ActualizarAlumnoEmpalmado(alumno, grupoMateria.NombreMateria, grupoMateria.ClaveMateria, grupoMateria.ClaveGrupo);
                    empalme = true;
                }
            }
            return empalme;
        }

        private bool ExisteEmpalmeEnMateria(Horario horarioIngles, Horario horarioMateria)
        {
            // Days are numbered from 1, and only as many days as the English schedule's DiasHora
            // holds are checked. The first day that clashes ends the search.
            for (int i = 0; i < horarioIngles.DiasHora.Count; i++)
            {
                bool empalmeEnDia = ExisteEmpalmeEnDia(i + 1, horarioIngles, horarioMateria);
                if (empalmeEnDia)
                    return true;
            }
            return false;
        }

        private bool ExisteEmpalmeEnDia(int dia, Horario horarioIngles, Horario horarioMateria)
        {
            DateTime inicioIngles;
            DateTime finIngles;
            DateTime inicioMateria;
            DateTime finMateria;
            // A day counts only when both schedules yield start and end times for it. The && means
            // the subject's times are not read if the English day fails.
            if (horarioIngles.ConvierteHoraDia(dia, out inicioIngles, out finIngles) && horarioMateria.ConvierteHoraDia(dia, out inicioMateria, out finMateria))
            {
                return ComparaHoras(inicioIngles, finIngles, inicioMateria, finMateria);
            }
            return false;
        }

        /// <summary>
        /// The third test catches English starting inside the other class: 9:00–10:00 against
        /// 8:30–9:30 clashes, since 9:00 &gt; 8:30 and 9:00 &lt; 9:30.
        /// </summary>
        private bool ComparaHoras(DateTime inicioIngles, DateTime finIngles, DateTime inicioMateria, DateTime finMateria)
        {
            // Comparisons are strict. English 8:00–9:00 against 8:30–10:00 is a clash, because
            // 8:00 < 8:30 and 9:00 > 8:30, and so is any class that starts at the same hour.
            // Against 9:00–10:00 it is not, because touching ends do not overlap.
            return (inicioIngles == inicioMateria) || (inicioIngles < inicioMateria && finIngles > inicioMateria)
                || ((inicioIngles > inicioMateria && inicioIngles < finMateria));
        }

        private void GuardaLogInscripciones(Alumno alumno, string claveMateria, string claveGrupo, Enumeradores.Log log)
        {
            // Any Log value not listed keeps action "0" and an empty comment. Callers never pass
            // SIN_INSCRIPCION or SIN_MODIFICACION here.
            string accion = "0";
            string comentario = "";
            switch (log)
            {
                case Enumeradores.Log.INSERTO:
                    accion = "3";
                    break;
                case Enumeradores.Log.ELIMINO:
                    accion = "4";
                    break;
                // A group change is logged with the same action code as an insert, so the comment
                // text is the only thing that tells them apart.
                case Enumeradores.Log.ACTUALIZO:
                    accion = "3";
                    comentario = "CASO: CAMBIO DE GRUPO";
                    break;
                case Enumeradores.Log.EMPALME:
                    accion = "9";
                    comentario = "CASO: EMPALME CON INGLES";
                    break;
            }
            DatabaseHelper.InsertaLog(alumno, claveMateria, claveGrupo, accion, comentario);
        }

        public string RetornaTextoEmpalmes()
        {
            return AlumnosEmpalmados;
        }
    }
}
