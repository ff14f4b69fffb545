/*
 * Maps one downloaded resource: description, ID, type, result, and a content element that points
 * to its attachment part.
 */
using System.Xml.Serialization;

namespace clMCEDTClient
{
    [XmlType]
    public class downloadData
    {
        private string contentID;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string description { get; set; }


        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resourceID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resourceType { get; set; }

        /// <summary>
        /// Public with no XmlIgnore, so the serializer also maps it to a ContentID element; its
        /// backing field is separate from the href held in content.Include.
        /// </summary>
        public string ContentID
        {
            get { return contentID;  }
            set { contentID = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public commonResult result { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public contentResult content { get; set; }
    }
}
