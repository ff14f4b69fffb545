/*
 * Maps a download response rooted at an unqualified return element, with repeated data children
 * read as downloadData entries.
 */
using System;
using System.Xml.Serialization;

namespace clMCEDTClient
{
    [Serializable]
    [XmlRootAttribute("return", Namespace="")]
    public class downloadResult
    {

        public string auditID;

        /// <summary>
        /// XmlIgnore keeps the original request out of the XML, so only code sets it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SerializableRequestLayout originalRequest;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public downloadData[] data;
    }
}
