using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using CompactaHorario;

namespace ActualizaGruposDeIngles
{
    class Grupo
    {
        [JsonProperty("cve_mat")]
        public string ClaveMateria { get; set; }
        [JsonProperty("cve_gpo")]
        public string ClaveGrupo { get; set; }
        [JsonProperty("cve_salon")]
        public string ClaveSalon { get; set; }
        [JsonProperty("rpe")]
        private string _rpeProfesor;
        public string NombreMateria { get; set; }
        public Int16 Modular { get; set; }
        public Horario Horario = new Horario();
        public List<Alumno> _Alumnos = new List<Alumno>();

        public Grupo()
        {
        }
        /// <summary>
        /// Crear un grupo directamente desde los resultados de la consulta que indica los grupos en que están en Servicio ZALTANO.
        /// </summary>
        /// <param name="rowGrupo"></param>
        public Grupo(DataRow rowGrupo)
        {
            // Each character of "dias" must be a digit. For example "135" becomes {1,3,5}. Any
            // other character makes int.Parse throw, and a NULL value gives an empty array.
            int[] Dias = rowGrupo["dias"].ToString().Select(c => int.Parse(c.ToString())).ToArray();
            string horaInicio = rowGrupo["hora_inicio"].ToString(),
                   horaFinal = rowGrupo["hora_final"].ToString();
            ClaveMateria = rowGrupo["clave_materia"].ToString();
            ClaveGrupo = rowGrupo["clave_grupo"].ToString();
            ClaveSalon = rowGrupo["clave_salon"].ToString();
            _rpeProfesor = rowGrupo["rpe_profesor"].ToString();
            NombreMateria = rowGrupo["nombre"].ToString();
            // A NULL modular value is stored as -1, unlike the other constructors, which use 0.
            Modular = rowGrupo["modular"] != DBNull.Value ? Convert.ToInt16(rowGrupo["modular"]) : (Int16)(-1);
            // This must run after _rpeProfesor is assigned, because it normalizes that value in
            // place.
            CorregirRpeProfesor();
            CorregirClaveSalon();
            Horario.GenerarHorario(Dias, horaInicio, horaFinal);
        }
        /// <summary>
        /// Crear un grupo enviando una arreglo de cadenas que tiene la información en el siguiente
        /// orden: Clave de la materia, clave del grupo, clave del salon, la cual puede estar vacía,
        /// el resto debe estar en parejas indicando el día separado por un valor de dos horas. Ej.
        /// (10:00 - 12:00)
        /// (dia, hora inicio, dia, hora inicio, ...).
        /// </summary>
        /// <param name="datosGrupo"></param>
        public Grupo(string[] datosGrupo)
        {
            // Indexes 0 to 2 are the keys. At most six schedule values follow, one per day from
            // Monday to Saturday. Anything after them is ignored.
            var horario = datosGrupo.Skip(3).Take(6).ToArray();
            ClaveMateria = datosGrupo[0];
            ClaveGrupo = datosGrupo[1];
            ClaveSalon = datosGrupo[2];
            // Rows built from strings carry no teacher, so they use the same "0" placeholder that
            // CorregirRpeProfesor produces.
            _rpeProfesor = "0";
            NombreMateria = "";
            Modular = 0;
            CorregirClaveSalon();
            Horario.GenerarHorario(horario);
        }
        #region METODOS PUBLICOS
        /// <summary>
        /// Regresa los grupos de alumnos que hay en este grupo como una lista.
        /// </summary>
        public List<Alumno> Alumnos { 
            get { return _Alumnos; }
            set { _Alumnos = value; }
        }
        /// <summary>
        /// RPE de Profesor. 
        /// </summary>
        public string RpeProfesor
        {
            get { return _rpeProfesor; }
            set { _rpeProfesor = value; }
        }
        /// <summary>
        /// Formatea la información para insertar el horario en la base de datos.
        /// </summary>
        public void GeneraInformacionParaInsertar(ref string[] horas, ref string[] dias, ref string[] salones)
        {
            try
            {
                string diasTemp = "", horasTemp = "", salonesTemp = "";
                RetornaInformacionParaInsertar(ref horasTemp, ref diasTemp, ref salonesTemp);
                // Simplifica el proceso. Aquí es donde se hace el simplificado.
                Simplifica simplifica = new Simplifica(diasTemp, horasTemp, salonesTemp);
                // Line breaks in Simplifica's output become spaces so each Split below treats them
                // as separators.
                diasTemp = LimpiarSaltos(simplifica.DIAS);
                horasTemp = LimpiarSaltos(simplifica.HORAS);
                salonesTemp = LimpiarSaltos(simplifica.SALONES);
                dias = diasTemp.Split(' ');
                // Colons become dots, so "10:00" becomes "10.00".
                horas = horasTemp.Replace(':', '.').Split(' ');
                salones = salonesTemp.Split(' ');
            }
            catch
            {
                // On any failure all three outputs are null, so callers must check for null
                // instead of catching.
                dias = horas = salones = null;
            }
        }
        /// <summary>
        /// Corregir el formato de grupos migrados del servicio ZALTANO. Muchos de los datos vienen de las cadenas JSON
        /// en formato erroneo, por lo que es necesario inicializar los datos como es debido.
        /// </summary>
        public void CorregirFormatoServicioZALTANO()
        {
            CorregirClaveSalon();
            AsignarNombreMateria();
            // The JSON path splits the stored schedule here. The DataRow path builds it with
            // GenerarHorario instead.
            Horario.DividirHorario();
            CorregirRpeProfesor();
            this.Modular = 0;
        }
        #endregion

