/*
 * Collects string key constants, grouped by region into categories such as Common, Shop, Garage
 * and Friend, so that callers name a compile-checked identifier instead of typing the literal.
 * Apart from LoadingInitialKey, each constant's value is exactly its own identifier: a prefix, an
 * underscore and an eight-digit zero-padded number. Every member is a const string, so the C#
 * compiler copies the value into each place that uses it, and a change here reaches another
 * assembly only after that assembly is rebuilt. No member holds state, and no calls have to happen
 * in any order.
 */
namespace BrateRel.vt.root
{
    /// <summary>
    /// Holds only public const strings, so it is used through the type name, for example
    /// LabelConst.Home_00000003, and never needs an instance. C# requires member names in a class
    /// to be unique, so a duplicated identifier fails to compile. A duplicated value under a new
    /// name would not be caught, so a new key should keep its value equal to its identifier, as the
    /// others do.
    /// </summary>
    public class LabelConst
    {
        /// <summary>
        /// Unlike the other keys, this value is a bare prefix with a trailing underscore and no
        /// number. If a caller appends an eight-digit suffix, "Loading_" + "00000002" yields
        /// "Loading_00000002", which follows the same pattern as the numbered keys below. Nothing
        /// in this class builds such a string itself.
        /// </summary>
        public const string LoadingInitialKey = "Loading_";

        #region Common
        /// <summary>
        /// Common is split into three prefixes, CommonButton, CommonName and CommonUnit, each
        /// numbered from 00000001 on its own: 4 buttons, 5 names and 3 units. A new entry takes the
        /// next number within its own prefix, for instance CommonName_00000006, not a number shared
        /// across the three.
        /// </summary>
        public const string CommonButton_00000001 = "CommonButton_00000001";
        public const string CommonButton_00000002 = "CommonButton_00000002";
        public const string CommonButton_00000003 = "CommonButton_00000003";
        public const string CommonButton_00000004 = "CommonButton_00000004";

        /// <summary>
        /// Names run from 00000001 to 00000005. As with the other two Common prefixes, the value
        /// repeats the identifier exactly, so "CommonName_00000003" is both the code name and the
        /// data.
        /// </summary>
        public const string CommonName_00000001 = "CommonName_00000001";
        public const string CommonName_00000002 = "CommonName_00000002";
        public const string CommonName_00000003 = "CommonName_00000003";
        public const string CommonName_00000004 = "CommonName_00000004";
        public const string CommonName_00000005 = "CommonName_00000005";

        /// <summary>
        /// The unit keys stop at 00000003. CommonUnit_00000004 does not exist here, so code that
        /// names it does not compile.
        /// </summary>
        public const string CommonUnit_00000001 = "CommonUnit_00000001";
        public const string CommonUnit_00000002 = "CommonUnit_00000002";
        public const string CommonUnit_00000003 = "CommonUnit_00000003";
        #endregion

        #region Home
        /// <summary>
        /// Home runs from 00000001 to 00000010 with no gaps. The zero padding keeps ordinal string
        /// order equal to numeric order: "Home_00000002" sorts before "Home_00000010", whereas
        /// unpadded "Home_2" would sort after "Home_10".
        /// </summary>
        public const string Home_00000001 = "Home_00000001";
        public const string Home_00000002 = "Home_00000002";
        public const string Home_00000003 = "Home_00000003";
        public const string Home_00000004 = "Home_00000004";
        public const string Home_00000005 = "Home_00000005";
        public const string Home_00000006 = "Home_00000006";
        public const string Home_00000007 = "Home_00000007";
        public const string Home_00000008 = "Home_00000008";
        public const string Home_00000009 = "Home_00000009";
        public const string Home_00000010 = "Home_00000010";
        #endregion

