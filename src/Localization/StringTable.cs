/*
 * Serves 89 fixed strings that are kept as one XOR-masked block of UTF-8 bytes. Each string is
 * decoded the first time it is asked for and cached after that. The static constructor unmasks the
 * whole block once, before any getter can run, so Decode always reads plain UTF-8. Each GetTextNN
 * getter checks its own slot in CachedStrings; while the slot is null, it calls Decode with its
 * slot index and the offset and length of its byte slice, and Decode fills the slot. The slices
 * sit end to end with no gaps or overlaps and together cover all 921 bytes of the block.
 */
namespace Localization
{
	/// <summary>
	/// LayoutKind.Auto and CharSet.Auto govern instance field layout and marshaling. The class
	/// declares only static fields, which are not part of any instance layout, so the attribute has
	/// no effect on how the strings are stored or produced.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// Slice 0 starts at offset 0 and is 22 bytes long, so the next slice begins at byte 22.
		/// Lengths count UTF-8 bytes, not characters. A slice that holds multi-byte characters
		/// therefore gives a string shorter than its byte count.
		/// </summary>
		public static string GetText00()
		{
			// The null-coalescing check sends only the first call to Decode. Decode stores the
			// non-null string that GetString returns, so every later call is served from the
			// cache.
			return StringTable.CachedStrings[0] ?? StringTable.Decode(0, 0, 22);
		}

		/// <summary>
		/// Each getter's offset equals the previous getter's offset plus its length: 0 + 22 gives
		/// 22 here, and 22 + 7 gives 29 for GetText02. Changing any length means moving every later
		/// offset and the matching bytes in the block along with it.
		/// </summary>
		public static string GetText01()
		{
			return StringTable.CachedStrings[1] ?? StringTable.Decode(1, 22, 7);
		}

		public static string GetText02()
		{
			return StringTable.CachedStrings[2] ?? StringTable.Decode(2, 29, 7);
		}

		public static string GetText03()
		{
			return StringTable.CachedStrings[3] ?? StringTable.Decode(3, 36, 7);
		}

		public static string GetText04()
		{
			return StringTable.CachedStrings[4] ?? StringTable.Decode(4, 43, 7);
		}

		public static string GetText05()
		{
			return StringTable.CachedStrings[5] ?? StringTable.Decode(5, 50, 7);
		}

		public static string GetText06()
		{
			return StringTable.CachedStrings[6] ?? StringTable.Decode(6, 57, 7);
		}

		public static string GetText07()
		{
			return StringTable.CachedStrings[7] ?? StringTable.Decode(7, 64, 7);
		}

		public static string GetText08()
		{
			return StringTable.CachedStrings[8] ?? StringTable.Decode(8, 71, 7);
		}

		public static string GetText09()
		{
			return StringTable.CachedStrings[9] ?? StringTable.Decode(9, 78, 7);
		}

		public static string GetText10()
		{
			return StringTable.CachedStrings[10] ?? StringTable.Decode(10, 85, 7);
		}

		public static string GetText11()
		{
			return StringTable.CachedStrings[11] ?? StringTable.Decode(11, 92, 7);
		}

		public static string GetText12()
		{
			return StringTable.CachedStrings[12] ?? StringTable.Decode(12, 99, 7);
		}

		public static string GetText13()
		{
			return StringTable.CachedStrings[13] ?? StringTable.Decode(13, 106, 7);
		}

		public static string GetText14()
		{
			return StringTable.CachedStrings[14] ?? StringTable.Decode(14, 113, 7);
		}

		public static string GetText15()
		{
			return StringTable.CachedStrings[15] ?? StringTable.Decode(15, 120, 7);
		}

		public static string GetText16()
		{
			return StringTable.CachedStrings[16] ?? StringTable.Decode(16, 127, 7);
		}

		public static string GetText17()
		{
			return StringTable.CachedStrings[17] ?? StringTable.Decode(17, 134, 7);
		}

		public static string GetText18()
		{
			return StringTable.CachedStrings[18] ?? StringTable.Decode(18, 141, 7);
		}

