/*
 * Declares the state that LiveHttpRequest shares across its parts (an HTTP client, a task queue
 * and a copy of the auth data) and the push-URL request. GetPushURL posts its work to the queue,
 * so func is called from the queue's thread. Every path calls func exactly once, with the URL on
 * success and null otherwise.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LiteAVDemo.Common;

namespace LiteAVDemo.SDK.LiveRoom
{
    public partial class LiveHttpRequest
    {
        private HttpClient   mHttpClient;
        private TaskQueue    mTaskQueue;
        private LiveAuthData mAuthData;

        public LiveHttpRequest()
        {
            mHttpClient = new HttpClient();
            // Creating the queue starts its background thread, so each instance must be closed
            // with Close to stop that thread.
            mTaskQueue = new TaskQueue();
            mAuthData = new LiveAuthData();
        }

        // 获取推流地址
        public void GetPushURL(string roomID, GetPushURLDelegate func)
        {
            // Tasks run in posting order, so a request posted after Login runs after the login
            // task and sees the token it stored on success.
            mTaskQueue.Post(delegate() {
                try
                {
                    dynamic jBody = new JObject();
                    jBody["userID"] = mAuthData.userID;
                    jBody["roomID"] = roomID;
                    string body = JsonConvert.SerializeObject(jBody);

                    string url = string.Format("{0}/get_push_url?userID={1}&token={2}",
                        mDomain, mAuthData.userID, mAuthData.token);

                    string respData = mHttpClient.Post(url, Encoding.UTF8.GetBytes(body), 10 * 1000);
                    Log.I(string.Format("body: {0}, respData: {1}", body, respData));
                    if (string.IsNullOrEmpty(respData)) {
                        func(new LiveResult(LiveErrorCode.LIVEROOM_ERR_SYSTEM_ERROR, "Http request failed"), null);
                        return;
                    }

                    dynamic jResp = JToken.Parse(respData);
                    // A reply with no numeric code makes this cast throw, and the catch reports it
                    // as LIVEROOM_ERR_EXCEPTION_CATCH.
                    int code = (int)jResp["code"];
                    string message = (string)jResp["message"];
                    if (code != 0)
                    {
                        func(new LiveResult(Helper.adaptLiveErrorCode(code), message), null);
                        return;
                    }

                    func(new LiveResult(LiveErrorCode.LIVEROOM_SUCCESS, message), (string)jResp["pushURL"]);
                }
                catch (Exception e)
                {
                    Log.E(e.ToString());
                    func(new LiveResult(LiveErrorCode.LIVEROOM_ERR_EXCEPTION_CATCH, "Catch exception"), null);
                }
            });
        }
    }
}
