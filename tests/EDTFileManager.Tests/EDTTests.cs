/*
 * Runs the client's file transfer calls (upload, info, list, update, submit, delete, download and
 * type list) against the service at StandInFixture.EDTAddress. Each call goes through
 * StandInFixture.Await, which subscribes to the matching result event, starts the call and returns
 * the event arguments. The tests check per-item result codes and resource status rules. Each also
 * checks that the answer keeps the original request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using clMCEDTClient;
using clMCEDTClient.ClassTypes;
using clMCEDTClient.Events;
using Xunit;

namespace EDTFileManager.Tests
{
    /// <summary>
    /// The file transfer calls through MCEDTClient and the stand-in.
    /// </summary>
    public class EDTTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own client and its own
        /// result from ConfigFolder.
        /// </summary>
        private readonly MCEDTClient client = StandInFixture.Client(StandInFixture.EDTAddress);
        private readonly string folder = StandInFixture.ConfigFolder();

        private string WriteFile(string name, string content)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// Returns one uploadData per file, in the order the files were given.
        /// </summary>
        private uploadData[] Upload(params FileAttachment[] files)
        {
            UploadResponseArgs answer = StandInFixture.Await<UploadResponseArgs>(client, h => client.UploadResponse += h, () => client.Upload(files.ToList()));
            Assert.NotNull(answer.ResponseObject.originalRequest.SoapBody.Upload);
            return answer.ResponseObject.response;
        }

        private detail Info(params string[] ids)
        {
            return StandInFixture.Await<InfoResponseArgs>(client, h => client.InfoResponse += h, () => client.Info(ids.ToList())).ResponseObject;
        }

        [Fact]
        public void UploadRefusesUnknownType()
        {
            // Results follow input order: CL is accepted, while ZZ gets E-TYPE and no resource id,
            // and the other file still uploads.
            uploadData[] results = Upload(new FileAttachment(WriteFile("one.txt", "first"), "CL"), new FileAttachment(WriteFile("two.txt", "second"), "ZZ"));
            Assert.Equal("OK", results[0].result.code);
            Assert.Equal("NEW_RESOURCE", results[0].status);
            // The description is the file name without its folder.
            Assert.Equal("one.txt", results[0].description);
            Assert.Equal("E-TYPE", results[1].result.code);
            Assert.Null(results[1].resourceID);
        }

        [Fact]
        public void InfoAndListPages()
        {
            FileAttachment[] files = Enumerable.Range(1, 11).Select(i => new FileAttachment(WriteFile("ob" + i + ".txt", "obec " + i), "OB")).ToArray();
            string[] ids = Upload(files).Select(r => r.resourceID).ToArray();

            // An unknown id gets its own E-ID entry in the data array at its input position, and
            // the call does not fail as a whole.
            detail info = Info(ids[0], "999999");
            Assert.Equal(Enums.resourceStatus.NEW_RESOURCE, info.data[0].status);
            Assert.Equal("OB", info.data[0].resourceType);
            Assert.Equal("ob1.txt", info.data[0].description);
            Assert.Equal("E-ID", info.data[1].resultField.code);

            // Page 2 of the NEW_RESOURCE "OB" list: resultSize counts all 11, and only the
            // eleventh upload is on it, so ten fit on the first page.
            detail second = StandInFixture.Await<GetListResultArgs>(client, h => client.ListResult += h, () => client.List("OB", Enums.resourceStatus.NEW_RESOURCE, 2)).Detail;
            Assert.Equal(11, second.resultSize);
            Assert.Equal(ids[10], second.data.Single().resourceID);
            Assert.NotNull(second.originalRequest.SoapBody.list);
        }

        [Fact]
        public void OnlyNewResourcesChange()
        {
            string[] ids = Upload(new FileAttachment(WriteFile("a.txt", "a"), "CL"), new FileAttachment(WriteFile("b.txt", "b"), "CL")).Select(r => r.resourceID).ToArray();

            Func<string, string, uploadData> update = (id, path) => StandInFixture.Await<UpdateResponseArgs>(client, h => client.UpdateResponse += h,
                () => client.Update(new List<UpdateAttachment> { new UpdateAttachment(path, id) })).ResponseObject.response.Single();
            Assert.Equal("OK", update(ids[0], WriteFile("a2.txt", "a, second version")).result.code);

            // Submit moves the resource to IN_PROCESS; the unknown id in the same call gets E-ID
            // without blocking it.
            submitResult submitted = StandInFixture.Await<SubmitResponseArgs>(client, h => client.SubmitResponse += h, () => client.Submit(new List<string> { ids[0], "999999" })).ResponseObject;
            Assert.Equal("IN_PROCESS", submitted.response[0].status);
            Assert.Equal("E-ID", submitted.response[1].result.code);

            // Once submitted, the resource can no longer be updated or deleted, and both refusals
            // give E-STATUS.
            Assert.Equal("E-STATUS", update(ids[0], WriteFile("a3.txt", "too late")).result.code);
            Func<string, deleteData> delete = id => StandInFixture.Await<DeleteResponseArgs>(client, h => client.DeleteResponse += h,
                () => client.Delete(new List<string> { id })).ResponseObject.response.Single();
            Assert.Equal("E-STATUS", delete(ids[0]).result.code);
            Assert.Equal("OK", delete(ids[1]).result.code);
            // A deleted resource is gone, so Info reports it as unknown.
            Assert.Equal("E-ID", Info(ids[1]).data[0].resultField.code);
        }

        [Fact]
        public void DownloadMatchesPartsToResources()
        {
            // i*7 wraps mod 256; since 7 is odd and there are 3000 values, every byte value 0 to
            // 255 occurs.
            byte[] binary = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Path.Combine(folder, "claims.bin"), binary);
            string[] ids = Upload(new FileAttachment(Path.Combine(folder, "claims.bin"), "CL"), new FileAttachment(WriteFile("small.txt", "small"), "RD")).Select(r => r.resourceID).ToArray();

            // Ids are asked in mixed order with an unknown one in the middle; only the two known
            // ids get a file part.
            DownloadResponseArgs answer = StandInFixture.Await<DownloadResponseArgs>(client, h => client.DownloadResponse += h, () => client.Download(new List<string> { ids[1], "999999", ids[0] }));
            Assert.Equal("E-ID", answer.Response.data[1].result.code);
            Assert.Equal(2, answer.ResponseFile.Count);
            // Parts are matched to data entries by ContentID and not by position, and the entry
            // for the unknown id has no ContentID.
            foreach (downloadData data in answer.Response.data.Where(d => d.ContentID != null))
            {
                MimeAttachment file = answer.ResponseFile.Single(f => f.contentID == data.ContentID);
                // The file name on each part equals the uploaded description, which lets the test
                // read the original bytes back from disk.
                Assert.Equal(data.description, file.fileName);
                Assert.Equal(File.ReadAllBytes(Path.Combine(folder, data.description)), file.attachment);
            }
        }

        [Fact]
        public void TypeListComesFromService()
        {
            getTypeListResponse types = StandInFixture.Await<GetTypeListResultArgs>(client, h => client.TypeListResult += h, client.GetTypeList).webResponse;
            // The type list order is CL, OB, RD; only RD is checked for groupRequired.
            Assert.Equal(new[] { "CL", "OB", "RD" }, types.data.Select(t => t.resourceType));
            Assert.True(types.data[2].groupRequired);
            Assert.NotNull(types.originalRequest.SoapBody.getTypeList);
        }
    }
}
