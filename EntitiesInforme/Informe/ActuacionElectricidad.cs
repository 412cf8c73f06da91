/*
 * Maps rows of informe.ActuacionElectricidad for Entity Framework, each a text entry of at most
 * 250 characters keyed by ID together with IdInformeDiario.
 */
namespace EntitiesInforme.Informe
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("informe.ActuacionElectricidad")]
    public class ActuacionElectricidad
    {
        [Column(Order = 0)]
        [Key]
        public int ID { get; set; }

        [StringLength(250)]
        public string Actuacion { get; set; }

        /// <summary>
        /// This is the second part of the composite key, and DatabaseGeneratedOption.None means the
        /// caller must set it before saving.
        /// </summary>
        [Column(Order = 1)]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdInformeDiario { get; set; }
    }

    }
