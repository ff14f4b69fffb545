/*
 * Maps a download's content element, whose XOP Include child names the attachment part holding the
 * data.
 */
using System.Xml.Serialization;

namespace clMCEDTClient
{
    [XmlTypeAttribute(Namespace = "http://edt.health.ontario.ca/")]
    public class contentResult
    {
        [XmlElement(Form= System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.w3.org/2004/08/xop/include")]
        public includeResult Include { get; set; }
    
    }

}
