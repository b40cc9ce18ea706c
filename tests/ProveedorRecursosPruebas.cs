using System.Collections.Generic;
using System.Globalization;
using Microsoft.Practices.Unity;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;
using Xunit;

// ResourceProviderFactory guarda los proveedores que encuentra la primera vez: las pruebas no corren en paralelo
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ralrolio.Core.Infraestructure.Utils.Tests
{
    /// <summary>
    /// Proveedor de recursos del llamante, registrado por nombre una sola vez en el contenedor del proceso
    /// </summary>
    public class ProveedorRecursosPruebas : IResourceProvider
    {
        private static readonly Dictionary<string, string> Etiquetas = new Dictionary<string, string>
        {
            { "Ascendiente", "Padres" },
            { "Parentesco_Descendiente", "Hijos" },
            { "Activo", "Dado de alta" }
        };

        public static CultureInfo UltimaCultura { get; private set; }

        static ProveedorRecursosPruebas()
        {
            ContainerBootstrapper.Container.RegisterType<IResourceProvider, ProveedorRecursosPruebas>("Pruebas");
        }

        /// <summary>
        /// Asegura el registro (lo hace el constructor estático)
        /// </summary>
        public static void Registrar()
        {
        }

        public string Module => "Pruebas";

        public string TranslateLabel(string label, string cultureCode = null)
        {
            return Etiquetas.TryGetValue(label, out var texto) ? texto : null;
        }

        public string TranslateDialogLabel(string label)
        {
            return label == "ConfirmarBorrado" ? "¿Desea borrar el registro?" : null;
        }

        public void UpdateCulture(CultureInfo culture)
        {
            UltimaCultura = culture;
        }
    }
}
