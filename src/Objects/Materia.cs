using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

namespace ActualizaGruposDeIngles.Objects
{
    // Objeto que contiene las materias que contempla el proceso de ingles
    public partial class Materia
    {
        public string ClaveMateria { get; set; }
        public string Nombre { get; set; }
        public int Modular { get; set; }

        // Constructor básico
        public Materia(string claveMateria, string nombre,int modular)
        {
            ClaveMateria = claveMateria;
            Nombre = nombre;
            Modular = modular;
        }
    }
}