        #region Inbox
        /// <summary>
        /// Eight Inbox keys, 00000001 through 00000008, each with a value equal to its name.
        /// </summary>
        public const string Inbox_00000001 = "Inbox_00000001";
        public const string Inbox_00000002 = "Inbox_00000002";
        public const string Inbox_00000003 = "Inbox_00000003";
        public const string Inbox_00000004 = "Inbox_00000004";
        public const string Inbox_00000005 = "Inbox_00000005";
        public const string Inbox_00000006 = "Inbox_00000006";
        public const string Inbox_00000007 = "Inbox_00000007";
        public const string Inbox_00000008 = "Inbox_00000008";
        #endregion

        #region Option
        /// <summary>
        /// Option holds 16 keys in one unbroken run. The eight-digit width allows numbers up to
        /// 99999999 before the key length would change.
        /// </summary>
        public const string Option_00000001 = "Option_00000001";
        public const string Option_00000002 = "Option_00000002";
        public const string Option_00000003 = "Option_00000003";
        public const string Option_00000004 = "Option_00000004";
        public const string Option_00000005 = "Option_00000005";
        public const string Option_00000006 = "Option_00000006";
        public const string Option_00000007 = "Option_00000007";
        public const string Option_00000008 = "Option_00000008";
        public const string Option_00000009 = "Option_00000009";
        public const string Option_00000010 = "Option_00000010";
        public const string Option_00000011 = "Option_00000011";
        public const string Option_00000012 = "Option_00000012";
        public const string Option_00000013 = "Option_00000013";
        public const string Option_00000014 = "Option_00000014";
        public const string Option_00000015 = "Option_00000015";
        public const string Option_00000016 = "Option_00000016";
        #endregion

        #region Campaign
        /// <summary>
        /// Campaign keys run from 00000001 to 00000008 without gaps.
        /// </summary>
        public const string Campaign_00000001 = "Campaign_00000001";
        public const string Campaign_00000002 = "Campaign_00000002";
        public const string Campaign_00000003 = "Campaign_00000003";
        public const string Campaign_00000004 = "Campaign_00000004";
        public const string Campaign_00000005 = "Campaign_00000005";
        public const string Campaign_00000006 = "Campaign_00000006";
        public const string Campaign_00000007 = "Campaign_00000007";
        public const string Campaign_00000008 = "Campaign_00000008";
        #endregion

        #region Shop
        /// <summary>
        /// Shop is one of the larger groups, with 35 consecutive keys. These keys are separate from
        /// ShopConst, which holds layout numbers and paths rather than these strings.
        /// </summary>
        public const string Shop_00000001 = "Shop_00000001";
        public const string Shop_00000002 = "Shop_00000002";
        public const string Shop_00000003 = "Shop_00000003";
        public const string Shop_00000004 = "Shop_00000004";
        public const string Shop_00000005 = "Shop_00000005";
        public const string Shop_00000006 = "Shop_00000006";
        public const string Shop_00000007 = "Shop_00000007";
        public const string Shop_00000008 = "Shop_00000008";
        public const string Shop_00000009 = "Shop_00000009";
        public const string Shop_00000010 = "Shop_00000010";
        public const string Shop_00000011 = "Shop_00000011";
        public const string Shop_00000012 = "Shop_00000012";
        public const string Shop_00000013 = "Shop_00000013";
        public const string Shop_00000014 = "Shop_00000014";
        public const string Shop_00000015 = "Shop_00000015";
        public const string Shop_00000016 = "Shop_00000016";
        public const string Shop_00000017 = "Shop_00000017";
        public const string Shop_00000018 = "Shop_00000018";
        public const string Shop_00000019 = "Shop_00000019";
        public const string Shop_00000020 = "Shop_00000020";
        public const string Shop_00000021 = "Shop_00000021";
        public const string Shop_00000022 = "Shop_00000022";
        public const string Shop_00000023 = "Shop_00000023";
        public const string Shop_00000024 = "Shop_00000024";
        public const string Shop_00000025 = "Shop_00000025";
        public const string Shop_00000026 = "Shop_00000026";
        public const string Shop_00000027 = "Shop_00000027";
        public const string Shop_00000028 = "Shop_00000028";
        public const string Shop_00000029 = "Shop_00000029";
        public const string Shop_00000030 = "Shop_00000030";
        public const string Shop_00000031 = "Shop_00000031";
        public const string Shop_00000032 = "Shop_00000032";
        public const string Shop_00000033 = "Shop_00000033";
        public const string Shop_00000034 = "Shop_00000034";
        public const string Shop_00000035 = "Shop_00000035";
        #endregion

