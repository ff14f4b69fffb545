/*
 * Maps one per-resource entry of a delete or submit response: result, resource ID, description and
 * status text. Status stays a string here rather than the resourceStatus enum, so any value is
 * accepted.
 */
using System.Xml.Serialization;

namespace clMCEDTClient
{
    [XmlType]
    public class deleteData
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]  
        public commonResult result { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resourceID { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string description { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string status { get; set; }
    }
}
