using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Context;
using EntitiesInforme.Informe;
using EntitiesInforme.SP;
using System.Data.SqlClient;

namespace Domain.DAL
{
    /// <summary>
    /// Each call opens its own InformesContext. The report methods read through stored procedures,
    /// and the list methods read through entity sets.
    /// </summary>
    public class DMInformes
    {

        /// <summary>
        /// Obtenemos los datos del informe generado
        /// </summary>
        /// <param name="fecha">fecha a filtrar</param>
        /// <param name="idTipoOS">tipo de OS a filtrar</param>
        /// <param name="idEstadoOperacion">estado de operacion a filtrar</param>
        /// <returns>listado con la info necesaria para generar informe</returns>
        public IEnumerable<InformeProcesado> GetInformeDiario(DateTime fecha, int idTipoOS, int idEstadoOperacion)
        {

            InformesContext _context = new InformesContext();

            // SqlDbType.Date sends only the date part of fecha, so any time of day never reaches
            // the procedure.
            SqlParameter _fecha = new SqlParameter("@fecha", System.Data.SqlDbType.Date);
            _fecha.Value = fecha;

            SqlParameter _tipoOS = new SqlParameter("@tipoOS", System.Data.SqlDbType.Int);
            _tipoOS.Value = idTipoOS;

            SqlParameter _estadoOperacion = new SqlParameter("@estadoOperacion", System.Data.SqlDbType.Int);
            _estadoOperacion.Value = idEstadoOperacion;

            String _sql = "spGetInformeDiario";

            // EXEC passes the placeholders by position, so their order must follow the procedure's
            // parameter order. ToList reads every row before the method returns, and no matching
            // rows gives an empty list.
            var info = _context.Database.SqlQuery<InformeProcesado>("EXEC " + _sql + " @fecha, @tipoOS, @estadoOperacion",
                _fecha, _tipoOS, _estadoOperacion).ToList();

            return info;
        }

        /// <summary>
        /// Obtenemos los datos del informe generado
        /// </summary>
        /// <param name="numeroSemana">semana a filtrar</param>
        /// <param name="idTipoOS">tipo de OS a filtrar</param>
        /// <param name="idEstadoOperacion">estado de operacion a filtrar</param>
        /// <returns>listado con la info necesaria para generar informe</returns>
        public IEnumerable<InformeProcesado> GetInformeSemanal(int numeroSemana, int idTipoOS, int idEstadoOperacion)
        {

            InformesContext _context = new InformesContext();

            SqlParameter _numeroSemana = new SqlParameter("@numeroSemana", System.Data.SqlDbType.Int);
            _numeroSemana.Value = numeroSemana;

            SqlParameter _tipoOS = new SqlParameter("@tipoOS", System.Data.SqlDbType.Int);
            _tipoOS.Value = idTipoOS;

            SqlParameter _estadoOperacion = new SqlParameter("@estadoOperacion", System.Data.SqlDbType.Int);
            _estadoOperacion.Value = idEstadoOperacion;

            String _sql = "spGetInformeSemanal";

            // The same positional rule applies here: week, OS type, then operation state.
            var info = _context.Database.SqlQuery<InformeProcesado>("EXEC " + _sql + " @numeroSemana, @tipoOS, @estadoOperacion",
                _numeroSemana, _tipoOS, _estadoOperacion).ToList();

            return info;
        }

        /// <summary>
        /// Obtenemos los detalles de un informe realizado
        /// </summary>
        /// <param name="numeroSemana">semana a filtrar</param>
        /// <param name="estadoOperacion">estado de operacion a filtrar</param>
        /// <param name="codigoOS">codigo de OS a filtrar</param>
        /// <param name="codigoCentro">centro a filtrar</param>
        /// <param name="codigoContrata">contrata a filtrar</param>
        /// <returns>listado detallado de la info necesaria para generar informe</returns>
        public IEnumerable<DetallesInformeSemanal> GetDetallesInformeSemanal(int numeroSemana, string estadoOperacion, int codigoOS, int codigoCentro, int codigoContrata)
        {
            InformesContext _context = new InformesContext();

            SqlParameter _numeroSemana = new SqlParameter("@numeroSemana", System.Data.SqlDbType.Int);
            _numeroSemana.Value = numeroSemana;

            // Unlike the other two reports, the operation state goes in as text and not as an id.
            SqlParameter _estadoOperacion = new SqlParameter("@estadoOperacion", System.Data.SqlDbType.NVarChar);
            _estadoOperacion.Value = estadoOperacion;

            SqlParameter _codigoOS = new SqlParameter("@codigoOS", System.Data.SqlDbType.Int);
            _codigoOS.Value = codigoOS;

            SqlParameter _codigoCentro = new SqlParameter("@codigoCentro", System.Data.SqlDbType.Int);
            _codigoCentro.Value = codigoCentro;

            SqlParameter _codigoContrata = new SqlParameter("@codigoContrata", System.Data.SqlDbType.Int);
            _codigoContrata.Value = codigoContrata;


            String _sql = "spGetDetallesInformeSemanal";

            // The five arguments are positional and must follow the procedure's order. The
            // verbatim string only holds the parameter list.
            var info = _context.Database.SqlQuery<DetallesInformeSemanal>("EXEC " + _sql +
                @" @numeroSemana, @estadoOperacion, @codigoOS, @codigoCentro, @codigoContrata", _numeroSemana,
                _estadoOperacion, _codigoOS, _codigoCentro, _codigoContrata).ToList();

            return info;
        }


        /// <summary>
        /// Obtenemos la lista de tipos de OS
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TipoOS> GetTiposOS()
        {
            InformesContext context = new InformesContext();

            // This returns the entity set itself, so the query runs each time the result is
            // enumerated, not here.
            return context.TipoOS;
        }


        /// <summary>
        /// Obtenemos la lista de tipos de operacion
        /// </summary>
        /// <returns></returns>
        public IEnumerable<EstadoOperacion> GetEstadosOperacion()
        {
            InformesContext context = new InformesContext();

            // As with the OS types, the query runs when the caller enumerates the result.
            return context.EstadoOperacion;
        }

    }

   

}
