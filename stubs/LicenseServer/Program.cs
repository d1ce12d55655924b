// Stands in for the licence server that SollaVan's promo-tag tracker calls: it listens on
// 127.0.0.1 at the port given on its command line, prints each request's query and always
// refuses, answering "false".
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace LicenseServer
{
    public static class Program
    {
        public static Task Main(string[] args)
        {
            return Serve("http://127.0.0.1:" + args[0] + "/", request => Console.WriteLine(request.Url.Query));
        }

        /// <summary>
        /// Hands each request to onRequest and answers it with "false", until the process ends.
        /// </summary>
        public static async Task Serve(string prefix, Action<HttpListenerRequest> onRequest)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            while (true)
            {
                var context = await listener.GetContextAsync();
                onRequest(context.Request);
                var body = Encoding.UTF8.GetBytes("false");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
