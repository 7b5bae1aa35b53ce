// Stands in for the Garvenex loyalty web service: a SOAP 1.1 (rpc/literal) server on 127.0.0.1, any path.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace GarvenexServer
{
    class Program
    {
        const string Ns = "http://endpoint.ws.session.fsSeam.eu.garvenex.com/";

        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : ConfigurationSettings.AppSettings["port"];
            XmlDocument data = new XmlDocument();
            data.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
            Service service = new Service(data.DocumentElement);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + port + "/");
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string reply;
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    XmlElement body = request.DocumentElement.ChildNodes.OfType<XmlElement>().First(e => e.LocalName == "Body");
                    XmlElement call = body.ChildNodes.OfType<XmlElement>().First();
                    string op = call.LocalName;
                    string result = service.Call(op, name => call.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == name).Select(e => e.InnerText).FirstOrDefault() ?? "");
                    if (result == null)
                    {
                        throw new ArgumentException("Unknown operation: " + op);
                    }
                    context.Response.StatusCode = 200;
                    reply = "<ns:" + op + "Response xmlns:ns=\"" + Ns + "\"><return>" + SecurityElement.Escape(result) + "</return></ns:" + op + "Response>";
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    reply = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>";
                }
                byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + reply + "</soap:Body></soap:Envelope>");
                try
                {
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
