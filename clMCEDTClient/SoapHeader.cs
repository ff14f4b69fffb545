using System.Xml.Serialization;

namespace clMCEDTClient
{
    /// <summary>
    /// XML namespaces of the services' envelopes, as fixed by the wire contract.
    /// </summary>
    public static class SoapNamespaces
    {
        public const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        public const string Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        public const string Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        public const string Ds = "http://www.w3.org/2000/09/xmldsig#";
        public const string Xenc = "http://www.w3.org/2001/04/xmlenc#";
        public const string Xop = "http://www.w3.org/2004/08/xop/include";
        public const string Ebs = "http://ebs.health.ontario.ca/";
        public const string Idp = "http://idp.ebs.health.ontario.ca/";
        public const string Edt = "http://edt.health.ontario.ca/";
        public const string Hcv = "http://hcv.health.ontario.ca/";
    }

    /// <summary>
    /// The SOAP header: WS-Security block, then the EBS and IDP blocks.
    /// </summary>
    public class SoapHeader
    {
        [XmlElement(Namespace = SoapNamespaces.Wsse)]
        public Security Security;

        [XmlElement(Namespace = SoapNamespaces.Ebs)]
        public EBS EBS;

        [XmlElement(Namespace = SoapNamespaces.Idp)]
        public IDP IDP;
    }

    /// <summary>
    /// wsse:Security; the ds:Signature is appended to it after serialization.
    /// </summary>
    public class Security
    {
        [XmlElement(Namespace = SoapNamespaces.Wsse)]
        public UsernameToken UsernameToken;

        [XmlElement(Namespace = SoapNamespaces.Wsse)]
        public BinarySecurityToken BinarySecurityToken;

        [XmlElement(Namespace = SoapNamespaces.Wsu)]
        public Timestamp Timestamp;
    }

    /// <summary>
    /// Plain-text password of the UsernameToken.
    /// </summary>
    public class Password
    {
        [XmlAttribute]
        public string Type = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";

        [XmlText]
        public string Value;

        public Password()
        {
        }

        public Password(string pass)
        {
            Value = pass;
        }
    }

    /// <summary>
    /// The signing certificate, base64 DER.
    /// </summary>
    public class BinarySecurityToken
    {
        [XmlAttribute]
        public string ValueType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3";

        [XmlAttribute]
        public string EncodingType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";

        [XmlAttribute("Id", Namespace = SoapNamespaces.Wsu)]
        public string Id;

        [XmlText]
        public string Value;
    }

    /// <summary>
    /// Creation and expiry of the request, UTC, as yyyy-MM-ddTHH:mm:ssZ.
    /// </summary>
    public class Timestamp
    {
        /// <summary>
        /// Qualified, since XmlSerializer drops the prefix of an attribute in its element's own
        /// namespace.
        /// </summary>
        [XmlAttribute("Id", Namespace = SoapNamespaces.Wsu, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string Id;

        [XmlElement(Namespace = SoapNamespaces.Wsu)]
        public string Created;

        [XmlElement(Namespace = SoapNamespaces.Wsu)]
        public string Expires;
    }

    /// <summary>
    /// Identifies the service user on whose behalf the request is made.
    /// </summary>
    public class IDP
    {
        [XmlAttribute("Id", Namespace = SoapNamespaces.Wsu)]
        public string Id;

        [XmlElement(Namespace = "")]
        public string ServiceUserMUID;
    }
}
