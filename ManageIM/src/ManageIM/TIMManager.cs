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
            if ((((int)m_impl) != 0))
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
            if ((((int)m_impl) != 0)
                        && (sink != null))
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
                IntPtr tmp0 = Marshal.GetFunctionPointerForDelegate(_onRecvC2CTextMsg);
                m_impl->onRecvC2CTextMsg = tmp0;
                RecvGroupTextMsgDelegate _onRecvGroupTextMsg = new RecvGroupTextMsgDelegate(this.onRecvGroupTextMsg);
                m_recvGroupTextMsgDelegate = _onRecvGroupTextMsg;
                IntPtr tmp1 = Marshal.GetFunctionPointerForDelegate(_onRecvGroupTextMsg);
                m_impl->onRecvGroupTextMsg = tmp1;
                RecvC2CCustomMsgDelegate _onRecvC2CCustomMsg = new RecvC2CCustomMsgDelegate(this.onRecvC2CCustomMsg);
                m_recvC2CCustomMsgDelegate = _onRecvC2CCustomMsg;
                IntPtr tmp2 = Marshal.GetFunctionPointerForDelegate(_onRecvC2CCustomMsg);
                m_impl->onRecvC2CCustomMsg = tmp2;
                RecvGroupCustomMsgDelegate _onRecvGroupCustomMsg = new RecvGroupCustomMsgDelegate(this.onRecvGroupCustomMsg);
                m_recvGroupCustomMsgDelegate = _onRecvGroupCustomMsg;
                IntPtr tmp3 = Marshal.GetFunctionPointerForDelegate(_onRecvGroupCustomMsg);
                m_impl->onRecvGroupCustomMsg = tmp3;
                RecvGroupSystemMsgDelegate _onRecvGroupSystemMsg = new RecvGroupSystemMsgDelegate(this.onRecvGroupSystemMsg);
                m_recvGroupSystemMsgDelegate = _onRecvGroupSystemMsg;
                IntPtr tmp4 = Marshal.GetFunctionPointerForDelegate(_onRecvGroupSystemMsg);
                m_impl->onRecvGroupSystemMsg = tmp4;
            }
            else
            {
                // A null sink, or a zero m_impl, clears the handler; while m_impl is nonzero,
                // IntPtr.Zero is written into all five receive slots together.
                m_recvMsgCallback = null;
                if ((((int)m_impl) != 0))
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
            if ((((int)m_impl) != 0)
                        && (sink != null))
            {
                m_groupChangeCallback = sink;
                GroupChangeMessageDelegate tmp_onGroupChangeMessage = new GroupChangeMessageDelegate(this.onGroupChangeMessage);
                m_groupChangeMessageDelegate = tmp_onGroupChangeMessage;
                IntPtr tmp5 = Marshal.GetFunctionPointerForDelegate(tmp_onGroupChangeMessage);
                m_impl->onGroupChangeMessage = tmp5;
            }
            else
            {
                m_groupChangeCallback = null;
                if ((((int)m_impl) != 0))
                    m_impl->onGroupChangeMessage = IntPtr.Zero;
            }
        }

        /// 注册白板消息回调
        /// @param sink 回调接口实体
        public unsafe void setRecvWBDataCallBack(IMRecvWBDataCallback sink)
        {
            // A non-null sink installs onRecvWhiteBoardData. A null sink zeroes the slot and drops
            // the stored handler.
            if ((((int)m_impl) != 0)
                        && (sink != null))
            {
                m_recvWBDataCallback = sink;
                RecvWhiteBoardDataDelegate _onRecvWhiteBoardData = new RecvWhiteBoardDataDelegate(this.onRecvWhiteBoardData);
                m_recvWhiteBoardDataDelegate = _onRecvWhiteBoardData;
                IntPtr tmp6 = Marshal.GetFunctionPointerForDelegate(_onRecvWhiteBoardData);
                m_impl->onRecvWhiteBoardData = tmp6;
            }
            else
            {
                m_recvWBDataCallback = null;
                if ((((int)m_impl) != 0))
                    m_impl->onRecvWhiteBoardData = IntPtr.Zero;
            }
        }

        /// 注册发送消息回调
        /// @param sink 回调接口实体
        public unsafe void setSendMsgCallBack(IMSendMsgCallback sink)
        {
            // Send results for text and custom messages, both C2C and group, all come back through
            // the one onSendMsg slot installed here.
            if ((((int)m_impl) != 0)
                        && (sink != null))
            {
                m_sendMsgCallback = sink;
                SendMsgDelegate _onSendMsg = new SendMsgDelegate(this.onSendMsg);
                m_sendMsgDelegate = _onSendMsg;
                IntPtr tmp7 = Marshal.GetFunctionPointerForDelegate(_onSendMsg);
                m_impl->onSendMsg = tmp7;
            }
            else
            {
                m_sendMsgCallback = null;
                if ((((int)m_impl) != 0))
                    m_impl->onSendMsg = IntPtr.Zero;
            }
        }

        /// 注册发送白板内容回调
        /// @param sink 回调接口实体
        public unsafe void setSendWBDataCallBack(IMSendWBDataCallback sink)
        {
            // Whiteboard send results have their own slot and handler, separate from message send
            // results.
            if ((((int)m_impl) != 0)
                        && (sink != null))
            {
                m_sendWBDataCallback = sink;
                SendWBDataDelegate _onSendWBData = new SendWBDataDelegate(this.onSendWBData);
                m_sendWBDataDelegate = _onSendWBData;
                IntPtr tmp8 = Marshal.GetFunctionPointerForDelegate(_onSendWBData);
                m_impl->onSendWBData = tmp8;
            }
            else
            {
                m_sendWBDataCallback = null;
                if ((((int)m_impl) != 0))
                    m_impl->onSendWBData = IntPtr.Zero;
            }
        }

        /// 注册被踢回调
        /// @param sink 回调接口实体
        public unsafe void setKickOfflineCallBack(IMKickOfflineCallBack sink)
        {
            // A null sink clears the handler and zeroes the onKickOffline slot. A non-null sink
            // roots a fresh delegate before its pointer is written.
            if ((((int)m_impl) != 0)
                        && (sink != null))
            {
                m_kickOfflineCallBack = sink;
                KickOfflineDelegate _onKickOffline = new KickOfflineDelegate(this.onKickOffline);
                m_kickOfflineDelegate = _onKickOffline;
                IntPtr tmp9 = Marshal.GetFunctionPointerForDelegate(_onKickOffline);
                m_impl->onKickOffline = tmp9;
            }
            else
            {
                m_kickOfflineCallBack = null;
                if ((((int)m_impl) != 0))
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
            if ((((int)m_impl) != 0)
                        && (sink != null))
            {
                m_loginCallback = sink;
                LoginSuccessDelegate _onLoginSuccess = new LoginSuccessDelegate(this.onLoginSuccess);
                m_loginSuccessDelegate = _onLoginSuccess;
                m_impl->onLoginSuccess = Marshal.GetFunctionPointerForDelegate(_onLoginSuccess);
                LoginErrorDelegate _onLoginError = new LoginErrorDelegate(this.onLoginError);
                m_loginErrorDelegate = _onLoginError;
                m_impl->onLoginError = Marshal.GetFunctionPointerForDelegate(_onLoginError);
            }
            if ((((int)m_impl) != 0))
            {
                IntPtr p0 = Marshal.StringToHGlobalAnsi(accountType);
                IntPtr p1 = Marshal.StringToHGlobalAnsi(userID);
                IntPtr p2 = Marshal.StringToHGlobalAnsi(userSig);
                Module1.Login(m_impl, sdkAppID, (sbyte*)p0, (sbyte*)p1, (sbyte*)p2);
                Marshal.FreeHGlobal(p0);
                Marshal.FreeHGlobal(p1);
                Marshal.FreeHGlobal(p2);
            }
        }

        /// 服务器下线
        public unsafe void logout()
        {
            // m_impl is passed to Module1.Logout only while it is nonzero. Registered handlers and
            // slots are left as they are.
            if ((((int)m_impl) != 0))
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
            if ((((int)m_impl) != 0)
                        && (sink != null))
            {
                m_groupOptCallBack = sink;
                GroupOptSuccessDelegate _onGroupOptSuccess = new GroupOptSuccessDelegate(this.onGroupOptSuccess);
                m_groupOptSuccessDelegate = _onGroupOptSuccess;
                IntPtr tmp10 = Marshal.GetFunctionPointerForDelegate(_onGroupOptSuccess);
                m_impl->onGroupOptSuccess = tmp10;
                GroupOptErrorDelegate _onGroupOptError = new GroupOptErrorDelegate(this.onGroupOptError);
                m_groupOptErrorDelegate = _onGroupOptError;
                IntPtr tmp11 = Marshal.GetFunctionPointerForDelegate(_onGroupOptError);
                m_impl->onGroupOptError = tmp11;
            }
            // The native call is made even when sink is null, as long as m_impl is nonzero.
            if ((((int)m_impl) != 0))
            {
                // StringToHGlobalAnsi copies group_id into newly allocated unmanaged memory, using
                // the system ANSI code page. That copy is owned here and must be freed after the
                // call.
                IntPtr tmp12 = Marshal.StringToHGlobalAnsi(group_id);
                sbyte* p0 = ((sbyte*)(((void*)tmp12)));
                // The enum is passed as its underlying int, so the native side receives the
                // numeric value of opType.
                Module1.OpGroup(m_impl, ((int)opType), p0);
                IntPtr tmp13 = new System.IntPtr((void*)p0);
                // The copy is freed right after Module1.OpGroup returns. The native side may use the
                // pointer only during that call.
                Marshal.FreeHGlobal(tmp13);
            }
        }

        /// 发送c2c文本消息
        /// @param dstUser 对方id
        /// @param msg 内容
        public unsafe void sendC2CTextMsg(string dstUser, string msg)
        {
            // Both strings are copied to unmanaged memory, passed to Module1.SendC2CText, and then freed
            // in the same order they were allocated.
            if ((((int)m_impl) != 0))
            {
                IntPtr tmp14 = StringToHGlobalUTF8(dstUser);
                sbyte* p1 = ((sbyte*)(((void*)tmp14)));
                IntPtr tmp15 = StringToHGlobalUTF8(msg);
                sbyte* p2 = ((sbyte*)(((void*)tmp15)));
                // The send result, if any, arrives later through onSendMsg, which forwards it to
                // the handler set by setSendMsgCallBack.
                Module1.SendC2CText(m_impl, p1, p2);
                IntPtr tmp16 = new System.IntPtr((void*)p1);
                Marshal.FreeHGlobal(tmp16);
                IntPtr tmp17 = new System.IntPtr((void*)p2);
                Marshal.FreeHGlobal(tmp17);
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
            if ((((int)m_impl) != 0))
            {
                IntPtr tmp18 = StringToHGlobalUTF8(groupId);
                sbyte* p3 = ((sbyte*)(((void*)tmp18)));
                IntPtr tmp19 = StringToHGlobalUTF8(msg);
                sbyte* p4 = ((sbyte*)(((void*)tmp19)));
                IntPtr tmp20 = StringToHGlobalUTF8(msgHead);
                sbyte* p5 = ((sbyte*)(((void*)tmp20)));
                Module1.SendGroupText(m_impl, p3, p4, p5);
                IntPtr tmp21 = new System.IntPtr((void*)p3);
                Marshal.FreeHGlobal(tmp21);
                IntPtr tmp22 = new System.IntPtr((void*)p4);
                Marshal.FreeHGlobal(tmp22);
                IntPtr tmp23 = new System.IntPtr((void*)p5);
                Marshal.FreeHGlobal(tmp23);
            }
        }

        /// 发送c2c自定义消息
        /// @param dstUser 对方id
        /// @param msg 内容
        public unsafe void sendC2CCustomMsg(string dstUser, string msg)
        {
            // The flow matches sendC2CTextMsg but goes through Module1.SendC2CCustom. The two copied strings
            // live only for the duration of that call.
            if ((((int)m_impl) != 0))
            {
                IntPtr tmp24 = StringToHGlobalUTF8(dstUser);
                sbyte* p6 = ((sbyte*)(((void*)tmp24)));
                IntPtr tmp25 = StringToHGlobalUTF8(msg);
                sbyte* p7 = ((sbyte*)(((void*)tmp25)));
                Module1.SendC2CCustom(m_impl, p6, p7);
                IntPtr tmp26 = new System.IntPtr((void*)p6);
                Marshal.FreeHGlobal(tmp26);
                IntPtr tmp27 = new System.IntPtr((void*)p7);
                Marshal.FreeHGlobal(tmp27);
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
            if ((((int)m_impl) != 0))
            {
                IntPtr tmp28 = StringToHGlobalUTF8(groupId);
                sbyte* p8 = ((sbyte*)(((void*)tmp28)));
                IntPtr tmp29 = StringToHGlobalUTF8(msg);
                sbyte* p9 = ((sbyte*)(((void*)tmp29)));
                IntPtr tmp30 = StringToHGlobalUTF8(msgHead);
                sbyte* p10 = ((sbyte*)(((void*)tmp30)));
                Module1.SendGroupCustom(m_impl, p8, p9, p10);
                IntPtr tmp31 = new System.IntPtr((void*)p8);
                Marshal.FreeHGlobal(tmp31);
                IntPtr tmp32 = new System.IntPtr((void*)p9);
                Marshal.FreeHGlobal(tmp32);
                IntPtr tmp33 = new System.IntPtr((void*)p10);
                Marshal.FreeHGlobal(tmp33);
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
            if ((((int)m_impl) != 0))
            {
                IntPtr tmp34 = StringToHGlobalUTF8(groupId);
                sbyte* p11 = ((sbyte*)(((void*)tmp34)));
                IntPtr tmp35 = StringToHGlobalUTF8(data);
                sbyte* p12 = ((sbyte*)(((void*)tmp35)));
                // The result comes back through onSendWBData, not onSendMsg.
                Module1.SendWhiteBoardData(m_impl, p11, p12, length);
                IntPtr tmp36 = new System.IntPtr((void*)p11);
                Marshal.FreeHGlobal(tmp36);
                IntPtr tmp37 = new System.IntPtr((void*)p12);
                Marshal.FreeHGlobal(tmp37);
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
            if ((m_loginCallback != null))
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
            if ((m_loginCallback != null))
            {
                // Example: desc pointing at bytes 'b','a','d',0 stops the scan at offset 3, so
                // tmp39 is 3 and the string "bad" is built. A first byte of zero gives a length of
                // 0 and an empty string.
                sbyte* tmp38 = ((sbyte*)(desc));
                while ((((int)(*tmp38))
                            != 0))
                {
                    tmp38 = (tmp38 + 1);
                }
                // The length is measured in bytes, not characters. A multibyte UTF-8 character
                // counts once per byte here and decodes to fewer chars.
                int tmp39 = ((int)(tmp38 - ((sbyte*)(desc))));
                m_loginCallback.onLoginError(ec, new string(((sbyte*)(desc)), 0, tmp39, System.Text.Encoding.UTF8));
            }
        }

        /// <summary>
        /// Both arguments are measured and decoded before the handler runs, so the handler receives
        /// managed strings that no longer depend on the native buffers.
        /// </summary>
        private unsafe void onRecvC2CTextMsg(sbyte* userID, sbyte* msg)
        {
            if ((m_recvMsgCallback != null))
            {
                sbyte* tmp40 = ((sbyte*)(msg));
                while ((((int)(*tmp40))
                            != 0))
                {
                    tmp40 = (tmp40 + 1);
                }
                int tmp41 = ((int)(tmp40 - ((sbyte*)(msg))));
                sbyte* tmp42 = ((sbyte*)(userID));
                while ((((int)(*tmp42))
                            != 0))
                {
                    tmp42 = (tmp42 + 1);
                }
                int tmp43 = ((int)(tmp42 - ((sbyte*)(userID))));
                // Arguments are passed in the native order, userID then msg, even though msg was
                // measured first.
                m_recvMsgCallback.onRecvC2CTextMsg(new string(((sbyte*)(userID)), 0, tmp43, System.Text.Encoding.UTF8), new string(((sbyte*)(msg)), 0, tmp41, System.Text.Encoding.UTF8));
            }
        }

        /// <summary>
        /// Four terminators are scanned, one per argument, each separately. A missing terminator in
        /// any one of them would make its scan run past the buffer.
        /// </summary>
        private unsafe void onRecvGroupTextMsg(sbyte* groupID, sbyte* userID, sbyte* msg, sbyte* msgHead)
        {
            if ((m_recvMsgCallback != null))
            {
                sbyte* tmp44 = ((sbyte*)(msgHead));
                while ((((int)(*tmp44))
                            != 0))
                {
                    tmp44 = (tmp44 + 1);
                }
                int tmp45 = ((int)(tmp44 - ((sbyte*)(msgHead))));
                sbyte* tmp46 = ((sbyte*)(msg));
                while ((((int)(*tmp46))
                            != 0))
                {
                    tmp46 = (tmp46 + 1);
                }
                int tmp47 = ((int)(tmp46 - ((sbyte*)(msg))));
                sbyte* tmp48 = ((sbyte*)(userID));
                while ((((int)(*tmp48))
                            != 0))
                {
                    tmp48 = (tmp48 + 1);
                }
                int tmp49 = ((int)(tmp48 - ((sbyte*)(userID))));
                sbyte* tmp50 = ((sbyte*)(groupID));
                while ((((int)(*tmp50))
                            != 0))
                {
                    tmp50 = (tmp50 + 1);
                }
                int tmp51 = ((int)(tmp50 - ((sbyte*)(groupID))));
                // Strings go to the handler in the native order: group, user, message, head.
                m_recvMsgCallback.onRecvGroupTextMsg(new string(((sbyte*)(groupID)), 0, tmp51, System.Text.Encoding.UTF8), new string(((sbyte*)(userID)), 0, tmp49, System.Text.Encoding.UTF8), new string(((sbyte*)(msg)), 0, tmp47, System.Text.Encoding.UTF8), new string(((sbyte*)(msgHead)), 0, tmp45, System.Text.Encoding.UTF8));
            }
        }

        /// <summary>
        /// This is the same conversion as onRecvC2CTextMsg but forwards to onRecvC2CCustomMsg on
        /// the same receive handler.
        /// </summary>
        private unsafe void onRecvC2CCustomMsg(sbyte* userID, sbyte* msg)
        {
            if ((m_recvMsgCallback != null))
            {
                sbyte* tmp52 = ((sbyte*)(msg));
                while ((((int)(*tmp52))
                            != 0))
                {
                    tmp52 = (tmp52 + 1);
                }
                int tmp53 = ((int)(tmp52 - ((sbyte*)(msg))));
                sbyte* tmp54 = ((sbyte*)(userID));
                while ((((int)(*tmp54))
                            != 0))
                {
                    tmp54 = (tmp54 + 1);
                }
                int tmp55 = ((int)(tmp54 - ((sbyte*)(userID))));
                m_recvMsgCallback.onRecvC2CCustomMsg(new string(((sbyte*)(userID)), 0, tmp55, System.Text.Encoding.UTF8), new string(((sbyte*)(msg)), 0, tmp53, System.Text.Encoding.UTF8));
            }
        }

        /// <summary>
        /// The same handler object as the text callbacks receives custom group messages. There is
        /// no message head here, only three decoded strings.
        /// </summary>
        private unsafe void onRecvGroupCustomMsg(sbyte* groupID, sbyte* userID, sbyte* msg)
        {
            if ((m_recvMsgCallback != null))
            {
                sbyte* tmp56 = ((sbyte*)(msg));
                while ((((int)(*tmp56))
                            != 0))
                {
                    tmp56 = (tmp56 + 1);
                }
                int tmp57 = ((int)(tmp56 - ((sbyte*)(msg))));
                sbyte* tmp58 = ((sbyte*)(userID));
                while ((((int)(*tmp58))
                            != 0))
                {
                    tmp58 = (tmp58 + 1);
                }
                int tmp59 = ((int)(tmp58 - ((sbyte*)(userID))));
                sbyte* tmp60 = ((sbyte*)(groupID));
                while ((((int)(*tmp60))
                            != 0))
                {
                    tmp60 = (tmp60 + 1);
                }
                int tmp61 = ((int)(tmp60 - ((sbyte*)(groupID))));
                m_recvMsgCallback.onRecvGroupCustomMsg(new string(((sbyte*)(groupID)), 0, tmp61, System.Text.Encoding.UTF8), new string(((sbyte*)(userID)), 0, tmp59, System.Text.Encoding.UTF8), new string(((sbyte*)(msg)), 0, tmp57, System.Text.Encoding.UTF8));
            }
        }

        /// <summary>
        /// Group system messages carry no sender, so only the group ID and the text are decoded.
        /// </summary>
        private unsafe void onRecvGroupSystemMsg(sbyte* groupID, sbyte* msg)
        {
            if ((m_recvMsgCallback != null))
            {
                sbyte* tmp62 = ((sbyte*)(msg));
                while ((((int)(*tmp62))
                            != 0))
                {
                    tmp62 = (tmp62 + 1);
                }
                int tmp63 = ((int)(tmp62 - ((sbyte*)(msg))));
                sbyte* tmp64 = ((sbyte*)(groupID));
                while ((((int)(*tmp64))
                            != 0))
                {
                    tmp64 = (tmp64 + 1);
                }
                int tmp65 = ((int)(tmp64 - ((sbyte*)(groupID))));
                m_recvMsgCallback.onRecvGroupSystemMsg(new string(((sbyte*)(groupID)), 0, tmp65, System.Text.Encoding.UTF8), new string(((sbyte*)(msg)), 0, tmp63, System.Text.Encoding.UTF8));
            }
        }

        /// <summary>
        /// The int opType is cast straight to IMGroupOptType. A value with no named member in the
        /// enum still passes through unchanged as that numeric value.
        /// </summary>
        private unsafe void onGroupChangeMessage(int opType, sbyte* group_id, sbyte* user_id)
        {
            if ((m_groupChangeCallback != null))
            {
                sbyte* tmp66 = ((sbyte*)(user_id));
                while ((((int)(*tmp66))
                            != 0))
                {
                    tmp66 = (tmp66 + 1);
                }
                int tmp67 = ((int)(tmp66 - ((sbyte*)(user_id))));
                sbyte* tmp68 = ((sbyte*)(group_id));
                while ((((int)(*tmp68))
                            != 0))
                {
                    tmp68 = (tmp68 + 1);
                }
                int tmp69 = ((int)(tmp68 - ((sbyte*)(group_id))));
                m_groupChangeCallback.onGroupChangeMessage(((IMGroupOptType)(opType)), new string(((sbyte*)(group_id)), 0, tmp69, System.Text.Encoding.UTF8), new string(((sbyte*)(user_id)), 0, tmp67, System.Text.Encoding.UTF8));
            }
        }

        /// <summary>
        /// The shared m_groupOptCallBack receives the result, so the handler sees the operation
        /// type and group ID rather than any per-call context.
        /// </summary>
        private unsafe void onGroupOptSuccess(int opType, sbyte* group_id)
        {
            if ((m_groupOptCallBack != null))
            {
                sbyte* tmp70 = ((sbyte*)(group_id));
                while ((((int)(*tmp70))
                            != 0))
                {
                    tmp70 = (tmp70 + 1);
                }
                int tmp71 = ((int)(tmp70 - ((sbyte*)(group_id))));
                m_groupOptCallBack.onGroupOptSuccess(((IMGroupOptType)(opType)), new string(((sbyte*)(group_id)), 0, tmp71, System.Text.Encoding.UTF8));
            }
        }

        /// <summary>
        /// code is forwarded untouched, while desc and group_id are decoded as UTF-8 from their
        /// NUL-terminated bytes.
        /// </summary>
        private unsafe void onGroupOptError(int opType, sbyte* group_id, int code, sbyte* desc)
        {
            if ((m_groupOptCallBack != null))
            {
                sbyte* tmp72 = ((sbyte*)(desc));
                while ((((int)(*tmp72))
                            != 0))
                {
                    tmp72 = (tmp72 + 1);
                }
                int tmp73 = ((int)(tmp72 - ((sbyte*)(desc))));
                sbyte* tmp74 = ((sbyte*)(group_id));
                while ((((int)(*tmp74))
                            != 0))
                {
                    tmp74 = (tmp74 + 1);
                }
                int tmp75 = ((int)(tmp74 - ((sbyte*)(group_id))));
                m_groupOptCallBack.onGroupOptError(((IMGroupOptType)(opType)), new string(((sbyte*)(group_id)), 0, tmp75, System.Text.Encoding.UTF8), code, new string(((sbyte*)(desc)), 0, tmp73, System.Text.Encoding.UTF8));
            }
        }

        /// <summary>
        /// No terminator scan is done here. The pointer and count are handed over as an IntPtr and
        /// a uint, so zero bytes inside the data survive, and the bytes stay in native memory
        /// rather than being copied by this method.
        /// </summary>
        private unsafe void onRecvWhiteBoardData(sbyte* data, uint length)
        {
            if ((m_recvWBDataCallback != null))
            {
                IntPtr tmp76 = new System.IntPtr((void*)data);
                m_recvWBDataCallback.onRecvWhiteBoardData(tmp76, length);
            }
        }

        /// <summary>
        /// code and the decoded errMsg are forwarded together. An empty errMsg buffer arrives at
        /// the handler as an empty string.
        /// </summary>
        private unsafe void onSendMsg(int code, sbyte* errMsg)
        {
            if ((m_sendMsgCallback != null))
            {
                sbyte* tmp77 = ((sbyte*)(errMsg));
                while ((((int)(*tmp77))
                            != 0))
                {
                    tmp77 = (tmp77 + 1);
                }
                int tmp78 = ((int)(tmp77 - ((sbyte*)(errMsg))));
                m_sendMsgCallback.onSendMsg(code, new string(((sbyte*)(errMsg)), 0, tmp78, System.Text.Encoding.UTF8));
            }
        }

        /// <summary>
        /// This converts the error text exactly like onSendMsg but reports to the whiteboard send
        /// handler.
        /// </summary>
        private unsafe void onSendWBData(int code, sbyte* errMsg)
        {
            if ((m_sendWBDataCallback != null))
            {
                sbyte* tmp79 = ((sbyte*)(errMsg));
                while ((((int)(*tmp79))
                            != 0))
                {
                    tmp79 = (tmp79 + 1);
                }
                int tmp80 = ((int)(tmp79 - ((sbyte*)(errMsg))));
                m_sendWBDataCallback.onSendWBData(code, new string(((sbyte*)(errMsg)), 0, tmp80, System.Text.Encoding.UTF8));
            }
        }

        /// <summary>
        /// There are no arguments to convert. The method forwards only when a handler is
        /// registered.
        /// </summary>
        private void onKickOffline()
        {
            if ((m_kickOfflineCallBack != null))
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
            if ((disposing == true))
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
