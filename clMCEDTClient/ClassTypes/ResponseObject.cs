/*
 * Pairs a parsed response XML document with a list of attachments; the constructor creates both so
 * neither starts null.
 */
using System.Collections;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;
using clMCEDTClient.ClassTypes;

namespace clMCEDTClient.ClassTypes
{
    public class ResponseObject
    {
        public XmlDocument ResponseDocument;
        public ArrayList MTOMAttachments;
        public ResponseObject()
        {
            ResponseDocument = new XmlDocument();
            // ArrayList is untyped, so readers must cast each item they take out.
            MTOMAttachments = new ArrayList();

        }
    }
}
