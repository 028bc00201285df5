using System.Drawing;

namespace ActualizaGruposDeIngles.Properties
{
    /// <summary>
    /// Recursos de los formularios. La textura del botón Guardar es un marcador en blanco.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap textura_oscura => new Bitmap(1, 1);
    }
}
