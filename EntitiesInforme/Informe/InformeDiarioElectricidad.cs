/*
 * Maps informe.InformeDiarioElectricidad rows for Entity Framework, each holding plain integer IDs
 * of a CodigoOS, EstadoOperacion, Contrata and Centro. The class has no navigation properties, so
 * related rows must be looked up separately.
 */
namespace EntitiesInforme.Informe
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("informe.InformeDiarioElectricidad")]
    public class InformeDiarioElectricidad
    {
        public int ID { get; set; }

        public int IdCodigoOS { get; set; }

        public int IdEstadoOperacion { get; set; }

        public int IdContrata { get; set; }

        public int IdCentro { get; set; }

        /// <summary>
        /// This is stored as a date column, so any time of day set here is not kept, and
        /// FechaInforme below works the same way.
        /// </summary>
        [Column(TypeName = "date")]
        public Nullable<System.DateTime> FechaGeneracion { get; set; }

        [Column(TypeName = "date")]
        public Nullable<System.DateTime> FechaInforme { get; set; }

        [StringLength(255)]
        public string ComunicadoGeneracion { get; set; }

        [StringLength(255)]
        public string ComunicadoResolucion { get; set; }
    }

    }
