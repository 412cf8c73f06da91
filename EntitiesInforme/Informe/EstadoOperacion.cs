/*
 * Maps informe.EstadoOperacion rows for Entity Framework; Nombre is required and limited to 10
 * characters, while Descripcion is optional and can hold up to 150.
 */
namespace EntitiesInforme.Informe
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("informe.EstadoOperacion")]
    public class EstadoOperacion
    {
        public int ID { get; set; }

        [Required]
        [StringLength(10)]
        public string Nombre { get; set; }

        [StringLength(150)]
        public string Descripcion { get; set; }
    }

    }