        #region LoginBonus

        /// <summary>
        /// LoginBonus numbering is not contiguous: 00000001 is followed directly by 00000005, so
        /// keys 00000002 to 00000004 have no constant. There are seven keys in all, but the highest
        /// number is 00000010, so a loop from 1 to 7 would not produce the existing names.
        /// </summary>
        public const string LoginBonus_00000001 = "LoginBonus_00000001";
        /// <summary>
        /// The LoginBonus run resumes at 00000005 and continues without gaps to 00000010.
        /// </summary>
        public const string LoginBonus_00000005 = "LoginBonus_00000005";
        public const string LoginBonus_00000006 = "LoginBonus_00000006";
        public const string LoginBonus_00000007 = "LoginBonus_00000007";
        public const string LoginBonus_00000008 = "LoginBonus_00000008";
        public const string LoginBonus_00000009 = "LoginBonus_00000009";
        public const string LoginBonus_00000010 = "LoginBonus_00000010";
        #endregion

        #region Garage
        /// <summary>
        /// Garage is the largest group, with 78 keys: every number from 00000001 to 00000078
        /// exists. Declaration order differs from numeric order, though.
        /// </summary>
        public const string Garage_00000001 = "Garage_00000001";
        public const string Garage_00000002 = "Garage_00000002";
        public const string Garage_00000003 = "Garage_00000003";
        public const string Garage_00000004 = "Garage_00000004";
        public const string Garage_00000005 = "Garage_00000005";
        public const string Garage_00000006 = "Garage_00000006";
        public const string Garage_00000007 = "Garage_00000007";
        public const string Garage_00000008 = "Garage_00000008";
        public const string Garage_00000009 = "Garage_00000009";
        public const string Garage_00000010 = "Garage_00000010";
        public const string Garage_00000011 = "Garage_00000011";
        public const string Garage_00000012 = "Garage_00000012";
        public const string Garage_00000013 = "Garage_00000013";
        public const string Garage_00000014 = "Garage_00000014";
        public const string Garage_00000015 = "Garage_00000015";
        public const string Garage_00000016 = "Garage_00000016";
        public const string Garage_00000017 = "Garage_00000017";
        public const string Garage_00000018 = "Garage_00000018";
        public const string Garage_00000019 = "Garage_00000019";
        public const string Garage_00000020 = "Garage_00000020";
        public const string Garage_00000021 = "Garage_00000021";
        public const string Garage_00000022 = "Garage_00000022";
        public const string Garage_00000023 = "Garage_00000023";
        public const string Garage_00000024 = "Garage_00000024";
        public const string Garage_00000025 = "Garage_00000025";
        public const string Garage_00000026 = "Garage_00000026";
        public const string Garage_00000027 = "Garage_00000027";
        public const string Garage_00000028 = "Garage_00000028";
        public const string Garage_00000029 = "Garage_00000029";
        public const string Garage_00000030 = "Garage_00000030";
        public const string Garage_00000031 = "Garage_00000031";
        public const string Garage_00000032 = "Garage_00000032";
        public const string Garage_00000033 = "Garage_00000033";
        public const string Garage_00000034 = "Garage_00000034";
        public const string Garage_00000035 = "Garage_00000035";
        public const string Garage_00000036 = "Garage_00000036";
        public const string Garage_00000037 = "Garage_00000037";
        public const string Garage_00000038 = "Garage_00000038";
        public const string Garage_00000039 = "Garage_00000039";
        public const string Garage_00000040 = "Garage_00000040";
        public const string Garage_00000041 = "Garage_00000041";
        public const string Garage_00000042 = "Garage_00000042";
        public const string Garage_00000043 = "Garage_00000043";
        public const string Garage_00000044 = "Garage_00000044";
        public const string Garage_00000045 = "Garage_00000045";
        public const string Garage_00000046 = "Garage_00000046";
        public const string Garage_00000047 = "Garage_00000047";
        public const string Garage_00000048 = "Garage_00000048";
        public const string Garage_00000049 = "Garage_00000049";
        public const string Garage_00000050 = "Garage_00000050";
        public const string Garage_00000051 = "Garage_00000051";
        public const string Garage_00000052 = "Garage_00000052";
        public const string Garage_00000053 = "Garage_00000053";
        public const string Garage_00000054 = "Garage_00000054";
	    /// <summary>
	    /// Garage_00000078 is declared between 00000054 and 00000055. Declaration order has no
	    /// effect on a const value, so this placement changes nothing at runtime. Look for the
	    /// highest Garage key by number, not by position.
	    /// </summary>
	    public const string Garage_00000078 = "Garage_00000078";
        /// <summary>
        /// From here the Garage run picks up again at 00000055 and continues to 00000077.
        /// </summary>
        public const string Garage_00000055 = "Garage_00000055";
        public const string Garage_00000056 = "Garage_00000056";
        public const string Garage_00000057 = "Garage_00000057";
        public const string Garage_00000058 = "Garage_00000058";
        public const string Garage_00000059 = "Garage_00000059";
        public const string Garage_00000060 = "Garage_00000060";
        public const string Garage_00000061 = "Garage_00000061";
        public const string Garage_00000062 = "Garage_00000062";
        public const string Garage_00000063 = "Garage_00000063";
        public const string Garage_00000064 = "Garage_00000064";
        public const string Garage_00000065 = "Garage_00000065";
        public const string Garage_00000066 = "Garage_00000066";
        public const string Garage_00000067 = "Garage_00000067";
        public const string Garage_00000068 = "Garage_00000068";
        public const string Garage_00000069 = "Garage_00000069";
        public const string Garage_00000070 = "Garage_00000070";
        public const string Garage_00000071 = "Garage_00000071";
        public const string Garage_00000072 = "Garage_00000072";
        public const string Garage_00000073 = "Garage_00000073";
        public const string Garage_00000074 = "Garage_00000074";
        public const string Garage_00000075 = "Garage_00000075";
        public const string Garage_00000076 = "Garage_00000076";
	    /// <summary>
	    /// This is the last Garage key in declaration order, but the highest number is 00000078,
	    /// which is declared earlier.
	    /// </summary>
	    public const string Garage_00000077 = "Garage_00000077";
        #endregion

