// Stand-in for the ZALTANO web service. It answers the four calls that cServicioZALTANO makes
// (grupos, inscritos, alumno, maestro) under both addresses of App.config, computing each reply
// from the data file and the request; a request that names nothing the file holds gets a
// ZALTANO message {"codigo": n, "mensaje": "..."} (104 fatal: unknown dependency; 101 otherwise).
// Usage: Zaltano datos.json [port]
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

var datos = JsonNode.Parse(File.ReadAllText(args[0]));
int puerto = args.Length > 1 ? int.Parse(args[1]) : 18080;
var escucha = new HttpListener();
escucha.Prefixes.Add($"http://127.0.0.1:{puerto}/zaltano/");
escucha.Prefixes.Add($"http://127.0.0.1:{puerto}/zaltano-pruebas/");
escucha.Start();
Console.WriteLine($"ZALTANO stand-in on 127.0.0.1:{puerto}");
while (true)
{
    var contexto = escucha.GetContext();
    var consulta = contexto.Request.QueryString;
    string llamada = contexto.Request.Url.AbsolutePath.Split('/').Last();
    Console.WriteLine($"{contexto.Request.Url.AbsolutePath}{contexto.Request.Url.Query}");
    JsonNode respuesta = llamada switch
    {
        "grupos" => ConGrupos(consulta["dependencia"], grupos => new JsonArray(grupos.Select(Grupo).ToArray())),
        "inscritos" => ConGrupos(consulta["dependencia"], Inscritos),
        "alumno" => ConGrupos(consulta["dependencia"], grupos =>
            grupos.Where(g => g["alumnos"].AsArray().Any(a => (string)a == consulta["clave"])).Select(Grupo).FirstOrDefault()
            ?? Mensaje(101, "El alumno no tiene grupo de inglés")),
        "maestro" => Maestro(consulta["rpe"] ?? ""),
        _ => Mensaje(101, "Consulta desconocida")
    };
    byte[] cuerpo = Encoding.UTF8.GetBytes(respuesta.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
    contexto.Response.ContentType = "application/json; charset=utf-8";
    contexto.Response.OutputStream.Write(cuerpo);
    contexto.Response.Close();
}

JsonNode ConGrupos(string dependencia, Func<List<JsonNode>, JsonNode> respuesta)
{
    var grupos = datos["dependencias"][dependencia ?? ""];
    return grupos == null ? Mensaje(104, "Dependencia no encontrada") : respuesta(grupos.AsArray().ToList());
}

// A group as ZALTANO lists it: keys, room, teacher and the six day fields, without its students.
JsonNode Grupo(JsonNode grupo)
{
    var copia = grupo.DeepClone().AsObject();
    copia.Remove("alumnos");
    return copia;
}

// Enrolment grouped by group: "cve_mat,cve_gpo,cve_salon,Mon,...,Sat" with whole hours ("7-9").
JsonNode Inscritos(List<JsonNode> grupos)
{
    var inscritos = new JsonObject();
    foreach (var grupo in grupos.Where(g => g["alumnos"].AsArray().Count > 0))
    {
        var dias = new[] { "horaLu", "horaMa", "horaMi", "horaJu", "horaVi", "horaSa" }.Select(d => (string)grupo[d]).Select(h =>
            h.Length < 10 ? "" : int.Parse(h.Substring(0, 2)) + "-" + int.Parse(h.Substring(5, 2)));
        string clave = string.Join(",", new[] { (string)grupo["cve_mat"], (string)grupo["cve_gpo"], (string)grupo["cve_salon"] }.Concat(dias));
        inscritos[clave] = new JsonArray(grupo["alumnos"].AsArray().Select(a => (JsonNode)new JsonObject { ["cve_unica"] = (string)a }).ToArray());
    }
    return inscritos;
}

JsonNode Maestro(string rpe)
{
    var maestros = datos["maestros"].AsArray().Where(m => ((string)m["rpe"]).TrimStart('0') == rpe.TrimStart('0')).Select(m => m.DeepClone()).ToArray();
    return maestros.Length == 0 ? Mensaje(101, "Maestro no encontrado") : new JsonArray(maestros);
}

static JsonNode Mensaje(int codigo, string mensaje) => new JsonObject { ["codigo"] = codigo, ["mensaje"] = mensaje };
