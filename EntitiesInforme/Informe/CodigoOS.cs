/*
 * Maps informe.CodigoOS rows for Entity Framework, tying each code to a TipoOS and a SubtipoOS
 * through integer ID properties and virtual navigation properties.
 */
namespace EntitiesInforme.Informe
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("informe.CodigoOS")]
    public class CodigoOS
    {
        public int ID { get; set; }

        public int Codigo { get; set; }

        [StringLength(150)]
        public string Descripcion { get; set; }

        public int IdTipoOS { get; set; }

        public int IdSubtipoOS { get; set; }

        /// <summary>
        /// This is nullable, so a code may carry no limit value at all.
        /// </summary>
        public Nullable<decimal> LimiteDias { get; set; }

        public virtual SubtipoOS SubtipoOS { get; set; }

        public virtual TipoOS TipoOS { get; set; }
    }

    }
