/*
 * Maps an energy type identified by a one-character code and a short name, and lists the campaigns
 * that use it.
 */
namespace EntitiesCampaña.Campaña
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("campaña.TipoEnergia")]
    public partial class TipoEnergia
    {
        public TipoEnergia()
        {
            this.Campaña = new HashSet<Campaña>();
        }

        public int ID { get; set; }

        /// <summary>
        /// Both columns are required, so a type cannot be saved without a code and a name.
        /// </summary>
        [Required]
        [StringLength(1)]
        public string Codigo { get; set; }

        [Required]
        [StringLength(15)]
        public string Nombre { get; set; }

        public virtual ICollection<Campaña> Campaña { get; set; }
    }
}