        #region Gacha
        /// <summary>
        /// Gacha covers 26 consecutive keys, 00000001 to 00000026.
        /// </summary>
        public const string Gacha_00000001 = "Gacha_00000001";
        public const string Gacha_00000002 = "Gacha_00000002";
        public const string Gacha_00000003 = "Gacha_00000003";
        public const string Gacha_00000004 = "Gacha_00000004";
        public const string Gacha_00000005 = "Gacha_00000005";
        public const string Gacha_00000006 = "Gacha_00000006";
        public const string Gacha_00000007 = "Gacha_00000007";
        public const string Gacha_00000008 = "Gacha_00000008";
        public const string Gacha_00000009 = "Gacha_00000009";
        public const string Gacha_00000010 = "Gacha_00000010";
        public const string Gacha_00000011 = "Gacha_00000011";
        public const string Gacha_00000012 = "Gacha_00000012";
        public const string Gacha_00000013 = "Gacha_00000013";
        public const string Gacha_00000014 = "Gacha_00000014";
        public const string Gacha_00000015 = "Gacha_00000015";
        public const string Gacha_00000016 = "Gacha_00000016";
        public const string Gacha_00000017 = "Gacha_00000017";
        public const string Gacha_00000018 = "Gacha_00000018";
        public const string Gacha_00000019 = "Gacha_00000019";
        public const string Gacha_00000020 = "Gacha_00000020";
        public const string Gacha_00000021 = "Gacha_00000021";
        public const string Gacha_00000022 = "Gacha_00000022";
        public const string Gacha_00000023 = "Gacha_00000023";
        public const string Gacha_00000024 = "Gacha_00000024";
        public const string Gacha_00000025 = "Gacha_00000025";
        public const string Gacha_00000026 = "Gacha_00000026";
        #endregion

