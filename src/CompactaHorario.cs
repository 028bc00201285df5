using System.Linq;

namespace CompactaHorario
{
    /// <summary>
    /// Compacta el horario de un grupo: los días con las mismas horas en el mismo salón quedan en
    /// una sola entrada ("135"). Recibe tres listas separadas por espacios, del mismo largo, y
    /// deja en DIAS, HORAS y SALONES las entradas compactadas separadas por "\r\n".
    /// </summary>
    public class Simplifica
    {
        public string DIAS { get; }
        public string HORAS { get; }
        public string SALONES { get; }

        public Simplifica(string dias, string horas, string salones)
        {
            string[] listaDias = dias.Split(' ');
            string[] listaHoras = horas.Split(' ');
            string[] listaSalones = salones.Split(' ');
            var entradas = Enumerable.Range(0, listaDias.Length)
                .OrderBy(i => listaDias[i])
                .GroupBy(i => new { Hora = listaHoras[i], Salon = listaSalones[i] })
                .ToList();
            DIAS = string.Join("\r\n", entradas.Select(e => string.Concat(e.Select(i => listaDias[i]))));
            HORAS = string.Join("\r\n", entradas.Select(e => e.Key.Hora));
            SALONES = string.Join("\r\n", entradas.Select(e => e.Key.Salon));
        }
    }
}
