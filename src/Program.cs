/*
 * Starts the program. DatabaseHelper.CADENA_CONEXION is set first, because both windows and the
 * query below use it. Then either the ZALTANO configuration window runs by itself, or the main
 * window opens with the two switches and the service mode read from dbo.Facultad.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ActualizaGruposDeIngles
{
    static class Program
    {
        /// <summary>
        /// /configurar abre la configuración del Servicio ZALTANO; si no, /actualizar, /eliminar y
        /// /alumno:CLAVE eligen el proceso de la ventana principal.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DatabaseHelper.CADENA_CONEXION = ConfigurationManager.ConnectionStrings["Facultad"].ConnectionString;

            if (args.Contains("/configurar"))
            {
                Application.Run(new FormConfigSericioZALTANO(DatabaseHelper.CADENA_CONEXION));
                return;
            }
            string alumno = args.FirstOrDefault(a => a.StartsWith("/alumno:"));
            // "/alumno:A004" gives "A004"; without the argument the key is "" rather than null.
            Informacion.claveAlumno = alumno == null ? "" : alumno.Substring("/alumno:".Length);

            DataTable servicio = new DataTable();
            DatabaseHelper.ConsultaDatos(ref servicio, "SELECT ServicioZaltano FROM dbo.Facultad");
            // Only the text "1" selects production. Anything else gives prueba true, including
            // DBNull, which converts to "". With dbo.Facultad empty, Rows[0] throws and no window
            // opens.
            bool prueba = Convert.ToString(servicio.Rows[0]["ServicioZaltano"]) != "1";

            Application.Run(new FormActualizaGposIngles(args.Contains("/actualizar"), args.Contains("/eliminar"), prueba));
        }
    }
}
