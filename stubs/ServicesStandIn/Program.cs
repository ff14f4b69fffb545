// A stand-in, for development and tests only, for the two web services that clMCEDTClient talks
// to: health card validation (HCV) and file transfer (EDT). The real services can't be reached
// from here. It serves both on 127.0.0.1 over plain HTTP, following ../../shared/PROTOCOL.md:
// it checks each request's signature, user, conformance key and timestamp, answers from the data
// files beside it and from an in-memory store of resources that lasts as long as it runs, and
// encrypts every answer for the certificate that signed the request. Result and fault codes are
// its own (README.md lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace ServicesStandIn
{
    public class StandIn
    {
        public const string HCVPath = "/HCVService/HCValidationService";
        public const string EDTPath = "/EDTService/EDTService";
        private const int PageSize = 10;

        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private static readonly XNamespace Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private static readonly XNamespace Xenc = "http://www.w3.org/2001/04/xmlenc#";
        private static readonly XNamespace Xop = "http://www.w3.org/2004/08/xop/include";
        private static readonly XNamespace Ebs = "http://ebs.health.ontario.ca/";
        private static readonly XNamespace Edt = "http://edt.health.ontario.ca/";
        private static readonly XNamespace Hcv = "http://hcv.health.ontario.ca/";

        private readonly Dictionary<string, string> users;
        private readonly HashSet<string> conformanceKeys;
        private readonly List<string[]> persons;
        private readonly Dictionary<string, string> feeCodes;
        private readonly List<string[]> types;
        private readonly Dictionary<string, Resource> store = new Dictionary<string, Resource>();
        private int lastResourceID = 1000;
        private HttpListener listener;

        private class Resource
        {
            public string ID, Type, Description, Status;
            public byte[] Content;
            public DateTime Created, Modified;
        }

        /// <summary>
        /// A refusal of the whole request, answered as a soap:Fault.
        /// </summary>
        private class FaultException : Exception
        {
            public readonly string Code;
            public FaultException(string code, string message) : base(message)
            {
                Code = code;
            }
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            StandIn standIn = new StandIn(AppDomain.CurrentDomain.BaseDirectory);
            standIn.Start(port);
            Console.WriteLine("Stand-in services on http://127.0.0.1:" + port + HCVPath + " and " + EDTPath);
            Thread.Sleep(Timeout.Infinite);
        }

        public StandIn(string dataDirectory)
        {
            users = ReadData(dataDirectory, "users.txt").ToDictionary(f => f[0], f => f[1]);
            conformanceKeys = new HashSet<string>(ReadData(dataDirectory, "conformancekeys.txt").Select(f => f[0]));
            persons = ReadData(dataDirectory, "persons.txt");
            feeCodes = ReadData(dataDirectory, "feecodes.txt").ToDictionary(f => f[0], f => f[1]);
            types = ReadData(dataDirectory, "types.txt");
        }

        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread loop = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(state => Serve(context));
                    }
                    catch (Exception)
                    {
                        // The listener was stopped.
                    }
                }
            });
            loop.IsBackground = true;
            loop.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private static List<string[]> ReadData(string directory, string file)
        {
            return File.ReadAllLines(Path.Combine(directory, file))
                .Where(line => line.Trim().Length > 0 && !line.StartsWith("#"))
                .Select(line => line.Split(','))
                .ToList();
        }

        private void Serve(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string operation = "?";
            string outcome;
            try
            {
                if (path != HCVPath && path != EDTPath)
                {
                    context.Response.StatusCode = 404;
                    outcome = "404";
                }
                else
                {
                    XmlDocument request = new XmlDocument();
                    request.PreserveWhitespace = true;
                    try
                    {
                        request.Load(context.Request.InputStream);
                    }
                    catch (XmlException ex)
                    {
                        throw new FaultException("E-REQUEST", "The request is not XML: " + ex.Message);
                    }
                    XmlElement body = Element(request.DocumentElement, "Body");
                    XElement call = body == null ? null : XElement.Parse(body.OuterXml).Elements().FirstOrDefault();
                    operation = call == null ? "?" : call.Name.LocalName;
                    X509Certificate2 certificate = Check(request);
                    Dictionary<string, byte[]> parts = new Dictionary<string, byte[]>();
                    XElement answer = Answer(path, operation, call, parts);
                    WriteAnswer(context.Response, certificate, answer, parts);
                    outcome = "OK";
                }
            }
            catch (FaultException ex)
            {
                WriteFault(context.Response, ex.Code, ex.Message);
                outcome = "fault " + ex.Code;
            }
            catch (Exception ex)
            {
                WriteFault(context.Response, "E-SERVER", ex.Message);
                outcome = "fault E-SERVER";
            }
            context.Response.Close();
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + path + " " + operation + " " + outcome);
        }

        /// <summary>
        /// Checks the signature against the certificate of the BinarySecurityToken, the user and
        /// password, the conformance key and the timestamp; returns the signing certificate.
        /// </summary>
        private X509Certificate2 Check(XmlDocument request)
        {
            XmlElement security = Element(request.DocumentElement, "Security");
            XmlElement token = Element(security, "BinarySecurityToken");
            XmlElement signature = Element(security, "Signature");
            XmlElement body = Element(request.DocumentElement, "Body");
            if (token == null || signature == null || body == null)
            {
                throw new FaultException("E-SIGNATURE", "The request is not signed.");
            }
            X509Certificate2 certificate = new X509Certificate2(Convert.FromBase64String(token.InnerText));
            WsuSignedXml signed = new WsuSignedXml(request);
            signed.LoadXml(signature);
            string[] signedIds = signed.SignedInfo.References.Cast<Reference>().Select(r => r.Uri).ToArray();
            foreach (string part in new[] { "Body", "Timestamp", "UsernameToken", "EBS", "IDP" })
            {
                XmlElement element = Element(request.DocumentElement, part);
                if (element == null || !signedIds.Contains("#" + element.GetAttribute("Id", Wsu.NamespaceName)))
                {
                    throw new FaultException("E-SIGNATURE", part + " is missing or not signed.");
                }
            }
            if (!signed.CheckSignature(certificate.GetRSAPublicKey()))
            {
                throw new FaultException("E-SIGNATURE", "The signature does not match the request.");
            }

            string user = Text(request.DocumentElement, "Username");
            string password;
            if (user == null || !users.TryGetValue(user, out password) || password != Text(request.DocumentElement, "Password"))
            {
                throw new FaultException("E-AUTH", "Unknown user ID or wrong password.");
            }
            if (!conformanceKeys.Contains(Text(request.DocumentElement, "SoftwareConformanceKey") ?? ""))
            {
                throw new FaultException("E-KEY", "The software conformance key is not accepted.");
            }
            DateTime expires;
            if (!DateTime.TryParse(Text(request.DocumentElement, "Expires"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out expires) || expires < DateTime.UtcNow)
            {
                throw new FaultException("E-EXPIRED", "The request's timestamp has expired.");
            }
            return certificate;
        }

        private XElement Answer(string path, string operation, XElement call, Dictionary<string, byte[]> parts)
        {
            if (path == HCVPath && operation == "validate")
            {
                return new XElement(Hcv + "validateResponse", new XAttribute(XNamespace.Xmlns + "hcv", Hcv),
                    new XElement("results", new XElement("auditUID", Guid.NewGuid()),
                        call.Descendants("hcvRequest").Select(Validate)));
            }
            if (path != EDTPath)
            {
                throw new FaultException("E-OPERATION", "This service has no operation " + operation + ".");
            }
            List<XElement> items;
            lock (store)
            {
                switch (operation)
                {
                    case "upload":
                        items = call.Elements("upload").Select(Upload).ToList();
                        break;
                    case "update":
                        items = call.Elements("updates").Select(Update).ToList();
                        break;
                    case "submit":
                        items = IDs(call).Select(id => Change(id, resource => resource.Status = "IN_PROCESS")).ToList();
                        break;
                    case "delete":
                        items = IDs(call).Select(id => Change(id, resource => store.Remove(resource.ID))).ToList();
                        break;
                    case "info":
                        items = IDs(call).Select(id => Detail(id, Find(id))).ToList();
                        items.Add(new XElement("resultSize", items.Count));
                        break;
                    case "list":
                        items = List(call);
                        break;
                    case "download":
                        items = IDs(call).Select(id => Download(id, parts)).ToList();
                        break;
                    case "getTypeList":
                        items = types.Select(TypeData).ToList();
                        break;
                    default:
                        throw new FaultException("E-OPERATION", "This service has no operation " + operation + ".");
                }
            }
            return new XElement(Edt + (operation + "Response"), new XAttribute(XNamespace.Xmlns + "edt", Edt),
                new XElement("return", new XElement("auditID", Guid.NewGuid()), items));
        }

        private XElement Validate(XElement request)
        {
            string number = (string)request.Element("healthNumber") ?? "";
            string version = (string)request.Element("versionCode") ?? "";
            string[] person = persons.FirstOrDefault(p => p[0] == number);
            XElement result = new XElement("results", new XElement("healthNumber", number));
            if (!ValidHealthNumber(number))
            {
                Respond(result, "05", "INVALID_NUMBER", "The health number is not 10 digits with a valid check digit.", "Check the number and validate again.");
                person = null;
            }
            else if (person == null)
            {
                Respond(result, "10", "NOT_ON_FILE", "The health number is not registered.", "Ask the patient for proof of coverage.");
            }
            else if (person[1] != version)
            {
                Respond(result, "20", "INVALID_VERSION_CODE", "The version code does not match the card on file.", "Ask the patient for the current card.");
            }
            else if (DateTime.Parse(person[7], CultureInfo.InvariantCulture) < DateTime.Today)
            {
                Respond(result, "30", "EXPIRED", "The card has expired.", "Ask the patient to renew the card.");
            }
            else
            {
                Respond(result, "50", "IS_VALID", "The card passed validation.", "You will be paid for the service.");
            }
            if (person != null)
            {
                result.Add(new XElement("firstName", person[2]), new XElement("secondName", person[3]), new XElement("lastName", person[4]),
                    new XElement("gender", person[5]), new XElement("dateOfBirth", person[6] + "T00:00:00Z"), new XElement("expiryDate", person[7] + "T00:00:00Z"));
            }
            foreach (XElement fee in request.Elements("feeServiceCodes"))
            {
                string description;
                bool known = feeCodes.TryGetValue(fee.Value, out description);
                result.Add(new XElement("feeServiceDetails",
                    new XElement("feeServiceCode", fee.Value),
                    new XElement("feeServiceDate", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "T00:00:00Z"),
                    new XElement("feeServiceResponseCode", known ? "101" : "202"),
                    new XElement("feeServiceResponseDescription", known ? description : "Unknown fee service code.")));
            }
            return result;
        }

        private static void Respond(XElement result, string code, string id, string description, string action)
        {
            result.Add(new XElement("responseCode", code), new XElement("responseID", id),
                new XElement("responseDescription", description), new XElement("responseAction", action));
        }

        /// <summary>
        /// Ten digits whose last is the mod-10 (Luhn) check digit of the first nine.
        /// </summary>
        private static bool ValidHealthNumber(string number)
        {
            if (number.Length != 10 || !number.All(c => c >= '0' && c <= '9'))
            {
                return false;
            }
            int sum = 0;
            for (int i = 0; i < 9; i++)
            {
                int digit = number[i] - '0';
                if (i % 2 == 0)
                {
                    digit *= 2;
                    digit = digit / 10 + digit % 10;
                }
                sum += digit;
            }
            return (10 - sum % 10) % 10 == number[9] - '0';
        }

        private XElement Upload(XElement item)
        {
            string type = (string)item.Element("resourceType");
            string description = (string)item.Element("description");
            if (!types.Any(t => t[0] == type))
            {
                return new XElement("response", Result("E-TYPE", "Unknown resource type " + type + "."), new XElement("description", description));
            }
            Resource resource = new Resource
            {
                ID = (++lastResourceID).ToString(),
                Type = type,
                Description = description,
                Status = "NEW_RESOURCE",
                Content = Convert.FromBase64String((string)item.Element("content") ?? ""),
                Created = DateTime.UtcNow,
                Modified = DateTime.UtcNow
            };
            store.Add(resource.ID, resource);
            return Response(resource.ID, Result("OK", "Uploaded."), resource);
        }

        private XElement Update(XElement item)
        {
            return Change((string)item.Element("resourceID"), resource =>
            {
                resource.Content = Convert.FromBase64String((string)item.Element("content") ?? "");
                resource.Modified = DateTime.UtcNow;
            });
        }

        /// <summary>
        /// Applies a change that only a NEW_RESOURCE takes; any other status, or an unknown ID,
        /// is refused in that ID's result.
        /// </summary>
        private XElement Change(string id, Action<Resource> change)
        {
            Resource resource = Find(id);
            if (resource == null)
            {
                return Response(id, Result("E-ID", "No resource " + id + "."), null);
            }
            if (resource.Status != "NEW_RESOURCE")
            {
                return Response(id, Result("E-STATUS", "Resource " + id + " is " + resource.Status + "."), resource);
            }
            change(resource);
            return Response(id, Result("OK", "Done."), resource);
        }

        private static XElement Response(string id, XElement result, Resource resource)
        {
            return new XElement("response", result, new XElement("resourceID", id),
                resource == null ? null : new XElement("description", resource.Description),
                resource == null ? null : new XElement("status", resource.Status));
        }

        private List<XElement> List(XElement call)
        {
            string type = (string)call.Element("resourceType") ?? "";
            string status = (string)call.Element("status");
            int page = Math.Max(1, (int?)call.Element("pageNo") ?? 1);
            List<Resource> matches = store.Values.Where(r => (type == "" || r.Type == type) && r.Status == status).OrderBy(r => int.Parse(r.ID)).ToList();
            List<XElement> items = matches.Skip((page - 1) * PageSize).Take(PageSize).Select(r => Detail(r.ID, r)).ToList();
            items.Add(new XElement("resultSize", matches.Count));
            return items;
        }

        private static XElement Detail(string id, Resource resource)
        {
            if (resource == null)
            {
                return new XElement("data", new XElement("resourceID", id), Result("E-ID", "No resource " + id + ".", "resultField"));
            }
            return new XElement("data",
                new XElement("createTimestamp", XmlConvert.ToString(resource.Created, XmlDateTimeSerializationMode.Utc)),
                new XElement("description", resource.Description),
                new XElement("resourceType", resource.Type),
                new XElement("modifyTimeStamp", XmlConvert.ToString(resource.Modified, XmlDateTimeSerializationMode.Utc)),
                new XElement("resourceID", resource.ID),
                Result("OK", "Found.", "resultField"),
                new XElement("status", resource.Status));
        }

        private XElement Download(string id, Dictionary<string, byte[]> parts)
        {
            Resource resource = Find(id);
            if (resource == null)
            {
                return new XElement("data", new XElement("resourceID", id), Result("E-ID", "No resource " + id + "."));
            }
            string contentID = "resource-" + resource.ID + "-" + Guid.NewGuid().ToString("N");
            parts.Add(contentID, resource.Content);
            return new XElement("data",
                new XElement("description", resource.Description),
                new XElement("resourceID", resource.ID),
                new XElement("resourceType", resource.Type),
                Result("OK", "Downloaded."),
                new XElement("content", new XElement(Xop + "Include", new XAttribute(XNamespace.Xmlns + "xop", Xop), new XAttribute("href", "cid:" + contentID))));
        }

        private static XElement TypeData(string[] type)
        {
            return new XElement("data",
                new XElement("access", type[3]),
                new XElement("descriptionEn", type[1]),
                new XElement("descriptionFr", type[2]),
                new XElement("groupRequired", type[4]),
                new XElement("resourceType", type[0]),
                Result("OK", "Type available."));
        }

        private Resource Find(string id)
        {
            Resource resource;
            return id != null && store.TryGetValue(id, out resource) ? resource : null;
        }

        private static IEnumerable<string> IDs(XElement call)
        {
            return call.Elements("resourceIDs").Select(e => e.Value);
        }

        private static XElement Result(string code, string message, string name = "result")
        {
            return new XElement(name, new XElement("code", code), new XElement("msg", message));
        }

        /// <summary>
        /// The MTOM answer: an envelope holding the AES key encrypted for the signer's
        /// certificate, the encrypted body as one part and each downloaded file as another.
        /// </summary>
        private static void WriteAnswer(HttpListenerResponse response, X509Certificate2 certificate, XElement answer, Dictionary<string, byte[]> parts)
        {
            using (Aes key = Aes.Create())
            {
                key.KeySize = 128;
                key.GenerateKey();
                string bodyID = "body-" + Guid.NewGuid().ToString("N");
                XElement envelope = new XElement(Soap + "Envelope",
                    new XAttribute(XNamespace.Xmlns + "soap", Soap), new XAttribute(XNamespace.Xmlns + "wsse", Wsse),
                    new XAttribute(XNamespace.Xmlns + "xenc", Xenc), new XAttribute(XNamespace.Xmlns + "xop", Xop),
                    new XElement(Soap + "Header", new XElement(Wsse + "Security", new XElement(Xenc + "EncryptedKey",
                        new XElement(Xenc + "EncryptionMethod", new XAttribute("Algorithm", "http://www.w3.org/2001/04/xmlenc#rsa-oaep-mgf1p")),
                        new XElement(Xenc + "CipherData", new XElement(Xenc + "CipherValue",
                            Convert.ToBase64String(certificate.GetRSAPublicKey().Encrypt(key.Key, RSAEncryptionPadding.OaepSHA1))))))),
                    new XElement(Soap + "Body", new XElement(Xenc + "EncryptedData",
                        new XElement(Xenc + "EncryptionMethod", new XAttribute("Algorithm", "http://www.w3.org/2001/04/xmlenc#aes128-cbc")),
                        new XElement(Xenc + "CipherData", new XElement(Xenc + "CipherValue", new XElement(Xop + "Include", new XAttribute("href", "cid:" + bodyID)))))));

                string boundary = "MIMEBoundary_" + Guid.NewGuid().ToString("N");
                MemoryStream content = new MemoryStream();
                WritePart(content, boundary, "root", "application/xop+xml; charset=UTF-8; type=\"text/xml\"", Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting)));
                WritePart(content, boundary, bodyID, "application/octet-stream", Encrypt(key, Encoding.UTF8.GetBytes(answer.ToString(SaveOptions.DisableFormatting))));
                foreach (KeyValuePair<string, byte[]> part in parts)
                {
                    WritePart(content, boundary, part.Key, "application/octet-stream", Encrypt(key, part.Value));
                }
                byte[] end = Encoding.ASCII.GetBytes("--" + boundary + "--\r\n");
                content.Write(end, 0, end.Length);

                response.StatusCode = 200;
                response.ContentType = "multipart/related; type=\"application/xop+xml\"; boundary=\"" + boundary + "\"; start=\"<root>\"; start-info=\"text/xml\"";
                response.ContentLength64 = content.Length;
                content.WriteTo(response.OutputStream);
            }
        }

        private static void WritePart(Stream content, string boundary, string contentID, string contentType, byte[] data)
        {
            byte[] head = Encoding.ASCII.GetBytes("--" + boundary + "\r\nContent-Type: " + contentType + "\r\nContent-Transfer-Encoding: binary\r\nContent-ID: <" + contentID + ">\r\n\r\n");
            content.Write(head, 0, head.Length);
            content.Write(data, 0, data.Length);
            content.Write(new byte[] { 13, 10 }, 0, 2);
        }

        /// <summary>
        /// A fresh 16-byte IV followed by the AES-CBC cipher text.
        /// </summary>
        private static byte[] Encrypt(Aes key, byte[] plain)
        {
            key.GenerateIV();
            key.Mode = CipherMode.CBC;
            key.Padding = PaddingMode.ISO10126;
            using (ICryptoTransform encryptor = key.CreateEncryptor())
            {
                byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                return key.IV.Concat(cipher).ToArray();
            }
        }

        private static void WriteFault(HttpListenerResponse response, string code, string message)
        {
            XElement envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body", new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Client"),
                    new XElement("faultstring", message),
                    new XElement("detail", new XElement(Ebs + "EBSFault", new XAttribute(XNamespace.Xmlns + "ebs", Ebs),
                        new XElement("code", code), new XElement("message", message))))));
            byte[] data = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            response.StatusCode = 500;
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// The first element below scope with that local name, whatever its namespace.
        /// </summary>
        private static XmlElement Element(XmlNode scope, string localName)
        {
            return scope.SelectSingleNode(".//*[local-name()='" + localName + "']") as XmlElement;
        }

        private static string Text(XmlNode scope, string localName)
        {
            XmlElement element = Element(scope, localName);
            return element == null ? null : element.InnerText;
        }

        /// <summary>
        /// SignedXml that also finds the elements that references name by wsu:Id.
        /// </summary>
        private class WsuSignedXml : SignedXml
        {
            public WsuSignedXml(XmlDocument document) : base(document)
            {
            }

            public override XmlElement GetIdElement(XmlDocument document, string id)
            {
                return base.GetIdElement(document, id)
                    ?? document.SelectSingleNode("//*[@*[local-name()='Id' and namespace-uri()='" + Wsu.NamespaceName + "']='" + id + "']") as XmlElement;
            }
        }
    }
}
