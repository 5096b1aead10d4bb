/*
 * Room creation and destruction each send a JSON body to the live-room service and report the
 * outcome through a caller-supplied delegate. Both put their work on mTaskQueue, so the method
 * returns at once and the delegate runs later from that queue. Both follow the same path: build
 * the body, add the signed-in user's ID and token to the URL, post with a timeout argument of 10 *
 * 1000, then turn the reply into a LiveResult.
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
        // lvb 房间管理接口
        public void CreateRoom(string roomID, string roomInfo, CreateRoomDelegate func)
        {            
            // The work runs later on the task queue, so mAuthData and mDomain are read when the
            // task runs, not when CreateRoom is called.
            mTaskQueue.Post(delegate() {
                try
                {
                    dynamic jBody = new JObject();
                    jBody["userID"] = mAuthData.userID;
                    jBody["roomID"] = roomID;
                    jBody["roomInfo"] = roomInfo;
                    string body = JsonConvert.SerializeObject(jBody);

                    // The user ID and token go in the query string, while the body carries the
                    // room fields.
                    string url = string.Format("{0}/create_room?userID={1}&token={2}",
                        mDomain, mAuthData.userID, mAuthData.token);

                    string respData = mHttpClient.Post(url, Encoding.UTF8.GetBytes(body), 10 * 1000);
                    Log.I(string.Format("body: {0}, respData: {1}", body, respData));
                    // A null or empty reply counts as a failed request and gets SYSTEM_ERROR with
                    // a null room ID.
                    if (string.IsNullOrEmpty(respData)) {
                        func(new LiveResult(LiveErrorCode.LIVEROOM_ERR_SYSTEM_ERROR, "Http request failed"), null);
                        return;
                    }

                    dynamic jResp = JToken.Parse(respData);
                    int code = (int)jResp["code"];
                    string message = (string)jResp["message"];
                    // A nonzero service code is mapped through Helper.adaptLiveErrorCode, and the
                    // server's message is passed on unchanged.
                    if (code != 0)
                    {
                        func(new LiveResult(Helper.adaptLiveErrorCode(code), message), null);
                        return;
                    }

                    // The delegate gets the roomID from the response, not the roomID argument.
                    string serviceRoomID = (string)jResp["roomID"];
                    func(new LiveResult(LiveErrorCode.LIVEROOM_SUCCESS, message), serviceRoomID);
                }
                catch (Exception e)
                {
                    // Malformed JSON, a code that cannot be cast to int, or an exception from the
                    // HTTP client ends up here as EXCEPTION_CATCH.
                    Log.E(e.ToString());
                    func(new LiveResult(LiveErrorCode.LIVEROOM_ERR_EXCEPTION_CATCH, "Catch exception"), null);
                }
            });
        }

        /// <summary>
        /// Same flow as CreateRoom, except the body's userID comes from the argument while the URL
        /// uses the signed-in user, and the delegate gets only a LiveResult.
        /// </summary>
        public void DestroyRoom(string roomID, string userID, DestroyRoomDelegate func)
        {
            mTaskQueue.Post(delegate() {
                try
                {
                    dynamic jBody = new JObject();
                    jBody["roomID"] = roomID;
                    jBody["userID"] = userID;
                    string body = JsonConvert.SerializeObject(jBody);

                    string url = string.Format("{0}/destroy_room?userID={1}&token={2}",
                        mDomain, mAuthData.userID, mAuthData.token);

                    string respData = mHttpClient.Post(url, Encoding.UTF8.GetBytes(body), 10 * 1000);
                    Log.I(string.Format("body: {0}, respData: {1}", body, respData));

                    if (string.IsNullOrEmpty(respData)) {
                        func(new LiveResult(LiveErrorCode.LIVEROOM_ERR_SYSTEM_ERROR, "Http request failed"));
                        return;
                    }

                    dynamic jResp = JToken.Parse(respData);
                    int code = (int)jResp["code"];
                    string message = (string)jResp["message"];
                    if (code != 0)
                    {
                        func(new LiveResult(Helper.adaptLiveErrorCode(code), message));
                        return;
                    }

                    func(new LiveResult(LiveErrorCode.LIVEROOM_SUCCESS, message));
                }
                catch (Exception e)
                {
                    Log.E(e.ToString());
                    func(new LiveResult(LiveErrorCode.LIVEROOM_ERR_EXCEPTION_CATCH, "Catch exception"));
                }
            });
        }
    }
}
