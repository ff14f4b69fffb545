using System.Xml.Serialization;

namespace clMCEDTClient
{
    /// <summary>
    /// The service's code and message for one resource or type.
    /// </summary>
    [XmlType]
    public class commonResult
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string code { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string msg { get; set; }
    }
}
