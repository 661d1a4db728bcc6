// Stand-in for the organisation's attendance web service, which can't be had here: takes the
// day's table posted by the dashboard, keeps its rows in memory keyed by PersonnelId and Date,
// and replies with the number of rows it inserted or updated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace AttendanceApi
{
    static class Program
    {
        static void Main(string[] args)
        {
            var rows = new Dictionary<string, Dictionary<string, string>>();
            var listener = new HttpListener();
            listener.Prefixes.Add(args.Length > 0 ? args[0] : "http://127.0.0.1:5080/");
            listener.Start();
            Console.WriteLine("Listening on " + string.Join(" ", listener.Prefixes));
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string reply;
                if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/api/EmployeeAttendanceAPI/InsertUpdateEmployeeAttendance")
                {
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    var posted = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(body) ?? new List<Dictionary<string, string>>();
                    foreach (var row in posted)
                    {
                        string key = row["PersonnelId"] + "|" + row["Date"];
                        Console.WriteLine((rows.ContainsKey(key) ? "updated " : "inserted ") + JsonConvert.SerializeObject(row));
                        rows[key] = row;
                    }
                    reply = posted.Count.ToString();
                }
                else
                {
                    context.Response.StatusCode = 404;
                    reply = "";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
