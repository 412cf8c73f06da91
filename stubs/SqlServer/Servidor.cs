// Stand-in de SQL Server, no es SQL Server: habla la parte del protocolo TDS que usa System.Data.SqlClient
// (PRELOGIN sin TLS, LOGIN7 que acepta cualquier usuario, lotes SQL y sp_executesql) en 127.0.0.1,
// y pasa el SQL al Motor sobre SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServer
{
    /// <summary>
    /// Servidor TDS sobre loopback con una base en memoria
    /// </summary>
    public class Servidor
    {
        // VERSION, ENCRYPTION = 2 (no soportado), INSTOPT, THREADID vacío y MARS, terminados en 0xFF
        private static readonly byte[] Prelogin = { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF, 14, 0, 0, 0, 0, 0, 2, 0, 0 };

        private static readonly byte[] Colacion = { 9, 4, 0xD0, 0, 0x34 };

        private readonly Motor _motor = new Motor();

        private readonly TcpListener _escucha;

        /// <summary>
        /// Crea la base y ejecuta en orden los scripts dados
        /// </summary>
        public Servidor(int puerto, params string[] scripts)
        {
            foreach (var script in scripts)
                _motor.EjecutarScript(File.ReadAllText(script));
            _escucha = new TcpListener(IPAddress.Loopback, puerto);
        }

        /// <summary>
        /// dotnet run --project stubs/SqlServer -- puerto script.sql…
        /// </summary>
        public static void Main(string[] args)
        {
            new Servidor(int.Parse(args[0]), args.Skip(1).ToArray()).Iniciar();
            Console.WriteLine($"Stand-in de SQL Server en 127.0.0.1,{args[0]}");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Atiende a los clientes en segundo plano, uno por hilo
        /// </summary>
        public void Iniciar()
        {
            _escucha.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var cliente = _escucha.AcceptTcpClient();
                    new Thread(() => Atender(cliente)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private void Atender(TcpClient cliente)
        {
            using (cliente)
            using (var red = cliente.GetStream())
            {
                try
                {
                    while (true)
                    {
                        var peticion = Leer(red, out byte tipo);
                        var respuesta = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                        if (tipo == 0x12)
                            respuesta.Write(Prelogin);
                        else if (tipo == 0x10)
                            Login(respuesta);
                        else
                            Responder(respuesta, tipo, peticion);
                        Enviar(red, ((MemoryStream)respuesta.BaseStream).ToArray());
                    }
                }
                catch (IOException)
                {
                    // El cliente cerró la conexión
                }
            }
        }

        // Un mensaje puede ocupar varios paquetes: el último lleva el bit de estado 0x01
        private static byte[] Leer(Stream red, out byte tipo)
        {
            var mensaje = new MemoryStream();
            var cabecera = new byte[8];
            do
            {
                red.ReadExactly(cabecera);
                var cuerpo = new byte[(cabecera[2] << 8 | cabecera[3]) - 8];
                red.ReadExactly(cuerpo);
                mensaje.Write(cuerpo);
            } while ((cabecera[1] & 1) == 0);
            tipo = cabecera[0];
            return mensaje.ToArray();
        }

        // Respuesta de tipo 4 en paquetes de 4096 bytes
        private static void Enviar(Stream red, byte[] datos)
        {
            // The packet size the client requests in LOGIN7 is never read, unlike SQL Server,
            // which settles a size during login.
            for (int inicio = 0, paquete = 1; inicio == 0 || inicio < datos.Length; inicio += 4088, paquete++)
            {
                int largo = Math.Min(4088, datos.Length - inicio);
                red.Write(new byte[] { 4, (byte)(inicio + largo == datos.Length ? 1 : 0), (byte)((largo + 8) >> 8), (byte)(largo + 8), 0, 0, (byte)paquete, 0 });
                red.Write(datos, inicio, largo);
            }
        }

        // ENVCHANGE con la colación, LOGINACK (TDS 7.4, versión 14) y DONE
        private static void Login(BinaryWriter r)
        {
            // Only the collation ENVCHANGE comes before LOGINACK, whereas SQL Server also sends
            // database and language changes and informational messages here.
            r.Write(new byte[] { 0xE3, 8, 0, 7, 5 });
            r.Write(Colacion);
            r.Write(new byte[] { 0, 0xAD, 10 + 2 * 9, 0, 1, 0x74, 0, 0, 4, 9 });
            r.Write("SqlServer".ToCharArray());
            r.Write(new byte[] { 14, 0, 0, 0 });
            Done(r, 0, 0);
        }

        private static void Done(BinaryWriter r, int estado, int filas)
        {
            r.Write((byte)0xFD);
            r.Write((ushort)estado);
            r.Write((ushort)0xC1);
            r.Write((long)filas);
        }

        private void Responder(BinaryWriter r, byte tipo, byte[] peticion)
        {
            try
            {
                var parametros = new Dictionary<string, object>();
                var encabezados = BitConverter.ToInt32(peticion, 0);
                var sql = tipo == 1 ? Encoding.Unicode.GetString(peticion, encabezados, peticion.Length - encabezados) : Rpc(peticion, parametros);
                var resultados = _motor.Ejecutar(sql, parametros);
                foreach (var resultado in resultados)
                {
                    Escribir(r, resultado);
                    Done(r, resultado == resultados[^1] ? 0x10 : 0x11, resultado.Filas.Count);
                }
                if (resultados.Count == 0)
                    Done(r, 0, 0);
            }
            catch (Exception e)
            {
                // Every failure, including one raised in Rpc, becomes a single error numbered
                // 50000 with state 1 and class 16 that carries the exception text, whereas SQL
                // Server reports the specific error number and severity.
                r.Write((byte)0xAA);
                r.Write((ushort)(14 + 2 * e.Message.Length));
                r.Write(50000);
                r.Write(new byte[] { 1, 16 });
                r.Write((ushort)e.Message.Length);
                r.Write(e.Message.ToCharArray());
                r.Write(new byte[] { 0, 0, 1, 0, 0, 0 });
                Done(r, 2, 0);
            }
        }

        // sp_executesql (0xFFFF y ProcID 10): @stmt y @params sin nombre, después los parámetros con nombre
        private static string Rpc(byte[] peticion, Dictionary<string, object> parametros)
        {
            var l = new BinaryReader(new MemoryStream(peticion), Encoding.Unicode);
            // Any RPC request is read as sp_executesql: the procedure name or id and the option
            // flags are skipped without being checked, so a call to another procedure is not
            // dispatched as SQL Server would dispatch it.
            l.BaseStream.Position = l.ReadInt32() + 6;
            var sinNombre = new List<object>();
            while (l.BaseStream.Position < peticion.Length)
            {
                var nombre = new string(l.ReadChars(l.ReadByte()));
                l.ReadByte();
                // Only intn, daten and nvarchar parameters are decoded here, and any other type
                // throws NotSupportedException, where SQL Server accepts it.
                var tipo = l.ReadByte();
                object valor;
                if (tipo == 0x26)
                {
                    l.ReadByte();
                    var largo = l.ReadByte();
                    valor = largo == 0 ? null : largo == 4 ? l.ReadInt32() : l.ReadInt64();
                }
                else if (tipo == 0x28)
                    valor = l.ReadByte() == 0 ? null : DateTime.MinValue.AddDays(l.ReadUInt16() | l.ReadByte() << 16).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                else if (tipo != 0xE7)
                    throw new NotSupportedException($"Tipo de parámetro TDS 0x{tipo:X2} no soportado");
                else
                {
                    var maximo = l.ReadUInt16();
                    l.ReadBytes(5);
                    if (maximo != 0xFFFF)
                    {
                        var largo = l.ReadUInt16();
                        valor = largo == 0xFFFF ? null : new string(l.ReadChars(largo / 2));
                    }
                    else if (l.ReadUInt64() == ulong.MaxValue)
                        valor = null;
                    else
                    {
                        // PLP: trozos hasta uno de longitud 0
                        var texto = new StringBuilder();
                        for (int trozo; (trozo = l.ReadInt32()) != 0;)
                            texto.Append(l.ReadChars(trozo / 2));
                        valor = texto.ToString();
                    }
                }
                if (nombre == "")
                    sinNombre.Add(valor);
                else
                    parametros[nombre] = valor;
            }
            return (string)sinNombre[0];
        }

        // COLMETADATA y una fila ROW por fila
        private static void Escribir(BinaryWriter r, Resultado resultado)
        {
            // Columns whose declared type does not begin with one of these names are all described
            // as nvarchar with the fixed collation, and every column is flagged nullable, unlike
            // SQL Server, which reports each column's real type and nullability.
            var clases = resultado.Columnas.Select(c => Regex.Match(c.Tipo.ToLowerInvariant(), "^(bigint|int|float|decimal|date)").Value).ToArray();
            var decimales = resultado.Columnas.Select(c => Regex.Match(c.Tipo, @"\((\d+),\s*(\d+)\)")).ToArray();
            var escalas = decimales.Select(m => m.Success ? int.Parse(m.Groups[2].Value) : 0).ToArray();
            r.Write((byte)0x81);
            r.Write((ushort)clases.Length);
            for (int i = 0; i < clases.Length; i++)
            {
                r.Write(0);
                r.Write((ushort)1);
                switch (clases[i])
                {
                    case "int": r.Write(new byte[] { 0x26, 4 }); break;
                    case "bigint": r.Write(new byte[] { 0x26, 8 }); break;
                    case "float": r.Write(new byte[] { 0x6D, 8 }); break;
                    case "decimal": r.Write(new byte[] { 0x6A, 17, byte.Parse(decimales[i].Groups[1].Value), (byte)escalas[i] }); break;
                    case "date": r.Write((byte)0x28); break;
                    default: r.Write((byte)0xE7); r.Write((ushort)8000); r.Write(Colacion); break;
                }
                r.Write((byte)resultado.Columnas[i].Nombre.Length);
                r.Write(resultado.Columnas[i].Nombre.ToCharArray());
            }
            foreach (var fila in resultado.Filas)
            {
                r.Write((byte)0xD1);
                for (int i = 0; i < clases.Length; i++)
                    Valor(r, clases[i], escalas[i], fila[i]);
            }
        }

        private static void Valor(BinaryWriter r, string clase, int escala, object valor)
        {
            if (valor == null)
            {
                if (clase == "")
                    r.Write((ushort)0xFFFF);
                else
                    r.Write((byte)0);
                return;
            }
            switch (clase)
            {
                case "int": r.Write((byte)4); r.Write(Convert.ToInt32(valor)); break;
                case "bigint": r.Write((byte)8); r.Write(Convert.ToInt64(valor)); break;
                case "float": r.Write((byte)8); r.Write(Convert.ToDouble(valor)); break;
                case "decimal":
                    // Signo y entero de 16 bytes: el valor por 10^escala
                    var entero = decimal.Truncate(Math.Round(Convert.ToDecimal(valor), escala) * (decimal)Math.Pow(10, escala));
                    var bits = decimal.GetBits(Math.Abs(entero));
                    r.Write(new byte[] { 17, (byte)(entero < 0 ? 0 : 1) });
                    r.Write(bits[0]);
                    r.Write(bits[1]);
                    r.Write(bits[2]);
                    r.Write(0);
                    break;
                case "date":
                    // Días desde 0001-01-01 en 3 bytes
                    var dias = (Motor.Fecha(valor) - DateTime.MinValue).Days;
                    r.Write(new byte[] { 3, (byte)dias, (byte)(dias >> 8), (byte)(dias >> 16) });
                    break;
                default:
                    var texto = Convert.ToString(valor, CultureInfo.InvariantCulture);
                    r.Write((ushort)(2 * texto.Length));
                    r.Write(texto.ToCharArray());
                    break;
            }
        }
    }
}
