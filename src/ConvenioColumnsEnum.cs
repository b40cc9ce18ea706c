/*
 * Eight-member data-contract enum; with no explicit values, members take integers 0 to 7 in
 * declared order, so inserting or reordering members shifts those integers.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Core.Infraestructure.Utils
{
    [DataContract]
    public enum ConvenioColumnsEnum
    {
        [EnumMember]
        Codigo,
        [EnumMember]
        Anyo,        
        [EnumMember]
        Nombre,         
        [EnumMember]
        FechaPublicacion,
        [EnumMember]
        FechaAplicacion, 
        [EnumMember]
        CodConvColectSegSocial,         
        [EnumMember]
        HorasTrabajoAnyo,
        [EnumMember]
        DiasTrabajoAnyo,
    }
}
