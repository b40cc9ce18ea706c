/*
 * Data-contract enum of 19 members, each pairing an upper-case member name with a
 * DescriptionAttribute holding a second, mixed-case name. Reflection over DescriptionAttribute
 * yields that second name, while data-contract serialization writes the member name, since no
 * EnumMember sets Value. Integer values follow declared order from 0.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Ralrolio.Core.Infraestructure.Utils
{
    [DataContract]
    public enum DALFEmpresaColumnsEnum
    {
        [EnumMember]
        [Description("CodigoEmpresa")]
        NUMERO_DE_EMPRESA,
        [EnumMember]
        [Description("CodigoCentro")]
        CENTRO,
        [EnumMember]
        [Description("NombreEmpresa")]
        NOMBRE_DE_LA_EMPRESA,
        [EnumMember]
        [Description("NifEmpresa")]
        NIF_DE_LA_EMPRESA,
        [EnumMember]
        [Description("CodigoCuentaCotizacion")]
        NUMERO_PATRONAL_EMPRESA,
        [EnumMember]
        [Description("Direccion")]
        DIRECCION_POSTAL,
        [EnumMember]
        [Description("Municipio")]
        MUNICIPIO_POSTAL,
        [EnumMember]
        [Description("CodigoPostal")]
        CODIGO_POSTAL_POSTAL,
        [EnumMember]
        [Description("TelefonoFijo")]
        TELEFONO_FIJO,
        [EnumMember]
        [Description("CodigoDelegacionHacienda")]
        CODIGO_DELEGHACIENDA_EMPRESA,
        [EnumMember]
        [Description("EpigrafeFiscal")]
        EPIGRAFE_FISCAL_DE_LA_EMPRESA,
        [EnumMember]
        [Description("CargoRepresentante")]
        CARGO_DEL_REPRESENTANTE_EMPR,
        [EnumMember]
        [Description("NombreDelRepresentanteLegal")]
        NOMBRE_DEL_REPRESENTANTE_LEGAL,
        [EnumMember]
        [Description("DniRepresentante")]
        DNI_DEL_REPRESENTANTE_LEGAL,
        [EnumMember]
        [Description("CodigoMutua")]
        CODIGO_DE_LA_MUTUA,
        /// <summary>
        /// The description drops the member name's 2009 suffix.
        /// </summary>
        [EnumMember]
        [Description("CodigoCNAE")]
        CODIGO_CNAE_DE_EMPRESA_2009,
        /// <summary>
        /// Regimen differs from REGIMEN only by case, so only a case-insensitive comparison treats
        /// them as equal.
        /// </summary>
        [EnumMember]
        [Description("Regimen")]
        REGIMEN,
        /// <summary>
        /// The short member name IRPF maps to the longer description IRPFMensualTrimestral.
        /// </summary>
        [EnumMember]
        [Description("IRPFMensualTrimestral")]
        IRPF,
        [EnumMember]
        [Description("CuentaBanco")]
        CUENTA_BANCO

    }
}
