/*
 * Maps one electricity lot row in the campaña schema, each belonging to a campaign through the
 * virtual Campaña navigation property.
 */
namespace EntitiesCampaña.Campaña
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("campaña.LoteElectricidad")]
    public partial class LoteElectricidad
    {
        public int ID { get; set; }

        public int IdCampaña { get; set; }

        [StringLength(50)]
        public string CUPS { get; set; }

        [StringLength(50)]
        public string Contrata { get; set; }

        [StringLength(250)]
        public string Observaciones { get; set; }

        [StringLength(50)]
        public string Resultado { get; set; }

        /// <summary>
        /// Nullable, so a lot with no recorded energy value is stored as null rather than zero.
        /// </summary>
        public double? EnergiaAflorada { get; set; }

        [StringLength(9)]
        public string NIS { get; set; }

        [StringLength(50)]
        public string Municipio { get; set; }

        /// <summary>
        /// None of the four _AP1 fields is marked Required, so any of them may be left empty.
        /// </summary>
        public long? Marca_AP1 { get; set; }

        [StringLength(10)]
        public string NumeroAPA_AP1 { get; set; }

        public long? TipoAPA_AP1 { get; set; }

        [StringLength(2)]
        public string TensionAPA_AP1 { get; set; }

        public virtual Campaña Campaña { get; set; }
    }
}
