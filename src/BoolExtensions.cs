/*
 * Helpers that turn nullable and plain booleans into plain values or fixed text codes. The three
 * ValorSiltra-style methods differ only in how they write a missing value: a plain bool never
 * lacks one, ValorSiltra on bool? writes a single space, and ValorSiltraNullable returns null.
 */
namespace Ralrolio.Core.Infraestructure.Utils
{
    public static class BoolExtensions
    {
        /// <summary>
        /// Devuelve true si no es null y true
        /// </summary>
        /// <returns>Safe.</returns>
        /// <param name="source">Source.</param>
        public static bool Safe(this bool? source)
        {
            // A null value counts as false, so only an explicit true gives true.
            return source != null && source.Value;
        }

        /// <summary>
        /// Devuelve el valor o null si es null
        /// </summary>
        /// <returns>Valor o null.</returns>
        /// <param name="source">Source.</param>
        public static bool? ValueOrNull(this bool? source)
        {
            if (source == null)
            {
                return null;
            }
            return source.Value;
        }

        #region "Formatos"

        /// <summary>
        /// True becomes "S" and false becomes "N".
        /// </summary>
        public static string ValorSiltra(this bool valor)
        {
            string val = "N";
            if (valor) val = "S";
            return val;
        }

        public static string ValorSiltra(this bool? valor)
        {
            // A single space is the placeholder for null, so the result is always exactly one
            // character long.
            string val = " ";
            if (valor.HasValue)
            {
                if (valor.Value) val = "S";
                else val = "N";
            }
            
            return val;
        }

        public static string ValorSiltraNullable(this bool? valor)
        {
            // Unlike ValorSiltra, null stays null here, so callers must handle a null string.
            string val = null;
            if(valor.HasValue)
            {
                if (valor.Value)
                {
                    val = "S";
                }
                else
                {
                    val = "N";
                }
            }    

            return val;
        }


        #endregion
    }
}
