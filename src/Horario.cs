/*
 * Keeps a weekly schedule as six day slots, each empty or holding a "start-end" time range, and
 * maps them to days 1 to 6 in DiasHora. A slot can be filled in three ways: from a list of day
 * numbers plus one start and end time, from six range strings, or by splitting times already
 * stored. Each way ends by building DiasHora. RetornaFormatoHorario and ConvierteHoraDia read only
 * DiasHora, so one of those three methods must run before them.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ActualizaGruposDeIngles
{
    internal class Horario
    {
        #region Propiedades
        [JsonProperty("horaLu")]
        public string HoraLu { set; get; }

        [JsonProperty("horaMa")]
        public string HoraMa { set; get; }

        [JsonProperty("horaMi")]
        public string HoraMi { set; get; }

        [JsonProperty("horaJu")]
        public string HoraJu { set; get; }

        [JsonProperty("horaVi")]
        public string HoraVi { set; get; }

        [JsonProperty("horaSa")]
        public string HoraSa { set; get; }

        /// <summary>
        /// Keyed 1 to 6 in the same order as the six properties above.
        /// </summary>
        public Dictionary<int, string> DiasHora { get; set; }
        #endregion

        #region Constructores
        public Horario()
        {
        }
        public Horario(string horaLu, string horaMa, string horaMi, string horaJu, string horaVi, string horaSa)
        {
            this.HoraLu = horaLu;
            this.HoraMa = horaMa;
            this.HoraMi = horaMi;
            this.HoraJu = horaJu;
            this.HoraVi = horaVi;
            this.HoraSa = horaSa;
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Builds the map only while it is null. Later changes to the six properties are not
        /// reflected in it, so a second fill leaves the first values in DiasHora.
        /// </summary>
        private void InicializaDiasHora()
        {
            if (DiasHora == null)
            {
                DiasHora = new Dictionary<int, string>
            {
                {1, HoraLu}, {2, HoraMa},   {3, HoraMi}, {4, HoraJu}, {5, HoraVi}, {6, HoraSa}
            };
            }
        }         
        public void GenerarHorario(int[] dias, string horaInicio, string horaFinal)
        {
            DarFormatoHora(ref horaInicio);
            DarFormatoHora(ref horaFinal);

            // Each listed day gets the same range, and every other day is set to empty. For
            // example, days {1,3} with "7.30" and "9.00" give "07:30-09:00" on days 1 and 3.
            HoraLu = dias.Contains(1) ? horaInicio + "-" + horaFinal : "";
            HoraMa = dias.Contains(2) ? horaInicio + "-" + horaFinal : "";
            HoraMi = dias.Contains(3) ? horaInicio + "-" + horaFinal : "";
            HoraJu = dias.Contains(4) ? horaInicio + "-" + horaFinal : "";
            HoraVi = dias.Contains(5) ? horaInicio + "-" + horaFinal : "";
            HoraSa = dias.Contains(6) ? horaInicio + "-" + horaFinal : "";

            InicializaDiasHora();
        }
        public void GenerarHorario(string[] horarios)
        {
            // The array needs at least six entries, and index 0 to 5 fill days 1 to 6.
            HoraLu = DarFormatoHorario(horarios[0]);
            HoraMa = DarFormatoHorario(horarios[1]);
            HoraMi = DarFormatoHorario(horarios[2]);
            HoraJu = DarFormatoHorario(horarios[3]);
            HoraVi = DarFormatoHorario(horarios[4]);
            HoraSa = DarFormatoHorario(horarios[5]);

            InicializaDiasHora();
        }
        /// <summary>
        /// Every slot must be non-null here, because DividirHoraTexto reads Length.
        /// </summary>
        public void DividirHorario()
        {
            HoraLu = DividirHoraTexto(HoraLu);
            HoraMa = DividirHoraTexto(HoraMa);
            HoraMi = DividirHoraTexto(HoraMi);
            HoraJu = DividirHoraTexto(HoraJu);
            HoraVi = DividirHoraTexto(HoraVi);
            HoraSa = DividirHoraTexto(HoraSa);

            InicializaDiasHora();
        }
        /// <summary>
        /// Appends to the caller's strings instead of replacing them, and adds one to contador for
        /// each non-empty day. Two days holding "07:30-09:00" add two day numbers, each followed by
        /// a space, two ranges and 2 to the count.
        /// </summary>
        public void RetornaFormatoHorario(ref string horas, ref string dias, ref int contador)
        {
            foreach (var registro in DiasHora)
            {
                if (!string.IsNullOrEmpty(registro.Value))
                {
                    GeneraListaDiasHora(registro.Key, registro.Value, ref dias, ref horas);
                    contador++;
                }
            }
        }
        /// <summary>
        /// A day outside 1 to 6 throws. An empty slot returns false with both times set to
        /// MinValue.
        /// </summary>
        public bool ConvierteHoraDia(int dia, out DateTime horaInicio, out DateTime horaFin)
        {
            string horario = DiasHora[dia];

            if (horario != "")
            {
                string[] limites = horario.Split('-');
                // ParseExact with "HH:mm" needs two-digit hours, which the formatting helpers
                // provide. The date part of the result is the current date.
                horaInicio = DateTime.ParseExact(limites[0], "HH:mm", null);
                horaFin = DateTime.ParseExact(limites[1], "HH:mm", null);
                return true;
            }
            else
            {
                horaInicio = DateTime.MinValue;
                horaFin = DateTime.MinValue;
                return false;
            }
        }

        private void GeneraListaDiasHora(int dia, string hora, ref string dias, ref string horas)
        {
            try
            {
                dias += dia.ToString() + " ";
                horas += hora + " ";
            }
            catch
            {
                dias = horas = "";
            }
        }
        private string DividirHoraTexto(string hora)
        {
            // Puts a dash after the fifth character and only then removes spaces, so "07:00 09:00"
            // becomes "07:00-09:00". Text shorter than five characters is kept as it is.
            string horario = hora.Length >= 5 ? hora.Insert(5, "-") : hora;
            horario = horario.Replace(" ", "");
            return horario;
        }
        private void DarFormatoHora(ref string hora)
        {
            // Pads before swapping the separator, so "7.30" becomes "07.30" and then "07:30".
            hora = hora.PadLeft(5, '0');
            hora = hora.Replace('.', ':');
        }
        private string DarFormatoHorario(string horario)
        {
            // Blank input gives an empty slot. A null value throws at Trim.
            if (string.IsNullOrEmpty(horario.Trim()))
                return string.Empty;

            string[] horarioTemp = horario.Split('-');
            // Each side must be a whole hour, so "7-9" gives "07:00-09:00". A value such as "7:30"
            // throws in int.Parse.
            string horaInicio = string.Format("{0:00}:00", int.Parse(horarioTemp[0]));
            string horaFin = string.Format("{0:00}:00", int.Parse(horarioTemp[1]));

            return horaInicio + "-" + horaFin;
        }
        #endregion
    }
}
