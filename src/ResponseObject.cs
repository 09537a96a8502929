using System;


namespace IABShared
{
    /// <summary>
    /// Serializable so the reply can cross the service boundary; fields stay public for the
    /// serializer and callers alike.
    /// </summary>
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

        public string ToJson()
        {
            // Only the status word differs; response and error are inserted raw, so quotes or
            // backslashes in them yield invalid JSON.
            if (!isSuccess)
                return "{\"status\": \"error\", \"response\": \"" + response + "\", \"error\": \"" + error + "\"}";
            else
                return "{\"status\": \"success\", \"response\": \"" + response + "\", \"error\": \"" + error + "\"}";
        }

    }
}
