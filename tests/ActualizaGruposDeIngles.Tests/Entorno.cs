/*
 * Helpers that drive the program without its main window. They reload the sample database, run
 * ActualizadorGrupos to the end while recording what its events report, and reach private
 * handlers, controls and message boxes through reflection. Every test shares one database and the
 * static Informacion, and the assembly attribute below runs the tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ActualizaGruposDeIngles.Tests
{
    // Lo que un proceso de ActualizadorGrupos mostró en el formulario.
    class Ejecucion
    {
        public List<string> Originales = new List<string>();
        public List<string> Actualizados = new List<string>();
        public List<string> Alumnos = new List<string>();
        public string Mensaje;
        public string Empalmes;
    }

    static class Entorno
    {
        /// <summary>
        /// Runs before the first use of Entorno, so the connection string is in place before any
        /// query here, just as Program.Main sets it.
        /// </summary>
        static Entorno()
        {
            DatabaseHelper.CADENA_CONEXION = ConfigurationManager.ConnectionStrings["Facultad"].ConnectionString;
        }

        // La base de datos de muestra (stubs/datos.sql), con el ciclo y periodo de hoy, y el
        // estado de un programa recién abierto.
        public static void ReiniciarBase()
        {
            Informacion.ReiniciarInformacion();
            // The cycle and period are computed first because the script's :'ciclo' and :'periodo'
            // placeholders are replaced by them, quoted: a cycle key K becomes 'K'.
            DatabaseHelper.CalculaCicloPeriodo();
            string datos = File.ReadAllText("datos.sql")
                .Replace(":'ciclo'", "'" + Informacion.ClaveCicloEscolar + "'")
                .Replace(":'periodo'", "'" + Informacion.Periodo + "'");
            // TRUNCATE and the whole script go as one batch, so rows left by an earlier test are
            // gone before the sample rows are inserted.
            Consulta(@"TRUNCATE dbo.Facultad, dbo.Carreras, dbo.PlanesEstudios, dbo.Materias, dbo.MateriasxPlanEstudio,
                dbo.CiclosEscolares, dbo.salones, dbo.Profesores, dbo.ProfesoresMateriasHorario, dbo.AlumnosCarreras,
                dbo.AlumnosInscripciones, dbo.AlumnosPre_Inscripciones, dbo.LogInscripciones;" + datos);
        }

        public static DataTable Consulta(string sql)
        {
            DataTable dt = new DataTable();
            DatabaseHelper.ConsultaDatos(ref dt, sql);
            return dt;
        }

        public static List<string> Filas(string sql)
        {
            // Each row becomes its values joined by spaces, and DBNull becomes empty text. A
            // single ServicioZaltano row holding 1 gives ["1"].
            return Consulta(sql).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToList();
        }

        // Carga los datos como FormActualizaGposIngles.CargandoDatos y corre el proceso hasta su fin.
        public static Ejecucion Correr(bool actualizar = false, bool eliminar = false, string alumno = "",
            Action<ActualizadorGrupos> alPrimerGrupo = null, Action<ActualizadorGrupos> alPrimerCambio = null)
        {
            // Informacion is reset before the switches are set, so the run sees only the flags and
            // student key passed here.
            Informacion.ReiniciarInformacion();
            Informacion.ActualizarAlumnos = actualizar;
            Informacion.EliminarGposVacios = eliminar;
            Informacion.claveAlumno = alumno;
            string mensaje = "";
            DatabaseHelper.CargaDatosZALTANO(ref mensaje);
            DatabaseHelper.CalculaCicloPeriodo();
            DatabaseHelper.CargaMaterias(ref mensaje);
            DatabaseHelper.CargaDatosCarreraPlan(ref mensaje);
            FileSystemWatcher carpeta = new FileSystemWatcher();
            DatabaseHelper.CargaUsuario(ref carpeta);
            DatabaseHelper.CargaInicioFinSemestre(ref mensaje);
            // If any load step wrote a message, the test fails here, before ProcesarGrupos starts.
            Assert.Equal("", mensaje);

            Ejecucion r = new Ejecucion();
            ManualResetEventSlim fin = new ManualResetEventSlim();
            ActualizadorGrupos actualizador = new ActualizadorGrupos();
            actualizador.ActualizaDgvGruposOriginales += g =>
            {
                // Each hook runs only on the first event, before that group is recorded, which
                // lets a test change state while the run is under way.
                if (r.Originales.Count == 0) alPrimerGrupo?.Invoke(actualizador);
                r.Originales.Add(g.ClaveMateria + "-" + g.ClaveGrupo);
            };
            actualizador.ActualizaDgvGruposActualizados += (g, estatus) =>
            {
                if (r.Actualizados.Count == 0) alPrimerCambio?.Invoke(actualizador);
                r.Actualizados.Add(g.ClaveMateria + "-" + g.ClaveGrupo + " " + estatus);
            };
            actualizador.ActualizaDgvAlumnosEncontrados += clave => { };
            actualizador.ActualizaDgvAlumnosActualizados += (a, materia, grupo, log) => r.Alumnos.Add(a.ClaveUnica + " " + grupo + " " + log);
            actualizador.ProgresoFinalizado += (tipo, texto) =>
            {
                r.Mensaje = texto;
                // The success text alone does not end the wait; CrearArchivoEmpalmes must then
                // fire. Any other final text releases the wait at once and leaves Empalmes null.
                if (texto != "El proceso finalizó correctamente.") fin.Set();
            };
            actualizador.CrearArchivoEmpalmes += texto => { r.Empalmes = texto; fin.Set(); };
            actualizador.ProcesarGrupos();
            Assert.True(fin.Wait(TimeSpan.FromSeconds(60)), "el proceso no terminó");
            return r;
        }

        public static object Llamar(object objeto, string metodo, params object[] argumentos)
        {
            // Finds public and non-public instance methods by name, so private handlers such as
            // FormActualizaGposIngles_Load can be called with a sender and EventArgs.
            return objeto.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(objeto, argumentos);
        }

        public static T Control<T>(Form formulario, string nombre)
        {
            return (T)formulario.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(formulario);
        }

        // Corre la acción y cierra cada cuadro de mensaje que abra; regresa sus textos.
        public static List<string> CerrandoMensajes(Action accion)
        {
            List<string> mensajes = new List<string>();
            // This timer ticks only while a message loop runs on this thread, as it does inside a
            // shown message box, so boxes are closed while accion is still waiting on them.
            using (System.Windows.Forms.Timer reloj = new System.Windows.Forms.Timer { Interval = 200 })
            {
                reloj.Tick += (s, e) =>
                {
                    foreach (Form cuadro in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // Each box is recorded as its title followed by the value of every private
                        // string field, which is why callers match with Contains or StartsWith.
                        mensajes.Add(cuadro.Text + " " + string.Join(" ", cuadro.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(c => c.FieldType == typeof(string)).Select(c => c.GetValue(cuadro))));
                        cuadro.Close();
                    }
                };
                reloj.Start();
                accion();
            }
            return mensajes;
        }
    }
}
