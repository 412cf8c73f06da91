using Domain.Context;
using EntitiesCampaña.Campaña;
using EntitiesCampaña.Vistas;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Domain.DAL
{
    /// <summary>
    /// Each method creates its own CampañaContext.
    /// </summary>
    public class DMCampañas
    {
        /// <summary>
        /// Obtenemos un listado de campañas creadas
        /// </summary>
        /// <returns></returns>
        public List<VistaCampañasElectricidad> GetCampañas()
        {
            CampañaContext _context = new CampañaContext();

            List<VistaCampañasElectricidad> campañas = _context.VistaCampañasElectricidad.ToList();

            return campañas;
        }

        /// <summary>
        /// Obtenemos los datos de la campaña seleccionada
        /// </summary>
        /// <param name="idCampaña"></param>
        /// <returns>lista de lotes para informe generado</returns>
        public IEnumerable<LoteElectricidad> GetDatosCampaña(int idCampaña)
        {
            CampañaContext _context = new CampañaContext();


            // Not executed here. The query runs when the caller enumerates it, and it hits the
            // database again on each enumeration.
            var lote = _context.LoteElectricidad.Where(x => x.IdCampaña == idCampaña);

            return lote;

        }

    }
}
