using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ActualizaGruposDeIngles
{
    public partial class FormConfigSericioZALTANO : Form
    {
        /// <summary>
        /// Set once from the constructor. Every query in consultaDatos opens its own connection
        /// with it.
        /// </summary>
        private string CADENA_CONEXION = "";

        public FormConfigSericioZALTANO(string cadena_conexion)
        {
            CADENA_CONEXION = cadena_conexion;
            InitializeComponent();
        }
        private void FormConfigSericioZALTANO_Load(object sender, EventArgs e)
        {
            string valor = "";
            try
            {
                DataTable datos_config = new DataTable();
                // ISNULL maps a NULL ServicioZaltano to 0, so a NULL column shows as test mode. Only
                // the first row of dbo.Facultad is read.
                consultaDatos(ref datos_config, "SELECT ISNULL(CONVERT(INT, ServicioZaltano), 0) AS ServicioZaltano FROM dbo.Facultad");
                valor = datos_config.Rows[0]["ServicioZaltano"].ToString();
            }
            catch
            {
                // Any failure, including a query that returns no rows, is reduced to an empty
                // value and handled as an unreadable setting below.
                valor = "";
                
            }
            if(valor != "")
            {
                // Only "1" and "0" check a button. Any other integer leaves both unchecked.
                radioButtonInscripciones.Checked = valor == "1";
                radioButtonPruebas.Checked = valor == "0";
            } else
            {
                MessageBox.Show("No se ha podido leer la información necesaria sobre el Servicio ZALTANO.",
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Closing inside Load shuts the dialog before it is ever shown.
                this.Close();
            }
        }
        private void buttonGuardar_Click(object sender, EventArgs e)
        {
            bool todo_bien = false;
            string valor = radioButtonInscripciones.Checked ? "1" : "0";
            DataTable update = new DataTable();
            try
            {
                // The UPDATE has no WHERE, so every row of dbo.Facultad gets the same value. The
                // value can only be "1" or "0", from the radio buttons.
                consultaDatos(ref update, "UPDATE dbo.Facultad SET ServicioZaltano = " + valor);
                todo_bien = true;
            }
            catch
            {
                todo_bien = false;
            }
            if(!todo_bien)
            {
                MessageBox.Show("No se ha podido actualizar la información para el Servicio ZALTANO.",
                   "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else
            {
                // The dialog closes only after the update succeeds. On failure it stays open so
                // the user can retry.
                this.Close();
            }

        }
        private void buttonGuardar_Enter(object sender, EventArgs e)
        {
            // Moves focus off the button as soon as it receives it.
            labelTitulo.Focus();
        }
        /// <summary>
        /// Verificar que la consulta sea debidamente procesada. En caso de que ocurra un error
        /// se levantara una excepcion por parte de SQL server y este será manejado en el metodo
        /// que usa esta función.
        /// </summary>
        /// <param name="consulta"></param>
        /// <param name="txt_consulta"></param>
        private void consultaDatos(ref DataTable consulta, string txt_consulta)
        {
            // The caller's catch handles exceptions. The using blocks release the connection,
            // command and adapter even when Open or Fill throws.
            using (SqlConnection conexion = new SqlConnection(CADENA_CONEXION))
            using (SqlCommand comando = new SqlCommand(txt_consulta, conexion))
            {
                conexion.Open();
                using (SqlDataAdapter adaptador = new SqlDataAdapter(comando))
                {
                    adaptador.Fill(consulta);
                }
                conexion.Close();
            }
        }
    }
}
