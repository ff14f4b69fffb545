/*
 * Two small holders pair a file with either a resource ID for updates or an upload type for new
 * uploads.
 */
using System.IO;
using System.Security.Cryptography;

namespace clMCEDTClient.ClassTypes
{
    public class UpdateAttachment
    {
        public FileInfo Attachment;
        public string ResourceID;

        public UpdateAttachment(string FilePath, string tempResourceID)
        {
            // FileInfo only wraps the path; the file need not exist yet, but a null or empty path
            // throws here.
            Attachment = new FileInfo(FilePath);
            ResourceID = tempResourceID;
        }
    }

    public class FileAttachment
    {
        public FileInfo Attachment;
        public string UploadType;

        public FileAttachment(string FilePath, string tempUploadType)
        {
            Attachment = new FileInfo(FilePath);
            UploadType = tempUploadType;
        }
    }
}