        #region PlayResult
        /// <summary>
        /// PlayResult uses its eight digits in two halves. The first six keys keep 0000 in the
        /// first half and count up in the second. The later blocks set the first half to 0001,
        /// 0002, 0003 and 0004 and restart the count at 0001; for example, PlayResult_00030002 is
        /// 0003 followed by 0002.
        /// </summary>
        public const string PlayResult_00000001 = "PlayResult_00000001";
        public const string PlayResult_00000002 = "PlayResult_00000002";
        public const string PlayResult_00000003 = "PlayResult_00000003";
        public const string PlayResult_00000004 = "PlayResult_00000004";
        public const string PlayResult_00000005 = "PlayResult_00000005";
        public const string PlayResult_00000006 = "PlayResult_00000006";

        /// <summary>
        /// Blocks 0001 and 0002 each contain a single key.
        /// </summary>
        public const string PlayResult_00010001 = "PlayResult_00010001";

        public const string PlayResult_00020001 = "PlayResult_00020001";

        /// <summary>
        /// Block 0003 has four keys, 0001 to 0004. The next key in this block would be
        /// PlayResult_00030005, not PlayResult_00000007.
        /// </summary>
        public const string PlayResult_00030001 = "PlayResult_00030001";
        public const string PlayResult_00030002 = "PlayResult_00030002";
        public const string PlayResult_00030003 = "PlayResult_00030003";
        public const string PlayResult_00030004 = "PlayResult_00030004";

        /// <summary>
        /// Block 0004 has three keys. Across all blocks, PlayResult has 6 + 1 + 1 + 4 + 3 = 15
        /// constants.
        /// </summary>
        public const string PlayResult_00040001 = "PlayResult_00040001";
        public const string PlayResult_00040002 = "PlayResult_00040002";
        public const string PlayResult_00040003 = "PlayResult_00040003";
        #endregion

        #region DateTime
        /// <summary>
        /// Eight DateTime keys, 00000001 to 00000008. They are plain strings and carry no date or
        /// format logic of their own.
        /// </summary>
        public const string DateTime_00000001 = "DateTime_00000001";
        public const string DateTime_00000002 = "DateTime_00000002";
        public const string DateTime_00000003 = "DateTime_00000003";
        public const string DateTime_00000004 = "DateTime_00000004";
        public const string DateTime_00000005 = "DateTime_00000005";
        public const string DateTime_00000006 = "DateTime_00000006";
        public const string DateTime_00000007 = "DateTime_00000007";
        public const string DateTime_00000008 = "DateTime_00000008";
        #endregion

