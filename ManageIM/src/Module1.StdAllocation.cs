/*
 * Small helpers that work on raw memory. Most are paired allocate and release calls: each passes
 * _Count and a fixed per-type byte size (2, 4, 8, 24, 32, 40 or 48) to AllocateBytes or
 * DeallocateBytes. Others return fixed element counts, present one struct pointer as another type
 * at the same address, or add fixed byte offsets. Pointers are converted to 32-bit int or uint
 * before offsets are added, so every layout here assumes 4-byte pointers. Several helpers call
 * another member on a slot inside try/finally, so that if that call throws, delete runs on the
 * same address.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
internal partial class Module1
{
	/// <summary>
	/// Returns the same address typed as std.du, so both names refer to the same bytes; many
	/// one-line members below do the same for other type pairs.
	/// </summary>
	internal static unsafe std.du* cyx(std.da* d)
	{
		return (std.du*)d;
	}

	/// <summary>
	/// Accepts two pointers and does nothing with them.
	/// </summary>
	internal static unsafe void bqg(std.ig* d, std.ig* A_0)
	{
	}

	/// <summary>
	/// Stores _Parg, truncated to a 32-bit value, in the first word of d and returns d for
	/// chaining; _Pstring is not read.
	/// </summary>
	internal static unsafe std.ic* bqh(std.ic* d, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		*(int*)d = (int)_Parg;
		return d;
	}

	internal static unsafe sbyte* cxv(std.dk* d, sbyte* _Val)
	{
		return _Val;
	}

	internal static unsafe void bqi(std.db* d, std.db* _Right)
	{
	}

	/// <summary>
	/// Writes _Newsize into the length word at offset 16, then puts a 16-bit zero just past the
	/// last character. Each character is 2 bytes, so for _Newsize 5 the zero lands at byte 10 of
	/// the buffer.
	/// </summary>
	internal static unsafe void bql(std.bv* d, uint _Newsize)
	{
		*(int*)((uint)((sbyte*)d) + 16u) = (int)_Newsize;
		char* i;
		// The word at offset 20 picks the buffer. At 8 or more, the characters live at the address
		// stored in the first word. Below 8, they sit inline starting at d itself.
		if (8u <= (uint)(*(int*)((uint)((sbyte*)d) + 20u)))
		{
			i = (char*)(*(int*)d);
		}
		else
		{
			i = (char*)d;
		}
		*(short*)((uint)i + ((uint)((int)(_Newsize * 2u)))) = 0;
	}

	/// <summary>
	/// Maps the bits of _Mode onto a different bit set. Bit 1 clear gives 4, bit 2 clear adds 2,
	/// bit 8 stays 8, and bit 4 becomes 16. For _Mode 0 the result is 6, for _Mode 3 it is 0, and
	/// for _Mode 12 it is 4 | 2 | 8 | 16 = 30.
	/// </summary>
	internal static unsafe int bqq(std.kj* d, int _Mode)
	{
		int i = 0;
		if ((_Mode & 1) == 0)
		{
			// A plain assignment is enough because i is still 0 here.
			i = 4;
		}
		if ((_Mode & 2) == 0)
		{
			i |= 2;
		}
		if ((_Mode & 8) != 0)
		{
			i |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			i |= 16;
		}
		return i;
	}

	internal static unsafe sbyte* bqu(sbyte* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Releases a block of 8-byte elements; it must receive the same _Count that was used when bqw
	/// or btn allocated the block.
	/// </summary>
	internal static unsafe void bqv(std.nq* d, std._Container_proxy* _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 8u);
	}

	/// <summary>
	/// Allocates _Count elements of 8 bytes, the size that bqv and bto release.
	/// </summary>
	internal static unsafe std._Container_proxy* bqw(std.nq* d, uint _Count)
	{
		return (std._Container_proxy*)Module1.AllocateBytes(_Count, 8u, true);
	}

	internal static unsafe std._Container_proxy* bqx(std.nq* d, std._Container_proxy* _Val)
	{
		return _Val;
	}

	internal static unsafe Json.StreamWriter** bqy(std.mp* d)
	{
		return (Json.StreamWriter**)d;
	}

	internal static unsafe Json.CharReader** bqz(std.mq* d)
	{
		return (Json.CharReader**)d;
	}

	internal static unsafe std.mt* bra(std.ms* d)
	{
		return (std.mt*)d;
	}

	/// <summary>
	/// True when the first 32-bit words of d and _Right differ, so the two handles compare unequal
	/// exactly when their stored addresses differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool brb(std.ih* d, std.ih* _Right)
	{
		return unchecked((byte)((byte)((*(int*)d != *(int*)_Right) ? 1 : 0))) != 0;
	}

	/// <summary>
	/// Accessors for the 40-byte std.ks nodes from bus and bvd. Pointer slots sit at offsets 0, 4
	/// and 8, single bytes at 12 and 13, and a std.bl payload at 16. The payload fills the node
	/// exactly, because btc sizes std.bl at 24 bytes and 16 + 24 = 40.
	/// </summary>
	internal static unsafe std.bl* brd(std.ks* _Pnode)
	{
		return (std.bl*)((uint)((sbyte*)_Pnode) + 16u);
	}

	/// <summary>
	/// Third pointer slot of the node, offset 8.
	/// </summary>
	internal static unsafe std.ks** bre(std.ks* _Pnode)
	{
		return (std.ks**)((uint)((sbyte*)_Pnode) + 8u);
	}

	/// <summary>
	/// Second pointer slot of the node, offset 4.
	/// </summary>
	internal static unsafe std.ks** brf(std.ks* _Pnode)
	{
		return (std.ks**)((uint)((sbyte*)_Pnode) + 4u);
	}

	internal static unsafe std.ks** brg(std.ks* _Pnode)
	{
		return (std.ks**)_Pnode;
	}

	/// <summary>
	/// Byte at offset 13, just after the byte that bts and bur return.
	/// </summary>
	internal static unsafe sbyte* brh(std.ks* _Pnode)
	{
		return (sbyte*)((uint)((sbyte*)_Pnode) + 13u);
	}

	/// <summary>
	/// Releases nodes with the same 40-byte size that bus and bvd allocate.
	/// </summary>
	internal static unsafe void bri(std.nr* d, std.ks* _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 40u);
	}

	internal static unsafe std.kt* cwi(std.ku* d)
	{
		return (std.kt*)d;
	}

	/// <summary>
	/// Overwrites the first word of d with the address that btp returns for d; btp sees d before
	/// the store.
	/// </summary>
	internal static unsafe void brj(std.ku* d)
	{
		*(int*)d = (int)Module1.btp(d);
	}

	internal static unsafe std.bl* brk(std.bl* _Val)
	{
		return _Val;
	}

	internal static unsafe std.mv* brl(std.mu* d)
	{
		return (std.mv*)d;
	}

	/// <summary>
	/// 134217727 is 4294967295 / 32 rounded down, matching the 32-byte elements that brn allocates.
	/// </summary>
	internal static unsafe uint brm(std.kx* d, std._Nil A_0)
	{
		return 134217727u;
	}

	internal static unsafe Json.OurReader.StructuredError* brn(std.kx* d, uint _Count)
	{
		return (Json.OurReader.StructuredError*)Module1.AllocateBytes(_Count, 32u, true);
	}

	/// <summary>
	/// Address of the third word of d (offset 8), typed as a pointer to an element pointer.
	/// </summary>
	internal static unsafe Json.OurReader.StructuredError** cwk(std.kw* d)
	{
		return (Json.OurReader.StructuredError**)((uint)((sbyte*)d) + 8u);
	}

	internal static unsafe std.mv* cyb(std.kw* d)
	{
		return (std.mv*)d;
	}

	internal static unsafe std.kx* cwn(std.kw* d)
	{
		return (std.kx*)d;
	}

	internal static unsafe std.kz* cyc(std.mi* d)
	{
		return (std.kz*)d;
	}

	/// <summary>
	/// Allocates _Count 4-byte slots, each holding one pointer; brp releases them with the same
	/// size.
	/// </summary>
	internal static unsafe Json.OurReader.ErrorInfo** bro(std.nt* d, uint _Count)
	{
		return (Json.OurReader.ErrorInfo**)Module1.AllocateBytes(_Count, 4u, true);
	}

	internal static unsafe void brp(std.nt* d, Json.OurReader.ErrorInfo** _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 4u);
	}

	/// <summary>
	/// 107374182 is 4294967295 / 40 rounded down, matching the 40-byte ErrorInfo blocks that brs
	/// releases.
	/// </summary>
	internal static unsafe uint brq(std.la* d, std._Nil A_0)
	{
		return 107374182u;
	}

	internal static unsafe std.la* cwr(std.le* d)
	{
		return (std.la*)d;
	}

	internal static unsafe std._Container_proxy** brr(std.le* d)
	{
		return (std._Container_proxy**)d;
	}

	internal static unsafe void brs(std.mx* d, Json.OurReader.ErrorInfo* _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 40u);
	}

	/// <summary>
	/// Counts 32-byte elements between the address in the word at offset 8 and the one at offset 0.
	/// Subtraction binds before the shift, so the byte difference is divided by 32; for 0x1000 and
	/// 0x1060 the difference 96 gives 3.
	/// </summary>
	internal static unsafe uint brt(std.jd* d)
	{
		return (uint)(*(int*)((uint)((sbyte*)d) + 8u) - *(int*)d >> 5);
	}

	internal static unsafe void bru(std.nu* d, Json.OurReader.StructuredError* _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 32u);
	}

	internal static unsafe std.mz* brv(std.my* d)
	{
		return (std.mz*)d;
	}

	/// <summary>
	/// Same 32-byte limit as brm, here for Json.Reader.StructuredError.
	/// </summary>
	internal static unsafe uint brw(std.lg* d, std._Nil A_0)
	{
		return 134217727u;
	}

	internal static unsafe Json.Reader.StructuredError* brx(std.lg* d, uint _Count)
	{
		return (Json.Reader.StructuredError*)Module1.AllocateBytes(_Count, 32u, true);
	}

	internal static unsafe Json.Reader.StructuredError** cws(std.lf* d)
	{
		return (Json.Reader.StructuredError**)((uint)((sbyte*)d) + 8u);
	}

	internal static unsafe std.mz* cyf(std.lf* d)
	{
		return (std.mz*)d;
	}

	internal static unsafe std.lg* cwv(std.lf* d)
	{
		return (std.lg*)d;
	}

	internal static unsafe std.lj* cyg(std.na* d)
	{
		return (std.lj*)d;
	}

	internal static unsafe std.lk* cyh(std.na* d)
	{
		return (std.lk*)d;
	}

	/// <summary>
	/// 178956970 is 4294967295 / 24 rounded down, matching the 24-byte std.bl elements that btc
	/// allocates.
	/// </summary>
	internal static unsafe uint bry(std.nw* _Al)
	{
		return 178956970u;
	}

	internal static unsafe std.ln* cyi(std.mj* d)
	{
		return (std.ln*)d;
	}

	internal static unsafe Json.Reader.ErrorInfo** brz(std.nx* d, uint _Count)
	{
		return (Json.Reader.ErrorInfo**)Module1.AllocateBytes(_Count, 4u, true);
	}

	internal static unsafe void bsa(std.nx* d, Json.Reader.ErrorInfo** _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 4u);
	}

	internal static unsafe uint bsb(std.lo* d, std._Nil A_0)
	{
		return 107374182u;
	}

	internal static unsafe std.lo* cxe(std.ls* d)
	{
		return (std.lo*)d;
	}

	internal static unsafe std._Container_proxy** bsc(std.ls* d)
	{
		return (std._Container_proxy**)d;
	}

	internal static unsafe std.nd* bsd(std.mk* d)
	{
		return (std.nd*)d;
	}

	/// <summary>
	/// Subtracts _Off from the word at offset 8 and returns d so calls can chain; bub is the
	/// matching addition.
	/// </summary>
	internal static unsafe std.ml* bsf(std.ml* d, int _Off)
	{
		*(int*)((uint)((sbyte*)d) + 8u) = *(int*)((uint)((sbyte*)d) + 8u) - _Off;
		return d;
	}

	/// <summary>
	/// Shift binds tighter than AND, so this computes (word at offset 8 minus 1) AND (_Off / 4).
	/// With 8 stored and _Off 37: 37 &gt;&gt; 2 = 9 and 7 &amp; 9 = 1. The mask acts as a remainder
	/// only when the stored word is a power of two.
	/// </summary>
	internal static unsafe uint bsg(std.mm* d, uint _Off)
	{
		return ((uint)(*(int*)((uint)((sbyte*)d) + 8u)) - 1u) & _Off >> 2;
	}

	internal static unsafe Json.Value*** bsh(std.nc* d, uint _Count)
	{
		return (Json.Value***)Module1.AllocateBytes(_Count, 4u, true);
	}

	internal static unsafe void bsi(std.ny* d, Json.Value*** _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 4u);
	}

	internal static unsafe std.mm* bsj(std.lt* d)
	{
		return (std.mm*)d;
	}

	internal static unsafe std.mm* czc(std.lt* d)
	{
		return (std.mm*)d;
	}

	internal static unsafe std._Container_proxy** bsk(std.lt* d)
	{
		return (std._Container_proxy**)d;
	}

	/// <summary>
	/// 1073741823 is 4294967295 / 4 rounded down, the count for 4-byte slots such as those bso
	/// allocates.
	/// </summary>
	internal static unsafe uint bsn(std.kf* d)
	{
		return 1073741823u;
	}

	internal static unsafe Json.Value** bso(std.nz* d, uint _Count)
	{
		return (Json.Value**)Module1.AllocateBytes(_Count, 4u, true);
	}

	internal static unsafe void bsp(std.nz* d, Json.Value** _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 4u);
	}

	/// <summary>
	/// Releases Json.Reader.ErrorInfo blocks at 40 bytes each, the size that btz and bux limit
	/// against.
	/// </summary>
	internal static unsafe void bsq(std.nh* d, Json.Reader.ErrorInfo* _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 40u);
	}

	/// <summary>
	/// Same element count as brt: the byte distance from the word at offset 0 to the word at offset
	/// 8, divided by 32.
	/// </summary>
	internal static unsafe uint bsr(std.jb* d)
	{
		return (uint)(*(int*)((uint)((sbyte*)d) + 8u) - *(int*)d >> 5);
	}

	internal static unsafe void bss(std.oa* d, Json.Reader.StructuredError* _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 32u);
	}

	/// <summary>
	/// Stores _Pnode in the first word of d and returns d; _Plist is not read.
	/// </summary>
	internal static unsafe std.ir* bog(std.ir* d, std.lu* _Pnode, std.lv* _Plist)
	{
		*(int*)d = (int)_Pnode;
		return d;
	}

	internal static unsafe std.lv* cyo(std.nj* d)
	{
		return (std.lv*)d;
	}

	/// <summary>
	/// Returns d unchanged and copies nothing from A_0.
	/// </summary>
	[SpecialName]
	internal static unsafe std.nl* bst(std.nl* d, std.nl* A_0)
	{
		return d;
	}

	/// <summary>
	/// Overwrites the first word of d with the address that bug returns for d.
	/// </summary>
	internal static unsafe void bsu(std.lx* d)
	{
		*(int*)d = (int)Module1.bug(d);
	}

	internal static unsafe std.mb* cyq(std.nm* d)
	{
		return (std.mb*)d;
	}

	/// <summary>
	/// Limit for the 32-byte Json.PathArgument elements that bsw and bui allocate.
	/// </summary>
	internal static unsafe uint bsv(std.mc* d, std._Nil A_0)
	{
		return 134217727u;
	}

	internal static unsafe Json.PathArgument* bsw(std.mc* d, uint _Count)
	{
		return (Json.PathArgument*)Module1.AllocateBytes(_Count, 32u, true);
	}

	internal static unsafe Json.PathArgument** cxk(std.ma* d)
	{
		return (Json.PathArgument**)((uint)((sbyte*)d) + 8u);
	}

	internal static unsafe std.mc* cxo(std.ma* d)
	{
		return (std.mc*)d;
	}

	internal static unsafe std.mf* cys(std.nn* d)
	{
		return (std.mf*)d;
	}

	internal static unsafe std.mg* cyt(std.nn* d)
	{
		return (std.mg*)d;
	}

	internal static unsafe uint bsx(std.oc* _Al)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Number of 32-byte PathArgument elements between offset 0 and offset 8, computed as in brt.
	/// </summary>
	internal static unsafe uint bsy(std.ki* d)
	{
		return (uint)(*(int*)((uint)((sbyte*)d) + 8u) - *(int*)d >> 5);
	}

	internal static unsafe void bsz(std.od* d, Json.PathArgument* _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 32u);
	}

	internal static unsafe Json.PathArgument** bta(std.oc* d, uint _Count)
	{
		return (Json.PathArgument**)Module1.AllocateBytes(_Count, 4u, true);
	}

	internal static unsafe void btb(std.oc* d, Json.PathArgument** _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 4u);
	}

	/// <summary>
	/// Allocates 24-byte std.bl elements; btd releases them with the same size and count.
	/// </summary>
	internal static unsafe std.bl* btc(std.nw* d, uint _Count)
	{
		return (std.bl*)Module1.AllocateBytes(_Count, 24u, true);
	}

	internal static unsafe void btd(std.nw* d, std.bl* _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 24u);
	}

	internal static unsafe std.di* bte(std.de* d)
	{
		return (std.di*)d;
	}

	internal static unsafe std.di* czd(std.de* d)
	{
		return (std.di*)d;
	}

	internal static unsafe std.du* btf(std.de* d)
	{
		return (std.du*)d;
	}

	internal static unsafe std.du* cze(std.de* d)
	{
		return (std.du*)d;
	}

	internal static unsafe std.dy* btg(std.dy* d, std.dy* _Al)
	{
		return d;
	}

	/// <summary>
	/// Clamps _Size to the characters left after _Off, with the length read from offset 16. For
	/// length 10, _Off 4 and _Size 20 the result is 6. The difference is unsigned, so the clamp
	/// holds only when _Off is within the length.
	/// </summary>
	internal static unsafe uint btj(std.bv* d, uint _Off, uint _Size)
	{
		uint i = (uint)(*(int*)((uint)((sbyte*)d) + 16u)) - _Off;
		uint result;
		if (_Size > i)
		{
			result = i;
		}
		else
		{
			result = _Size;
		}
		return result;
	}

	/// <summary>
	/// Returns a fixed count one below the 2147483647 that bul and bvg return.
	/// </summary>
	internal static unsafe uint btk(std.bv* d)
	{
		return 2147483646u;
	}

	/// <summary>
	/// Releases 2-byte characters, the size that bum and bvc allocate.
	/// </summary>
	internal static unsafe void btl(std.dy* d, char* _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 2u);
	}

	internal static unsafe std._Container_proxy* btm(std._Container_proxy* _Val)
	{
		return _Val;
	}

	internal static unsafe std._Container_proxy* btn(std.of* d, uint _Count)
	{
		return (std._Container_proxy*)Module1.AllocateBytes(_Count, 8u, true);
	}

	internal static unsafe void bto(std.of* d, std._Container_proxy* _Ptr, uint _Count)
	{
		Module1.DeallocateBytes(_Ptr, _Count, 8u);
	}

	internal static unsafe std.ms* cxw(std.mr* d)
	{
		return (std.ms*)d;
	}

	internal static unsafe std.kt* cxy(std.ms* d)
	{
		return (std.kt*)d;
	}

	/// <summary>
	/// Passes d, viewed as std.kr, to buo and returns d for chaining.
	/// </summary>
	internal static unsafe std.ih* brc(std.ih* d)
	{
		Module1.buo((std.kr*)d);
		return d;
	}

	/// <summary>
	/// Byte at offset 12 of the node; bur returns the same address.
	/// </summary>
	internal static unsafe sbyte* bts(std.ks* _Pnode)
	{
		return (sbyte*)((uint)((sbyte*)_Pnode) + 12u);
	}

	internal static unsafe std.mv* cyz(std.mu* d)
	{
		return (std.mv*)d;
	}

	internal static unsafe std.kx* cya(std.mu* d)
	{
		return (std.kx*)d;
	}

	internal static unsafe uint btv(std.nu* _Al)
	{
		return 134217727u;
	}

	internal static unsafe std.la* cyd(std.mi* d)
	{
		return (std.la*)d;
	}

	internal static unsafe uint btw(std.mx* _Al)
	{
		return 107374182u;
	}

	internal static unsafe Json.OurReader.StructuredError* btx(std.nu* d, uint _Count)
	{
		return (Json.OurReader.StructuredError*)Module1.AllocateBytes(_Count, 32u, true);
	}

	internal static unsafe std.mz* cza(std.my* d)
	{
		return (std.mz*)d;
	}

	internal static unsafe std.lg* cye(std.my* d)
	{
		return (std.lg*)d;
	}

	internal static unsafe uint bty(std.oa* _Al)
	{
		return 134217727u;
	}

	internal static unsafe std.lo* cyj(std.mj* d)
	{
		return (std.lo*)d;
	}

	internal static unsafe uint btz(std.nh* _Al)
	{
		return 107374182u;
	}

	internal static unsafe std.mm* bua(std.mk* d)
	{
		return (std.mm*)d;
	}

	internal static unsafe std.mm* czf(std.mk* d)
	{
		return (std.mm*)d;
	}

	/// <summary>
	/// Adds _Off to the word at offset 8 and returns d; this is the inverse of bsf.
	/// </summary>
	internal static unsafe std.ml* bub(std.ml* d, int _Off)
	{
		*(int*)((uint)((sbyte*)d) + 8u) = *(int*)((uint)((sbyte*)d) + 8u) + _Off;
		return d;
	}

	internal static unsafe Json.Value*** buc(std.ny* d, uint _Count)
	{
		return (Json.Value***)Module1.AllocateBytes(_Count, 4u, true);
	}

	internal static unsafe uint bud(std.nd* d, std._Nil A_0)
	{
		return 1073741823u;
	}

	internal static unsafe std.nd* cyl(std.lt* d)
	{
		return (std.nd*)d;
	}

	internal static unsafe Json.Reader.StructuredError* bue(std.oa* d, uint _Count)
	{
		return (Json.Reader.StructuredError*)Module1.AllocateBytes(_Count, 32u, true);
	}

	internal static unsafe std.mc* cyr(std.nm* d)
	{
		return (std.mc*)d;
	}

	internal static unsafe uint buh(std.od* _Al)
	{
		return 134217727u;
	}

	internal static unsafe Json.PathArgument* bui(std.od* d, uint _Count)
	{
		return (Json.PathArgument*)Module1.AllocateBytes(_Count, 32u, true);
	}

	internal static unsafe uint buj(std.oc* d)
	{
		return 1073741823u;
	}

	internal static unsafe uint buk(std.nw* d)
	{
		return 178956970u;
	}

	/// <summary>
	/// 2147483647 is 4294967295 / 2 rounded down, matching the 2-byte characters that bum
	/// allocates.
	/// </summary>
	internal static unsafe uint bul(std.du* d, std._Nil A_0)
	{
		return 2147483647u;
	}

	internal static unsafe char* bum(std.du* d, uint _Count)
	{
		return (char*)Module1.AllocateBytes(_Count, 2u, true);
	}

	internal static unsafe sbyte* bur(std.ks* _Pnode)
	{
		return (sbyte*)((uint)((sbyte*)_Pnode) + 12u);
	}

	internal static unsafe std.ks* bus(std.mt* d, uint _Count)
	{
		return (std.ks*)Module1.AllocateBytes(_Count, 40u, true);
	}

	internal static unsafe uint but(std.mx* d)
	{
		return 107374182u;
	}

	internal static unsafe uint buu(std.nu* d)
	{
		return 134217727u;
	}

	internal static unsafe std.nd* czb(std.mk* d)
	{
		return (std.nd*)d;
	}

	/// <summary>
	/// Copies the first word of _Pdeque into d only when _Pdeque is non-null; otherwise d is left
	/// as it was.
	/// </summary>
	internal static unsafe void buv(std.mn* d, std.mm* _Pdeque)
	{
		if (_Pdeque != null)
		{
			*(int*)d = *(int*)_Pdeque;
		}
	}

	internal static unsafe uint buw(std.nz* _Al)
	{
		return 1073741823u;
	}

	internal static unsafe uint bux(std.nh* d)
	{
		return 107374182u;
	}

	internal static unsafe uint buy(std.oa* d)
	{
		return 134217727u;
	}

	/// <summary>
	/// Allocates 48-byte std.lu nodes; bwb treats the payload as starting 16 bytes into each node.
	/// </summary>
	internal static unsafe std.lu* buz(std.lw* d, uint _Count)
	{
		return (std.lu*)Module1.AllocateBytes(_Count, 48u, true);
	}

	internal static unsafe uint bva(std.od* d)
	{
		return 134217727u;
	}

	internal static unsafe uint bvb(std.dy* _Al)
	{
		return 2147483647u;
	}

	internal static unsafe char* bvc(std.dy* d, uint _Count)
	{
		return (char*)Module1.AllocateBytes(_Count, 2u, true);
	}

	internal static unsafe std.ks* bvd(std.nr* d, uint _Count)
	{
		return (std.ks*)Module1.AllocateBytes(_Count, 40u, true);
	}

	internal static unsafe uint bve(std.nz* d)
	{
		return 1073741823u;
	}

	internal static unsafe std.lu* bvf(std.nl* d, uint _Count)
	{
		return (std.lu*)Module1.AllocateBytes(_Count, 48u, true);
	}

	internal static unsafe uint bvg(std.dy* d)
	{
		return 2147483647u;
	}

	internal static void bvh()
	{
	}

	/// <summary>
	/// Swaps two ints through a temporary; bvp, bvq, bvt and bxh do the same for other element
	/// types.
	/// </summary>
	internal static unsafe void bvi(int* _Left, int* _Right)
	{
		int num = *_Left;
		*_Left = *_Right;
		*_Right = num;
	}

	internal static unsafe void bvk(std.bl* _Left, std.bl* _Right)
	{
		Module1.bkc(_Left, _Right);
	}

	internal static unsafe std.cq* bvl(std.cq* _Istr, std.bl* _Str, sbyte _Delim)
	{
		return Module1.czg(_Istr, _Str, _Delim);
	}

	/// <summary>
	/// Calls ccy with a false flag and a fresh _Nil, lets it fill i, then returns i.
	/// </summary>
	internal static unsafe std.om* bvn(std.ka* d, std.om* i, std.bl* _Val)
	{
		std._Nil nil = new std._Nil();
		Module1.ccy(d, i, false, _Val, nil);
		return i;
	}

	internal static unsafe void bvp(sbyte** _Left, sbyte** _Right)
	{
		sbyte* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	internal static unsafe void bvq(uint* _Left, uint* _Right)
	{
		uint num = *_Left;
		*_Left = *_Right;
		*_Right = num;
	}

	/// <summary>
	/// Returns the pointer to the smaller value. _Left is kept whenever *_Right &gt;= *_Left, so
	/// equal values such as 3 and 3 return _Left.
	/// </summary>
	internal static unsafe uint* bvr(uint* _Left, uint* _Right)
	{
		uint* result;
		if (*_Right >= *_Left)
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	internal static unsafe void bvt(Json.Value.CommentInfo** _Left, Json.Value.CommentInfo** _Right)
	{
		Json.Value.CommentInfo* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	/// <summary>
	/// Inclusive range test, true when min &lt;= d &lt;= max. A NaN d fails both comparisons and
	/// gives false, and for d 2.5, min 0, max 2 the result is false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bvw(double d, int min, int max)
	{
		return unchecked((byte)((d >= (double)min) ? ((d <= (double)max) ? 1 : 0) : 0)) != 0;
	}

	/// <summary>
	/// The uint max converts to double exactly, so the upper edge is compared without rounding.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bvx(double d, int min, uint max)
	{
		return unchecked((byte)((d >= (double)min) ? ((d <= max) ? 1 : 0) : 0)) != 0;
	}

	/// <summary>
	/// Long bounds above 2^53 in magnitude round when converted to double, so the edges are
	/// compared after that rounding.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bvy(double d, long min, long max)
	{
		return unchecked((byte)((d >= (double)min) ? ((d <= (double)max) ? 1 : 0) : 0)) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bvz(double d, int min, ulong max)
	{
		return unchecked((byte)((d >= (double)min) ? ((d <= max) ? 1 : 0) : 0)) != 0;
	}

	/// <summary>
	/// cig builds a node from _Val; cih then receives that node with its payload address at offset
	/// 16 and fills i.
	/// </summary>
	internal static unsafe std.ib* bwb(std.jg* d, std.ib* i, std.hs _Where, std.jh* _Val)
	{
		std.hs where = _Where;
		std.lu* ptr = Module1.cig((std.lx*)d, _Val);
		Module1.cih((std.ij*)d, i, where, (std.jh*)((uint)((sbyte*)ptr) + 16u), ptr);
		return i;
	}

	/// <summary>
	/// Stores the single byte _Ch in d and returns d.
	/// </summary>
	internal static unsafe std.oo* bwd(std.oo* d, sbyte _Ch)
	{
		*(sbyte*)d = _Ch;
		return d;
	}

	/// <summary>
	/// True only when bbs reports 0 for the two operands.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bwh(std.bl* _Left, sbyte* _Right)
	{
		return unchecked((byte)((Module1.bbs(_Left, _Right) == 0) ? 1 : 0)) != 0;
	}

	internal static unsafe std.kn* bwi(std.kn* d, Json.StreamWriter* _Ptr)
	{
		*(int*)d = (int)_Ptr;
		return d;
	}

	internal static unsafe Json.OurReader.ErrorInfo* bwj(Json.OurReader.ErrorInfo* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Calls aou on _Ptr with i when _Ptr is non-null. The flag is set only after aou returns, so
	/// if aou throws, the finally block calls delete on the same address before the exception
	/// continues. A null _Ptr does nothing.
	/// </summary>
	internal static unsafe void bwk(std.la* d, Json.OurReader.ErrorInfo* _Ptr, Json.OurReader.ErrorInfo* i)
	{
		Json.OurReader.ErrorInfo* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.aou(_Ptr, i);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete(ptr, _Ptr);
			}
		}
	}

	internal static unsafe Json.OurReader.StructuredError* bwm(Json.OurReader.StructuredError* _Val)
	{
		return _Val;
	}

	internal static unsafe Json.OurReader.StructuredError* bwn(Json.OurReader.StructuredError* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Same guarded pattern as bwk, calling ape; bwp has an identical body.
	/// </summary>
	internal static unsafe void bwo(std.kx* d, Json.OurReader.StructuredError* _Ptr, Json.OurReader.StructuredError* i)
	{
		Json.OurReader.StructuredError* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ape(_Ptr, i);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete(ptr, _Ptr);
			}
		}
	}

	internal static unsafe void bwp(std.kx* d, Json.OurReader.StructuredError* _Ptr, Json.OurReader.StructuredError* i)
	{
		Json.OurReader.StructuredError* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ape(_Ptr, i);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete(ptr, _Ptr);
			}
		}
	}

	internal static unsafe std.kx* bwq(std.kx* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Zeroes the three 4-byte words of d at offsets 0, 4 and 8, which cwk and brt read; _Al is not
	/// read.
	/// </summary>
	internal static unsafe std.kw* bwr(std.kw* d, std.kx* _Al)
	{
		*(int*)d = 0;
		*(int*)((uint)((sbyte*)d) + 4u) = 0;
		*(int*)((uint)((sbyte*)d) + 8u) = 0;
		return d;
	}

	internal static unsafe std.jd* bws(std.jd* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.kp* bwt(std.kp* d, Json.CharReader* _Ptr)
	{
		*(int*)d = (int)_Ptr;
		return d;
	}

	internal static unsafe Json.Value** bwu(Json.Value** _Arg)
	{
		return _Arg;
	}

	internal static unsafe Json.Reader.ErrorInfo* bwv(Json.Reader.ErrorInfo* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Guarded pattern as in bwk, calling ani, with delete run if ani throws.
	/// </summary>
	internal static unsafe void bww(std.lo* d, Json.Reader.ErrorInfo* _Ptr, Json.Reader.ErrorInfo* i)
	{
		Json.Reader.ErrorInfo* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ani(_Ptr, i);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete(ptr, _Ptr);
			}
		}
	}

	internal static unsafe Json.Reader.StructuredError* bwy(Json.Reader.StructuredError* _Val)
	{
		return _Val;
	}

	internal static unsafe Json.Reader.StructuredError* bwz(Json.Reader.StructuredError* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Guarded pattern calling ant; bxb below has an identical body.
	/// </summary>
	internal static unsafe void bxa(std.lg* d, Json.Reader.StructuredError* _Ptr, Json.Reader.StructuredError* i)
	{
		Json.Reader.StructuredError* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ant(_Ptr, i);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete(ptr, _Ptr);
			}
		}
	}

	internal static unsafe void bxb(std.lg* d, Json.Reader.StructuredError* _Ptr, Json.Reader.StructuredError* i)
	{
		Json.Reader.StructuredError* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ant(_Ptr, i);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete(ptr, _Ptr);
			}
		}
	}

	internal static unsafe std.lg* bxc(std.lg* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Zeroes the same three words as bwr, for std.lf.
	/// </summary>
	internal static unsafe std.lf* bxd(std.lf* d, std.lg* _Al)
	{
		*(int*)d = 0;
		*(int*)((uint)((sbyte*)d) + 4u) = 0;
		*(int*)((uint)((sbyte*)d) + 8u) = 0;
		return d;
	}

	internal static unsafe std.jb* bxe(std.jb* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void bxh(sbyte* _Left, sbyte* _Right)
	{
		sbyte b = *_Left;
		*_Left = *_Right;
		*_Right = b;
	}

	internal static unsafe std.jh* bxi(std.jh* _Val)
	{
		return _Val;
	}

	internal static unsafe Json.PathArgument* bxk(Json.PathArgument* _Val)
	{
		return _Val;
	}

	internal static unsafe Json.PathArgument* bxl(Json.PathArgument* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Guarded pattern calling auq; bxn has an identical body.
	/// </summary>
	internal static unsafe void bxm(std.mc* d, Json.PathArgument* _Ptr, Json.PathArgument* i)
	{
		Json.PathArgument* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.auq(_Ptr, i);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete(ptr, _Ptr);
			}
		}
	}

	internal static unsafe void bxn(std.mc* d, Json.PathArgument* _Ptr, Json.PathArgument* i)
	{
		Json.PathArgument* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.auq(_Ptr, i);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete(ptr, _Ptr);
			}
		}
	}

	internal static unsafe Json.PathArgument* bxo(Json.PathArgument* _Val)
	{
		return _Val;
	}

	internal static unsafe Json.PathArgument* bxp(Json.PathArgument* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Unlike bxm there is no cleanup: czl runs only for a non-null _Ptr, and any exception passes
	/// straight out.
	/// </summary>
	internal static unsafe void bxq(std.mc* d, Json.PathArgument* _Ptr, Json.PathArgument* i)
	{
		if (_Ptr != null)
		{
			Module1.czl(_Ptr, i);
		}
	}

	internal static unsafe Json.PathArgument** bxr(Json.PathArgument** _Val)
	{
		return _Val;
	}

	internal static unsafe Json.PathArgument** bxs(Json.PathArgument** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe Json.PathArgument** bxt(Json.PathArgument** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the 32-bit value at i into the slot at _Ptr only when _Ptr is non-null.
	/// </summary>
	internal static unsafe void bxu(std.mg* d, Json.PathArgument** _Ptr, Json.PathArgument** i)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)i;
		}
	}

	/// <summary>
	/// Lets cem fill i for _Keyval and returns i.
	/// </summary>
	internal static unsafe std.oq* bxv(std.jg* d, std.oq* i, Json.Value.CZString* _Keyval)
	{
		Module1.cem(d, i, _Keyval);
		return i;
	}

	internal static unsafe std.bl* bxx(std.bl* _Val)
	{
		return _Val;
	}

	internal static unsafe std.bl* bxy(std.bl* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Forwards to cjf, passing d viewed as std.nw; bya forwards to cjg in the same way.
	/// </summary>
	internal static unsafe void bxz(std.lk* d, std.bl* _Ptr, std.bl* i)
	{
		Module1.cjf((std.nw*)d, _Ptr, i);
	}

	internal static unsafe void bya(std.lk* d, std.bl* _Ptr, std.bl* i)
	{
		Module1.cjg((std.nw*)d, _Ptr, i);
	}

	internal static unsafe std.bl* byb(std.bl* _Val)
	{
		return _Val;
	}

	internal static unsafe std.lk* byd(std.lk* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Zeroes the three words of d; _Al is not read.
	/// </summary>
	internal static unsafe std.li* bye(std.li* d, std.lk* _Al)
	{
		*(int*)d = 0;
		*(int*)((uint)((sbyte*)d) + 4u) = 0;
		*(int*)((uint)((sbyte*)d) + 8u) = 0;
		return d;
	}

	internal static unsafe std.ji* byf(std.ji* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Always returns false, whatever its arguments.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool byg(std.dk* _Left, std.dk* _Right)
	{
		return false;
	}

	internal static unsafe Json.CharReader* byi(Json.CharReader* _Val)
	{
		return _Val;
	}

	internal static unsafe Json.StreamWriter* byj(Json.StreamWriter* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// True when bbs returns a negative value, so _Left orders before _Right.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bym(std.bl* _Left, std.bl* _Right)
	{
		return unchecked((byte)((Module1.bbs(_Left, _Right) < 0) ? 1 : 0)) != 0;
	}

	/// <summary>
	/// Zeroes the three words of d, as bwr does.
	/// </summary>
	internal static unsafe std.mu* byn(std.mu* d, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)d = 0;
		*(int*)((uint)((sbyte*)d) + 4u) = 0;
		*(int*)((uint)((sbyte*)d) + 8u) = 0;
		return d;
	}

	/// <summary>
	/// Returns d unchanged; _Right is not read.
	/// </summary>
	internal static unsafe std.mw* byp(std.mw* d, std.la* _Right)
	{
		return d;
	}

	internal static unsafe Json.OurReader.ErrorInfo** byq(Json.OurReader.ErrorInfo** _Val)
	{
		return _Val;
	}

	internal static unsafe void byr(std.la* d, Json.OurReader.ErrorInfo** _Ptr)
	{
	}

	/// <summary>
	/// Copies the block from _First to _Last into _Dest with memmove, so overlapping ranges are
	/// handled, then returns the address just past the last byte written. For three 4-byte pointers
	/// the count is 12, and the result is _Dest plus 12 bytes, three slots later. _Al is not read.
	/// </summary>
	internal static unsafe Json.OurReader.ErrorInfo** bys(Json.OurReader.ErrorInfo** _First, Json.OurReader.ErrorInfo** _Last, Json.OurReader.ErrorInfo** _Dest, std.mw* _Al)
	{
		// This is a byte count, not an element count, because both pointers are subtracted as raw
		// 32-bit addresses.
		uint num = (uint)((int)((uint)((sbyte*)_Last) - (uint)((sbyte*)_First)));
		Module1.memmove(_Dest, _First, num);
		return (Json.OurReader.ErrorInfo**)((sbyte*)_Dest + num);
	}
}
