/*
 * Declares a serializable enum of two Excel transfer kinds, each serialized by name.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Core.Infraestructure.Utils
{
    [DataContract]
    public enum TiposTraspasoExcelEnum
    {
        [EnumMember]
        PlantillaRalrolio,
        [EnumMember]
        DALF
    }
}