		public static string GetText19()
		{
			return StringTable.CachedStrings[19] ?? StringTable.Decode(19, 148, 7);
		}

		public static string GetText20()
		{
			return StringTable.CachedStrings[20] ?? StringTable.Decode(20, 155, 7);
		}

		public static string GetText21()
		{
			// The run of 7-byte slices that starts at GetText01 ends with this 3-byte slice. 162 +
			// 3 = 165 is where GetText22 begins.
			return StringTable.CachedStrings[21] ?? StringTable.Decode(21, 162, 3);
		}

		public static string GetText22()
		{
			return StringTable.CachedStrings[22] ?? StringTable.Decode(22, 165, 6);
		}

		public static string GetText23()
		{
			return StringTable.CachedStrings[23] ?? StringTable.Decode(23, 171, 6);
		}

		public static string GetText24()
		{
			return StringTable.CachedStrings[24] ?? StringTable.Decode(24, 177, 10);
		}

		public static string GetText25()
		{
			return StringTable.CachedStrings[25] ?? StringTable.Decode(25, 187, 4);
		}

		public static string GetText26()
		{
			return StringTable.CachedStrings[26] ?? StringTable.Decode(26, 191, 12);
		}

		public static string GetText27()
		{
			return StringTable.CachedStrings[27] ?? StringTable.Decode(27, 203, 4);
		}

		public static string GetText28()
		{
			return StringTable.CachedStrings[28] ?? StringTable.Decode(28, 207, 13);
		}

		public static string GetText29()
		{
			return StringTable.CachedStrings[29] ?? StringTable.Decode(29, 220, 4);
		}

		public static string GetText30()
		{
			return StringTable.CachedStrings[30] ?? StringTable.Decode(30, 224, 6);
		}

		public static string GetText31()
		{
			return StringTable.CachedStrings[31] ?? StringTable.Decode(31, 230, 7);
		}

		public static string GetText32()
		{
			return StringTable.CachedStrings[32] ?? StringTable.Decode(32, 237, 4);
		}

		public static string GetText33()
		{
			return StringTable.CachedStrings[33] ?? StringTable.Decode(33, 241, 9);
		}

		public static string GetText34()
		{
			return StringTable.CachedStrings[34] ?? StringTable.Decode(34, 250, 11);
		}

		public static string GetText35()
		{
			return StringTable.CachedStrings[35] ?? StringTable.Decode(35, 261, 11);
		}

		public static string GetText36()
		{
			return StringTable.CachedStrings[36] ?? StringTable.Decode(36, 272, 15);
		}

		public static string GetText37()
		{
			return StringTable.CachedStrings[37] ?? StringTable.Decode(37, 287, 10);
		}

		public static string GetText38()
		{
			return StringTable.CachedStrings[38] ?? StringTable.Decode(38, 297, 4);
		}

		public static string GetText39()
		{
			return StringTable.CachedStrings[39] ?? StringTable.Decode(39, 301, 10);
		}

		public static string GetText40()
		{
			return StringTable.CachedStrings[40] ?? StringTable.Decode(40, 311, 7);
		}

		public static string GetText41()
		{
			return StringTable.CachedStrings[41] ?? StringTable.Decode(41, 318, 10);
		}

		public static string GetText42()
		{
			return StringTable.CachedStrings[42] ?? StringTable.Decode(42, 328, 12);
		}

		public static string GetText43()
		{
			// This is the longest slice, 36 bytes covering positions 340 through 375. GetText44
			// therefore starts at 340 + 36 = 376.
			return StringTable.CachedStrings[43] ?? StringTable.Decode(43, 340, 36);
		}

		public static string GetText44()
		{
			return StringTable.CachedStrings[44] ?? StringTable.Decode(44, 376, 22);
		}

		public static string GetText45()
		{
			return StringTable.CachedStrings[45] ?? StringTable.Decode(45, 398, 17);
		}

		public static string GetText46()
		{
			return StringTable.CachedStrings[46] ?? StringTable.Decode(46, 415, 18);
		}

