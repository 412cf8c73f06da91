/*
 * Maps informe.Clientes rows for Entity Framework, holding a name and contact fields whose text
 * lengths are capped by StringLength.
 */
namespace EntitiesInforme.Informe
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("informe.Clientes")]
    public class Clientes
    {
        public int ID { get; set; }

        [StringLength(100)]
        public string Nombre { get; set; }

        [StringLength(50)]
        public string Calle { get; set; }

        /// <summary>
        /// This is nullable, so a row may have no value here, and CodigoPostar below works the same
        /// way.
        /// </summary>
        public Nullable<int> Numero { get; set; }

        [StringLength(50)]
        public string Telefono { get; set; }

        public Nullable<int> CodigoPostar { get; set; }
    }

    }
