/*
 * Tests the client's parsing and error paths. Answers are built by hand as MIME multipart bytes
 * and passed straight to MCEDTClient.ReadResponse, DecryptBody and ReadFault. The last test drives
 * GetTypeList through StandInFixture against bad addresses, a missing certificate and an unknown
 * conformance key. It checks that each failure still raises an ErrorEvent carrying the request
 * that was built.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using clMCEDTClient;
using clMCEDTClient.ClassTypes;
using clMCEDTClient.Events;
using Xunit;

namespace EDTFileManager.Tests
{
    /// <summary>
    /// The client's own rules: reading an MTOM answer, decrypting its body, reading faults, and
    /// failures that never reach a fault.
    /// </summary>
    public class ClientRulesTests
    {
        /// <summary>
        /// The CipherValue holds an xop:Include whose href is the percent-encoded content id of the
        /// second part built by Multipart, so "cid:body%401" must resolve to the part with
        /// content-id "body@1".
        /// </summary>
        private const string Envelope = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xenc=\"http://www.w3.org/2001/04/xmlenc#\" xmlns:xop=\"http://www.w3.org/2004/08/xop/include\">"
            + "<soap:Body><xenc:EncryptedData><xenc:CipherData><xenc:CipherValue><xop:Include href=\"cid:body%401\"/></xenc:CipherValue></xenc:CipherData></xenc:EncryptedData></soap:Body></soap:Envelope>";

        /// <summary>
        /// Wraps each part under boundary "B1", giving part i the content id ids[i]; the first part
        /// is "root" to match start="&lt;root&gt;" in the test's content type. More than three
        /// parts would index past ids and throw.
        /// </summary>
        private static byte[] Multipart(params byte[][] parts)
        {
            string[] ids = { "root", "body@1", "file@2" };
            byte[] content = new byte[0];
            for (int i = 0; i < parts.Length; i++)
            {
                // The CRLF after each part's bytes ends it before the next boundary line, so the
                // parser must not count that CRLF as part data.
                content = content.Concat(Encoding.ASCII.GetBytes("--B1\r\nContent-Type: application/octet-stream\r\ncontent-id: <" + ids[i] + ">\r\n\r\n")).Concat(parts[i]).Concat(Encoding.ASCII.GetBytes("\r\n")).ToArray();
            }
            return content.Concat(Encoding.ASCII.GetBytes("--B1--\r\n")).ToArray();
        }

        /// <summary>
        /// Returns the IV followed by the ciphertext, so the body part carries everything except
        /// the key needed to open it.
        /// </summary>
        private static byte[] Encrypt(Aes key, string text)
        {
            // A fresh IV per call means two encryptions of the same text give different bytes.
            key.GenerateIV();
            key.Padding = PaddingMode.PKCS7;
            byte[] plain = Encoding.UTF8.GetBytes(text);
            return key.IV.Concat(key.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length)).ToArray();
        }

        [Fact]
        public void SplitsMtomPartsAndDecryptsBody()
        {
            using (Aes key = Aes.Create())
            {
                byte[] binary = { 0, 13, 10, 45, 45, 66, 255 };
                byte[] body = Encrypt(key, "<edt:infoResponse xmlns:edt=\"http://edt.health.ontario.ca/\"><return/></edt:infoResponse>");
                // Part order is envelope, encrypted body, raw binary; the envelope becomes
                // ResponseDocument and only the other two are expected as attachments.
                ResponseObject response = MCEDTClient.ReadResponse("multipart/related; type=\"application/xop+xml\"; boundary=\"B1\"; start=\"<root>\"",
                    Multipart(Encoding.UTF8.GetBytes(Envelope), body, binary));

                Assert.Equal("Envelope", response.ResponseDocument.DocumentElement.LocalName);
                MimeAttachment[] parts = response.MTOMAttachments.Cast<MimeAttachment>().ToArray();
                // The root part is not listed among MTOMAttachments; content ids come back without
                // their angle brackets.
                Assert.Equal(new[] { "body@1", "file@2" }, parts.Select(p => p.contentID));
                // Compares the attachment byte for byte, so the parser must not trim or alter any
                // of these bytes.
                Assert.Equal(binary, parts[1].attachment);

                XmlElement answer = MCEDTClient.DecryptBody(response, key);
                Assert.Equal("infoResponse", answer.LocalName);

                // Another key fails to open the body.
                using (Aes wrong = Aes.Create())
                {
                    // ThrowsAny accepts any exception type, since a wrong key may fail in padding
                    // removal or in XML parsing.
                    Assert.ThrowsAny<System.Exception>(() => MCEDTClient.DecryptBody(response, wrong));
                }
            }
        }

        [Fact]
        public void ReadsFaultWithItsEBSFault()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Client</faultcode><faultstring>Refused</faultstring>"
                + "<detail><ebs:EBSFault xmlns:ebs=\"http://ebs.health.ontario.ca/\"><code>E-KEY</code><message>Key refused</message></ebs:EBSFault></detail></soap:Fault></soap:Body></soap:Envelope>");
            Fault fault = MCEDTClient.ReadFault(document);
            Assert.Equal("soap:Client", fault.faultcode);
            Assert.Equal("E-KEY", fault.detail.EBSFault.code);
            // ErrorCode joins the EBSFault code and message with two spaces.
            Assert.Contains("EBS Fault: E-KEY  Key refused", fault.ErrorCode());

            document.LoadXml(Envelope);
            // An envelope whose body holds no soap:Fault yields null rather than an empty Fault.
            Assert.Null(MCEDTClient.ReadFault(document));
            // A document with no root element also yields null.
            Assert.Null(MCEDTClient.ReadFault(new XmlDocument()));
        }

        [Fact]
        public void FailuresWithoutFaultEndInErrorResponse()
        {
            // One address reaches the fixture's port on a path it does not serve, the other uses a
            // different port; neither gives back a SOAP fault.
            string[] addresses = { "http://127.0.0.1:" + StandInFixture.Port + "/NoService", "http://127.0.0.1:1/EDTService/EDTService" };
            foreach (string address in addresses)
            {
                MCEDTClient client = StandInFixture.Client(address);
                ErrorEvent error;
                StandInFixture.Await<GetTypeListResultArgs>(client, h => client.TypeListResult += h, client.GetTypeList, out error);
                Assert.NotNull(error);
                // Even when the call fails, the error keeps the request as sent, including the
                // header timestamp and the getTypeList body.
                Assert.NotNull(error.Error.originalRequest.SoapHeader.Security.Timestamp.Created);
                Assert.NotNull(error.Error.originalRequest.SoapBody.getTypeList);
            }

            // "missing.pfx" is not found, so signing fails before any call; the request still gets
            // an AuditId.
            MCEDTClient noCertificate = new MCEDTClient(StandInFixture.EDTAddress, "EDTUSER1", "Secret-2026", "EDT-TEST-CONFORMANCE-KEY", "0123456", "missing.pfx", "");
            ErrorEvent certificateError;
            StandInFixture.Await<GetTypeListResultArgs>(noCertificate, h => noCertificate.TypeListResult += h, noCertificate.GetTypeList, out certificateError);
            Assert.NotNull(certificateError.Error.originalRequest.SoapHeader.EBS.AuditId);

            MCEDTClient unknownKey = StandInFixture.Client(StandInFixture.EDTAddress, conformanceKey: "NOT-A-KEY");
            ErrorEvent keyError;
            StandInFixture.Await<GetTypeListResultArgs>(unknownKey, h => unknownKey.TypeListResult += h, unknownKey.GetTypeList, out keyError);
            // Here the service does answer with a fault, and its EBSFault code reaches the
            // ErrorEvent's detail.
            Assert.Equal("E-KEY", keyError.Error.detail.EBSFault.code);
        }
    }
}
