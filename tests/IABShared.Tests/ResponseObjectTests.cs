/*
 * Checks the text forms of ResponseObject. The status field comes from isSuccess, and ToString
 * gives a readable line. Awkward characters must survive a JSON round trip.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;
using IABShared;
using Xunit;

namespace IABShared.Tests
{
    public class ResponseObjectTests
    {
        [Fact]
        public void ToJsonAndToStringCarryTheReply()
        {
            var ok = new ResponseObject { isSuccess = true, response = "42" };
            Assert.Equal("{\"status\": \"success\", \"response\": \"42\", \"error\": \"\"}", ok.ToJson());
            // isSuccess is left unset, so it stays false and the JSON status reads "error".
            var failed = new ResponseObject { response = "r", error = "e" };
            Assert.Equal("{\"status\": \"error\", \"response\": \"r\", \"error\": \"e\"}", failed.ToJson());
            Assert.Equal("IsSuccess: False, Resp: r, Err: e", failed.ToString());

            // The quote, backslash and newline must be escaped; parsing the JSON back checks this
            // without tying the test to one exact escaped spelling.
            var odd = new ResponseObject { response = "Invalid \"qty\" at C:\\orders", error = "line 1\nline 2" };
            var read = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(odd.ToJson());
            Assert.Equal("error", read["status"]);
            Assert.Equal(odd.response, read["response"]);
            Assert.Equal(odd.error, read["error"]);
        }
    }
}
