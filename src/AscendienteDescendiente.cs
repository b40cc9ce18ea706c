/*
 * Two-member enum serializable through data contracts; each member carries EnumMember.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Core.Infraestructure.Utils
{
    [DataContract]
    public enum AscendienteDescendiente
    {
        [EnumMember]
        Ascendiente,
        [EnumMember]
        Descendiente
    }
}
