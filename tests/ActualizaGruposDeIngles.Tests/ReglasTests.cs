/*
 * These tests check the rules behind the processes, each on its own. Most of them build schedule
 * rows in memory with Fila. Only the conflict test needs the reset database, because each conflict
 * found writes a log row.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ActualizaGruposDeIngles.Objects;
using CompactaHorario;
using Xunit;

namespace ActualizaGruposDeIngles.Tests
{
    // Las reglas en que descansan los procesos.
    public class ReglasTests
    {
        /// <summary>
        /// Fila builds a fresh one-row table with string columns, fixed to M201, "CALCULO I", group
        /// 01 and modular "0".
        /// </summary>
        static DataRow Fila(string dias, string inicio, string fin, string rpe = "123", string salon = "A1")
        {
            DataTable tabla = new DataTable();
            foreach (string columna in new[] { "clave_materia", "nombre", "clave_grupo", "clave_salon", "rpe_profesor", "dias", "hora_inicio", "hora_final", "modular" })
                tabla.Columns.Add(columna);
            return tabla.Rows.Add("M201", "CALCULO I", "01", salon, rpe, dias, inicio, fin, "0");
        }

        [Fact]
        public void DeserializarJson_DistingueMensajesDeDatos()
        {
            cServicioZALTANO servicio = new cServicioZALTANO(true);
            // The method returns either a MensajeZALTANO or the requested type, hence object and
            // the casts; code 104 is fatal and 101 is not.
            object fatal = servicio.DeserializarJson<List<Grupo>>("{\"codigo\": 104, \"mensaje\": \"Dependencia no encontrada\"}");
            object aviso = servicio.DeserializarJson<Grupo>("{\"codigo\": 101, \"mensaje\": \"Sin grupo\"}");
            Assert.True(((MensajeZALTANO)fatal).EsErrorFatal());
            Assert.False(((MensajeZALTANO)aviso).EsErrorFatal());

            // cve_mat, cve_gpo and rpe map to the group fields, and "0042" keeps its zeros here.
            object grupos = servicio.DeserializarJson<List<Grupo>>("[{\"cve_mat\": \"I101\", \"cve_gpo\": \"01\", \"rpe\": \"0042\"}]");
            Assert.Equal("I101 01 0042", string.Join(" ", ((List<Grupo>)grupos).Select(g => g.ClaveMateria + " " + g.ClaveGrupo + " " + g.RpeProfesor)));
        }

        [Fact]
        public void ExisteEmpalme_SoloCuandoLasHorasSeTraslapan()
        {
            Entorno.ReiniciarBase();
            ActualizadorAlumnos actualizador = new ActualizadorAlumnos();
            // The handler does nothing; the test looks only at return values and log rows.
            actualizador.ActualizaDgvAlumnosActualizados += (a, materia, grupo, log) => { };
            Alumno alumno = new Alumno("A004", "ICO", "2018", "2024");
            // The English group meets on days 1 and 3 from 7 to 9.
            Horario ingles = new Grupo(Fila("13", "7.00", "9.00")).Horario;
            bool Empalma(string dias, string inicio, string fin) =>
                actualizador.ExisteEmpalme(alumno, ingles, new List<Grupo> { new Grupo(Fila(dias, inicio, fin)) });

            // Day 1 from 8 to 10 and day 3 from 6 to 8 overlap 7–9, and 7–8 lies inside it; 9–11
            // only touches the end, and day 2 is not an English day.
            Assert.True(Empalma("1", "08.00", "10.00"));
            Assert.True(Empalma("3", "06.00", "08.00"));
            Assert.True(Empalma("1", "07.00", "08.00"));
            Assert.False(Empalma("1", "09.00", "11.00"));
            Assert.False(Empalma("2", "07.00", "09.00"));
            // Each of the three conflicts wrote one log row with state 9.
            Assert.Equal(3, Entorno.Filas("SELECT 1 FROM LogInscripciones WHERE id_estado_log = 9").Count);
        }

        [Fact]
        public void Grupo_CorrigeRpeYSalon()
        {
            // Leading zeros are dropped, so "000123" becomes "123"; "755123" and an empty RPE both
            // become "0", and spaces are removed from the classroom key.
            Assert.Equal("123", new Grupo(Fila("1", "7.00", "9.00", "000123")).RpeProfesor);
            Assert.Equal("0", new Grupo(Fila("1", "7.00", "9.00", "755123")).RpeProfesor);
            Assert.Equal("0", new Grupo(Fila("1", "7.00", "9.00", "")).RpeProfesor);
            Assert.Equal("Z9", new Grupo(Fila("1", "7.00", "9.00", salon: "Z 9")).ClaveSalon);
        }

        [Fact]
        public void Profesor_CorrigeLosNombresMalCodificados()
        {
            Profesor profesor = new Profesor { Nombre = "MARIA", ApellidoPaterno = "MUÃ‘OZ", ApellidoMaterno = "SOTO", Rpe = "000456" };
            profesor.CorregirInformacion();

            Assert.Equal("MARIA MUNOZ SOTO 456", profesor.Nombre + " " + profesor.ApellidoPaterno + " " + profesor.ApellidoMaterno + " " + profesor.Rpe);
        }

        [Fact]
        public void Simplifica_JuntaLosDiasConMismasHorasYSalon()
        {
            // Days 1 and 3 share hours and classroom, so they join as "13"; day 2 differs in hours
            // and day 5 in classroom, and the results are joined with CRLF.
            Simplifica simplifica = new Simplifica("1 2 3 5", "07:00-09:00 08:00-10:00 07:00-09:00 07:00-09:00", "A1 A1 A1 B1");

            Assert.Equal("13\r\n2\r\n5", simplifica.DIAS);
            Assert.Equal("07:00-09:00\r\n08:00-10:00\r\n07:00-09:00", simplifica.HORAS);
            Assert.Equal("A1\r\nA1\r\nB1", simplifica.SALONES);
        }

        [Fact]
        public void GeneraInformacionParaInsertar_RegresaElMismoHorario()
        {
            Grupo grupo = new Grupo(Fila("135", "7.00", "9.00"));
            string[] horas = null, dias = null, salones = null;
            // The ref arrays are filled with one entry per group of days, here a single "135"
            // entry with hours padded to "07.00".
            grupo.GeneraInformacionParaInsertar(ref horas, ref dias, ref salones);

            Assert.Equal(new[] { "135" }, dias);
            Assert.Equal(new[] { "07.00-09.00" }, horas);
            Assert.Equal(new[] { "A1" }, salones);
            // Building a group back from the generated day and the hours split at '-' gives the
            // same DiasHora, so the output can be read back without change.
            Horario leido = new Grupo(Fila(dias[0], horas[0].Split('-')[0], horas[0].Split('-')[1])).Horario;
            Assert.Equal(grupo.Horario.DiasHora, leido.DiasHora);
        }
    }
}
