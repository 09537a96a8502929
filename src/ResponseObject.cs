/*
 * Carries an outcome as a success flag with response and error text, and renders it as text or
 * JSON.
 */
using System;
using System.Web;


namespace IABShared
{
    [Serializable]
    public class ResponseObject
    {
        public bool isSuccess = false;
        public string response="";
        public string error = "";

        public override string ToString()
        {
            return $"IsSuccess: {isSuccess}, Resp: {response}, Err: {error}";
        }

        /// <summary>
        /// Builds JSON by hand, escaping each value so quotes stay inside it; with isSuccess false,
        /// response x and error empty it gives {"status": "error", "response": "x", "error": ""}.
        /// </summary>
        public string ToJson()
        {
            // Only the status word differs.
            if (!isSuccess)
                return "{\"status\": \"error\", \"response\": \"" + HttpUtility.JavaScriptStringEncode(response) + "\", \"error\": \"" + HttpUtility.JavaScriptStringEncode(error) + "\"}";
            else
                return "{\"status\": \"success\", \"response\": \"" + HttpUtility.JavaScriptStringEncode(response) + "\", \"error\": \"" + HttpUtility.JavaScriptStringEncode(error) + "\"}";
        }

    }
}
