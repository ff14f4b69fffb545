/*
 * Maps a list or info response: audit ID, repeated data entries, and a result size that reads as 0
 * when absent.
 */
using clMCEDTClient.ClassTypes;
using System.Xml.Serialization;

namespace clMCEDTClient
{
    [XmlRoot(ElementName = "return", Namespace = "")]
    public class detail
    {
       public string auditID;
        
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public detailData[] data;
    
        public int resultSize;
        public SerializableRequestLayout originalRequest;
    }
}
