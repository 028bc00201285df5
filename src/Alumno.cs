/*
 * Holds one student's unique key, career, study plan and generation; the unique key is read from
 * the JSON field cve_unica, and the other properties use default name mapping.
 */
using Newtonsoft.Json;

namespace ActualizaGruposDeIngles
{
    class Alumno
    {
        [JsonProperty("cve_unica")]
        public string ClaveUnica { get; set; }
        public string ClaveCarrera { get; set; }
        public string PlanDeEstudios { get; set; }
        public string Generacion { get; set; }
        public Alumno() { }
        public Alumno(string claveUnica, string claveCarrera, string planDeEstudios, string generacion)
        {
            ClaveUnica = claveUnica;
            ClaveCarrera = claveCarrera;
            PlanDeEstudios = planDeEstudios;
            Generacion = generacion;
        }
    }
}
