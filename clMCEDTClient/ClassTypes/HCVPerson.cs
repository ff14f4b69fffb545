/*
 * Maps one person record: identity fields, birth and expiry dates, response fields and a list of
 * fee service details.
 */
using System;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

namespace clMCEDTClient.ClassTypes
{
    [XmlRoot(ElementName = "results", Namespace = "")]
    [Serializable()]
    public class HCVPerson
    {
        public DateTime dateOfBirth;

        public DateTime expiryDate;

        /// <summary>
        /// Each repeated feeServiceDetails element becomes one array entry with no wrapper element;
        /// the array is null if none appear.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] 
        public FeeServiceDetails[] feeServiceDetails;

        public string firstName;

        public string gender;

        public string healthNumber;

        public string lastName;
        public string responseAction;
        public string responseCode;
        public string responseDescription;
        public string responseID;
        public string secondName;

        /// <summary>
        /// Kept as text, unlike the DateTime fields above, so it is not parsed as xs:dateTime.
        /// </summary>
        public string versionDate;
    }
}
