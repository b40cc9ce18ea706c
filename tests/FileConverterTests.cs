/*
 * Round-trips a 25-character fixed-width record through a FileHelpers engine. The library
 * converters handle the date, the amount in cents, the time, two numeric parts and an enum stored
 * by its Value code. Further tests check how an empty record is written and read back, and how an
 * unknown enum code reads.
 */
using System;
using FileHelpers;
using Ralrolio.Core.Infraestructure.Utils.DataAnnotations;
using Xunit;

namespace Ralrolio.Core.Infraestructure.Utils.Tests
{
    /// <summary>
    /// The converter uses the Value attributes, so the file holds 'A' or 'B' rather than the member
    /// name or number.
    /// </summary>
    public enum TipoMovimiento
    {
        [Value("A")]
        Alta,
        [Value("B")]
        Baja
    }

    [FixedLengthRecord]
    public class RegistroMovimiento
    {
        [FieldFixedLength(8)]
        [FieldConverter(typeof(DateTimeFileConverter))]
        public DateTime? Fecha;

        [FieldFixedLength(6)]
        [FieldAlign(AlignMode.Right, '0')]
        [FieldConverter(typeof(DecimalFileConverter))]
        public decimal? Importe;

        [FieldFixedLength(4)]
        [FieldConverter(typeof(HourFileConverter))]
        public string Hora;

        /// <summary>
        /// In the sample line '0007' reads as 7 here, and the two characters '45' read as 45 into
        /// Minutos.
        /// </summary>
        [FieldFixedLength(4)]
        [FieldConverter(typeof(ParteEnteraFileConverter))]
        public int? Horas;

        [FieldFixedLength(2)]
        [FieldConverter(typeof(ParteDecimalFileConverter))]
        public int? Minutos;

        [FieldFixedLength(1)]
        [FieldConverter(typeof(EnumFileConverter<TipoMovimiento>))]
        public TipoMovimiento? Tipo;
    }

    public class FileConverterTests
    {
        /// <summary>
        /// xUnit creates a fresh test instance, and so a fresh engine, for each test.
        /// </summary>
        private readonly FileHelperEngine<RegistroMovimiento> engine = new FileHelperEngine<RegistroMovimiento>();

        [Fact]
        public void LeeYEscribeUnRegistroDeAnchoFijo()
        {
            const string linea = "202403150123450830000745B";

            // Field by field: 20240315 becomes the date, 012345 becomes 123.45, 0830 becomes
            // '08:30', 0007 becomes 7, 45 stays 45 and B becomes Baja.
            var registro = engine.ReadString(linea)[0];

            Assert.Equal(new DateTime(2024, 3, 15), registro.Fecha);
            Assert.Equal(123.45m, registro.Importe);
            Assert.Equal("08:30", registro.Hora);
            Assert.Equal(7, registro.Horas);
            Assert.Equal(45, registro.Minutos);
            Assert.Equal(TipoMovimiento.Baja, registro.Tipo);
            // Writing back must reproduce the input exactly once the line break that WriteString
            // appends is trimmed.
            Assert.Equal(linea, engine.WriteString(new[] { registro }).TrimEnd('\r', '\n'));
        }

        [Fact]
        public void EscribeLosCamposVaciosYLosLeeComoNulos()
        {
            var vacio = new RegistroMovimiento();

            var linea = engine.WriteString(new[] { vacio }).TrimEnd('\r', '\n');
            var registro = engine.ReadString(linea)[0];

            // The empty record writes eight zeros for the null date, zeros for amount, Horas and
            // Minutos, four spaces for the time and a space for the enum. Reading it back gives
            // null for the date and enum but 0 for amount and Horas.
            Assert.Equal("00000000000000    000000 ", linea);
            Assert.Null(registro.Fecha);
            Assert.Equal(0m, registro.Importe);
            Assert.Equal(0, registro.Horas);
            Assert.Null(registro.Tipo);
        }

        [Fact]
        public void UnCodigoDeEnumDesconocidoSeLeeComoNulo()
        {
            // The unknown code 'Z' reads as a null enum instead of failing the line.
            Assert.Null(engine.ReadString("202403150123450830000745Z")[0].Tipo);
        }
    }
}
