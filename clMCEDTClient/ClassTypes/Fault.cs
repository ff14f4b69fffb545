/*
 * Deserialization target for a SOAP 1.1 Fault element; ErrorCode turns the fault and any nested
 * EBS code into readable error text.
 */
using System;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

namespace clMCEDTClient.ClassTypes
{
    [XmlRoot(ElementName="Fault", Namespace="http://schemas.xmlsoap.org/soap/envelope/")]
    [Serializable] 
    public class Fault
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public string faultcode;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public string faultstring;

        [XmlElement(ElementName="detail", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public FaultDetail detail;
        /// <summary>
        /// Has no XmlIgnore, so the serializer maps it to an originalRequest element; it stays null
        /// unless that element exists or code sets it.
        /// </summary>
        public SerializableRequestLayout originalRequest;

        

        /// <summary>
        /// For faultcode X and faultstring Y this yields ERROR:  Encountered fault code "X"  Y and
        /// a newline, then adds the EBS line only when both detail and its EBSFault were read; null
        /// strings concatenate as empty.
        /// </summary>
        public string ErrorCode()
        {
            string retval = "";

            retval += "ERROR:  Encountered fault code \"" + faultcode + "\"  " + faultstring + "\n";
            if (detail != null && detail.EBSFault != null)
            {
                retval += "EBS Fault: " + detail.EBSFault.code + "  " + detail.EBSFault.message + "\n";
            }
            return retval;
        }
    }
}
