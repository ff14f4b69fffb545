/*
 * Maps one per-resource entry of an upload or update response: result, resource ID, description
 * and status. It has the same element layout as deleteData but is a separate type.
 */
using System.Xml.Serialization;
using clMCEDTClient.ClassTypes;

namespace clMCEDTClient
{
    [XmlType]
    public class uploadData
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public commonResult result { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resourceID { get; set;}

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string description { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string status { get; set; }
    }
}
