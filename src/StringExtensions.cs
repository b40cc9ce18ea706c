using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Ralrolio.Core.Infraestructure.Utils
{
    /// <summary>
    /// Contiene todos los métodos "Helper/Utils" para los objetos 'String'
    ///     Ejemplo: String nombre = "Pepe"; 
    /// </summary>
    public static class StringExtensions
    {

        /// <summary>
        /// Evalúa la cadena de caracteres aplicandole los paramatros, si es que tenga. Está basado en la función 'String.Format'
        /// </summary>
        /// <param name="source">Cadena de caractéres que queremos evaluar</param>
        /// <param name="args">Argumentos que se usaran para evalúar la cadena de caracteres</param>
        /// <returns></returns>
        public static string Format(this string source, params object[] args)
        {
            return string.Format(
                CultureInfo.CurrentCulture, source,
                args);
        }

        /// <summary>
        /// Extrae una subcadena a partir de la posición inicial y la longitud indicada.
        /// </summary>
        /// <remarks>
        /// Por ejemplo: "Donde está Wally?".SafeSubstring(2, 5) -> "nde e", "Donde está Wally?".SafeSubstring(120, 5) -> ""
        /// </remarks>
        /// <param name="source">Cadena de caractéres que queremos extraer.</param>
        /// <param name="start">Posición inicial</param>
        /// <param name="length">Longitud de la cadena que queremos extraer</param>
        /// <returns></returns>
        public static string SubstringSafe(this string source, int start, int length)
        {
            if (string.IsNullOrEmpty(source))
            {
                return source;
            }

            // si el index es superior a la longitud de la cadena no devolvemos nada.
            if (start > source.Length)
            {
                return string.Empty;
            }

            int calculatedLength = GetSafeLength(source, start, length);

            return source.Substring(start, calculatedLength);
        }

        /// <summary>
        /// Extrae una subcadena a partir de la posición inicial, a esta subcadena se le antepone la longitud 
        /// indicada con espacios en blanco a la izquierda.
        /// </summary>
        /// <remarks>Se usa en el importador de DUA, si la longitud de la cadena es superior a la indicada se cogen sólo los caracteres 
        /// de la izquierda.</remarks>
        /// <param name="source">Cadena de caractéres que queremos extraer.</param>
        /// <param name="length">Longitud de la cadena que queremos extraer y añadir espacios si es necesario.</param>
        /// <returns>Subcadena con espacios de relleno añadidos a la izquierda.</returns>
        public static string SubstringPadLeftSafe(this string source, int totalWidth)
        {
            return SubstringPadLeftSafe(source, totalWidth, ' ');
        }


        /// <summary>
        /// Extrae una subcadena a partir de la posición inicial, a esta subcadena se le antepone la longitud 
        /// indicada con el caracter seleccionado a la izquierda.
        /// </summary>
        /// <remarks>Se usa en el importador de DUA, si la longitud de la cadena es superior a la indicada se cogen sólo los caracteres 
        /// de la izquierda.</remarks>
        /// <param name="source">Cadena de caractéres que queremos extraer.</param>
        /// <param name="length">Longitud de la cadena que queremos extraer y añadir espacios si es necesario.</param>
        /// <returns>Subcadena con espacios de relleno añadidos a la izquierda.</returns>
        public static string SubstringPadLeftSafe(this string source, int totalWidth,
                                                         char paddingChar)
        {
            return SubstringSafe(Safe(source).Trim(), 0, totalWidth)
                .PadLeft(totalWidth, paddingChar);
        }

        /// <summary>
        /// Extrae una subcadena a partir de la posición inicial, a esta subcadena se le antepone la longitud 
        /// indicada con espacios en blanco a la derecha.
        /// </summary>
        /// <remarks>Se usa en el importador de DUA, si la longitud de la cadena es superior a la indicada se cogen sólo los caracteres 
        /// de la derecha.</remarks>
        /// <param name="source">Cadena de caractéres que queremos extraer.</param>
        /// <param name="length">Longitud de la cadena que queremos extraer y añadir espacios si es necesario.</param>
        /// <returns>Subcadena con espacios de relleno añadidos a la derecha.</returns>
        public static string SubstringPadRightSafe(this string source, int totalWidth)
        {
            return SubstringPadRightSafe(source, totalWidth, ' ');
        }

        /// <summary>
        /// Extrae una subcadena a partir de la posición inicial, a esta subcadena se le antepone la longitud 
        /// indicada con el caracter seleccionado a la derecha.
        /// </summary>
        /// <remarks>Se usa en el importador de DUA, si la longitud de la cadena es superior a la indicada se cogen sólo los caracteres 
        /// de la derecha.</remarks>
        /// <param name="source">Cadena de caractéres que queremos extraer.</param>
        /// <param name="length">Longitud de la cadena que queremos extraer y añadir espacios si es necesario.</param>
        /// <returns>Subcadena con espacios de relleno añadidos a la derecha.</returns>
        public static string SubstringPadRightSafe(this string source, int totalWidth,
                                                  char paddingChar)
        {
            return SubstringSafe(Safe(source).Trim(), 0, totalWidth)
                .PadRight(totalWidth, paddingChar);
        }

        /// <summary>
        /// Remplaza el una cadena por otra cadena, empezando a a partir de la posición inicial y la longitud indicada
        /// </summary>
        /// <param name="source">Cadena de caractéres que queremos reemplazar</param>
        /// <param name="replacement">La cadena de caractéres que remplazará la original</param>
        /// <param name="start">Posición incial</param>
        /// <param name="length">La longitud original de la cadena que queremos reemplazar</param>
        /// <returns></returns>
        public static string ReplaceSubstring(this string source, string replacement, int start, int length)
        {
            int calculatedLength = GetSafeLength(source, start, length);

            if (calculatedLength == 0)
            {
                return source;
            }

            source = source.Remove(start, calculatedLength);
            return source.Insert(start, replacement);
        }

        #region . Métodos privados .

        private static int GetSafeLength(string source, int start, int length)
        {
            // Verifica que "start + length" no es mayor que la longitud de la cadena
            int resultLength;
            if (start > source.Length)
            {
                resultLength = 0;
            }
            else
            {
                resultLength = (((start + length) <= source.Length) ? length : (source.Length - start));
            }
            return resultLength;
        }
       

        #endregion

        /// <summary>
        /// Asegura que el objeto no es nulo y lo retorna convertido a "String"
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Safe(this object source)
        {
            if (source != null)
            {
                return source.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Convierte la cadena de caractéres a un tipo de datos "Decimal" de manera segura, si no puede convertirlo, devolverá el valor por defecto de Decimal "0".
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static decimal SafeToDecimal(this string source)
        {
            if (!string.IsNullOrEmpty(source))
            {
                return decimal.TryParse(source, out decimal value) ? value : decimal.Zero;
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Convierte la cadena de caractéres a un tipo de datos "Integer" de manera segura, si no puede convertirlo, devolverá el valor por defecto de Integer "0".
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static int SafeToInteger(this string source)
        {
            var result = 0;
            if (!string.IsNullOrEmpty(source))
            {
                if (int.TryParse(source, out result))
                    return result;
                else
                    return 0;
            }
            return result;
        }

        /// <summary>
        /// Elimina los acentos de la cadena de caracteres y sustituye los caracteres 'º', 'ª', '_' y '´' por espacios.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string RemoveAccents(this string source)
        {
            if (!string.IsNullOrEmpty(source))
            {
                return new string(
                       source.Normalize(NormalizationForm.FormD)
                       .Where(ch => CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark).ToArray())
                       .Normalize(NormalizationForm.FormC).Replace('º', ' ').Replace('ª', ' ').Replace("_", " ").Replace("´", " ");                    
            }
            else
            {
                return source;
            }
            
        }

        /// <summary>
        /// Elimina las comas de una cadena y las sustituye por espacios
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string RemoveComas(this string source)
        {
            if (!string.IsNullOrEmpty(source))
            {
                return source.Replace(',', ' ');
            }
            else
            {
                return source;
            }
        }

        /// <summary>
        /// Elimina los guiones de una cadena y las sustituye por espacios
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string RemoveNegative(this string source)
        {
            if (!string.IsNullOrEmpty(source))
            {
                return source.Replace('-', ' ');
            }
            else
            {
                return source;
            }
        }

        /// <summary>
        ///  Elimina los espacios de una cadena 
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string RemoveEspacios(this string source)
        {
            if (!string.IsNullOrEmpty(source))
            {
                return source.Replace(" ", "");
            }
            else
            {
                return source;
            }
        }

        /// <summary>
        /// Formatea una cadena para que pueda ser utilizada en una columna en la invocación de los procedimientos almancenados.
        /// Elimina acentos, pone en mayúsculas y elimina los espacios.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string FormatExpresionColumna(this string source)
        {
            if (!string.IsNullOrEmpty(source))
            {
                return RemoveAccents(source.Replace(" ", "")).Trim().ToUpper();
            }
            else
            {
                return source;
            }
        }


        /// <summary>
        /// Elimina comas y switch para poner los negativos con la N
        /// De la forma:
        /// + 100,30 --> 10030
        /// - 100,20 --> -10020 (N10020 si signoNegativoN es true)
        /// </summary>
        /// <param name="value">Valor para convertir</param>
        /// <param name="signoNegativoN">Si es true, poden una N con el valor negativo</param>
        /// <returns></returns>
        public static string ObtenerValorDeDecimal(decimal? value, bool signoNegativoN = false)
        {
            decimal d = value.HasValue ? value.Value : 0m;

            string stringValue = Convert.ToString(decimal.ToInt64(decimal.Round(d,2,MidpointRounding.AwayFromZero) * 100));

            if (signoNegativoN && d < 0m)
            {
                stringValue = stringValue.Replace("-", "N");
            }

            return stringValue;
        }


        /// <summary>
        /// Misma funcion que ObtenerValorDeDecimal pero sin los decimales.
        /// De la forma:
        /// + 100,30 --> 100
        /// - 100,20 --> -100
        /// </summary>
        /// <param name="value">Valor para convertir</param>
        /// <returns></returns>
        public static string ObtenerValorDeEntero(decimal? value)
        {
            decimal d = value.HasValue ? value.Value : 0m;
            return Convert.ToString(decimal.ToInt64(d));
        }

        /// <summary>
        /// Formatea una cadena para que se pueda imprimir en celdas, separando cada carácter con espacios
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string FormatearParaCeldas(this string source)
        {

            string resultado = String.Empty;

            foreach (var letra in Safe(source).ToCharArray())
            {
                resultado += resultado.Length == 0 ? String.Empty : "   ";

                resultado += letra.ToString();
            }

            return resultado;
        }

        /// <summary>
        /// Devuelve el nombre del mes en la cultura actual SOLO se le pasa el numero del mes, no el año
        /// </summary>
        /// <param name="mes"></param>
        /// <returns></returns>
        public static string GetMonthName(int mes)
        {
            if ((mes >= 1) && (mes <= 12))
            {
                return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(mes);
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Convierte al tipo "DateTime?" de manera segura.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(this string source)
        {
            DateTime dateTime = DateTime.Now;

            if (!string.IsNullOrEmpty(source))
            {
                DateTime.TryParse(source, out dateTime);
                return dateTime;
            }

            return dateTime;
        }

        /// <summary>
        /// Convierte al tipo "DateTime?" de manera segura.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static DateTime? ToDateTimeNullable(this string source)
        {
            DateTime dateTime = DateTime.Now;

            if (!string.IsNullOrEmpty(source) && DateTime.TryParse(source, out dateTime))
                return dateTime;

            return null;
        }
        
        /// <summary>
        /// Convierte al tipo "DateTime?" de manera segura.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static DateTime? ToDateTimeNullable(this string source, string format)
        {
            DateTime dateTime = DateTime.Now;
            var cult = new CultureInfo("es-Es");
            DateTimeStyles styles = DateTimeStyles.None;
            if (!string.IsNullOrEmpty(source) && DateTime.TryParseExact(source, format, cult, styles, out dateTime))
                return dateTime;

            return null;
        }



        /// <summary>
        /// Convierte al tipo "decimal" de manera segura.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static decimal ToDecimal(this string source)
        {
            decimal value = 0;

            if (!string.IsNullOrEmpty(source))
            {
                decimal.TryParse(source, out value);
                return value;
            }
            return value;
        }

        /// <summary>
        /// Convierte al tipo "decimal?" de manera segura.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static decimal? ToDecimalNullable(this string source)
        {
            decimal value = 0;
            if (!string.IsNullOrEmpty(source) && decimal.TryParse(source, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Convierte al tipo "decimal" (Nunca devolverá null) de manera segura. Estará formateado para los tiempos de sbludel
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string ToDecimalSiltra(this string source)
        {
            decimal value = 0;
            if (!string.IsNullOrEmpty(source) && decimal.TryParse(source, out value))
            {
                return (value / 100).ToString("0,0.00");
            }

            return "0";
        }

        /// <summary>
        /// Convierte al tipo "Int32" de manera segura.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static int ToInt32(this string source)
        {
            var result = 0;
            if (!string.IsNullOrEmpty(source))
            {
                int.TryParse(source, out result);
                return result;
            }

            return result;
        }
        
        /// <summary>
        /// Comprueba si el valor del string es un tipo numérico (Int)
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool IsNumeric(this string source)
        {
            var result = 0;
            if (!string.IsNullOrEmpty(source) && int.TryParse(source, out result))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Devuelve el ordinal femenino (del 1 al 10) correspondiente al número; en otro caso devuelve el valor original
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetOrdinal(this string source)
        {
            switch (source)
            {
                case "1": return "primera";
                case "2": return "segunda";
                case "3": return "tercera";
                case "4": return "cuarta";
                case "5": return "quinta";
                case "6": return "sexta";
                case "7": return "séptima";
                case "8": return "octava";
                case "9": return "novena";
                case "10": return "décima";
                default: return source;
            }

        }

        /// <summary>
        /// Obtiene el valor persona fisica 'F' o persona juridica 'J' dependiendo del NIF/CIF
        /// </summary>
        /// <remarks>
        /// Referencias:
        ///  - http://es.wikipedia.org/wiki/NIF
        ///  - Si al convertir de string a "Int32" la longitud del string es menor o igual a 8 el NIF pertenece a una persona fisica. (Control PS)
        /// </remarks>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetPersonaFisicaJuridica(this string nifCif)
        {
            var personFisicaJuridica = "F";
            if (nifCif.EsPersonaFisica())
            {
                personFisicaJuridica = "F";
            }
            else if (nifCif.EsPersonaJuridica())
            {
                personFisicaJuridica = "J";
            }
            return personFisicaJuridica;
        }

        public static string GetNullIfEmptyOrNull(this string source)
        {
            return string.IsNullOrEmpty(source) ? null : source;
        }

        /// <summary>
        /// Determina si el nif o cif pertenece a una persona juridica.
        /// </summary>
        /// <remarks>
        /// Referencias:
        ///  - http://es.wikipedia.org/wiki/NIF_de_persona_jur%C3%ADdica
        /// </remarks>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool EsPersonaJuridica(this string nifCif)
        {
            var patron = @"[ABCDFGJNPQRSUW]";
            if (nifCif != null
                && nifCif.Length == 9
                && Regex.Match(nifCif.Substring(0, 1), patron).Success)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determina si el nif o cif pertenece a una persona fisica.
        /// </summary>
        /// <remarks>
        /// Referencias:
        ///  - http://es.wikipedia.org/wiki/NIF
        ///  - Si al convertir de string a "Int32" la longitud del string es menor o igual a 8 el NIF pertenece a una persona fisica. (Control PS)
        /// </remarks>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool EsPersonaFisica(this string nifCif)
        {
            var patron = @"[XYZ0-9]";
            if (nifCif != null
                && nifCif.Length <= 9
                && nifCif.Length > 0
                && Regex.Match(nifCif.Substring(0, 1), patron).Success)
            {
                return true;
            }
            return false;
        }

        public static string Reverse(this string s)
        {
            var charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        public static IEnumerable<string> Split(this string str, int n)
        {
            if (string.IsNullOrEmpty(str) || n < 1)
            {
                throw new ArgumentException();
            }

            return str.Length <= n
                ? Enumerable.Range(0, 1).Select(i => str)
                : Enumerable.Range(0, Convert.ToInt32((Convert.ToDecimal(str.Length) / n).RedondearCeiling()))
                    .Select(i => str.SubstringSafe(i * n, n));
        }

        public static string SplitNombreCompleto(string nombreCompleto, string nombre, string apellido, string segundoApellido, int retorno)
        {
            List<string> nexo = new List<string>(new string[] { "da", "de", "del", "la", "las", "los", "mac", "mc", "van", "von", "y", "i", "san", "santa" });
            Char delimiter = ' ';
            nombreCompleto = nombreCompleto.Replace(" , ", ", ");
            nombreCompleto = nombreCompleto.Replace(" ,", ", ");
            if (!nombreCompleto.Contains(", "))
            {
                nombreCompleto = nombreCompleto.Replace(",", ", ");
            }
            String[] substrings = nombreCompleto.Trim().Split(delimiter);
            List<string> elementos = new List<string>();
            var prefijo = string.Empty;

            #region Deducción de apellidos y nombres
            foreach (var item in substrings)
            {
                if (nexo.Contains(item.ToLower()))
                {
                    prefijo = prefijo + item + " ";
                }
                else if (!item.Equals("") && !item.Equals(","))
                {
                    elementos.Add(prefijo + item);
                    prefijo = string.Empty;
                }
            }
            #endregion
            var total = elementos.Count();

            #region Asignación
            switch (total)
            {
                case 1:
                    nombre = elementos[0];
                    break;
                case 2:
                    apellido = elementos[0];
                    nombre = elementos[1];
                    break;
                case 3:
                    if (nombreCompleto.Contains(","))
                    {
                        apellido = elementos[0];
                        segundoApellido = elementos[1];
                        nombre = elementos[2];
                    }
                    else
                    {
                        nombre = elementos[0];
                        apellido = elementos[1];
                        segundoApellido = elementos[2];
                    }
                    break;
                case 4:
                    if (nombreCompleto.Contains(","))
                    {
                        apellido = elementos[0];
                        segundoApellido = elementos[1];
                        nombre = elementos[2] + " " + elementos[3];
                    }
                    else
                    {
                        nombre = elementos[0] + " " + elementos[1];
                        apellido = elementos[2];
                        segundoApellido = elementos[3];
                    }
                    break;
                case 5:
                    if (nombreCompleto.Contains(","))
                    {
                        apellido = elementos[0];
                        segundoApellido = elementos[1] + " " + elementos[2];
                        nombre = elementos[3] + " " + elementos[4];
                    }
                    else
                    {
                        nombre = elementos[0] + " " + elementos[1];
                        apellido = elementos[2];
                        segundoApellido = elementos[3] + " " + elementos[4];
                    }
                    break;
                case 6:
                    if (nombreCompleto.Contains(","))
                    {
                        apellido = elementos[0];
                        segundoApellido = elementos[1] + " " + elementos[2] + " " + elementos[3].Replace(",", "");
                        nombre = elementos[4] + " " + elementos[5];
                    }
                    else
                    {
                        nombre = elementos[0] + " " + elementos[1];
                        apellido = elementos[2];
                        segundoApellido = elementos[3] + " " + elementos[4] + " " + elementos[5];
                    }
                    break;

                default:
                    break;
            }
            #endregion

            #region Limpieza
            nombre = !string.IsNullOrEmpty(nombre) ? nombre.Replace(",", "") : null;
            apellido = !string.IsNullOrEmpty(apellido) ? apellido.Replace(",", "") : null;
            segundoApellido = !string.IsNullOrEmpty(segundoApellido) ? segundoApellido.Replace(",", "") : null;
            #endregion

            #region Retorno

            if (retorno == 0)
            {
                return nombre;
            }
            else if (retorno == 1)
            {
                return apellido;
            }

            return segundoApellido;

            #endregion
        }

        /// <summary>
        /// Obtiene la subruta desde una propiedad en una descomposición de una ruta
        /// </summary>
        /// <param name="rutaCompleta">ruta completa</param>
        /// <param name="propiedadBase">propiedad indicada</param>
        /// <returns></returns>
        public static string GetSubRuta(this string rutaCompleta, string propiedadBase)
        {
            var propiedades = rutaCompleta.Split('.');

            int indice = Array.IndexOf(propiedades, propiedadBase);

            return (indice >= 0 && indice < propiedades.Length - 1)
                       ? string.Join(".", propiedades.Skip(indice + 1))
                       : string.Empty;
        }

        /// <summary>
        /// Formatea un string para su comparación comprobando eliminando la acentuación y comparando en mayúscula acentuada
        /// </summary>
        /// <param name="source">source</param>
        /// <returns></returns>
        public static string ConceptoComparer(this string source)
        {
            return RemoveAccents(source.Safe()).TrimStart().TrimEnd().ToUpper();
        }
    }
}
