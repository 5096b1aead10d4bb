// Helper types the decompiler names. Each is a plain struct with only what the code uses.

namespace Json
{
    /// <summary>
    /// Each of these structs declares no members, so only its name matters: Module1 uses them as
    /// pointer and parameter types and reaches any contents through casts to int*, long* or nint
    /// plus fixed byte offsets.
    /// </summary>
    internal struct CharReader { } internal struct Exception { } internal struct Features { }
    internal struct LogicError { } internal struct PathArgument { } internal struct RuntimeError { }
    internal struct StaticString { } internal struct StreamWriter { } internal struct ValueConstIterator { }
    internal struct ValueIterator { } internal struct ValueIteratorBase { }
    /// <summary>
    /// OurReader and Reader nest matching sets of empty types, which keeps them distinct, so
    /// Module1 overloads such as ConstructErrorInfo and MoveRange are chosen by which reader's
    /// ErrorInfo or StructuredError pointer is passed.
    /// </summary>
    internal struct OurReader
    {
        internal struct ErrorInfo { }
        internal struct StructuredError { }
        internal struct Token { }
        /// <summary>
        /// An enum with no members still has int as its underlying type, so any integer can be cast
        /// to it.
        /// </summary>
        internal enum TokenType { }
    }
    internal struct Reader
    {
        internal struct ErrorInfo { }
        internal struct StructuredError { }
        internal struct Token { }
        internal enum TokenType { }
    }
    /// <summary>
    /// PairLess and PairEqual read a CZString at offset 0 of a map pair and a Json.Value at offset
    /// 8; these empty declarations define no layout, so those offsets are its only record.
    /// </summary>
    internal struct Value
    {
        internal struct CZString
        {
            /// <summary>
            /// The members take the default values 0 for noDuplication and 1 for duplicate.
            /// </summary>
            internal enum DuplicationPolicy { noDuplication, duplicate }
        }
        internal struct CommentInfo { }
        internal struct ValueHolder { }
    }
}
namespace a
{
    /// <summary>
    /// GetBufferEnd treats an eh pointer as the start of a byte array and returns the address 21
    /// bytes past it.
    /// </summary>
    internal struct eh { } internal struct ej { }
}
namespace std
{
    /// <summary>
    /// These tag structs only decide which overload is chosen: InitCompressedPair and MoveRange
    /// accept them without letting them change the result.
    /// </summary>
    internal struct _Any_tag { } internal struct _Container_base0 { } internal struct _Container_proxy { }
    internal struct _Exact_args_t { } internal struct _Nil { } internal struct _One_then_variadic_args_t { }
    internal struct _Really_trivial_ptr_iterator_tag { } internal struct _Zero_then_variadic_args_t { }
    internal struct an { } internal struct bl { } internal struct bv { } internal struct cr { } internal struct ct { }
    internal struct da { } internal struct db { } internal struct de { } internal struct dk { } internal struct dp { }
    internal struct du { } internal struct dx { } internal struct dy { } internal struct hs { } internal struct ia { }
    internal struct ib { } internal struct ic { } internal struct ig { } internal struct ih { }
    internal struct input_iterator_tag { } internal struct io { } internal struct ios_base { } internal struct ip { }
    /// <summary>
    /// The conversion reinterprets the bytes of an hs as an ir with no checks, and RangesEqual uses
    /// it when it passes hs arguments where ir is expected.
    /// </summary>
    internal struct ir { public static unsafe implicit operator ir(hs v) => *(ir*)&v; } internal struct iw { } internal struct ja { } internal struct jb { } internal struct jc { }
    internal struct jd { } internal struct jg { } internal struct jh { } internal struct ji { } internal struct jj { }
    internal struct jk { } internal struct ka { } internal struct kb { } internal struct kd { } internal struct kf { }
    internal struct kg { } internal struct kh { } internal struct ki { } internal struct kj { } internal struct kn { }
    internal struct ko { } internal struct kp { } internal struct kq { } internal struct kr { } internal struct ks { }
    internal struct kt { } internal struct ku { } internal struct kv { } internal struct kw { } internal struct kx { }
    internal struct kz { } internal struct la { } internal struct le { } internal struct lf { } internal struct lg { }
    internal struct li { } internal struct lj { } internal struct lk { } internal struct ln { } internal struct lo { }
    internal struct ls { } internal struct lt { } internal struct lu { } internal struct lv { } internal struct lw { }
    internal struct lx { } internal struct ly { } internal struct lz { } internal struct ma { } internal struct mb { }
    internal struct mc { } internal struct me { } internal struct mf { } internal struct mg { } internal struct mi { }
    internal struct mj { } internal struct mk { } internal struct ml { } internal struct mm { } internal struct mn { }
    internal struct mp { } internal struct mq { } internal struct mr { } internal struct ms { } internal struct mt { }
    internal struct mu { } internal struct mv { } internal struct mw { } internal struct mx { } internal struct my { }
    internal struct mz { } internal struct na { } internal struct nb { } internal struct nc { } internal struct nd { }
    internal struct nh { } internal struct ni { } internal struct nj { } internal struct nl { } internal struct nm { }
    internal struct nn { } internal struct nq { } internal struct nr { } internal struct nt { } internal struct nu { }
    internal struct nw { } internal struct nx { } internal struct ny { } internal struct nz { } internal struct oa { }
    internal struct oc { } internal struct od { } internal struct of { } internal struct om { } internal struct oo { }
    internal struct op { } internal struct oq { } internal struct ow { } internal struct ox { }
    internal struct piecewise_construct_t { } internal struct _Container_base12 { } internal struct _Iterator_base0 { }
    internal struct _Iterator_base12 { } internal struct bk { } internal struct df { } internal struct exception_ptr { }
    internal struct iz { } internal struct jf { }
    internal struct dj
    {
        internal struct _Bxty { }
    }
    namespace chrono { internal struct qe { } internal struct qf { } }
    internal struct co
    {
        internal struct sentry { }
    }
    internal struct cq
    {
        internal struct sentry { }
    }
    internal struct di
    {
        internal struct _Bxty { }
    }
    internal struct ij
    {
        /// <summary>
        /// _Copy_tag appears only as a CopyNode parameter, and CopyNode ignores it, calling cig
        /// with just the tree and the value.
        /// </summary>
        internal struct _Copy_tag { }
    }
}
/// <summary>
/// _GUID declares no fields. FromGUID reads a uint at offset 0, two ushorts at 4 and 6, and single
/// bytes at 8 through 15, so those offsets alone fix its 16-byte layout.
/// </summary>
internal struct z_stream_s { } internal struct _iobuf { } internal struct lconv { } internal struct __std_exception_data { }
internal struct _s__ThrowInfo { } internal struct _EXCEPTION_POINTERS { } internal struct _GUID { }
