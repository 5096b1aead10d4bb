/*
 * Low-level helpers that act directly on raw memory through pointers, usually returning the
 * pointer they were given so calls can be chained. Most follow a few patterns: pass-through
 * methods that return their argument unchanged, initializers that zero two or three 4-byte words
 * at the start of a block, null-guarded stores of one pointer slot, memmove-based relocation of a
 * contiguous range of slots, and in-place construction wrappers that release the target if the
 * construction call throws. Pointer values are read and written through int casts, so each slot is
 * four bytes wide and offsets step by 4.
 */
using System.Runtime.InteropServices;
using a;
using Json;
using std;

internal partial class Module1
{
	/// <summary>
	/// The body is empty, so a call has no effect on the range or on the third argument.
	/// </summary>
	internal unsafe static void byu(OurReader.ErrorInfo** _First, OurReader.ErrorInfo** _Last, mw* _Al)
	{
	}

	/// <summary>
	/// Zeroes the first 12 bytes of d as three 4-byte words at offsets 0, 4 and 8, then returns d
	/// for chaining; the tag argument is passed by value and never read.
	/// </summary>
	internal unsafe static my* byw(my* d, _Zero_then_variadic_args_t A_0)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	/// <summary>
	/// Same 12-byte zeroing as byw, applied to a different pointer type.
	/// </summary>
	internal unsafe static na* byx(na* d, _Zero_then_variadic_args_t A_0)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	/// <summary>
	/// Returns d untouched; _Right is never read, so nothing is copied from it.
	/// </summary>
	internal unsafe static nc* byz(nc* d, nd* _Right)
	{
		return d;
	}

	internal unsafe static Value*** bza(Value*** _Val)
	{
		return _Val;
	}

	internal unsafe static void bzb(nd* d, Value*** _Ptr)
	{
	}

