// Stand-in of the game's progress server, not the server: one small HTTP program on 127.0.0.1
// that answers the PHP endpoints the scripts post to (AndroidID, AndroidIDKB, UpdateTracking).
//   Insert.php / InsertKB.php     DeviceID, GameProgress: stores the progress of a new device; a
//                                 device already stored keeps its backup (so the download that
//                                 follows restores it)
//   Update.php / UpdateKB.php     DeviceID, GameProgress: replaces a stored device's progress
//   Download.php / DownloadKB.php DeviceID: answers the stored progress as posted ("key/value/...")
//   Bigupload.php                 usage counters: adds each posted number to its total
// Each answer is 200 with a short text (the scripts only log it); an unknown path is 404.
// Data: a JSON file (second argument, else ServerData.json beside the program), read and written
// on each request. Usage: Server PORT [DATAFILE]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Web;

class Data
{
    public Dictionary<string, string> Progress { get; set; } = new Dictionary<string, string>();
    public Dictionary<string, string> ProgressKB { get; set; } = new Dictionary<string, string>();
    public Dictionary<string, long> Totals { get; set; } = new Dictionary<string, long>();
}

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: Server PORT [DATAFILE]");
            return 2;
        }
        string file = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "ServerData.json"));
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("Stand-in of the game's server on http://127.0.0.1:" + port + "/ (data: " + file + ")");
        while (true)
        {
            var context = listener.GetContext();
            var request = context.Request;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            var form = HttpUtility.ParseQueryString(body);
            int status = 200;
            string answer;
            var data = File.Exists(file) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(file)) : new Data();
            string path = request.Url.AbsolutePath;
            var table = path.EndsWith("KB.php") ? data.ProgressKB : data.Progress;
            string id = form["DeviceID"] ?? "";
            switch (path)
            {
                case "/Insert.php":
                case "/InsertKB.php":
                    if (table.ContainsKey(id)) answer = "Device already stored";
                    else
                    {
                        table[id] = form["GameProgress"] ?? "";
                        answer = "New device stored";
                    }
                    break;
                case "/Update.php":
                case "/UpdateKB.php":
                    if (table.ContainsKey(id))
                    {
                        table[id] = form["GameProgress"] ?? "";
                        answer = "Progress updated";
                    }
                    else answer = "No such device";
                    break;
                case "/Download.php":
                case "/DownloadKB.php":
                    answer = table.TryGetValue(id, out var progress) ? progress : "";
                    break;
                case "/Bigupload.php":
                    foreach (string key in form.AllKeys)
                    {
                        long.TryParse(form[key], out long n);
                        data.Totals[key] = (data.Totals.TryGetValue(key, out long total) ? total : 0) + n;
                    }
                    answer = "Counters added";
                    break;
                default:
                    status = 404;
                    answer = "Not found";
                    break;
            }
            if (status == 200) File.WriteAllText(file, JsonSerializer.Serialize(data, new JsonSerializerOptions { WriteIndented = true }));
            Console.WriteLine(request.HttpMethod + " " + path + " " + body + " -> " + status + " " + answer);
            var bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
