/*
 * Holds the run's settings as shared static fields that any code can read or change, plus helpers
 * that derive text and numbers from them. ReiniciarInformacion puts the flags and strings back to
 * their start values but leaves MateriasIngles as it is. The query helpers parse Periodo and
 * ClaveCicloEscolar, so those must be filled in first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Linq;
using ActualizaGruposDeIngles.Objects;
using Newtonsoft.Json;
using System.Data;

namespace ActualizaGruposDeIngles
{
    internal static partial class Informacion
    {
        #region Campos
        public static bool Prueba = true;
        public static bool ActualizarAlumnos = false;
        public static bool EliminarGposVacios = false;
        public static string claveAlumno = "";
        public static string QuienModifico = "";
        public static string Usuario = "";
        public static string IdDependencia = "";
        public static string NombreDependencia = "";
        public static string ClaveCarrera = "";
        public static string ClavePlanEstudio = "";
        public static string ClaveCicloEscolar = "";
        public static string Periodo = "";
        public static string InicioSemestre = "";
        public static string FinSemestre = "";
        /// <summary>
        /// Set of subjects whose keys RetornarTextoMaterias quotes and joins.
        /// </summary>
        public static HashSet<Materia> MateriasIngles = new HashSet<Materia>();
        #endregion

        #region Metodos Publicos
        /// <summary>
        /// Matches the field initializers above, so a reset run starts exactly like a fresh start.
        /// </summary>
        public static void ReiniciarInformacion()
        {
            Informacion.Prueba = true;
            Informacion.ActualizarAlumnos = false;
            Informacion.EliminarGposVacios = false;
            Informacion.claveAlumno = "";
            Informacion.QuienModifico = "";
            Informacion.Usuario = "";
            Informacion.IdDependencia = "";
            Informacion.NombreDependencia = "";
            Informacion.ClaveCarrera = "";
            Informacion.ClavePlanEstudio = "";
            Informacion.ClaveCicloEscolar = "";
            Informacion.Periodo = "";
            Informacion.InicioSemestre = "";
            Informacion.FinSemestre = "";
        }
        #endregion

        #region Metodos de Consulta
        public static string RetornarTextoMaterias()
        {
            // Quotes each key and joins them with commas ('I101','I102'), for SQL IN lists; an empty
            // set yields an empty string.
            return string.Join(",", MateriasIngles.Select(m => "'" + m.Clave + "'").ToArray());
        }
        public static short NumeroPeriodo()
        {
            // Drops the first character and parses the rest, so a Periodo of "X3" gives 3. An
            // empty or one-character value, or a non-numeric remainder, throws.
            string periodo = Periodo.Substring(1);
            return short.Parse(periodo);
        }
        public static string CicloCorto()
        {
            string[] claveCiclo = ClaveCicloEscolar.Split('-');
            // Keeps characters 3 and 4 of each of the first two dash-separated parts, so
            // "1234-5678" gives "34-78". It throws if there is no dash or if either part is
            // shorter than four characters.
            string cicloCorto = claveCiclo[0].Substring(2, 2) + "-" + claveCiclo[1].Substring(2, 2);
            return cicloCorto;
        }
        #endregion
    }

    public static class Enumeradores
    {
        public enum Mensaje
        {
            ERROR,
            INFORMACION,
            CANCELACION
        }

        public enum Log
        {
            INSERTO,
            ELIMINO,
            ACTUALIZO,
            SIN_MODIFICACION,
            SIN_INSCRIPCION,
            EMPALME
        }

        public enum Registro
        {
            EXISTE,
            NO_EXISTE,
            INCORRECTO
        }
    }
}