	internal unsafe static Value** bzc(Value** _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void bzd(nd* d, Value** _Ptr)
	{
	}

	internal unsafe static Value** bze(Value** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the 4-byte value held at i into the slot at _Ptr. A null _Ptr turns the call into a
	/// no-op, and d is not read.
	/// </summary>
	internal unsafe static void bzf(nd* d, Value** _Ptr, Value** i)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)i;
		}
	}

	internal unsafe static nb* bzg(nb* d, lo* _Right)
	{
		return d;
	}

	internal unsafe static Reader.ErrorInfo** bzh(Reader.ErrorInfo** _Val)
	{
		return _Val;
	}

	internal unsafe static void bzi(lo* d, Reader.ErrorInfo** _Ptr)
	{
	}

	/// <summary>
	/// Relocates the slots in [_First, _Last) to _Dest and returns the address just past the last
	/// copied slot. memmove is used so the source and destination ranges may overlap.
	/// </summary>
	internal unsafe static Reader.ErrorInfo** bzj(Reader.ErrorInfo** _First, Reader.ErrorInfo** _Last, Reader.ErrorInfo** _Dest, nb* _Al)
	{
		// Byte count comes from the pointer difference, so _Last must not precede _First. Three
		// 4-byte slots give 12 bytes and a return value of _Dest + 12; an empty range gives 0 and
		// returns _Dest.
		uint size = (uint)((byte*)_Last - (byte*)_First);
		memmove(_Dest, _First, size);
		return (Reader.ErrorInfo**)((byte*)_Dest + size);
	}

	internal unsafe static void bzl(Reader.ErrorInfo** _First, Reader.ErrorInfo** _Last, nb* _Al)
	{
	}

	internal unsafe static lw* bzn(lw* d, nl* _Right)
	{
		return d;
	}

	internal unsafe static nm* bzp(nm* d, _Zero_then_variadic_args_t A_0)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	internal unsafe static nn* bzq(nn* d, _Zero_then_variadic_args_t A_0)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	/// <summary>
	/// Same relocation as bzj, with _Ptr as the destination; d is ignored.
	/// </summary>
	internal unsafe static PathArgument** bzr(jj* d, PathArgument** _First, PathArgument** _Last, PathArgument** _Ptr)
	{
		uint diff = (uint)((byte*)_Last - (byte*)_First);
		memmove(_Ptr, _First, diff);
		return (PathArgument**)((byte*)_Ptr + diff);
	}

	/// <summary>
	/// Forwards the range to cfz, passing d reinterpreted as the pointer type cfz expects; the
	/// address itself is unchanged.
	/// </summary>
	internal unsafe static bl* bzs(ji* d, bl* _First, bl* _Last, bl* _Ptr)
	{
		return cfz(_First, _Last, _Ptr, (lk*)d);
	}

	internal unsafe static void bzu(dk* _Left, dk* _Right)
	{
	}

	internal unsafe static void bzv(dk* _Left, dk* _Right)
	{
	}

	internal unsafe static char** bzw(char** _Val)
	{
		return _Val;
	}

	internal unsafe static void bzx(du* d, char** _Ptr)
	{
	}

	internal unsafe static char* bzy(char* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void caa(dk* _Left, dk* _Right)
	{
	}

	internal unsafe static sbyte* cab(sbyte* _Val)
	{
		return _Val;
	}

	internal unsafe static ks** cac(ks** _Val)
	{
		return _Val;
	}

	internal unsafe static void cad(mt* d, ks** _Ptr)
	{
	}

	/// <summary>
	/// The value at i is copied into a local but not used afterwards. Only the first 8 bytes of d
	/// are zeroed here, and _Val1 is never read.
	/// </summary>
	internal unsafe static mr* cae(mr* d, _One_then_variadic_args_t __unnamed000, kv* _Val1, _Zero_then_variadic_args_t* i)
	{
		_Zero_then_variadic_args_t _Zero_then_variadic_args_t = *i;
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	internal unsafe static nq* caf(nq* d, la* _Right)
	{
		return d;
	}

	internal unsafe static void cag(nq* d, _Container_proxy* _Ptr)
	{
	}

	internal unsafe static _Container_proxy* cah(_Container_proxy* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Forwards to cgm after reinterpreting d; the result of cgm is returned as is.
	/// </summary>
	internal unsafe static OurReader.StructuredError* caj(jd* d, OurReader.StructuredError* _First, OurReader.StructuredError* _Last, OurReader.StructuredError* _Ptr)
	{
		return cgm(_First, _Last, _Ptr, (kx*)d);
	}

	internal unsafe static nq* cal(nq* d, lo* _Right)
	{
		return d;
	}

	internal unsafe static nq* cam(nq* d, nd* _Right)
	{
		return d;
	}

	/// <summary>
	/// Same memmove relocation as bzj, for a range of triple pointers.
	/// </summary>
	internal unsafe static Value*** cao(Value*** _First, Value*** _Last, Value*** _Dest, nc* _Al)
	{
		uint diff = (uint)((byte*)_Last - (byte*)_First);
		memmove(_Dest, _First, diff);
		return (Value***)((byte*)_Dest + diff);
	}

	internal unsafe static void caq(Value*** _First, Value*** _Last, nc* _Al)
	{
	}

	internal unsafe static Reader.StructuredError* car(jb* d, Reader.StructuredError* _First, Reader.StructuredError* _Last, Reader.StructuredError* _Ptr)
	{
		return cgv(_First, _Last, _Ptr, (lg*)d);
	}

	internal unsafe static lu** cat(lu** _Val)
	{
		return _Val;
	}

	internal unsafe static void cau(lw* d, lu** _Ptr)
	{
	}

	internal unsafe static ni* cav(ni* d, _One_then_variadic_args_t __unnamed000, ly* _Val1, _Zero_then_variadic_args_t* i)
	{
		_Zero_then_variadic_args_t _Zero_then_variadic_args_t = *i;
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	/// <summary>
	/// A pure reinterpretation: the returned pointer has the same address as _Val, with no offset
	/// applied.
	/// </summary>
	internal unsafe static Value.CZString* caw(jh* _Val)
	{
		return (Value.CZString*)(void*)_Val;
	}

	internal unsafe static PathArgument* cax(ki* d, PathArgument* _First, PathArgument* _Last, PathArgument* _Ptr)
	{
		return cha(_First, _Last, _Ptr, (mc*)d);
	}

	internal unsafe static void caz(PathArgument** _First, PathArgument** _Last, mg* _Al)
	{
	}

	internal unsafe static du* cba(du* d, dy* _Right)
	{
		return d;
	}

	internal unsafe static void cbb(du* d, char** _Ptr, char** i)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)i;
		}
	}

	internal unsafe static du* cbc(du* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Exchanges the two pointer values held at _Left and _Right as 32-bit ints. For example, if
	/// _Left holds A and _Right holds B, afterwards _Left holds B and _Right holds A.
	/// </summary>
	internal unsafe static void cbd(sbyte** _Left, sbyte** _Right)
	{
		sbyte* num = (sbyte*)(*(int*)_Left);
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)num;
	}

	/// <summary>
	/// Exchanges 16 bytes between the blocks at _Left and _Right, one byte at a time. When both
	/// arguments are the same address, nothing is done.
	/// </summary>
	internal unsafe static void cbe(ej* _Left, ej* _Right)
	{
		if (_Left != _Right)
		{
			sbyte* ptr = (sbyte*)_Left;
			// num is the distance from _Left to _Right, so the byte at ptr + num is the matching
			// byte in the right block. With _Left at 100 and _Right at 140, num is 40, and byte
			// 100+k is exchanged with byte 140+k.
			int num = (int)((byte*)_Right - (byte*)_Left);
			// ptr2 marks the end of the 16-byte window, so the loop runs for exactly 16
			// iterations.
			sbyte* ptr2 = (sbyte*)((byte*)_Left + 16);
			if (_Left != (ej*)ptr2)
			{
				do
				{
					sbyte b = *ptr;
					*ptr = *(ptr + num);
					*(ptr + num) = b;
					ptr = ptr + 1;
				}
				while (ptr != ptr2);
			}
		}
	}

	internal unsafe static sbyte* cbf(sbyte* _Val)
	{
		return _Val;
	}

	internal unsafe static _Container_proxy* cbg(_Container_proxy* _Val)
	{
		return _Val;
	}

	internal unsafe static void cbh(mt* d, ks** _Ptr, ks** i)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)i;
		}
	}

	internal unsafe static void cbi(lw* d, lu** _Ptr, lu** i)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)i;
		}
	}

	/// <summary>
	/// Writes the single signed byte _Ch at d and returns d.
	/// </summary>
	internal unsafe static oo* cbj(oo* d, sbyte _Ch)
	{
		*(sbyte*)d = _Ch;
		return d;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cbk(ka* d, bl* _Left, bl* _Right)
	{
		// Acts as a less-than predicate: it returns true only when bbs reports a negative
		// comparison result for _Left against _Right. d is not consulted.
		return bbs(_Left, _Right) < 0;
	}

	/// <summary>
	/// Zeroes the same three 4-byte words at offsets 0, 4 and 8 as byw does.
	/// </summary>
	internal unsafe static mv* cbl(mv* d)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	internal unsafe static kx* cbm(kx* d)
	{
		return d;
	}

	internal unsafe static la* cbo(la* d)
	{
		return d;
	}

	internal unsafe static mz* cbp(mz* d)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	internal unsafe static lg* cbq(lg* d)
	{
		return d;
	}

	internal unsafe static lj* cbr(lj* d)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	internal unsafe static lk* cbs(lk* d)
	{
		return d;
	}

	internal unsafe static lo* cbu(lo* d)
	{
		return d;
	}

	internal unsafe static nd* cbw(nd* d)
	{
		return d;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cbx(ij* d, Value.CZString* _Left, Value.CZString* _Right)
	{
		// Forwards the comparison of the two CZString values to art; d is not used.
		return art(_Left, _Right);
	}

	internal unsafe static ly* cby(ij* d, ly* i)
	{
		return i;
	}

	/// <summary>
	/// Copies the first 4 bytes of d into i and returns i.
	/// </summary>
	internal unsafe static hs* bah(ij* d, hs* i)
	{
		*(int*)i = *(int*)d;
		return i;
	}

	internal unsafe static mb* cbz(mb* d)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	internal unsafe static mc* cca(mc* d)
	{
		return d;
	}

	internal unsafe static mf* ccb(mf* d)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	internal unsafe static mg* ccc(mg* d)
	{
		return d;
	}

	/// <summary>
	/// Measures a zero-terminated byte string, then calls the four-argument ccf overload with the
	/// string and its length. An empty string yields a length of 0 without entering the loop.
	/// </summary>
	internal unsafe static bl* ccf(bl* d, uint _Off, sbyte* _Ptr)
	{
		sbyte* ptr = _Ptr;
		uint num;
		if (*_Ptr == 0)
		{
			num = 0u;
		}
		else
		{
			do
			{
				ptr = ptr + 1;
			}
			while (*ptr != 0);
			// The terminator is not counted. For the bytes 'a', 'b', 0, ptr stops at index 2, so
			// num is 2.
			num = (uint)((byte*)ptr - (byte*)_Ptr);
		}
		return ccf(d, _Off, _Ptr, num);
	}

	internal unsafe static kv* cwj(ku* d)
	{
		return (kv*)(void*)d;
	}

	internal unsafe static mx* cch(mx* d)
	{
		return d;
	}

	internal unsafe static nu* cci(nu* d)
	{
		return d;
	}

	internal unsafe static nz* ccj(nz* d)
	{
		return d;
	}

	internal unsafe static nh* cck(nh* d)
	{
		return d;
	}

	internal unsafe static oa* ccl(oa* d)
	{
		return d;
	}

	internal unsafe static ly* cxj(lx* d)
	{
		return (ly*)(void*)d;
	}

	internal unsafe static od* ccm(od* d)
	{
		return d;
	}

	internal unsafe static oc* ccn(oc* d)
	{
		return d;
	}

	internal unsafe static nw* cco(nw* d)
	{
		return d;
	}

	internal unsafe static di._Bxty* ccp(di._Bxty* d)
	{
		return d;
	}

	/// <summary>
	/// Returns the difference of the first int in each block, so the sign orders them. For values 7
	/// and 3 the result is 4 (positive); equal values give 0.
	/// </summary>
	internal unsafe static int ccq(ig* d, ig* _Right)
	{
		return *(int*)d - *(int*)_Right;
	}

	internal unsafe static int ccr(ic* d, ig* _Right)
	{
		return *(int*)d - *(int*)_Right;
	}

	internal unsafe static kv* cxx(mr* d)
	{
		return (kv*)(void*)d;
	}

	internal unsafe static ly* cyn(ni* d)
	{
		return (ly*)(void*)d;
	}

	internal unsafe static void ccs(sbyte** _Left, sbyte** _Right)
	{
		sbyte* num = (sbyte*)(*(int*)_Left);
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)num;
	}

	internal unsafe static int* cct(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* ccv(sbyte* _Src)
	{
		return _Src;
	}

	internal unsafe static cq* ccw(cq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static bl* ccx(bl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte** ccz(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static uint* cda(uint* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Value.ValueHolder* cdb(Value.ValueHolder* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Value.CommentInfo** cdc(Value.CommentInfo** _Arg)
	{
		return _Arg;
	}

	internal unsafe static Value.CZString* cdf(Value.CZString* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Value* cdg(Value* _Arg)
	{
		return _Arg;
	}

	internal unsafe static jh* cdh(jh* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Obtains a node pointer from cig, then hands cih the address 16 bytes into that node together
	/// with the node itself, along with i and _Where. i is returned so the caller receives the
	/// result that cih filled in.
	/// </summary>
	internal unsafe static ib* cdi(ij* d, ib* i, hs _Where, jh* n)
	{
		lu* nodePtrForChild = cig((lx*)d, n);
		cih(d, i, _Where, (jh*)((byte*)nodePtrForChild + 16), nodePtrForChild);
		return i;
	}

	/// <summary>
	/// Stores the 4-byte pointer value held at i into the first word of d. The tag argument is not
	/// read.
	/// </summary>
	internal unsafe static mp* cdj(mp* d, _Zero_then_variadic_args_t __unnamed000, StreamWriter** i)
	{
		*(int*)d = (int)(*(int*)i);
		return d;
	}

	internal unsafe static OurReader.ErrorInfo* cdk(OurReader.ErrorInfo* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Constructs in place at _Ptr by calling aou. A null _Ptr does nothing and releases nothing.
	/// </summary>
	internal unsafe static void cdl(mx* _Al, OurReader.ErrorInfo* _Ptr, OurReader.ErrorInfo* d)
	{
		OurReader.ErrorInfo* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				aou(_Ptr, d);
				// flag is set only after aou returns normally. If aou throws, the finally block
				// sees flag still false and passes the pointer to delete before the exception
				// propagates.
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// Forwards to clx, reinterpreting d as the first parameter type that clx expects.
	/// </summary>
	internal unsafe static void cdm(la* d, OurReader.ErrorInfo* _Ptr)
	{
		clx((mx*)d, _Ptr);
	}

	internal unsafe static OurReader.StructuredError* cdn(OurReader.StructuredError* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same guarded construct-or-release pattern as cdl, with ape as the construction call.
	/// </summary>
	internal unsafe static void cdo(nu* _Al, OurReader.StructuredError* _Ptr, OurReader.StructuredError* d)
	{
		OurReader.StructuredError* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				ape(_Ptr, d);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	internal unsafe static OurReader.StructuredError* cdp(OurReader.StructuredError* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Identical in behaviour to cdo.
	/// </summary>
	internal unsafe static void cdq(nu* _Al, OurReader.StructuredError* _Ptr, OurReader.StructuredError* d)
	{
		OurReader.StructuredError* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				ape(_Ptr, d);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	internal unsafe static kx* cdr(kx* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Zeroes 12 bytes of d; _Val1 and the tag are not read.
	/// </summary>
	internal unsafe static mu* cds(mu* d, _One_then_variadic_args_t __unnamed000, kx* _Val1)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	internal unsafe static mq* cdt(mq* d, _Zero_then_variadic_args_t __unnamed000, CharReader** i)
	{
		*(int*)d = (int)(*(int*)i);
		return d;
	}

	internal unsafe static Reader.ErrorInfo* cdu(Reader.ErrorInfo* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same guarded pattern as cdl, with ani as the construction call.
	/// </summary>
	internal unsafe static void cdv(nh* _Al, Reader.ErrorInfo* _Ptr, Reader.ErrorInfo* d)
	{
		Reader.ErrorInfo* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				ani(_Ptr, d);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// Forwards to cly with d reinterpreted.
	/// </summary>
	internal unsafe static void cdw(lo* d, Reader.ErrorInfo* _Ptr)
	{
		cly((nh*)d, _Ptr);
	}

	internal unsafe static Reader.StructuredError* cdx(Reader.StructuredError* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same guarded pattern as cdl, with ant as the construction call.
	/// </summary>
	internal unsafe static void cdy(oa* _Al, Reader.StructuredError* _Ptr, Reader.StructuredError* d)
	{
		Reader.StructuredError* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				ant(_Ptr, d);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	internal unsafe static Reader.StructuredError* cdz(Reader.StructuredError* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Identical in behaviour to cdy.
	/// </summary>
	internal unsafe static void cea(oa* _Al, Reader.StructuredError* _Ptr, Reader.StructuredError* d)
	{
		Reader.StructuredError* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				ant(_Ptr, d);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	internal unsafe static lg* ceb(lg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static my* cec(my* d, _One_then_variadic_args_t __unnamed000, lg* _Val1)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	internal unsafe static sbyte* cee(sbyte* _Arg)
	{
		return _Arg;
	}

	internal unsafe static PathArgument* ceg(PathArgument* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same guarded pattern as cdl, with auq as the construction call.
	/// </summary>
	internal unsafe static void ceh(od* _Al, PathArgument* _Ptr, PathArgument* d)
	{
		PathArgument* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				auq(_Ptr, d);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	internal unsafe static PathArgument* cei(PathArgument* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Identical in behaviour to ceh.
	/// </summary>
	internal unsafe static void cej(od* _Al, PathArgument* _Ptr, PathArgument* d)
	{
		PathArgument* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				auq(_Ptr, d);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// Calls czl only for a non-null _Ptr. Unlike ceh, there is no release step if czl throws.
	/// </summary>
	internal unsafe static void cek(od* _Al, PathArgument* _Ptr, PathArgument* d)
	{
		if (_Ptr != null)
		{
			czl(_Ptr, d);
		}
	}

	/// <summary>
	/// Null-guarded copy of one 4-byte pointer value from d into _Ptr.
	/// </summary>
	internal unsafe static void cel(oc* _Al, PathArgument** _Ptr, PathArgument** d)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = (int)(*(int*)d);
		}
	}

	internal unsafe static lw* cen(lw* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Zeroes two words first, so bug runs against a cleared block; its result then replaces the
	/// first word. _Parg and _Al are not read.
	/// </summary>
	internal unsafe static lx* ceo(lx* d, ly* _Parg, lw* _Al)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)d = (int)bug(d);
		return d;
	}

	internal unsafe static bl* ceq(bl* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Delegates entirely to cjf with the same three arguments.
	/// </summary>
	internal unsafe static void cer(nw* _Al, bl* _Ptr, bl* d)
	{
		cjf(_Al, _Ptr, d);
	}

	internal unsafe static bl* ces(bl* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Delegates entirely to cjg with the same three arguments.
	/// </summary>
	internal unsafe static void cet(nw* _Al, bl* _Ptr, bl* d)
	{
		cjg(_Al, _Ptr, d);
	}

	internal unsafe static lk* cev(lk* _Arg)
	{
		return _Arg;
	}

	internal unsafe static na* cew(na* d, _One_then_variadic_args_t __unnamed000, lk* _Val1)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	/// <summary>
	/// Returns true for every pair of arguments; neither pointer is read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cex(dk* _Left, dk* _Right)
	{
		return true;
	}

	internal unsafe static la* cez(la* _Arg)
	{
		return _Arg;
	}

	internal unsafe static nt* cfa(nt* d, mx* A_0)
	{
		return d;
	}

	internal unsafe static void cfb(mx* _Al, OurReader.ErrorInfo** _Ptr)
	{
	}

	internal unsafe static OurReader.ErrorInfo** cfc(OurReader.ErrorInfo** _Src)
	{
		return _Src;
	}

	internal unsafe static OurReader.ErrorInfo** cfd(OurReader.ErrorInfo** _First, OurReader.ErrorInfo** _Last, OurReader.ErrorInfo** _Dest, mw* _Al)
	{
		uint diff = (uint)((byte*)_Last - (byte*)_First);
		memmove(_Dest, _First, diff);
		return (OurReader.ErrorInfo**)((byte*)_Dest + diff);
	}

	/// <summary>
	/// Writes the pointer _Src into the slot at _Dest as a 4-byte int and returns _Dest.
	/// </summary>
	internal unsafe static OurReader.ErrorInfo*** cfe(OurReader.ErrorInfo*** _Dest, OurReader.ErrorInfo** _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	internal unsafe static void cfg(OurReader.ErrorInfo** A_0, OurReader.ErrorInfo** A_1, mw* A_2, ia A_3)
	{
	}

	internal unsafe static nd* cfi(nd* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ny* cfj(ny* d, nz* A_0)
	{
		return d;
	}

	internal unsafe static void cfk(nz* _Al, Value*** _Ptr)
	{
	}

	internal unsafe static void cfl(nz* _Al, Value** _Ptr)
	{
	}

	internal unsafe static void cfm(nz* _Al, Value** _Ptr, Value** d)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)d;
		}
	}

	internal unsafe static lo* cfn(lo* _Arg)
	{
		return _Arg;
	}

	internal unsafe static nx* cfo(nx* d, nh* A_0)
	{
		return d;
	}

	internal unsafe static void cfp(nh* _Al, Reader.ErrorInfo** _Ptr)
	{
	}

	internal unsafe static Reader.ErrorInfo** cfq(Reader.ErrorInfo** _Src)
	{
		return _Src;
	}

	/// <summary>
	/// Same overlap-tolerant memmove relocation as bzj; it returns _Dest plus the byte count.
	/// </summary>
	internal unsafe static Reader.ErrorInfo** cfr(Reader.ErrorInfo** _First, Reader.ErrorInfo** _Last, Reader.ErrorInfo** _Dest, nb* _Al)
	{
		uint diff = (uint)((byte*)_Last - (byte*)_First);
		memmove(_Dest, _First, diff);
		return (Reader.ErrorInfo**)((byte*)_Dest + diff);
	}

	internal unsafe static Reader.ErrorInfo*** cfs(Reader.ErrorInfo*** _Dest, Reader.ErrorInfo** _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	internal unsafe static void cfu(Reader.ErrorInfo** A_0, Reader.ErrorInfo** A_1, nb* A_2, ia A_3)
	{
	}

	internal unsafe static nl* cfw(nl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static PathArgument** cfy(PathArgument** _First, PathArgument** _Last, PathArgument** _Dest, mg* _Al)
	{
		uint diff = (uint)((byte*)_Last - (byte*)_First);
		memmove(_Dest, _First, diff);
		return (PathArgument**)((byte*)_Dest + diff);
	}

	internal unsafe static void bzu(dk* _Left, dk* _Right, ia __unnamed002)
	{
	}

	internal unsafe static void bzv(dk* A_0, dk* A_1, an A_2)
	{
	}

	internal unsafe static void cgb(dy* _Al, char** _Ptr)
	{
	}

	internal unsafe static du* cgc(du* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void caa(dk* _Left, dk* _Right, an __unnamed002)
	{
	}

	internal unsafe static void cge(nr* _Al, ks** _Ptr)
	{
	}

	internal unsafe static kv* cgf(kv* _Arg)
	{
		return _Arg;
	}

	internal unsafe static _Zero_then_variadic_args_t* cgg(_Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Zeroes only two words (8 bytes), unlike the 12-byte initializers above.
	/// </summary>
	internal unsafe static ms* cgh(ms* d, _Zero_then_variadic_args_t A_0)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	internal unsafe static of* cgi(of* d, mx* A_0)
	{
		return d;
	}

	internal unsafe static void cgj(of* _Al, _Container_proxy* _Ptr)
	{
	}

	internal unsafe static _Container_proxy* cgk(_Container_proxy* _Arg)
	{
		return _Arg;
	}

	internal unsafe static of* cgo(of* d, nh* A_0)
	{
		return d;
	}

	internal unsafe static of* cgp(of* d, nz* A_0)
	{
		return d;
	}

	internal unsafe static Value*** cgq(Value*** _Src)
	{
		return _Src;
	}

	internal unsafe static Value*** cgr(Value*** _First, Value*** _Last, Value*** _Dest, nc* _Al)
	{
		uint diff = (uint)((byte*)_Last - (byte*)_First);
		memmove(_Dest, _First, diff);
		return (Value***)((byte*)_Dest + diff);
	}

	/// <summary>
	/// Stores _Src into the slot at _Dest and returns _Dest, as cfe does for another pointer type.
	/// </summary>
	internal unsafe static Value**** cgs(Value**** _Dest, Value*** _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	internal unsafe static void cgu(Value*** A_0, Value*** A_1, nc* A_2, ia A_3)
	{
	}

	internal unsafe static void cgx(nl* _Al, lu** _Ptr)
	{
	}

	internal unsafe static ly* cgy(ly* _Arg)
	{
		return _Arg;
	}

	internal unsafe static nj* cgz(nj* d, _Zero_then_variadic_args_t A_0)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	internal unsafe static void chc(PathArgument** A_0, PathArgument** A_1, mg* A_2, ia A_3)
	{
	}

	internal unsafe static dy* chd(dy* _Arg)
	{
		return _Arg;
	}

	internal unsafe static char** che(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void chf(dy* _Al, char** _Ptr, char** d)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)d;
		}
	}

	/// <summary>
	/// Exchanges the single bytes at _Left and _Right. If both point to the same byte, that byte is
	/// left unchanged.
	/// </summary>
	internal unsafe static void chg(sbyte* _Left, sbyte* _Right)
	{
		sbyte b = *_Left;
		*_Left = *_Right;
		*_Right = b;
	}

	internal unsafe static ks** chh(ks** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void chi(nr* _Al, ks** _Ptr, ks** d)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)d;
		}
	}

	internal unsafe static lu** chj(lu** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void chk(nl* _Al, lu** _Ptr, lu** d)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)d;
		}
	}

	/// <summary>
	/// Runs cht on d reinterpreted as a different pointer type, then returns d.
	/// </summary>
	internal unsafe static ih* chl(ih* d)
	{
		cht((kr*)d);
		return d;
	}

	/// <summary>
	/// Zeroes two words (8 bytes) of d.
	/// </summary>
	internal unsafe static kt* chm(kt* d)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	internal unsafe static mt* chn(mt* d)
	{
		return d;
	}

	internal unsafe static void cho(ka* d, _Nil A_0)
	{
	}

	/// <summary>
	/// This overload ignores _Right and returns d unchanged, as the one-argument cbm does.
	/// </summary>
	internal unsafe static kx* cbm(kx* d, kx* _Right)
	{
		return d;
	}

	internal unsafe static lg* cbq(lg* d, lg* _Right)
	{
		return d;
	}

	internal unsafe static lk* cbs(lk* d, lk* _Right)
	{
		return d;
	}

	/// <summary>
	/// Zeroes two words (8 bytes) of d.
	/// </summary>
	internal unsafe static lv* chp(lv* d)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	internal unsafe static lw* chq(lw* d)
	{
		return d;
	}

	internal unsafe static du* chr(du* d, du* _Right)
	{
		return d;
	}

	internal unsafe static dk* chs(dk* d, dk* _Right)
	{
		return d;
	}

	internal unsafe static nr* chu(nr* d)
	{
		return d;
	}
}
