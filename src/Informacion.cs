using System.Collections.Generic;

namespace ActualizaGruposDeIngles
{
    /// <summary>
    /// Shared process state filled at startup and read by every query; each value must be loaded
    /// before the queries that use it.
    /// </summary>
    internal static partial class Informacion
    {
        // Para uso personal en el formulario de logs
        internal static List<string> Logs { get; set; }
    }
}
