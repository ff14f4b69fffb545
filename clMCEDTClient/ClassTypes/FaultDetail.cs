/*
 * Maps a fault's detail element, whose single EBSFault child is read in the EBS namespace.
 */
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

namespace clMCEDTClient.ClassTypes
{
    [XmlType]
    public class FaultDetail
    {
        [XmlElement(Namespace="http://ebs.health.ontario.ca/")] 
        public EBSFault EBSFault;
    }
}
