using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Serialization;
using clMCEDTClient.ClassTypes;


namespace clMCEDTClient
{
    /*  https://social.msdn.microsoft.com/Forums/vstudio/en-US/dcf7fd69-8750-42b9-b5d4-526d8aa1c9b2/using-signedxml-class-to-sign-and-validate-reference-with-external-uri?forum=netfxbcl
        Solution: This is a well known issue. You cannot directly use SignedXml class to sign and validate an xml document according to WS-Security specification because WS-Security             specification involves using wsu:Id attribute for references instead of id attribute. The SignedXml class uses the standard Id attribute. Therefore, you have to create a customized derived class to handle the situation. The following KB article describes how to do this.

            KB Article: http://technet.microsoft.com/en-us/library/cc700380.aspx 
     */

    public class SignedXMLWithId : SignedXml
    {
        public SignedXMLWithId(XmlDocument xml)
            : base(xml)
        { }
        public SignedXMLWithId(XmlElement xmlElement)
            : base(xmlElement)
        { }

        /// <summary>
        /// Lets signature references resolve wsu:Id targets, which SignedXml alone only finds via
        /// plain Id attributes.
        /// </summary>
        public override XmlElement GetIdElement(XmlDocument doc, String id)
        {
            // Standard Id lookup wins; the wsu search runs only when it finds nothing.
            XmlElement elem = base.GetIdElement(doc, id);
            if (elem == null)
            {
                XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
                manager.AddNamespace("wsu", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
                // Scans every element with a wsu:Id; the first match in document order is used if
                // IDs repeat.
                foreach (XmlNode candidate in doc.SelectNodes("//*[@wsu:Id]", manager))
                {
                    XmlElement candidateElement = candidate as XmlElement;
                    if (candidateElement != null && candidateElement.GetAttribute("Id", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd") == id)
                    {
                        elem = candidateElement;
                        break;
                    }
                }
            }
            // Null when neither lookup finds the ID, which makes signature checks on that
            // reference fail.
            return elem;
        }
    }
}
