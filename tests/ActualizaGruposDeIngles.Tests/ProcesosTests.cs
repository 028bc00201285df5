/*
 * Each test resets the test database with ReiniciarBase, runs the main-window process through
 * Correr with the options under test, and checks the returned Ejecucion. The Ejecucion supplies
 * the final message, the lists of original and changed groups, the per-student results and the
 * conflict text. Filas then reads the tables the run wrote, one string per row with its columns
 * joined by spaces. The reset comes first in every test, so no test depends on rows left behind by
 * another run.
 */
using System.Linq;
using Xunit;
using static ActualizaGruposDeIngles.Tests.Entorno;

namespace ActualizaGruposDeIngles.Tests
{
    // Cada proceso de la ventana principal, contra el doble de SQL Server y el de ZALTANO.
    public class ProcesosTests
    {
        /// <summary>
        /// The fixed ORDER BY keeps the row list stable, so whole lists can be compared; a row
        /// reads like "123 I101 01 A1 135 07.00 09.00".
        /// </summary>
        const string Grupos = "SELECT rpe_profesor, clave_materia, clave_grupo, clave_salon, dias, hora_inicio, hora_final FROM ProfesoresMateriasHorario ORDER BY clave_materia, clave_grupo, dias";
        const string Inscripciones = "SELECT clave_unica, clave_materia, clave_grupo FROM AlumnosInscripciones ORDER BY clave_unica";

        [Fact]
        public void SinBandera_SincronizaLosGruposDeZaltano()
        {
            ReiniciarBase();
            Ejecucion r = Correr();

            Assert.Equal("El proceso finalizó correctamente.", r.Mensaje);
            // The lists are sorted so the asserts do not depend on the order in which the process
            // reports groups.
            Assert.Equal(new[] { "I101-01", "I101-02", "I102-01", "I102-03" }, r.Originales.OrderBy(g => g));
            // I101-02 changed its schedule, so it appears as both eliminated and added; I102-03
            // matches and is not listed, and M201 is never touched.
            Assert.Equal(new[] { "I101-02 GRUPO AGREGADO", "I101-02 GRUPO ELIMINADO", "I102-01 GRUPO ELIMINADO", "I103-01 GRUPO AGREGADO" },
                r.Actualizados.OrderBy(g => g));
            Assert.Equal(new[] {
                "123 I101 01 A1 135 07.00 09.00", "200 I101 02 A2 24 11.00 13.00", "200 I102 03 B1 6 10.00 12.00",
                "456 I103 01 Z9 135 07.00 09.00", "456 I103 01 Z9 2 08.00 10.00", "200 M201 01 B1 1 08.00 10.00" }, Filas(Grupos));
            // A classroom that ZALTANO uses but the database lacks is inserted, with its key after
            // the "ZALTANO-" prefix as its name.
            Assert.Equal(new[] { "ZALTANO-Z9" }, Filas("SELECT nombre FROM salones WHERE clave_salon = 'Z9'"));
            // The new teacher's surname is stored without the badly encoded letters.
            Assert.Equal(new[] { "MARIA MUNOZ SOTO" }, Filas("SELECT nombre, apellido_paterno, apellido_materno FROM Profesores WHERE rpe_profesor = '456'"));

            // A group stored in one compacted row matches ZALTANO on the next run.
            Assert.DoesNotContain(Correr().Actualizados, g => g.StartsWith("I101"));
        }

