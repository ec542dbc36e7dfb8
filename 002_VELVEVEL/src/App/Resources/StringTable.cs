/*
 * Returns display strings 749 through 841 by number, each through a one-line method that reads the
 * shared Cache slot. Only when that slot holds null does it call DecodeAndCache with the same
 * number plus two more integers. The class is partial, so Cache and DecodeAndCache live in its
 * other parts, and this part only calls them. In every call, the second argument equals the
 * previous call's second argument plus its third, so together the calls cover one unbroken run
 * from 17327 up to 19480. Any edit must keep that chain and each method's matching index intact.
 */
using System.Runtime.CompilerServices;

namespace App.Resources
{
	internal partial class StringTable
	{
		/// <summary>
		/// The number 749 is used twice, once as the Cache index and once as the first argument to
		/// DecodeAndCache. If the two ever differed, the null check would test one slot while the
		/// decode call got another number, so they must change together. Because of the ??
		/// operator, DecodeAndCache runs only while Cache[749] is null, and any non-null value
		/// already there is returned as it is.
		/// </summary>
		public static string LoadString749()
		{
			return Cache[749] ?? DecodeAndCache(749, 17327, 27);
		}

		/// <summary>
		/// Its second argument, 17354, is LoadString749's 17327 plus that method's third argument
		/// 27; every later method follows the same chain.
		/// </summary>
		public static string LoadString750()
		{
			return Cache[750] ?? DecodeAndCache(750, 17354, 28);
		}

		/// <summary>
		/// The third argument here is only 8, so LoadString752 starts at 17382 + 8 = 17390.
		/// </summary>
		public static string LoadString751()
		{
			return Cache[751] ?? DecodeAndCache(751, 17382, 8);
		}

		public static string LoadString752()
		{
			return Cache[752] ?? DecodeAndCache(752, 17390, 27);
		}

		public static string LoadString753()
		{
			return Cache[753] ?? DecodeAndCache(753, 17417, 15);
		}

		public static string LoadString754()
		{
			return Cache[754] ?? DecodeAndCache(754, 17432, 7);
		}

		public static string LoadString755()
		{
			return Cache[755] ?? DecodeAndCache(755, 17439, 26);
		}

		public static string LoadString756()
		{
			return Cache[756] ?? DecodeAndCache(756, 17465, 16);
		}

		public static string LoadString757()
		{
			return Cache[757] ?? DecodeAndCache(757, 17481, 10);
		}

		public static string LoadString758()
		{
			return Cache[758] ?? DecodeAndCache(758, 17491, 21);
		}

		public static string LoadString759()
		{
			return Cache[759] ?? DecodeAndCache(759, 17512, 16);
		}

		public static string LoadString760()
		{
			return Cache[760] ?? DecodeAndCache(760, 17528, 10);
		}

		public static string LoadString761()
		{
			return Cache[761] ?? DecodeAndCache(761, 17538, 6);
		}

		public static string LoadString762()
		{
			return Cache[762] ?? DecodeAndCache(762, 17544, 16);
		}

		public static string LoadString763()
		{
			return Cache[763] ?? DecodeAndCache(763, 17560, 15);
		}

		public static string LoadString764()
		{
			return Cache[764] ?? DecodeAndCache(764, 17575, 18);
		}

		public static string LoadString765()
		{
			return Cache[765] ?? DecodeAndCache(765, 17593, 27);
		}

		/// <summary>
		/// At 119, this is the largest third argument in the file, and LoadString767 accordingly
		/// starts at 17620 + 119 = 17739.
		/// </summary>
		public static string LoadString766()
		{
			return Cache[766] ?? DecodeAndCache(766, 17620, 119);
		}

		public static string LoadString767()
		{
			return Cache[767] ?? DecodeAndCache(767, 17739, 11);
		}

		public static string LoadString768()
		{
			return Cache[768] ?? DecodeAndCache(768, 17750, 16);
		}

		public static string LoadString769()
		{
			return Cache[769] ?? DecodeAndCache(769, 17766, 23);
		}

		public static string LoadString770()
		{
			return Cache[770] ?? DecodeAndCache(770, 17789, 28);
		}

		public static string LoadString771()
		{
			return Cache[771] ?? DecodeAndCache(771, 17817, 16);
		}

		public static string LoadString772()
		{
			return Cache[772] ?? DecodeAndCache(772, 17833, 8);
		}

		public static string LoadString773()
		{
			return Cache[773] ?? DecodeAndCache(773, 17841, 30);
		}

		public static string LoadString774()
		{
			return Cache[774] ?? DecodeAndCache(774, 17871, 15);
		}

		public static string LoadString775()
		{
			return Cache[775] ?? DecodeAndCache(775, 17886, 14);
		}