        #region METODOS PRIVADOS
        private void AsignarNombreMateria()
        {
            DataTable temporal = new DataTable();
            DatabaseHelper.RetornaNombreMateria(ClaveMateria, ref temporal);
            // This throws if the subject key returns no row.
            NombreMateria = temporal.Rows[0]["nombre"].ToString();
        }
        /// <summary>
        /// Corrige el RPE del profesor, dado que la información puede contener datos nulos o erroneos se va a 
        /// inicializar por defecto a un número para que no ocurra un problema al momento de insertar en la base
        /// de datos.
        /// </summary>
        private void CorregirRpeProfesor()
        {
            // Leading zeros are stripped, so "000123" becomes "123". A value of all zeros becomes
            // empty and then "0".
            _rpeProfesor = string.IsNullOrEmpty(_rpeProfesor) ? "0" : _rpeProfesor.TrimStart('0');
            // An RPE beginning with 755 after stripping is also replaced by "0".
            if (string.IsNullOrEmpty(_rpeProfesor) || _rpeProfesor.StartsWith("755"))
            {
                _rpeProfesor = "0";
            }
        }
        private void CorregirClaveSalon()
        {
            // For a non-null key only the spaces are removed, so an empty key stays empty. Null
            // becomes "00000".
            if(ClaveSalon != null) ClaveSalon = ClaveSalon.Replace(" ", "");
            else ClaveSalon = string.IsNullOrEmpty(ClaveSalon) ? "00000" : ClaveSalon;
        }
        /// <summary>
        /// Retorna la información necesaria que corresponde a las horas, los días y los salones donde se impartirá
        /// el servicio ZALTANO de los grupos. Cabe recalcar que se usa por debajo el método RetornaFormatoHorario para
        /// generar la información necesaria, todo el proceso es de acuerdo al funcionamiento de la antigüa aplicación
        /// para configurar los servicios ZALTANO.
        /// </summary>
        /// <param name="horas"></param>
        /// <param name="dias"></param>
        /// <param name="salones"></param>
        private void RetornaInformacionParaInsertar(ref string horas, ref string dias, ref string salones)
        {
            int cantHoras = 0;
            Horario.RetornaFormatoHorario(ref horas, ref dias, ref cantHoras);
            // An empty key falls back to "00000". The trailing space is removed by Trim in the
            // loop.
            ClaveSalon = string.IsNullOrEmpty(ClaveSalon) ? "00000 " : ClaveSalon;
            // One room entry is written per hour, so the room list lines up with the hour list.
            for (int salon = 0; salon < cantHoras; salon++)
            {
                salones += ClaveSalon.Trim() + " ";
            }
            horas = horas.Trim();
            dias = dias.Trim();
            salones = salones.Trim();
        }
        private string LimpiarSaltos(string texto) {
            return texto.Replace("\r\n", " ");
        }
        #endregion
    }
}
