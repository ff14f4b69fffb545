/*
 * Holds one MIME part: its content ID, file name and raw bytes.
 */
using System.Security.Cryptography;

namespace clMCEDTClient.ClassTypes
{
    public class MimeAttachment
    {
        public string contentID = "";
        public string fileName = "";
        public byte[] attachment;
    }
}
