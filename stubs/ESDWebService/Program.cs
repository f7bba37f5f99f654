// Stand-in for the content web service the main program downloads from (see ContentService.cs).
// Usage: ESDWebService <content folder> [port, default 8731] [seconds to run, default: until Ctrl+C]
// Listens on loopback only: http://localhost:<port>/ESDWebService.asmx (SOAP 1.1) and
// http://localhost:<port>/contents/<path> (plain files, the program's thumbnail fallback).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ESDWebService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: ESDWebService <content folder> [port] [seconds]");
                return 2;
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : 8731;
            int seconds = args.Length > 2 ? int.Parse(args[2]) : 0;

            ContentService service = new ContentService(args[0]);
            SoapEndpoint soap = new SoapEndpoint(service);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Prefixes.Add(string.Format("http://localhost:{0}/", port));
            listener.Start();
            Console.WriteLine("ESDWebService stand-in serving {0} at http://localhost:{1}/ESDWebService.asmx", service.Root, port);

            CancellationTokenSource stop = new CancellationTokenSource();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Cancel(); };
            if (seconds > 0)
                stop.CancelAfter(TimeSpan.FromSeconds(seconds));
            stop.Token.Register(() => listener.Stop());

            while (!stop.IsCancellationRequested)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (stop.IsCancellationRequested)
                {
                    break;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context, service, soap));
            }
            listener.Close();
            return 0;
        }

        private static void Serve(HttpListenerContext context, ContentService service, SoapEndpoint soap)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            try
            {
                string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
                if (request.HttpMethod == "POST")
                {
                    string body;
                    using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    bool fault;
                    string answer = soap.Handle(body, out fault);
                    Console.WriteLine("{0} {1}", fault ? "FAULT" : "SOAP", request.Headers["SOAPAction"]);
                    Write(response, fault ? 500 : 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(answer));
                }
                else if (path.StartsWith("/contents/", StringComparison.OrdinalIgnoreCase))
                {
                    string file = service.MapPath(path.Substring("/contents/".Length));
                    Console.WriteLine("GET {0} {1}", path, file == null ? "404" : "200");
                    if (file == null)
                        Write(response, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
                    else
                        Write(response, 200, "application/octet-stream", File.ReadAllBytes(file));
                }
                else
                {
                    Write(response, 200, "text/plain", Encoding.UTF8.GetBytes("ESDWebService stand-in"));
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                try { response.Abort(); } catch (Exception) { }
            }
        }

        private static void Write(HttpListenerResponse response, int status, string type, byte[] data)
        {
            response.StatusCode = status;
            response.ContentType = type;
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }
    }
}
