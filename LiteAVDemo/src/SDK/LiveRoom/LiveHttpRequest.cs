/*
 * Wraps a room server's HTTP API for fetching login info, logging in and logging out, and turns
 * each JSON reply into a LiveResult passed to a caller-supplied callback. GetLoginInfo runs on the
 * caller's thread, while Login and Logout post their work to a task queue. Login stores the
 * domain, a copy of the credentials and the returned token, and Logout reads them back, so it
 * relies on an earlier successful Login. Errors come back through the callback with null data.
 * Close stops the queue and drops the HTTP client.
 */
using System;
using LiteAVDemo.Common;
using Newtonsoft.Json.Linq;
using System.Web;

namespace LiteAVDemo.SDK.LiveRoom
{
	public partial class LiveHttpRequest
	{
		private string      mDomain;

		public void GetLoginInfo(string domain, string userID, GetLoginInfoFuncDelegate func)
		{
			try
			{
				string url;
				if (string.IsNullOrEmpty(userID))
				{
					url = string.Format("{0}/get_login_info", domain);
				}
				else
				{
					url = string.Format("{0}/get_login_info?userID={1}", domain, userID);
				}
				string respData = mHttpClient.Get(url, 10000);
				Log.I(string.Format("respData received: {0}", !string.IsNullOrEmpty(respData)));

				// An empty or null reply is treated as a failed request rather than parsed.
				if (string.IsNullOrEmpty(respData))
				{
					func(new LiveResult(LiveErrorCode.LIVEROOM_ERR_SYSTEM_ERROR, "Http request failed"), null);
					return;
				}

				// The dynamic JSON fields convert implicitly to int or string, so a missing or
				// non-numeric "code" throws and lands in the catch below.
				dynamic json = JToken.Parse(respData);

				int code = json["code"];
				string message = json["message"];
				if (code != 0)
				{
					// Nonzero server codes are mapped through Helper.adaptLiveErrorCode, and no
					// auth data is returned.
					func(new LiveResult(Helper.adaptLiveErrorCode(code), message), null);
					return;
				}

                LiveAuthData authData = new LiveAuthData();
				authData.sdkAppID = json["sdkAppID"];
				// The reply names this field "accType", not "accountType".
				authData.accountType = json["accType"];
				authData.userID = json["userID"];
				authData.userSig = json["userSig"];

				func(new LiveResult(LiveErrorCode.LIVEROOM_SUCCESS, message), authData);
			}
			catch (Exception e)
			{
				Log.E(e.ToString());
				func(new LiveResult(LiveErrorCode.LIVEROOM_ERR_EXCEPTION_CATCH, "Catch exception"), null);
			}
		}

		public void Login(string domain, LiveAuthData authData, LoginDelegate func)
		{
			// These values are copied before the task is queued, and Logout later reads mDomain
			// and mAuthData as the last Login left them.
			mDomain = domain;
			mAuthData.sdkAppID    = authData.sdkAppID;
			mAuthData.accountType = authData.accountType;
			mAuthData.userID      = authData.userID;
			mAuthData.userSig     = authData.userSig;
			mAuthData.userName    = authData.userName;
            mAuthData.userAvatar  = authData.userAvatar;

			mTaskQueue.Post(() => 
				{
					try
					{
						string url = string.Format("{0}/login?sdkAppID={1}&accountType={2}&userID={3}&userSig={4}",
							domain, mAuthData.sdkAppID, mAuthData.accountType, mAuthData.userID, mAuthData.userSig);
						string respData = mHttpClient.Post(url, null, 10000);
						Log.I(string.Format("url: {0}/login, respData received: {1}", domain, !string.IsNullOrEmpty(respData)));

						if (string.IsNullOrEmpty(respData))
						{
							func(new LiveResult(LiveErrorCode.LIVEROOM_ERR_SYSTEM_ERROR, "Http request failed"), null, null);
							return;
						}

						dynamic json = JToken.Parse(respData);
						int code = json["code"];
                        string message = json["message"];
                        if (code != 0)
                        {
                            func(new LiveResult(Helper.adaptLiveErrorCode(code), message), null, null);
                            return;
                        }

                        string userID = json["userID"];
						string token = json["token"];
                        // The token is kept so that Logout can send it.
                        mAuthData.token = token;
						func(new LiveResult(LiveErrorCode.LIVEROOM_SUCCESS, message), userID, token);
					}
					catch (Exception e)
					{
						Log.E(e.ToString());
						// This catch reports LIVEROOM_ERR_WRONG_JSON, unlike the other two
						// methods, which report LIVEROOM_ERR_EXCEPTION_CATCH.
						func(new LiveResult(LiveErrorCode.LIVEROOM_ERR_WRONG_JSON, "Http request failed"), null, null);
					}
				});
		}

		public void Logout(LogoutDelegate func)
		{
			mTaskQueue.Post(true, () =>
				{
					try
					{
						string url = string.Format("{0}/logout?userID={1}&token={2}", mDomain, mAuthData.userID, mAuthData.token);
						string respData = mHttpClient.Post(url, null, 10000);
						Log.I(string.Format("url: {0}/logout?userID={1}, respData: {2}", mDomain, mAuthData.userID, respData));

						if (string.IsNullOrEmpty(respData))
						{
							func(new LiveResult(LiveErrorCode.LIVEROOM_ERR_SYSTEM_ERROR, "Http request failed"));
							return;
						}

						dynamic json = JToken.Parse(respData);
						int code = json["code"];
						string message = json["message"];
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

		public void Close()
		{
			// Clearing mHttpClient below makes a second Close do nothing.
			if (mHttpClient != null)
			{
				mTaskQueue.Quit();
				mHttpClient.Close();
                mHttpClient = null;
			}
		}
	}
}
