using System;
using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ActualizaGruposDeIngles
{
    /// <summary>
    /// Cliente del servicio ZALTANO. Cada consulta es un GET que regresa el texto JSON de la
    /// respuesta; prueba elige la dirección de pruebas en vez de la de producción (App.config).
    /// </summary>
    class cServicioZALTANO
    {
        private readonly string Direccion;

        public cServicioZALTANO(bool prueba)
        {
            Direccion = ConfigurationManager.AppSettings[prueba ? "ZaltanoPruebas" : "ZaltanoProduccion"];
        }

        public string ListaGrupos(string idDependencia)
        {
            return Consultar("grupos?dependencia=" + Uri.EscapeDataString(idDependencia));
        }

        public string Inscritos(string idDependencia, string cicloCorto, short periodo)
        {
            return Consultar("inscritos?dependencia=" + Uri.EscapeDataString(idDependencia) +
                "&ciclo=" + Uri.EscapeDataString(cicloCorto) + "&periodo=" + periodo);
        }

        public string EstatusAlumno(string claveUnica, string idDependencia)
        {
            return Consultar("alumno?clave=" + Uri.EscapeDataString(claveUnica) +
                "&dependencia=" + Uri.EscapeDataString(idDependencia));
        }

        public string Maestro(string rpe)
        {
            return Consultar("maestro?rpe=" + Uri.EscapeDataString(rpe));
        }

        /// <summary>
        /// Regresa el T que contiene el JSON, o un MensajeZALTANO cuando la respuesta es un mensaje
        /// del servicio ({"codigo": n, "mensaje": "..."}).
        /// </summary>
        public object DeserializarJson<T>(string json)
        {
            JToken contenido = JToken.Parse(json);
            if (contenido is JObject objeto && objeto["codigo"] != null && objeto["mensaje"] != null)
                return objeto.ToObject<MensajeZALTANO>();
            return contenido.ToObject<T>();
        }

        private string Consultar(string consulta)
        {
            using (WebClient cliente = new WebClient { Encoding = Encoding.UTF8 })
            {
                return cliente.DownloadString(Direccion + consulta);
            }
        }
    }
}
