/*
 * Maps the party responsible for carrying out campaigns, with a collection of the campaigns that
 * reference it.
 */
namespace EntitiesCampaña.Campaña
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("campaña.ResponsableRealizacion")]
    public partial class ResponsableRealizacion
    {
        /// <summary>
        /// Starts the campaign collection empty, so it can be filled without a null check.
        /// </summary>
        public ResponsableRealizacion()
        {
            this.Campaña = new HashSet<Campaña>();
        }

        public int ID { get; set; }

        [StringLength(15)]
        public string Nombre { get; set; }

        [StringLength(150)]
        public string Descripcion { get; set; }

        public virtual ICollection<Campaña> Campaña { get; set; }
    }
}
