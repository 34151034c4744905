// Stand-in for the SubAware web service, the server that the InfoCenter SOAP client `webservices`
// (001_Autodesk/src/Private/SubAwareService) calls; the real server cannot be had.
// A plain SOAP 1.1 endpoint on HttpListener at http://127.0.0.1:<port>/SubAwareService/. It reads the
// method and its string argument from each RPC/encoded request and answers that method's response,
// whose result is looked up in answers.txt beside it (an unknown argument gets an empty result).
// Start: mono SubAwareServer.exe <port>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;

namespace Stubs
{
    /// <summary>
    /// Serves the SubAware calls on 127.0.0.1 until disposed. Other paths are refused by the listener.
    /// </summary>
    public sealed class SubAwareServer : IDisposable
    {
        #region Fields

        /// <summary>The path the service is served under.</summary>
        public const string ServicePath = "/SubAwareService/";

        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener mListener = new HttpListener();

        /// <summary>Answers by method, then by argument.</summary>
        private readonly Dictionary<string, Dictionary<string, string>> mAnswers = new Dictionary<string, Dictionary<string, string>>();

        #endregion

        #region Construction

        /// <summary>Reads answers.txt and starts listening on the given port.</summary>
        public SubAwareServer(int port)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "answers.txt")))
            {
                string[] fields = line.Split('\t');
                if (line.StartsWith("#") || fields.Length != 3)
                    continue;
                if (!mAnswers.ContainsKey(fields[0]))
                    mAnswers[fields[0]] = new Dictionary<string, string>();
                mAnswers[fields[0]][fields[1]] = fields[2];
            }
            mListener.Prefixes.Add("http://127.0.0.1:" + port + ServicePath);
            mListener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            using (new SubAwareServer(port))
            {
                Console.WriteLine("Serving http://127.0.0.1:{0}{1}; press Enter to stop.", port, ServicePath);
                Console.ReadLine();
            }
        }

        public void Dispose()
        {
            mListener.Close();
        }

        #endregion

        #region Requests

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = mListener.GetContext();
                }
                catch (Exception) when (!mListener.IsListening)
                {
                    return;
                }
                Answer(context);
            }
        }

        /// <summary>
        /// Answers the call in the request body with the method's response in the request's
        /// namespace, or with a client fault when the body holds no call to a known method.
        /// </summary>
        private void Answer(HttpListenerContext context)
        {
            XmlElement call = null;
            try
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                call = request.DocumentElement["Body", SoapNamespace]?.SelectSingleNode("*") as XmlElement;
            }
            catch (XmlException)
            {
            }

            Dictionary<string, string> answers = null;
            bool known = call != null && mAnswers.TryGetValue(call.LocalName, out answers);
            string result = null;
            if (known)
                answers.TryGetValue(call.SelectSingleNode("*")?.InnerText ?? "", out result);

            HttpListenerResponse response = context.Response;
            response.StatusCode = known ? 200 : 500;
            response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter writer = XmlWriter.Create(response.OutputStream, new XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteStartElement("Body", SoapNamespace);
                if (known)
                {
                    writer.WriteStartElement("tns", call.LocalName + "Response", call.NamespaceURI);
                    writer.WriteAttributeString("encodingStyle", SoapNamespace, "http://schemas.xmlsoap.org/soap/encoding/");
                    writer.WriteStartElement("result");
                    writer.WriteAttributeString("type", "http://www.w3.org/2001/XMLSchema-instance", "xsd:string");
                    writer.WriteString(result ?? "");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteStartElement("Fault", SoapNamespace);
                    writer.WriteElementString("faultcode", "", "soap:Client");
                    writer.WriteElementString("faultstring", "", "No call to a known method");
                    writer.WriteEndElement();
                }
            }
            response.Close();
        }

        #endregion
    }
}
