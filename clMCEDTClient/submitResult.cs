/*
 * Maps a submit response rooted at return; its per-resource entries reuse the deleteData shape
 * under repeated response elements.
 */
using System;
using System.Xml.Serialization;
using clMCEDTClient.ClassTypes;

namespace clMCEDTClient
{
    [XmlRoot(ElementName = "return", Namespace = "")]
    [Serializable]
    public class submitResult
    {
        public string auditID;

        public SerializableRequestLayout originalRequest;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public deleteData[] response;
    }
}
