/*
 * Maps informe.SubtipoOS rows for Entity Framework, each belonging to a TipoOS and holding a set
 * of CodigoOS entries reached through virtual navigation properties.
 */
namespace EntitiesInforme.Informe
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("informe.SubtipoOS")]
    public class SubtipoOS
    {
        /// <summary>
        /// Starts CodigoOS as an empty HashSet, so codes can be added to a new instance without a
        /// null check.
        /// </summary>
        public SubtipoOS()
        {
            this.CodigoOS = new HashSet<CodigoOS>();
        }

        public int ID { get; set; }

        /// <summary>
        /// Unlike Codigo in Centro or Contratas, this one is nullable and may be left unset.
        /// </summary>
        public Nullable<int> Codigo { get; set; }

        [StringLength(150)]
        [Required]
        public string Nombre { get; set; }

        [StringLength(250)]
        public string Descripcion { get; set; }

        public int IdTipoOS { get; set; }

        public virtual ICollection<CodigoOS> CodigoOS { get; set; }

        public virtual TipoOS TipoOS { get; set; }
    }

    }
