// Stand-in for the content web service: the SOAP 1.1 (document/literal, wrapped) side of ESDWebService.asmx, as
// the program's proxy (AlreVio.ESDWebService.ESDWebService) sends and reads it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ESDWebService
{
    /// <summary>
    /// Reads one SOAP request envelope, runs the operation on the ContentService and writes the response envelope
    /// (or a soap:Fault).
    /// </summary>
    public class SoapEndpoint
    {
        public static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        public static readonly XNamespace Tns = "http://tempuri.org/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private readonly ContentService _service;

        public SoapEndpoint(ContentService service)
        {
            _service = service;
        }

        /// <summary>
        /// Returns the response envelope; fault is true when it holds a soap:Fault (HTTP 500).
        /// </summary>
        public string Handle(string requestXml, out bool fault)
        {
            fault = false;
            try
            {
                XDocument request = XDocument.Parse(requestXml);
                XElement body = request.Root?.Element(Soap + "Body");
                XElement call = body?.Elements().FirstOrDefault();
                if (call == null)
                    throw new InvalidOperationException("No operation in the SOAP body.");
                XElement response = Dispatch(call);
                return Envelope(response);
            }
            catch (Exception e)
            {
                fault = true;
                return Envelope(new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Server"),
                    new XElement("faultstring", e.Message)));
            }
        }

        private XElement Dispatch(XElement call)
        {
            string op = call.Name.LocalName;
            int productID = Int(call, "productID");
            string productLine = Str(call, "productLine");
            string path = Str(call, "path");
            XElement response = new XElement(Tns + (op + "Response"));
            switch (op)
            {
                case "GetThumbnailsCount":
                    response.Add(new XElement(Tns + "GetThumbnailsCountResult", _service.GetThumbnailsCount(productID, productLine)));
                    break;
                case "DownloadContentFileHash":
                    AddBytes(response, "DownloadContentFileHashResult", _service.DownloadContentFileHash(productID, productLine, path));
                    break;
                case "DownloadContentFile":
                    AddBytes(response, "DownloadContentFileResult", _service.DownloadContentFile(productID, productLine, path, Bytes(call, "hash")));
                    break;
                case "DownloadImageData":
                    {
                        string ext;
                        bool zipped;
                        byte[] data = _service.DownloadImageData(productID, productLine, path, out ext, out zipped);
                        AddBytes(response, "DownloadImageDataResult", data);
                        if (ext != null)
                            response.Add(new XElement(Tns + "ext", ext));
                        response.Add(new XElement(Tns + "zipped", zipped ? "true" : "false"));
                    }
                    break;
                case "DownloadImageDataMAC":
                    AddBytes(response, "DownloadImageDataMACResult", _service.DownloadImageDataMAC(productID, productLine, path));
                    break;
                case "DownloadImageDataMAC2":
                    {
                        string[] paths = Strings(call, "paths");
                        XElement result = new XElement(Tns + "DownloadImageDataMAC2Result");
                        foreach (KeyValuePair<string, byte[]> t in _service.DownloadImageDataMAC2(productID, productLine, paths))
                        {
                            result.Add(new XElement(Tns + "ThumbnailRespond",
                                new XElement(Tns + "Path", t.Key),
                                new XElement(Tns + "Data", Convert.ToBase64String(t.Value))));
                        }
                        response.Add(result);
                    }
                    break;
                case "DownloadFileSize":
                    {
                        string[] names;
                        int[] sizes;
                        int count = _service.DownloadFileSize(productID, productLine, path, out names, out sizes);
                        response.Add(new XElement(Tns + "DownloadFileSizeResult", count));
                        AddLists(response, names, sizes);
                    }
                    break;
                case "CheckLayoutGraphic":
                    {
                        string[] names;
                        int[] sizes;
                        bool ok = _service.CheckLayoutGraphic(productID, productLine, path, out names, out sizes);
                        response.Add(new XElement(Tns + "CheckLayoutGraphicResult", ok ? "true" : "false"));
                        AddLists(response, names, sizes);
                    }
                    break;
                default:
                    throw new InvalidOperationException("Unknown operation " + op + ".");
            }
            return response;
        }

        private static void AddLists(XElement response, string[] names, int[] sizes)
        {
            response.Add(new XElement(Tns + "fileName", names.Select(n => new XElement(Tns + "string", n))));
            response.Add(new XElement(Tns + "fileSize", sizes.Select(s => new XElement(Tns + "int", s))));
        }

        /// <summary>
        /// A null array is left out of the response, which the proxy reads back as null.
        /// </summary>
        private static void AddBytes(XElement response, string name, byte[] data)
        {
            if (data != null)
                response.Add(new XElement(Tns + name, Convert.ToBase64String(data)));
        }

        private static XElement Param(XElement call, string name)
        {
            XElement e = call.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            if (e == null || (string)e.Attribute(Xsi + "nil") == "true")
                return null;
            return e;
        }

        private static int Int(XElement call, string name)
        {
            XElement e = Param(call, name);
            return e == null ? 0 : int.Parse(e.Value.Trim(), CultureInfo.InvariantCulture);
        }

        private static string Str(XElement call, string name)
        {
            XElement e = Param(call, name);
            return e?.Value;
        }

        private static byte[] Bytes(XElement call, string name)
        {
            XElement e = Param(call, name);
            return e == null ? null : Convert.FromBase64String(e.Value.Trim());
        }

        private static string[] Strings(XElement call, string name)
        {
            XElement e = Param(call, name);
            return e == null ? new string[0] : e.Elements().Select(x => x.Value).ToArray();
        }

        private static string Envelope(XElement content)
        {
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement(Soap + "Envelope",
                    new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
                    new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName),
                    new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                    new XElement(Soap + "Body", content)));
            using (StringWriter writer = new Utf8StringWriter())
            {
                doc.Save(writer, SaveOptions.DisableFormatting);
                return writer.ToString();
            }
        }

        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding
            {
                get { return new UTF8Encoding(false); }
            }
        }
    }
}
