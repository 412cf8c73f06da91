// Stand-in de SQL Server, no es su motor: ejecuta sobre SQLite en memoria (Microsoft.Data.Sqlite)
// el T-SQL que envían el DAL y el script del esquema, con las pocas traducciones que ese T-SQL necesita.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    /// <summary>
    /// Un conjunto de resultados: columnas con su tipo declarado, y filas
    /// </summary>
    public class Resultado
    {
        public List<(string Nombre, string Tipo)> Columnas = new List<(string, string)>();

        public List<object[]> Filas = new List<object[]>();
    }

    /// <summary>
    /// Base de datos en memoria que entiende el T-SQL del DAL
    /// </summary>
    public class Motor
    {
        // Comentarios al principio del lote, y el nombre de un procedimiento con o sin dbo.
        private const string Inicio = @"^(?:\s|--[^\n]*)*";

        private const string Nombre = @"(?:\[?dbo\]?\.)?\[?(\w+)\]?";

        private readonly SqliteConnection _conexion = new SqliteConnection("Data Source=:memory:");

        private readonly List<string> _esquemas = new List<string> { "dbo" };

        private readonly Dictionary<string, (string[] Parametros, string Cuerpo)> _procedimientos =
            new Dictionary<string, (string[], string)>(StringComparer.OrdinalIgnoreCase);

        public Motor()
        {
            _conexion.Open();
            _conexion.CreateFunction("DATEDIFF_DAY", (string desde, string hasta) =>
                desde == null || hasta == null ? (int?)null : (Fecha(hasta) - Fecha(desde)).Days);
            // EF pregunta EngineEdition para elegir su dialecto: 3 es un servidor propio, no Azure (5)
            _conexion.CreateFunction("serverproperty", (string propiedad) => propiedad == "EngineEdition" ? 3 : (int?)null);
        }

        /// <summary>
        /// Las fechas se guardan como texto 'yyyy-MM-dd'
        /// </summary>
        public static DateTime Fecha(object valor) => DateTime.Parse((string)valor, CultureInfo.InvariantCulture);

        /// <summary>
        /// Ejecuta un script, lote a lote entre las líneas GO
        /// </summary>
        public void EjecutarScript(string script)
        {
            foreach (var lote in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                if (lote.Trim() != "")
                    Ejecutar(lote, new Dictionary<string, object>());
        }

        /// <summary>
        /// Ejecuta un lote con sus parámetros (nombre con @) y devuelve sus conjuntos de resultados
        /// </summary>
        public List<Resultado> Ejecutar(string sql, IDictionary<string, object> parametros)
        {
            lock (_conexion)
            {
                var esquema = Regex.Match(sql, Inicio + @"CREATE\s+SCHEMA\s+\[?(\w+)", RegexOptions.IgnoreCase);
                if (esquema.Success)
                {
                    _esquemas.Add(esquema.Groups[1].Value);
                    return new List<Resultado>();
                }
                var creacion = Regex.Match(sql, Inicio + @"CREATE\s+PROC(?:EDURE)?\s+" + Nombre + @"(.*?)\bAS\b(.*)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (creacion.Success)
                {
                    _procedimientos[creacion.Groups[1].Value] = (Regex.Matches(creacion.Groups[2].Value, @"@\w+").Select(m => m.Value).ToArray(), creacion.Groups[3].Value);
                    return new List<Resultado>();
                }
                var llamada = Regex.Match(sql, Inicio + @"EXEC(?:UTE)?\s+" + Nombre + "(.*)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!llamada.Success)
                    return Consultar(sql, parametros);
                if (!_procedimientos.TryGetValue(llamada.Groups[1].Value, out var procedimiento))
                    throw new InvalidOperationException($"Could not find stored procedure '{llamada.Groups[1].Value}'.");

                // Los argumentos se enlazan por posición, como en SQL Server
                var argumentos = llamada.Groups[2].Value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                var enlazados = new Dictionary<string, object>();
                for (int i = 0; i < procedimiento.Parametros.Length; i++)
                    enlazados[procedimiento.Parametros[i]] = Consultar("SELECT " + argumentos[i], parametros)[0].Filas[0][0];
                return Consultar(procedimiento.Cuerpo, enlazados);
            }
        }

        private List<Resultado> Consultar(string sql, IDictionary<string, object> parametros)
        {
            using var comando = _conexion.CreateCommand();
            comando.CommandText = Traducir(sql);
            foreach (var parametro in parametros)
                comando.Parameters.AddWithValue(parametro.Key, parametro.Value ?? DBNull.Value);
            using var lector = comando.ExecuteReader();
            var resultados = new List<Resultado>();
            do
            {
                if (lector.FieldCount == 0)
                    continue;
                var resultado = new Resultado();
                while (lector.Read())
                    resultado.Filas.Add(Enumerable.Range(0, lector.FieldCount).Select(i => lector.IsDBNull(i) ? null : lector.GetValue(i)).ToArray());
                var origen = lector.GetSchemaTable();
                for (int i = 0; i < lector.FieldCount; i++)
                {
                    var tabla = origen.Rows[i]["BaseTableName"] as string;
                    resultado.Columnas.Add((lector.GetName(i), tabla != null
                        ? TipoDeclarado(tabla, (string)origen.Rows[i]["BaseColumnName"])
                        : TipoDeValores(resultado.Filas.Select(f => f[i]))));
                }
                resultados.Add(resultado);
            } while (lector.NextResult());
            return resultados;
        }

        // El tipo completo, con "(p,s)", que GetDataTypeName no da
        private string TipoDeclarado(string tabla, string columna)
        {
            using var comando = _conexion.CreateCommand();
            comando.CommandText = "SELECT type FROM pragma_table_info($tabla) WHERE name = $columna";
            comando.Parameters.AddWithValue("$tabla", tabla);
            comando.Parameters.AddWithValue("$columna", columna);
            return (string)comando.ExecuteScalar();
        }

        // Una expresión (SUM, COUNT) es int si sus valores caben, como en T-SQL
        private static string TipoDeValores(IEnumerable<object> valores) =>
            valores.Any(v => v is string) ? "nvarchar"
            : valores.Any(v => v is double) ? "float"
            : valores.Any(v => v is long n && (n < int.MinValue || n > int.MaxValue)) ? "bigint"
            : "int";

        private string Traducir(string sql)
        {
            sql = Regex.Replace(sql, @"(?<![\w.\]])\[?(" + string.Join("|", _esquemas) + @")\]?\.\[?(\w+)\]?", "[$1.$2]");
            sql = Regex.Replace(sql, @"\bN'", "'");
            sql = Regex.Replace(sql, @"\bDATEDIFF\s*\(\s*day\s*,", "DATEDIFF_DAY(", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\bSET\s+NOCOUNT\s+ON\b", "", RegexOptions.IgnoreCase);
        }
    }
}
