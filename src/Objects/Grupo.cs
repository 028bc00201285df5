using System.Collections.Generic;
using HorarioUtils;

namespace ActualizaGruposDeIngles.Objects
{
    // Objeto que contiene un grupo de inglés usado en el proceso
    public class Grupo
    {
        public string RpeProfesor { get; set; } 
        public string ClaveMateria { get; set; }
        public string ClaveGrupo { get; set; }
        public string ClaveSalon { get; set; }
        public int LugaresDisponibles { get; set; }
        public int NumeroLugares { get; set; }
        public string NombreMateria { get; set; }
        public Dictionary<Dias, string> Horario { get; set; }
        public int Modular { get; set; }

        // Metodo que regresa todos los datos en string separados por comas, planeando meterlos en un Grid
        public void RetornarDatos(ref string[] datos)
        {
            datos[0] = ClaveMateria;
            datos[1] = NombreMateria.Trim();
            datos[2] = ClaveGrupo.Trim();
            datos[3] = ClaveSalon;
            string horarioString = "";
            foreach (var dia in Horario.Keys)
            {
                horarioString += DiaDisplay.NombreAbreviadoDia(dia) + " " + Horario[dia];
                if (dia != Dias.Sabado) horarioString += " ";
            }
            datos[4] = RpeProfesor;
            datos[5] = horarioString;
        }

        // Devuelven las cadenas para insertar el grupo en la BD
        public void GeneraInformacionParaInsertar(ref string[] horas, ref string[] dias, ref string[] edificios)
        {
            int i = 0;
            edificios = new string[Horario.Keys.Count];
            dias = new string[Horario.Keys.Count];
            horas = new string[Horario.Keys.Count];

            foreach (var dia in Horario.Keys)
            {
                dias[i] = DiaDisplay.RegresarNombreDiaBase(dia);
                horas[i] = Horario[dia];
                edificios[i] = ClaveSalon;
                i++;
            }

        }
    }
}
