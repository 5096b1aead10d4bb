/*
 * Low-level helpers over raw memory that back string buffers, allocators, iterators, a JSON reader
 * and a JSON value model, all reaching fields by fixed byte offsets through 32-bit pointer casts.
 * The string helpers read a layout with a length at offset 16 and a capacity at offset 20. A
 * capacity below 16 means the characters sit inline at offset 0, and a larger one means offset 0
 * holds a heap pointer. AllocateBytes and DeallocateBytes must be paired with the same count and
 * element size, since both choose the over-aligned path from the same 4096-byte threshold. The
 * reader helpers share a begin pointer at offset 64, an end pointer at 68 and a cursor at 72,
 * which ReadNumber advances and GetLocationLineAndColumn measures against.
 */
using System;
using System.Runtime.InteropServices;
using std;
using Json;

internal partial class Module1
{
	internal static unsafe void DestroyExceptionPtr(exception_ptr* d)
	{
		__ExceptionPtrDestroy(d);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe exception_ptr* CopyExceptionPtr(exception_ptr* d, exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(d, _Rhs);
		return d;
	}

	/// <summary>
	/// The size is ignored and the caller's storage is handed back unchanged, so construction
	/// happens in memory the caller already owns.
	/// </summary>
	internal static unsafe void* @new(uint _Size, void* _Where)
	{
		return _Where;
	}

	internal static unsafe uint CharLength(sbyte* _First)
	{
		uint result;
		// An empty string returns 0 without entering the loop, which would otherwise step past the
		// terminator before testing it.
		if (*_First == 0)
		{
			result = 0u;
		}
		else
		{
			sbyte* ptr = _First;
			do
			{
				ptr = (sbyte*)((nint)ptr + 1);
			}
			while (*ptr != 0);
			// The length is the distance from the start to the zero terminator, so "abc" gives 3.
			result = (uint)((nint)ptr - (nint)_First);
		}
		return result;
	}

	internal static unsafe sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		sbyte* result;
		// A zero count returns the destination directly and skips memmove, so neither pointer is
		// touched in that case.
		if (_Count == 0u)
		{
			result = _First1;
		}
		else
		{
			result = (sbyte*)memmove(_First1, _First2, _Count);
		}
		return result;
	}

	internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// The source is ignored, and the new container starts with a zeroed first word instead of the
	/// other one's.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe _Container_base12* InitContainerBase12(_Container_base12* d, _Container_base12* other)
	{
		*(int*)d = 0;
		return d;
	}

