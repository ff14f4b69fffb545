/*
 * Maps the code and message of an EBS fault; the type sits in the EBS namespace while both child
 * elements are unqualified.
 */
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

namespace clMCEDTClient.ClassTypes
{
    [XmlType(Namespace = "http://ebs.health.ontario.ca/")]
    public class EBSFault
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public string code;
        
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public string message;
    }
}
