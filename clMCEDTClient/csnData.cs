/*
 * Holds the solo and group CSN values listed for a resource type; an element missing from the
 * response leaves its property null.
 */
using System.Xml.Serialization;

namespace clMCEDTClient
{
    [XmlTypeAttribute(Namespace = "http://edt.health.ontario.ca/")]
    public class csnData
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string soloCsn { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string groupCsn  { get; set; }
    }
}
