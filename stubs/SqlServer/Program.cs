// Stand-in for Microsoft SQL Server, which these machines can't run. It speaks TDS 7.4 on
// 127.0.0.1 to the program's System.Data.SqlClient and hands each statement on to PostgreSQL
// (schema dbo on the search path), after rewriting the few T-SQL forms the program's SQL uses.
// Usage: SqlServer [port] ; PostgreSQL from the environment variable FACULTAD_PG.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

int puerto = args.Length > 0 ? int.Parse(args[0]) : 14330;
string cadena = Environment.GetEnvironmentVariable("FACULTAD_PG")
    ?? "Host=127.0.0.1;Username=facultad;Password=facultad;Database=facultad";
var fuente = new NpgsqlDataSourceBuilder(cadena + ";Search Path=dbo,public;Include Error Detail=true").Build();
using (var preparar = fuente.CreateCommand(@"DO $$ BEGIN
    CREATE FUNCTION dbo.concatena(text, text) RETURNS text AS 'SELECT $1 || $2' LANGUAGE SQL IMMUTABLE;
    CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = dbo.concatena);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$"))
    preparar.ExecuteNonQuery();

var escucha = new TcpListener(IPAddress.Loopback, puerto);
escucha.Start();
Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{puerto}");
while (true)
{
    var cliente = escucha.AcceptTcpClient();
    new Thread(() => new Sesion(cliente, fuente).Atender()) { IsBackground = true }.Start();
}

class Sesion(TcpClient cliente, NpgsqlDataSource fuente)
{
    static readonly byte[] Intercalacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly NetworkStream red = cliente.GetStream();

    public void Atender()
    {
        using var conexion = fuente.OpenConnection();
        try
        {
            while (true)
            {
                var (tipo, datos) = LeerMensaje();
                if (tipo == 0x12) Enviar(new byte[] { 0, 0, 0x0B, 0, 6, 1, 0, 0x11, 0, 1, 0xFF, 0x0F, 0, 0x07, 0xD0, 0, 0, 2 });
                else if (tipo == 0x10) Enviar(RespuestaLogin());
                else if (tipo == 0x01) Enviar(Ejecutar(conexion, Encoding.Unicode.GetString(datos, Saltar(datos), datos.Length - Saltar(datos)), new()));
                else if (tipo == 0x03) { var (sql, parametros) = LeerRpc(datos); Enviar(Ejecutar(conexion, sql, parametros)); }
                else if (tipo == 0x06) Enviar(Done(0xFD, 0x20, 0, 0));
            }
        }
        catch (Exception e) when (e is IOException or EndOfStreamException or SocketException) { }
        finally { cliente.Close(); }
    }

    static int Saltar(byte[] datos) => BitConverter.ToInt32(datos, 0);

    (byte, byte[]) LeerMensaje()
    {
        var mensaje = new MemoryStream();
        byte tipo, estado;
        do
        {
            var cabecera = LeerExacto(8);
            tipo = cabecera[0];
            estado = cabecera[1];
            mensaje.Write(LeerExacto(((cabecera[2] << 8) | cabecera[3]) - 8));
        } while ((estado & 0x01) == 0);
        return (tipo, mensaje.ToArray());
    }

    byte[] LeerExacto(int n)
    {
        var buffer = new byte[n];
        red.ReadExactly(buffer);
        return buffer;
    }

    void Enviar(byte[] datos)
    {
        int posicion = 0;
        do
        {
            int largo = Math.Min(4088, datos.Length - posicion);
            bool ultimo = posicion + largo == datos.Length;
            var paquete = new byte[largo + 8];
            paquete[0] = 0x04;
            paquete[1] = (byte)(ultimo ? 1 : 0);
            paquete[2] = (byte)((largo + 8) >> 8);
            paquete[3] = (byte)(largo + 8);
            paquete[6] = 1;
            Array.Copy(datos, posicion, paquete, 8, largo);
            red.Write(paquete);
            posicion += largo;
        } while (posicion < datos.Length);
    }

    static byte[] RespuestaLogin()
    {
        var w = new BinaryWriter(new MemoryStream());
        w.Write(new byte[] { 0xE3, 0x08, 0x00, 0x07, 0x05 });
        w.Write(Intercalacion);
        w.Write((byte)0);
        var nombre = Encoding.Unicode.GetBytes("Microsoft SQL Server");
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + nombre.Length + 4));
        w.Write(new byte[] { 0x01, 0x74, 0x00, 0x00, 0x04, (byte)(nombre.Length / 2) });
        w.Write(nombre);
        w.Write(new byte[] { 0x0F, 0x00, 0x07, 0xD0 });
        w.Write(Done(0xFD, 0, 0, 0));
        return ((MemoryStream)w.BaseStream).ToArray();
    }

    static byte[] Done(byte token, ushort estado, ushort comando, long filas)
    {
        var w = new BinaryWriter(new MemoryStream());
        w.Write(token);
        w.Write(estado);
        w.Write(comando);
        w.Write(filas);
        return ((MemoryStream)w.BaseStream).ToArray();
    }

    // sp_executesql: the statement, the declarations, then the values in order.
    static (string, List<(string, string)>) LeerRpc(byte[] datos)
    {
        var r = new BinaryReader(new MemoryStream(datos));
        r.ReadBytes(Saltar(datos));
        ushort largoNombre = r.ReadUInt16();
        if (largoNombre == 0xFFFF) r.ReadUInt16(); else r.ReadBytes(largoNombre * 2);
        r.ReadUInt16();
        var valores = new List<(string, string)>();
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            string nombre = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            valores.Add((nombre, LeerValor(r)));
        }
        // Every RPC is read as sp_executesql: the first value is run as the statement and the
        // second is skipped, whatever procedure the call names. SQL Server runs the procedure that
        // was named.
        return (valores[0].Item2, valores.Skip(2).ToList());
    }

    static string LeerValor(BinaryReader r)
    {
        byte tipo = r.ReadByte();
        switch (tipo)
        {
            case 0xE7:
                ushort maximo = r.ReadUInt16();
                r.ReadBytes(5);
                if (maximo != 0xFFFF)
                {
                    ushort largo = r.ReadUInt16();
                    return largo == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(largo));
                }
                if (r.ReadUInt64() == ulong.MaxValue) return null;
                var texto = new MemoryStream();
                for (uint trozo = r.ReadUInt32(); trozo != 0; trozo = r.ReadUInt32()) texto.Write(r.ReadBytes((int)trozo));
                return Encoding.Unicode.GetString(texto.ToArray());
            case 0x63:
                r.ReadUInt32();
                r.ReadBytes(5);
                uint bytes = r.ReadUInt32();
                return bytes == uint.MaxValue ? null : Encoding.Unicode.GetString(r.ReadBytes((int)bytes));
            case 0x26:
                r.ReadByte();
                byte n = r.ReadByte();
                return n switch { 0 => null, 1 => r.ReadByte().ToString(), 2 => r.ReadInt16().ToString(), 4 => r.ReadInt32().ToString(), _ => r.ReadInt64().ToString() };
            default:
                throw new NotSupportedException($"TDS type 0x{tipo:X2}");
        }
    }

    static byte[] Ejecutar(NpgsqlConnection conexion, string sql, List<(string, string)> parametros)
    {
        var w = new BinaryWriter(new MemoryStream());
        try
        {
            var usados = new List<int>();
            using var comando = new NpgsqlCommand(Traductor.Traducir(sql, parametros.Select(p => p.Item1).ToList(), usados), conexion);
            foreach (int i in usados)
                comando.Parameters.Add(new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Unknown, Value = (object)parametros[i].Item2 ?? DBNull.Value });
            using var lector = comando.ExecuteReader();
            if (lector.FieldCount == 0)
            {
                w.Write(Done(0xFD, 0x10, 0xC5, Math.Max(lector.RecordsAffected, 0)));
                return ((MemoryStream)w.BaseStream).ToArray();
            }
            // Columns are described only as 4-byte or 8-byte integers or as Unicode text, and a
            // boolean becomes an integer 0 or 1. SQL Server sends each column with its own type,
            // such as bit or datetime.
            var enteros = Enumerable.Range(0, lector.FieldCount).Select(i => lector.GetFieldType(i)).Select(t =>
                t == typeof(int) || t == typeof(short) || t == typeof(bool) ? 4 : t == typeof(long) ? 8 : 0).ToArray();
            w.Write((byte)0x81);
            w.Write((ushort)lector.FieldCount);
            for (int i = 0; i < lector.FieldCount; i++)
            {
                w.Write(0u);
                w.Write((ushort)1);
                if (enteros[i] > 0) w.Write(new byte[] { 0x26, (byte)enteros[i] });
                else { w.Write(new byte[] { 0xE7, 0x40, 0x1F }); w.Write(Intercalacion); }
                var nombre = lector.GetName(i);
                w.Write((byte)nombre.Length);
                w.Write(Encoding.Unicode.GetBytes(nombre));
            }
            long filas = 0;
            while (lector.Read())
            {
                filas++;
                w.Write((byte)0xD1);
                for (int i = 0; i < lector.FieldCount; i++)
                {
                    object valor = lector.GetValue(i);
                    if (enteros[i] > 0)
                    {
                        if (valor is DBNull) { w.Write((byte)0); continue; }
                        w.Write((byte)enteros[i]);
                        if (enteros[i] == 8) w.Write(Convert.ToInt64(valor)); else w.Write(Convert.ToInt32(valor));
                        continue;
                    }
                    if (valor is DBNull) { w.Write((ushort)0xFFFF); continue; }
                    // Dates reach the client as "yyyy-MM-dd HH:mm:ss" strings, so DataTable
                    // columns hold strings where SQL Server would give DateTime values.
                    var texto = Encoding.Unicode.GetBytes(Convert.ToString(valor is DateTime fecha ? fecha.ToString("yyyy-MM-dd HH:mm:ss") : valor, System.Globalization.CultureInfo.InvariantCulture));
                    w.Write((ushort)texto.Length);
                    w.Write(texto);
                }
            }
            w.Write(Done(0xFD, 0x10, 0xC1, filas));
        }
        catch (Exception e)
        {
            w = new BinaryWriter(new MemoryStream());
            var mensaje = Encoding.Unicode.GetBytes(e.Message);
            var servidor = Encoding.Unicode.GetBytes("FACULTAD");
            w.Write((byte)0xAA);
            // Every failure is sent as error 50000, class 16, carrying PostgreSQL's message and
            // the server name FACULTAD. SQL Server reports each error with its own number.
            w.Write((ushort)(4 + 1 + 1 + 2 + mensaje.Length + 1 + servidor.Length + 1 + 4));
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)(mensaje.Length / 2));
            w.Write(mensaje);
            w.Write((byte)(servidor.Length / 2));
            w.Write(servidor);
            w.Write((byte)0);
            w.Write(1);
            w.Write(Done(0xFD, 0x02, 0xC1, 0));
        }
        return ((MemoryStream)w.BaseStream).ToArray();
    }
}

