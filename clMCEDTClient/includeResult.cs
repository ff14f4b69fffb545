/*
 * Maps an XOP Include element; its unqualified href attribute, the reference to a MIME part, is
 * kept in the contentID field.
 */
using System.Xml.Serialization;

namespace clMCEDTClient
{
    [XmlTypeAttribute(Namespace = "http://edt.health.ontario.ca/")]
    public class includeResult
    {
        private string contentID;

        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string href
        {
            get { return contentID; }
            set { contentID = value; }
        }
    }
}
