/*
 * Maps a delete response rooted at an unqualified return element, with one deleteData entry per
 * repeated response child.
 */
using System;
using System.Xml.Serialization;

namespace clMCEDTClient
{
    [XmlRoot(ElementName="return", Namespace="")]
    [Serializable]
    public class deleteResult
    {
        public string auditID;
        public SerializableRequestLayout originalRequest;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public deleteData[] response;
    }
}
