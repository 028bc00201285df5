/*
 * A code and message pair that Json.NET builds through the private constructor marked
 * JsonConstructor. EsErrorFatal reports whether the code is one of the four codes listed there.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace ActualizaGruposDeIngles
{
    class MensajeZALTANO
    {
        #region Propiedades

        int Codigo { get; }        
        string Mensaje { get; }

        #endregion

        #region Constructor
        
        MensajeZALTANO() { }

        [JsonConstructor]
        MensajeZALTANO(int codigo, string mensaje)
        {
            Codigo = codigo;
            Mensaje = mensaje;
        }

        #endregion

        #region Metodos

        public bool EsErrorFatal()
        {
            int[] errores = { 102, 104, 105, 110 };

            if (errores.Contains(Codigo))
                return true;

            return false;
        }

        #endregion
    }
}