        #region Tutorial
        /// <summary>
        /// Tutorial has 35 keys in an unbroken run, the same count as Shop.
        /// </summary>
        public const string Tutorial_00000001 = "Tutorial_00000001";
        public const string Tutorial_00000002 = "Tutorial_00000002";
        public const string Tutorial_00000003 = "Tutorial_00000003";
        public const string Tutorial_00000004 = "Tutorial_00000004";
        public const string Tutorial_00000005 = "Tutorial_00000005";
        public const string Tutorial_00000006 = "Tutorial_00000006";
        public const string Tutorial_00000007 = "Tutorial_00000007";
        public const string Tutorial_00000008 = "Tutorial_00000008";
        public const string Tutorial_00000009 = "Tutorial_00000009";
        public const string Tutorial_00000010 = "Tutorial_00000010";
        public const string Tutorial_00000011 = "Tutorial_00000011";
        public const string Tutorial_00000012 = "Tutorial_00000012";
        public const string Tutorial_00000013 = "Tutorial_00000013";
        public const string Tutorial_00000014 = "Tutorial_00000014";
        public const string Tutorial_00000015 = "Tutorial_00000015";
        public const string Tutorial_00000016 = "Tutorial_00000016";
        public const string Tutorial_00000017 = "Tutorial_00000017";
        public const string Tutorial_00000018 = "Tutorial_00000018";
        public const string Tutorial_00000019 = "Tutorial_00000019";
        public const string Tutorial_00000020 = "Tutorial_00000020";
        public const string Tutorial_00000021 = "Tutorial_00000021";
        public const string Tutorial_00000022 = "Tutorial_00000022";
        public const string Tutorial_00000023 = "Tutorial_00000023";
        public const string Tutorial_00000024 = "Tutorial_00000024";
        public const string Tutorial_00000025 = "Tutorial_00000025";
        public const string Tutorial_00000026 = "Tutorial_00000026";
        public const string Tutorial_00000027 = "Tutorial_00000027";
        public const string Tutorial_00000028 = "Tutorial_00000028";
        public const string Tutorial_00000029 = "Tutorial_00000029";
        public const string Tutorial_00000030 = "Tutorial_00000030";
        public const string Tutorial_00000031 = "Tutorial_00000031";
        public const string Tutorial_00000032 = "Tutorial_00000032";
        public const string Tutorial_00000033 = "Tutorial_00000033";
        public const string Tutorial_00000034 = "Tutorial_00000034";
        public const string Tutorial_00000035 = "Tutorial_00000035";
        #endregion

        #region Friend
        /// <summary>
        /// Friend runs from 00000001 to 00000031 with no gaps. The note before 00000009 is the only
        /// comment on a single key in this class.
        /// </summary>
        public const string Friend_00000001 = "Friend_00000001";
        public const string Friend_00000002 = "Friend_00000002";
        public const string Friend_00000003 = "Friend_00000003";
        public const string Friend_00000004 = "Friend_00000004";
        public const string Friend_00000005 = "Friend_00000005";
        public const string Friend_00000006 = "Friend_00000006";
        public const string Friend_00000007 = "Friend_00000007";
        public const string Friend_00000008 = "Friend_00000008";
        // 本当に削除しますか?
        public const string Friend_00000009 = "Friend_00000009";
        public const string Friend_00000010 = "Friend_00000010";
        public const string Friend_00000011 = "Friend_00000011";
        public const string Friend_00000012 = "Friend_00000012";
        public const string Friend_00000013 = "Friend_00000013";
        public const string Friend_00000014 = "Friend_00000014";
        public const string Friend_00000015 = "Friend_00000015";
        public const string Friend_00000016 = "Friend_00000016";
        public const string Friend_00000017 = "Friend_00000017";
        public const string Friend_00000018 = "Friend_00000018";
        public const string Friend_00000019 = "Friend_00000019";
        public const string Friend_00000020 = "Friend_00000020";
        public const string Friend_00000021 = "Friend_00000021";
        public const string Friend_00000022 = "Friend_00000022";
        public const string Friend_00000023 = "Friend_00000023";
        public const string Friend_00000024 = "Friend_00000024";
        public const string Friend_00000025 = "Friend_00000025";
        public const string Friend_00000026 = "Friend_00000026";
        public const string Friend_00000027 = "Friend_00000027";
        public const string Friend_00000028 = "Friend_00000028";
        public const string Friend_00000029 = "Friend_00000029";
        public const string Friend_00000030 = "Friend_00000030";
        public const string Friend_00000031 = "Friend_00000031";
        #endregion

