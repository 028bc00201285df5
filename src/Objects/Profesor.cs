using Newtonsoft.Json;

namespace ActualizaGruposDeIngles.Objects
{
    // Objeto para agregar un profesor si no existe
    public class Profesor
    {
        [JsonProperty("nombre")]
        public string Nombre { get; set; }

        [JsonProperty("apellidoPaterno")]
        public string ApellidoPaterno { get; set; }

        [JsonProperty("apellidoMaterno")]
        public string ApellidoMaterno { get; set; }

        [JsonProperty("rpe")]
        public string Rpe { get; set; }

        // Se llama cuando se asegura que se busco correctamente. Arregla los caracteres especiales de ZALTANO
        public void CorregirInformacion()
        {
            Nombre = RemoverCaracteresEspeciales(Nombre);
            ApellidoPaterno = RemoverCaracteresEspeciales(ApellidoPaterno);
            ApellidoMaterno = RemoverCaracteresEspeciales(ApellidoMaterno);
            // Strips leading zeros so "00123" becomes "123"; an all-zero value becomes empty, and
            // a null Rpe throws.
            Rpe = Rpe.TrimStart('0');
        }

        private static string RemoverCaracteresEspeciales(string texto)
        {
            // Order matters: a longer pattern comes before any shorter one inside it, which would
            // otherwise change its text first.
            return texto.Replace("Ã‘", "N").Replace("Ã", "A").Replace("Ñ","N")
                .Replace("AÌ‰","A")
                .Replace("CÌ¦","O").Replace("ENÌŒ","EN")
                .Replace("ÌŠ","O").Replace("UÌˆ","U")
                .Replace("Ã","I").Replace("EÌ","E")
                .Replace("IÌ‡","I").Replace("IÌ","I")
                .Replace("Ì€","A").Replace("AÌ§","A")
                .Replace("Y FICTICIO","Y FICTICIA").Trim();
        }
    }
}
