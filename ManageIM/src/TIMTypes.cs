using System;

/// <summary>
/// The native manager: a leading field, then the callback slots TIMManager writes, one function
/// pointer each (60 bytes with 4-byte pointers).
/// </summary>
internal struct TIMManagerImpl
{
    internal int state;
    internal IntPtr onLoginSuccess;
    internal IntPtr onLoginError;
    internal IntPtr onRecvC2CTextMsg;
    internal IntPtr onRecvGroupTextMsg;
    internal IntPtr onRecvC2CCustomMsg;
    internal IntPtr onRecvGroupCustomMsg;
    internal IntPtr onRecvGroupSystemMsg;
    internal IntPtr onGroupChangeMessage;
    internal IntPtr onGroupOptSuccess;
    internal IntPtr onGroupOptError;
    internal IntPtr onRecvWhiteBoardData;
    internal IntPtr onSendMsg;
    internal IntPtr onSendWBData;
    internal IntPtr onKickOffline;
}

internal enum TIMConversationType { kCnvNone, kCnvC2C, kCnvGroup }
internal enum TIMElemType { kElemText, kElemCustom, kElemGroupReport }
internal enum _E_TIM_GROUP_SYSTEM_TYPE { kGroupMemberJoin = 1, kGroupMemberQuit, kGroupDeleted }

// Argument blocks of the IM SDK's C interface: function pointers followed by the user data they get back.
internal unsafe struct _TIMUser_c { internal sbyte* account_type; internal sbyte* identifier; }
internal unsafe struct _TIMCallBack_c { internal IntPtr OnSuccess; internal IntPtr OnError; internal void* data; }
internal unsafe struct _TIMKickOfflineCallBack_c { internal IntPtr OnKickOffline; internal void* data; }
internal unsafe struct _TIMMessageCB_C { internal IntPtr OnNewMessage; internal void* data; }
internal struct _TIMGetMsgDataCallBack_c { }
