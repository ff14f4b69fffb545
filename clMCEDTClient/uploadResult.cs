/*
 * Maps an upload response rooted at an unqualified return element, with one uploadData per
 * repeated response child.
 */
using System;
using System.Xml.Serialization;
using clMCEDTClient.ClassTypes;

namespace clMCEDTClient
{
    [XmlRoot(ElementName="return", Namespace="")]
    [Serializable]
    public class uploadResult
    {
        public string auditID;
        public SerializableRequestLayout originalRequest;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public uploadData[] response;
    }
}