        [Fact]
        public void Actualizar_InscribeCambiaYDejaFueraLosEmpalmes()
        {
            ReiniciarBase();
            Ejecucion r = Correr(actualizar: true);

            Assert.Equal("El proceso finalizó correctamente.", r.Mensaje);
            // Each entry is student, group and result: A001 is already right, A002 is enrolled,
            // A003 is moved to 02, and A004 is left out because of a schedule conflict.
            Assert.Equal(new[] { "A001 01 SIN_MODIFICACION", "A002 01 INSERTO", "A003 02 ACTUALIZO", "A004 01 EMPALME" }, r.Alumnos.OrderBy(a => a));
            Assert.Equal(new[] { "A001 I101 01", "A002 I101 01", "A003 I101 02", "A004 M201 01", "A005 I102 01" }, Filas(Inscripciones));
            // State 3 marks an insert or a change and state 9 a conflict; the trailing space is
            // the empty error column.
            Assert.Equal(new[] { "A002 I101 01 3 ", "A003 I101 02 3 CASO: CAMBIO DE GRUPO", "A004 M201 01 9 CASO: EMPALME CON INGLES" },
                Filas("SELECT clave_unica, clave_materia, clave_grupo, id_estado_log, error FROM LogInscripciones ORDER BY clave_unica"));
            // The new enrollment is written as attempt 2 with modality 1.
            Assert.Equal(new[] { "2 1" }, Filas("SELECT num_oportunidad, id_tipo_modalidad FROM AlumnosInscripciones WHERE clave_unica = 'A002'"));
            // The conflict text names the student and the non-English subject that overlaps.
            Assert.StartsWith("Alumno A004:> la materia (M201) CALCULO I", r.Empalmes);
            // The groups are compared with ZALTANO's whole list, not only the groups with students.
            Assert.Contains("200 I102 03 B1 6 10.00 12.00", Filas(Grupos));
            Assert.Contains("123 I101 01 A1 135 07.00 09.00", Filas(Grupos));
        }

        [Fact]
        public void UnAlumno_LoInscribeOLoDaDeBaja()
        {
            ReiniciarBase();
            // Each run handles only the student given: A002 is enrolled, A005 is dropped, and A006
            // has no group, which leaves the group field empty.
            Assert.Equal(new[] { "A002 01 INSERTO" }, Correr(alumno: "A002").Alumnos);
            Assert.Equal(new[] { "A005 01 ELIMINO" }, Correr(alumno: "A005").Alumnos);
            Assert.Equal(new[] { "A006  SIN_INSCRIPCION" }, Correr(alumno: "A006").Alumnos);
            // An unknown student still ends normally and produces no result row.
            Ejecucion desconocido = Correr(alumno: "A999");
            Assert.Equal("El proceso finalizó correctamente.", desconocido.Mensaje);
            Assert.Empty(desconocido.Alumnos);

            // A003 stays in group 01 because only the named students were processed.
            Assert.Equal(new[] { "A001 I101 01", "A002 I101 01", "A003 I101 01", "A004 M201 01" }, Filas(Inscripciones));
            // State 3 logs the enrollment, state 4 logs the drop, and both record "usuario" as the
            // modifier.
            Assert.Equal(new[] { "A002 3 usuario", "A005 4 usuario" },
                Filas("SELECT clave_unica, id_estado_log, modifico FROM LogInscripciones ORDER BY clave_unica"));
        }

        [Fact]
        public void Eliminar_BorraSoloLosGruposDeInglesVacios()
        {
            ReiniciarBase();
            Assert.Equal("El proceso finalizó correctamente.", Correr(eliminar: true).Mensaje);

            // Only I101 01 and M201 01 are left in the schedule table after the deletion.
            Assert.Equal(new[] { "I101 01", "M201 01" }, Filas("SELECT DISTINCT clave_materia, clave_grupo FROM ProfesoresMateriasHorario ORDER BY 1, 2"));
        }

        [Fact]
        public void Detener_CancelaElProceso()
        {
            ReiniciarBase();
            // Stopping at the first group cancels the run before any change, so the table keeps
            // its five starting rows.
            Ejecucion r = Correr(alPrimerGrupo: a => a.Detener());

            Assert.Equal("La operación fue cancelada.", r.Mensaje);
            Assert.Empty(r.Actualizados);
            Assert.Equal(5, Filas(Grupos).Count);

            // A stop during the last step ends the run as cancelled too.
            r = Correr(alPrimerCambio: a => a.Detener());
            // The change made before the stop is still reported.
            Assert.Equal("La operación fue cancelada.", r.Mensaje);
            Assert.Single(r.Actualizados);
        }

        [Fact]
        public void MensajeFatalDeZaltano_TerminaConError()
        {
            ReiniciarBase();
            // With this faculty key, the run ends with an error message and no group changes.
            Consulta("UPDATE dbo.Facultad SET clave_zaltano = '99'");
            Ejecucion r = Correr();

            Assert.StartsWith("Ocurrió un error", r.Mensaje);
            Assert.Empty(r.Actualizados);
        }
    }
}
