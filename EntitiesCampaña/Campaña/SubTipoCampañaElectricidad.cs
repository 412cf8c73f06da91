/*
 * Maps an electricity campaign subtype, which sits between a campaign type above it and the
 * campaigns that use it below.
 */
namespace EntitiesCampaña.Campaña
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("campaña.SubTipoCampañaElectricidad")]
    public partial class SubTipoCampañaElectricidad
    {
        public SubTipoCampañaElectricidad()
        {
            this.Campaña = new HashSet<Campaña>();
        }

        public int ID { get; set; }

        /// <summary>
        /// Required makes the code column non-nullable, and validation on save fails when the value
        /// is null or empty.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string Codigo { get; set; }

        public int IdTipoCampañaElectricidad { get; set; }

        [StringLength(250)]
        public string Descripcion { get; set; }

        public virtual ICollection<Campaña> Campaña { get; set; }

        public virtual TipoCampañaElectricidad TipoCampañaElectricidad { get; set; }
    }
}