		public static string LoadString776()
		{
			return Cache[776] ?? DecodeAndCache(776, 17900, 16);
		}

		public static string LoadString777()
		{
			return Cache[777] ?? DecodeAndCache(777, 17916, 27);
		}

		public static string LoadString778()
		{
			return Cache[778] ?? DecodeAndCache(778, 17943, 20);
		}

		public static string LoadString779()
		{
			return Cache[779] ?? DecodeAndCache(779, 17963, 38);
		}

		/// <summary>
		/// LoadString780 and LoadString781 both pass 4, giving 18001 + 4 = 18005 and then 18005 + 4
		/// = 18009 for LoadString782.
		/// </summary>
		public static string LoadString780()
		{
			return Cache[780] ?? DecodeAndCache(780, 18001, 4);
		}

		public static string LoadString781()
		{
			return Cache[781] ?? DecodeAndCache(781, 18005, 4);
		}

		public static string LoadString782()
		{
			return Cache[782] ?? DecodeAndCache(782, 18009, 6);
		}

		public static string LoadString783()
		{
			return Cache[783] ?? DecodeAndCache(783, 18015, 18);
		}

		public static string LoadString784()
		{
			return Cache[784] ?? DecodeAndCache(784, 18033, 23);
		}

		public static string LoadString785()
		{
			return Cache[785] ?? DecodeAndCache(785, 18056, 17);
		}

		public static string LoadString786()
		{
			return Cache[786] ?? DecodeAndCache(786, 18073, 29);
		}

		/// <summary>
		/// This call has the smallest third argument, 1, so LoadString788 begins just one step
		/// later at 18103. A third argument of zero here would give two loaders the same second
		/// argument.
		/// </summary>
		public static string LoadString787()
		{
			return Cache[787] ?? DecodeAndCache(787, 18102, 1);
		}

		public static string LoadString788()
		{
			return Cache[788] ?? DecodeAndCache(788, 18103, 2);
		}

		public static string LoadString789()
		{
			return Cache[789] ?? DecodeAndCache(789, 18105, 24);
		}

		/// <summary>
		/// Short entries like this one, with 2, still advance the chain: 18129 + 2 = 18131 for
		/// LoadString791.
		/// </summary>
		public static string LoadString790()
		{
			return Cache[790] ?? DecodeAndCache(790, 18129, 2);
		}

		public static string LoadString791()
		{
			return Cache[791] ?? DecodeAndCache(791, 18131, 20);
		}

		public static string LoadString792()
		{
			return Cache[792] ?? DecodeAndCache(792, 18151, 24);
		}

		public static string LoadString793()
		{
			return Cache[793] ?? DecodeAndCache(793, 18175, 8);
		}

		public static string LoadString794()
		{
			return Cache[794] ?? DecodeAndCache(794, 18183, 13);
		}

		public static string LoadString795()
		{
			return Cache[795] ?? DecodeAndCache(795, 18196, 14);
		}

		public static string LoadString796()
		{
			return Cache[796] ?? DecodeAndCache(796, 18210, 7);
		}

		public static string LoadString797()
		{
			return Cache[797] ?? DecodeAndCache(797, 18217, 17);
		}

		public static string LoadString798()
		{
			return Cache[798] ?? DecodeAndCache(798, 18234, 8);
		}

		public static string LoadString799()
		{
			return Cache[799] ?? DecodeAndCache(799, 18242, 19);
		}

		/// <summary>
		/// A third argument of 38 is also used by LoadString779 and LoadString811; here it moves
		/// the chain from 18261 to 18299 for LoadString801.
		/// </summary>
		public static string LoadString800()
		{
			return Cache[800] ?? DecodeAndCache(800, 18261, 38);
		}

		public static string LoadString801()
		{
			return Cache[801] ?? DecodeAndCache(801, 18299, 14);
		}

		public static string LoadString802()
		{
			return Cache[802] ?? DecodeAndCache(802, 18313, 15);
		}

		public static string LoadString803()
		{
			return Cache[803] ?? DecodeAndCache(803, 18328, 36);
		}

		public static string LoadString804()
		{
			return Cache[804] ?? DecodeAndCache(804, 18364, 11);
		}

		public static string LoadString805()
		{
			return Cache[805] ?? DecodeAndCache(805, 18375, 15);
		}

		public static string LoadString806()
		{
			return Cache[806] ?? DecodeAndCache(806, 18390, 32);
		}

		public static string LoadString807()
		{
			return Cache[807] ?? DecodeAndCache(807, 18422, 17);
		}

		public static string LoadString808()
		{
			return Cache[808] ?? DecodeAndCache(808, 18439, 20);
		}

