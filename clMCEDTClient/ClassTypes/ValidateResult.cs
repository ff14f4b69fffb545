/*
 * Maps a validation response rooted at an unqualified results element: its audit ID and the person
 * records it lists.
 */
using System;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;
using clMCEDTClient.ClassTypes;

namespace clMCEDTClient.ClassTypes
{
    [XmlRoot(ElementName = "results", Namespace = "")]
    [Serializable()]
    public class ValidateResult
    {
        public SerializableRequestLayout originalRequest;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public string auditUID;

        /// <summary>
        /// Repeated results children become HCVPerson entries with no wrapper element.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public HCVPerson[] results;
    }
}
