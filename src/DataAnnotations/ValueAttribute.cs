using System;

namespace Ralrolio.Core.Infraestructure.Utils.DataAnnotations
{
    /// <summary>
    /// Atributo que permite asignar un dato dentro de una enumeración
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class ValueAttribute : Attribute
    {
        public string Value { get; set; }

        public ValueAttribute(string value)
        {
            Value = value;
        }
    }
}
