/*
 * Maps the SOAP body of the client's requests onto XmlSerializer classes. SoapBody has one field
 * per operation; a null field writes no element, so only the one operation that is set appears.
 * validate is in the Hcv namespace and every other operation is in the Edt namespace. Each request
 * class writes its fields as unqualified child elements.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace clMCEDTClient
{
    /// <summary>
    /// The SOAP body: exactly one operation member is set, the others stay null.
    /// </summary>
    public class SoapBody
    {
        /// <summary>
        /// Written as a wsu:Id attribute on the body element, which is the form a WS-Security
        /// signature reference uses to name the element it signs.
        /// </summary>
        [XmlAttribute("Id", Namespace = SoapNamespaces.Wsu)]
        public string Id;

        /// <summary>
        /// This is the only operation in the Hcv namespace; the others below are in Edt.
        /// </summary>
        [XmlElement("validate", Namespace = SoapNamespaces.Hcv)]
        public ValidateRequest validate;

        [XmlElement("upload", Namespace = SoapNamespaces.Edt)]
        public UploadRequest Upload;

        [XmlElement("update", Namespace = SoapNamespaces.Edt)]
        public UpdateRequest update;

        /// <summary>
        /// The submit, delete, info and download fields share one class, so only the element name
        /// tells the operations apart.
        /// </summary>
        [XmlElement("submit", Namespace = SoapNamespaces.Edt)]
        public ResourceIDsRequest submit;

        [XmlElement("delete", Namespace = SoapNamespaces.Edt)]
        public ResourceIDsRequest delete;

        [XmlElement("info", Namespace = SoapNamespaces.Edt)]
        public ResourceIDsRequest info;

        [XmlElement("download", Namespace = SoapNamespaces.Edt)]
        public ResourceIDsRequest Download;

        [XmlElement("list", Namespace = SoapNamespaces.Edt)]
        public ListRequest list;

        [XmlElement("getTypeList", Namespace = SoapNamespaces.Edt)]
        public TypeListRequest getTypeList;
    }

    /// <summary>
    /// One health card to validate; feeServiceCodes stays null when no fee code is asked.
    /// </summary>
    public class HCVRequest
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string healthNumber;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string versionCode;

        /// <summary>
        /// Each code is written as its own repeated feeServiceCodes element with no wrapper
        /// element; a null list writes none.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public List<string> feeServiceCodes;
    }

    public class ValidateRequest
    {
        /// <summary>
        /// Writes one wrapping requests element that holds an hcvRequest child for each card.
        /// </summary>
        [XmlArray(Form = XmlSchemaForm.Unqualified)]
        [XmlArrayItem("hcvRequest", Form = XmlSchemaForm.Unqualified)]
        public HCVRequest[] requests;

        /// <summary>
        /// Sent as "en" unless the caller sets another locale.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string locale = "en";
    }

    public class UploadItem
    {
        /// <summary>
        /// XmlSerializer writes a byte array as base64 text.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public byte[] content;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string description;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string resourceType;
    }

    public class UploadRequest
    {
        /// <summary>
        /// Each item becomes its own upload element directly inside the operation's upload element,
        /// with no array wrapper.
        /// </summary>
        [XmlElement("upload", Form = XmlSchemaForm.Unqualified)]
        public UploadItem[] items;
    }

    public class UpdateItem
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public byte[] content;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string resourceID;
    }

    public class UpdateRequest
    {
        /// <summary>
        /// Each item is written as a repeated updates element.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public UpdateItem[] updates;
    }

    /// <summary>
    /// Body of submit, delete, info and download: the IDs the call is about.
    /// </summary>
    public class ResourceIDsRequest
    {
        /// <summary>
        /// Each ID becomes its own resourceIDs element.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string[] resourceIDs;
    }

    public class ListRequest
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string resourceType;

        /// <summary>
        /// XmlSerializer writes the enum member's name, not its number.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public Enums.resourceStatus status;

        /// <summary>
        /// Being a value type, pageNo is always written, even when it is 0.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int pageNo;
    }

    /// <summary>
    /// getTypeList takes no arguments.
    /// </summary>
    public class TypeListRequest
    {
    }
}
