using System.Globalization;

namespace Ralrolio.Core.Infraestructure.Utils.ResourceProviders
{
    /// <summary>
    /// Definición de la cabecera de un proveedor de recursos
    /// </summary>
    public interface IResourceProvider
    {
        /// <summary>
        /// Nombre del módulo. 
        /// Este nombre se utiliza como prefijo en los recursos 
        /// para diferenciar por módulo la clave de la traducción y 
        /// ubicarla en el fichero adecuado
        /// </summary>
        string Module { get; }

        /// <summary>
        /// Traduce una etiqueta en el idioma indicado
        /// </summary>
        /// <param name="label">Etiqueta a traducir</param>
        /// <param name="cultureCode">Código de la cultura en la que se quiere
        /// traducir</param>
        /// <returns>Etiqueta traducida</returns>
        string TranslateLabel(string label, string cultureCode = null);

        /// <summary>
        /// Traduce una etiqueta en el idioma indicado
        /// </summary>
        /// <param name="label">Etiqueta a traducir</param>        
        /// <returns>Etiqueta traducida</returns>
        string TranslateDialogLabel(string label);

        /// <summary>
        /// Actualiza los datos del origen del recurso a la nueva cultura
        /// </summary>
        /// <param name="culture">Cultura</param>
        void UpdateCulture(CultureInfo culture);
    }
}