// The T-SQL forms of the program's SQL, rewritten for PostgreSQL.
static class Traductor
{
    // Each use of a parameter becomes a positional parameter of its own ($1, $2, ...), listed in
    // usados, so that PostgreSQL infers its type from that use alone, as SQL Server converts it.
    public static string Traducir(string sql, List<string> nombres, List<int> usados)
    {
        string limite = null;
        // TOP is matched only in the parenthesised form and becomes a LIMIT appended to the whole
        // statement. SQL Server also accepts TOP n and applies TOP where it stands, for example
        // inside a subquery.
        sql = Regex.Replace(sql, @"\bTOP\s*\(\s*(\d+)\s*\)", m => { limite = m.Groups[1].Value; return ""; }, RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "LOCALTIMESTAMP", RegexOptions.IgnoreCase);
        // CONVERT to VARCHAR always gives dd/mm/yyyy. SQL Server gives that only with style 103;
        // without a style it uses its default format.
        sql = Regex.Replace(sql, @"\bCONVERT\s*\(\s*(VARCHAR|DATETIME|INT)\s*,\s*([^,()]+?)\s*(?:,\s*103\s*)?\)", m =>
            m.Groups[1].Value.ToUpperInvariant() switch
            {
                "VARCHAR" => $"to_char({m.Groups[2].Value}, 'DD/MM/YYYY')",
                "DATETIME" => $"to_timestamp({m.Groups[2].Value}, 'DD/MM/YYYY')",
                _ => $"CAST({m.Groups[2].Value} AS INT)"
            }, RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bISNULL\s*\(", "COALESCE(", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"@(\w+)", m =>
        {
            int i = nombres.FindIndex(n => string.Equals(n, m.Value, StringComparison.OrdinalIgnoreCase));
            if (i < 0) return m.Value;
            usados.Add(i);
            return "$" + usados.Count;
        });
        sql = sql.Trim().TrimEnd(';').Trim();
        return limite == null ? sql : sql + " LIMIT " + limite;
    }
}