		public static string GetText47()
		{
			return StringTable.CachedStrings[47] ?? StringTable.Decode(47, 433, 16);
		}

		public static string GetText48()
		{
			return StringTable.CachedStrings[48] ?? StringTable.Decode(48, 449, 14);
		}

		public static string GetText49()
		{
			return StringTable.CachedStrings[49] ?? StringTable.Decode(49, 463, 15);
		}

		public static string GetText50()
		{
			return StringTable.CachedStrings[50] ?? StringTable.Decode(50, 478, 12);
		}

		public static string GetText51()
		{
			return StringTable.CachedStrings[51] ?? StringTable.Decode(51, 490, 18);
		}

		public static string GetText52()
		{
			return StringTable.CachedStrings[52] ?? StringTable.Decode(52, 508, 20);
		}

		public static string GetText53()
		{
			return StringTable.CachedStrings[53] ?? StringTable.Decode(53, 528, 3);
		}

		public static string GetText54()
		{
			// A 1-byte slice forms one whole character only if that byte, once unmasked, is a
			// single-byte UTF-8 code. Otherwise, Encoding.UTF8 replaces the incomplete sequence
			// with U+FFFD instead of throwing.
			return StringTable.CachedStrings[54] ?? StringTable.Decode(54, 531, 1);
		}

		public static string GetText55()
		{
			return StringTable.CachedStrings[55] ?? StringTable.Decode(55, 532, 5);
		}

		public static string GetText56()
		{
			return StringTable.CachedStrings[56] ?? StringTable.Decode(56, 537, 6);
		}

		public static string GetText57()
		{
			return StringTable.CachedStrings[57] ?? StringTable.Decode(57, 543, 1);
		}

		public static string GetText58()
		{
			return StringTable.CachedStrings[58] ?? StringTable.Decode(58, 544, 9);
		}

		public static string GetText59()
		{
			return StringTable.CachedStrings[59] ?? StringTable.Decode(59, 553, 13);
		}

		public static string GetText60()
		{
			return StringTable.CachedStrings[60] ?? StringTable.Decode(60, 566, 13);
		}

		public static string GetText61()
		{
			return StringTable.CachedStrings[61] ?? StringTable.Decode(61, 579, 14);
		}

		public static string GetText62()
		{
			return StringTable.CachedStrings[62] ?? StringTable.Decode(62, 593, 16);
		}

		public static string GetText63()
		{
			return StringTable.CachedStrings[63] ?? StringTable.Decode(63, 609, 17);
		}

		public static string GetText64()
		{
			return StringTable.CachedStrings[64] ?? StringTable.Decode(64, 626, 11);
		}

		public static string GetText65()
		{
			return StringTable.CachedStrings[65] ?? StringTable.Decode(65, 637, 21);
		}

		public static string GetText66()
		{
			return StringTable.CachedStrings[66] ?? StringTable.Decode(66, 658, 21);
		}

		public static string GetText67()
		{
			return StringTable.CachedStrings[67] ?? StringTable.Decode(67, 679, 10);
		}

		public static string GetText68()
		{
			return StringTable.CachedStrings[68] ?? StringTable.Decode(68, 689, 14);
		}

		public static string GetText69()
		{
			return StringTable.CachedStrings[69] ?? StringTable.Decode(69, 703, 15);
		}

		public static string GetText70()
		{
			return StringTable.CachedStrings[70] ?? StringTable.Decode(70, 718, 2);
		}

		public static string GetText71()
		{
			return StringTable.CachedStrings[71] ?? StringTable.Decode(71, 720, 17);
		}

		public static string GetText72()
		{
			return StringTable.CachedStrings[72] ?? StringTable.Decode(72, 737, 18);
		}

		public static string GetText73()
		{
			return StringTable.CachedStrings[73] ?? StringTable.Decode(73, 755, 12);
		}

		public static string GetText74()
		{
			return StringTable.CachedStrings[74] ?? StringTable.Decode(74, 767, 22);
		}

		public static string GetText75()
		{
			return StringTable.CachedStrings[75] ?? StringTable.Decode(75, 789, 14);
		}

