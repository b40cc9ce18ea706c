using System.Collections.Generic;
using System.Globalization;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Microsoft.Practices.Unity;

namespace Ralrolio.Core.Infraestructure.Utils.ResourceProviders
{
    /// <summary>
    /// Clase estatica comoun para la traducción de literales a la cultura activa
    /// </summary>
    public static class ResourceProviderFactory
    {
        /// <summary>
        /// Lista de objetos para el proveedor de recursos
        /// </summary>
        private static IList<IResourceProvider> resourceProviders;
        
        public static string TranslateLabel(string label)
        {
            return TranslateLabel(label, null);
        }

        public static string TranslateLabel(string label, string cultureCode = null)
        {
            foreach (var resourceProvider in ResourceProviders)
            {
                var result = resourceProvider.TranslateLabel(label, cultureCode);

                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }
            return GetNotfoundResource(label);
        }

        public static string TranslateLabelWithColon(string label, string cultureCode = null)
        {
            return TranslateLabel(label, cultureCode) + ":";
        }

        public static string TranslateLabelModule(string label, string module)
        {
            foreach (var resourceProvider in ResourceProviders)
            {
                if (!string.IsNullOrEmpty(module) && resourceProvider.Module != module)
                    continue;

                var result = resourceProvider.TranslateLabel(label, null);

                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }
            return GetNotfoundResource(label);
        }


        /// <summary>
        /// Traduce un literal de un dialog al lenguage seleccionado, si el modulo esta informado se busca dentro de este
        /// </summary>
        /// <param name="label"></param>
        /// <param name="module"></param>
        /// <returns></returns>
        public static string TranslateDialogLabel(string label, string module = null)
        {
            foreach (var resourceProvider in ResourceProviders)
            {
                if (!string.IsNullOrEmpty(module) && resourceProvider.Module != module)
                    continue;

                var result = resourceProvider.TranslateDialogLabel(label);

                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }
            return GetNotfoundResource(label);
        }

        /// <summary>
        /// Forza las clases para que carguen la cultura informada
        /// </summary>
        /// <param name="culture"></param>
        public static void UpdateCulture(CultureInfo culture)
        {
            foreach (var resourceProvider in ResourceProviders)
            {
                resourceProvider.UpdateCulture(culture);
            }
        }

        /// <summary>
        /// Lee las propiedades configuradas y devuelve las clases correspondientes en un array 
        /// </summary>
        private static IList <IResourceProvider> ResourceProviders
        {
            get
            {
                if (resourceProviders != null && resourceProviders.Count > 0)
                    return resourceProviders;

                resourceProviders = new List<IResourceProvider>(ContainerBootstrapper.Container.ResolveAll<IResourceProvider>());            

                return resourceProviders;
            }
        }

        /// <summary>
        /// Devuelve un valor para mostrar cuando falla la busqueda
        /// </summary>
        /// <param name="label"></param>
        /// <returns></returns>
        private static string GetNotfoundResource(string label)
        {
            return string.Format(CultureInfo.CurrentCulture, "+{0}+", label);
        }

        public static string GetCultureCodeReport(string cultureCodeEmpresa, string cultureCodeCentro =null, string cultureCodeTrabajador =null)
        {
            if (!string.IsNullOrEmpty(cultureCodeTrabajador))
                return cultureCodeTrabajador;

            if (!string.IsNullOrEmpty(cultureCodeCentro))
                return cultureCodeCentro;

            if (!string.IsNullOrEmpty(cultureCodeEmpresa))
                return cultureCodeEmpresa;

            return "es-ES"; //Por defecto queremos que salga siempre en español
        }
    }
}
