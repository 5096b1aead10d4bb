/*
 * Binds managed code to native functions in four groups: the tim library's instant-messaging
 * exports for login, conversations, messages, elements, offline-push info and groups; C runtime
 * and C++ library exports from msvcrt and msvcp140; zlib compression entry points; and Win32 calls
 * from KERNEL32. Most tim objects cross the boundary as opaque void* handles that one export
 * creates and later exports read, fill, attach or destroy, so a caller threads the same handle
 * through a chain of calls. Strings and byte blocks travel as sbyte*, with an explicit uint length
 * where one is declared. Variable-size outputs use a caller buffer plus a length pointer. The
 * static fields sit at fixed addresses so native code can keep pointers to them across calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// No DllImport names a library for this method; MethodImplOptions.Unmanaged marks its body as
    /// native code, and PreserveSig keeps the signature exactly as declared. With
    /// _Init_thread_notify, _Init_thread_unlock and _Init_thread_wait it makes up the Microsoft C++
    /// runtime's guard for one-time initialization of local statics shared by threads. The order is
    /// to take the lock, wait while another thread is part-way through initializing, and then
    /// notify waiters and unlock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();
    /// <summary>
    /// Wakes threads blocked in _Init_thread_wait once an initializer has finished. If it ran
    /// before the guarded value was fully stored, a waiting thread could read a half-built static.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address for its whole lifetime, so
    /// native code can hold a pointer to the field instead of a copy of its value.
    /// </summary>
    [field: FixedAddressValueType]
    internal static CrtImplementationDetails.Progress afr;
    [field: FixedAddressValueType]
    internal static int AppDomainCounter;
    [field: FixedAddressValueType]
    internal static CrtImplementationDetails.Progress afu;
    [field: FixedAddressValueType]
    internal static int ModuleCounter;
    [field: FixedAddressValueType]
    internal static CrtImplementationDetails.Progress aga;
    [field: FixedAddressValueType]
    internal static bool Initialized;
    [field: FixedAddressValueType]
    internal static CrtImplementationDetails.Progress InitializationProgress;
    /// <summary>
    /// Blocks the calling thread for up to timeout while another thread finishes an initializer.
    /// MarshalAs U1 reads the native one-byte bool. Under the default four-byte BOOL marshaling,
    /// the three bytes above the real result would also be read and could turn false into true.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool _Init_thread_wait(uint timeout);
    /// <summary>
    /// Every tim import uses Cdecl, so the caller pops the arguments. Each also sets SetLastError,
    /// so the runtime saves the thread's last Win32 error right after the call, where
    /// Marshal.GetLastWin32Error can read it. The int result is a status whose meanings the native
    /// library defines, so check it before making calls that depend on initialization.
    /// </summary>
    [DllImport("tim", EntryPoint = "TIMInit", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern int TIMInit();
    /// <summary>
    /// Returns an int status, in the same form as TIMInit.
    /// </summary>
    [DllImport("tim", EntryPoint = "TIMUninit", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern int TIMUninit();
    /// <summary>
    /// Takes no arguments and returns nothing, so the caller cannot see from the call whether it
    /// took effect.
    /// </summary>
    [DllImport("tim", EntryPoint = "TIMDisableStorage", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void TIMDisableStorage();
    /// <summary>
    /// No enum type restricts mode in C#, so the native library alone decides which values it
    /// accepts.
    /// </summary>
    [DllImport("tim", EntryPoint = "TIMSetMode", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void TIMSetMode(int mode);
    /// <summary>
    /// user and callback are raw struct pointers, which the runtime passes through without copying
    /// or marshaling. The caller must therefore supply native memory or addresses fixed with a
    /// fixed statement. userSig carries no length, so the native side has to find its end by
    /// itself. sdkAppId is a plain 32-bit integer.
    /// </summary>
    [DllImport("tim", EntryPoint = "TIMLogin", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TIMLogin(int sdkAppId, _TIMUser_c* user, sbyte* userSig, _TIMCallBack_c* callback);
    /// <summary>
    /// Returns void, so the outcome of the logout can only come back through the callback struct.
    /// </summary>
    [DllImport("tim", EntryPoint = "TIMLogout", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TIMLogout(_TIMCallBack_c* callback);
    /// <summary>
    /// Only the pointer crosses the boundary, and no copy is made. The struct's address must stay
    /// valid for as long as the native library may call through it, so a struct on the managed
    /// stack or in movable memory does not qualify.
    /// </summary>
    [DllImport("tim", EntryPoint = "TIMSetKickOfflineCallBack", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TIMSetKickOfflineCallBack(_TIMKickOfflineCallBack_c* callback);
    /// <summary>
    /// Delivers the file content through the _TIMGetMsgDataCallBack_c struct instead of a return
    /// value. The caller has results only once the native side invokes that callback, and elem must
    /// be an element handle that GetElemType reports as a file.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetFileFromFileElem", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetFileFromFileElem(void* elem, _TIMGetMsgDataCallBack_c* callback);
    /// <summary>
    /// Both handles are opaque. A message for it can be built with CreateTIMMessage, element
    /// handles and AddElem. A conversation comes from CreateConversation, filled in by
    /// TIMGetConversation or GetConversationFromMsg. Because the function returns void, success or
    /// failure arrives only through callback.
    /// </summary>
    [DllImport("tim", EntryPoint = "SendMsg", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SendMsg(void* conversation, void* message, _TIMCallBack_c* callback);
    /// <summary>
    /// Takes the handle and returns void, so no failure is visible to the caller. Once it has been
    /// passed here, the same pointer should not be handed to other exports.
    /// </summary>
    [DllImport("tim", EntryPoint = "DestroyConversation", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyConversation(void* conversation);
    /// <summary>
    /// Returns an opaque element handle that SetContent can fill and AddElem can attach to a
    /// message.
    /// </summary>
    [DllImport("tim", EntryPoint = "CreateMsgTextElem", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CreateMsgTextElem();
    /// <summary>
    /// There is no length parameter, unlike SetFileElemData and SetCustomElemData, so the native
    /// side finds the end of content by itself. The bytes are passed as they are, and the caller
    /// chooses their encoding.
    /// </summary>
    [DllImport("tim", EntryPoint = "SetContent", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetContent(void* elem, sbyte* content);
    /// <summary>
    /// Returns the number of elements in message as an int. GetElem takes its index against this
    /// count, so read the count before walking the elements.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetElemCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetElemCount(void* message);
    /// <summary>
    /// Returns an element handle for the given position. It is read through GetElemType and the
    /// type-specific getters, and the count from GetElemCount bounds index.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetElem", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetElem(void* message, int index);
    /// <summary>
    /// Returns TIMElemType, marshaled as the enum's underlying integer. Branching on it decides
    /// which reader applies to the element, for example GetFileFromFileElem or the GetGroupReport
    /// pair.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetElemType", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe TIMElemType GetElemType(void* elem);
    /// <summary>
    /// Returns an int status, whereas DestroyElem and DestroyConversation return void.
    /// </summary>
    [DllImport("tim", EntryPoint = "DestroyTIMMessage", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DestroyTIMMessage(void* message);
    [DllImport("tim", EntryPoint = "DestroyElem", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyElem(void* elem);
    /// <summary>
    /// Registers the struct the native side calls back through for messages. As with the other
    /// callback setters, only its address crosses, so that address must stay fixed.
    /// </summary>
    [DllImport("tim", EntryPoint = "TIMSetMessageCallBack", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TIMSetMessageCallBack(_TIMMessageCB_C* callback);
    /// <summary>
    /// Returns TIMConversationType, marshaled as the enum's underlying integer. Its values match
    /// the type argument that TIMGetConversation takes.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetConversationType", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe TIMConversationType GetConversationType(void* conversation);
    /// <summary>
    /// Writes the sender into a caller-owned buffer. length is passed by pointer, so the native
    /// side can both read the buffer's capacity and write back a size. The int result is a status
    /// and should be checked before the buffer's contents are trusted.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetMsgSender", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMsgSender(void* message, sbyte* buffer, uint* length);
    /// <summary>
    /// Returns an opaque file-element handle that the two SetFileElem calls below fill in before
    /// AddElem attaches it.
    /// </summary>
    [DllImport("tim", EntryPoint = "CreateFileElemHandle", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CreateFileElemHandle();
    /// <summary>
    /// The file name comes with an explicit byte count, so the native side reads exactly length
    /// bytes from fileName.
    /// </summary>
    [DllImport("tim", EntryPoint = "SetFileElemFileName", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFileElemFileName(void* elem, sbyte* fileName, uint length);
    /// <summary>
    /// The explicit length lets data contain zero bytes, which an API that searches for a
    /// terminator could not carry. Because length is a uint, one call can carry at most
    /// 4,294,967,295 bytes.
    /// </summary>
    [DllImport("tim", EntryPoint = "SetFileElemData", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFileElemData(void* elem, sbyte* data, uint length);
    /// <summary>
    /// Uses the same buffer and length-pointer pattern as GetMsgSender. info is an offline-info
    /// handle, for example one from CreateTIMTIMOfflineInfo that GetMsgOfflinePushInfo has filled
    /// from a message.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetExt4TIMTIMOfflineInfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetExt4TIMTIMOfflineInfo(void* info, sbyte* buffer, uint* length);
    /// <summary>
    /// The ext bytes come with an explicit length, so they may contain zero bytes.
    /// </summary>
    [DllImport("tim", EntryPoint = "SetExt4TIMTIMOfflineInfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetExt4TIMTIMOfflineInfo(void* info, sbyte* ext, uint length);
    /// <summary>
    /// Returns an opaque offline-info handle. GetMsgOfflinePushInfo and SetMsgOfflinePushInfo take
    /// it as their second argument.
    /// </summary>
    [DllImport("tim", EntryPoint = "CreateTIMTIMOfflineInfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CreateTIMTIMOfflineInfo();
    /// <summary>
    /// Takes info as a destination instead of returning a new handle, so the caller must already
    /// hold one, for example from CreateTIMTIMOfflineInfo. The int result is a status.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetMsgOfflinePushInfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMsgOfflinePushInfo(void* message, void* info);
    /// <summary>
    /// Returns a one-byte bool marshaled with U1, in contrast to the int status of
    /// GetMsgOfflinePushInfo. Reading it as a four-byte BOOL could report success for a false
    /// result.
    /// </summary>
    [DllImport("tim", EntryPoint = "SetMsgOfflinePushInfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool SetMsgOfflinePushInfo(void* message, void* info);
    /// <summary>
    /// This call and the two group calls below take the group id as a byte string with no length.
    /// All three return void and report their outcome only through callback. reason is a second
    /// byte string passed the same way.
    /// </summary>
    [DllImport("tim", EntryPoint = "TIMApplyJoinGroup", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TIMApplyJoinGroup(sbyte* groupId, sbyte* reason, _TIMCallBack_c* callback);
    [DllImport("tim", EntryPoint = "TIMQuitGroup", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TIMQuitGroup(sbyte* groupId, _TIMCallBack_c* callback);
    [DllImport("tim", EntryPoint = "TIMDeleteGroup", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TIMDeleteGroup(sbyte* groupId, _TIMCallBack_c* callback);
    /// <summary>
    /// Returns an empty opaque conversation handle. TIMGetConversation or GetConversationFromMsg
    /// fills it before SendMsg can use it.
    /// </summary>
    [DllImport("tim", EntryPoint = "CreateConversation", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CreateConversation();
    /// <summary>
    /// Fills an existing handle instead of returning one, so CreateConversation must come first.
    /// type selects the kind of conversation, and peer is a byte string with no length. The int
    /// result is a status.
    /// </summary>
    [DllImport("tim", EntryPoint = "TIMGetConversation", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TIMGetConversation(void* conversation, TIMConversationType type, sbyte* peer);
    /// <summary>
    /// Returns an opaque custom-element handle. SetCustomElemData and SetCustomElemExt fill it, and
    /// AddElem attaches it.
    /// </summary>
    [DllImport("tim", EntryPoint = "CreateCustomElemHandle", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CreateCustomElemHandle();
    [DllImport("tim", EntryPoint = "CreateTIMMessage", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CreateTIMMessage();
    /// <summary>
    /// data comes with an explicit byte count, so it may contain zero bytes. The same holds for ext
    /// in SetCustomElemExt.
    /// </summary>
    [DllImport("tim", EntryPoint = "SetCustomElemData", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetCustomElemData(void* elem, sbyte* data, uint length);
    [DllImport("tim", EntryPoint = "SetCustomElemExt", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetCustomElemExt(void* elem, sbyte* ext, uint length);
    /// <summary>
    /// Uses the buffer and length-pointer pattern again, here on an element handle, and returns an
    /// int status.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetGroupReportID", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetGroupReportID(void* elem, sbyte* buffer, uint* length);
    /// <summary>
    /// Returns _E_TIM_GROUP_SYSTEM_TYPE, marshaled as the enum's underlying integer.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetGroupReportType", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _E_TIM_GROUP_SYSTEM_TYPE GetGroupReportType(void* elem);
    /// <summary>
    /// Attaches an element handle to a message handle. The int result is a status, so a message can
    /// be left without the element if the call fails.
    /// </summary>
    [DllImport("tim", EntryPoint = "AddElem", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddElem(void* message, void* elem);
    /// <summary>
    /// Copies the conversation's peer into a caller buffer, with the same length-pointer pattern as
    /// GetMsgSender.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetConversationPeer", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetConversationPeer(void* conversation, sbyte* buffer, uint* length);
    /// <summary>
    /// Fills the conversation handle from the message. As with TIMGetConversation, the handle must
    /// already exist, for example from CreateConversation.
    /// </summary>
    [DllImport("tim", EntryPoint = "GetConversationFromMsg", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetConversationFromMsg(void* conversation, void* message);
    /// <summary>
    /// Imported from msvcp140, and returns a 64-bit tick count as a long.
    /// </summary>
    [DllImport("msvcp140", EntryPoint = "_Xtime_get_ticks", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern long _Xtime_get_ticks();
    /// <summary>
    /// Uses StdCall to match the Win32 API. It suspends the calling thread for at least
    /// milliseconds; a value of 0 gives up the rest of the current time slice without a fixed wait.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint milliseconds);
    [DllImport("msvcrt", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* block);
    /// <summary>
    /// Unlike memcpy, memmove copies correctly when the source and destination ranges overlap. It
    /// returns destination, and count is a byte count held as a uint.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* destination, void* source, uint count);
    /// <summary>
    /// The character is converted to char before the search, and the terminating zero counts as
    /// part of text. Searching for 0 returns a pointer to the terminator, and any character not
    /// present returns null.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "strchr", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* strchr(sbyte* text, int character);
    /// <summary>
    /// Returns a pointer to the first byte in text that matches any byte in characters, or null if
    /// none matches. For text "a,b;c" and characters ",;" it points at the comma, at offset 1.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "strpbrk", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* strpbrk(sbyte* text, sbyte* characters);
    /// <summary>
    /// Calls the current C++ terminate handler, which by default calls abort. Neither of these two
    /// functions returns.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "terminate", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();
    /// <summary>
    /// Ends the process at once, without running functions registered for normal exit and without
    /// flushing C streams.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "abort", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void abort();
    /// <summary>
    /// Reports an invalid parameter through the C runtime's handler and does not return to the
    /// caller.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "_invalid_parameter_noinfo_noreturn", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();
    /// <summary>
    /// zlib's inflateInit2 entry point with the version and struct-size check exposed. version and
    /// streamSize let zlib confirm that the caller's z_stream_s layout matches its own. windowBits
    /// 8 to 15 expects a zlib header, a negative value reads raw deflate, and adding 16 expects
    /// gzip, so 31 reads gzip with a 32 KiB window.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int inflateInit2_(z_stream_s* stream, int windowBits, sbyte* version, int streamSize);
    /// <summary>
    /// Sets up compression. level runs from 0 to 9, with -1 for the default. method is 8 for
    /// deflate, and windowBits follows the same rule as for inflate, so 15 plus 16, or 31, writes a
    /// gzip wrapper. memLevel runs from 1 to 9, and a successful call must later be paired with
    /// deflateEnd.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int deflateInit2_(z_stream_s* stream, int level, int method, int windowBits, int memLevel, int strategy, sbyte* version, int streamSize);
    /// <summary>
    /// Returns an int size with no arguments. __CxxRegisterExceptionObject takes a storage pointer,
    /// and __CxxUnregisterExceptionObject takes the same storage together with the rethrow flag
    /// that __CxxDetectRethrow returns, so the storage is sized from this value before registering.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();
    [DllImport("msvcrt", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);
    [DllImport("msvcrt", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* exceptionPointers);
    [DllImport("msvcrt", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* storage, int rethrow);
    /// <summary>
    /// Decides from the exception pointers whether a C++ exception matches the catch described by
    /// type, adjectives and handler, and returns an int filter result.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* exceptionPointers, void* type, int adjectives, void* handler);
    [DllImport("msvcrt", EntryPoint = "cvb", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool cvb();
    /// <summary>
    /// Each call consumes next_in and fills next_out in the stream. Flush 0 (Z_NO_FLUSH) keeps
    /// buffering, and 4 (Z_FINISH) ends the stream. The caller repeats calls with Z_FINISH, giving
    /// fresh output space each time, until the result is 1 (Z_STREAM_END).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int deflate(z_stream_s* stream, int flush);
    /// <summary>
    /// Frees zlib's internal state for the stream. It is needed after any successful deflateInit2_,
    /// including when deflate failed part-way, or that state is never released.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int deflateEnd(z_stream_s* stream);
    /// <summary>
    /// Returns 1 (Z_STREAM_END) once a whole stream has been decoded, and 0 (Z_OK) while more input
    /// or output space is needed. -5 (Z_BUF_ERROR) means no progress was possible with the buffers
    /// given.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int inflate(z_stream_s* stream, int flush);
    /// <summary>
    /// Releases the state set up by inflateInit2_, which applies even if inflate stopped with an
    /// error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int inflateEnd(z_stream_s* stream);
    /// <summary>
    /// The @ lets the C# keyword new serve as the method name. The method is bound to malloc and
    /// has no SetLastError, so an allocation failure shows only as a null return. size is a uint,
    /// so one block is at most 4,294,967,295 bytes.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint size);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ctm(void* block, uint size);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* cuz(uint size);
    /// <summary>
    /// Both delete overloads bind to free. In this two-argument form, free reads only block; under
    /// Cdecl the caller pops the extra size argument itself, so the stack stays balanced.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* block, uint size);
    [DllImport("msvcrt", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* block);
    /// <summary>
    /// ThisCall passes stream as the object the native member acts on, in ECX on 32-bit x86. Every
    /// msvcp140 import below declared with ThisCall follows this rule, with its first parameter as
    /// that object.
    /// </summary>
    [DllImport("msvcp140", EntryPoint = "ctn", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ctn(std.ios_base* stream);
    /// <summary>
    /// Returns null when the allocation fails. malloc(0) may return either null or a unique
    /// pointer, and both results must still go to free.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* malloc(uint size);
    /// <summary>
    /// Sets the value that compiler-inserted stack buffer checks compare against. It must run
    /// before any function with such checks returns; otherwise those checks would compare against a
    /// value that was never set.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();
    /// <summary>
    /// A structured-exception filter that takes the exception pointers and returns an int
    /// disposition.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);
    /// <summary>
    /// Releases the exception held at the given location; __ExceptionPtrCopy fills destination so
    /// that it refers to the same exception as source.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "__ExceptionPtrDestroy", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* exception);
    [DllImport("msvcrt", EntryPoint = "__ExceptionPtrCopy", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* destination, void* source);
    /// <summary>
    /// __std_exception_copy copies source's message data into destination, and
    /// __std_exception_destroy releases what a data block owns. Each copied block therefore needs
    /// its own destroy.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "__std_exception_destroy", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* data);
    [DllImport("msvcrt", EntryPoint = "__std_exception_copy", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* source, __std_exception_data* destination);
    /// <summary>
    /// Raises a C++ exception built from exceptionObject and the type information in throwInfo,
    /// which is what catch matching uses. It uses StdCall and does not return normally.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);
    [DllImport("msvcp140", EntryPoint = "cto", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool cto(std.ios_base* stream);
    [DllImport("msvcp140", EntryPoint = "ctp", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ctp(std.ios_base* stream);
    /// <summary>
    /// Two overloads bind to the one export ctq, with one and two arguments after stream. The C#
    /// overload chosen decides how many arguments are pushed. ctr, cts, cuc and cuq below are
    /// declared the same way.
    /// </summary>
    [DllImport("msvcp140", EntryPoint = "ctq", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ctq(std.ios_base* stream, int flags);
    [DllImport("msvcp140", EntryPoint = "ctq", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ctq(std.ios_base* stream, int flags, int mask);
    [DllImport("msvcp140", EntryPoint = "ctr", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long ctr(std.ios_base* stream);
    [DllImport("msvcp140", EntryPoint = "ctr", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long ctr(std.ios_base* stream, long value);
    [DllImport("msvcp140", EntryPoint = "cts", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.co* cts(std.co* stream, std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cts", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.co* cts(std.co* stream, int value);
    [DllImport("msvcp140", EntryPoint = "ctt", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ctt(std.co* stream);
    [DllImport("msvcp140", EntryPoint = "ctu", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.cq* ctu(std.cq* stream, double* value);
    [DllImport("msvcp140", EntryPoint = "ctv", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ctv(std.cq* stream);
    [DllImport("msvcp140", EntryPoint = "ctw", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ctw(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "ctx", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.cr* ctx(std.ct* stream);
    [DllImport("msvcp140", EntryPoint = "cty", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cty(std.ct* stream);
    [DllImport("msvcp140", EntryPoint = "ctz", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.co* ctz(std.co* stream, std.cr* buffer, [MarshalAs(UnmanagedType.U1)] bool isStandard, int flags);
    [DllImport("msvcp140", EntryPoint = "cua", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.cq* cua(std.cq* stream, std.cr* buffer, [MarshalAs(UnmanagedType.U1)] bool isStandard, int flags);
    [DllImport("msvcp140", EntryPoint = "cub", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* cub(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cuc", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cuc(std.cr* buffer, sbyte* first, sbyte* next, sbyte* last);
    [DllImport("msvcp140", EntryPoint = "cuc", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cuc(std.cr* buffer, sbyte* first, sbyte* last);
    [DllImport("msvcp140", EntryPoint = "cud", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cud(std.cr* buffer, int offset);
    [DllImport("msvcp140", EntryPoint = "cue", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* cue(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cuf", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cuf(std.cr* buffer, sbyte* first, sbyte* next, sbyte* last);
    [DllImport("msvcp140", EntryPoint = "cug", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cug(std.cr* buffer, int offset);
    [DllImport("msvcp140", EntryPoint = "cuh", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* cuh(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cui", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* cui(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cuj", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* cuj(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cuk", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* cuk(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cul", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* cul(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cum", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int cum(std.cr* buffer, sbyte character);
    [DllImport("msvcp140", EntryPoint = "cun", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int cun(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cuo", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int cuo(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cup", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ct* cup(std.ct* stream);
    [DllImport("msvcp140", EntryPoint = "cuq", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte cuq(std.ct* stream);
    [DllImport("msvcp140", EntryPoint = "cur", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cur(std.ct* stream, int state, [MarshalAs(UnmanagedType.U1)] bool reraise);
    [DllImport("msvcp140", EntryPoint = "cus", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.co* cus(std.co* stream);
    [DllImport("msvcp140", EntryPoint = "cut", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cut(std.co* stream);
    [DllImport("msvcp140", EntryPoint = "cuu", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool cuu(std.cq* stream, [MarshalAs(UnmanagedType.U1)] bool noSkip);
    [DllImport("msvcp140", EntryPoint = "cuv", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int cuv(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cuw", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.cr* cuw(std.cr* buffer);
    [DllImport("msvcp140", EntryPoint = "cux", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.co* cux(std.ct* stream);
    [DllImport("msvcp140", EntryPoint = "cuy", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long cuy(std.cr* buffer, sbyte* data, long count);
    [DllImport("msvcp140", EntryPoint = "cuq", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte cuq(std.ct* stream, sbyte character);
    /// <summary>
    /// Returns the C runtime's stream for index 0, 1 or 2, which are stdin, stdout and stderr.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "__acrt_iob_func", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _iobuf* __acrt_iob_func(uint index);
    /// <summary>
    /// Returns the runtime-owned lconv for the current locale, for example its decimal_point
    /// string. A later call or a locale change may overwrite that struct, so copy any field that is
    /// needed.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "localeconv", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe lconv* localeconv();
    /// <summary>
    /// Splits value into parts with the same sign. It returns the fractional part and stores the
    /// integer part through integerPart, so 3.75 gives 0.75 and 3.0, and -3.75 gives -0.75 and
    /// -3.0.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "modf", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double modf(double value, double* integerPart);
    /// <summary>
    /// Classifies the double that value points to and returns the class as a short code.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "_dtest", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe short _dtest(double* value);
    /// <summary>
    /// Uses Cdecl rather than ThisCall, so position is an ordinary first argument.
    /// </summary>
    [DllImport("msvcp140", EntryPoint = "cva", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.op* cva(std.op* position, long offset);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();
    /// <summary>
    /// Bound to strstr. It returns a pointer to the first place where search occurs in text, or
    /// null if there is none. An empty search returns text itself.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "strstr", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* cvx(sbyte* text, sbyte* search);
    /// <summary>
    /// Runs the C runtime's exit processing, including registered exit functions and stream
    /// flushing, but leaves the process running.
    /// </summary>
    [DllImport("msvcrt", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();
    [field: FixedAddressValueType]
    internal static unsafe void* agq;
    [field: FixedAddressValueType]
    internal static int agr;
    /// <summary>
    /// __onexitbegin_app_domain and __onexitend_app_domain point into a table of parameterless
    /// native function pointers. Their pointer difference counts the slots between them, so an end
    /// that is 3 past begin spans three entries.
    /// </summary>
    [field: FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [field: FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    [field: FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Encodes pointer with a value secret to the process. Only DecodePointer in the same process
    /// turns the result back into a callable address. The ReliabilityContract states that the call
    /// succeeds and does not corrupt state, which allows it inside constrained execution regions.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer"), ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical, SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer(void* pointer);
    /// <summary>
    /// Undoes EncodePointer. Decoding a value that was never encoded yields an address that cannot
    /// be used.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer"), ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical, SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DecodePointer(void* pointer);
    /// <summary>
    /// Uses Cdecl rather than ThisCall, so message is an ordinary argument. ctk is declared the
    /// same way, and ctl takes no arguments.
    /// </summary>
    [DllImport("msvcp140", EntryPoint = "ctj", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ctj(sbyte* message);
    [DllImport("msvcp140", EntryPoint = "ctk", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ctk(sbyte* message);
    [DllImport("msvcp140", EntryPoint = "ctl", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void ctl();
}
