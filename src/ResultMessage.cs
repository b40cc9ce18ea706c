/*
 * Collects the outcome of a batch process for serialization through DataContract. The outcome is
 * kept as boolean flags per item, where true counts as a success, and as free-text error messages.
 * HasErrors and BuildMessage both give the flag list priority: the text messages are checked only
 * when there are no flags at all.
 */
using System;

namespace Ralrolio.Core.Infraestructure.Utils
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    [DataContract]
    public class ResultMessage
    {
        [DataMember]
        public IList<bool> Results { get; set; }

        [DataMember]
        public IList<string> ResultsErrors { get; set; }

        public ResultMessage()
        {
            Results = new List<bool>();
            ResultsErrors = new List<string>();
        }

        /// <summary>
        /// Despite the name, the flag appended here counts as a success when true; the list is
        /// recreated if it is null, as after DataContract deserialization, which skips the
        /// constructor.
        /// </summary>
        public void AddError(bool error)
        {
            if (Results == null)
            {
                Results = new List<bool>();
            }
            Results.Add(error);
        }

        public void AddError(string error)
        {
            if (ResultsErrors == null)
            {
                ResultsErrors = new List<string>();
            }
            ResultsErrors.Add(error);
        }

        /// <summary>
        /// With flags [true, false] the answer is true. With no flags it is true only if a text
        /// error exists. With flags [true] it is false even when text errors were also added.
        /// </summary>
        public bool HasErrors()
        {
            if (Results == null || Results.Count == 0)
            {
                return ResultsErrors != null && ResultsErrors.Count > 0;
            }
            if (Results.All(x => x))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// With no flags and no text errors, the result is an empty string.
        /// </summary>
        public string BuildMessage(string mensaje = null)
        {
            var resultado = string.Empty;
            if (Results != null && Results.Count > 0)
            {
                if (Results.All(x => x))
                {
                    if (string.IsNullOrEmpty(mensaje))
                    {
                        resultado = "Proceso realizado correctamente";
                    }
                    else
                    {
                        resultado = mensaje;
                    }
                }
                else
                {
                    // For example, 3 flags with 2 true give the header line followed by "2/3
                    // realizados correctamente".
                    resultado = $"Se han encontrado error durante el proceso.{Environment.NewLine}" +
                                $"{Results.Count(x => x)}/{Results.Count} realizados correctamente";
                }
            }
            else if (ResultsErrors != null && ResultsErrors.Count > 0)
            {
                // Each text error is written as "ERROR: " plus the message and a newline, so the
                // result ends with a trailing newline.
                foreach (var msg in ResultsErrors)
                {
                    resultado += $"ERROR: {msg}{Environment.NewLine}";

                }                
            }

            return resultado;
        }
    }
}
