/*
 * Declares a serializable enum of five transfer file kinds for use in data contracts.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Core.Infraestructure.Utils
{
    [DataContract]
    public enum TipoFicheroTraspasoEnum
    { 
        /// <summary>
        /// Each member is serialized by its name, so renaming one changes the serialized form.
        /// </summary>
        [EnumMember]
        Trabajador,
        [EnumMember]
        Empresa,
        [EnumMember]
        Convenio,
        [EnumMember]
        AcumuladoIRPF,
        [EnumMember]
        DatosEconomicosTrabajadores
    }
}
