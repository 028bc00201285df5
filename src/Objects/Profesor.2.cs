using Newtonsoft.Json;
using System;

namespace ActualizaGruposDeIngles.Objects
{
    /// <summary>
    /// JSON names map the short service fields onto the teacher record.
    /// </summary>
    class Profesor
    {
        #region Campos

        [JsonProperty("apat")]
        public string ApellidoPaterno;
        [JsonProperty("amat")]
        public string ApellidoMaterno;
        [JsonProperty("nom")]
        public string Nombre;

        #endregion

        #region Propiedades

        [JsonProperty("rpe")]
        public string Rpe { set; get; }

        #endregion

        #region Metodos

        public void CorregirInformacion()
        {
            // Strips leading zeros so "00123" becomes "123"; an all-zero value becomes empty, and
            // a null Rpe throws.
            Rpe = Rpe.TrimStart('0');
        }

        #endregion
    }
}
