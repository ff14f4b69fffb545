/*
 * Maps a type list response rooted at an unqualified return element; each repeated data child
 * becomes one typeListData.
 */
using clMCEDTClient.ClassTypes;
using System;
using System.Xml.Serialization;

namespace clMCEDTClient
{
    [XmlRoot(ElementName = "return", Namespace = "")]
    [Serializable]
    public class getTypeListResponse
    {
        public string auditID;
        public SerializableRequestLayout originalRequest;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public typeListData[] data;
    }
}
