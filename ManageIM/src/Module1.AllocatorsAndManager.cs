/*
 * Provides helper routines for container storage, for the error, path and value types of a JSON
 * reader, for a messaging manager, and for module start-up state. Many helpers only return their
 * argument or copy raw bytes with memmove. Element construction hands the copy to a per-type
 * routine and runs it only for non-null storage. Node helpers find a stored pair 16 bytes into a
 * node and compare it key first, then value. The manager zeroes its 60-byte object, initialises
 * the messaging library, sends text and custom messages by building, sending and destroying
 * message handles, and uninitialises the library when logout completes.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The AssignAllocator overloads return self and read nothing from other, so assigning one of
    /// these allocators to another copies no state.
    /// </summary>
    internal static unsafe std.nu* AssignAllocator(std.nu* self, std.nu* other)
    {
        return self;
    }
    internal static unsafe std.oa* AssignAllocator(std.oa* self, std.oa* other)
    {
        return self;
    }
    internal static unsafe std.nl* InitAllocator(std.nl* self)
    {
        return self;
    }
    internal static unsafe std.nw* AssignAllocator(std.nw* self, std.nw* other)
    {
        return self;
    }
    /// <summary>
    /// AllocatorsEqual returns true for any two arguments, so any two allocators of this type
    /// compare as equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocatorsEqual(std.dx* left, std.dx* right)
    {
        return true;
    }
    /// <summary>
    /// The Forward overloads return the pointer they receive unchanged and add no work; the
    /// argument keeps its exact pointer type.
    /// </summary>
    internal static unsafe sbyte** Forward(sbyte** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.dx* Forward(std.dx* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// CheckRange accepts a tag and does nothing with it.
    /// </summary>
    internal static void CheckRange(std.ia tag)
    {
    }
    internal static unsafe Json.StreamWriter** Forward(Json.StreamWriter** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// ConstructErrorInfo copies source into the storage at _Ptr through aou. A null _Ptr skips the
    /// copy but still sets the flag, so nothing is freed. If aou throws, constructed stays false
    /// and the finally block passes the storage address to the two-pointer delete before the
    /// exception continues outward.
    /// </summary>
    internal static unsafe void ConstructErrorInfo(std.mx* self, Json.OurReader.ErrorInfo* _Ptr, Json.OurReader.ErrorInfo* source)
    {
        // original keeps the storage address for the finally block, whether or not the copy runs.
        Json.OurReader.ErrorInfo* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                aou(_Ptr, source);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// DestroyErrorInfo passes the allocator and the element to clx, which performs the
    /// destruction.
    /// </summary>
    internal static unsafe void DestroyErrorInfo(std.mx* _Al, Json.OurReader.ErrorInfo* _Ptr)
    {
        clx(_Al, _Ptr);
    }
    /// <summary>
    /// Follows the guarded pattern of ConstructErrorInfo, with ape doing the copy.
    /// MoveConstructStructuredError below has the same body, so a move builds the element exactly
    /// as a copy does.
    /// </summary>
    internal static unsafe void ConstructStructuredError(std.nu* self, Json.OurReader.StructuredError* _Ptr, Json.OurReader.StructuredError* source)
    {
        Json.OurReader.StructuredError* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                ape(_Ptr, source);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }
    internal static unsafe void MoveConstructStructuredError(std.nu* self, Json.OurReader.StructuredError* _Ptr, Json.OurReader.StructuredError* source)
    {
        Json.OurReader.StructuredError* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                ape(_Ptr, source);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }
    internal static unsafe Json.CharReader** Forward(Json.CharReader** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Reader counterpart of the error-info constructor: ani copies into _Ptr, a null _Ptr copies
    /// nothing, and a throw from ani reaches the delete in finally.
    /// </summary>
    internal static unsafe void ConstructErrorInfo(std.nh* self, Json.Reader.ErrorInfo* _Ptr, Json.Reader.ErrorInfo* source)
    {
        Json.Reader.ErrorInfo* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                ani(_Ptr, source);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// DestroyErrorInfo for the Reader type hands the element to cly along with the allocator.
    /// </summary>
    internal static unsafe void DestroyErrorInfo(std.nh* _Al, Json.Reader.ErrorInfo* _Ptr)
    {
        cly(_Al, _Ptr);
    }
    /// <summary>
    /// ant backs both the copy and the move constructor of Reader.StructuredError, with the same
    /// null check and the same cleanup when ant throws.
    /// </summary>
    internal static unsafe void ConstructStructuredError(std.oa* self, Json.Reader.StructuredError* _Ptr, Json.Reader.StructuredError* source)
    {
        Json.Reader.StructuredError* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                ant(_Ptr, source);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }
    internal static unsafe void MoveConstructStructuredError(std.oa* self, Json.Reader.StructuredError* _Ptr, Json.Reader.StructuredError* source)
    {
        Json.Reader.StructuredError* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                ant(_Ptr, source);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// For PathArgument, auq does the work in both the copy and the move constructor, inside the
    /// same try/finally guard.
    /// </summary>
    internal static unsafe void ConstructPathArgument(std.od* self, Json.PathArgument* _Ptr, Json.PathArgument* source)
    {
        Json.PathArgument* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                auq(_Ptr, source);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }
    internal static unsafe void MoveConstructPathArgument(std.od* self, Json.PathArgument* _Ptr, Json.PathArgument* source)
    {
        Json.PathArgument* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
            }
            else
            {
                auq(_Ptr, source);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// PlacePathArgument calls czl only for non-null storage and has no try/finally, so a throw
    /// from czl propagates without reaching delete.
    /// </summary>
    internal static unsafe void PlacePathArgument(std.od* self, Json.PathArgument* _Ptr, Json.PathArgument* source)
    {
        if (_Ptr != null)
        {
            czl(_Ptr, source);
        }
    }
    /// <summary>
    /// The ConstructPointer overloads copy four bytes, read as an int, from source into _Ptr.
    /// source is read only when _Ptr is non-null; a null _Ptr leaves both untouched.
    /// </summary>
    internal static unsafe void ConstructPointer(std.oc* self, Json.PathArgument** _Ptr, Json.PathArgument** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }
    internal static unsafe Json.Value.CZString* Forward(Json.Value.CZString* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// InitKeyTuple stores the key pointer in the tuple's first word; GetKey and ForwardAsTuple use
    /// that same slot.
    /// </summary>
    internal static unsafe std.ow* InitKeyTuple(std.ow* self, Json.Value.CZString* key)
    {
        *(Json.Value.CZString**)self = key;
        return self;
    }
    internal static unsafe std.iw* InitEmptyTuple(std.iw* self)
    {
        return self;
    }
    /// <summary>
    /// EmplaceHint has cmd build a new node from the piecewise key and value tuples. cih then
    /// inserts it near the hint _Where, receiving both the node's stored pair and the node, and
    /// writes the outcome into result, which is returned.
    /// </summary>
    internal static unsafe std.ib* EmplaceHint(std.ij* self, std.ib* result, std.hs _Where, std.piecewise_construct_t* piecewise, std.ow* keyArgs, std.iw* valueArgs)
    {
        std.lu* node = cmd((std.lx*)self, piecewise, keyArgs, valueArgs);
        // The stored pair starts 16 bytes into the node; Dereference reads it at the same offset.
        cih(self, result, _Where, (std.jh*)((nint)node + 16), node);
        return result;
    }
    /// <summary>
    /// InitCompressedPair zeroes the four-byte words at offsets 0 and 4 of self and leaves
    /// everything past them as it was; the copied tag does not change what is written.
    /// </summary>
    internal static unsafe std.ni* InitCompressedPair(std.ni* self, std._One_then_variadic_args_t tag, std.ly* _Val1, std._One_then_variadic_args_t* innerTag, std.lw* allocator)
    {
        std._One_then_variadic_args_t tagCopy = *innerTag;
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// The DestroyPointer overloads have empty bodies; they leave the pointed-to storage as it is.
    /// </summary>
    internal static unsafe void DestroyPointer(std.mx* self, Json.OurReader.ErrorInfo** _Ptr) { }
    internal static unsafe std._Really_trivial_ptr_iterator_tag* GetIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, Json.OurReader.ErrorInfo*** first, Json.OurReader.ErrorInfo*** last)
    {
        return self;
    }
    /// <summary>
    /// MoveRange copies the raw bytes of [_First, _Last) to _Dest with memmove, so the two ranges
    /// may overlap. It returns the address just past the last byte written. Example: three 4-byte
    /// entries give byteCount 12 and a result of _Dest + 12. An empty range gives byteCount 0,
    /// copies nothing and returns _Dest.
    /// </summary>
    internal static unsafe Json.OurReader.ErrorInfo** MoveRange(Json.OurReader.ErrorInfo** _First, Json.OurReader.ErrorInfo** _Last, Json.OurReader.ErrorInfo** _Dest, std.mw* allocator, std._Really_trivial_ptr_iterator_tag category, std.ia tag)
    {
        // The byte count is the difference of the two addresses, so _Last must not precede _First;
        // otherwise the unsigned conversion produces a huge count.
        uint byteCount = (uint)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (Json.OurReader.ErrorInfo**)((int)byteCount + (nint)_Dest);
    }
    internal static unsafe void DestroyPointer(std.nz* self, Json.Value*** _Ptr) { }
    internal static unsafe void DestroyPointer(std.nz* self, Json.Value** _Ptr) { }
    internal static unsafe void ConstructPointer(std.nz* self, Json.Value** _Ptr, Json.Value** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }
    internal static unsafe void DestroyPointer(std.nh* self, Json.Reader.ErrorInfo** _Ptr) { }
    internal static unsafe std._Really_trivial_ptr_iterator_tag* GetIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, Json.Reader.ErrorInfo*** first, Json.Reader.ErrorInfo*** last)
    {
        return self;
    }
    /// <summary>
    /// Reader.ErrorInfo pointers move the same way: memmove over the byte span, then return the
    /// destination end.
    /// </summary>
    internal static unsafe Json.Reader.ErrorInfo** MoveRange(Json.Reader.ErrorInfo** _First, Json.Reader.ErrorInfo** _Last, Json.Reader.ErrorInfo** _Dest, std.nb* allocator, std._Really_trivial_ptr_iterator_tag category, std.ia tag)
    {
        uint byteCount = (uint)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (Json.Reader.ErrorInfo**)((int)byteCount + (nint)_Dest);
    }
    internal static unsafe std.ib* Forward(std.ib* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Move returns its argument unchanged, and StorePointer writes _Src into *_Dest and returns
    /// _Dest; the two together move a pointer by plain assignment.
    /// </summary>
    internal static unsafe Json.PathArgument** Move(Json.PathArgument** _Src)
    {
        return _Src;
    }
    /// <summary>
    /// Takes the same byte span and memmove as the other MoveRange overloads; the allocator
    /// argument plays no part in the copy.
    /// </summary>
    internal static unsafe Json.PathArgument** MoveRange(Json.PathArgument** _First, Json.PathArgument** _Last, Json.PathArgument** _Dest, std.mg* _Al)
    {
        uint byteCount = (uint)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (Json.PathArgument**)((int)byteCount + (nint)_Dest);
    }
    internal static unsafe Json.PathArgument*** StorePointer(Json.PathArgument*** _Dest, Json.PathArgument** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }
    internal static unsafe std.bl* Move(std.bl* _Src)
    {
        return _Src;
    }
    internal static unsafe std.bl** StorePointer(std.bl** _Dest, std.bl* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }
    internal static unsafe void DestroyPointer(std.dy* self, char** _Ptr) { }
    internal static unsafe void DestroyPointer(std.nr* self, std.ks** _Ptr) { }
    internal static unsafe void DestroyPointer(std.of* self, std._Container_proxy* _Ptr) { }
    internal static unsafe Json.OurReader.StructuredError* Move(Json.OurReader.StructuredError* _Src)
    {
        return _Src;
    }
    internal static unsafe Json.OurReader.StructuredError** StorePointer(Json.OurReader.StructuredError** _Dest, Json.OurReader.StructuredError* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }
    internal static unsafe std._Really_trivial_ptr_iterator_tag* GetIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, Json.Value**** first, Json.Value**** last)
    {
        return self;
    }
    /// <summary>
    /// Handles arrays of Json.Value** entries with the same byte-span memmove and returns _Dest
    /// plus the span.
    /// </summary>
    internal static unsafe Json.Value*** MoveRange(Json.Value*** _First, Json.Value*** _Last, Json.Value*** _Dest, std.nc* allocator, std._Really_trivial_ptr_iterator_tag category, std.ia tag)
    {
        uint byteCount = (uint)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (Json.Value***)((int)byteCount + (nint)_Dest);
    }
    internal static unsafe Json.Reader.StructuredError* Move(Json.Reader.StructuredError* _Src)
    {
        return _Src;
    }
    internal static unsafe Json.Reader.StructuredError** StorePointer(Json.Reader.StructuredError** _Dest, Json.Reader.StructuredError* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }
    internal static unsafe void DestroyPointer(std.nl* self, std.lu** _Ptr) { }
    internal static unsafe Json.PathArgument* Move(Json.PathArgument* _Src)
    {
        return _Src;
    }
    internal static unsafe Json.PathArgument** StorePointer(Json.PathArgument** _Dest, Json.PathArgument* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }
    internal static unsafe void ConstructPointer(std.dy* self, char** _Ptr, char** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }
    internal static unsafe void ConstructPointer(std.nr* self, std.ks** _Ptr, std.ks** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }
    internal static unsafe void ConstructPointer(std.nl* self, std.lu** _Ptr, std.lu** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }
    /// <summary>
    /// MaxSize returns a fixed constant whatever the allocator's state. The ka, mt and nr variants
    /// share one value, and the ij, lw and nl variants share another.
    /// </summary>
    internal static unsafe uint MaxSize(std.ka* self)
    {
        return 107374182;
    }
    /// <summary>
    /// FreeNode releases a 48-byte block through DeallocateBytes. The ku variant further down
    /// releases 40 bytes, so each variant must only receive nodes of its own size.
    /// </summary>
    internal static unsafe void FreeNode(std.lx* self, std.lu* _Pnode)
    {
        DeallocateBytes((void*)_Pnode, 1, 48);
    }
    internal static unsafe uint MaxSize(std.mt* self, std._Nil nil)
    {
        return 107374182;
    }
    /// <summary>
    /// GetAllocator reinterprets self as mt*, which means the allocator is read from the start of
    /// the container object.
    /// </summary>
    internal static unsafe std.mt* GetAllocator(std.ku* self)
    {
        return (std.mt*)self;
    }
    internal static unsafe std.mt* GetAllocator(std.ms* self)
    {
        return (std.mt*)self;
    }
    internal static unsafe uint TraitsMaxSize(std.nr* _Al)
    {
        return 107374182;
    }
    internal static unsafe uint MaxSize(std.nr* self)
    {
        return 107374182;
    }
    internal static unsafe std._Any_tag* InitAnyTag(std._Any_tag* self, std.ia* tag)
    {
        return self;
    }
    internal static unsafe std.hs* Forward(std.hs* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// ConvertAllocator returns self and reads nothing from _Right.
    /// </summary>
    internal static unsafe std.dk* ConvertAllocator(std.dk* self, std.dx* _Right)
    {
        return self;
    }
    /// <summary>
    /// BuyNode reinterprets self as ku and leaves it to cnh to create the node for _Val.
    /// </summary>
    internal static unsafe std.ks* BuyNode(std.ka* self, std._Nil nil, std.bl* _Val)
    {
        return cnh((std.ku*)self, _Val);
    }
    internal static unsafe std.ih* Forward(std.ih* _Arg)
    {
        return _Arg;
    }
    internal static unsafe bool* Forward(bool* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ih* ForwardConst(std.ih* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// RangesEqual copies the iterators into locals and lets coj compare the two ranges using
    /// _Pred.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RangesEqual(std.hs _First1, std.hs _Last1, std.hs _First2, std.ip* _Pred)
    {
        std.ir first2;
        std.ir last1 = _Last1;
        std.hs first1 = _First1;
        first2 = _First2;
        return coj(first1, last1, first2, _Pred);
    }
    /// <summary>
    /// ForwardAsTuple wraps a single key pointer by writing it into the tuple's first word, the
    /// same layout InitKeyTuple uses.
    /// </summary>
    internal static unsafe std.ow* ForwardAsTuple(std.ow* self, Json.Value.CZString* _This_arg)
    {
        *(Json.Value.CZString**)self = _This_arg;
        return self;
    }
    internal static unsafe std.piecewise_construct_t* Forward(std.piecewise_construct_t* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ow* Forward(std.ow* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.iw* Forward(std.iw* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ib* ForwardConst(std.ib* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std._One_then_variadic_args_t* Forward(std._One_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// This InitCompressedPair also zeroes only the words at offsets 0 and 4, ignoring the
    /// allocator pointer.
    /// </summary>
    internal static unsafe std.nj* InitCompressedPair(std.nj* self, std._One_then_variadic_args_t tag, std.lw* _Val1)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// CopyNode reinterprets self as lx and leaves it to cig to build a copy of the node holding
    /// _Val.
    /// </summary>
    internal static unsafe std.lu* CopyNode(std.ij* self, std.jh* _Val, std.ij._Copy_tag copyTag, std.an unused)
    {
        return cig((std.lx*)self, _Val);
    }
    /// <summary>
    /// CopyTrivial works like MoveRange: one memmove over the byte span, returning _Dest plus the
    /// number of bytes copied.
    /// </summary>
    internal static unsafe Json.OurReader.ErrorInfo** CopyTrivial(Json.OurReader.ErrorInfo** _First, Json.OurReader.ErrorInfo** _Last, Json.OurReader.ErrorInfo** _Dest)
    {
        uint byteCount = (uint)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (Json.OurReader.ErrorInfo**)((int)byteCount + (nint)_Dest);
    }
    internal static unsafe Json.Reader.ErrorInfo** CopyTrivial(Json.Reader.ErrorInfo** _First, Json.Reader.ErrorInfo** _Last, Json.Reader.ErrorInfo** _Dest)
    {
        uint byteCount = (uint)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (Json.Reader.ErrorInfo**)((int)byteCount + (nint)_Dest);
    }
    internal static unsafe std._Really_trivial_ptr_iterator_tag* GetIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, Json.PathArgument*** first, Json.PathArgument*** last)
    {
        return self;
    }
    internal static unsafe Json.PathArgument** MoveRange(Json.PathArgument** _First, Json.PathArgument** _Last, Json.PathArgument** _Dest, std.mg* allocator, std._Really_trivial_ptr_iterator_tag category, std.ia tag)
    {
        uint byteCount = (uint)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (Json.PathArgument**)((int)byteCount + (nint)_Dest);
    }
    internal static unsafe Json.Value*** CopyTrivial(Json.Value*** _First, Json.Value*** _Last, Json.Value*** _Dest)
    {
        uint byteCount = (uint)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (Json.Value***)((int)byteCount + (nint)_Dest);
    }
    /// <summary>
    /// Unwrap copies the iterator's first four bytes, its node pointer, into result.
    /// </summary>
    internal static unsafe std.ir* Unwrap(std.hs* self, std.ir* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    internal static unsafe std.lw* AssignAllocator(std.lw* self, std.lw* _Right)
    {
        return self;
    }
    internal static unsafe uint MaxSize(std.ij* self)
    {
        return 89478485;
    }
    internal static unsafe uint MaxSize(std.lw* self, std._Nil nil)
    {
        return 89478485;
    }
    internal static unsafe uint TraitsMaxSize(std.nl* _Al)
    {
        return 89478485;
    }
    internal static unsafe uint MaxSize(std.nl* self)
    {
        return 89478485;
    }
    internal static unsafe Json.OurReader.StructuredError* Forward(Json.OurReader.StructuredError* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Json.Reader.StructuredError* Forward(Json.Reader.StructuredError* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Json.PathArgument* Forward(Json.PathArgument* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// This RangesEqual variant ignores the two category tags and also hands the comparison to coj.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RangesEqual(std.ir _First1, std.ir _Last1, std.hs _First2, std.ip* _Pred, std.input_iterator_tag firstCategory, std.input_iterator_tag secondCategory)
    {
        std.ir first2 = _First2;
        return coj(_First1, _Last1, first2, _Pred);
    }
    /// <summary>
    /// ReturnNode hands back _Node as it received it.
    /// </summary>
    internal static unsafe std.lu* ReturnNode(std.ij* self, std.lu* _Node, std.jh* value)
    {
        return _Node;
    }
    internal static unsafe std.iw* InitEmptyTuple(std.iw* self, std._Exact_args_t tag)
    {
        return self;
    }
    internal static unsafe std.ox* InitKeyTuple(std.ox* self, Json.Value.CZString* _Arg)
    {
        *(Json.Value.CZString**)self = _Arg;
        return self;
    }
    internal static unsafe Json.PathArgument** CopyTrivial(Json.PathArgument** _First, Json.PathArgument** _Last, Json.PathArgument** _Dest)
    {
        uint byteCount = (uint)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (Json.PathArgument**)((int)byteCount + (nint)_Dest);
    }
    /// <summary>
    /// These ConstructStructuredError overloads call czj or czk only for non-null storage.
    /// TraitsConstructStructuredError and PlaceStructuredError below use the same routines with the
    /// same null check.
    /// </summary>
    internal static unsafe void ConstructStructuredError(std.kx* self, Json.OurReader.StructuredError* _Ptr, Json.OurReader.StructuredError* source)
    {
        if (_Ptr != null)
        {
            czj(_Ptr, source);
        }
    }
    internal static unsafe void ConstructStructuredError(std.lg* self, Json.Reader.StructuredError* _Ptr, Json.Reader.StructuredError* source)
    {
        if (_Ptr != null)
        {
            czk(_Ptr, source);
        }
    }
    internal static unsafe std.lw* Forward(std.lw* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// FreeNode for ku nodes releases 40 bytes, a different size from the lu nodes freed above.
    /// </summary>
    internal static unsafe void FreeNode(std.ku* self, std.ks* _Pnode)
    {
        DeallocateBytes((void*)_Pnode, 1, 40);
    }
    /// <summary>
    /// IteratorsDiffer and IteratorsEqual compare only the first four bytes, the node pointer, so
    /// two iterators are equal exactly when they point to the same node.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsDiffer(std.ir* self, std.ir* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.ir* self, std.ir* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }
    /// <summary>
    /// Dereference loads the node pointer stored in the iterator and returns the address 16 bytes
    /// into that node, where EmplaceHint placed the pair.
    /// </summary>
    internal static unsafe std.jh* Dereference(std.ir* self)
    {
        return (std.jh*)(*(byte**)self + 16);
    }
    /// <summary>
    /// CompareLess forwards to PairLess and does not use its comparator object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareLess(std.io* self, std.jh* _Left, std.jh* _Right)
    {
        return PairLess(_Left, _Right);
    }
    internal static unsafe Json.OurReader.StructuredError* ForwardConst(Json.OurReader.StructuredError* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void TraitsConstructStructuredError(std.nu* _Al, Json.OurReader.StructuredError* _Ptr, Json.OurReader.StructuredError* value)
    {
        if (_Ptr != null)
        {
            czj(_Ptr, value);
        }
    }
    internal static unsafe Json.Reader.StructuredError* ForwardConst(Json.Reader.StructuredError* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void TraitsConstructStructuredError(std.oa* _Al, Json.Reader.StructuredError* _Ptr, Json.Reader.StructuredError* value)
    {
        if (_Ptr != null)
        {
            czk(_Ptr, value);
        }
    }
    /// <summary>
    /// PairLess orders pairs by key with art first and breaks a key tie by comparing values with
    /// asj. Each value sits 8 bytes after its key. Example: if art(left, right) holds, the result
    /// is true at once. If art(right, left) holds, it is false. With equivalent keys, the result is
    /// asj(leftValue, rightValue).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairLess(std.jh* _Left, std.jh* _Right)
    {
        // Starting at true means the case where the left key precedes the right needs no further
        // work.
        bool result = true;
        if (!art((Json.Value.CZString*)_Left, (Json.Value.CZString*)_Right))
        {
            if (art((Json.Value.CZString*)_Right, (Json.Value.CZString*)_Left) || !asj((Json.Value*)((nint)_Left + 8), (Json.Value*)((nint)_Right + 8)))
            {
                result = false;
            }
        }
        return result;
    }
    internal static unsafe void PlaceStructuredError(std.nu* self, Json.OurReader.StructuredError* _Ptr, Json.OurReader.StructuredError* source)
    {
        if (_Ptr != null)
        {
            czj(_Ptr, source);
        }
    }
    internal static unsafe void PlaceStructuredError(std.oa* self, Json.Reader.StructuredError* _Ptr, Json.Reader.StructuredError* source)
    {
        if (_Ptr != null)
        {
            czk(_Ptr, source);
        }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareEqual(std.ip* self, std.jh* _Left, std.jh* _Right)
    {
        return PairEqual(_Left, _Right);
    }
    /// <summary>
    /// PairEqual compares keys with aru. Only when the keys match does asn compare the values 8
    /// bytes further on. Different keys give false without reading the values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairEqual(std.jh* _Left, std.jh* _Right)
    {
        bool result;
        if (aru((Json.Value.CZString*)_Left, (Json.Value.CZString*)_Right))
        {
            result = asn((Json.Value*)((nint)_Left + 8), (Json.Value*)((nint)_Right + 8));
        }
        else
        {
            result = false;
        }
        return result;
    }
    internal static unsafe std.ow* ForwardConst(std.ow* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Json.Value.CZString* GetKey(std.ow* _Tuple)
    {
        return *(Json.Value.CZString**)_Tuple;
    }
    /// <summary>
    /// OnCallback ignores its code, description and data.
    /// </summary>
    internal static unsafe void OnCallback(int code, sbyte* desc, void* data) { }
    /// <summary>
    /// ConstructManager writes 1 to the first word and zero to the fourteen words at offsets 4
    /// through 56, filling the 60 bytes that DeletingDestructor frees. It then calls TIMSetMode(1),
    /// TIMDisableStorage and TIMInit, in that order, before returning.
    /// </summary>
    internal static unsafe TIMManagerImpl* ConstructManager(TIMManagerImpl* self)
    {
        *(int*)self = 1;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        *(int*)((nint)self + 24) = 0;
        *(int*)((nint)self + 28) = 0;
        *(int*)((nint)self + 32) = 0;
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
        *(int*)((nint)self + 48) = 0;
        *(int*)((nint)self + 52) = 0;
        *(int*)((nint)self + 56) = 0;
        TIMSetMode(1);
        TIMDisableStorage();
        TIMInit();
        return self;
    }
    internal static unsafe void DestroyManager(TIMManagerImpl* self) { }
    /// <summary>
    /// Both logout callbacks call TIMUninit, so a successful logout and a failed one end the same
    /// way; the error code and description are ignored.
    /// </summary>
    internal static unsafe void OnLogoutSuccess(void* data)
    {
        TIMUninit();
    }
    internal static unsafe void OnLogoutError(int code, sbyte* desc, void* data)
    {
        TIMUninit();
    }
    /// <summary>
    /// SendC2CText builds a message with a single text element holding msg, sends it to dstUser as
    /// a C2C conversation, and then destroys first the element and then the message, so neither
    /// handle outlives the call.
    /// </summary>
    internal static unsafe void SendC2CText(TIMManagerImpl* self, sbyte* dstUser, sbyte* msg)
    {
        void* textElem;
        void* message = CreateTIMMessage();
        textElem = CreateMsgTextElem();
        SetContent(textElem, msg);
        AddElem(message, textElem);
        SendMessage(self, TIMConversationType.kCnvC2C, dstUser, message);
        DestroyElem(textElem);
        DestroyTIMMessage(message);
    }
    /// <summary>
    /// SendGroupText sends msg as a text element to groupId. When msgHead is non-null, a custom
    /// element holding the bytes of msgHead is added first, so the head comes before the text.
    /// </summary>
    internal static unsafe void SendGroupText(TIMManagerImpl* self, sbyte* groupId, sbyte* msg, sbyte* msgHead)
    {
        sbyte* cursor;
        void* message = CreateTIMMessage();
        void* headElem = null;
        void* textElem = CreateMsgTextElem();
        if (msgHead != null)
        {
            headElem = CreateCustomElemHandle();
            // The length is counted up to, but not including, the zero terminator. Example: "ab"
            // stops the cursor at offset 2, giving length 2; an empty string skips the loop and
            // gives length 0.
            cursor = msgHead;
            if (*msgHead != 0)
            {
                do
                {
                    cursor++;
                } while (*cursor != 0);
            }
            int headLength = (int)(cursor - msgHead);
            SetCustomElemData(headElem, msgHead, (uint)headLength);
            AddElem(message, headElem);
        }
        SetContent(textElem, msg);
        AddElem(message, textElem);
        SendMessage(self, TIMConversationType.kCnvGroup, groupId, message);
        DestroyElem(textElem);
        DestroyTIMMessage(message);
        // The head element is destroyed last, and only when it was created; otherwise headElem is
        // still null.
        if (msgHead != null)
        {
            DestroyElem(headElem);
        }
    }
    /// <summary>
    /// SendC2CCustom sends the bytes of msg, minus its terminator, as one custom element to
    /// dstUser. msg must be non-null because its first byte is read without a check.
    /// </summary>
    internal static unsafe void SendC2CCustom(TIMManagerImpl* self, sbyte* dstUser, sbyte* msg)
    {
        sbyte* cursor;
        void* customElem;
        void* message = CreateTIMMessage();

        customElem = CreateCustomElemHandle();
        cursor = msg;
        // Counts the length the same way as the head in SendGroupText, so an empty msg sends a
        // zero-length custom element.
        if (*msg != 0)
        {
            do
            {
                cursor++;
            } while (*cursor != 0);
        }
        int length = (int)(cursor - msg);
        SetCustomElemData(customElem, msg, (uint)length);
        AddElem(message, customElem);
        SendMessage(self, TIMConversationType.kCnvC2C, dstUser, message);
        DestroyElem(customElem);
        DestroyTIMMessage(message);
    }
    /// <summary>
    /// SendGroupCustom handles the optional head as SendGroupText does, then adds msg as a second
    /// custom element instead of as text. msg must be non-null; msgHead may be null.
    /// </summary>
    internal static unsafe void SendGroupCustom(TIMManagerImpl* self, sbyte* groupId, sbyte* msg, sbyte* msgHead)
    {
        sbyte* msgCursor;
        sbyte* headCursor;
        void* message = CreateTIMMessage();
        void* headElem = null;
        void* bodyElem = CreateCustomElemHandle();
        int bodyLength;
        if (msgHead != null)
        {
            headElem = CreateCustomElemHandle();
            headCursor = msgHead;
            if (*msgHead != 0)
            {
                do
                {
                    headCursor++;
                } while (*headCursor != 0);
            }
            int headLength = (int)(headCursor - msgHead);
            SetCustomElemData(headElem, msgHead, (uint)headLength);
            AddElem(message, headElem);
        }
        msgCursor = msg;
        if (*msg != 0)
        {
            do
            {
                msgCursor++;
            } while (*msgCursor != 0);
        }
        bodyLength = (int)(msgCursor - msg);
        SetCustomElemData(bodyElem, msg, (uint)bodyLength);
        AddElem(message, bodyElem);
        SendMessage(self, TIMConversationType.kCnvGroup, groupId, message);
        DestroyElem(bodyElem);
        DestroyTIMMessage(message);
        if (msgHead != null)
        {
            DestroyElem(headElem);
        }
    }
    /// <summary>
    /// DeletingDestructor frees the 60-byte object only when bit 0 of flags is set. Either way it
    /// returns self, so a caller that passes flags without that bit keeps the storage.
    /// </summary>
    internal static unsafe void* DeletingDestructor(TIMManagerImpl* self, uint flags)
    {
        if ((flags & 1) != 0)
        {
            delete(self, 60);
        }
        return self;
    }
    /// <summary>
    /// Count reads the duration's single 8-byte tick value; InitDuration stores *_Val into that
    /// same slot.
    /// </summary>
    internal static unsafe long Count(std.chrono.qe* self)
    {
        return *(long*)self;
    }
    internal static unsafe long Count(std.chrono.qf* self)
    {
        return *(long*)self;
    }
    internal static unsafe std.dx* GetAllocator(std.bl* self, std.dx* result)
    {
        return result;
    }
    internal static unsafe std.chrono.qe* InitDuration(std.chrono.qe* self, long* _Val)
    {
        *(long*)self = *_Val;
        return self;
    }
    /// <summary>
    /// GetBufferEnd returns the address 21 bytes past the start of _Array.
    /// </summary>
    internal static unsafe sbyte* GetBufferEnd(a.eh* _Array)
    {
        return (sbyte*)_Array + 21;
    }
    /// <summary>
    /// StringsDiffer returns true when bbs gives a nonzero result for the two strings.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringsDiffer(std.bl* _Left, sbyte* _Right)
    {
        return bbs(_Left, _Right) != 0;
    }
    /// <summary>
    /// FormatUnsigned writes the decimal digits of _UVal right to left, ending just before _RNext,
    /// and returns a pointer to the first digit. The caller needs room for up to 10 digits.
    /// Example: 305 writes '5' at _RNext-1, '0' at _RNext-2 and '3' at _RNext-3, and returns
    /// _RNext-3. Because the loop is do-while, 0 still writes a single '0'.
    /// </summary>
    internal static unsafe sbyte* FormatUnsigned(sbyte* _RNext, uint _UVal)
    {
        uint value = _UVal;
        do
        {
            _RNext--;
            uint quotient = value / 10;
            *_RNext = (sbyte)('0' + value - (nint)quotient * 10);
            value = quotient;
        } while (value != 0);
        return _RNext;
    }
    internal static unsafe std.chrono.qf* InitDuration(std.chrono.qf* self, long* _Val)
    {
        *(long*)self = *_Val;
        return self;
    }
    internal static unsafe sbyte* Move(sbyte* _Src)
    {
        return _Src;
    }
    /// <summary>
    /// These helpers throw the module-load exceptions, wrapping the primary and nested exceptions
    /// or the message; they never return normally.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }
    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }
    /// <summary>
    /// RegisterModuleUninitializer adds handler to the module uninitializer's list of handlers.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }
    /// <summary>
    /// FromGUID reads the native GUID layout in machine byte order: a 32-bit field at offset 0,
    /// 16-bit fields at offsets 4 and 6, and eight single bytes at offsets 8 through 15.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Guid FromGUID(_GUID* guid)
    {
        return new System.Guid(*(uint*)guid, *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
    }
    /// <summary>
    /// Returns true only when __scrt_native_dllmain_reason is above 1; the values 0 and 1 give
    /// false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static System.Boolean __scrt_is_safe_for_managed_code()
    {
        bool result;
        if (__scrt_native_dllmain_reason > 1)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }
    /// <summary>
    /// DoNothing passes a constant to GC.KeepAlive, returns 0 and ignores cookie.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int DoNothing(void* cookie)
    {
        GC.KeepAlive(Int32.MaxValue);
        return 0;
    }
    /// <summary>
    /// Since &amp;&amp; binds tighter than ||, this is true when crn() holds and afx is false, or
    /// when cro() holds, age is false and the native startup state is 0.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        return crn() && !afx || cro() && !age && (int)__scrt_current_native_startup_state == 0;
    }
    /// <summary>
    /// NeedsUninitialization reports the UninitializationNeeded flag as it stands.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsUninitialization()
    {
        return UninitializationNeeded;
    }
    /// <summary>
    /// The reset helpers each clear one piece of module start-up state: a counter to 0, the
    /// Initialized flag to false, or the progress to NotStarted.
    /// </summary>
    internal static void ResetModuleCounter()
    {
        ModuleCounter = 0;
    }
    internal static void ResetAppDomainCounter()
    {
        AppDomainCounter = 0;
    }
    internal static void ResetInitializedFlag()
    {
        Initialized = false;
    }
    internal static void ResetProgress()
    {
        InitializationProgress = CrtImplementationDetails.Progress.NotStarted;
    }
}
