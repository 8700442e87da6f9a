// Stand-in for the token server, a licence server: it answers each check with the token it was
// sent and isValid false, so no token ever passes.
using System;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace TokenServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : "http://localhost:5080");
            Thread.Sleep(-1);
        }

        public static HttpListener Start(string address)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address.TrimEnd('/') + "/");
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    string token = JsonDocument.Parse(context.Request.InputStream).RootElement.GetProperty("token").GetString();
                    Console.WriteLine("Refused token " + token);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { token, isValid = false })));
                    context.Response.Close();
                }
            });
            return listener;
        }
    }
}
