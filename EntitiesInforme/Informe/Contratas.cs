/*
 * Maps informe.Contratas rows for Entity Framework, each with an ID, an integer Codigo, and a name
 * and description capped at 50 and 250 characters.
 */
namespace EntitiesInforme.Informe
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("informe.Contratas")]
    public class Contratas
    {
        public int ID { get; set; }

        public int Codigo { get; set; }

        [StringLength(50)]
        public string Nombre { get; set; }

        [StringLength(250)]
        public string Descripcion { get; set; }
    }

    }
