using System;

namespace Ralrolio.Core.Infraestructure.Utils.DataAnnotations
{
    /// <summary>
    /// Orden de presentación de un valor enumerado
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class EnumOrderAttribute : Attribute
    {
        public int Order { get; set; }
    }
}