		public static string GetText76()
		{
			return StringTable.CachedStrings[76] ?? StringTable.Decode(76, 803, 14);
		}

		public static string GetText77()
		{
			return StringTable.CachedStrings[77] ?? StringTable.Decode(77, 817, 13);
		}

		public static string GetText78()
		{
			return StringTable.CachedStrings[78] ?? StringTable.Decode(78, 830, 6);
		}

		public static string GetText79()
		{
			return StringTable.CachedStrings[79] ?? StringTable.Decode(79, 836, 7);
		}

		public static string GetText80()
		{
			return StringTable.CachedStrings[80] ?? StringTable.Decode(80, 843, 5);
		}

		public static string GetText81()
		{
			return StringTable.CachedStrings[81] ?? StringTable.Decode(81, 848, 25);
		}

		public static string GetText82()
		{
			return StringTable.CachedStrings[82] ?? StringTable.Decode(82, 873, 7);
		}

		public static string GetText83()
		{
			return StringTable.CachedStrings[83] ?? StringTable.Decode(83, 880, 4);
		}

		public static string GetText84()
		{
			return StringTable.CachedStrings[84] ?? StringTable.Decode(84, 884, 4);
		}

		public static string GetText85()
		{
			return StringTable.CachedStrings[85] ?? StringTable.Decode(85, 888, 14);
		}

		public static string GetText86()
		{
			return StringTable.CachedStrings[86] ?? StringTable.Decode(86, 902, 5);
		}

		public static string GetText87()
		{
			return StringTable.CachedStrings[87] ?? StringTable.Decode(87, 907, 7);
		}

		public static string GetText88()
		{
			// This is the last slice: 914 + 7 = 921, the exact length of EncodedBytes. A new
			// string would have to be appended after byte 920, read through slot 89, and
			// CachedStrings would need to grow to 90 entries.
			return StringTable.CachedStrings[88] ?? StringTable.Decode(88, 914, 7);
		}

		/// <summary>
		/// Turns length bytes, starting at offset in the unmasked block, into a string via UTF-8
		/// and records it in slot index before returning it. An offset and length that run past the
		/// 921 bytes make GetString throw ArgumentOutOfRangeException. That happens before anything
		/// is cached, so a failed call leaves the slot null. An index of 89 or more throws on the
		/// store, after decoding.
		/// </summary>
		private static string Decode(int index, int offset, int length)
		{
			// Decoding works on a range of the shared array rather than a copy. The result depends
			// on the block already having been unmasked, which the static constructor guarantees
			// before this method can be reached.
			string text = System.Text.Encoding.UTF8.GetString(StringTable.EncodedBytes, offset, length);
			// No lock guards this store. Two threads making the first call for the same slot may
			// both decode it. Both write strings with the same content, so the later write
			// replaces an equal value, and each caller gets text decoded from the same bytes.
			StringTable.CachedStrings[index] = text;
			return text;
		}

