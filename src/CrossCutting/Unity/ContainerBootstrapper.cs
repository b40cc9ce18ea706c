using Microsoft.Practices.Unity;

namespace Ralrolio.Core.Infraestructure.CrossCutting.Unity
{
    /// <summary>
    /// Contenedor de inyección de dependencias único para todo el proceso.
    /// Los llamantes registran en él, por nombre, sus proveedores de recursos (IResourceProvider)
    /// </summary>
    public static class ContainerBootstrapper
    {
        /// <summary>
        /// Contenedor Unity del proceso
        /// </summary>
        public static IUnityContainer Container { get; } = new UnityContainer();
    }
}
