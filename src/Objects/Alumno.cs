using System.Data;

namespace ActualizaGruposDeIngles.Objects
{
    // Objeto que contiene la información de un alumno que se usa en el proceso  
    public class Alumno
    {
        public string ClaveUnica { get; set; }
        public string PlanDeEstudios { get; set; }
        public string ClaveCarrera { get; set; }
        public string Generacion { get; set; }
        /// <summary>
        /// Needs a row with clave_unica, clave_plan_estudios, clave_carrera and generacion; a
        /// missing column throws ArgumentException.
        /// </summary>
        public Alumno(DataRow row)
        {
            this.ClaveUnica = row["clave_unica"].ToString();
            this.PlanDeEstudios = row["clave_plan_estudios"].ToString();
            this.ClaveCarrera = row["clave_carrera"].ToString();
            this.Generacion = row["generacion"].ToString();
        }
    }
}