		/// <summary>
		/// The runtime runs this once, before the first access to any static member of the class.
		/// Every getter and Decode therefore see the block in its unmasked form. If this
		/// constructor threw, later uses of the class would fail with TypeInitializationException.
		/// </summary>
		static StringTable()
		{
			// There are 89 slots, one for each getter index from 0 through 88. All start as null,
			// which the getters read as "not decoded yet". The array size must match the highest
			// getter index plus one.
			StringTable.CachedStrings = new string[89];
			// The masked bytes are listed in slice order. Each getter's offset and length point
			// into this array, so inserting or removing a byte anywhere shifts every later slice.
			StringTable.EncodedBytes = new byte[]
			{
				217, 200, 218, 192, 222, 219, 223, 130, 145, 231,
				247, 196, 199, 215, 203, 203, 239, 242, 150, 208,
				208, 214, 159, 251, 244, 131, 128, 129, 134, 148,
				242, 243, 189, 205, 184, 185, 173, 201, 202, 203,
				196, 179, 176, 162, 177, 193, 194, 195, 170, 171,
				187, 169, 174, 217, 218, 173, 162, 176, 160, 161,
				208, 209, 163, 211, 201, 219, 216, 175, 168, 169,
				170, 206, 210, 211, 162, 167, 160, 161, 199, 213,
				202, 203, 200, 191, 184, 220, 203, 187, 194, 195,
				182, 183, 213, 177, 178, 197, 250, 141, 142, 234,
				136, 137, 252, 253, 245, 133, 227, 135, 128, 246,
				240, 252, 233, 248, 224, 152, 236, 157, 153, 239,
				241, 234, 233, 226, 228, 148, 151, 246, 24, 27,
				106, 27, 111, 110, 15, 30, 16, 96, 100, 18,
				20, 4, 98, 99, 126, 12, 8, 9, 29, 121,
				122, 9, 7, 3, 0, 18, 114, 116, 5, 1,
				57, 72, 90, 108, 106, 64, 126, 108, 108, 100,
				101, 88, 99, 107, 104, 106, 109, 88, 112, 120,
				108, 107, 110, 120, 103, 96, 117, 93, 127, 122,
				113, 70, 26, 25, 1, 7, 9, 79, 43, 31,
				7, 6, 14, 34, 31, 6, 10, 33, 31, 30,
				8, 89, 45, 20, 5, 93, 48, 31, 5, 20,
				52, 27, 1, 16, 28, 34, 39, 37, 43, 59,
				1, 44, 37, 38, 46, 53, 39, 21, 43, 54,
				63, 31, 61, 60, 46, 127, 12, 52, 60, 56,
				18, 61, 35, 50, 116, 3, 195, 196, 196, 204,
				218, 235, 205, 223, 201, 131, 239, 211, 197, 207,
				205, 193, 246, 210, 223, 209, 202, 159, 239, 216,
				211, 147, 247, 195, 211, 210, 218, 249, 227, 230,
				237, 169, 201, 253, 233, 232, 236, 196, 239, 237,
				226, 200, 246, 228, 244, 252, 253, 185, 204, 250,
				248, 222, 224, 250, 253, 226, 249, 249, 167, 209,
				189, 142, 137, 153, 129, 129, 185, 164, 209, 167,
				192, 182, 131, 134, 148, 138, 148, 219, 173, 176,
				128, 157, 130, 190, 157, 159, 159, 131, 214, 220,
				212, 166, 163, 177, 173, 233, 229, 239, 159, 189,
				163, 160, 169, 175, 161, 231, 239, 229, 138, 180,
				171, 176, 170, 182, 179, 179, 161, 187, 191, 161,
				163, 190, 139, 161, 67, 95, 68, 76, 113, 72,
				94, 114, 69, 86, 78, 76, 73, 67, 101, 72,
				87, 84, 24, 119, 75, 82, 94, 88, 64, 19,
				115, 94, 90, 88, 70, 101, 120, 100, 111, 123,
				107, 124, 127, 45, 64, 98, 114, 33, 69, 104,
				104, 106, 104, 90, 117, 116, 113, 63, 82, 104,
				127, 113, 117, 99, 54, 68, 125, 111, 15, 59,
				26, 6, 9, 29, 9, 30, 17, 67, 55, 8,
				2, 19, 12, 53, 8, 20, 31, 11, 27, 12,
				15, 93, 58, 22, 25, 22, 30, 3, 36, 7,
				37, 44, 58, 44, 61, 60, 108, 10, 35, 51,
				14, 52, 43, 37, 33, 55, 119, 25, 57, 43,
				126, 12, 44, 60, 49, 58, 62, 54, 23, 58,
				57, 58, 138, 229, 221, 196, 204, 202, 222, 141,
				250, 131, 239, 199, 192, 212, 193, 209, 138, 149,
				136, 193, 142, 145, 140, 141, 130, 131, 158, 129,
				134, 135, 132, 150, 203, 230, 229, 230, 205, 224,
				224, 226, 240, 211, 242, 238, 225, 245, 225, 246,
				233, 216, 247, 245, 241, 237, 210, 232, 255, 241,
				245, 227, 206, 216, 242, 243, 153, 142, 156, 168,
				131, 130, 131, 163, 151, 142, 130, 132, 148, 180,
				141, 159, 159, 171, 138, 150, 153, 141, 153, 142,
				129, 177, 145, 131, 161, 158, 144, 129, 162, 155,
				186, 166, 169, 189, 169, 190, 177, 129, 161, 179,
				142, 162, 173, 162, 178, 175, 136, 171, 177, 184,
				174, 184, 161, 160, 151, 176, 166, 153, 161, 184,
				72, 78, 90, 121, 92, 64, 75, 95, 71, 80,
				83, 114, 86, 70, 71, 76, 84, 92, 27, 25,
				13, 123, 28, 106, 87, 82, 64, 94, 88, 23,
				97, 124, 42, 72, 103, 103, 104, 102, 107, 76,
				111, 110, 111, 66, 105, 107, 107, 119, 39, 75,
				106, 118, 121, 109, 121, 110, 97, 80, 127, 125,
				121, 101, 41, 84, 7, 6, 7, 39, 27, 2,
				14, 8, 16, 48, 9, 27, 3, 90, 34, 81,
				42, 9, 23, 30, 12, 26, 15, 14, 48, 18,
				2, 38, 31, 19, 0, 29, 119, 27, 58, 38,
				41, 61, 41, 62, 49, 1, 33, 51, 14, 34,
				45, 34, 50, 47, 101, 9, 44, 48, 59, 47,
				55, 32, 35, 22, 55, 39, 105, 27, 223, 198,
				202, 204, 220, 255, 222, 194, 197, 209, 197, 210,
				213, 244, 212, 196, 217, 210, 214, 222, 131, 241,
				201, 208, 208, 214, 194, 233, 249, 209, 210, 198,
				239, 255, 181, 202, 198, 206, 222, 210, 193, 203,
				193, 213, 217, 196, 197, 201, 214, 248, 240, 248,
				236, 192, 250, 252, 241, 246, 242, 254, 249, 252,
				220, 244, 132, 140, 157, 153, 171, 129, 136, 174,
				131, 143, 140, 162, 138, 136, 151, 128, 132, 130,
				134, 169, 150, 144, 146, 152, 210, 155, 145, 159,
				145, 218, 129, 133, 234, 173, 169, 160, 162, 170,
				168, 247, 226, 149, 169, 178, 175, 165, 168, 160,
				146, 178, 188, 188, 141, 183, 179, 170, 133, 150,
				145, 129, 153, 153, 139, 128, 100, 106, 122, 100,
				107, 107, 72, 68, 69, 74, 127, 83, 78, 72,
				73, 71, 79, 72, 27, 9, 14, 89, 12, 91,
				84
			};
			// Unmasks the block in place, one byte at a time, across the full length of the array.
			// The loop has to run exactly once. XOR is its own inverse, so a second pass would
			// restore the masked bytes and make every uncached getter return garbage.
			for (int i = 0; i < StringTable.EncodedBytes.Length; i++)
			{
				// The cast keeps only the low 8 bits of the position, so the mask repeats every
				// 256 bytes. For example, position 300 is XORed with 44 (300 − 256) and position
				// 256 with 0.
				StringTable.EncodedBytes[i] ^= (byte)i;
				// The fixed 170 mask is applied after the position mask. Because XOR is
				// commutative, doing the two steps in either order gives the same byte. Any tool
				// that writes this block must apply both masks to produce bytes that unmask
				// correctly here.
				StringTable.EncodedBytes[i] ^= 170;
			}
		}

		/// <summary>
		/// Holds the unmasked UTF-8 bytes once the static constructor finishes. The field stays
		/// writable. Changing bytes in a slice changes what that slice's getter returns only if the
		/// getter has not run yet; strings already cached are unaffected.
		/// </summary>
		internal static byte[] EncodedBytes;

		/// <summary>
		/// Cache indexed by getter number. A null entry means that slice has not been decoded yet.
		/// Writing a non-null string into a slot makes its getter return that string without ever
		/// reading the byte block.
		/// </summary>
		internal static string[] CachedStrings;
	}
}
