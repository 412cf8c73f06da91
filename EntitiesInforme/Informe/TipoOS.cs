/*
 * Maps informe.TipoOS rows for Entity Framework as the top of a hierarchy in which each type holds
 * collections of its SubtipoOS and CodigoOS entries.
 */
namespace EntitiesInforme.Informe
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("informe.TipoOS")]
    public class TipoOS
    {
        /// <summary>
        /// Both collections start empty rather than null, so code can add to them on a fresh
        /// instance.
        /// </summary>
        public TipoOS()
        {
            this.CodigoOS = new HashSet<CodigoOS>();
            this.SubtipoOS = new HashSet<SubtipoOS>();
        }

        public int ID { get; set; }

        /// <summary>
        /// Nombre must be given and is capped at 150 characters.
        /// </summary>
        [StringLength(150)]
        [Required]
        public string Nombre { get; set; }

        [StringLength(250)]
        public string Descripcion { get; set; }

        public virtual ICollection<CodigoOS> CodigoOS { get; set; }

        public virtual ICollection<SubtipoOS> SubtipoOS { get; set; }
    }

    }
