/*
 * Tests the enum helpers against EstadoPrueba, whose members carry different mixes of Description,
 * Value and EnumOrder, and against the shared kinship and header enums. It covers metadata reads,
 * reverse lookups and the defaults returned on no match. It also covers translation through the
 * providers registered in the container and the mapping of spreadsheet headers to column names.
 * The constructor ensures the test provider is registered before any translation runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ralrolio.Core.Infraestructure.Utils.DataAnnotations;
using Xunit;

namespace Ralrolio.Core.Infraestructure.Utils.Tests
{
    /// <summary>
    /// Members are numbered from 1, so default(EstadoPrueba) is 0, an undefined value; the no-match
    /// tests use that to tell a miss from a real member.
    /// </summary>
    public enum EstadoPrueba
    {
        [Description("Dado de alta")]
        [Value("A")]
        [EnumOrder(Order = 2)]
        Activo = 1,
        [Value("I")]
        [EnumOrder(Order = 1)]
        Inactivo = 2,
        /// <summary>
        /// Has no attributes, so it exercises each fallback: the member name as description, its
        /// integer "3" as value and order 0.
        /// </summary>
        Pendiente = 3
    }

    public class EnumExtensionsTests
    {
        public EnumExtensionsTests()
        {
            ProveedorRecursosPruebas.Registrar();
        }

        [Fact]
        public void LeeLosMetadatosDeUnEnumYLoBuscaPorEllos()
        {
            // Members come back in declaration order, not EnumOrder order.
            Assert.Equal(new[] { EstadoPrueba.Activo, EstadoPrueba.Inactivo, EstadoPrueba.Pendiente }, EnumExtensions.GetEnumValues<EstadoPrueba>());
            Assert.Equal(2, EstadoPrueba.Inactivo.GetIntValue());
            Assert.Equal(3, EstadoPrueba.Pendiente.GetValue<int>());
            Assert.Equal("Dado de alta", EstadoPrueba.Activo.GetDescription());
            Assert.Equal("Pendiente", EstadoPrueba.Pendiente.GetDescription());
            Assert.Equal("A", EstadoPrueba.Activo.GetValueAttribute());
            Assert.Equal("3", EstadoPrueba.Pendiente.GetValueAttribute());
            Assert.True(EnumExtensions.ExistValueAttribute<EstadoPrueba>("I"));
            Assert.True(EnumExtensions.ExistValueAttribute<EstadoPrueba>("3"));
            // Value lookups are case-sensitive, so 'a' does not match 'A', while "3" matches
            // Pendiente through its integer fallback.
            Assert.False(EnumExtensions.ExistValueAttribute<EstadoPrueba>("a"));
            // Name lookups ignore case, and GetEnumByEnumToString also trims surrounding spaces.
            Assert.Equal(EstadoPrueba.Inactivo, EnumExtensions.ParseEnum<EstadoPrueba>("inactivo"));
            Assert.Equal(EstadoPrueba.Pendiente, EnumExtensions.GetEnumByEnumToString<EstadoPrueba>(" pendiente "));
            // The integer text must match exactly: '2' finds Inactivo, while '02' returns the
            // default (see the next test).
            Assert.Equal(EstadoPrueba.Inactivo, EnumExtensions.GetEnumByIntValue<EstadoPrueba>("2"));
            Assert.Equal(EstadoPrueba.Inactivo, "I".GetEnumByValueAttribute<EstadoPrueba>());
            // Matches the Description text; the member name alone does not match, as the next test
            // shows with 'Activo'.
            Assert.Equal(EstadoPrueba.Activo, "Dado de alta".GetEnumByDescriptionAttribute<EstadoPrueba>());
            // Called on one value, it lists every member name by ascending EnumOrder, with a
            // missing order counting as 0: Pendiente (0), Inactivo (1), Activo (2).
            Assert.Equal(new[] { "Pendiente", "Inactivo", "Activo" }, EstadoPrueba.Activo.GetWithOrder());
            Assert.Equal(2, EstadoPrueba.Activo.GetOrder());
            Assert.Equal(0, EstadoPrueba.Pendiente.GetOrder());
        }

        [Fact]
        public void LasBusquedasSinCoincidenciaYLosValoresNoDefinidos()
        {
            // Misses return default(EstadoPrueba), the undefined 0, instead of throwing; of these
            // lookups only ParseEnum throws.
            Assert.Equal(default(EstadoPrueba), EnumExtensions.GetEnumByEnumToString<EstadoPrueba>("Otro"));
            Assert.Equal(default(EstadoPrueba), EnumExtensions.GetEnumByIntValue<EstadoPrueba>("02"));
            Assert.Equal(default(EstadoPrueba), "X".GetEnumByValueAttribute<EstadoPrueba>());
            Assert.Equal(default(EstadoPrueba), "Activo".GetEnumByDescriptionAttribute<EstadoPrueba>());
            // An undefined value has an empty description and order 0.
            Assert.Equal(string.Empty, ((EstadoPrueba)9).GetDescription());
            Assert.Equal(0, ((EstadoPrueba)9).GetOrder());
            Assert.Throws<ArgumentException>(() => EnumExtensions.ParseEnum<EstadoPrueba>("Otro"));
            // On an int-backed enum, GetValue<long> throws InvalidCastException, so the type
            // argument must match the underlying type.
            Assert.Throws<InvalidCastException>(() => EstadoPrueba.Activo.GetValue<long>());
            var error = Assert.Throws<ArgumentException>(() => typeof(string).GetWithOrder());
            // The message has the untranslated-label form, the key wrapped in '+' signs.
            Assert.Equal("+TipoDebeSerEnum+", error.Message);
        }

        [Fact]
        public void TraduceLasEtiquetasDeUnEnum()
        {
            // Ascendiente is known to the test provider. With the true flag an untranslated member
            // comes back as its bare name instead of '+Descendiente+'.
            Assert.Equal("Padres", EnumExtensions.GetTranslatedValue(AscendienteDescendiente.Ascendiente));
            Assert.Equal("Descendiente", EnumExtensions.GetTranslatedValue(AscendienteDescendiente.Descendiente, true));

            var traducidos = EnumExtensions.GetTranslatedValues<AscendienteDescendiente>();
            Assert.Equal("Padres", traducidos[AscendienteDescendiente.Ascendiente]);
            Assert.Equal("+Descendiente+", traducidos[AscendienteDescendiente.Descendiente]);

            var lista = new List<EstadoPrueba> { EstadoPrueba.Activo };
            Assert.Equal("Dado de alta", EnumExtensions.GetTranslatedValues(lista, true)[EstadoPrueba.Activo]);
            // The prefix is joined to the member name before lookup, so 'Parentesco_' plus
            // 'Descendiente' hits the provider entry 'Parentesco_Descendiente'.
            Assert.Equal("Hijos", EnumExtensions.GetTranslatedValues<AscendienteDescendiente>("Parentesco_")[AscendienteDescendiente.Descendiente]);
            Assert.Equal("Pendiente", EnumExtensions.GetTranslatedValues<EstadoPrueba>(true)[EstadoPrueba.Pendiente]);

            // With the member name included, a null separator joins name and text with ' - ', and
            // a given separator such as '|' is used as it is. Untranslated text keeps its '+'
            // marks.
            var conEnum = EnumExtensions.GetTranslatedValues<AscendienteDescendiente>(string.Empty, true, null);
            Assert.Equal("Ascendiente - Padres", conEnum[AscendienteDescendiente.Ascendiente]);
            Assert.Equal("Descendiente - +Descendiente+", conEnum[AscendienteDescendiente.Descendiente]);
            Assert.Equal("Activo|Dado de alta", EnumExtensions.GetTranslatedValues<EstadoPrueba>(string.Empty, true, "|", true)[EstadoPrueba.Activo]);

            // With these flags each text is prefixed by the Value attribute or, when that is
            // absent, by the integer: 'A - Dado de alta', '3 - +Pendiente+'. With the default
            // arguments the prefix is left out.
            var conValor = EnumExtensions.GetTrasnlatedValuesWithValueAtributte<EstadoPrueba>(false, true);
            Assert.Equal("A - Dado de alta", conValor[EstadoPrueba.Activo]);
            Assert.Equal("3 - +Pendiente+", conValor[EstadoPrueba.Pendiente]);
            Assert.Equal("+Inactivo+", EnumExtensions.GetTrasnlatedValuesWithValueAtributte<EstadoPrueba>()[EstadoPrueba.Inactivo]);

            // Returns the member names in declaration order, not translations: Activo stays
            // 'Activo' even though the provider knows it.
            Assert.Equal(new[] { "Activo", "Inactivo", "Pendiente" }, EnumExtensions.GetTranslatedValuesToString<EstadoPrueba>());
        }

        [Fact]
        public void UnValorRepetidoNoSePuedeTraducir()
        {
            // The result is keyed by enum value, so a repeated value is rejected with
            // ArgumentException rather than merged.
            var repetidos = new List<EstadoPrueba> { EstadoPrueba.Activo, EstadoPrueba.Activo };
            Assert.Throws<ArgumentException>(() => EnumExtensions.GetTranslatedValues(repetidos, true));
        }

        /// <summary>
        /// Template headers match column names ignoring case and surrounding spaces, and an unknown
        /// header gives ''. With the template and no file type, and also with no transfer type, the
        /// header becomes an upper-case key joined by underscores with brackets removed: 'Fecha de
        /// (Alta)' gives 'FECHA_DE_ALTA'. DALF headers resolve to template column names even
        /// without a file type.
        /// </summary>
        [Theory]
        [InlineData("codigoEmpresa", TiposTraspasoExcelEnum.PlantillaRalrolio, TipoFicheroTraspasoEnum.Empresa, "CodigoEmpresa")]
        [InlineData("NifTrabajador", TiposTraspasoExcelEnum.PlantillaRalrolio, TipoFicheroTraspasoEnum.Trabajador, "NifTrabajador")]
        [InlineData("FechaAlta", TiposTraspasoExcelEnum.PlantillaRalrolio, TipoFicheroTraspasoEnum.DatosEconomicosTrabajadores, "FechaAlta")]
        [InlineData("Anyo", TiposTraspasoExcelEnum.PlantillaRalrolio, TipoFicheroTraspasoEnum.Convenio, "Anyo")]
        [InlineData(" Retenciones ", TiposTraspasoExcelEnum.PlantillaRalrolio, TipoFicheroTraspasoEnum.AcumuladoIRPF, "Retenciones")]
        [InlineData("Desconocida", TiposTraspasoExcelEnum.PlantillaRalrolio, TipoFicheroTraspasoEnum.Empresa, "")]
        [InlineData("Fecha de (Alta)", TiposTraspasoExcelEnum.PlantillaRalrolio, null, "FECHA_DE_ALTA")]
        [InlineData("Número de empresa", TiposTraspasoExcelEnum.DALF, TipoFicheroTraspasoEnum.Empresa, "CodigoEmpresa")]
        [InlineData("DNI del trabajador", TiposTraspasoExcelEnum.DALF, TipoFicheroTraspasoEnum.Trabajador, "NifTrabajador")]
        [InlineData("Selector 1 de trabajadores # # #", TiposTraspasoExcelEnum.DALF, null, "SelectorUnoTrabajador")]
        [InlineData("Fecha de alta", null, TipoFicheroTraspasoEnum.Trabajador, "FECHA_DE_ALTA")]
        public void TraduceCabecerasDeHojaANombresDeColumna(string cabecera, TiposTraspasoExcelEnum? tipoTraspaso, TipoFicheroTraspasoEnum? tipoFichero, string columna)
        {
            Assert.Equal(columna, EnumExtensions.GetDescriptionByEnumToString(cabecera, tipoTraspaso, tipoFichero));
        }

        [Fact]
        public void CadaColumnaDALFDelTrabajadorNombraUnaColumnaDeLaPlantilla()
        {
            var columnas = Enum.GetNames(typeof(TrabajadorColumnsEnum));
            // Each DALF worker column's description must name a member of TrabajadorColumnsEnum,
            // which is what lets DALF headers resolve to template columns.
            Assert.All(EnumExtensions.GetEnumValues<DALFTrabajadorColumnsEnum>(), x => Assert.Contains(x.GetDescription(), columnas));
        }
    }
}
