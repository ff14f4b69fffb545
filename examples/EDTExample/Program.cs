// Example of the client library: runs one call of the file transfer service (EDT) with the
// settings of the MCEDTConfig.txt in the current folder, and prints what comes back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using clMCEDTClient;
using clMCEDTClient.ClassTypes;
using clMCEDTClient.Events;
using EDT_File_Manager;

namespace EDTExample
{
    /// <summary>
    /// Wires a handler to each of the client's response events, starts the one call named by the
    /// first argument, and then blocks until a handler signals that it is done.
    /// </summary>
    static class Program
    {
        const string Usage = "usage: EDTExample upload FILE TYPE | update ID FILE | submit ID... | delete ID... | info ID... | list TYPE STATUS PAGE | download ID... | types";

        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine(Usage);
                // A missing command gives exit code 2, the same code as an unknown command.
                return 2;
            }
            // Loaded before the client is built, because the constructor takes its address,
            // credentials and certificate path from these settings.
            ConfigurationManager.LoadConfiguration("MCEDTConfig.txt");
            MCEDTClient client = new MCEDTClient(ConfigurationManager.serviceAddress, ConfigurationManager.UserID, ConfigurationManager.Password,
                ConfigurationManager.ConformanceKey, ConfigurationManager.MOHID, ConfigurationManager.certificatePath, "");

            // Every handler sets this event after printing, and Main waits on it at the end, so
            // the process stays alive until a response or error event has been raised.
            ManualResetEvent done = new ManualResetEvent(false);
            // Stays 0 unless the error handler sets it to 1. The handler writes it before
            // done.Set(), so the read after WaitOne sees the value.
            int exitCode = 0;
            client.ErrorResponse += (sender, e) => { Console.Write(e.Error.ErrorCode()); exitCode = 1; done.Set(); };
            client.UploadResponse += (sender, e) => { PrintUploads(e.ResponseObject); done.Set(); };
            client.UpdateResponse += (sender, e) => { PrintUploads(e.ResponseObject); done.Set(); };
            // Submit and delete results both arrive as an array of deleteData, so they are printed
            // the same way.
            client.SubmitResponse += (sender, e) => { PrintChanges(e.ResponseObject.response); done.Set(); };
            client.DeleteResponse += (sender, e) => { PrintChanges(e.ResponseObject.response); done.Set(); };
            client.InfoResponse += (sender, e) => { PrintDetail(e.ResponseObject); done.Set(); };
            client.ListResult += (sender, e) => { PrintDetail(e.Detail); done.Set(); };
            client.TypeListResult += (sender, e) => { PrintTypes(e.webResponse); done.Set(); };
            client.DownloadResponse += (sender, e) => { SaveDownloads(e); done.Set(); };

            // The arguments after the command. For example, "submit 1001 1002" gives ["1001",
            // "1002"], and that whole list is passed as the IDs.
            List<string> rest = args.Skip(1).ToList();
            switch (args[0])
            {
                case "upload":
                    client.Upload(new List<FileAttachment> { new FileAttachment(rest[0], rest[1]) });
                    break;
                case "update":
                    // The command line gives ID then FILE, but the values are passed to
                    // UpdateAttachment in the reverse order: rest[1] first, then rest[0].
                    client.Update(new List<UpdateAttachment> { new UpdateAttachment(rest[1], rest[0]) });
                    break;
                case "submit":
                    client.Submit(rest);
                    break;
                case "delete":
                    client.Delete(rest);
                    break;
                case "info":
                    client.Info(rest);
                    break;
                case "list":
                    // STATUS must match an Enums.resourceStatus member name exactly, because
                    // Enum.Parse is case-sensitive here. PAGE must parse as an int. Either failure
                    // throws before any call is made.
                    client.List(rest[0], (Enums.resourceStatus)Enum.Parse(typeof(Enums.resourceStatus), rest[1]), int.Parse(rest[2]));
                    break;
                case "download":
                    client.Download(rest);
                    break;
                case "types":
                    client.GetTypeList();
                    break;
                default:
                    Console.WriteLine(Usage);
                    return 2;
            }
            // Blocks until one of the handlers above calls done.Set().
            done.WaitOne();
            return exitCode;
        }

        static string Result(commonResult result)
        {
            // A null result prints as an empty string; otherwise the output is the code and the
            // message separated by a space.
            return result == null ? "" : result.code + " " + result.msg;
        }

        static void PrintUploads(uploadResult result)
        {
            foreach (uploadData item in result.response)
            {
                Console.WriteLine(Result(item.result) + "  ID " + item.resourceID + "  " + item.status + "  " + item.description);
            }
        }

        static void PrintChanges(deleteData[] items)
        {
            foreach (deleteData item in items)
            {
                Console.WriteLine(Result(item.result) + "  ID " + item.resourceID + "  " + item.status + "  " + item.description);
            }
        }

        static void PrintDetail(detail result)
        {
            // Null data is treated as an empty array, so only the resultSize line is printed.
            foreach (detailData item in result.data ?? new detailData[0])
            {
                // The "u" format writes the timestamp as yyyy-MM-dd HH:mm:ssZ without converting
                // its time zone.
                Console.WriteLine(Result(item.resultField) + "  ID " + item.resourceID + "  " + item.resourceType + "  " + item.status + "  " + item.description + "  modified " + item.modifyTimeStamp.ToString("u"));
            }
            Console.WriteLine("resultSize " + result.resultSize);
        }

        static void PrintTypes(getTypeListResponse result)
        {
            foreach (typeListData item in result.data)
            {
                Console.WriteLine(Result(item.result) + "  " + item.resourceType + "  " + item.descriptionEn + "  access " + item.access + (item.groupRequired ? "  group required" : ""));
            }
        }

        /// <summary>
        /// Writes each downloaded file, under its description, to the download directory when it
        /// exists, else to the current folder.
        /// </summary>
        static void SaveDownloads(DownloadResponseArgs e)
        {
            // Falls back to the current folder when the configured download directory does not
            // exist.
            string folder = Directory.Exists(ConfigurationManager.downloadDirectory) ? ConfigurationManager.downloadDirectory : Directory.GetCurrentDirectory();
            foreach (downloadData item in e.Response.data)
            {
                // Each result item is paired with its attachment by content ID. An item with no
                // matching attachment is still printed, just without a saved path.
                MimeAttachment file = e.ResponseFile.FirstOrDefault(f => f.contentID == item.ContentID);
                // Path.GetFileName keeps only the name part of the sent file name, so the file is
                // written inside folder. The saved path is printed only when ByteArrayToFile
                // returns true.
                string saved = file != null && Form1.ByteArrayToFile(Path.Combine(folder, Path.GetFileName(file.fileName)), file.attachment) ? "  saved as " + Path.Combine(folder, Path.GetFileName(file.fileName)) : "";
                Console.WriteLine(Result(item.result) + "  ID " + item.resourceID + "  " + item.resourceType + "  " + item.description + saved);
            }
        }
    }
}
