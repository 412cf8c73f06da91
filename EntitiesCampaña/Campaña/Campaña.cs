/*
 * Maps a campaign row in the campaña schema for Entity Framework, with virtual navigation
 * properties to its energy type, responsible party and subtype and a collection of its electricity
 * lots.
 */
namespace EntitiesCampaña.Campaña
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("campaña.Campaña")]
    public partial class Campaña
    {
        /// <summary>
        /// Starts the lot collection empty, so lots can be added to a new campaign without a null
        /// check.
        /// </summary>
        public Campaña()
        {
            this.LoteElectricidad = new HashSet<LoteElectricidad>();
        }

        public int ID { get; set; }

        [Required]
        [StringLength(50)]
        public string CodigoCampaña { get; set; }

        public int IdTipoEnergia { get; set; }

        public int IdResponsableRealizacion { get; set; }

        public int IdSubTipoCampaña { get; set; }

        /// <summary>
        /// The date column type stores only the day, so any time of day set here is not kept.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime FechaLanzamiento { get; set; }

        [Column(TypeName = "date")]
        public DateTime? FechaPrevistaFinalizacion { get; set; }

        [StringLength(250)]
        public string Descripcion { get; set; }

        public virtual ResponsableRealizacion ResponsableRealizacion { get; set; }

        public virtual SubTipoCampañaElectricidad SubTipoCampañaElectricidad { get; set; }

        public virtual TipoEnergia TipoEnergia { get; set; }

        public virtual ICollection<LoteElectricidad> LoteElectricidad { get; set; }
    }
}