        #region Error Message
        /// <summary>
        /// The region is titled Error Message, but the prefix is ErrMsg, so a search for
        /// "ErrorMessage" will not find these nine keys.
        /// </summary>
        public const string ErrMsg_00000001 = "ErrMsg_00000001";
        public const string ErrMsg_00000002 = "ErrMsg_00000002";
        public const string ErrMsg_00000003 = "ErrMsg_00000003";
        public const string ErrMsg_00000004 = "ErrMsg_00000004";
        public const string ErrMsg_00000005 = "ErrMsg_00000005";
        public const string ErrMsg_00000006 = "ErrMsg_00000006";
        public const string ErrMsg_00000007 = "ErrMsg_00000007";
        public const string ErrMsg_00000008 = "ErrMsg_00000008";
        public const string ErrMsg_00000009 = "ErrMsg_00000009";
        #endregion

        #region Message
        /// <summary>
        /// Message holds a single key. A second would be Message_00000002, following the padding
        /// used everywhere else.
        /// </summary>
        public const string Message_00000001 = "Message_00000001";
        #endregion

        #region Ranking
        /// <summary>
        /// Ranking has 15 consecutive keys. They are separate from RankingConst, whose strings are
        /// data keys and resource paths rather than numbered keys.
        /// </summary>
        public const string Ranking_00000001 = "Ranking_00000001";
        public const string Ranking_00000002 = "Ranking_00000002";
        public const string Ranking_00000003 = "Ranking_00000003";
        public const string Ranking_00000004 = "Ranking_00000004";
        public const string Ranking_00000005 = "Ranking_00000005";
        public const string Ranking_00000006 = "Ranking_00000006";
        public const string Ranking_00000007 = "Ranking_00000007";
        public const string Ranking_00000008 = "Ranking_00000008";
        public const string Ranking_00000009 = "Ranking_00000009";
        public const string Ranking_00000010 = "Ranking_00000010";
        public const string Ranking_00000011 = "Ranking_00000011";
        public const string Ranking_00000012 = "Ranking_00000012";
        public const string Ranking_00000013 = "Ranking_00000013";
        public const string Ranking_00000014 = "Ranking_00000014";
        public const string Ranking_00000015 = "Ranking_00000015";
        #endregion

        #region Eventing
        /// <summary>
        /// Eventing is split into three runs: 00000001 to 00000009, 00000070 to 00000072, and
        /// 00000099 to 00000100, fourteen keys in total. Numbers between the runs, such as 00000010
        /// or 00000073, have no constant.
        /// </summary>
        public const string Eventing_00000001 = "Eventing_00000001";
        public const string Eventing_00000002 = "Eventing_00000002";
        public const string Eventing_00000003 = "Eventing_00000003";
        public const string Eventing_00000004 = "Eventing_00000004";
        public const string Eventing_00000005 = "Eventing_00000005";
        public const string Eventing_00000006 = "Eventing_00000006";
        public const string Eventing_00000007 = "Eventing_00000007";
        public const string Eventing_00000008 = "Eventing_00000008";
        public const string Eventing_00000009 = "Eventing_00000009";
        /// <summary>
        /// Eventing jumps here from 00000009 to 00000070.
        /// </summary>
        public const string Eventing_00000070 = "Eventing_00000070";
        public const string Eventing_00000071 = "Eventing_00000071";
        public const string Eventing_00000072 = "Eventing_00000072";
        /// <summary>
        /// Because of the padding, "Eventing_00000099" and "Eventing_00000100" keep numeric order
        /// under ordinal comparison, since every digit position lines up.
        /// </summary>
        public const string Eventing_00000099 = "Eventing_00000099";
        public const string Eventing_00000100 = "Eventing_00000100";
        #endregion

        #region MachineType
        /// <summary>
        /// MachineType closes the class with seven keys, 00000001 to 00000007, each value again
        /// equal to its identifier.
        /// </summary>
        public const string MachineType_00000001 = "MachineType_00000001";
        public const string MachineType_00000002 = "MachineType_00000002";
        public const string MachineType_00000003 = "MachineType_00000003";
        public const string MachineType_00000004 = "MachineType_00000004";
        public const string MachineType_00000005 = "MachineType_00000005";
        public const string MachineType_00000006 = "MachineType_00000006";
        public const string MachineType_00000007 = "MachineType_00000007";
        #endregion

    }
}
