/*
 * Tests the string helpers under the es-ES culture. It covers fixed-width cutting and padding,
 * tolerant parsing of numbers and dates, text cleaning for comparison keys, and NIF/CIF
 * classification. It also covers splitting a full name into given name and surnames, and
 * formatting amounts, flags and dates for the ValorSiltra and ValorAEAT outputs. The culture set
 * in the constructor is what makes '12,5' a decimal and '15/03/2024' a date.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Ralrolio.Core.Infraestructure.Utils.Tests
{
    public class StringExtensionsTests
    {
        public StringExtensionsTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("es-ES");
        }

        [Fact]
        public void CortaYRellenaCamposDeAnchoFijo()
        {
            // Clamps instead of throwing: a length past the end returns the rest, and a start past
            // the end returns ''.
            Assert.Equal("nde e", "Donde está Wally?".SubstringSafe(2, 5));
            Assert.Equal(" Wally?", "Donde está Wally?".SubstringSafe(10, 50));
            Assert.Equal("", "Donde está Wally?".SubstringSafe(120, 5));
            // The text is trimmed and then padded on the left to the width, or cut to its first
            // characters when longer. Null is padded in full with the right-pad variant.
            Assert.Equal("  abc", " abc ".SubstringPadLeftSafe(5));
            Assert.Equal("abc", "abcdef".SubstringPadLeftSafe(3, '0'));
            Assert.Equal("ab   ", "ab".SubstringPadRightSafe(5));
            Assert.Equal("***", ((string)null).SubstringPadRightSafe(3, '*'));
            // Overwrites up to length characters from start, clipped at the end of the string, and
            // a start beyond the end leaves the text unchanged.
            Assert.Equal("ABxyEF", "ABCDEF".ReplaceSubstring("xy", 2, 2));
            Assert.Equal("ABCDxy", "ABCDEF".ReplaceSubstring("xy", 4, 10));
            Assert.Equal("ABCDEF", "ABCDEF".ReplaceSubstring("xy", 10, 2));
            // Splits into pieces of n characters, with a shorter last piece.
            Assert.Equal(new[] { "abc", "def", "g" }, "abcdefg".Split(3).ToArray());
            Assert.Equal(new[] { "ab" }, "ab".Split(3).ToArray());
            // Formats with the current culture, so N2 gives '1.234,50'.
            Assert.Equal("1.234,50 €", "{0:N2} €".Format(1234.5m));
        }

        [Theory]
        [InlineData("", 3)]
        [InlineData(null, 3)]
        [InlineData("abc", 0)]
        public void SplitRechazaCadenaVaciaOTamanoMenorQueUno(string texto, int n)
        {
            // Empty or null text, and a size below 1, throw ArgumentException.
            Assert.Throws<ArgumentException>(() => texto.Split(n));
        }

        [Fact]
        public void LeeValoresDeTextoSinFallar()
        {
            // These parsers return 0, DateTime.MinValue or null on bad input instead of throwing,
            // and they read decimals with the es-ES comma.
            Assert.Equal(12.5m, "12,5".SafeToDecimal());
            Assert.Equal(0m, ((string)null).SafeToDecimal());
            Assert.Equal(0m, "12x".SafeToDecimal());
            Assert.Equal(42, "42".SafeToInteger());
            Assert.Equal(0, "4x".SafeToInteger());
            Assert.Equal(new DateTime(2024, 3, 15), "15/03/2024".ToDateTime());
            Assert.Equal(DateTime.MinValue, "no es fecha".ToDateTime());
            Assert.Equal(new DateTime(2024, 3, 15), "15/03/2024".ToDateTimeNullable());
            Assert.Null("no es fecha".ToDateTimeNullable());
            // With an explicit format only that layout is accepted, so '15032024' and '' give
            // null.
            Assert.Equal(new DateTime(2024, 3, 15), "20240315".ToDateTimeNullable("yyyyMMdd"));
            Assert.Null("15032024".ToDateTimeNullable("yyyyMMdd"));
            Assert.Null("".ToDateTimeNullable("yyyyMMdd"));
            Assert.Equal(7.25m, "7,25".ToDecimal());
            Assert.Equal(0m, "x".ToDecimal());
            Assert.Equal(7.25m, "7,25".ToDecimalNullable());
            Assert.Null("x".ToDecimalNullable());
            // Reads the digits as cents and formats them with two es-ES decimals, so '123456'
            // gives '1.234,56'; bad input gives '0'.
            Assert.Equal("1.234,56", "123456".ToDecimalSiltra());
            Assert.Equal("0", "x".ToDecimalSiltra());
            Assert.Equal(-8, "-8".ToInt32());
            // Only integer text parses, so '8.5' gives 0.
            Assert.Equal(0, "8.5".ToInt32());
            Assert.True("123".IsNumeric());
            Assert.False("12a".IsNumeric());
            Assert.False(((string)null).IsNumeric());
            Assert.Null("".GetNullIfEmptyOrNull());
            Assert.Equal("a", "a".GetNullIfEmptyOrNull());
            Assert.Equal("", ((object)null).Safe());
            Assert.Equal("5", ((object)5).Safe());
        }

        [Fact]
        public void LimpiaTextoYConstruyeClavesDeComparacion()
        {
            // Strips diacritics, turns Ñ into N, and replaces underscores and the º, ª and ´ signs
            // with spaces; null stays null.
            Assert.Equal("Pequena Nandu", "Pequeña_Ñandú".RemoveAccents());
            Assert.Equal("1 a  2", "1ºaª´2".RemoveAccents());
            Assert.Null(((string)null).RemoveAccents());
            Assert.Equal("1 2", "1,2".RemoveComas());
            Assert.Equal("a b", "a-b".RemoveNegative());
            Assert.Equal("abc", "a b c".RemoveEspacios());
            // FormatExpresionColumna removes accents and spaces and upper-cases the rest.
            // ConceptoComparer does the same with trimming, and maps null to ''.
            Assert.Equal("CODIGOPOSTAL", "Código postal".FormatExpresionColumna());
            Assert.Equal("NONO", " Ñoño ".ConceptoComparer());
            Assert.Equal("", ((string)null).ConceptoComparer());
            // Puts three spaces between characters.
            Assert.Equal("a   b   c", "abc".FormatearParaCeldas());
            Assert.Equal("cba", "abc".Reverse());
            // Returns the dotted path after the given segment, or '' when that segment is last or
            // absent.
            Assert.Equal("Trabajador.Nombre", "Empresa.Centro.Trabajador.Nombre".GetSubRuta("Centro"));
            Assert.Equal("", "Empresa.Centro".GetSubRuta("Centro"));
            Assert.Equal("", "Empresa.Centro".GetSubRuta("Otro"));
            // '3' and '10' become the words 'tercera' and 'décima', while '11' comes back
            // unchanged.
            Assert.Equal("tercera", "3".GetOrdinal());
            Assert.Equal("décima", "10".GetOrdinal());
            Assert.Equal("11", "11".GetOrdinal());
            // Month numbers outside 1–12 give ''.
            Assert.Equal("marzo", StringExtensions.GetMonthName(3));
            Assert.Equal("", StringExtensions.GetMonthName(13));
        }

        /// <summary>
        /// Eight digits plus a letter, or an X-prefixed code, count as a natural person, and a
        /// 9-character B code as a legal person. The short B code, the E code, empty and null are
        /// neither, yet GetPersonaFisicaJuridica still reports 'F' for them.
        /// </summary>
        [Theory]
        [InlineData("12345678Z", true, false, "F")]
        [InlineData("X1234567L", true, false, "F")]
        [InlineData("B12345678", false, true, "J")]
        [InlineData("B1234567", false, false, "F")]
        [InlineData("E12345678", false, false, "F")]
        [InlineData("", false, false, "F")]
        [InlineData(null, false, false, "F")]
        public void DistingueLaPersonaPorSuNifOCif(string nifCif, bool fisica, bool juridica, string tipo)
        {
            Assert.Equal(fisica, nifCif.EsPersonaFisica());
            Assert.Equal(juridica, nifCif.EsPersonaJuridica());
            Assert.Equal(tipo, nifCif.GetPersonaFisicaJuridica());
        }

        /// <summary>
        /// Index 0 returns the given name, 1 the first surname and 2 the remaining surnames or
        /// null. With a comma the surnames come first, and spaces around the comma are optional.
        /// Without one the split depends on the words: 'Ana Garcia de la Fuente' keeps 'de la
        /// Fuente' together, and two words read as surname then name.
        /// </summary>
        [Theory]
        [InlineData("Garcia de la Fuente Lopez Perez, Juan Carlos", "Juan Carlos", "Garcia", "de la Fuente Lopez Perez")]
        [InlineData("Juan Carlos Garcia Lopez Perez Sanz", "Juan Carlos", "Garcia", "Lopez Perez Sanz")]
        [InlineData("Garcia Lopez Perez, Juan Carlos", "Juan Carlos", "Garcia", "Lopez Perez")]
        [InlineData("Ana Maria Garcia Lopez Perez", "Ana Maria", "Garcia", "Lopez Perez")]
        [InlineData("Garcia Lopez , Ana Maria", "Ana Maria", "Garcia", "Lopez")]
        [InlineData("Ana Maria Garcia Lopez", "Ana Maria", "Garcia", "Lopez")]
        [InlineData("Garcia Lopez,Ana", "Ana", "Garcia", "Lopez")]
        [InlineData("Ana Garcia de la Fuente", "Ana", "Garcia", "de la Fuente")]
        [InlineData("Garcia Ana", "Ana", "Garcia", null)]
        [InlineData("Ana", "Ana", null, null)]
        public void SeparaNombreYApellidos(string nombreCompleto, string nombre, string apellido, string segundoApellido)
        {
            Assert.Equal(nombre, StringExtensions.SplitNombreCompleto(nombreCompleto, null, null, null, 0));
            Assert.Equal(apellido, StringExtensions.SplitNombreCompleto(nombreCompleto, null, null, null, 1));
            Assert.Equal(segundoApellido, StringExtensions.SplitNombreCompleto(nombreCompleto, null, null, null, 2));
        }

        [Fact]
        public void EscribeImportesEnLosFormatosOficiales()
        {
            // Writes two implied decimals without a separator, so 100.30 gives '10030' and null
            // gives '0'. With true the minus sign becomes a leading 'N', and 100.305 rounds to
            // '10031'.
            Assert.Equal("10030", StringExtensions.ObtenerValorDeDecimal(100.30m));
            Assert.Equal("-10020", StringExtensions.ObtenerValorDeDecimal(-100.20m));
            Assert.Equal("N10020", StringExtensions.ObtenerValorDeDecimal(-100.20m, true));
            Assert.Equal("10031", StringExtensions.ObtenerValorDeDecimal(100.305m, true));
            Assert.Equal("0", StringExtensions.ObtenerValorDeDecimal(null));
            // The fraction is dropped toward zero, so -100.9 gives '-100'.
            Assert.Equal("-100", StringExtensions.ObtenerValorDeEntero(-100.9m));
            Assert.Equal("0", StringExtensions.ObtenerValorDeEntero(null));
            // Booleans map to 'S' and 'N'. A null flag gives a space, or null from
            // ValorSiltraNullable.
            Assert.Equal("S", true.ValorSiltra());
            Assert.Equal("N", false.ValorSiltra());
            Assert.Equal(" ", ((bool?)null).ValorSiltra());
            Assert.Equal("S", ((bool?)true).ValorSiltra());
            Assert.Null(((bool?)null).ValorSiltraNullable());
            Assert.Equal("N", ((bool?)false).ValorSiltraNullable());
            // Scales by 100 and rounds, so 123.456 gives '12346' and -2.5 gives '-250'. The
            // argument sets the decimals: with 3, 1.25 gives '1250' and 1.2345 gives '1235'.
            Assert.Equal("12346", ((decimal?)123.456m).ValorSiltra());
            Assert.Equal("0", ((decimal?)null).ValorSiltra());
            Assert.Equal("-250", (-2.5m).ValorSiltra());
            Assert.Equal("1250", 1.25m.ValorSiltra(3));
            Assert.Equal("1235", 1.2345m.ValorSiltra(3));
            // Dates are written yyyyMMdd by ValorSiltra and ddMMyyyy by ValorAEAT, with eight
            // zeros for null; ValorHoraSiltra writes HHmm.
            Assert.Equal("20240305", new DateTime(2024, 3, 5).ValorSiltra());
            Assert.Equal("00000000", ((DateTime?)null).ValorSiltra());
            Assert.Equal("05032024", ((DateTime?)new DateTime(2024, 3, 5)).ValorAEAT());
            Assert.Equal("00000000", ((DateTime?)null).ValorAEAT());
            Assert.Equal("0830", new DateTime(2024, 3, 5, 8, 30, 0).ValorHoraSiltra());
        }
    }
}
