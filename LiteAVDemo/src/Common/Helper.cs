/*
 * Converts the room service's integer result codes into LiveErrorCode values, which the HTTP
 * request code then passes to its callbacks.
 */
using LiteAVDemo.SDK.LiveRoom;

namespace LiteAVDemo.Common
{
    public static class Helper
    {
        // 房间服务的错误码 -> LiveErrorCode
        public static LiveErrorCode adaptLiveErrorCode(int code)
        {
            switch (code)
            {
                case 0: return LiveErrorCode.LIVEROOM_SUCCESS;
                case 1: return LiveErrorCode.LIVEROOM_ERR_INVALID_PARAM;
                case 2: return LiveErrorCode.LIVEROOM_ERR_AUTH_FAILED;
                case 3: return LiveErrorCode.LIVEROOM_ERR_ROOM_NOT_EXIST;
                case 4: return LiveErrorCode.LIVEROOM_ERR_NO_PERMISSION;
                // Every code outside 0 to 4, including negative values such as -1 or larger ones
                // such as 7, becomes the server-error value.
                default: return LiveErrorCode.LIVEROOM_ERR_SERVER_ERROR;
            }
        }
    }
}
