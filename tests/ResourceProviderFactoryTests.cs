/*
 * Tests ResourceProviderFactory with the test provider. It covers label lookup with and without a
 * culture or module, the '+label+' form for misses, dialog labels kept apart from ordinary ones,
 * passing a culture on to the providers, and the choice of report culture.
 */
using System.Globalization;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;
using Xunit;

namespace Ralrolio.Core.Infraestructure.Utils.Tests
{
    public class ResourceProviderFactoryTests
    {
        public ResourceProviderFactoryTests()
        {
            ProveedorRecursosPruebas.Registrar();
        }

        [Fact]
        public void TraduceEtiquetasConLosProveedoresRegistrados()
        {
            Assert.Equal("Padres", ResourceProviderFactory.TranslateLabel("Ascendiente"));
            // The test provider ignores the culture code, so 'ca-ES' still gives 'Padres'.
            Assert.Equal("Padres", ResourceProviderFactory.TranslateLabel("Ascendiente", "ca-ES"));
            Assert.Equal("+Desconocida+", ResourceProviderFactory.TranslateLabel("Desconocida"));
            Assert.Equal("Padres:", ResourceProviderFactory.TranslateLabelWithColon("Ascendiente"));
            Assert.Equal("Padres", ResourceProviderFactory.TranslateLabelModule("Ascendiente", "Pruebas"));
            Assert.Equal("Padres", ResourceProviderFactory.TranslateLabelModule("Ascendiente", null));
            // A module name limits the search to providers with that Module, and null searches
            // them all. An unmatched module gives the '+label+' form.
            Assert.Equal("+Ascendiente+", ResourceProviderFactory.TranslateLabelModule("Ascendiente", "Nominas"));
            Assert.Equal("¿Desea borrar el registro?", ResourceProviderFactory.TranslateDialogLabel("ConfirmarBorrado"));
            Assert.Equal("+ConfirmarBorrado+", ResourceProviderFactory.TranslateDialogLabel("ConfirmarBorrado", "Nominas"));
            // Dialog lookups go only through TranslateDialogLabel, so a label known only as an
            // ordinary label is not found.
            Assert.Equal("+Ascendiente+", ResourceProviderFactory.TranslateDialogLabel("Ascendiente"));

            var catalan = new CultureInfo("ca-ES");
            // The same CultureInfo instance reaches the registered provider, which keeps it.
            ResourceProviderFactory.UpdateCulture(catalan);
            Assert.Same(catalan, ProveedorRecursosPruebas.UltimaCultura);
        }

        /// <summary>
        /// The most specific non-empty code wins: worker, then workplace, then company. Empty
        /// strings count as missing, and es-ES is the fallback.
        /// </summary>
        [Theory]
        [InlineData("ca-ES", "eu-ES", "gl-ES", "gl-ES")]
        [InlineData("ca-ES", "eu-ES", null, "eu-ES")]
        [InlineData("ca-ES", "", "", "ca-ES")]
        [InlineData(null, null, null, "es-ES")]
        public void EligeLaCulturaDelInformeDelTrabajadorAlaEmpresa(string empresa, string centro, string trabajador, string cultura)
        {
            Assert.Equal(cultura, ResourceProviderFactory.GetCultureCodeReport(empresa, centro, trabajador));
        }
    }
}
