/*
 * Maps one resource's details; status text must match a resourceStatus name exactly, such as
 * IN_PROCESS, or deserialization fails.
 */
using System;
using System.Xml.Serialization;
using clMCEDTClient.ClassTypes;

namespace clMCEDTClient
{
    [XmlType]
    public class detailData
    {
        public DateTime createTimestamp;
        public string description;
        public string resourceType;
        public DateTime modifyTimeStamp;
        public string resourceID;
        public commonResult resultField;
        public Enums.resourceStatus status;
    }
}
