/*
 * Static helpers that read and write fields of native-layout structures through raw pointers at
 * fixed byte offsets. Pointers are stored and compared as 32-bit ints, so every offset assumes
 * 4-byte pointers. Most helpers treat three slots at offsets 0, 4 and 8 as a start, a used end and
 * a capacity end. From these they derive element counts by dividing byte distances by a fixed
 * stride, and they grow capacity by half again, capped at a per-stride limit. Release helpers hand
 * DeallocateBytes the element count and stride, and constructors zero the slots before anything
 * reads them. Nothing is shared between calls beyond the memory each pointer names.
 */
using System;
using System.Runtime.InteropServices;
using Json;

internal partial class Module1
{
	/// <summary>
	/// The key sits 16 bytes into each node, after the link slots that bon, boo and bop expose at
	/// offsets 8, 4 and 0 and the bytes at 12 and 13.
	/// </summary>
	internal static unsafe Value.CZString* bhn(std.ij* d, std.lu* _Pnode)
	{
		return (Value.CZString*)((IntPtr)_Pnode + 16);
	}

	/// <summary>
	/// Reads the node pointer held in d's first int and returns the address of that node's slot at
	/// offset 4. This is the same slot boo returns for any node, so bhq(d) equals boo(head); bhr
	/// and bht do the same for offsets 8 and 0.
	/// </summary>
	internal static unsafe std.lu** bhq(std.ij* d)
	{
		return (std.lu**)(*(int*)d + 4);
	}

	internal static unsafe std.lu** bhr(std.ij* d)
	{
		return (std.lu**)(*(int*)d + 8);
	}

	internal static unsafe std.lu** bht(std.ij* d)
	{
		return (std.lu**)*(int*)d;
	}

	/// <summary>
	/// The work is done by bzo, which writes into i; returning i lets callers chain the call.
	/// </summary>
	internal static unsafe std.lz* bhv(std.ij* d, std.lz* i, Value.CZString* _Keyval)
	{
		bzo(d, i, _Keyval);
		return i;
	}

	/// <summary>
	/// Both ints are zeroed before bug runs, so bug sees a zeroed object. Only the first int then
	/// takes bug's result, and the second stays 0.
	/// </summary>
	internal static unsafe std.ij* bhw(std.ij* d, std.ly* _Parg)
	{
		*(int*)d = 0;
		((int*)d)[1] = 0;
		*(int*)d = (int)bug((std.lx*)d);
		return d;
	}

	/// <summary>
	/// Equality looks only at the pointer stored in the first int, so two iterators are equal
	/// exactly when they hold the same address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bhx(std.kh* d, std.kh* _Right)
	{
		return *(int*)d == *(int*)_Right;
	}

