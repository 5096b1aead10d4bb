/*
 * Wraps a native messaging object reached through the pointer m_impl, so that managed code can
 * call into it and receive its callbacks. Outgoing calls copy each string argument to unmanaged
 * memory, pass the copies and m_impl to a Module1 function, then free the copies. Incoming traffic
 * goes the other way. Each setter stores a managed handler, wraps a private method in a delegate
 * held in a field, and writes that delegate's function pointer into a slot of m_impl. The native
 * side later calls the private method, which decodes NUL-terminated bytes as UTF-8 and forwards
 * the strings to the handler. The send, group and logout methods skip the native call when m_impl
 * is zero, and Dispose frees the native object and sets m_impl to zero.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ManageIM
{

    /// <summary>
    /// 协议栈回调类.<br/>
    /// </summary>
    public class TIMManager: System.IDisposable
    {
        // 需要转换的回调函数类型
        private delegate void LoginSuccessDelegate();
        /// <summary>
        /// Each delegate type matches a native callback slot. Native strings arrive as sbyte*
        /// pointers to NUL-terminated bytes, which the matching private on* method measures and
        /// decodes before it calls the managed handler.
        /// </summary>
        private unsafe delegate void LoginErrorDelegate(int ec, sbyte* desc);
        private unsafe delegate void RecvC2CTextMsgDelegate(sbyte* userID, sbyte* msg);
        private unsafe delegate void RecvGroupTextMsgDelegate(sbyte* groupID, sbyte* userID, sbyte* msg, sbyte* msgHead);
        private unsafe delegate void RecvC2CCustomMsgDelegate(sbyte* userID, sbyte* msg);
        private unsafe delegate void RecvGroupCustomMsgDelegate(sbyte* groupID, sbyte* userID, sbyte* msg);
        private unsafe delegate void RecvGroupSystemMsgDelegate(sbyte* groupID, sbyte* msg);
        private unsafe delegate void GroupChangeMessageDelegate(int opType, sbyte* group_id, sbyte* user_id);
        private unsafe delegate void GroupOptSuccessDelegate(int opType, sbyte* group_id);
        private unsafe delegate void GroupOptErrorDelegate(int opType, sbyte* group_id, int code, sbyte* desc);
        /// <summary>
        /// Unlike the other delegate types, this one carries an explicit byte count, because
        /// whiteboard data is forwarded as a raw pointer and is never scanned for a terminator.
        /// </summary>
        private unsafe delegate void RecvWhiteBoardDataDelegate(sbyte* data, uint length);
        /// <summary>
        /// SendMsgDelegate and SendWBDataDelegate have the same shape but stay separate types, so
        /// each is stored in its own field and installed in its own slot.
        /// </summary>
        private unsafe delegate void SendMsgDelegate(int code, sbyte* errMsg);
        private unsafe delegate void SendWBDataDelegate(int code, sbyte* errMsg);
        private delegate void KickOfflineDelegate();


        // 内部接口IntPtr
        private unsafe TIMManagerImpl* m_impl;
        // 回调函数实体(引用类型, 比如接口对象, 需要保证有个引用存在, 否则可能被垃圾回收)
        private IMLoginCallback        m_loginCallback;
        /// <summary>
        /// Each handler field is the target that one or more private on* methods forward to. A null
        /// field makes the matching on* method return without doing anything.
        /// </summary>
        private IMSendMsgCallback      m_sendMsgCallback;
        private IMGroupChangeCallback  m_groupChangeCallback;
        private IMSendWBDataCallback   m_sendWBDataCallback;
        private IMRecvMsgCallback      m_recvMsgCallback;
        private IMRecvWBDataCallback   m_recvWBDataCallback;
        /// <summary>
        /// opGroup replaces this single handler on every call that has a non-null sink. Success or
        /// error reports for an operation that is still pending therefore go to whichever sink was
        /// passed last.
        /// </summary>
        private IMGroupOptCallBack     m_groupOptCallBack;
        private IMKickOfflineCallBack  m_kickOfflineCallBack;
        // 回调函数指针(root by outer)
        private LoginSuccessDelegate    m_loginSuccessDelegate;
        /// <summary>
        /// Each delegate field holds the exact delegate whose function pointer was written into
        /// m_impl. Replacing the field lets the old delegate be collected, so the native slot must
        /// be overwritten in the same setter.
        /// </summary>
        private LoginErrorDelegate      m_loginErrorDelegate;
        private RecvC2CTextMsgDelegate  m_recvC2CTextMsgDelegate;
        private RecvGroupTextMsgDelegate m_recvGroupTextMsgDelegate;
        private RecvC2CCustomMsgDelegate m_recvC2CCustomMsgDelegate;
        private RecvGroupCustomMsgDelegate m_recvGroupCustomMsgDelegate;
        private RecvGroupSystemMsgDelegate m_recvGroupSystemMsgDelegate;
        private GroupChangeMessageDelegate m_groupChangeMessageDelegate;
        private GroupOptSuccessDelegate m_groupOptSuccessDelegate;
        private GroupOptErrorDelegate m_groupOptErrorDelegate;
        private RecvWhiteBoardDataDelegate m_recvWhiteBoardDataDelegate;
        private SendMsgDelegate          m_sendMsgDelegate;
        private SendWBDataDelegate       m_sendWBDataDelegate;
        private KickOfflineDelegate      m_kickOfflineDelegate;

        /// 创建内部接口
        public unsafe TIMManager()
        {
            // The slots are pointer-sized here, so the whole manager is zeroed, not only the 60
            // bytes ConstructManager writes; releaseImpl frees it the way it is made.
            m_impl = (TIMManagerImpl*)Module1.@new((uint)sizeof(TIMManagerImpl));
            *m_impl = default(TIMManagerImpl);
            Module1.ConstructManager(m_impl);
        }

        /// 释放内部接口
        private unsafe void releaseImpl()
        {
            // A zero pointer means the native object was never set or has already been released,
            // so repeated calls free nothing twice.
            if (m_impl != null)
            {
                // The native object is freed through Module1.delete. Afterwards, any function
                // pointers stored in its slots are gone with it.
                Module1.delete(m_impl, 60);
                // Setting the pointer to null makes the later checks against zero in logout,
                // opGroup and the send methods skip their native calls.
                m_impl = null;
            }
        }

        /// 注册消息回调
        /// @param sink 回调接口实体
        public unsafe void setRecvMsgCallBack(IMRecvMsgCallback sink)
        {
            // One handler serves five native slots: C2C text, group text, C2C custom, group custom
            // and group system messages. All five are installed together, so a single sink
            // receives every incoming message kind.
            if (m_impl != null && sink != null)
            {
                // The handler is stored first, so it is already in place when any of the five
                // private methods is first invoked.
                m_recvMsgCallback = sink;
                RecvC2CTextMsgDelegate _onRecvC2CTextMsg = new RecvC2CTextMsgDelegate(this.onRecvC2CTextMsg);
                // The delegate is kept in a field before its pointer is taken. A delegate that
                // nothing references could be garbage-collected while native code still holds its
                // function pointer.
                m_recvC2CTextMsgDelegate = _onRecvC2CTextMsg;
                // GetFunctionPointerForDelegate yields a pointer that stays callable only as long
                // as the delegate stays reachable, which is why every one of the five delegates
                // gets its own field.
                m_impl->onRecvC2CTextMsg = Marshal.GetFunctionPointerForDelegate(_onRecvC2CTextMsg);
                RecvGroupTextMsgDelegate _onRecvGroupTextMsg = new RecvGroupTextMsgDelegate(this.onRecvGroupTextMsg);
                m_recvGroupTextMsgDelegate = _onRecvGroupTextMsg;
                m_impl->onRecvGroupTextMsg = Marshal.GetFunctionPointerForDelegate(_onRecvGroupTextMsg);
                RecvC2CCustomMsgDelegate _onRecvC2CCustomMsg = new RecvC2CCustomMsgDelegate(this.onRecvC2CCustomMsg);
                m_recvC2CCustomMsgDelegate = _onRecvC2CCustomMsg;
                m_impl->onRecvC2CCustomMsg = Marshal.GetFunctionPointerForDelegate(_onRecvC2CCustomMsg);
                RecvGroupCustomMsgDelegate _onRecvGroupCustomMsg = new RecvGroupCustomMsgDelegate(this.onRecvGroupCustomMsg);
                m_recvGroupCustomMsgDelegate = _onRecvGroupCustomMsg;
                m_impl->onRecvGroupCustomMsg = Marshal.GetFunctionPointerForDelegate(_onRecvGroupCustomMsg);
                RecvGroupSystemMsgDelegate _onRecvGroupSystemMsg = new RecvGroupSystemMsgDelegate(this.onRecvGroupSystemMsg);
                m_recvGroupSystemMsgDelegate = _onRecvGroupSystemMsg;
                m_impl->onRecvGroupSystemMsg = Marshal.GetFunctionPointerForDelegate(_onRecvGroupSystemMsg);
            }
            else
            {
                // A null sink, or a zero m_impl, clears the handler; while m_impl is nonzero,
                // IntPtr.Zero is written into all five receive slots together.
                m_recvMsgCallback = null;
                if (m_impl != null)
                {
                    m_impl->onRecvC2CTextMsg = IntPtr.Zero;
                    m_impl->onRecvGroupTextMsg = IntPtr.Zero;
                    m_impl->onRecvC2CCustomMsg = IntPtr.Zero;
                    m_impl->onRecvGroupCustomMsg = IntPtr.Zero;
                    m_impl->onRecvGroupSystemMsg = IntPtr.Zero;
                }
            }
        }

        /// 注册加群请求回调
        /// @param sink 回调接口实体
        public unsafe void setGroupChangeCallBack(IMGroupChangeCallback sink)
        {
            // The pattern is the same as in setRecvMsgCallBack, but for one slot. A null sink
            // clears both the handler and the native onGroupChangeMessage slot.
            if (m_impl != null && sink != null)
            {
                m_groupChangeCallback = sink;
                GroupChangeMessageDelegate _onGroupChangeMessage = new GroupChangeMessageDelegate(this.onGroupChangeMessage);
                m_groupChangeMessageDelegate = _onGroupChangeMessage;
                m_impl->onGroupChangeMessage = Marshal.GetFunctionPointerForDelegate(_onGroupChangeMessage);
            }
            else
            {
                m_groupChangeCallback = null;
                if (m_impl != null)
                    m_impl->onGroupChangeMessage = IntPtr.Zero;
            }
        }

        /// 注册白板消息回调
        /// @param sink 回调接口实体
        public unsafe void setRecvWBDataCallBack(IMRecvWBDataCallback sink)
        {
            // A non-null sink installs onRecvWhiteBoardData. A null sink zeroes the slot and drops
            // the stored handler.
            if (m_impl != null && sink != null)
            {
                m_recvWBDataCallback = sink;
                RecvWhiteBoardDataDelegate _onRecvWhiteBoardData = new RecvWhiteBoardDataDelegate(this.onRecvWhiteBoardData);
                m_recvWhiteBoardDataDelegate = _onRecvWhiteBoardData;
                m_impl->onRecvWhiteBoardData = Marshal.GetFunctionPointerForDelegate(_onRecvWhiteBoardData);
            }
            else
            {
                m_recvWBDataCallback = null;
                if (m_impl != null)
                    m_impl->onRecvWhiteBoardData = IntPtr.Zero;
            }
        }

        /// 注册发送消息回调
        /// @param sink 回调接口实体
        public unsafe void setSendMsgCallBack(IMSendMsgCallback sink)
        {
            // Send results for text and custom messages, both C2C and group, all come back through
            // the one onSendMsg slot installed here.
            if (m_impl != null && sink != null)
            {
                m_sendMsgCallback = sink;
                SendMsgDelegate _onSendMsg = new SendMsgDelegate(this.onSendMsg);
                m_sendMsgDelegate = _onSendMsg;
                m_impl->onSendMsg = Marshal.GetFunctionPointerForDelegate(_onSendMsg);
            }
            else
            {
                m_sendMsgCallback = null;
                if (m_impl != null)
                    m_impl->onSendMsg = IntPtr.Zero;
            }
        }

        /// 注册发送白板内容回调
        /// @param sink 回调接口实体
        public unsafe void setSendWBDataCallBack(IMSendWBDataCallback sink)
        {
            // Whiteboard send results have their own slot and handler, separate from message send
            // results.
            if (m_impl != null && sink != null)
            {
                m_sendWBDataCallback = sink;
                SendWBDataDelegate _onSendWBData = new SendWBDataDelegate(this.onSendWBData);
                m_sendWBDataDelegate = _onSendWBData;
                m_impl->onSendWBData = Marshal.GetFunctionPointerForDelegate(_onSendWBData);
            }
            else
            {
                m_sendWBDataCallback = null;
                if (m_impl != null)
                    m_impl->onSendWBData = IntPtr.Zero;
            }
        }

        /// 注册被踢回调
        /// @param sink 回调接口实体
        public unsafe void setKickOfflineCallBack(IMKickOfflineCallBack sink)
        {
            // A null sink clears the handler and zeroes the onKickOffline slot. A non-null sink
            // roots a fresh delegate before its pointer is written.
            if (m_impl != null && sink != null)
            {
                m_kickOfflineCallBack = sink;
                KickOfflineDelegate _onKickOffline = new KickOfflineDelegate(this.onKickOffline);
                m_kickOfflineDelegate = _onKickOffline;
                m_impl->onKickOffline = Marshal.GetFunctionPointerForDelegate(_onKickOffline);
            }
            else
            {
                m_kickOfflineCallBack = null;
                if (m_impl != null)
                    m_impl->onKickOffline = IntPtr.Zero;
            }
        }

        /// 登录
        /// @param sdkAppID 应用id
        /// @param accountType 账号类型
        /// @param userID 用户id
        /// @param userSig 用户签名
        /// @param sink 登录回调接口
        public unsafe void login(int sdkAppID, string accountType, string userID, string userSig, IMLoginCallback sink)
        {
            if (m_impl != null && sink != null)
            {
                m_loginCallback = sink;
                LoginSuccessDelegate _onLoginSuccess = new LoginSuccessDelegate(this.onLoginSuccess);
                m_loginSuccessDelegate = _onLoginSuccess;
                m_impl->onLoginSuccess = Marshal.GetFunctionPointerForDelegate(_onLoginSuccess);
                LoginErrorDelegate _onLoginError = new LoginErrorDelegate(this.onLoginError);
                m_loginErrorDelegate = _onLoginError;
                m_impl->onLoginError = Marshal.GetFunctionPointerForDelegate(_onLoginError);
            }
            if (m_impl != null)
            {
                IntPtr nativeAccountType = Marshal.StringToHGlobalAnsi(accountType);
                IntPtr nativeUserID = Marshal.StringToHGlobalAnsi(userID);
                IntPtr nativeUserSig = Marshal.StringToHGlobalAnsi(userSig);
                Module1.Login(m_impl, sdkAppID, (sbyte*)nativeAccountType, (sbyte*)nativeUserID, (sbyte*)nativeUserSig);
                Marshal.FreeHGlobal(nativeAccountType);
                Marshal.FreeHGlobal(nativeUserID);
                Marshal.FreeHGlobal(nativeUserSig);
            }
        }

        /// 服务器下线
        public unsafe void logout()
        {
            // m_impl is passed to Module1.Logout only while it is nonzero. Registered handlers and
            // slots are left as they are.
            if (m_impl != null)
            {
                Module1.Logout(m_impl);
            }
        }

        /// 对群进行操作
        /// @param opType 操作类型
        /// @param group_id 群号
        /// @param sink 群操作回调接口
        public unsafe void opGroup(IMGroupOptType opType, string group_id, IMGroupOptCallBack sink)
        {
            // The success and error pointers are installed only for a non-null sink. With a null
            // sink the operation is still sent below, and any result goes to whatever handler an
            // earlier call left in place, or nowhere.
            if (m_impl != null && sink != null)
            {
                m_groupOptCallBack = sink;
                GroupOptSuccessDelegate _onGroupOptSuccess = new GroupOptSuccessDelegate(this.onGroupOptSuccess);
                m_groupOptSuccessDelegate = _onGroupOptSuccess;
                m_impl->onGroupOptSuccess = Marshal.GetFunctionPointerForDelegate(_onGroupOptSuccess);
                GroupOptErrorDelegate _onGroupOptError = new GroupOptErrorDelegate(this.onGroupOptError);
                m_groupOptErrorDelegate = _onGroupOptError;
                m_impl->onGroupOptError = Marshal.GetFunctionPointerForDelegate(_onGroupOptError);
            }
            // The native call is made even when sink is null, as long as m_impl is nonzero.
            if (m_impl != null)
            {
                // StringToHGlobalAnsi copies group_id into newly allocated unmanaged memory, using
                // the system ANSI code page. That copy is owned here and must be freed after the
                // call.
                IntPtr nativeGroupId = Marshal.StringToHGlobalAnsi(group_id);
                // The enum is passed as its underlying int, so the native side receives the
                // numeric value of opType.
                Module1.OpGroup(m_impl, (int)opType, (sbyte*)nativeGroupId);
                // The copy is freed right after Module1.OpGroup returns. The native side may use the
                // pointer only during that call.
                Marshal.FreeHGlobal(nativeGroupId);
            }
        }

        /// 发送c2c文本消息
        /// @param dstUser 对方id
        /// @param msg 内容
        public unsafe void sendC2CTextMsg(string dstUser, string msg)
        {
            // Both strings are copied to unmanaged memory, passed to Module1.SendC2CText, and then freed
            // in the same order they were allocated.
            if (m_impl != null)
            {
                IntPtr nativeDstUser = StringToHGlobalUTF8(dstUser);
                IntPtr nativeMsg = StringToHGlobalUTF8(msg);
                // The send result, if any, arrives later through onSendMsg, which forwards it to
                // the handler set by setSendMsgCallBack.
                Module1.SendC2CText(m_impl, (sbyte*)nativeDstUser, (sbyte*)nativeMsg);
                Marshal.FreeHGlobal(nativeDstUser);
                Marshal.FreeHGlobal(nativeMsg);
            }
        }

        /// 发送群文本消息
        /// @param groupId 群id
        /// @param msg 内容
        /// @param msgHead 消息头
        public unsafe void sendGroupTextMsg(string groupId, string msg, string msgHead)
        {
            // Three unmanaged copies are made and all three are freed after Module1.SendGroupText returns.
            // The result is reported through onSendMsg.
            if (m_impl != null)
            {
                IntPtr nativeGroupId = StringToHGlobalUTF8(groupId);
                IntPtr nativeMsg = StringToHGlobalUTF8(msg);
                IntPtr nativeMsgHead = StringToHGlobalUTF8(msgHead);
                Module1.SendGroupText(m_impl, (sbyte*)nativeGroupId, (sbyte*)nativeMsg, (sbyte*)nativeMsgHead);
                Marshal.FreeHGlobal(nativeGroupId);
                Marshal.FreeHGlobal(nativeMsg);
                Marshal.FreeHGlobal(nativeMsgHead);
            }
        }

        /// 发送c2c自定义消息
        /// @param dstUser 对方id
        /// @param msg 内容
        public unsafe void sendC2CCustomMsg(string dstUser, string msg)
        {
            // The flow matches sendC2CTextMsg but goes through Module1.SendC2CCustom. The two copied strings
            // live only for the duration of that call.
            if (m_impl != null)
            {
                IntPtr nativeDstUser = StringToHGlobalUTF8(dstUser);
                IntPtr nativeMsg = StringToHGlobalUTF8(msg);
                Module1.SendC2CCustom(m_impl, (sbyte*)nativeDstUser, (sbyte*)nativeMsg);
                Marshal.FreeHGlobal(nativeDstUser);
                Marshal.FreeHGlobal(nativeMsg);
            }
        }

        /// 发送群自定义消息
        /// @param groupId 群id
        /// @param msg 内容
        /// @param msgHead 消息头
        public unsafe void sendGroupCustomMsg(string groupId, string msg, string msgHead)
        {
            // The flow matches sendGroupTextMsg but goes through Module1.SendGroupCustom, with the same
            // allocate, call, free sequence for each of the three strings.
            if (m_impl != null)
            {
                IntPtr nativeGroupId = StringToHGlobalUTF8(groupId);
                IntPtr nativeMsg = StringToHGlobalUTF8(msg);
                IntPtr nativeMsgHead = StringToHGlobalUTF8(msgHead);
                Module1.SendGroupCustom(m_impl, (sbyte*)nativeGroupId, (sbyte*)nativeMsg, (sbyte*)nativeMsgHead);
                Marshal.FreeHGlobal(nativeGroupId);
                Marshal.FreeHGlobal(nativeMsg);
                Marshal.FreeHGlobal(nativeMsgHead);
            }
        }

        /// 发送白板内容
        /// @param groupId 群id
        /// @param data 内容
        /// @param length 内容长度
        public unsafe void sendWhiteBoardData(string groupId, string data, uint length)
        {
            // data is copied as a UTF-8 NUL-terminated string, and length is passed through
            // exactly as given. This method does not derive length from data.
            if (m_impl != null)
            {
                IntPtr nativeGroupId = StringToHGlobalUTF8(groupId);
                IntPtr nativeData = StringToHGlobalUTF8(data);
                // The result comes back through onSendWBData, not onSendMsg.
                Module1.SendWhiteBoardData(m_impl, (sbyte*)nativeGroupId, (sbyte*)nativeData, length);
                Marshal.FreeHGlobal(nativeGroupId);
                Marshal.FreeHGlobal(nativeData);
            }
        }

        /// Copies s to unmanaged memory as NUL-terminated UTF-8, the encoding the native side uses
        /// (the callbacks below decode UTF-8 too); a null s gives a zero pointer. Free it with
        /// Marshal.FreeHGlobal.
        private static IntPtr StringToHGlobalUTF8(string s)
        {
            if (s == null)
                return IntPtr.Zero;
            byte[] bytes = Encoding.UTF8.GetBytes(s + "\0");
            IntPtr p = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, p, bytes.Length);
            return p;
        }

        /// <summary>
        /// The method forwards only when m_loginCallback is non-null. Otherwise the native
        /// notification is ignored.
        /// </summary>
        private void onLoginSuccess()
        {
            if (m_loginCallback != null)
            {
                m_loginCallback.onLoginSuccess();
            }
        }

        /// <summary>
        /// The pattern shared by every string callback below: walk desc to its first zero byte,
        /// subtract the start pointer to get the byte count, then decode that many bytes as UTF-8.
        /// </summary>
        private unsafe void onLoginError(int ec, sbyte* desc)
        {
            if (m_loginCallback != null)
            {
                // Example: desc pointing at bytes 'b','a','d',0 stops the scan at offset 3, so
                // the length is 3 and the string "bad" is built. A first byte of zero gives a length of
                // 0 and an empty string.
                sbyte* descEnd = desc;
                while (*descEnd != 0)
                {
                    descEnd++;
                }
                // The length is measured in bytes, not characters. A multibyte UTF-8 character
                // counts once per byte here and decodes to fewer chars.
                m_loginCallback.onLoginError(ec, new string(desc, 0, (int)(descEnd - desc), Encoding.UTF8));
            }
        }

        /// <summary>
        /// Both arguments are measured and decoded before the handler runs, so the handler receives
        /// managed strings that no longer depend on the native buffers.
        /// </summary>
        private unsafe void onRecvC2CTextMsg(sbyte* userID, sbyte* msg)
        {
            if (m_recvMsgCallback != null)
            {
                sbyte* msgEnd = msg;
                while (*msgEnd != 0)
                {
                    msgEnd++;
                }
                sbyte* userIDEnd = userID;
                while (*userIDEnd != 0)
                {
                    userIDEnd++;
                }
                // Arguments are passed in the native order, userID then msg, even though msg was
                // measured first.
                m_recvMsgCallback.onRecvC2CTextMsg(new string(userID, 0, (int)(userIDEnd - userID), Encoding.UTF8), new string(msg, 0, (int)(msgEnd - msg), Encoding.UTF8));
            }
        }

        /// <summary>
        /// Four terminators are scanned, one per argument, each separately. A missing terminator in
        /// any one of them would make its scan run past the buffer.
        /// </summary>
        private unsafe void onRecvGroupTextMsg(sbyte* groupID, sbyte* userID, sbyte* msg, sbyte* msgHead)
        {
            if (m_recvMsgCallback != null)
            {
                sbyte* msgHeadEnd = msgHead;
                while (*msgHeadEnd != 0)
                {
                    msgHeadEnd++;
                }
                sbyte* msgEnd = msg;
                while (*msgEnd != 0)
                {
                    msgEnd++;
                }
                sbyte* userIDEnd = userID;
                while (*userIDEnd != 0)
                {
                    userIDEnd++;
                }
                sbyte* groupIDEnd = groupID;
                while (*groupIDEnd != 0)
                {
                    groupIDEnd++;
                }
                // Strings go to the handler in the native order: group, user, message, head.
                m_recvMsgCallback.onRecvGroupTextMsg(new string(groupID, 0, (int)(groupIDEnd - groupID), Encoding.UTF8), new string(userID, 0, (int)(userIDEnd - userID), Encoding.UTF8), new string(msg, 0, (int)(msgEnd - msg), Encoding.UTF8), new string(msgHead, 0, (int)(msgHeadEnd - msgHead), Encoding.UTF8));
            }
        }

        /// <summary>
        /// This is the same conversion as onRecvC2CTextMsg but forwards to onRecvC2CCustomMsg on
        /// the same receive handler.
        /// </summary>
        private unsafe void onRecvC2CCustomMsg(sbyte* userID, sbyte* msg)
        {
            if (m_recvMsgCallback != null)
            {
                sbyte* msgEnd = msg;
                while (*msgEnd != 0)
                {
                    msgEnd++;
                }
                sbyte* userIDEnd = userID;
                while (*userIDEnd != 0)
                {
                    userIDEnd++;
                }
                m_recvMsgCallback.onRecvC2CCustomMsg(new string(userID, 0, (int)(userIDEnd - userID), Encoding.UTF8), new string(msg, 0, (int)(msgEnd - msg), Encoding.UTF8));
            }
        }

        /// <summary>
        /// The same handler object as the text callbacks receives custom group messages. There is
        /// no message head here, only three decoded strings.
        /// </summary>
        private unsafe void onRecvGroupCustomMsg(sbyte* groupID, sbyte* userID, sbyte* msg)
        {
            if (m_recvMsgCallback != null)
            {
                sbyte* msgEnd = msg;
                while (*msgEnd != 0)
                {
                    msgEnd++;
                }
                sbyte* userIDEnd = userID;
                while (*userIDEnd != 0)
                {
                    userIDEnd++;
                }
                sbyte* groupIDEnd = groupID;
                while (*groupIDEnd != 0)
                {
                    groupIDEnd++;
                }
                m_recvMsgCallback.onRecvGroupCustomMsg(new string(groupID, 0, (int)(groupIDEnd - groupID), Encoding.UTF8), new string(userID, 0, (int)(userIDEnd - userID), Encoding.UTF8), new string(msg, 0, (int)(msgEnd - msg), Encoding.UTF8));
            }
        }

        /// <summary>
        /// Group system messages carry no sender, so only the group ID and the text are decoded.
        /// </summary>
        private unsafe void onRecvGroupSystemMsg(sbyte* groupID, sbyte* msg)
        {
            if (m_recvMsgCallback != null)
            {
                sbyte* msgEnd = msg;
                while (*msgEnd != 0)
                {
                    msgEnd++;
                }
                sbyte* groupIDEnd = groupID;
                while (*groupIDEnd != 0)
                {
                    groupIDEnd++;
                }
                m_recvMsgCallback.onRecvGroupSystemMsg(new string(groupID, 0, (int)(groupIDEnd - groupID), Encoding.UTF8), new string(msg, 0, (int)(msgEnd - msg), Encoding.UTF8));
            }
        }

        /// <summary>
        /// The int opType is cast straight to IMGroupOptType. A value with no named member in the
        /// enum still passes through unchanged as that numeric value.
        /// </summary>
        private unsafe void onGroupChangeMessage(int opType, sbyte* group_id, sbyte* user_id)
        {
            if (m_groupChangeCallback != null)
            {
                sbyte* userIdEnd = user_id;
                while (*userIdEnd != 0)
                {
                    userIdEnd++;
                }
                sbyte* groupIdEnd = group_id;
                while (*groupIdEnd != 0)
                {
                    groupIdEnd++;
                }
                m_groupChangeCallback.onGroupChangeMessage((IMGroupOptType)opType, new string(group_id, 0, (int)(groupIdEnd - group_id), Encoding.UTF8), new string(user_id, 0, (int)(userIdEnd - user_id), Encoding.UTF8));
            }
        }

        /// <summary>
        /// The shared m_groupOptCallBack receives the result, so the handler sees the operation
        /// type and group ID rather than any per-call context.
        /// </summary>
        private unsafe void onGroupOptSuccess(int opType, sbyte* group_id)
        {
            if (m_groupOptCallBack != null)
            {
                sbyte* groupIdEnd = group_id;
                while (*groupIdEnd != 0)
                {
                    groupIdEnd++;
                }
                m_groupOptCallBack.onGroupOptSuccess((IMGroupOptType)opType, new string(group_id, 0, (int)(groupIdEnd - group_id), Encoding.UTF8));
            }
        }

        /// <summary>
        /// code is forwarded untouched, while desc and group_id are decoded as UTF-8 from their
        /// NUL-terminated bytes.
        /// </summary>
        private unsafe void onGroupOptError(int opType, sbyte* group_id, int code, sbyte* desc)
        {
            if (m_groupOptCallBack != null)
            {
                sbyte* descEnd = desc;
                while (*descEnd != 0)
                {
                    descEnd++;
                }
                sbyte* groupIdEnd = group_id;
                while (*groupIdEnd != 0)
                {
                    groupIdEnd++;
                }
                m_groupOptCallBack.onGroupOptError((IMGroupOptType)opType, new string(group_id, 0, (int)(groupIdEnd - group_id), Encoding.UTF8), code, new string(desc, 0, (int)(descEnd - desc), Encoding.UTF8));
            }
        }

        /// <summary>
        /// No terminator scan is done here. The pointer and count are handed over as an IntPtr and
        /// a uint, so zero bytes inside the data survive, and the bytes stay in native memory
        /// rather than being copied by this method.
        /// </summary>
        private unsafe void onRecvWhiteBoardData(sbyte* data, uint length)
        {
            if (m_recvWBDataCallback != null)
            {
                m_recvWBDataCallback.onRecvWhiteBoardData((IntPtr)data, length);
            }
        }

        /// <summary>
        /// code and the decoded errMsg are forwarded together. An empty errMsg buffer arrives at
        /// the handler as an empty string.
        /// </summary>
        private unsafe void onSendMsg(int code, sbyte* errMsg)
        {
            if (m_sendMsgCallback != null)
            {
                sbyte* errMsgEnd = errMsg;
                while (*errMsgEnd != 0)
                {
                    errMsgEnd++;
                }
                m_sendMsgCallback.onSendMsg(code, new string(errMsg, 0, (int)(errMsgEnd - errMsg), Encoding.UTF8));
            }
        }

        /// <summary>
        /// This converts the error text exactly like onSendMsg but reports to the whiteboard send
        /// handler.
        /// </summary>
        private unsafe void onSendWBData(int code, sbyte* errMsg)
        {
            if (m_sendWBDataCallback != null)
            {
                sbyte* errMsgEnd = errMsg;
                while (*errMsgEnd != 0)
                {
                    errMsgEnd++;
                }
                m_sendWBDataCallback.onSendWBData(code, new string(errMsg, 0, (int)(errMsgEnd - errMsg), Encoding.UTF8));
            }
        }

        /// <summary>
        /// There are no arguments to convert. The method forwards only when a handler is
        /// registered.
        /// </summary>
        private void onKickOffline()
        {
            if (m_kickOfflineCallBack != null)
            {
                m_kickOfflineCallBack.onKickOffline();
            }
        }

        /// <summary>
        /// Only the disposing path releases the native object. A call with false does nothing, so
        /// the native object is never freed from a finalizer path.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // After releaseImpl, m_impl is zero, so a second Dispose finds nothing to free.
                releaseImpl();
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because the native object has already been released on
            // this path.
            System.GC.SuppressFinalize(this);
        }
    }
}
