using Newtonsoft.Json;

namespace ActualizaGruposDeIngles.Objects
{
    // Objeto para deserealizar cuando devuelve error
    public class MensajeZALTANO
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("userMessage")]
        public string UserMessage { get; set; }
        
        // Métodos para determinar si hubo un error fatal
        public bool EsErrorFatal()
        {
            return Code == "zaltano-192";
        }
    }
}