	/// <summary>
	/// Only _Parg is stored; _Pvector is not read.
	/// </summary>
	internal static unsafe std.kh* bhy(std.kh* d, PathArgument* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)d = (int)_Parg;
		return d;
	}

	/// <summary>
	/// The three pointer slots of d are at offsets 8, 4 and 0 (bhz, bia, bib). cxl and cxm return
	/// the same addresses as bia and bib.
	/// </summary>
	internal static unsafe PathArgument** bhz(std.ma* d)
	{
		return (PathArgument**)((IntPtr)d + 8);
	}

	internal static unsafe PathArgument** bia(std.ma* d)
	{
		return (PathArgument**)((IntPtr)d + 4);
	}

	internal static unsafe PathArgument** cxl(std.ma* d)
	{
		return (PathArgument**)((IntPtr)d + 4);
	}

	internal static unsafe PathArgument** bib(std.ma* d)
	{
		return (PathArgument**)d;
	}

	internal static unsafe PathArgument** cxm(std.ma* d)
	{
		return (PathArgument**)d;
	}

	internal static unsafe std.mb* bic(std.ma* d)
	{
		return (std.mb*)d;
	}

	internal static unsafe std.mc* bid(std.ma* d)
	{
		return (std.mc*)d;
	}

	/// <summary>
	/// All three slots start null, so none of them can be read before it is set.
	/// </summary>
	internal static unsafe std.ma* bie(std.ma* d)
	{
		*(int*)d = 0;
		((int*)d)[1] = 0;
		((int*)d)[2] = 0;
		return d;
	}

	internal static unsafe void bif(std.jk* d, std.jk* A_0)
	{
	}

	/// <summary>
	/// Steps the stored pointer by 4 bytes, which is exactly one PathArgument* element under the
	/// 4-byte pointer layout.
	/// </summary>
	internal static unsafe std.jk* bao(std.jk* d)
	{
		*(int*)d += 4;
		return d;
	}

	internal static unsafe std.jk* big(std.jk* d, PathArgument** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)d = (int)_Parg;
		return d;
	}

	/// <summary>
	/// Same three-slot layout as bhz, bia and bib, but the slots hold PathArgument** values; cxq
	/// and cxr repeat bii and bij.
	/// </summary>
	internal static unsafe PathArgument*** bih(std.me* d)
	{
		return (PathArgument***)((IntPtr)d + 8);
	}

	internal static unsafe PathArgument*** bii(std.me* d)
	{
		return (PathArgument***)((IntPtr)d + 4);
	}

	internal static unsafe PathArgument*** cxq(std.me* d)
	{
		return (PathArgument***)((IntPtr)d + 4);
	}

	internal static unsafe PathArgument*** bij(std.me* d)
	{
		return (PathArgument***)d;
	}

	internal static unsafe PathArgument*** cxr(std.me* d)
	{
		return (PathArgument***)d;
	}

	internal static unsafe std.mf* bik(std.me* d)
	{
		return (std.mf*)d;
	}

	internal static unsafe std.mg* bil(std.me* d)
	{
		return (std.mg*)d;
	}

	internal static unsafe std.me* bim(std.me* d)
	{
		*(int*)d = 0;
		((int*)d)[1] = 0;
		((int*)d)[2] = 0;
		return d;
	}

	internal static unsafe void bin(std.ki* d, PathArgument* A_0, PathArgument* A_1)
	{
	}

	/// <summary>
	/// True only when _Ptr is in the half-open range from the pointer at offset 0 up to, but not
	/// including, the pointer at offset 4. For example, with slots 0x1000 and 0x1040, 0x1000 gives
	/// true and 0x1040 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool biq(std.ki* d, PathArgument* _Ptr)
	{
		return _Ptr < *(PathArgument**)((IntPtr)d + 4) && *(PathArgument**)d <= _Ptr;
	}

	internal static unsafe void bir(std.jj* d, PathArgument** A_0, PathArgument** A_1)
	{
	}

	internal static unsafe void bit(std.jj* d)
	{
		// A null start slot means nothing was ever allocated, so no release happens and the slots
		// stay as they are.
		UInt32 i = *(UInt32*)d;
		if (i != 0)
		{
			// The count passed on is the capacity, not the used size: (offset 8 minus start) >> 2
			// entries of 4 bytes. For example, start 0x2000 and capacity end 0x2010 give 16 bytes
			// >> 2 = 4 entries.
			DeallocateBytes((void*)i, (UInt32)((int)(*(UInt32*)((IntPtr)d + 8) - i) >> 2), 4);

			*(int*)d = 0;
			((int*)d)[1] = 0;
			((int*)d)[2] = 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool biw(std.jj* d, PathArgument** _Ptr)
	{
		// Same half-open range test as biq, applied to a buffer of PathArgument* entries.
		return _Ptr < *(PathArgument***)((IntPtr)d + 4) && *(PathArgument***)d <= _Ptr;
	}

	internal static unsafe uint bix(std.jj* d)
	{
		// 1073741823 is 4294967295 / 4 rounded down, the largest count of 4-byte entries whose
		// byte size fits in 32 bits. bpp caps growth at this same value.
		return 1073741823u;
	}

	internal static unsafe uint biy(std.jj* d)
	{
		// Capacity in entries: bytes from start to the slot at offset 8, shifted right by 2.
		return (uint)((*(int*)((IntPtr)d + 8) - *(int*)d) >> 2);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool biz(std.ly* d, Value.CZString* _Left, Value.CZString* _Right)
	{
		// The comparison is delegated entirely to art; d is not read.
		return art(_Left, _Right);
	}

	internal static unsafe void bja(std.ji* d, std.bl* A_0, std.bl* A_1)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bjf(std.ji* d, std.bl* _Ptr)
	{
		// Half-open range test over the buffer of 24-byte std.bl elements.
		return _Ptr < *(std.bl**)((IntPtr)d + 4) && *(std.bl**)d <= _Ptr;
	}

	internal static unsafe uint bjh(std.ji* d)
	{
		// 178956970 is 4294967295 / 24 rounded down, matching the 24-byte stride that bji and bpt
		// divide by.
		return 178956970u;
	}

	internal static unsafe uint bji(std.ji* d)
	{
		// Divides by 24 because each element takes 24 bytes; for example, 72 bytes between start
		// and capacity end gives 3.
		return (uint)((*(int*)((IntPtr)d + 8) - *(int*)d) / 24);
	}

	/// <summary>
	/// Moves all three slots from _Right into d and then zeroes _Right, so only d refers to the
	/// buffer afterwards. d's previous slots are overwritten without being released, so d must hold
	/// nothing on entry.
	/// </summary>
	internal static unsafe void bjj(std.ji* d, std.ji* _Right, std.ia __unnamed001)
	{
		*(int*)d = *(int*)_Right;
		((int*)d)[1] = ((int*)_Right)[1];
		((int*)d)[2] = ((int*)_Right)[2];
		*(int*)_Right = 0;
		((int*)_Right)[1] = 0;
		((int*)_Right)[2] = 0;
	}

	internal static unsafe void bjk(std.di._Bxty* d)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bjm(std.cq.sentry* d)
	{
		// The byte at offset 4 is read as a flag, and any nonzero value counts as true; bjp reads
		// its object the same way.
		return ((sbyte*)d)[4] != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bjp(std.co.sentry* d)
	{
		return ((sbyte*)d)[4] != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bjs(std.ig* d, std.ig* _Right)
	{
		// Compares the stored pointers only.
		return *(int*)d == *(int*)_Right;
	}

	/// <summary>
	/// _Off is added in bytes, which equals elements because the iterator walks sbyte data; a
	/// negative _Off moves backwards.
	/// </summary>
	internal static unsafe std.ig* bjt(std.ig* d, int _Off)
	{
		*(int*)d += _Off;
		return d;
	}

	internal static unsafe std.ig* bju(std.ig* d, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		*(int*)d = (int)_Parg;
		return d;
	}

	internal static unsafe sbyte* bjv(std.ic* d)
	{
		return *(sbyte**)d;
	}

	internal static unsafe sbyte* bjw(std.dk* d, sbyte* _Val)
	{
		return _Val;
	}

	internal static unsafe UInt32* cvu(std.db* d)
	{
		return (UInt32*)((IntPtr)d + 20);
	}

	internal static unsafe void bjx(std.db* d, std.dk* _Al)
	{
	}

	internal static unsafe void bjy(std.db* d, std.dk* _Al)
	{
	}

	/// <summary>
	/// Three-way ordinal comparison of two byte ranges that returns only -1, 0 or 1. Bytes are
	/// compared as unsigned, so 0x80 sorts after 0x7F even though sbyte would read 0x80 as
	/// negative.
	/// </summary>
	internal static unsafe int bkb(sbyte* _Left, UInt32 _Left_size, sbyte* _Right, UInt32 _Right_size)
	{
		UInt32 ch;
		// Only the shorter length is scanned, so neither buffer is read past its stated size.
		if (_Left_size >= _Right_size)
		{
			ch = _Right_size;
		} else
		{
			ch = _Left_size;
		}
		int result = 0;
		// The first differing byte decides the result, and the loop stops there.
		for (UInt32 k = 0; k < ch; k++)
		{
			byte left = (byte)_Left[k];
			byte right = (byte)_Right[k];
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
		}
		if (result != 0)
		{
			return result;
		}
		// With an equal common prefix the shorter range orders first. For example, "ab" (2)
		// against "abc" (3) gives -1, and equal sizes give 0.
		if (_Left_size < _Right_size)
		{
			return -1;
		}
		return (_Left_size > _Right_size) ? 1 : 0;
	}

	internal static unsafe void bkc(std.bl* d, std.bl* _Right)
	{
		// A self-swap is skipped entirely, so bqp is never called with both arguments naming the
		// same object.
		if (d != _Right)
		{
			// bqp handles the leading part, and the ints at indices 4 and 5 (offsets 16 and 20)
			// are then exchanged by hand.
			bqp(d, _Right);
			UInt32 i;
			UInt32 tE0 = (UInt32)((int*)d)[4];
			((int*)d)[4] = ((int*)_Right)[4];
			((int*)_Right)[4] = (int)tE0;
			i = (UInt32)((int*)d)[5];
			((int*)d)[5] = ((int*)_Right)[5];
			((int*)_Right)[5] = (int)i;
		}
	}

	internal static unsafe std.ic* bbz(std.bl* d, std.ic* i)
	{
		sbyte* n;
		// When the UInt32 at offset 20 is 16 or more, the data lives at the pointer stored in
		// offset 0; otherwise it starts inline at d itself. For example, a value of 15 reads
		// inline and 31 follows the pointer.
		if (16 <= *(UInt32*)((IntPtr)d + 20))
		{
			n = *(sbyte**)d;
		} else
		{
			n = (sbyte*)d;
		}
		*(int*)i = (int)(*(int*)((IntPtr)d + 16) + n);
		return i;
	}

	/// <summary>
	/// Same start selection as bbz, but it returns the start itself rather than the end.
	/// </summary>
	internal static unsafe std.ic* bca(std.bl* d, std.ic* i)
	{
		sbyte* n;
		if (16 <= *(UInt32*)((IntPtr)d + 20))
		{
			n = *(sbyte**)d;
		} else
		{
			n = (sbyte*)d;
		}
		*(int*)i = (int)n;
		return i;
	}

	internal static unsafe std.bl* aix(std.bl* d, std.bl* _Right)
	{
		// Forwards to the four-argument aix with 0 and 4294967295 (every bit set).
		return aix(d, _Right, 0, 4294967295u);
	}

	internal static unsafe void bkd(std.kj* d)
	{
		// Bit 0 of the int at offset 60 gates the release, so a buffer is freed only while that
		// bit is set.
		if ((*(int*)((IntPtr)d + 60) & 1) != 0)
		{
			sbyte* n;
			if (cui((std.cr*)d) != null)
			{
				n = cue((std.cr*)d);
			} else
			{
				n = cuh((std.cr*)d);
			}
			// The byte count runs from cul's address to the end pointer, which is cue when cui is
			// non-null and cuh otherwise; elements are released with size 1.
			UInt32 i = (uint)(n - (int)cul((std.cr*)d));
			DeallocateBytes((void*)cul((std.cr*)d), i, 1);
		}
		// The pointers are reset with nulls, the int at offset 56 is zeroed and bit 0 is cleared.
		// After this a second bkd call frees nothing.
		cuf((std.cr*)d, null, null, null);
		cuc((std.cr*)d, null, null);
		*(int*)((IntPtr)d + 56) = 0;
		((int*)d)[15] &= -2;
	}

	internal static unsafe Int64 bkg(std.dp* d)
	{
		// Sums the two Int64 values at offsets 8 and 0.
		return *(Int64*)((IntPtr)d + 8) + *(Int64*)d;
	}

	internal static unsafe void bki(std.mi* d)
	{
	}

	internal static unsafe void bkj(std.mj* d)
	{
	}

	internal static unsafe void bkk(std.mk* d)
	{
	}

	internal static unsafe void bkl(std.ml* d)
	{
	}

	internal static unsafe void bkm(std.kz* d)
	{
	}

	internal static unsafe void bkn(std.ln* d)
	{
	}

	internal static unsafe void bko(std.mm* d)
	{
	}

	internal static unsafe void bkp(std.mn* d)
	{
	}

	internal static unsafe sbyte* bkq(sbyte* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// bkr and the similar one-line casts below return d unchanged under another pointer type and
	/// apply no offset.
	/// </summary>
	internal static unsafe std.ko* bkr(std.mp* d)
	{
		return (std.ko*)d;
	}

	internal static unsafe Json.StreamWriter** bks(std.kn* d)
	{
		return (Json.StreamWriter**)d;
	}

	internal static unsafe std.kq* bkt(std.mq* d)
	{
		return (std.kq*)d;
	}

	internal static unsafe Json.CharReader** bku(std.kp* d)
	{
		return (Json.CharReader**)d;
	}

	/// <summary>
	/// Stores the node pointer; _Plist is not read.
	/// </summary>
	internal static unsafe std.kr* bkv(std.kr* d, std.ks* _Pnode, std.kt* _Plist)
	{
		*(int*)d = (int)_Pnode;
		return d;
	}

	internal static unsafe std.ms* bkw(std.mr* d)
	{
		return (std.ms*)d;
	}

	internal static unsafe std.kv* bkx(std.mr* d)
	{
		return (std.kv*)d;
	}

	internal static unsafe std.kt* bky(std.ms* d)
	{
		return (std.kt*)d;
	}

	internal static unsafe void bkz(std.mt* d, std.ks* _Ptr, UInt32 _Count)
	{
		// Frees _Count elements of 40 bytes each; blb frees a single 40-byte node the same way.
		DeallocateBytes((void*)_Ptr, _Count, 40);
	}

	internal static unsafe std.ks** cwh(std.ku* d)
	{
		return (std.ks**)d;
	}

	internal static unsafe std.mt* bla(std.ku* d)
	{
		return (std.mt*)d;
	}

	internal static unsafe void blb(std.ku* d, std.ks* _Pnode)
	{
		DeallocateBytes((void*)_Pnode, 1, 40);
	}

	/// <summary>
	/// Follows the same zero-then-fill pattern as bhw, with btp supplying the first int.
	/// </summary>
	internal static unsafe std.ku* blc(std.ku* d, std.kv* _Parg)
	{
		*(int*)d = 0;
		((int*)d)[1] = 0;
		*(int*)d = (int)btp(d);
		return d;
	}

	/// <summary>
	/// Node layout: a std.bl at offset 16, link slots at offsets 8, 4 and 0 (ble, blf, blg), and a
	/// byte at offset 13 (blh).
	/// </summary>
	internal static unsafe std.bl* bld(std.ks* _Pnode)
	{
		return (std.bl*)((IntPtr)_Pnode + 16);
	}

	internal static unsafe std.ks** ble(std.ks* _Pnode)
	{
		return (std.ks**)((IntPtr)_Pnode + 8);
	}

	internal static unsafe std.ks** blf(std.ks* _Pnode)
	{
		return (std.ks**)((IntPtr)_Pnode + 4);
	}

	internal static unsafe std.ks** blg(std.ks* _Pnode)
	{
		return (std.ks**)_Pnode;
	}

	internal static unsafe sbyte* blh(std.ks* _Pnode)
	{
		return (sbyte*)((IntPtr)_Pnode + 13);
	}

	internal static unsafe std.bl* bli(std.ka* d, std.bl* _Val)
	{
		return _Val;
	}

	internal static unsafe std.kx* bll(std.mu* d)
	{
		return (std.kx*)d;
	}

	internal static unsafe void blm(std.kx* d, Json.OurReader.StructuredError* _Ptr, UInt32 _Count)
	{
		// Releases _Count elements with a 32-byte stride.
		DeallocateBytes((void*)_Ptr, _Count, 32);
	}

	/// <summary>
	/// cwl returns the slot at offset 4 and cwm the slot at offset 0.
	/// </summary>
	internal static unsafe OurReader.StructuredError** cwl(std.kw* d)
	{
		return (OurReader.StructuredError**)((IntPtr)d + 4);
	}

	internal static unsafe OurReader.StructuredError** cwm(std.kw* d)
	{
		return (OurReader.StructuredError**)d;
	}

	internal static unsafe std.mv* bln(std.kw* d)
	{
		return (std.mv*)d;
	}

	internal static unsafe void blo(std.kw* d, std.kw* _Right)
	{
	}

	internal static unsafe void blp(std.kw* d)
	{
	}

	internal static unsafe std.kz* blq(std.mi* d)
	{
		return (std.kz*)d;
	}

	internal static unsafe std.la* blr(std.mi* d)
	{
		return (std.la*)d;
	}

	internal static unsafe void bls(std.jc* d, std.kz* _Pdeque)
	{
		// A null _Pdeque leaves d untouched; otherwise only its first int is copied.
		if (_Pdeque != null)
		{
			*(int*)d = *(int*)_Pdeque;
		}
	}

	internal static unsafe void blt(std.jc* d, std.jc* A_0)
	{
	}

	internal static unsafe void blu(std.mw* d, Json.OurReader.ErrorInfo** _Ptr, UInt32 _Count)
	{
		// Entries here are 4-byte pointers; blv allocates with the same stride.
		DeallocateBytes((void*)_Ptr, _Count, 4);
	}

	internal static unsafe OurReader.ErrorInfo** blv(std.mw* d, UInt32 _Count)
	{
		return (OurReader.ErrorInfo**)AllocateBytes(_Count, 4, true);
	}

	internal static unsafe void blw(std.la* d, Json.OurReader.ErrorInfo* _Ptr, UInt32 _Count)
	{
		// ErrorInfo elements use a 40-byte stride, the same as bmc's allocation.
		DeallocateBytes((void*)_Ptr, _Count, 40);
	}

	internal static unsafe std.kz* cwq(std.le* d)
	{
		return (std.kz*)d;
	}

	internal static unsafe void blx(std.le* d)
	{
		// Frees the single 8-byte block addressed by the first slot, then nulls that slot so it no
		// longer holds the freed address; bnd and bnq do the same.
		DeallocateBytes(*(void**)d, 1, 8);
		*(int*)d = 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bma(std.kb* d)
	{
		// True when the StreamWriter pointer at offset 16 is null.
		return *(Json.StreamWriter**)((IntPtr)d + 16) == null;
	}

	internal static unsafe UInt32 bmb(std.kb* d)
	{
		// 107374182 is 4294967295 / 40 rounded down, matching the 40-byte stride.
		return 107374182u;
	}

	internal static unsafe OurReader.ErrorInfo* bmc(std.mx* d, UInt32 _Count)
	{
		return (OurReader.ErrorInfo*)AllocateBytes(_Count, 40, true);
	}

	internal static unsafe UInt32 bmf(std.jd* d, UInt32 _Count)
	{
		UInt32 i;
		UInt32 n;
		// s is the current capacity in 32-byte elements, measured from offset 0 to offset 8.
		UInt32 s = (uint)((*(int*)((IntPtr)d + 8) - *(int*)d) >> 5);
		UInt32 t = s >> 1;
		// The proposal is s + s/2, but it is replaced by 0 when it would exceed 134217727. For
		// example, s = 100000000 gives t = 50000000, and 84217727 < s, so n = 0.
		if (134217727u - t < s)
		{
			n = 0u;
		} else
		{
			n = t + s;
		}
		i = n;
		UInt32 chosen;
		// The larger of the proposal and _Count wins. For example, s = 10 proposes 15: a request
		// of 12 gets 15, a request of 20 gets 20, and after the overflow case the request is
		// returned alone.
		if (n >= _Count)
		{
			chosen = i;
		} else
		{
			chosen = _Count;
		}
		i = chosen;
		return i;
	}

	internal static unsafe UInt32 bmh(std.jd* d)
	{
		return 134217727u;
	}

	/// <summary>
	/// Elements in use, from offset 0 to offset 4 at a 32-byte stride; bmj counts the spare room
	/// from offset 4 to offset 8.
	/// </summary>
	internal static unsafe UInt32 bmi(std.jd* d)
	{
		return (uint)((*(int*)((IntPtr)d + 4) - *(int*)d) >> 5);
	}

	internal static unsafe UInt32 bmj(std.jd* d)
	{
		return (uint)((*(int*)((IntPtr)d + 8) - *(int*)((IntPtr)d + 4)) >> 5);
	}

	internal static unsafe std.lg* bmk(std.my* d)
	{
		return (std.lg*)d;
	}

	internal static unsafe void bml(std.lg* d, Json.Reader.StructuredError* _Ptr, UInt32 _Count)
	{
		// Releases _Count elements with a 32-byte stride, like blm.
		DeallocateBytes((void*)_Ptr, _Count, 32);
	}

	internal static unsafe Reader.StructuredError** cwt(std.lf* d)
	{
		return (Reader.StructuredError**)((IntPtr)d + 4);
	}

	internal static unsafe Reader.StructuredError** cwu(std.lf* d)
	{
		return (Reader.StructuredError**)d;
	}

	internal static unsafe std.mz* bmm(std.lf* d)
	{
		return (std.mz*)d;
	}

	internal static unsafe void bmn(std.lf* d, std.lf* _Right)
	{
	}

	internal static unsafe void bmo(std.lf* d)
	{
	}

	internal static unsafe std.lj* bmp(std.na* d)
	{
		return (std.lj*)d;
	}

	internal static unsafe std.lk* bmq(std.na* d)
	{
		return (std.lk*)d;
	}

	/// <summary>
	/// Only _Parg is kept; _Pvector is not read.
	/// </summary>
	internal static unsafe std.kd* bmr(std.kd* d, std.bl* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)d = (int)_Parg;
		return d;
	}

	internal static unsafe UInt32 bms(std.lk* d, std._Nil A_0)
	{
		return 178956970u;
	}

	internal static unsafe void bmt(std.lk* d, std.bl* _Ptr, UInt32 _Count)
	{
		// The release uses the same 24-byte stride as bmu's allocation and the bji count.
		DeallocateBytes((void*)_Ptr, _Count, 24);
	}

	internal static unsafe std.bl* bmu(std.lk* d, UInt32 _Count)
	{
		return (std.bl*)AllocateBytes(_Count, 24, true);
	}

	internal static unsafe std.bl** cww(std.li* d)
	{
		return (std.bl**)((IntPtr)d + 8);
	}

	internal static unsafe std.lj* cwz(std.li* d)
	{
		return (std.lj*)d;
	}

	internal static unsafe std.lk* cxa(std.li* d)
	{
		return (std.lk*)d;
	}

	internal static unsafe void bmv(std.li* d, std.li* _Right)
	{
	}

	internal static unsafe std.ln* bmw(std.mj* d)
	{
		return (std.ln*)d;
	}

	internal static unsafe std.lo* bmx(std.mj* d)
	{
		return (std.lo*)d;
	}

	/// <summary>
	/// Same null guard as bls: only a non-null _Pdeque is copied.
	/// </summary>
	internal static unsafe void bmy(std.ja* d, std.ln* _Pdeque)
	{
		if (_Pdeque != null)
		{
			*(int*)d = *(int*)_Pdeque;
		}
	}

	internal static unsafe void bmz(std.ja* d, std.ja* A_0)
	{
	}

	internal static unsafe void bna(std.nb* d, Json.Reader.ErrorInfo** _Ptr, UInt32 _Count)
	{
		DeallocateBytes((void*)_Ptr, _Count, 4);
	}

	internal static unsafe Reader.ErrorInfo** bnb(std.nb* d, UInt32 _Count)
	{
		return (Reader.ErrorInfo**)AllocateBytes(_Count, 4, true);
	}

	internal static unsafe void bnc(std.lo* d, Json.Reader.ErrorInfo* _Ptr, UInt32 _Count)
	{
		DeallocateBytes((void*)_Ptr, _Count, 40);
	}

	internal static unsafe std.ln* cxd(std.ls* d)
	{
		return (std.ln*)d;
	}

	internal static unsafe void bnd(std.ls* d)
	{
		DeallocateBytes(*(void**)d, 1, 8);
		*(int*)d = 0;
	}

	internal static unsafe Value** bng(std.ml* d)
	{
		// Reinterprets d as std.mn and returns whatever bse gives.
		return bse((std.mn*)d);
	}

	internal static unsafe void bnh(std.nc* d, Json.Value*** _Ptr, UInt32 _Count)
	{
		DeallocateBytes((void*)_Ptr, _Count, 4);
	}

	internal static unsafe void bni(std.nd* d, Json.Value** _Ptr, UInt32 _Count)
	{
		DeallocateBytes((void*)_Ptr, _Count, 4);
	}

	internal static unsafe Value** bnj(std.nd* d, UInt32 _Count)
	{
		return (Value**)AllocateBytes(_Count, 4, true);
	}

	/// <summary>
	/// bnk and cyk return the same UInt32 at offset 16; bnl, bnm and bnn return offsets 12, 8 and
	/// 4.
	/// </summary>
	internal static unsafe UInt32* bnk(std.lt* d)
	{
		return (UInt32*)((IntPtr)d + 16);
	}

	internal static unsafe UInt32* cyk(std.lt* d)
	{
		return (UInt32*)((IntPtr)d + 16);
	}

	internal static unsafe UInt32* bnl(std.lt* d)
	{
		return (UInt32*)((IntPtr)d + 12);
	}

	internal static unsafe UInt32* bnm(std.lt* d)
	{
		return (UInt32*)((IntPtr)d + 8);
	}

	internal static unsafe Value**** bnn(std.lt* d)
	{
		return (Value****)((IntPtr)d + 4);
	}

	internal static unsafe std.nd* bno(std.lt* d)
	{
		return (std.nd*)d;
	}

	internal static unsafe void bnp(std.lt* d)
	{
	}

	internal static unsafe void bnq(std.lt* d)
	{
		DeallocateBytes(*(void**)d, 1, 8);
		*(int*)d = 0;
	}

	internal static unsafe UInt32 bns(std.lt* d, UInt32 _Off)
	{
		// Computes (value at offset 8 - 1) & (_Off >> 2), since the shift binds tighter than the
		// AND. For example, value 8 and _Off 36 give 9 & 7 = 1. It equals _Off/4 modulo the value
		// only when the value is a power of two.
		return (uint)(*(UInt32*)((IntPtr)d + 8) - 1) & _Off >> 2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bnw(std.kg* d)
	{
		// Same null test as bma, applied to a Reader pointer.
		return *(Reader**)((IntPtr)d + 16) == null;
	}

	internal static unsafe UInt32 bnx(std.kg* d)
	{
		return 107374182u;
	}

	internal static unsafe Reader.ErrorInfo* bny(std.nh* d, UInt32 _Count)
	{
		return (Reader.ErrorInfo*)AllocateBytes(_Count, 40, true);
	}

	/// <summary>
	/// Identical growth rule to bmf: half again over the current capacity, capped at 134217727, and
	/// never below _Count.
	/// </summary>
	internal static unsafe UInt32 bob(std.jb* d, UInt32 _Count)
	{
		UInt32 i;
		UInt32 n;
		UInt32 s = (uint)((*(int*)((IntPtr)d + 8) - *(int*)d) >> 5);
		UInt32 t = s >> 1;
		if (134217727u - t < s)
		{
			n = 0u;
		} else
		{
			n = t + s;
		}
		i = n;
		UInt32 chosen;
		if (n >= _Count)
		{
			chosen = i;
		} else
		{
			chosen = _Count;
		}
		i = chosen;
		return i;
	}

	internal static unsafe UInt32 bod(std.jb* d)
	{
		return 134217727u;
	}

	internal static unsafe UInt32 boe(std.jb* d)
	{
		// Used and spare counts at a 32-byte stride, read from offsets 0, 4 and 8.
		return (uint)((*(int*)((IntPtr)d + 4) - *(int*)d) >> 5);
	}

	internal static unsafe UInt32 bof(std.jb* d)
	{
		return (uint)((*(int*)((IntPtr)d + 8) - *(int*)((IntPtr)d + 4)) >> 5);
	}

	internal static unsafe std.ir* bog(std.ir* d)
	{
		*(int*)d = 0;
		return d;
	}

	internal static unsafe std.nj* boh(std.ni* d)
	{
		return (std.nj*)d;
	}

	internal static unsafe std.nj* cym(std.ni* d)
	{
		return (std.nj*)d;
	}

	internal static unsafe std.ly* boi(std.ni* d)
	{
		return (std.ly*)d;
	}

	internal static unsafe std.lv* boj(std.nj* d)
	{
		return (std.lv*)d;
	}

	internal static unsafe std.lw* bok(std.nj* d)
	{
		return (std.lw*)d;
	}

	internal static unsafe std.lw* cyp(std.nj* d)
	{
		return (std.lw*)d;
	}

	internal static unsafe std.hs* bgv(std.hs* d, std.lu* _Pnode, std.lv* _Plist)
	{
		*(int*)d = (int)_Pnode;
		return d;
	}

	/// <summary>
	/// Node link slots at offsets 8, 4 and 0. The flag bytes sit at 13 (boq) and 12 (bor).
	/// </summary>
	internal static unsafe std.lu** bon(std.lu* _Pnode)
	{
		return (std.lu**)((IntPtr)_Pnode + 8);
	}

	internal static unsafe std.lu** boo(std.lu* _Pnode)
	{
		return (std.lu**)((IntPtr)_Pnode + 4);
	}

	internal static unsafe std.lu** bop(std.lu* _Pnode)
	{
		return (std.lu**)_Pnode;
	}

	internal static unsafe sbyte* boq(std.lu* _Pnode)
	{
		return (sbyte*)((IntPtr)_Pnode + 13);
	}

	internal static unsafe sbyte* bor(std.lu* _Pnode)
	{
		return (sbyte*)((IntPtr)_Pnode + 12);
	}

	internal static unsafe std.nl* bos(std.nl* d, std.nl* _Al)
	{
		// Returns d unchanged; _Al is not read.
		return d;
	}

	internal static unsafe void bot(std.nl* d, std.lu* _Ptr, UInt32 _Count)
	{
		// These nodes are 48 bytes, so the key bhn finds at offset 16 lies inside them; bou frees
		// one such node.
		DeallocateBytes((void*)_Ptr, _Count, 48);
	}

	internal static unsafe std.lu** cxg(std.lx* d)
	{
		return (std.lu**)d;
	}

	internal static unsafe std.lv* cxh(std.lx* d)
	{
		return (std.lv*)d;
	}

	internal static unsafe void bou(std.lx* d, std.lu* _Pnode)
	{
		DeallocateBytes((void*)_Pnode, 1, 48);
	}

	/// <summary>
	/// Same zero-then-fill pattern as bhw, applied directly to the std.lx.
	/// </summary>
	internal static unsafe std.lx* bov(std.lx* d, std.ly* _Parg)
	{
		*(int*)d = 0;
		((int*)d)[1] = 0;
		*(int*)d = (int)bug(d);
		return d;
	}

	internal static unsafe Value.CZString* bow(std.ij* d, std.jh* _Val)
	{
		return (Value.CZString*)_Val;
	}

	internal static unsafe std.mb* box(std.nm* d)
	{
		return (std.mb*)d;
	}

	internal static unsafe std.mc* boy(std.nm* d)
	{
		return (std.mc*)d;
	}

	internal static unsafe void boz(std.kh* d, std.kh* A_0)
	{
	}

	internal static unsafe void bpa(std.mc* d, PathArgument* _Ptr, UInt32 _Count)
	{
		// Releases _Count PathArgument elements with a 32-byte stride.
		DeallocateBytes((void*)_Ptr, _Count, 32);
	}

	internal static unsafe std.mb* cxn(std.ma* d)
	{
		return (std.mb*)d;
	}

	internal static unsafe void bpb(std.ma* d)
	{
	}

	internal static unsafe std.mf* bpc(std.nn* d)
	{
		return (std.mf*)d;
	}

	internal static unsafe std.mg* bpd(std.nn* d)
	{
		return (std.mg*)d;
	}

	internal static unsafe UInt32 bpe(std.mg* d, std._Nil A_0)
	{
		// The same 4-byte-stride limit that bix returns.
		return 1073741823u;
	}

	internal static unsafe void bpf(std.mg* d, PathArgument** _Ptr, UInt32 _Count)
	{
		DeallocateBytes((void*)_Ptr, _Count, 4);
	}

	internal static unsafe PathArgument** bpg(std.mg* d, UInt32 _Count)
	{
		// Allocates _Count 4-byte PathArgument* entries, matching bpf's release stride.
		return (PathArgument**)AllocateBytes(_Count, 4, true);
	}

	internal static unsafe PathArgument*** cxp(std.me* d)
	{
		return (PathArgument***)((IntPtr)d + 8);
	}

	internal static unsafe std.mf* cxs(std.me* d)
	{
		return (std.mf*)d;
	}

	internal static unsafe std.mg* cxt(std.me* d)
	{
		return (std.mg*)d;
	}

	internal static unsafe void bph(std.me* d)
	{
	}

	/// <summary>
	/// Same half-again growth as bmf at a 32-byte stride, capped at 134217727.
	/// </summary>
	internal static unsafe UInt32 bpk(std.ki* d, UInt32 _Count)
	{
		UInt32 i;
		UInt32 n;
		UInt32 s = (uint)((*(int*)((IntPtr)d + 8) - *(int*)d) >> 5);
		UInt32 t = s >> 1;
		if (134217727u - t < s)
		{
			n = 0u;
		} else
		{
			n = t + s;
		}
		i = n;
		UInt32 chosen;
		if (n >= _Count)
		{
			chosen = i;
		} else
		{
			chosen = _Count;
		}
		i = chosen;
		return i;
	}

	internal static unsafe UInt32 bpm(std.ki* d)
	{
		return 134217727u;
	}

	internal static unsafe UInt32 bpn(std.ki* d)
	{
		return (uint)((*(int*)((IntPtr)d + 4) - *(int*)d) >> 5);
	}

	internal static unsafe UInt32 bpo(std.ki* d)
	{
		return (uint)((*(int*)((IntPtr)d + 8) - *(int*)((IntPtr)d + 4)) >> 5);
	}

	/// <summary>
	/// Growth for 4-byte entries: for example, a capacity of 8 proposes 12, and the cap of
	/// 1073741823 matches bix.
	/// </summary>
	internal static unsafe UInt32 bpp(std.jj* d, UInt32 _Count)
	{
		UInt32 i;
		UInt32 n;
		UInt32 s = (uint)((*(int*)((IntPtr)d + 8) - *(int*)d) >> 2);
		UInt32 t = s >> 1;
		if (1073741823u - t < s)
		{
			n = 0u;
		} else
		{
			n = t + s;
		}
		i = n;
		UInt32 chosen;
		if (n >= _Count)
		{
			chosen = i;
		} else
		{
			chosen = _Count;
		}
		i = chosen;
		return i;
	}

	internal static unsafe void bpq(std.jj* d, PathArgument** _First, PathArgument** _Last)
	{
	}

	internal static unsafe UInt32 bpr(std.jj* d)
	{
		// Used count from offset 0 to offset 4, and spare room from offset 4 to offset 8 in bps,
		// both shifted right by 2.
		return (uint)((*(int*)((IntPtr)d + 4) - *(int*)d) >> 2);
	}

	internal static unsafe UInt32 bps(std.jj* d)
	{
		return (uint)((*(int*)((IntPtr)d + 8) - *(int*)((IntPtr)d + 4)) >> 2);
	}

	/// <summary>
	/// Growth at a 24-byte stride: for example, 240 capacity bytes give s = 10 and a proposal of
	/// 15, capped at 178956970.
	/// </summary>
	internal static unsafe UInt32 bpt(std.ji* d, UInt32 _Count)
	{
		UInt32 i;
		UInt32 n;
		UInt32 s = (uint)((*(int*)((IntPtr)d + 8) - *(int*)d) / 24);
		UInt32 t = s >> 1;
		if (178956970u - t < s)
		{
			n = 0u;
		} else
		{
			n = t + s;
		}
		i = n;
		UInt32 chosen;
		if (n >= _Count)
		{
			chosen = i;
		} else
		{
			chosen = _Count;
		}
		i = chosen;
		return i;
	}

	internal static unsafe UInt32 bpu(std.ji* d)
	{
		// Spare capacity between offset 4 and offset 8, divided by 24.
		return (uint)((*(int*)((IntPtr)d + 8) - *(int*)((IntPtr)d + 4)) / 24);
	}

	internal static unsafe void bpw(std.du* d, char* _Ptr, UInt32 _Count)
	{
		// Elements are 2-byte chars.
		DeallocateBytes((void*)_Ptr, _Count, 2);
	}

	internal static unsafe std.du* bpx(std.du* d, std.du* i, std._Nil A_0)
	{
		// Returns i unchanged; d is not read.
		return i;
	}

	/// <summary>
	/// bpy returns the UInt32 at offset 20, and bpz and cyv both return the one at offset 16.
	/// </summary>
	internal static unsafe UInt32* bpy(std.da* d)
	{
		return (UInt32*)((IntPtr)d + 20);
	}

	internal static unsafe UInt32* bpz(std.da* d)
	{
		return (UInt32*)((IntPtr)d + 16);
	}

	internal static unsafe UInt32* cyv(std.da* d)
	{
		return (UInt32*)((IntPtr)d + 16);
	}

	internal static unsafe std.di._Bxty* bqa(std.da* d)
	{
		return (std.di._Bxty*)d;
	}

	internal static unsafe std.di* bqb(std.da* d)
	{
		return (std.di*)d;
	}

	internal static unsafe std.di* cyw(std.da* d)
	{
		return (std.di*)d;
	}

	internal static unsafe std.du* bqc(std.da* d)
	{
		return (std.du*)d;
	}
}
