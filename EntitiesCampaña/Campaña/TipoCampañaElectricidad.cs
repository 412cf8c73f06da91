/*
 * Maps the top-level electricity campaign type, holding the subtypes grouped under it.
 */
namespace EntitiesCampaña.Campaña
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("campaña.TipoCampañaElectricidad")]
    public partial class TipoCampañaElectricidad
    {
        /// <summary>
        /// Starts the subtype collection empty, so subtypes can be attached to a new type without a
        /// null check.
        /// </summary>
        public TipoCampañaElectricidad()
        {
            this.SubTipoCampañaElectricidad = new HashSet<SubTipoCampañaElectricidad>();
        }

        public int ID { get; set; }

        [Required]
        [StringLength(10)]
        public string Codigo { get; set; }

        [StringLength(250)]
        public string Descripcion { get; set; }

        public virtual ICollection<SubTipoCampañaElectricidad> SubTipoCampañaElectricidad { get; set; }
    }
}
