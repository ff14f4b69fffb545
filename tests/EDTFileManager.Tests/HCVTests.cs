using System.Collections.Generic;
using clMCEDTClient;
using clMCEDTClient.Events;
using Xunit;

namespace EDTFileManager.Tests
{
    public class HCVTests
    {
        [Fact]
        public void ClientValidatesAgainstStandIn()
        {
            MCEDTClient client = StandInFixture.Client(StandInFixture.HCVAddress, conformanceKey: "HCV-TEST-CONFORMANCE-KEY");
            HCVRequest request = new HCVRequest { healthNumber = "9876543217", versionCode = "AB", feeServiceCodes = new List<string> { "A007" } };
            ValidateResponseArgs answer = StandInFixture.Await<ValidateResponseArgs>(client, h => client.ValidateResult += h, () => client.HCVRequest(new List<HCVRequest> { request }));
            Assert.Equal("50", answer.ResponseObject.results[0].responseCode);
        }
    }
}
