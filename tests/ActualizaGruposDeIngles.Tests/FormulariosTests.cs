/*
 * Tests of the two windows that call their private event handlers through Entorno.Llamar instead
 * of clicking, and read controls by field name. The forms are built but never shown. Each test
 * that reads or writes data calls ReiniciarBase first, so it starts from the sample database.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static ActualizaGruposDeIngles.Tests.Entorno;

namespace ActualizaGruposDeIngles.Tests
{
    // Las ventanas, bajo Xvfb.
    public class FormulariosTests
    {
        [Fact]
        public void VentanaPrincipal_MuestraElCicloActual()
        {
            // The third argument is true, the value Program.Main passes when ServicioZaltano is
            // not "1".
            FormActualizaGposIngles ventana = new FormActualizaGposIngles(false, false, true);
            Llamar(ventana, "FormActualizaGposIngles_Load", null, EventArgs.Empty);

            int anio = DateTime.Now.Year;
            // Months 7 to 12 belong to AGO-DIC and months 1 to 6 to ENE-JUN: in March the expected
            // text is "ENE-JUN" followed by the current year.
            Assert.Equal(DateTime.Now.Month >= 7 ? "AGO-DIC " + anio : "ENE-JUN " + anio, Control<TextBox>(ventana, "textBoxDescCicloPeriodo").Text);
        }

        [Fact]
        public void BotonesMasMenos_ContraenYExpandenLosPaneles()
        {
            FormActualizaGposIngles ventana = new FormActualizaGposIngles(false, false, true);
            foreach (var (boton, panel) in new[] { ("btnInformacionGrupos", "scGrupos"), ("btnInformacionInscripciones", "scInscripciones") })
            {
                // The handler name is the field name with a capital B: btnInformacionGrupos gives
                // BtnInformacionGrupos_Click.
                Llamar(ventana, "B" + boton.Substring(1) + "_Click", null, EventArgs.Empty);
                Assert.StartsWith("+ Información de", Control<Button>(ventana, boton).Text);
                Assert.True(Control<SplitContainer>(ventana, panel).Panel2Collapsed);

                // A second click reverses the first, so each button toggles its panel.
                Llamar(ventana, "B" + boton.Substring(1) + "_Click", null, EventArgs.Empty);
                Assert.StartsWith("- Información de", Control<Button>(ventana, boton).Text);
                Assert.False(Control<SplitContainer>(ventana, panel).Panel2Collapsed);
            }
        }

        [Fact]
        public void Configurar_MuestraYGuardaElModoDelServicio()
        {
            ReiniciarBase();
            FormConfigSericioZALTANO configuracion = new FormConfigSericioZALTANO(DatabaseHelper.CADENA_CONEXION);
            Llamar(configuracion, "FormConfigSericioZALTANO_Load", null, EventArgs.Empty);
            // The sample data starts in test mode, so the form opens with Pruebas selected.
            Assert.True(Control<RadioButton>(configuracion, "radioButtonPruebas").Checked);
            Assert.False(Control<RadioButton>(configuracion, "radioButtonInscripciones").Checked);

            Control<RadioButton>(configuracion, "radioButtonInscripciones").Checked = true;
            Llamar(configuracion, "buttonGuardar_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "1" }, Filas("SELECT ServicioZaltano FROM dbo.Facultad"));

            // A new form that reads the row back shows the choice is kept in dbo.Facultad and not
            // in the first form.
            FormConfigSericioZALTANO otra = new FormConfigSericioZALTANO(DatabaseHelper.CADENA_CONEXION);
            Llamar(otra, "FormConfigSericioZALTANO_Load", null, EventArgs.Empty);
            Assert.True(Control<RadioButton>(otra, "radioButtonInscripciones").Checked);
        }

        [Fact]
        public void CargaFallidaOCicloSinFechas_MuestraElError()
        {
            ReiniciarBase();
            // With no cycles, the start shows the no-data message naming the cycle and period that
            // ReiniciarBase computed.
            Consulta("DELETE FROM dbo.CiclosEscolares");
            FormActualizaGposIngles ventana = new FormActualizaGposIngles(false, false, true);
            Assert.Contains(CerrandoMensajes(() => Llamar(ventana, "BtnComenzar_Click", null, EventArgs.Empty)),
                m => m.Contains("No se han encontrado datos para el ciclo: " + Informacion.ClaveCicloEscolar + " " + Informacion.Periodo));
            // Nothing runs on the failed load, and Comenzar is given back.
            Assert.True(Control<Button>(ventana, "btnComenzar").Enabled);

            Consulta("DELETE FROM dbo.Facultad");
            // With dbo.Facultad empty, CargandoDatos fails on reading its first row, and the error
            // box text contains "position 0".
            Assert.Contains(CerrandoMensajes(() => Llamar(ventana, "CargandoDatos")), m => m.StartsWith("ERROR") && m.Contains("position 0"));
        }

        [Fact]
        public void Empalmes_EscribeElArchivoEnDocumentos()
        {
            ReiniciarBase();
            FormActualizaGposIngles ventana = new FormActualizaGposIngles(true, false, true);
            Llamar(ventana, "CargandoDatos");
            string archivo = Path.Combine(@"C:\Users\usuario\Documents", "FACULTAD DE INGENIERIA - Alumnos con Inglés inscrito sólo en el ZALTANO por empalmes.txt");
            // The file is deleted first so the text read back comes from this call alone.
            File.Delete(archivo);

            Assert.Contains(CerrandoMensajes(() => ventana.CrearArchivoEmpalmes("Alumno A004")), m => m.Contains("EMPALMES DETECTADOS"));
            Assert.Equal("Alumno A004", File.ReadAllText(archivo).Trim());
        }
    }
}
