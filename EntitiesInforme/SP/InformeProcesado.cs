/*
 * Describes one summary row per combination of CodigoOS, centro code, contrata code and contrata
 * name, with counts Rango0 to Rango7, day totals and a total. It has no Table attribute, unlike
 * the Informe entities.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EntitiesInforme.SP
{
    public class InformeProcesado
    {
        /// <summary>
        /// The four Key properties form one composite key, ordered by Column Order, which Entity
        /// Framework needs in order to track these rows.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public int CodigoOS { get; set; }

        [Column(Order = 1)]
        [Key]
        public int CodigoCentro { get; set; }

        [Column(Order = 2)]
        [Key]
        public int CodigoContrata { get; set; }

        /// <summary>
        /// Contrata is the string part of the key and has no length limit set.
        /// </summary>
        [Key]
        [Column(Order = 3)]
        public string Contrata { get; set; }

        public int Rango0 { get; set; }

        public int Rango1 { get; set; }

        public int Rango2 { get; set; }

        public int Rango3 { get; set; }

        public int Rango4 { get; set; }

        public int Rango5 { get; set; }

        public int Rango6 { get; set; }

        public int Rango7 { get; set; }

        public int TotalDias { get; set; }

        public int PromedioDias { get; set; }

        public int OperacionesSuperioresLimite { get; set; }

        public int Total { get; set; }
    }
}
