/*
 * Declares the callback contracts through which the IM layer reports results and incoming events.
 * Login, send, whiteboard-send and group-operation outcomes come back as an int code with a text
 * description, while received messages carry user, group and message strings. IMGroupOptType is
 * shared by group-change notices and group-operation results. Whiteboard data arrives as an IntPtr
 * with a byte length rather than as a managed array.
 */
using System;

namespace ManageIM
{
    /// 群操作类型
    public enum IMGroupOptType { IMGroupJoin = 0, IMGroupQuit = 1, IMGroupDelete = 2 }

    /// 登录回调
    public interface IMLoginCallback
    {
        void onLoginSuccess();
        void onLoginError(int code, string desc);
    }

    /// 发送消息回调
    public interface IMSendMsgCallback
    {
        void onSendMsg(int code, string desc);
    }

    /// 群成员变化回调
    public interface IMGroupChangeCallback
    {
        void onGroupChangeMessage(IMGroupOptType opType, string groupID, string userID);
    }

    /// 发送白板内容回调
    public interface IMSendWBDataCallback
    {
        void onSendWBData(int code, string desc);
    }

    /// 接收消息回调
    public interface IMRecvMsgCallback
    {
        void onRecvC2CTextMsg(string userID, string msg);
        void onRecvGroupTextMsg(string groupID, string userID, string msg, string msgHead);
        void onRecvC2CCustomMsg(string userID, string msg);
        void onRecvGroupCustomMsg(string groupID, string userID, string msg);
        void onRecvGroupSystemMsg(string groupID, string msg);
    }

    /// 接收白板内容回调
    public interface IMRecvWBDataCallback
    {
        void onRecvWhiteBoardData(IntPtr data, uint length);
    }

    /// 群操作回调
    public interface IMGroupOptCallBack
    {
        void onGroupOptSuccess(IMGroupOptType opType, string groupID);
        void onGroupOptError(IMGroupOptType opType, string groupID, int code, string desc);
    }

    /// 被踢下线回调
    public interface IMKickOfflineCallBack
    {
        void onKickOffline();
    }
}
