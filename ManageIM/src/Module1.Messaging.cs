/*
 * Connects a native IM SDK to a manager struct whose fields hold optional unmanaged function
 * pointers. Each asynchronous call (login, group operation, send) allocates a TIMOpCallBack block
 * with NewOpCallBack and hands its embedded cb to the SDK. When the SDK calls back, the matching
 * static handler casts data back to the block. It invokes the manager slot if that slot is set and
 * then deletes the block. Login also registers OnNewMessage and OnKickOffline with the manager
 * itself as data. OnNewMessage reads each string through ReadPart and hands every element to a
 * slot chosen by its type and conversation.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// A result callback handed to the SDK, with what the result is reported with. The group ID of a
/// group operation follows the block.
/// </summary>
internal unsafe struct TIMOpCallBack
{
    /// <summary>
    /// NewOpCallBack sets cb.data to the block's own address, which is how each result handler
    /// recovers manager and opType.
    /// </summary>
    internal _TIMCallBack_c cb;
    /// <summary>
    /// The manager whose slots receive the result. The block only borrows this pointer and never
    /// frees it.
    /// </summary>
    internal TIMManagerImpl* manager;
    /// <summary>
    /// For group operations this is 0 for join, 1 for quit, and any other value for delete. Every
    /// other operation passes 0.
    /// </summary>
    internal int opType;
}

internal partial class Module1
{
    /// <summary>
    /// ReadPart calls these getters twice: first with a null buffer and a length of 0, then with an
    /// allocated buffer. Their return codes are ignored.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetContent", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetContent(void* elem, sbyte* buffer, uint* length);
    [DllImport("tim", EntryPoint = "GetCustomElemData", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCustomElemData(void* elem, sbyte* buffer, uint* length);
    [DllImport("tim", EntryPoint = "GetCustomElemExt", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCustomElemExt(void* elem, sbyte* buffer, uint* length);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] internal unsafe delegate void TIMSuccessCallBack(void* data);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] internal unsafe delegate void TIMErrorCallBack(int code, sbyte* desc, void* data);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] internal unsafe delegate void TIMNewMessageCallBack(void** handles, uint count, void* data);

    // The delegates whose pointers the SDK holds; static, so they are never collected.
    internal static unsafe readonly TIMSuccessCallBack LoginSuccessCallBack = OnLoginSuccess, SendSuccessCallBack = OnSendSuccess, SendWBSuccessCallBack = OnSendWBSuccess, GroupOptSuccessCallBack = OnGroupOptSuccess, LogoutSuccessCallBack = OnLogoutSuccess, KickOfflineCallBack = OnKickOffline;
    internal static unsafe readonly TIMErrorCallBack LoginErrorCallBack = OnLoginError, SendErrorCallBack = OnSendError, SendWBErrorCallBack = OnSendWBError, GroupOptErrorCallBack = OnGroupOptError, LogoutErrorCallBack = OnLogoutError;
    internal static unsafe readonly TIMNewMessageCallBack NewMessageCallBack = OnNewMessage;
    /// <summary>The ext mark of a custom element that carries whiteboard data.</summary>
    internal static readonly byte[] WhiteBoardMark = System.Text.Encoding.ASCII.GetBytes("WhiteBoard\0");

    /// <summary>
    /// Builds a single allocation holding the struct followed by the group ID and a NUL. For
    /// example, a 3-byte group ID needs sizeof(TIMOpCallBack) + 4 bytes, and the terminator goes at
    /// tail offset 3. With a null groupId the tail is just a NUL, so the group handlers read an
    /// empty string. Whichever result handler fires deletes the block.
    /// </summary>
    internal static unsafe TIMOpCallBack* NewOpCallBack(TIMManagerImpl* self, Delegate onSuccess, Delegate onError, int opType, sbyte* groupId)
    {
        uint length = groupId == null ? 0 : CharLength(groupId);
        TIMOpCallBack* op = (TIMOpCallBack*)@new((uint)sizeof(TIMOpCallBack) + length + 1);
        op->cb.OnSuccess = Marshal.GetFunctionPointerForDelegate(onSuccess);
        op->cb.OnError = Marshal.GetFunctionPointerForDelegate(onError);
        // The SDK returns this pointer as data, so the handler can reach the whole block and not
        // only the cb fields.
        op->cb.data = op;
        op->manager = self;
        op->opType = opType;
        *((sbyte*)(op + 1) + length) = 0;
        memmove(op + 1, groupId, length);
        return op;
    }

    /// <summary>
    /// Registers the message dispatcher and the kick callback, then logs in; the result goes to
    /// the onLoginSuccess/onLoginError slots.
    /// </summary>
    internal static unsafe void Login(TIMManagerImpl* self, int sdkAppID, sbyte* accountType, sbyte* userID, sbyte* userSig)
    {
        // Both registrations pass self as data, so OnNewMessage and OnKickOffline receive the
        // manager directly rather than an op block.
        _TIMMessageCB_C messageCB;
        messageCB.OnNewMessage = Marshal.GetFunctionPointerForDelegate(NewMessageCallBack);
        messageCB.data = self;
        TIMSetMessageCallBack(&messageCB);
        _TIMKickOfflineCallBack_c kickCB;
        kickCB.OnKickOffline = Marshal.GetFunctionPointerForDelegate(KickOfflineCallBack);
        kickCB.data = self;
        TIMSetKickOfflineCallBack(&kickCB);
        _TIMUser_c user;
        user.account_type = accountType;
        user.identifier = userID;
        // This login block is freed by OnLoginSuccess or OnLoginError, whichever the SDK calls.
        TIMLogin(sdkAppID, &user, userSig, &NewOpCallBack(self, LoginSuccessCallBack, LoginErrorCallBack, 0, null)->cb);
    }

    /// <summary>
    /// Logs out; OnLogoutSuccess and OnLogoutError both tear the SDK down.
    /// </summary>
    internal static unsafe void Logout(TIMManagerImpl* self)
    {
        // The logout callback is allocated on the first Logout and cached in LogoutCallBack, then
        // reused by every later call. Its data is null, so the logout handlers get no manager
        // pointer.
        _TIMCallBack_c* cb = (_TIMCallBack_c*)LogoutCallBack;
        if (cb == null)
        {
            cb = (_TIMCallBack_c*)@new((uint)sizeof(_TIMCallBack_c));
            cb->OnSuccess = Marshal.GetFunctionPointerForDelegate(LogoutSuccessCallBack);
            cb->OnError = Marshal.GetFunctionPointerForDelegate(LogoutErrorCallBack);
            cb->data = null;
            LogoutCallBack = cb;
        }
        TIMLogout(cb);
    }
    /// <summary>
    /// Stays null until the first Logout and is not freed in this file.
    /// </summary>
    internal static unsafe void* LogoutCallBack;

    /// <summary>
    /// Joins, quits or deletes a group (opType 0, 1, 2); the result goes to onGroupOptSuccess or
    /// onGroupOptError with the op type and group.
    /// </summary>
    internal static unsafe void OpGroup(TIMManagerImpl* self, int opType, sbyte* groupId)
    {
        // The block is built before the branch so every group handler can report the group ID
        // copied into its tail.
        TIMOpCallBack* op = NewOpCallBack(self, GroupOptSuccessCallBack, GroupOptErrorCallBack, opType, groupId);
        if (opType == 0)
        {
            TIMApplyJoinGroup(groupId, null, &op->cb);
        }
        else if (opType == 1)
        {
            TIMQuitGroup(groupId, &op->cb);
        }
        else
        {
            TIMDeleteGroup(groupId, &op->cb);
        }
    }

    /// <summary>
    /// Sends a built message to a C2C or group conversation; the result goes to onSendMsg.
    /// </summary>
    internal static unsafe void SendMessage(TIMManagerImpl* self, TIMConversationType type, sbyte* peer, void* message)
    {
        // The conversation handle exists only for the send call and is destroyed right after
        // SendMsg returns. The op block that carries the result does not refer to it.
        void* conversation = CreateConversation();
        TIMGetConversation(conversation, type, peer);
        SendMsg(conversation, message, &NewOpCallBack(self, SendSuccessCallBack, SendErrorCallBack, 0, null)->cb);
        DestroyConversation(conversation);
    }

    /// <summary>
    /// Sends whiteboard bytes to a group as a custom element marked as whiteboard data; the result
    /// goes to onSendWBData.
    /// </summary>
    internal static unsafe void SendWhiteBoardData(TIMManagerImpl* self, sbyte* groupId, sbyte* data, uint length)
    {
        // The message and element are destroyed after SendMsg returns, in reverse order of
        // creation.
        void* message = CreateTIMMessage();
        void* elem = CreateCustomElemHandle();
        SetCustomElemData(elem, data, length);
        fixed (byte* mark = WhiteBoardMark)
        {
            // Length - 1 drops the trailing NUL, so the ext holds the 10 mark bytes that
            // OnNewMessage compares against.
            SetCustomElemExt(elem, (sbyte*)mark, (uint)WhiteBoardMark.Length - 1);
        }
        AddElem(message, elem);
        void* conversation = CreateConversation();
        TIMGetConversation(conversation, TIMConversationType.kCnvGroup, groupId);
        SendMsg(conversation, message, &NewOpCallBack(self, SendWBSuccessCallBack, SendWBErrorCallBack, 0, null)->cb);
        DestroyConversation(conversation);
        DestroyElem(elem);
        DestroyTIMMessage(message);
    }

    /// <summary>
    /// The slot is optional. The op block is deleted whether or not a slot is set.
    /// </summary>
    internal static unsafe void OnLoginSuccess(void* data)
    {
        TIMOpCallBack* op = (TIMOpCallBack*)data;
        if (op->manager->onLoginSuccess != IntPtr.Zero)
        {
            ((delegate* unmanaged[Cdecl]<void>)op->manager->onLoginSuccess)();
        }
        delete(op);
    }
    internal static unsafe void OnLoginError(int code, sbyte* desc, void* data)
    {
        TIMOpCallBack* op = (TIMOpCallBack*)data;
        if (op->manager->onLoginError != IntPtr.Zero)
        {
            ((delegate* unmanaged[Cdecl]<int, sbyte*, void>)op->manager->onLoginError)(code, desc);
        }
        delete(op);
    }
    /// <summary>
    /// Success is reported through the error path with code 0 and a null desc, so onSendMsg
    /// receives (0, "").
    /// </summary>
    internal static unsafe void OnSendSuccess(void* data)
    {
        OnSendError(0, null, data);
    }
    internal static unsafe void OnSendError(int code, sbyte* desc, void* data)
    {
        TIMOpCallBack* op = (TIMOpCallBack*)data;
        if (op->manager->onSendMsg != IntPtr.Zero)
        {
            // A stack byte stands in as an empty string when desc is null. The pointer is valid
            // only during the slot call.
            sbyte empty = 0;
            ((delegate* unmanaged[Cdecl]<int, sbyte*, void>)op->manager->onSendMsg)(code, desc == null ? &empty : desc);
        }
        delete(op);
    }
    /// <summary>
    /// Same pattern as sending: success becomes code 0 with an empty description, delivered to
    /// onSendWBData.
    /// </summary>
    internal static unsafe void OnSendWBSuccess(void* data)
    {
        OnSendWBError(0, null, data);
    }
    internal static unsafe void OnSendWBError(int code, sbyte* desc, void* data)
    {
        TIMOpCallBack* op = (TIMOpCallBack*)data;
        if (op->manager->onSendWBData != IntPtr.Zero)
        {
            sbyte empty = 0;
            ((delegate* unmanaged[Cdecl]<int, sbyte*, void>)op->manager->onSendWBData)(code, desc == null ? &empty : desc);
        }
        delete(op);
    }
    /// <summary>
    /// Passes the op type and the group ID stored right after the struct, before the block is
    /// deleted.
    /// </summary>
    internal static unsafe void OnGroupOptSuccess(void* data)
    {
        TIMOpCallBack* op = (TIMOpCallBack*)data;
        if (op->manager->onGroupOptSuccess != IntPtr.Zero)
        {
            ((delegate* unmanaged[Cdecl]<int, sbyte*, void>)op->manager->onGroupOptSuccess)(op->opType, (sbyte*)(op + 1));
        }
        delete(op);
    }
    /// <summary>
    /// Unlike the send handlers, desc is forwarded unchanged here, together with the op type and
    /// group ID.
    /// </summary>
    internal static unsafe void OnGroupOptError(int code, sbyte* desc, void* data)
    {
        TIMOpCallBack* op = (TIMOpCallBack*)data;
        if (op->manager->onGroupOptError != IntPtr.Zero)
        {
            ((delegate* unmanaged[Cdecl]<int, sbyte*, int, sbyte*, void>)op->manager->onGroupOptError)(op->opType, (sbyte*)(op + 1), code, desc);
        }
        delete(op);
    }
    /// <summary>
    /// Here data is the manager registered in Login, not an op block, so nothing is freed.
    /// </summary>
    internal static unsafe void OnKickOffline(void* data)
    {
        TIMManagerImpl* self = (TIMManagerImpl*)data;
        if (self->onKickOffline != IntPtr.Zero)
        {
            ((delegate* unmanaged[Cdecl]<void>)self->onKickOffline)();
        }
    }

    /// <summary>
    /// Reads one part of a handle (0 text, 1 custom data, 2 custom ext, 3 report group, 4
    /// conversation peer, 5 sender) into a new NUL-terminated buffer that the caller deletes.
    /// </summary>
    internal static unsafe sbyte* ReadPart(void* handle, int part, uint* length)
    {
        // Two passes. The first, with a null buffer, asks for the length. Then *length + 1 bytes
        // are allocated and the getter is called again. For example, a first-pass length of 5
        // gives a 6-byte buffer, and the second call sees a capacity of 6. Any part value above 4
        // falls through to the sender getter.
        sbyte* buffer = null;
        while (true)
        {
            *length = buffer == null ? 0 : *length + 1;
            switch (part)
            {
                case 0: GetContent(handle, buffer, length); break;
                case 1: GetCustomElemData(handle, buffer, length); break;
                case 2: GetCustomElemExt(handle, buffer, length); break;
                case 3: GetGroupReportID(handle, buffer, length); break;
                case 4: GetConversationPeer(handle, buffer, length); break;
                default: GetMsgSender(handle, buffer, length); break;
            }
            // The loop always ends on its second pass, once a buffer exists.
            if (buffer != null)
            {
                return buffer;
            }
            // Pre-terminating the buffer keeps it a valid empty string if the getter writes
            // nothing.
            buffer = (sbyte*)@new(*length + 1);
            *buffer = 0;
        }
    }

    /// <summary>
    /// Hands each new message to the manager's slots: text and custom messages by conversation
    /// type (a custom element before the last one is the group head), whiteboard elements, and the
    /// group reports (member join or quit, group deleted).
    /// </summary>
    internal static unsafe void OnNewMessage(void** handles, uint count, void* data)
    {
        TIMManagerImpl* self = (TIMManagerImpl*)data;
        // A scratch length shared by most reads. Only the custom data read uses its value
        // afterwards.
        uint length;
        for (uint i = 0; i < count; i++)
        {
            void* message = handles[i];
            void* conversation = CreateConversation();
            GetConversationFromMsg(conversation, message);
            // Any conversation type other than C2C is treated as a group.
            bool c2c = GetConversationType(conversation) == TIMConversationType.kCnvC2C;
            // The peer and sender strings are read once per message, shared by all its elements,
            // and deleted after the element loop.
            sbyte* peer = ReadPart(conversation, 4, &length);
            DestroyConversation(conversation);
            sbyte* sender = ReadPart(message, 5, &length);
            // Head starts as an empty string, so the group text slot always receives a non-null
            // head.
            sbyte* head = (sbyte*)@new(1);
            *head = 0;
            int elemCount = GetElemCount(message);
            for (int e = 0; e < elemCount; e++)
            {
                void* elem = GetElem(message, e);
                TIMElemType type = GetElemType(elem);
                if (type == TIMElemType.kElemText)
                {
                    sbyte* text = ReadPart(elem, 0, &length);
                    if (c2c && self->onRecvC2CTextMsg != IntPtr.Zero)
                        ((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)self->onRecvC2CTextMsg)(sender, text);
                    else if (!c2c && self->onRecvGroupTextMsg != IntPtr.Zero)
                        ((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, sbyte*, sbyte*, void>)self->onRecvGroupTextMsg)(peer, sender, text, head);
                    delete(text);
                }
                else if (type == TIMElemType.kElemCustom)
                {
                    // The ext length is kept separate because length must still hold the custom
                    // data length for the whiteboard slot.
                    uint extLength;
                    sbyte* ext = ReadPart(elem, 2, &extLength);
                    sbyte* custom = ReadPart(elem, 1, &length);
                    // The ext must match the mark without its NUL, 10 bytes, and the loop stops at
                    // the first differing byte.
                    bool whiteBoard = extLength == WhiteBoardMark.Length - 1;
                    for (int k = 0; whiteBoard && k < extLength; k++)
                    {
                        whiteBoard = ext[k] == WhiteBoardMark[k];
                    }
                    delete(ext);
                    if (whiteBoard)
                    {
                        // Whiteboard elements go only to this slot, whether the conversation is
                        // C2C or group.
                        if (self->onRecvWhiteBoardData != IntPtr.Zero)
                            ((delegate* unmanaged[Cdecl]<sbyte*, uint, void>)self->onRecvWhiteBoardData)(custom, length);
                    }
                    else if (e + 1 < elemCount)
                    {
                        // A non-whiteboard custom element that is not the last one replaces the
                        // current head. Given elements [custom A, text T], T reaches the group
                        // text slot with head A. The C2C text slot never receives head.
                        delete(head);
                        head = custom;
                        // Skipping the delete below transfers ownership of custom to head.
                        continue;
                    }
                    else if (c2c && self->onRecvC2CCustomMsg != IntPtr.Zero)
                        ((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)self->onRecvC2CCustomMsg)(sender, custom);
                    else if (!c2c && self->onRecvGroupCustomMsg != IntPtr.Zero)
                        ((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, sbyte*, void>)self->onRecvGroupCustomMsg)(peer, sender, custom);
                    // Slots only borrow strings; every buffer is freed once its slot returns.
                    delete(custom);
                }
                else if (type == TIMElemType.kElemGroupReport)
                {
                    // A group-deleted report goes to onRecvGroupSystemMsg. Every other report type
                    // goes to onGroupChangeMessage with 0 for member join and 1 for anything else.
                    sbyte* groupId = ReadPart(elem, 3, &length);
                    _E_TIM_GROUP_SYSTEM_TYPE report = GetGroupReportType(elem);
                    if (report == _E_TIM_GROUP_SYSTEM_TYPE.kGroupDeleted && self->onRecvGroupSystemMsg != IntPtr.Zero)
                        ((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)self->onRecvGroupSystemMsg)(groupId, sender);
                    else if (report != _E_TIM_GROUP_SYSTEM_TYPE.kGroupDeleted && self->onGroupChangeMessage != IntPtr.Zero)
                        ((delegate* unmanaged[Cdecl]<int, sbyte*, sbyte*, void>)self->onGroupChangeMessage)(report == _E_TIM_GROUP_SYSTEM_TYPE.kGroupMemberJoin ? 0 : 1, groupId, sender);
                    delete(groupId);
                }
            }
            // Head is either the initial empty string or the last custom element it adopted.
            delete(head);
            delete(sender);
            delete(peer);
        }
    }
}
