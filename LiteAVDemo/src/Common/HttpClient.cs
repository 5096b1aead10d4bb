/*
 * Wraps HttpWebRequest in a blocking client. Get and Post both go through Send, and any failure is
 * logged and returned as a null body. After Close, every call returns null without making a
 * request.
 */
using System;
using System.IO;
using System.Net;

namespace LiteAVDemo.Common
{
    // Blocking HTTP calls; each returns the response body, or null when the request fails.
    public class HttpClient
    {
        private bool mClosed;

        public string Get(string url, int timeoutMs)
        {
            return Send("GET", url, null, timeoutMs);
        }

        public string Post(string url, byte[] body, int timeoutMs)
        {
            // A null body becomes an empty array, so every POST still sends a JSON content type
            // and a Content-Length of 0, while GET passes null and sends no body.
            return Send("POST", url, body ?? new byte[0], timeoutMs);
        }

        public void Close()
        {
            mClosed = true;
        }

        private string Send(string method, string url, byte[] body, int timeoutMs)
        {
            if (mClosed)
                return null;
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = method;
                // One value bounds both the wait for the response and each stream read or write.
                req.Timeout = req.ReadWriteTimeout = timeoutMs;
                if (body != null)
                {
                    req.ContentType = "application/json";
                    req.ContentLength = body.Length;
                    using (Stream s = req.GetRequestStream())
                        s.Write(body, 0, body.Length);
                }
                using (WebResponse resp = req.GetResponse())
                using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (Exception e)
            {
                Log.E(string.Format("{0} {1} failed: {2}", method, url, e.Message));
                return null;
            }
        }
    }
}
