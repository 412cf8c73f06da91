/*
 * Maps a flattened campaign row that repeats the campaign columns alongside the code and name
 * values of its energy type, responsible party, subtype and campaign type; its string lengths
 * match those of the corresponding lookup columns.
 */
namespace EntitiesCampaña.Vistas
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class VistaCampañasElectricidad
    {
        /// <summary>
        /// Ten properties form a composite key, ordered by Column Order 0 to 9, which EF needs for
        /// composite keys; within one context, rows that are equal in all ten values are
        /// materialized as the same object.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ID { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(50)]
        public string CodigoCampaña { get; set; }

        [Key]
        [Column(Order = 2)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdTipoEnergia { get; set; }

        [Key]
        [Column(Order = 3)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdResponsableRealizacion { get; set; }

        [Key]
        [Column(Order = 4)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdSubTipoCampaña { get; set; }

        [Key]
        [Column(Order = 5, TypeName = "date")]
        public DateTime FechaLanzamiento { get; set; }

        /// <summary>
        /// The nullable end date and the description and responsible-party text fields are kept out
        /// of the key, since every key part must hold a value.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime? FechaPrevistaFinalizacion { get; set; }

        [StringLength(250)]
        public string Descripcion { get; set; }

        [Key]
        [Column(Order = 6)]
        [StringLength(1)]
        public string CodigoEnergia { get; set; }

        [Key]
        [Column(Order = 7)]
        [StringLength(15)]
        public string TipoEnergia { get; set; }

        [StringLength(15)]
        public string ResponsableRealizacion { get; set; }

        [StringLength(150)]
        public string DescripcionResponsableRealizacion { get; set; }

        [Key]
        [Column(Order = 8)]
        [StringLength(50)]
        public string SubtipoCampaña { get; set; }

        [Key]
        [Column(Order = 9)]
        [StringLength(10)]
        public string TipoCampaña { get; set; }
    }
}
