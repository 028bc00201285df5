using System.Collections.Generic;
using System.Linq;
using ActualizaGruposDeIngles.Objects;

namespace ActualizaGruposDeIngles
{
    /// <summary>
    /// Shared process state filled at startup and read by every query; each value must be loaded
    /// before the queries that use it.
    /// </summary>
    internal static class Informacion
    {
        // Obtenido en la salida
        internal static string Usuario { get; set; }
        internal static string Periodo { get; set; }
        internal static string ClaveCicloEscolar { get; set; }

        // Obtenido en el inicio
        internal static HashSet<Materia> MateriasIngles { get; set; } = new HashSet<Materia>();   // orden por cantidad de horas
        internal static string ClaveCarrera { get; set; }
        internal static string ClavePlanEstudio { get; set; }
        internal static string IdDependencia { get; set; }
        internal static string InicioSemestre { get; set; }
        internal static string FinSemestre { get; set; }
        internal static string NombreDependencia { get; set; }

        // Para uso personal en el formulario de logs
        internal static List<string> Logs { get; set; }
        internal static string QuienModifico { get; set; }
        /// <summary>
        /// Empty means the batch run over all students; any other value selects a single student.
        /// </summary>
        internal static string claveAlumno { get; set; } = "";
        internal static bool Prueba { get; set; } = false;

        // Función del retorno de la expresión de las materias para las querys.
        // Anteriormente estaba en el objeto, ya que es algo estático en la ejecución cambió
        internal static string RetornarTextoMaterias()
        {
            string textoMaterias = "";
            foreach (var materia in Informacion.MateriasIngles)
            {
                textoMaterias += "'" + materia.ClaveMateria + "'";
                // The comma is skipped by comparing keys with the last item, so a duplicate of the
                // last key in the middle also loses its comma.
                if (materia.ClaveMateria != Informacion.MateriasIngles.Last().ClaveMateria) textoMaterias += ",";
            }
            return textoMaterias;
        }
    }
}
