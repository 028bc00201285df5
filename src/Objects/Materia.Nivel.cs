using System;

namespace ActualizaGruposDeIngles.Objects
{
    /// <summary>
    /// English subject; no equality override, so the HashSet only rejects the same
    /// instance, not a repeated key.
    /// </summary>
    partial class Materia
    {
        public Int16 Nivel { get; }
        public string Clave { get; }

        public Materia(string clave, string nombre, Int16 nivel)
        {
            Nivel = nivel;
            Nombre = nombre;
            Clave = clave;
        }
    }
}