	/// <summary>
	/// Copies the parent's first word into the iterator only when a parent is given; with null the
	/// iterator is left as it was.
	/// </summary>
	internal static unsafe void AdoptContainer(_Iterator_base12* d, _Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)d = *(int*)_Parent;
		}
	}

	internal static unsafe void* AllocateBytes(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
	{
		// A zero count returns null without allocating, and the matching DeallocateBytes call then
		// takes the small path and passes that null to delete.
		if (_Count == 0u)
		{
			return null;
		}
		// Dividing instead of multiplying detects overflow of count times size before it happens;
		// with a size of 4, any count above 1073741823 goes to ctl.
		if (uint.MaxValue / _Sz < _Count)
		{
			ctl();
		}
		uint size = _Count * _Sz;
		void* ptr;
		// Blocks of at least 4096 bytes get 35 extra bytes, so the result can be moved up to a
		// 32-byte boundary while leaving 4 bytes below it for the raw address.
		if (_Try_aligned_allocation && size >= 4096u)
		{
			uint paddedSize = size + 35u;
			// A sum that wraps past uint.MaxValue comes out no larger than size, which is how
			// overflow of the padding is caught.
			if (paddedSize <= size)
			{
				ctl();
			}
			uint raw = (uint)@new(paddedSize);
			if (raw == 0u)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// Adding 35 and clearing the low five bits lands 4 to 35 bytes above raw. For example,
			// raw 0x1000 gives 0x1020 (32 above) and raw 0x101C gives 0x1020 (4 above).
			uint aligned = (raw + 35u) & 4294967264u;
			// The raw address is stored in the 4 bytes just below the aligned pointer, so
			// DeallocateBytes can recover the block that has to be freed.
			ptr = (void*)aligned;
			*(int*)((nint)ptr - 4) = (int)raw;
		}
		else
		{
			ptr = @new(size);
			if (ptr == null)
			{
				_invalid_parameter_noinfo_noreturn();
			}
		}
		return ptr;
	}

	internal static unsafe void DeallocateBytes(void* _Ptr, uint _Count, uint _Sz)
	{
		// Uses the same count-times-size product as AllocateBytes, and sends a product that would
		// overflow to _invalid_parameter_noinfo_noreturn.
		if (_Count > uint.MaxValue / _Sz)
		{
			_invalid_parameter_noinfo_noreturn();
		}
		// The large-block branch is chosen by size alone. It matches AllocateBytes only when that
		// call asked for aligned allocation, as AllocateChars always does.
		if (_Count * _Sz >= 4096u)
		{
			// An aligned block must have its low five bits clear.
			if (((nint)_Ptr & 31) != 0)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// Reads back the raw address stored 4 bytes below the pointer, then requires it to lie
			// 4 to 35 bytes below, the only range the alignment step can produce.
			uint raw = (uint)(*(int*)((nint)_Ptr - 4));
			if (raw >= (nuint)(nint)_Ptr)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			uint distance = (uint)((nint)_Ptr - (nint)raw);
			if (4u > distance)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			if (distance > 35u)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// From here on, delete receives the original block rather than the aligned interior
			// pointer.
			_Ptr = (void*)raw;
		}
		delete(_Ptr);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe bk* ConstructAllocator(bk* d, bk* other)
	{
		return d;
	}

	/// <summary>
	/// The length field at offset 16 is zero for an empty string.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStringEmpty(bl* d)
	{
		return *(int*)((nint)d + 16) == 0;
	}

	internal static unsafe uint StringLength(bl* d)
	{
		return (uint)(*(int*)((nint)d + 16));
	}

	internal static unsafe void Destroy(db* d)
	{
	}

	internal static unsafe void Destroy(df* d)
	{
	}

	internal static unsafe void Destroy(dj* d)
	{
	}

	internal static unsafe void Destroy(dj._Bxty* d)
	{
	}

	/// <summary>
	/// The source allocator is returned as the one to use for a copy; d and the tag play no part.
	/// </summary>
	internal static unsafe dk* SelectForCopy(dk* d, dk* other, _Nil unused)
	{
		return other;
	}

	internal static unsafe uint* GetSizeField(db* d)
	{
		return (uint*)((nint)d + 16);
	}

	internal static unsafe uint* GetSizeFieldConst(db* d)
	{
		return (uint*)((nint)d + 16);
	}

	/// <summary>
	/// The allocator is viewed at the object's own start, so the result is just d recast.
	/// </summary>
	internal static unsafe dk* GetAllocator(db* d)
	{
		return (dk*)d;
	}

	internal static unsafe dk* GetAllocatorConst(db* d)
	{
		return (dk*)d;
	}

	/// <summary>
	/// True only when _Ptr lies within [data, data + length), so a pointer to the terminator or
	/// into unused capacity gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsInside(bl* d, sbyte* _Ptr)
	{
		if (_Ptr != null)
		{
			uint capacity = (uint)(*(int*)((nint)d + 20));
			sbyte* ptr;
			// With capacity 16 or more the characters live at the heap address in the first word;
			// below that they sit inline starting at d.
			if (capacity >= 16u)
			{
				ptr = (sbyte*)(*(int*)d);
			}
			else
			{
				ptr = (sbyte*)d;
			}
			if ((nuint)(nint)_Ptr >= (nuint)(nint)ptr)
			{
				sbyte* ptr2;
				if (capacity >= 16u)
				{
					ptr2 = (sbyte*)(*(int*)d);
				}
				else
				{
					ptr2 = (sbyte*)d;
				}
				// For example, inline data at 0x100 with length 5 accepts 0x100 through 0x104 and
				// rejects 0x105.
				if ((nuint)(*(int*)((nint)d + 16) + (nint)ptr2) > (nuint)(nint)_Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Measures _Ptr up to its zero terminator exactly as CharLength does, then hands the pointer
	/// and that length to aix.
	/// </summary>
	internal static unsafe bl* AssignCString(bl* d, sbyte* _Ptr)
	{
		uint num;
		if (*_Ptr == 0)
		{
			num = 0u;
		}
		else
		{
			sbyte* ptr = _Ptr;
			do
			{
				ptr = (sbyte*)((nint)ptr + 1);
			}
			while (*ptr != 0);
			num = (uint)((nint)ptr - (nint)_Ptr);
		}
		return aix(d, _Ptr, num);
	}

	internal static unsafe void MoveAssignString(bl* d, bl* _Right)
	{
		// A small source is copied as length plus one bytes, so the terminator comes along,
		// because its inline buffer can't be handed over.
		if ((uint)(*(int*)((nint)_Right + 20)) < 16u)
		{
			uint num = (uint)(*(int*)((nint)_Right + 16) + 1);
			if (num != 0u)
			{
				memmove(d, _Right, num);
			}
		}
		else
		{
			// A large source gives up its heap pointer, and zeroing the source's pointer word
			// keeps both strings from holding the same block.
			if (d != null)
			{
				*(int*)d = *(int*)_Right;
			}
			*(int*)_Right = 0;
		}
		*(int*)((nint)d + 16) = *(int*)((nint)_Right + 16);
		*(int*)((nint)d + 20) = *(int*)((nint)_Right + 20);
		// Length and capacity were copied into d before ait runs on _Right, so d keeps the
		// source's values whatever ait then writes into _Right.
		ait(_Right, false, 0u);
	}

	internal static unsafe dk* GetAllocator(df* d)
	{
		return (dk*)d;
	}

	internal static unsafe dk* GetAllocatorConst(df* d)
	{
		return (dk*)d;
	}

	internal static unsafe dx* ConstructFromAllocator(dx* d, dx* _Al)
	{
		return d;
	}

	/// <summary>
	/// Element size 1 makes the byte count decide whether the aligned path is used, matching
	/// AllocateChars.
	/// </summary>
	internal static unsafe void DeallocateChars(dk* d, sbyte* _Ptr, uint _Count)
	{
		DeallocateBytes(_Ptr, _Count, 1u);
	}

	/// <summary>
	/// The capacity sits at offset 20, right after the length at 16.
	/// </summary>
	internal static unsafe uint* GetCapacityField(db* d)
	{
		return (uint*)((nint)d + 20);
	}

	internal static unsafe dj._Bxty* GetBuffer(db* d)
	{
		return (dj._Bxty*)d;
	}

	internal static unsafe dj* GetStringVal(db* d)
	{
		return (dj*)d;
	}

	internal static unsafe dj* GetStringValConst(db* d)
	{
		return (dj*)d;
	}

	/// <summary>
	/// Returns the smaller of _Size and the characters left after _Off. With length 10, _Off 4 and
	/// _Size 100 the result is 6. _Off is expected not to exceed the length, or the unsigned
	/// subtraction wraps.
	/// </summary>
	internal static unsafe uint ClampSuffixSize(bl* d, uint _Off, uint _Size)
	{
		uint remaining = (uint)(*(int*)((nint)d + 16)) - _Off;
		uint result;
		if (_Size > remaining)
		{
			result = remaining;
		}
		else
		{
			result = _Size;
		}
		return result;
	}

	/// <summary>
	/// The limit is uint.MaxValue minus one, whatever the string holds.
	/// </summary>
	internal static unsafe uint MaxStringSize(bl* d)
	{
		return 4294967294u;
	}

	internal static unsafe dj* GetStringVal(df* d)
	{
		return (dj*)d;
	}

	internal static unsafe dj* GetStringValConst(df* d)
	{
		return (dj*)d;
	}

	internal static unsafe uint MaxAllocSize(dk* d, _Nil unused)
	{
		return uint.MaxValue;
	}

	/// <summary>
	/// Always requests aligned allocation, so large buffers take the padded path that
	/// DeallocateChars expects.
	/// </summary>
	internal static unsafe sbyte* AllocateChars(dk* d, uint _Count)
	{
		return (sbyte*)AllocateBytes(_Count, 1u, true);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe dy* ConstructAllocator(dy* d, dy* other)
	{
		return d;
	}

	internal static unsafe void DeallocateChars(dx* d, sbyte* _Ptr, uint _Count)
	{
		DeallocateBytes(_Ptr, _Count, 1u);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe dx* ConstructAllocator(dx* d, dx* other)
	{
		return d;
	}

	internal static unsafe uint MaxSizeOf(dx* _Al)
	{
		return uint.MaxValue;
	}

	internal static unsafe sbyte* AllocateChars(dx* d, uint _Count)
	{
		return (sbyte*)AllocateBytes(_Count, 1u, true);
	}

	internal static unsafe uint MaxAllocSize(dx* d)
	{
		return uint.MaxValue;
	}

	internal static unsafe dk* Forward(dk* _Arg)
	{
		return _Arg;
	}

	internal static unsafe dk* ConstructAllocator(dk* d, dx* _Right)
	{
		return d;
	}

	internal static unsafe void DestroyPointer(dk* d, sbyte** _Ptr)
	{
	}

	internal static unsafe sbyte* Forward(sbyte* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Writes the value into the slot only when the slot address is non-null; DestroyPointer has
	/// nothing to release.
	/// </summary>
	internal static unsafe void ConstructPointer(dk* d, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal static unsafe dk* ConstructAllocator(dk* d)
	{
		return d;
	}

	internal static unsafe dx* ConstructAllocator(dx* d)
	{
		return d;
	}

	internal static unsafe dj._Bxty* ConstructBuffer(dj._Bxty* d)
	{
		return d;
	}

	internal static unsafe dk* Move(dk* _Arg)
	{
		return _Arg;
	}

	internal static unsafe dx* Move(dx* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void TraitsDestroy(dx* _Al, sbyte** _Ptr)
	{
	}

	internal static unsafe sbyte** Move(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void TraitsConstruct(dx* _Al, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal static unsafe dk* ConstructAllocator(dk* d, dk* _Right)
	{
		return d;
	}

	internal static unsafe void DestroyPointer(dx* d, sbyte** _Ptr)
	{
	}

	internal static unsafe void ConstructPointer(dx* d, sbyte** _Ptr, sbyte** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static sbyte* strstr(sbyte* _String, sbyte* _SubString) => cvx(_String, _SubString);

	/// <summary>
	/// The count is in two-byte characters, so it is doubled to give memmove a byte count.
	/// </summary>
	internal unsafe static char* wmemmove(char* _S1, char* _S2, uint _N) => (char*)memmove(_S1, _S2, _N << 1);

	internal static double Infinity()
	{
		return double.PositiveInfinity;
	}

	internal static double QuietNaN()
	{
		return BitConverter.Int64BitsToDouble(9221120237041090560L);
	}

	/// <summary>
	/// Does nothing, since the placement form of new allocated nothing.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place) {}

	/// <summary>
	/// Works like MoveChars but for two-byte characters: a zero count skips memmove, and otherwise
	/// _Count &lt;&lt; 1 bytes are moved.
	/// </summary>
	internal static unsafe char* MoveWideChars(char* _First1, char* _First2, uint _Count)
	{
		char* result;
		if (_Count == 0u)
		{
			result = _First1;
		}
		else
		{
			result = (char*)memmove(_First1, _First2, _Count << 1);
		}
		return result;
	}

	internal static unsafe void AssignWideChar(char* _Left, char* _Right)
	{
		*(ushort*)_Left = *(ushort*)_Right;
	}

	internal static unsafe int CompareChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		int result = 0;
		if (_Count != 0u)
		{
			uint remaining = _Count;
			sbyte* ptr = _First2;
			// Keeping one pointer plus the fixed distance between the two ranges lets a single
			// pointer walk both buffers.
			int offset = (int)((nint)_First1 - (nint)_First2);
			// Bytes compare as unsigned values, so 0x80 sorts after 0x7F. For "ab" against "ac"
			// with count 2, the second byte decides and the result is -1.
			byte left = *(byte*)_First1;
			byte right = *(byte*)_First2;
			while (true)
			{
				if (left < right)
				{
					result = -1;
					break;
				}
				if (left > right)
				{
					result = 1;
					break;
				}
				// Stops with 0 once the last of _Count bytes has matched, so no byte past _Count
				// is read.
				if (remaining == 1u)
				{
					break;
				}
				remaining--;
				ptr = (sbyte*)((nint)ptr + 1);
				left = *(byte*)((nint)ptr + offset);
				right = *(byte*)ptr;
			}
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CharsEqual(sbyte* _Left, sbyte* _Right)
	{
		return *_Left == *_Right;
	}

	internal static unsafe sbyte ToChar(int* _Meta)
	{
		return (sbyte)(*_Meta);
	}

	/// <summary>
	/// Going through byte turns negative chars into 128..255 instead of negative ints, which keeps
	/// them apart from the -1 that Eof returns.
	/// </summary>
	internal static unsafe int ToIntType(sbyte* _Ch)
	{
		return (byte)(*_Ch);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MetaEqual(int* _Left, int* _Right)
	{
		return *_Left == *_Right;
	}

	/// <summary>
	/// Maps -1 to 0 and passes every other value through, so the result never equals Eof.
	/// </summary>
	internal static unsafe int NotEof(int* _Meta)
	{
		int num = *_Meta;
		int result;
		if (num == -1)
		{
			result = 0;
		}
		else
		{
			result = num;
		}
		return result;
	}

	internal static int Eof()
	{
		return -1;
	}

	internal static unsafe void Destroy(_Container_base0* d)
	{
	}

	internal static unsafe void SwapAll(_Container_base0* d, _Container_base0* other)
	{
	}

	internal static unsafe void AdoptContainer(_Iterator_base0* d, void* parent)
	{
	}

	/// <summary>
	/// Always null, because this iterator base keeps no container link.
	/// </summary>
	internal static unsafe _Container_base0* GetContainer(_Iterator_base0* d)
	{
		return null;
	}

	internal static unsafe _Container_proxy* InitContainerProxy(_Container_proxy* d)
	{
		*(int*)d = 0;
		*(int*)((nint)d + 4) = 0;
		return d;
	}

	internal static unsafe _Container_base12* InitContainerBase12(_Container_base12* d)
	{
		*(int*)d = 0;
		return d;
	}

	internal static unsafe void Destroy(_Container_base12* d)
	{
	}

	internal static unsafe _Iterator_base12* InitIteratorBase12(_Iterator_base12* d)
	{
		*(int*)d = 0;
		*(int*)((nint)d + 4) = 0;
		return d;
	}

	internal static unsafe void Destroy(_Iterator_base12* d)
	{
	}

	internal static unsafe void OrphanAll(_Container_base12* d)
	{
	}

	/// <summary>
	/// Passes the hex flag together with the basefield mask to ctq, then returns the stream base so
	/// calls can be chained.
	/// </summary>
	internal static unsafe ios_base* SetHex(ios_base* _Iosbase)
	{
		const int hex = 2048;
		const int basefield = 3584;
		ctq(_Iosbase, hex, basefield);
		return _Iosbase;
	}

	/// <summary>
	/// Unlike SetHex, only the flag is passed, with no mask.
	/// </summary>
	internal static unsafe ios_base* SetUppercase(ios_base* _Iosbase)
	{
		const int uppercase = 4;
		ctq(_Iosbase, uppercase);
		return _Iosbase;
	}

	internal static unsafe iw* ConstructEmpty(iw* d)
	{
		return d;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe iw* ConstructEmpty(iw* d, iw* other)
	{
		return d;
	}

	/// <summary>
	/// Stores only the pointer; the text is neither copied nor owned.
	/// </summary>
	internal unsafe static Json.StaticString* InitStaticString(Json.StaticString* d, sbyte* czstring)
	{
		*(int*)d = (int)czstring;
		return d;
	}

	internal static unsafe sbyte* GetStaticStringText(Json.StaticString* d)
	{
		return (sbyte*)(*(int*)d);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsControlCharacter(sbyte ch)
	{
		int result;
		// Adding 255 in byte arithmetic subtracts one, so only 1 through 31 map into 0..30 and
		// pass. For example, 31 gives 30 (true), 32 gives 31 (false), and 0 wraps to 255 (false).
		if ((byte)(ch + 255) > 30u)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Rewrites each ASCII comma (44) in [begin, end) to a period (46) in place, so "3,14" becomes
	/// "3.14". An empty or reversed range is left untouched.
	/// </summary>
	internal static unsafe void FixNumericLocale(sbyte* begin, sbyte* end)
	{
		if ((nuint)(nint)begin < (nuint)(nint)end)
		{
			do
			{
				if (*begin == 44)
				{
					*begin = 46;
				}
				begin = (sbyte*)((nint)begin + 1);
			}
			while ((nuint)(nint)begin < (nuint)(nint)end);
		}
	}

	/// <summary>
	/// Sets the first of four flag bytes and clears the rest, the same result as DefaultFeatures.
	/// </summary>
	internal static unsafe Json.Features* ConstructFeatures(Json.Features* d)
	{
		*(sbyte*)d = 1;
		*(sbyte*)((nint)d + 1) = 0;
		*(sbyte*)((nint)d + 2) = 0;
		*(sbyte*)((nint)d + 3) = 0;
		return d;
	}

	internal static unsafe Json.Features* DefaultFeatures(Json.Features* d)
	{
		*(sbyte*)d = 1;
		*(sbyte*)((nint)d + 1) = 0;
		*(sbyte*)((nint)d + 2) = 0;
		*(sbyte*)((nint)d + 3) = 0;
		return d;
	}

	/// <summary>
	/// Clears the first flag byte and sets the second, the reverse of the default pair.
	/// </summary>
	internal static unsafe Json.Features* StrictFeatures(Json.Features* d)
	{
		*(sbyte*)d = 0;
		*(sbyte*)((nint)d + 1) = 1;
		*(sbyte*)((nint)d + 2) = 0;
		*(sbyte*)((nint)d + 3) = 0;
		return d;
	}

	/// <summary>
	/// True at the first line feed or carriage return before end.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ContainsNewLine(sbyte* begin, sbyte* end)
	{
		while ((nuint)(nint)begin < (nuint)(nint)end)
		{
			switch (*begin)
			{
			case 10:
			case 13:
				return true;
			}
			begin = (sbyte*)((nint)begin + 1);
		}
		return false;
	}

	/// <summary>
	/// When the flag byte at offset 108 is set, tokens of type 12 are read and dropped until
	/// another type arrives; otherwise exactly one token is read.
	/// </summary>
	internal unsafe static void ReadToken(Json.Reader* d, Json.Reader.Token* token)
	{
		if (*(byte*)((nint)d + 108) != 0)
		{
			do
			{
				amo(d, token);
			}
			while (*(int*)token == 12);
			return;
		}
		amo(d, token);
	}

	internal static unsafe void ReadNumber(Json.Reader* d)
	{
		// Offset 72 is the cursor and offset 68 the end. Reading at or past the end yields 0,
		// which stops every loop below.
		sbyte* current = (sbyte*)(*(int*)((nint)d + 72));
		sbyte c = 48;
		// Seeding c with a digit runs the first pass. Each pass stores the cursor before reading,
		// so the stored cursor ends on the first byte that failed to match; for "12.5e+3," it
		// stops on the comma.
		while (c >= 48 && c <= 57)
		{
			*(int*)((nint)d + 72) = (int)current;
			c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
		}
		if (c == 46)
		{
			*(int*)((nint)d + 72) = (int)current;
			c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
			while (c >= 48 && c <= 57)
			{
				*(int*)((nint)d + 72) = (int)current;
				c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
			}
		}
		// An exponent marker, e or E, may be followed by one sign and then digits.
		if (c == 101 || c == 69)
		{
			*(int*)((nint)d + 72) = (int)current;
			c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
			if (c == 43 || c == 45)
			{
				*(int*)((nint)d + 72) = (int)current;
				c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
			}
			while (c >= 48 && c <= 57)
			{
				*(int*)((nint)d + 72) = (int)current;
				c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
			}
		}
	}

	/// <summary>
	/// Works on the member at offset 96, calling bch and then cty on that same address.
	/// </summary>
	internal static unsafe void DestroyNestedContainer(iz* d)
	{
		iz* ptr = (iz*)((nint)d + 96);
		bch(ptr);
		cty((ct*)ptr);
	}

	/// <summary>
	/// Records the error through anh with a zero last argument, then returns whatever ank reports
	/// for skipUntilToken.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AddErrorAndRecover(Json.Reader* d, bl* message, Json.Reader.Token* token, Json.Reader.TokenType skipUntilToken)
	{
		anh(d, message, token, 0);
		return ank(d, skipUntilToken);
	}

	/// <summary>
	/// bgf returns a slot in the reader whose first word is the current value pointer.
	/// </summary>
	internal unsafe static Json.Value* CurrentValue(Json.Reader* d)
	{
		return (Json.Value*)(*(int*)bgf((kf*)d));
	}

	internal static unsafe void GetLocationLineAndColumn(Json.Reader* d, sbyte* location, int* line, int* column)
	{
		sbyte* current = (sbyte*)(*(int*)((nint)d + 64));
		sbyte* lastLineStart = current;
		*line = 0;
		// The walk starts at the begin pointer and counts line breaks until it reaches location or
		// the end pointer.
		if ((nuint)(nint)current < (nuint)(nint)location)
		{
			Json.Reader* endField = (Json.Reader*)((nint)d + 68);
			while ((nint)current != *(int*)endField)
			{
				sbyte c = *current;
				current = (sbyte*)((nint)current + 1);
				// A carriage return followed by a line feed counts as one break, as does a lone
				// carriage return or line feed.
				if (c == 13)
				{
					if (*current == 10)
					{
						current = (sbyte*)((nint)current + 1);
					}
					lastLineStart = current;
					*line = *line + 1;
				}
				else if (c == 10)
				{
					lastLineStart = current;
					*line = *line + 1;
				}
				if ((nuint)(nint)current >= (nuint)(nint)location)
				{
					break;
				}
			}
		}
		*column = (int)((nint)location - (nint)lastLineStart + 1);
		*line = *line + 1;
	}

	internal static unsafe void Destroy(ja* d)
	{
	}

	/// <summary>
	/// The word at offset 36 is zero when empty.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmpty(Json.Reader* d)
	{
		return *(int*)((nint)d + 36) == 0;
	}

	/// <summary>
	/// Same as the Json.Reader version, except that the dropped token type is 15.
	/// </summary>
	internal static unsafe void ReadToken(Json.OurReader* d, Json.OurReader.Token* token)
	{
		if (*(byte*)((nint)d + 108) != 0)
		{
			do
			{
				aoc(d, token);
			}
			while (*(int*)token == 15);
			return;
		}
		aoc(d, token);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReadNumber(Json.OurReader* d, [MarshalAs(UnmanagedType.U1)] bool checkInf)
	{
		sbyte* current = (sbyte*)(*(int*)((nint)d + 72));
		if (checkInf && (nint)current != *(int*)((nint)d + 68) && *current == 73)
		{
			*(int*)((nint)d + 72) = (int)((nint)current + 1);
			return false;
		}
		// From here the scan is the same as in the Json.Reader version.
		sbyte c = 48;
		while (c >= 48 && c <= 57)
		{
			*(int*)((nint)d + 72) = (int)current;
			c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
		}
		if (c == 46)
		{
			*(int*)((nint)d + 72) = (int)current;
			c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
			while (c >= 48 && c <= 57)
			{
				*(int*)((nint)d + 72) = (int)current;
				c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
			}
		}
		if (c == 101 || c == 69)
		{
			*(int*)((nint)d + 72) = (int)current;
			c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
			if (c == 43 || c == 45)
			{
				*(int*)((nint)d + 72) = (int)current;
				c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
			}
			while (c >= 48 && c <= 57)
			{
				*(int*)((nint)d + 72) = (int)current;
				c = (nuint)(nint)current < (uint)(*(int*)((nint)d + 68)) ? *current++ : (sbyte)0;
			}
		}
		return true;
	}

	/// <summary>
	/// Same pattern as the Json.Reader version, through aot and aow.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AddErrorAndRecover(Json.OurReader* d, bl* message, Json.OurReader.Token* token, Json.OurReader.TokenType skipUntilToken)
	{
		aot(d, message, token, 0);
		return aow(d, skipUntilToken);
	}

	internal unsafe static Json.Value* CurrentValue(Json.OurReader* d)
	{
		return (Json.Value*)(*(int*)bgf((kf*)d));
	}

	/// <summary>
	/// The same line and column walk as for Json.Reader, over the same offsets.
	/// </summary>
	internal static unsafe void GetLocationLineAndColumn(Json.OurReader* d, sbyte* location, int* line, int* column)
	{
		sbyte* current = (sbyte*)(*(int*)((nint)d + 64));
		sbyte* lastLineStart = current;
		*line = 0;
		if ((nuint)(nint)current < (nuint)(nint)location)
		{
			Json.OurReader* endField = (Json.OurReader*)((nint)d + 68);
			while ((nint)current != *(int*)endField)
			{
				sbyte c = *current;
				current = (sbyte*)((nint)current + 1);
				if (c == 13)
				{
					if (*current == 10)
					{
						current = (sbyte*)((nint)current + 1);
					}
					lastLineStart = current;
					*line = *line + 1;
				}
				else if (c == 10)
				{
					lastLineStart = current;
					*line = *line + 1;
				}
				if ((nuint)(nint)current >= (nuint)(nint)location)
				{
					break;
				}
			}
		}
		*column = (int)((nint)location - (nint)lastLineStart + 1);
		*line = *line + 1;
	}

	internal static unsafe void Destroy(jc* d)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmpty(Json.OurReader* d)
	{
		return *(int*)((nint)d + 36) == 0;
	}

	/// <summary>
	/// Same as the iz version, but for the member at offset 80 and using bcf.
	/// </summary>
	internal static unsafe void DestroyNestedContainer(jf* d)
	{
		jf* ptr = (jf*)((nint)d + 80);
		bcf(ptr);
		cty((ct*)ptr);
	}

	/// <summary>
	/// A zero node pointer plus a set flag byte at offset 4 make up the default iterator.
	/// </summary>
	internal static unsafe Json.ValueIteratorBase* InitValueIteratorBase(Json.ValueIteratorBase* d)
	{
		*(int*)d = 0;
		*(byte*)((nint)d + 4) = 1;
		return d;
	}

	/// <summary>
	/// The value sits 24 bytes into the node the iterator points at.
	/// </summary>
	internal static unsafe Json.Value* Deref(Json.ValueIteratorBase* d)
	{
		return (Json.Value*)(*(int*)d + 24);
	}

	internal static unsafe void Decrement(Json.ValueIteratorBase* d)
	{
		bgu((ir*)d);
	}

	internal static unsafe void Increment(Json.ValueIteratorBase* d)
	{
		bgt((ir*)d);
	}

	/// <summary>
	/// When d's flag byte is set, the result depends only on other's flag; otherwise the node
	/// pointers are compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqual(Json.ValueIteratorBase* d, Json.ValueIteratorBase* other)
	{
		if (*(byte*)((nint)d + 4) != 0)
		{
			return (*(byte*)((nint)other + 4)) != 0;
		}
		return *(int*)d == *(int*)other;
	}

	internal static unsafe Json.ValueConstIterator* InitValueConstIterator(Json.ValueConstIterator* d)
	{
		*(int*)d = 0;
		*(byte*)((nint)d + 4) = 1;
		return d;
	}

	internal static unsafe Json.ValueIterator* InitValueIterator(Json.ValueIterator* d)
	{
		*(int*)d = 0;
		*(byte*)((nint)d + 4) = 1;
		return d;
	}

	/// <summary>
	/// Unprefixed text is measured to its zero terminator. Prefixed text keeps its length in the
	/// first 4 bytes, with the characters starting right after them.
	/// </summary>
	internal static unsafe void DecodePrefixedString([MarshalAs(UnmanagedType.U1)] bool isPrefixed, sbyte* prefixed, uint* length, sbyte** value)
	{
		if (!isPrefixed)
		{
			sbyte* ptr = prefixed;
			if (*prefixed != 0)
			{
				do
				{
					ptr = (sbyte*)((nint)ptr + 1);
				}
				while (*ptr != 0);
			}
			*(int*)length = (int)((nint)ptr - (nint)prefixed);
			*(int*)value = (int)prefixed;
		}
		else
		{
			*(int*)length = *(int*)prefixed;
			*(int*)value = (int)((nint)prefixed + 4);
		}
	}

	internal unsafe static void ReleaseStringValue(sbyte* value)
	{
		free(value);
	}

	internal unsafe static void ReleasePrefixedString(sbyte* value, uint unused)
	{
		free(value);
	}

	internal unsafe static void DestroyRuntimeError(Json.RuntimeError* d)
	{
		arc((Json.Exception*)d);
	}

	internal static unsafe void DestroyLogicError(Json.LogicError* d)
	{
		arc((Json.Exception*)d);
	}

	internal static unsafe Json.Value.CommentInfo* InitCommentInfo(Json.Value.CommentInfo* d)
	{
		*(int*)d = 0;
		return d;
	}

	/// <summary>
	/// Only a non-null comment pointer is passed to free.
	/// </summary>
	internal static unsafe void DestroyCommentInfo(Json.Value.CommentInfo* d)
	{
		uint comment = (uint)(*(int*)d);
		if (comment != 0u)
		{
			free((void*)comment);
		}
	}

	/// <summary>
	/// Index form: a null pointer at offset 0 and the index in the second word.
	/// </summary>
	internal static unsafe Json.Value.CZString* ConstructCZString(Json.Value.CZString* d, uint index)
	{
		*(int*)d = 0;
		*(int*)((nint)d + 4) = (int)index;
		return d;
	}

	/// <summary>
	/// Packs the length into the upper 30 bits and the policy into the low two, so length 5 with
	/// policy 2 stores 22.
	/// </summary>
	internal static unsafe Json.Value.CZString* ConstructCZString(Json.Value.CZString* d, sbyte* str, uint length, Json.Value.CZString.DuplicationPolicy allocate)
	{
		*(int*)d = (int)str;
		*(int*)((nint)d + 4) = (int)length << 2 | ((int)allocate & 3);
		return d;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe Json.Value.CZString* ConstructCZString(Json.Value.CZString* d, Json.Value.CZString* other)
	{
		uint storage = (uint)(*(int*)((nint)other + 4));
		sbyte* ptr;
		// Only a non-null string with nonzero policy bits gets its own copy through aqv, using the
		// length from the upper bits; otherwise the pointer is shared.
		if ((storage & 3u) != 0u && *(int*)other != 0)
		{
			ptr = (sbyte*)aqv((sbyte*)(*(int*)other), storage >> 2);
		}
		else
		{
			ptr = (sbyte*)(*(int*)other);
		}
		*(int*)d = (int)ptr;
		Json.Value.CZString.DuplicationPolicy duplicationPolicy;
		uint bits = (uint)(*(int*)((nint)other + 4));
		// The new policy is duplicate when the string was copied and noDuplication when the
		// pointer is shared; with a null pointer the source's low bits are kept.
		if (*(int*)other != 0)
		{
			if ((bits & 3u) != 0u)
			{
				duplicationPolicy = Json.Value.CZString.DuplicationPolicy.duplicate;
			}
			else
			{
				duplicationPolicy = Json.Value.CZString.DuplicationPolicy.noDuplication;
			}
		}
		else
		{
			duplicationPolicy = (Json.Value.CZString.DuplicationPolicy)(bits & 3u);
		}
		*(int*)((nint)d + 4) = (((int)bits ^ (int)duplicationPolicy) & 3) ^ (int)bits;
		// The xor expression above replaces only the low two bits of the source word with the
		// policy, so a word of 22 with policy value 1 becomes 21.
		return d;
	}

	/// <summary>
	/// The source pointer is zeroed after both words are copied, so DestroyCZString on the source
	/// frees nothing.
	/// </summary>
	internal static unsafe Json.Value.CZString* MoveCZString(Json.Value.CZString* d, Json.Value.CZString* other)
	{
		*(int*)d = *(int*)other;
		*(int*)((nint)d + 4) = *(int*)((nint)other + 4);
		*(int*)other = 0;
		return d;
	}

	internal static unsafe void DestroyCZString(Json.Value.CZString* d)
	{
		uint str = (uint)(*(int*)d);
		// Frees only a non-null string whose low two bits equal 1; shared strings and index keys
		// are left alone.
		if (str != 0u && (*(int*)((nint)d + 4) & 3) == 1)
		{
			free((void*)str);
		}
	}
}