		public static string LoadString809()
		{
			return Cache[809] ?? DecodeAndCache(809, 18459, 35);
		}

		/// <summary>
		/// LoadString810 and LoadString812 both pass 51, and 18494 + 51 = 18545 and 18583 + 51 =
		/// 18634 match the calls that follow each of them.
		/// </summary>
		public static string LoadString810()
		{
			return Cache[810] ?? DecodeAndCache(810, 18494, 51);
		}

		public static string LoadString811()
		{
			return Cache[811] ?? DecodeAndCache(811, 18545, 38);
		}

		public static string LoadString812()
		{
			return Cache[812] ?? DecodeAndCache(812, 18583, 51);
		}

		public static string LoadString813()
		{
			return Cache[813] ?? DecodeAndCache(813, 18634, 28);
		}

		public static string LoadString814()
		{
			return Cache[814] ?? DecodeAndCache(814, 18662, 20);
		}

		public static string LoadString815()
		{
			return Cache[815] ?? DecodeAndCache(815, 18682, 30);
		}

		public static string LoadString816()
		{
			return Cache[816] ?? DecodeAndCache(816, 18712, 28);
		}

		public static string LoadString817()
		{
			return Cache[817] ?? DecodeAndCache(817, 18740, 17);
		}

		public static string LoadString818()
		{
			return Cache[818] ?? DecodeAndCache(818, 18757, 11);
		}

		public static string LoadString819()
		{
			return Cache[819] ?? DecodeAndCache(819, 18768, 16);
		}

		public static string LoadString820()
		{
			return Cache[820] ?? DecodeAndCache(820, 18784, 12);
		}

		public static string LoadString821()
		{
			return Cache[821] ?? DecodeAndCache(821, 18796, 31);
		}

		public static string LoadString822()
		{
			return Cache[822] ?? DecodeAndCache(822, 18827, 42);
		}

		public static string LoadString823()
		{
			return Cache[823] ?? DecodeAndCache(823, 18869, 12);
		}

		public static string LoadString824()
		{
			return Cache[824] ?? DecodeAndCache(824, 18881, 49);
		}

		public static string LoadString825()
		{
			return Cache[825] ?? DecodeAndCache(825, 18930, 27);
		}

		public static string LoadString826()
		{
			return Cache[826] ?? DecodeAndCache(826, 18957, 35);
		}

		public static string LoadString827()
		{
			return Cache[827] ?? DecodeAndCache(827, 18992, 12);
		}

		public static string LoadString828()
		{
			return Cache[828] ?? DecodeAndCache(828, 19004, 12);
		}

		public static string LoadString829()
		{
			return Cache[829] ?? DecodeAndCache(829, 19016, 9);
		}

		/// <summary>
		/// A third argument of 98 makes a large jump, so LoadString831 starts at 19025 + 98 =
		/// 19123.
		/// </summary>
		public static string LoadString830()
		{
			return Cache[830] ?? DecodeAndCache(830, 19025, 98);
		}

		public static string LoadString831()
		{
			return Cache[831] ?? DecodeAndCache(831, 19123, 23);
		}

		public static string LoadString832()
		{
			return Cache[832] ?? DecodeAndCache(832, 19146, 40);
		}

		public static string LoadString833()
		{
			return Cache[833] ?? DecodeAndCache(833, 19186, 31);
		}

		public static string LoadString834()
		{
			return Cache[834] ?? DecodeAndCache(834, 19217, 26);
		}

		public static string LoadString835()
		{
			return Cache[835] ?? DecodeAndCache(835, 19243, 52);
		}

		public static string LoadString836()
		{
			return Cache[836] ?? DecodeAndCache(836, 19295, 20);
		}

		public static string LoadString837()
		{
			return Cache[837] ?? DecodeAndCache(837, 19315, 13);
		}

		/// <summary>
		/// LoadString838 and LoadString839 both pass 57, so their second arguments, 19328 and
		/// 19385, are exactly 57 apart.
		/// </summary>
		public static string LoadString838()
		{
			return Cache[838] ?? DecodeAndCache(838, 19328, 57);
		}

		public static string LoadString839()
		{
			return Cache[839] ?? DecodeAndCache(839, 19385, 57);
		}

		public static string LoadString840()
		{
			return Cache[840] ?? DecodeAndCache(840, 19442, 36);
		}

		/// <summary>
		/// This is the last loader in this part, and its values give 19478 + 2 = 19480. To keep the
		/// run unbroken, an entry added after 841 would use index 842 in both places and 19480 as
		/// its second argument.
		/// </summary>
		public static string LoadString841()
		{
			return Cache[841] ?? DecodeAndCache(841, 19478, 2);
		}
	}
}
