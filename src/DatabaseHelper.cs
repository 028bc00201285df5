/*
 * Static data-access layer over SQL Server for placing students into English groups. It loads
 * reference data into the shared static Informacion class: faculty, current cycle and period, a
 * career and plan, semester dates and the English subjects. It then reads and writes group
 * schedules in ProfesoresMateriasHorario, enrolments in AlumnosInscripciones, and rows in
 * LogInscripciones, all through ConsultaDatos. Each call opens its own connection and no
 * transaction spans calls, so a multi-step operation that fails midway keeps the rows it already
 * wrote. CADENA_CONEXION must be set first, and CalculaCicloPeriodo must run before any query that
 * reads ClaveCicloEscolar or Periodo. The initial Carga loaders catch exceptions into a ref
 * string; the rest let them propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Principal;
using Newtonsoft.Json;
using ActualizaGruposDeIngles.Objects;

namespace ActualizaGruposDeIngles
{
    /// <summary>
    /// Holds no state of its own apart from the connection string. Every query reads or writes the
    /// static Informacion members, so their values at call time decide which cycle, period and
    /// subjects a statement touches.
    /// </summary>
    internal static class DatabaseHelper
    {
        /// <summary>
        /// Must be assigned before any query runs; with the empty default, SqlConnection.Open
        /// throws because the connection string is not initialised.
        /// </summary>
        internal static String CADENA_CONEXION { get; set; } = "";
        
        #region Métodos en general
        /// <summary>
        /// Runs the text as given with no parameters, so any value concatenated into txt_consulta
        /// goes straight into the SQL. Rows are appended to the caller's table, which is not
        /// cleared here. It hands on to the parameterised variant with none, whose using blocks
        /// release the connection even when Open or Fill throws.
        /// </summary>
        internal static void ConsultaDatos(ref DataTable consulta, String txt_consulta)                // Ejecución de consultas
        {
            ConsultaDatos(ref consulta, txt_consulta, new SqlParameter[0]);
        }
        /// <summary>
        /// Every query in this class ends here, including INSERT and DELETE statements. For those,
        /// Fill still executes the command but receives no result set, so the table passed in stays
        /// as it was and serves only as a throwaway argument.
        /// </summary>
        internal static void ConsultaDatos(ref DataTable consulta, String txt_consulta, params SqlParameter[] parametros)   // Ejecución de consultas con parámetros
        {
            using (SqlConnection conn = new SqlConnection(CADENA_CONEXION))
            using (SqlCommand comando = new SqlCommand(txt_consulta, conn))
            {
                // The parameters join this command's collection. A SqlParameter can belong to only
                // one collection at a time, which is why callers build fresh ones with Parametro
                // for every call instead of reusing instances.
                comando.Parameters.AddRange(parametros);
                conn.Open();
                using (SqlDataAdapter Adaptador = new SqlDataAdapter(comando))
                {
                    // Fill appends rows to whatever the table already holds. On an empty table it
                    // also creates the columns from the result set; on a reused table it matches
                    // columns by name.
                    Adaptador.Fill(consulta);
                }
            }
        }
        /// <summary>
        /// Builds an input parameter from a string. Null becomes the empty string, because a
        /// parameter whose Value is null counts as not supplied and SQL Server rejects the command.
        /// The column therefore receives '' rather than NULL.
        /// </summary>
        private static SqlParameter Parametro(string nombre, string valor)                             // Crea un parámetro de texto para las consultas
        {
            return new SqlParameter(nombre, valor ?? "");
        }
        #endregion

        #region Calculo y carga de datos previos necesarios(Dependencia, Carrera, Plan, Materias) 

        /// <summary>
        /// Only the first row of dbo.Facultad is read. If the table is empty, Rows[0] throws; the
        /// catch copies the message into errror and leaves the Informacion values unchanged. On
        /// success errror is never written.
        /// </summary>
        internal static void CargaDatosZALTANO(ref string errror)                                           // Carga los datos de la federación
        {
            try
            {
                DataTable resultado = new DataTable();
                ConsultaDatos(ref resultado,@"SELECT nombre,clave_zaltano FROM dbo.Facultad");                        //Consulta para obtener el ID de la dependencia
                Informacion.IdDependencia = resultado.Rows[0]["clave_zaltano"].ToString();  
                // The name is trimmed and then each hyphen becomes a space, so " A-B " ends up as
                // "A B".
                Informacion.NombreDependencia = resultado.Rows[0]["nombre"].ToString().Trim().Replace('-',' ');
            }
            catch (System.Exception error)
            {
                errror = error.Message;
            }
        }
        /// <summary>
        /// Derives the school cycle from the local clock. For a date in July through December of
        /// year Y, Periodo is "S1" and ClaveCicloEscolar is "Y-(Y+1)". For January through June of
        /// year Y, Periodo is "S2" and the cycle is "(Y-1)-Y". Both halves of one school year
        /// therefore share the same cycle key.
        /// </summary>
        internal static void CalculaCicloPeriodo()                                                      //Función para calcular el ciclo escolar y periodo.
        {
            DateTime today = DateTime.Now;
            Informacion.Periodo = today.Month >= 7 ? "S1" : "S2";

            Informacion.ClaveCicloEscolar = (Informacion.Periodo == "S1") ?
                (today.Year + "-" + (today.Year+1).ToString()) : 
                ((today.Year - 1).ToString() + "-" + today.Year);
        }
        internal static string RetornaTextoCicloPeriodo()                                               // Regresa el ciclo escolar y el periodo en un texto para mostrar en formulario
        {
            // Reports the calendar year in which the months fall. S1 takes the first year of the
            // cycle key and S2 the second. A key with no hyphen gives a single-element array, so
            // the S2 branch throws on index 1.
            return Informacion.Periodo == "S1" ? "AGO-DIC " + Informacion.ClaveCicloEscolar.Split('-')[0] : "ENE-JUN " + Informacion.ClaveCicloEscolar.Split('-')[1];
        }
        /// <summary>
        /// Picks a single career and plan. The candidates are careers with a current plan
        /// (plan_vigente = '1') that list any of the English subjects in MateriasxPlanEstudio.
        /// TOP(1) with the ORDER BY keeps the lowest career key and, within it, the highest plan
        /// key. For example, career "10" with plans "A" and "B" and career "20" yields "10","B". If
        /// there are no rows, Rows[0] throws and the message goes to errror.
        /// </summary>
        internal static void CargaDatosCarreraPlan(ref string errror)                                   // Carga los datos de Carrera y Plan de Estudios
        {
            try
            {
                DataTable resultado = new DataTable();
                // The returned text is spliced verbatim between the parentheses of IN, so it must
                // already be a valid SQL value list.
                string textoMaterias = Informacion.RetornarTextoMaterias();
                string consulta = @"
                SELECT TOP(1)
                    C.clave_carrera,
                    PE.clave_plan_estudios
                FROM
                    Carreras C
                INNER JOIN PlanesEstudios PE ON C.clave_carrera = PE.clave_carrera 
                WHERE 
	                PE.plan_vigente = '1'
	                AND C.clave_carrera IN
	                (
		                SELECT DISTINCT clave_carrera
		                FROM MateriasxPlanEstudio
		                WHERE clave_materia IN(" + textoMaterias + @")
	                )
                ORDER BY
                    C.clave_carrera,
                    PE.clave_plan_estudios DESC";
                ConsultaDatos(ref resultado, consulta);
                Informacion.ClaveCarrera = resultado.Rows[0]["clave_carrera"].ToString();
                Informacion.ClavePlanEstudio = resultado.Rows[0]["clave_plan_estudios"].ToString();
            }
            catch (System.Exception error)
            {
                errror = error.Message;
            }
        }
        internal static void CargaInicioFinSemestre(ref string errror)                                  //  Carga la fecha de inicio y fin del semestre seleccionado previamente
        {
            try
            {
                // Style 103 renders the dates as dd/mm/yyyy text. AgregarGrupoIngles converts
                // these strings back with the same style 103, so the two formats must stay in
                // step.
                string textoQuery = @" 
                SELECT 
                    clave_ciclo_escolar, 
                    periodo, 
                    CONVERT(VARCHAR, inicio_semestre, 103) AS inicio_semestre, 
                    CONVERT(VARCHAR, fin_semestre, 103) AS fin_semestre 
                FROM 
                    dbo.CiclosEscolares 
                WHERE
                    clave_ciclo_escolar = '" + Informacion.ClaveCicloEscolar + @"'
                    AND periodo = '" + Informacion.Periodo + "' ";
                DataTable resultado = new DataTable();
                ConsultaDatos(ref resultado, textoQuery);
                // When no row matches the current cycle and period, the semester dates keep their
                // previous values and no error is reported.
                if (resultado.Rows.Count > 0)
                {
                    Informacion.InicioSemestre = resultado.Rows[0]["inicio_semestre"].ToString();
                    Informacion.FinSemestre = resultado.Rows[0]["fin_semestre"].ToString();
                }
            }
            catch (System.Exception error)
            {
                errror = error.Message;
            }
        }
        internal static void CargaUsuario(ref FileSystemWatcher fileSystemWatcher)                      // Carga el nombre del usuario, para guardar el archivo de log.
        {
            Informacion.Usuario = WindowsIdentity.GetCurrent().Name;
            string[] usuario = Informacion.Usuario.Split('\\');
            Informacion.Usuario = usuario[1];
            try
            {
                // Assigning a directory that does not exist to FileSystemWatcher.Path throws an
                // ArgumentException. The catch then tries the profile folder named "user.DOMAIN".
                // That second assignment is not guarded, so if it also fails the exception reaches
                // the caller.
                fileSystemWatcher.Path = @"C:\Users\" + Informacion.Usuario + @"\Documents";
            }
            catch
            {
                fileSystemWatcher.Path = @"C:\Users\" + Informacion.Usuario + '.' + usuario[0] + @"\Documents";
            }
            // QuienModifico is what InsertaLog writes into the modifico column. When claveAlumno
            // equals the empty string, the fixed process label is used; otherwise the Windows user
            // name is used.
            Informacion.QuienModifico = Informacion.claveAlumno == "" ? "Sistema-Proceso Verificador" : Informacion.Usuario;
        }
        internal static void CargaMaterias(ref string errror)                                          // Carga las materias de inglés
        {
            try
            {
                // Selects each distinct subject in area '4' that appears in at least one current
                // plan. DISTINCT applies to the pair of key and name.
                string textoQuery = @"SELECT DISTINCT
	                                 M.clave_materia
                                    ,M.nombre
                                 FROM 
	                                 Materias M
	                                 INNER JOIN MateriasxPlanEstudio MPE ON M.clave_materia = MPE.clave_materia
	                                 INNER JOIN PlanesEstudios PE ON PE.clave_carrera = MPE.clave_carrera 
							                                     AND PE.clave_plan_estudios = MPE.clave_plan_estudios
								                                 AND PE.plan_vigente = '1'
                                 WHERE 
	                                  M.clave_area = '4'";
                DataTable resultado = new DataTable();
                ConsultaDatos(ref resultado, textoQuery);
                // When the query returns nothing, the previous MateriasIngles set is kept rather
                // than emptied.
                if (resultado.Rows.Count > 0)
                {
                    // A fresh set replaces the old one on each successful load, so subjects that
                    // have dropped out of the query no longer remain.
                    Informacion.MateriasIngles = new HashSet<Materia>();
                    // Nivel is simply the 1-based position in query order; there is no ORDER BY,
                    // so the numbering can vary between runs. Materia does not override equality,
                    // so the HashSet does not remove duplicates by key.
                    short cont = 1;
                    foreach (DataRow row in resultado.Rows)
                    {
                        string clave = row["clave_materia"].ToString();
                        string nombre = row["nombre"].ToString();
                        // The short counter widens to the int constructor argument, so the first
                        // row gets 1, the second 2, and so on.
                        Informacion.MateriasIngles.Add(new Materia(clave, nombre, cont));
                        cont++;
                    }
                }
            }
            catch (System.Exception error)
            {
                errror = error.Message;
            }
        }
        /// <summary>
        /// Appends the subject's name rows to the caller's table without clearing it. An unknown
        /// key adds no rows.
        /// </summary>
        internal static void RetornaNombreMateria(string claveMateria,ref DataTable dt)                 // Retorna la información correspondiente a una materia
        {
            string textoMaterias = @"SELECT nombre
                                 FROM Materias
                                 WHERE clave_materia = @claveMateria";
            ConsultaDatos(ref dt, textoMaterias, Parametro("@claveMateria", claveMateria));
        }
        #endregion

        #region Base de datos de los grupos

        /// <summary>
        /// Returns the current offering of English groups for the cycle and period.
        /// AgregarGrupoIngles stores one row per day, so a group meeting on three days appears
        /// three times. Each row carries its own days and hours.
        /// </summary>
        internal static void CargaGruposInglesBD(ref DataTable dt)                                      //Retorna los grupos de inglés ofertados actuales
        {
            string textoMaterias = Informacion.RetornarTextoMaterias();
            string textoQuery = @" 
             SELECT 
                PMH.clave_materia, 
                M.nombre,
                PMH.clave_grupo, 
                PMH.clave_salon,
	            PMH.rpe_profesor,
                PMH.dias, 
                PMH.hora_inicio, 
                PMH.hora_final,
                PMH.modular
             FROM 
                ProfesoresMateriasHorario PMH
             INNER JOIN
                Materias M ON PMH.clave_materia = M.clave_materia
             WHERE
                PMH.clave_ciclo_escolar = '" + Informacion.ClaveCicloEscolar + @"'
                AND PMH.periodo = '" + Informacion.Periodo + @"' 
                AND PMH.clave_materia IN(" + textoMaterias + ")";
            // Clearing the rows but keeping the columns stops repeated calls from piling up rows.
            // Fill then matches the existing columns by name.
            dt.Rows.Clear();
            ConsultaDatos(ref dt, textoQuery);
        }
        /// <summary>
        /// Inserts a placeholder classroom named 'ZALTANO-' plus the key, with zero capacity, only
        /// when no row with that key exists. A second call with the same key inserts nothing. A
        /// null ClaveSalon is stored as '' by Parametro.
        /// </summary>
        internal static void AgregaSalon(Grupo grupo)                                                   // Agrega un nuevo salon
        {
            DataTable dt = new DataTable();
            string textoQuery = @"INSERT INTO salones 
                                 (
                                  clave_salon, 
                                  nombre,
                                  capacidad,
                                  clave_edificio,
                                  clave_piso,
                                  ubicacion, 
                                  tipo_aula,
                                  activa, 
                                  control_de_acceso
                                 ) 
                                 SELECT 
                                    @claveSalon, 
                                    'ZALTANO-' + @claveSalon,
                                    0,
                                    NULL, 
                                    NULL, 
                                    'ZALTANO',
                                    0,
                                    0,
                                    0
                                 WHERE NOT EXISTS(
                                     SELECT 1 FROM salones WHERE clave_salon = @claveSalon
                                 ); ";
            ConsultaDatos(ref dt, textoQuery, Parametro("@claveSalon", grupo.ClaveSalon));
        }
        /// <summary>
        /// Ensures the teacher exists first, then expands the group's Horario into parallel per-day
        /// arrays. It inserts one ProfesoresMateriasHorario row per day, each built from the same
        /// index i of the three arrays. Because every INSERT is a separate call, a failure on a
        /// later day leaves the earlier days' rows in place.
        /// </summary>
        internal static void AgregarGrupoIngles(Grupo grupo)                                            // Agrega un grupo nuevo
        {
            DataTable dt = new DataTable();
            // Empty placeholders only; GeneraInformacionParaInsertar replaces all three with
            // arrays sized to the number of days in Horario.
            string[] edificios = new string[0];
            string[] horas = new string[0];
            string[] dias = new string[0];
            // Runs before any insert, so a teacher lookup that throws stops the method before any
            // schedule row is written.
            ValidaProfesor(grupo.RpeProfesor);
            // The three arrays come back in the dictionary's key order. dias holds the database
            // day name, horas the raw hour text and edificios the group's ClaveSalon for every
            // entry.
            grupo.GeneraInformacionParaInsertar(ref horas, ref dias, ref edificios);
            for (int i = 0; i < dias.Length; i++)
            { 
                // Each hour string is split on '-'. For example, "07:00-08:00" gives "07:00" and
                // "08:00", and Trim removes any spaces around the hyphen. A value without a hyphen
                // has no index 1, so building the parameters throws.
                string[] datosTime = horas[i].Split('-');
                // Called once per day with the same room. After the first call the NOT EXISTS
                // guard makes it insert nothing.
                AgregaSalon(grupo);
                // Besides the group's own data, the row takes its career, plan and semester dates
                // from Informacion. The semester dates are the dd/mm/yyyy strings from
                // CargaInicioFinSemestre, parsed with style 103. The remaining columns get fixed
                // literals.
                string textoQuery = @" INSERT INTO dbo.ProfesoresMateriasHorario(
                         rpe_profesor,
                         clave_materia, 
                         clave_grupo,  
                         clave_ciclo_escolar, 
                         periodo,  
                         clave_salon, 
                         dias,
                         hora_inicio, 
                         hora_final, 
                         clave_materia_estatus, 
                         clave_carrera_materia, 
                         capacidad, 
                         clave_paquete,  
                         capacidad_intermedia, 
                         id_motivo_disponibilidad, 
                         rpe_profesor_sustituye,  
                         fecha_modificacion,  
                         clave_plan_estudios,  
                         firma,  
                         id_idioma_materia, 
                         vigencia_inicial,  
                         vigencia_final, 
                         clave_nombramiento, 
                         clave_percepcion,  
                         justificacion_siia, 
                         enviar_a_nomina,
                         modular
                         ) 
                         VALUES( 
                         @rpeProfesor
                         ,@claveMateria
                         ,@claveGrupo
                         ,@cicloEscolar
                         ,@periodo
                         ,@claveSalon
                         ,@dias
                         ,@horaInicio
                         ,@horaFinal
                         ,1
                         ,@claveCarrera
                         ,20
                         ,'00'
                         ,20
                         ,3011
                         ,0
                         ,GETDATE()
                         ,@clavePlanEstudio
                         ,0
                         ,1
                         ,CONVERT (DATETIME, @inicioSemestre, 103)
                         ,CONVERT (DATETIME, @finSemestre, 103)
                         ,10
                         ,1
                         ,0
                         ,0
                         ,0
                         ); ";
                ConsultaDatos(ref dt, textoQuery,
                    Parametro("@rpeProfesor", grupo.RpeProfesor),
                    Parametro("@claveMateria", grupo.ClaveMateria),
                    Parametro("@claveGrupo", grupo.ClaveGrupo),
                    Parametro("@cicloEscolar", Informacion.ClaveCicloEscolar),
                    Parametro("@periodo", Informacion.Periodo),
                    Parametro("@claveSalon", edificios[i]),
                    Parametro("@dias", dias[i]),
                    Parametro("@horaInicio", datosTime[0].Trim()),
                    Parametro("@horaFinal", datosTime[1].Trim()),
                    Parametro("@claveCarrera", Informacion.ClaveCarrera),
                    Parametro("@clavePlanEstudio", Informacion.ClavePlanEstudio),
                    Parametro("@inicioSemestre", Informacion.InicioSemestre),
                    Parametro("@finSemestre", Informacion.FinSemestre));
            }
        }
        /// <summary>
        /// Removes every day row of one group in the current cycle and period. Calling
        /// AgregarGrupoIngles afterwards therefore rebuilds the group's days from scratch.
        /// Enrolment rows in AlumnosInscripciones are not touched.
        /// </summary>
        internal static void EliminarGrupo(string claveMateria,string claveGrupo)                       // Elimina un grupo de la base de datos, para actualizarlo o porque se deshizo
        {
            DataTable dt = new DataTable();
            string textoQuery = @"DELETE FROM 
                ProfesoresMateriasHorario 
                WHERE 
                    clave_ciclo_escolar = @cicloEscolar
                    AND periodo = @periodo
                    AND clave_materia = @claveMateria
                    AND clave_grupo = @claveGrupo";
            ConsultaDatos(ref dt, textoQuery,
                Parametro("@cicloEscolar", Informacion.ClaveCicloEscolar),
                Parametro("@periodo", Informacion.Periodo),
                Parametro("@claveMateria", claveMateria),
                Parametro("@claveGrupo", claveGrupo));
        }
        /// <summary>
        /// A group counts as empty when no enrolment row matches it in the same cycle and period;
        /// the LEFT JOIN leaves clave_unica null, so COUNT is 0. Only English subjects are
        /// considered, and the DELETE removes only those groups' rows in the cycle and period.
        /// </summary>
        internal static void EliminarGruposVacios()                                                     // Elimina todos los grupos vacíos de inglés
        {
            DataTable dt = new DataTable();
            string textoMaterias = Informacion.RetornarTextoMaterias();
            // Worked case: English subject X, group G1, with two day rows and no enrolments. The
            // LEFT JOIN yields two rows with null clave_unica, COUNT gives 0, the pair (X, G1)
            // lands in the CTE, and the DELETE removes both day rows. The INNER JOIN on Materias
            // leaves out schedule rows whose subject has no Materias row.
            string textoQuery = @"WITH GruposVacios AS
                                 (
	                               SELECT    
	                                    PMH.clave_materia, 
	                                    PMH.clave_grupo
                                    FROM
	                                    ProfesoresMateriasHorario PMH
	                                    LEFT JOIN AlumnosInscripciones AI ON PMH.clave_ciclo_escolar = AI.clave_ciclo_escolar
							                                      AND PMH.periodo = AI.periodo
							                                      AND PMH.clave_materia = AI.clave_materia
							                                      AND PMH.clave_grupo = AI.clave_grupo
	                                    INNER JOIN Materias M ON M.clave_materia = PMH.clave_materia
                                    WHERE
	                                    PMH.clave_ciclo_escolar = '" + Informacion.ClaveCicloEscolar + @"'
	                                    AND PMH.periodo = '" + Informacion.Periodo + @"'
	                                    AND PMH.clave_materia IN (" + textoMaterias + @")
                                    GROUP BY
	                                    PMH.clave_materia, 
	                                    PMH.clave_grupo
                                    HAVING
	                                    COUNT(AI.clave_unica) = 0
                                 )
                                 DELETE
                                 FROM ProfesoresMateriasHorario
                                 WHERE
                                  clave_ciclo_escolar = '" + Informacion.ClaveCicloEscolar + @"'
	                                 AND periodo = '" + Informacion.Periodo + @"'
	                                 AND EXISTS
	                                 (
		                                 SELECT 1 
		                                 FROM GruposVacios GV
		                                 WHERE
		                                 ProfesoresMateriasHorario.clave_materia = GV.clave_materia
		                                 AND ProfesoresMateriasHorario.clave_grupo = GV.clave_grupo
	                                 )";
            ConsultaDatos(ref dt, textoQuery);
        }
        /// <summary>
        /// The SELECT has no FROM, so it returns exactly one row holding 1 or 0. Convert.ToBoolean
        /// maps 1 to true. When the row holds 0, the teacher is fetched from the external service
        /// and inserted.
        /// </summary>
        internal static void ValidaProfesor(string rpe)                                                 // Valida que el profesor exista
        {
            DataTable dt = new DataTable();
            string textoQuery = @" SELECT 
                                    CASE 
                                        WHEN EXISTS (
                                            SELECT 1 
                                            FROM Profesores 
                                            WHERE rpe_profesor = @rpe
                                        ) THEN 1
                                        ELSE 0
                                    END AS ProfesorExiste";
            ConsultaDatos(ref dt, textoQuery, Parametro("@rpe", rpe));
            if ( dt.Rows.Count <= 0 || !Convert.ToBoolean(dt.Rows[0][0]))
            {
                AgregarProfesor(rpe);
            }
        }
        /// <summary>
        /// The deserialised result is tested by type. A List&lt;Profesor&gt; leads to inserting its
        /// first element. A MensajeZALTANO throws only when EsErrorFatal is true. Any other result,
        /// including a non-fatal message, returns without inserting, and the caller's group insert
        /// carries on. An empty list makes profesores[0] throw.
        /// </summary>
        internal static void AgregarProfesor(string rpe)                                                //  Se manda a llamar cuando no se encontro al profesor en la BD, se pide a ZALTANO el profesor y se mete a la BD
        {
            cServicioZALTANO servicioZALTANO = new cServicioZALTANO(Informacion.Prueba);
            string respuesta = servicioZALTANO.Maestro(rpe);
            object mensaje = servicioZALTANO.DeserializarJson<List<Profesor>>(respuesta);
            if (mensaje is List<Profesor> profesores)
            {
                DataTable dt = new DataTable();
                Profesor p = profesores[0];
                // This cleans the name fields and strips leading zeros from Rpe, so a service
                // value of "00123" is stored as "123".
                p.CorregirInformacion();
                // The rpe is written both to rpe_profesor and to clave_habitat. Sex, hours, grade,
                // entity and modifying-user columns get fixed literals.
                string textoQuery = @" INSERT INTO Profesores
                                      (
	                                       rpe_profesor
	                                      ,nombre
	                                      ,apellido_paterno
	                                      ,apellido_materno
	                                      ,sexo
                                          ,horas_periodo1
	                                      ,horas_periodo2
	                                      ,clave_habitat
	                                      ,clave_grado
	                                      ,clave_entidad
	                                      ,clave_subentidad
	                                      ,id_usuario_modifica
                                      )
                                      VALUES
                                      (
                                         @rpe
                                        ,@nombre
                                        ,@apellidoPaterno
                                        ,@apellidoMaterno
                                        ,'F'
                                        ,'0'
                                        ,'0'
                                        ,@rpe
                                        ,'L'
                                        ,'755'
                                        ,'755'
                                        ,'0'
                                      )";
                ConsultaDatos(ref dt, textoQuery,
                    Parametro("@rpe", p.Rpe),
                    Parametro("@nombre", p.Nombre),
                    Parametro("@apellidoPaterno", p.ApellidoPaterno),
                    Parametro("@apellidoMaterno", p.ApellidoMaterno));
            }
            else if (mensaje is MensajeZALTANO mensajeError)
            {
                // The exception carries no message, so a caller reading error.Message gets only
                // the default text.
                if (mensajeError.EsErrorFatal()) throw new Exception();
            }
        }
        #endregion

        #region Carga de alumnos
        /// <summary>
        /// Reads only active career rows of the student in Informacion.claveAlumno. A student with
        /// several active careers yields several rows, and they are appended to the caller's table.
        /// </summary>
        internal static void CargaUnAlumnoIngles(ref DataTable dt)                                     // Carga los datos de un solo alumno, para actrualizar en ELRARIA
        {
            string textoQuery = @" SELECT 
                                     clave_unica
                                    ,clave_carrera
                                    ,clave_plan_estudios
                                    ,generacion
                                  FROM AlumnosCarreras 
                                  WHERE 
                                     clave_unica = @claveUnica
                                     AND activo = 1";
            ConsultaDatos(ref dt, textoQuery, Parametro("@claveUnica", Informacion.claveAlumno));
        }
        internal static void CargaAlumnosIngles(ref DataTable dt, List<string> clavesUnicas)           // Carga los datos de los alumnos a los que se les pondrá o quitará inglés
        {
            // Builds a quoted literal list by doubling single quotes and turning null into ''. For
            // example, ["A1","O'B"] becomes 'A1','O''B'. An empty list produces IN (), which SQL
            // Server rejects as a syntax error.
            string clavesString = string.Join(",",
                clavesUnicas.Select(c => "'" + (c ?? "").Replace("'", "''") + "'").ToArray());
            string textoQuery = @"SELECT  
                                    AC.clave_unica
                                    ,AC.clave_carrera
                                    ,AC.clave_plan_estudios
                                    ,AC.generacion
                             FROM AlumnosCarreras AC
                             WHERE
                                clave_unica IN (" + clavesString + @")
                                AND activo = 1";
            ConsultaDatos(ref dt, textoQuery);
        }
        /// <summary>
        /// Appends the student's enrolments in any English subject for the current cycle and
        /// period, with the subject name joined from Materias. No rows means the student holds no
        /// English enrolment this period.
        /// </summary>
        internal static void CargaInscripcionIngles(String claveUnica, ref DataTable dt)              // Se manda a llamar para ver si un alumno se encuentra inscrito en algún grupo de inglés
        {
            string textoMaterias = Informacion.RetornarTextoMaterias();
            string textoQuery = @"SELECT 
	                                 AI.clave_unica
	                                ,AI.clave_materia
                                    ,M.nombre
	                                ,AI.clave_grupo
                                FROM 
                                    AlumnosInscripciones  AI
                                    INNER JOIN Materias M ON M.clave_materia = AI.clave_materia
                                WHERE 
	                                AI.clave_unica = @claveUnica
	                                AND AI.clave_ciclo_escolar = @cicloEscolar
	                                AND AI.periodo = @periodo
	                                AND AI.clave_materia IN(" + textoMaterias + ")";
            ConsultaDatos(ref dt, textoQuery,
                Parametro("@claveUnica", claveUnica),
                Parametro("@cicloEscolar", Informacion.ClaveCicloEscolar),
                Parametro("@periodo", Informacion.Periodo));
        }
        /// <summary>
        /// Acts as an optional override. The two ref values change only when a pre-enrolment row
        /// exists for the student, cycle, period and subject; otherwise the caller's defaults stay.
        /// With several rows only the first is used. A NULL column becomes the empty string,
        /// because Convert.ToString maps DBNull to "".
        /// </summary>
        internal static void CargaPreinscripcionIngles(Alumno alumno, string claveMateria, ref string numOportunidad, ref string tipoModalidad)                                             // Retorna valores para el SP de inscribir grupos
        {
            DataTable dt = new DataTable();
            string textoQuery = @"SELECT    
                                      num_oportunidad, 
                                      id_tipo_modalidad    
                                FROM AlumnosPre_Inscripciones 
                                WHERE 
                                    clave_unica = @claveUnica
                                    AND clave_ciclo_escolar = @cicloEscolar
                                    AND periodo = @periodo
                                    AND clave_materia = @claveMateria";
            ConsultaDatos(ref dt, textoQuery,
                Parametro("@claveUnica", alumno.ClaveUnica),
                Parametro("@cicloEscolar", Informacion.ClaveCicloEscolar),
                Parametro("@periodo", Informacion.Periodo),
                Parametro("@claveMateria", claveMateria));
            // The null check on dt cannot be triggered here, since dt is created just above. The
            // method's behaviour rests on the row count alone.
            if (dt?.Rows.Count > 0)
            {
                numOportunidad = Convert.ToString(dt.Rows[0]["num_oportunidad"]);
                tipoModalidad = Convert.ToString(dt.Rows[0]["id_tipo_modalidad"]);
            }
        }
        internal static void InsertaInscripcionIngles(Alumno alumno, string claveMateria, string claveGrupo)    // Inscribe al alumno en el grupo seleccionado
        {
            DataTable dt = new DataTable();
            // Defaults used when the student has no pre-enrolment row; CargaPreinscripcionIngles
            // replaces them otherwise. Both travel as text parameters.
            string oportunidad = "1";
            string modalidad = "4";
            CargaPreinscripcionIngles(alumno,claveMateria, ref oportunidad, ref modalidad);
            // The student's career fills both clave_carrera_materia and cve_carrera, and the
            // subject key also fills clave_materia_revalidacion_normal. inscribio is a fixed label
            // here, unlike InsertaLog, which uses QuienModifico.
            string textoQuery = @"INSERT INTO AlumnosInscripciones
                              (
                                clave_unica, 
                                clave_grupo, 
                                clave_materia, 
                                clave_ciclo_escolar, 
                                periodo,
                                num_oportunidad, 
                                clave_carrera_materia, 
                                id_tipo_modalidad,
                                id_edo_inscripcion, 
                                cve_carrera, 
                                cve_plan_estudios,
                                activo,
                                fecha_inscripcion, 
                                modificado, 
                                inscribio,
                                generacion, 
                                clave_paquete,
                                id_tipo_electiva,
                                clave_materia_revalidacion_normal, 
                                inscribioxpaquete
                               )    
                               VALUES
                               (
                                  @claveUnica, 
                                  @claveGrupo, 
                                  @claveMateria, 
                                  @cicloEscolar, 
                                  @periodo, 
                                  @oportunidad, 
                                  @claveCarrera, 
                                  @modalidad, 
                                  1, 
                                  @claveCarrera, 
                                  @planDeEstudios, 
                                  1, 
                                  GETDATE(), 
                                  NULL, 
                                  'Sistema-Proceso Verificador', 
                                  @generacion, 
                                  'XX', 
                                  0, 
                                  @claveMateria, 
                                  0
                              );
                            ";
            ConsultaDatos(ref dt, textoQuery,
                Parametro("@claveUnica", alumno.ClaveUnica),
                Parametro("@claveGrupo", claveGrupo),
                Parametro("@claveMateria", claveMateria),
                Parametro("@cicloEscolar", Informacion.ClaveCicloEscolar),
                Parametro("@periodo", Informacion.Periodo),
                Parametro("@oportunidad", oportunidad),
                Parametro("@claveCarrera", alumno.ClaveCarrera),
                Parametro("@modalidad", modalidad),
                Parametro("@planDeEstudios", alumno.PlanDeEstudios),
                Parametro("@generacion", alumno.Generacion));
        }
        /// <summary>
        /// Deletes every English enrolment of the student in the current cycle and period, whatever
        /// the group. No rows matching is not an error.
        /// </summary>
        internal static void EliminaInscripcionIngles(string claveUnica)                                // Elimina la inscrupción de un alumno
        {
            DataTable dt = new DataTable();
            string textoMaterias = Informacion.RetornarTextoMaterias();
            string textoQuery = @"DELETE 
                                FROM AlumnosInscripciones 
                                WHERE 
                                 clave_ciclo_escolar = @cicloEscolar
                                 AND periodo = @periodo
                                 AND clave_unica = @claveUnica
                                 AND clave_materia IN(" + textoMaterias + ")";
            ConsultaDatos(ref dt, textoQuery,
                Parametro("@cicloEscolar", Informacion.ClaveCicloEscolar),
                Parametro("@periodo", Informacion.Periodo),
                Parametro("@claveUnica", claveUnica));
        }
        #endregion

        #region Funciones para cómputo de la creación de un grupo
        /// <summary>
        /// Returns the student's non-English timetable for the current cycle and period, one row
        /// per scheduled day, limited to schedule rows with status 1 or 2. The inner join drops
        /// enrolments that have no matching schedule row. Rows are appended to the caller's table.
        /// </summary>
        internal static void RetornarHorarioAlumno(string claveUnica, ref DataTable dt)                 // Retorna el horario del alumno actual para calcular si hay traslapes
        {
            string textoQuery = @"SELECT    
                                    M.clave_materia, 
	                                M.nombre,
                                    PMH.clave_grupo, 
                                    PMH.clave_salon,
                                    PMH.rpe_profesor,
	                                PMH.dias, 
                                    PMH.hora_inicio, 
                                    PMH.hora_final,
	                                PMH.modular

                                FROM 
                                    AlumnosInscripciones  AI
                                INNER JOIN ProfesoresMateriasHorario  PMH ON AI.clave_materia = PMH.clave_materia 
																			 AND AI.clave_grupo = PMH.clave_grupo 
																			 AND AI.clave_ciclo_escolar = PMH.clave_ciclo_escolar 
																			 AND AI.periodo = PMH.periodo 
                                INNER JOIN 
                                    Materias M ON AI.clave_materia = M.clave_materia
                                WHERE 
                                    AI.clave_unica = @claveUnica
                                    AND AI.clave_ciclo_escolar = @cicloEscolar
                                    AND AI.periodo = @periodo
                                    AND M.clave_materia NOT IN (" + Informacion.RetornarTextoMaterias() + @")
                                    AND PMH.clave_materia_estatus IN (1, 2)
                                ";
            ConsultaDatos(ref dt, textoQuery,
                Parametro("@claveUnica", claveUnica),
                Parametro("@cicloEscolar", Informacion.ClaveCicloEscolar),
                Parametro("@periodo", Informacion.Periodo));
        }
        #endregion

        #region Métodos de log
        /// <summary>
        /// Writes one audit row per call. The modifico column takes Informacion.QuienModifico, so
        /// CargaUsuario must have run first for it to hold a value. The cycle and period are
        /// written twice, once as the process values and once as the tramite values. The remaining
        /// identifiers are fixed literals.
        /// </summary>
        internal static void InsertaLog(Alumno alumno, string claveMateria, string claveGrupo, string idEstadoLog, string mensaje)    // Método que inserta un registro en la tabla de log para monitorear el proceso de generación de grupos.
        {
            DataTable dt = new DataTable();
            string textoQuery = @" INSERT INTO LogInscripciones
                                   (
                                    clave_unica,
                                    clave_materia, 
                                    fecha_hora, 
                                    clave_grupo, 
                                    clave_ciclo_escolar,
                                    periodo,
                                    id_estado_log,
                                    modifico, 
                                    error, 
                                    id_logaplicacion,
                                    id_logtipoproceso, 
                                    id_logtramite, 
                                    id_logproceso, 
                                    id_proceso, 
                                    clave_ciclo_escolar_tramite,
                                    periodo_tramite, 
                                    id_logcalendario, 
                                    clave_carrera, 
                                    clave_plan_estudios, 
                                    generacion, 
                                    dir, 
                                    maquina, 
                                    otros,
                                    id_logtipo_proceso
                                   )
                                   VALUES
                                   (
                                    @claveUnica, 
                                    @claveMateria, 
                                    GETDATE(), 
                                    @claveGrupo, 
                                    @cicloEscolar, 
                                    @periodo, 
                                    @idEstadoLog, 
                                    @quienModifico, 
                                    @mensaje, 
                                    2, 
                                    NULL,
                                    0, 
                                    2, 
                                    '1', 
                                    @cicloEscolar, 
                                    @periodo, 
                                    NULL, 
                                    @claveCarrera, 
                                    @planDeEstudios, 
                                    @generacion, 
                                    NULL, 
                                    NULL, 
                                    NULL,
                                    NULL
                                   )";
            // The mensaje text goes into the error column, and the student's career, plan and
            // generation come from the Alumno object rather than from Informacion.
            ConsultaDatos(ref dt, textoQuery,
                Parametro("@claveUnica", alumno.ClaveUnica),
                Parametro("@claveMateria", claveMateria),
                Parametro("@claveGrupo", claveGrupo),
                Parametro("@cicloEscolar", Informacion.ClaveCicloEscolar),
                Parametro("@periodo", Informacion.Periodo),
                Parametro("@idEstadoLog", idEstadoLog),
                Parametro("@quienModifico", Informacion.QuienModifico),
                Parametro("@mensaje", mensaje),
                Parametro("@claveCarrera", alumno.ClaveCarrera),
                Parametro("@planDeEstudios", alumno.PlanDeEstudios),
                Parametro("@generacion", alumno.Generacion));
        }
        #endregion
    }
}
