/*
 * Lays out a SOAP envelope for XmlSerializer, with Header and Body elements in the SOAP envelope
 * namespace, plus the EBS header block and a WS-Security username token. The EBS and UsernameToken
 * constructors fill in fresh GUID identifiers, and the token also stamps a UTC creation time and a
 * Base64 nonce. Their Id attributes use the wsu namespace, which SignedXMLWithId.GetIdElement
 * searches when it resolves a signature reference.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace clMCEDTClient
{
    [XmlRoot(ElementName = "Envelope", Namespace="http://schemas.xmlsoap.org/soap/envelope/")]    
    public class SerializableRequestLayout
    {
        [XmlElement(ElementName = "Header", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public SoapHeader SoapHeader;
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public SoapBody SoapBody;

        /// <summary>
        /// Creating both parts up front lets callers set their fields without null checks.
        /// </summary>
        public SerializableRequestLayout()
        {
            SoapHeader = new SoapHeader();
            SoapBody = new SoapBody();
        }
    }

    public class EBS
    {
        [XmlElement(Namespace = "")]
        public string SoftwareConformanceKey;

        [XmlElement(Namespace = "")]
        public string AuditId;

        [System.Xml.Serialization.XmlAttribute("Id", Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd")]
        public string Id;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor; this one leaves every field null.
        /// </summary>
        public EBS  ()
	    {
	    }

        /// <summary>
        /// Id and AuditId get separate GUIDs, so each call yields distinct values for both.
        /// </summary>
        public EBS(string ConformanceKey)
        {
            SoftwareConformanceKey = ConformanceKey;

            //generate a GUID for the ID field
            Id = System.Guid.NewGuid().ToString();

            //generate a GUID for the AuditID field                
            AuditId = System.Guid.NewGuid().ToString();
        }
    }

    public class UsernameToken
    {
        public string Username;
        public Password Password;
        public string Nonce;
        public string Created;
        [System.Xml.Serialization.XmlAttribute("Id", Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd")]
        public string Id;

        /// <summary>
        /// Parameterless for XmlSerializer; all fields stay null.
        /// </summary>
        public UsernameToken()
        {

        }

        public UsernameToken(string User, string pass)
        {
            Username = User;
            Password = new Password(pass);
            Id = "SecurityToken-" + System.Guid.NewGuid().ToString();

            DateTime t = System.DateTime.Now.ToUniversalTime();

            // Seconds precision with a literal Z, for example 2000-01-02T03:04:05Z.
            // The invariant culture keeps the Gregorian year and ':' whatever the locale.
            Created = t.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture);
            // The nonce is the Base64 of the GUID's 36-character text as UTF-8, so it encodes 36
            // bytes and is 48 characters long.
            Nonce = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(this.getNonce()));
        }

        protected string getNonce()
        {
            return System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of phrase with SHA-1 and Base64-encodes the 20-byte digest,
        /// giving 28 characters.
        /// </summary>
        protected string GetSHA1String(string phrase)
        {
            System.Security.Cryptography.SHA1CryptoServiceProvider sha1Hasher = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] hashedDataBytes = sha1Hasher.ComputeHash(System.Text.Encoding.UTF8.GetBytes(phrase));
            return System.Convert.ToBase64String(hashedDataBytes);
        }
    }
}
