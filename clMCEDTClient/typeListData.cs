/*
 * Maps one resource type entry: access level, English and French descriptions, whether a group is
 * required, the type code, its result and CSN lists.
 */
using System.Xml.Serialization;

namespace clMCEDTClient
{
    [XmlType]
    public class typeListData
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Enums.resourceAccess access { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string descriptionEn { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string descriptionFr { get; set; }

        /// <summary>
        /// Read as xs:boolean text, so true, false, 1 and 0 are accepted.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool groupRequired { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resourceType { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public commonResult result { get; set; }

        /// <summary>
        /// Each repeated csns element becomes one array entry, with no wrapper element.
        /// </summary>
        [XmlElement("csns", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public csnData[] csns { get; set; }
    }
}
