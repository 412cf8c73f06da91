/*
 * Tests the data-access classes DMCampañas and DMInformes against a server loaded from schema.sql
 * and datos.sql. BaseDeDatos reads the port from the DataModel connection string and starts
 * Servidor once. xUnit's class fixture shares that server with every test in PruebasDAL, so all
 * tests read the same seeded rows, and none of them writes. Each test calls one DAL method and
 * checks the mapped rows, sorting them first so the assertions don't depend on the order the query
 * returns them in.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Domain.DAL;
using SqlServer;
using Xunit;

namespace Pruebas
{
    /// <summary>
    /// Arranca el stand-in de SQL Server en el puerto de la cadena DataModel, con el esquema y datos.sql
    /// </summary>
    public class BaseDeDatos
    {
        public BaseDeDatos()
        {
            // Only DataSource is used, and it must be in host,port form: the text after the first
            // comma is parsed as the port, and a value without a comma throws here.
            var servidor = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["DataModel"].ConnectionString).DataSource;
            // Both script paths are resolved next to the test binaries, so schema.sql and
            // datos.sql have to be in the output directory.
            new Servidor(int.Parse(servidor.Split(',')[1]),
                Path.Combine(AppContext.BaseDirectory, "schema.sql"), Path.Combine(AppContext.BaseDirectory, "datos.sql")).Iniciar();
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit build one BaseDeDatos before the first test of this class and
    /// reuse it for all of them.
    /// </summary>
    public class PruebasDAL : IClassFixture<BaseDeDatos>
    {
        [Fact]
        public void GetCampañas_DevuelveCadaCampañaConSusTipos()
        {
            var campañas = new DMCampañas().GetCampañas().OrderBy(c => c.ID).ToList();

            Assert.Equal(new[] { "CAMP-2026-01", "CAMP-2026-02" }, campañas.Select(c => c.CodigoCampaña));
            var campaña = campañas[0];
            Assert.Equal(new DateTime(2026, 1, 15), campaña.FechaLanzamiento);
            Assert.Equal(new[] { "E", "Electricidad", "Inspección", "Equipo de inspección", "Enganche directo", "FRAUDE" },
                new[] { campaña.CodigoEnergia, campaña.TipoEnergia, campaña.ResponsableRealizacion,
                    campaña.DescripcionResponsableRealizacion, campaña.SubtipoCampaña, campaña.TipoCampaña });
        }

        [Fact]
        public void GetDatosCampaña_DevuelveSoloLosLotesDeLaCampaña()
        {
            var lotes = new DMCampañas().GetDatosCampaña(1).OrderBy(l => l.ID).ToList();

            Assert.Equal(new[] { 1, 2 }, lotes.Select(l => l.ID));
            Assert.Equal("ES0031000000000001AB", lotes[0].CUPS);
            Assert.Equal(1250.5, lotes[0].EnergiaAflorada);
            // Marca_AP1 is compared as a long, so the mapped property has to be 64-bit for
            // Assert.Equal to match.
            Assert.Equal(7L, lotes[0].Marca_AP1);
            // The second lot has no EnergiaAflorada, so the property has to be nullable and map a
            // database NULL to null.
            Assert.Null(lotes[1].EnergiaAflorada);
        }

        [Fact]
        public void GetInformeDiario_CuentaLasOperacionesPorDiasYLimite()
        {
            var informe = new DMInformes().GetInformeDiario(new DateTime(2026, 3, 2), 1, 1).ToList();

            // Una línea por OS, centro y contrata; fuera quedan otro estado, otro tipo de OS y otra fecha
            Assert.Equal(new[] { "101 11 21 Montajes Sur", "101 11 22 Redes Este", "101 12 21 Montajes Sur" },
                informe.Select(i => $"{i.CodigoOS} {i.CodigoCentro} {i.CodigoContrata} {i.Contrata}").OrderBy(l => l, StringComparer.Ordinal));
            // 0, 6 y 10 días con un límite de 6: solo la de 10 lo supera
            var linea = informe.Single(i => i.CodigoCentro == 11 && i.CodigoContrata == 21);
            // The three operations take 0, 6 and 10 days, so they land in Rango0, Rango6 and
            // Rango7.
            Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 1, 1 },
                new[] { linea.Rango0, linea.Rango1, linea.Rango2, linea.Rango3, linea.Rango4, linea.Rango5, linea.Rango6, linea.Rango7 });
            // TotalDias is 0+6+10 = 16. PromedioDias is 16/3 truncated to 5. Only the 10-day
            // operation is over the limit of 6.
            Assert.Equal(new[] { 16, 5, 1, 3 }, new[] { linea.TotalDias, linea.PromedioDias, linea.OperacionesSuperioresLimite, linea.Total });
            // 7 días: Rango7 y por encima del límite
            Assert.All(informe.Where(i => i != linea), i => Assert.Equal(new[] { 1, 7, 1, 1 },
                new[] { i.Rango7, i.TotalDias, i.OperacionesSuperioresLimite, i.Total }));
        }

        [Fact]
        public void GetInformeSemanal_CuentaLasOperacionesDeLaSemana()
        {
            var linea = new DMInformes().GetInformeSemanal(10, 1, 1).Single(i => i.CodigoCentro == 11 && i.CodigoContrata == 21);

            // Entra la operación de 1 día del 3 de marzo; la de la semana 11 no
            Assert.Equal(new[] { 1, 1, 1, 1, 17, 4, 4 },
                new[] { linea.Rango0, linea.Rango1, linea.Rango6, linea.Rango7, linea.TotalDias, linea.PromedioDias, linea.Total });
        }

        [Fact]
        public void GetDetallesInformeSemanal_DevuelveLasOperacionesDeLaLinea()
        {
            var detalles = new DMInformes().GetDetallesInformeSemanal(10, "Resuelta", 101, 11, 21).OrderBy(d => d.ID).ToList();

            // Fuera quedan otro centro (4), otra contrata (5), otro estado (6), otra OS (7) y otra semana (9)
            Assert.Equal(new[] { 1, 2, 3, 8 }, detalles.Select(d => d.ID));
            // After sorting by ID, index 1 is the operation with ID 2.
            var detalle = detalles[1];
            Assert.Equal(new DateTime(2026, 2, 24), detalle.FechaGeneracion);
            Assert.Equal(6m, detalle.LimiteDias);
            Assert.Equal(new[] { "Calle Feria 2", "Averías", "Urgente", "Sevilla", "Montajes Sur", "Resuelta" },
                new[] { detalle.Direccion, detalle.Nombre, detalle.Expr6, detalle.Expr11, detalle.Expr15, detalle.Expr18 });
        }

        [Fact]
        public void GetTiposOS_DevuelveLosTipos()
        {
            Assert.Equal(new[] { "Averías", "Altas" }, new DMInformes().GetTiposOS().OrderBy(t => t.ID).Select(t => t.Nombre));
        }

        [Fact]
        public void GetEstadosOperacion_DevuelveLosEstados()
        {
            Assert.Equal(new[] { "Resuelta", "Pendiente" }, new DMInformes().GetEstadosOperacion().OrderBy(e => e.ID).Select(e => e.Nombre));
        }

        [Fact]
        public void LlamadasSinCoincidencias_DevuelvenListasVacias()
        {
            // No operation falls on 1 March and campaign 3 has no lots, so both methods have to
            // return empty sequences rather than null or an exception.
            Assert.Empty(new DMInformes().GetInformeDiario(new DateTime(2026, 3, 1), 1, 1));
            Assert.Empty(new DMCampañas().GetDatosCampaña(3));
        }
    }
}
