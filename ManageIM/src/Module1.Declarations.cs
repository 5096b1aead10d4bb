/*
 * Declares, in one part of the partial Module1 class, static state and a set of extern entry
 * points whose bodies are native code. Managed code can call them directly through raw pointers.
 * Each method is marked Unmanaged and PreserveSig, so arguments travel exactly as declared and the
 * native return value comes back unchanged, with no HRESULT-to-exception translation. Callers need
 * an unsafe context and must pass addresses that stay valid, and are not moved by the garbage
 * collector, for the whole native call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    // Native helpers the other files call that no job reaches.
    internal static int __scrt_native_dllmain_reason;
    /// <summary>
    /// Like the other statics here, this field starts at zero or false and exists once per
    /// application domain, shared by every part of the partial Module1 class.
    /// </summary>
    internal static int __scrt_current_native_startup_state;
    internal static bool UninitializationNeeded;
    /// <summary>
    /// These two flags are used as they stand; nothing in these declarations sets them.
    /// </summary>
    internal static bool afx;
    internal static bool age;
    /// <summary>
    /// With U1 marshalling the runtime reads a one-byte result and treats any nonzero byte as true.
    /// The default bool marshalling would read four bytes instead. SuppressUnmanagedCodeSecurity
    /// skips the per-call stack walk for unmanaged-code permission on runtimes that enforce code
    /// access security.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool crn();
    /// <summary>
    /// Same shape as crn: no arguments and a one-byte bool result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool cro();
    /// <summary>
    /// The method returns void, so any effect can only show up in memory reachable through the two
    /// pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void amo(Json.Reader* reader, Json.Reader.Token* token);
    /// <summary>
    /// Mirrors amo with OurReader types. The distinct pointer types stop a Reader token from being
    /// passed here at compile time.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void aoc(Json.OurReader* reader, Json.OurReader.Token* token);
    /// <summary>
    /// The int is copied by value. Only the three pointers give the native body memory it can
    /// change.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool anh(Json.Reader* reader, std.bl* message, Json.Reader.Token* token, int extra);
    /// <summary>
    /// Same parameter layout as anh, using the OurReader types.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool aot(Json.OurReader* reader, std.bl* message, Json.OurReader.Token* token, int extra);
    /// <summary>
    /// The enum argument crosses as its underlying integer value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ank(Json.Reader* reader, Json.Reader.TokenType skipUntilToken);
    /// <summary>
    /// OurReader counterpart of ank, with the same one-byte bool result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool aow(Json.OurReader* reader, Json.OurReader.TokenType skipUntilToken);
    /// <summary>
    /// Both pointers must address live ErrorInfo storage for the duration of the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ani(Json.Reader.ErrorInfo* self, Json.Reader.ErrorInfo* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void aou(Json.OurReader.ErrorInfo* self, Json.OurReader.ErrorInfo* other);
    /// <summary>
    /// Takes a self/other pair of StructuredError pointers, following the ErrorInfo pattern above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ant(Json.Reader.StructuredError* self, Json.Reader.StructuredError* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ape(Json.OurReader.StructuredError* self, Json.OurReader.StructuredError* other);
    /// <summary>
    /// Its parameter list matches ape exactly, and C# cannot overload on identical signatures, so
    /// the two entry points are told apart only by name.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void czj(Json.OurReader.StructuredError* self, Json.OurReader.StructuredError* other);
    /// <summary>
    /// Same signature as ant; callers choose between the two by name.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void czk(Json.Reader.StructuredError* self, Json.Reader.StructuredError* other);
    /// <summary>
    /// Same self/other pointer pattern, applied to PathArgument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void auq(Json.PathArgument* self, Json.PathArgument* other);
    /// <summary>
    /// Same signature as auq; only the name distinguishes it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void czl(Json.PathArgument* self, Json.PathArgument* other);
    /// <summary>
    /// The bool parameter also crosses as one byte. The size is unsigned, so an int must be cast
    /// explicitly, and a negative int would wrap to a large value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ait(std.bl* self, [MarshalAs(UnmanagedType.U1)] bool built, uint newSize);
    /// <summary>
    /// Two overloads share this name. C# picks between them by the type of the second argument: a
    /// std.bl pointer with offset and count, or an sbyte pointer with count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.bl* aix(std.bl* self, std.bl* right, uint offset, uint count);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.bl* aix(std.bl* self, sbyte* text, uint count);
    /// <summary>
    /// The argument order here is offset, then text, then count, which differs from the aix
    /// overload that takes text.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.bl* ccf(std.bl* self, uint offset, sbyte* text, uint count);
    /// <summary>
    /// Overloaded like aix. The right operand may be another std.bl pointer or an sbyte pointer,
    /// and the result is a plain int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int bbs(std.bl* left, std.bl* right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int bbs(std.bl* left, sbyte* right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bqp(std.bl* self, std.bl* right);
    /// <summary>
    /// Both the argument and the result are byte pointers; the length is passed separately as an
    /// unsigned count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* aqv(sbyte* value, uint length);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void arc(Json.Exception* self);
    /// <summary>
    /// This and the next three comparisons all return one-byte bools, so callers get true or false
    /// rather than a raw integer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool art(Json.Value.CZString* left, Json.Value.CZString* right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool aru(Json.Value.CZString* left, Json.Value.CZString* right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool asj(Json.Value* left, Json.Value* right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool asn(Json.Value* left, Json.Value* right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bch(std.iz* self);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bcf(std.jf* self);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Json.Value** bgf(std.kf* self);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bgt(std.ir* self);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bgu(std.ir* self);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Json.Value** bse(std.mn* self);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ks* btp(std.ku* self);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.lu* bug(std.lx* self);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void buo(std.kr* self);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cht(std.kr* self);
    /// <summary>
    /// The call returns void, so output can only come back by writing through the pointer named
    /// result. The caller must supply writable storage for it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bzo(std.ij* self, std.lz* result, Json.Value.CZString* key);
    /// <summary>
    /// Mixes a one-byte bool with a std._Nil struct passed by value, which is copied onto the call
    /// stack rather than referenced.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ccy(std.ka* self, std.om* result, [MarshalAs(UnmanagedType.U1)] bool multi, std.bl* value, std._Nil nil);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cem(std.jg* self, std.oq* result, Json.Value.CZString* key);
    /// <summary>
    /// Four pointers with an allocator last; the return type matches the first pointer's type. The
    /// three following declarations keep this same layout for other element types.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.bl* cfz(std.bl* first, std.bl* last, std.bl* dest, std.lk* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Json.OurReader.StructuredError* cgm(Json.OurReader.StructuredError* first, Json.OurReader.StructuredError* last, Json.OurReader.StructuredError* dest, std.kx* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Json.Reader.StructuredError* cgv(Json.Reader.StructuredError* first, Json.Reader.StructuredError* last, Json.Reader.StructuredError* dest, std.lg* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Json.PathArgument* cha(Json.PathArgument* first, Json.PathArgument* last, Json.PathArgument* dest, std.mc* allocator);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.lu* cig(std.lx* self, std.jh* value);
    /// <summary>
    /// The std.hs argument is passed by value, so the native side works on a copy of it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cih(std.ij* self, std.ib* result, std.hs where, std.jh* value, std.lu* node);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cjf(std.nw* allocator, std.bl* ptr, std.bl* value);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cjg(std.nw* allocator, std.bl* ptr, std.bl* value);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void clx(std.mx* allocator, Json.OurReader.ErrorInfo* ptr);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cly(std.nh* allocator, Json.Reader.ErrorInfo* ptr);
    /// <summary>
    /// The four pointer arguments must all be valid together. The piecewise tag is passed by
    /// address, not by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.lu* cmd(std.lx* self, std.piecewise_construct_t* piecewise, std.ow* keyArgs, std.iw* valueArgs);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ks* cnh(std.ku* self, std.bl* value);
    /// <summary>
    /// The three std.ir arguments are copied by value, so any change the native code makes to them
    /// is not seen by the caller. Only the predicate is passed by address.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool coj(std.ir first1, std.ir last1, std.ir first2, std.ip* pred);
    /// <summary>
    /// The delimiter is a signed byte, so a character code above 127 needs an unchecked cast to
    /// fit.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.cq* czg(std.cq* stream, std.bl* text, sbyte delimiter);
}
