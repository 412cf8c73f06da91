/*
 * Runs one data-access call per invocation: the first argument picks a verb, the remaining
 * arguments become that call's arguments, and each row the call returns is printed as one line on
 * standard output. The informe-diario and informe-semanal verbs share Escribir because both calls
 * yield InformeProcesado rows. An unknown or missing verb prints the usage text to standard error
 * and exits with 1, and every handled verb exits with 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Domain.DAL;
using EntitiesInforme.SP;

namespace Ejemplo
{
    /// <summary>
    /// Ejemplo de uso del DAL: un verbo por llamada y una línea por fila devuelta
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            var campañas = new DMCampañas();
            var informes = new DMInformes();
            // Parses args[i] with the current culture. A missing position throws
            // IndexOutOfRangeException and non-numeric text throws FormatException, so bad
            // arguments end the program with an exception instead of the usage text.
            int Numero(int i) => int.Parse(args[i]);
            // With no arguments FirstOrDefault gives null, which matches no case and falls through
            // to the usage text.
            switch (args.FirstOrDefault())
            {
                case "campañas":
                    foreach (var c in campañas.GetCampañas())
                        Console.WriteLine($"{c.ID} {c.CodigoCampaña} {c.TipoEnergia} {c.TipoCampaña}/{c.SubtipoCampaña} {c.FechaLanzamiento:yyyy-MM-dd} {c.ResponsableRealizacion}");
                    break;
                case "lotes":
                    foreach (var l in campañas.GetDatosCampaña(Numero(1)))
                        Console.WriteLine($"{l.ID} {l.CUPS} {l.Contrata} {l.Resultado} {l.EnergiaAflorada} {l.Municipio}");
                    break;
                case "informe-diario":
                    // The date must match yyyy-MM-dd exactly under the invariant culture, and any
                    // other layout throws FormatException.
                    Escribir(informes.GetInformeDiario(DateTime.ParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture), Numero(2), Numero(3)));
                    break;
                case "informe-semanal":
                    Escribir(informes.GetInformeSemanal(Numero(1), Numero(2), Numero(3)));
                    break;
                case "detalles":
                    // args[2] is passed on as text, while positions 1, 3, 4 and 5 are parsed as
                    // integers.
                    foreach (var d in informes.GetDetallesInformeSemanal(Numero(1), args[2], Numero(3), Numero(4), Numero(5)))
                        Console.WriteLine($"{d.ID} {d.FechaGeneracion:yyyy-MM-dd} {d.FechaInforme:yyyy-MM-dd} {d.Nombre}/{d.Expr6} {d.Expr11} {d.Expr15} {d.Expr18} {d.Direccion}");
                    break;
                case "tipos-os":
                    foreach (var t in informes.GetTiposOS())
                        Console.WriteLine($"{t.ID} {t.Nombre}");
                    break;
                case "estados":
                    foreach (var e in informes.GetEstadosOperacion())
                        Console.WriteLine($"{e.ID} {e.Nombre}");
                    break;
                default:
                    Console.Error.WriteLine("Uso: campañas | lotes <idCampaña> | informe-diario <yyyy-MM-dd> <idTipoOS> <idEstadoOperacion>"
                        + " | informe-semanal <semana> <idTipoOS> <idEstadoOperacion> | detalles <semana> <estado> <codigoOS> <centro> <contrata> | tipos-os | estados");
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// Writes Rango0 to Rango7 in that order after the "días 0-7+" label, followed by the
        /// totals, as one line per row.
        /// </summary>
        static void Escribir(IEnumerable<InformeProcesado> informe)
        {
            foreach (var i in informe)
                Console.WriteLine($"{i.CodigoOS} {i.CodigoCentro} {i.CodigoContrata} {i.Contrata}: días 0-7+ {i.Rango0} {i.Rango1} {i.Rango2} {i.Rango3} {i.Rango4} {i.Rango5} {i.Rango6} {i.Rango7},"
                    + $" total días {i.TotalDias}, promedio {i.PromedioDias}, sobre el límite {i.OperacionesSuperioresLimite}, total {i.Total}");
        }
    }
}
