/*
 * Holds one fee service entry of a person result: its code, its date, and the response code and
 * description given for it.
 */
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace clMCEDTClient.ClassTypes
{
    [XmlType]
    public class FeeServiceDetails
    {
        public string feeServiceCode;

        public DateTime feeServiceDate;

        public string feeServiceResponseCode;

        public string feeServiceResponseDescription;
    }
}
