/// <summary>
/// Fills the shared Localization.mText table with the Chinese interface text: menu and option
/// labels, store, service and tool prompts, licence and workshop descriptions, records,
/// achievements, customer complaints, reward goals, part names, hints and tutorial lines. The whole
/// class is used through the static Prepare method, which replaces the inherited static array with
/// a new 344-slot one and writes every index from 0 to 343 once, in ascending order. Text is
/// identified only by its position in the array, so an entry's index is its only key. Some strings
/// carry literal line breaks (\n) and a %v marker, and both are stored exactly as written.
/// </summary>
public class LocalizationChinese : Localization {
	/// <summary>
	/// The constructor is empty and never calls Prepare, so creating an instance leaves
	/// Localization.mText untouched; the table is filled only by calling the static Prepare.
	/// </summary>
	public LocalizationChinese () {
	}

	/// <summary>
	/// Each call allocates a fresh array, so any table built earlier, in this or another language,
	/// is dropped. Every slot from 0 to 343 is assigned exactly once, so after return no entry is
	/// null. Because entries are looked up by number, inserting a string in the middle would shift
	/// the meaning of every later index; new text belongs at the end.
	/// </summary>
	public static void Prepare(){
		//GUI
		Localization.mText = new string[344];

		//menu
		Localization.mText [0] = "加载";
		// Indices 1 to 5 form one group: a heading at 1, then four quality levels at 2 to 5,
		// running from lowest to highest.
		Localization.mText [1] = "图形质量";
		Localization.mText [2] = "低";
		Localization.mText [3] = "正常";
		Localization.mText [4] = "好";
		Localization.mText [5] = "高";
		Localization.mText [6] = "旋转更快";
		Localization.mText [7] = "缩放更快";
		Localization.mText [8] = "自动缩放";
		Localization.mText [9] = "连按两下-恢复初始位置";
		Localization.mText [10] = "音乐";
		Localization.mText [11] = "声音";
		// One entry holds a whole multi-line block, with \n separating role headings from the
		// lines under them, so its layout depends on those embedded breaks staying in place.
		Localization.mText [12] = "游戏厂商\nJan Example\n\n团队\nPiotr Sample\nMarek Placeholder\nOla Testowa\n\n音乐\n Ewa Demo\n\n非常感谢给\nNorthwind Studio\nAdam Fictional";

		//store
		Localization.mText [13] = "商店";

		//service
		Localization.mText [14] = "服务";

		//tasks
		Localization.mText [15] = "任务";
		Localization.mText [16] = "恭喜！";
		Localization.mText [17] = "恭喜！\n任务完成了：";
		// The %v marker is kept as literal text; Prepare does no substitution, so whatever value
		// belongs there is inserted wherever this string is read.
		Localization.mText[18] = "恭喜！\n新玩家级别: %v";
		Localization.mText[19] = "恭喜!\n 新的车间级别";
		Localization.mText [20] = "可用新零件";
		Localization.mText [21] = "可用的新项";
		// Entries 39 to 45 are speed-up or purchase prompts, and each one combines a cost marker
		// with a yes-or-no question in a single string.
		Localization.mText [22] = "做%v 服务";

		//service window
		Localization.mText [23] = "你希望开始服务？";
		Localization.mText [24] = "你希望继续服务？";
		Localization.mText [25] = "服务:";
		Localization.mText [26] = "部件";
		Localization.mText [27] = "奖金";
		// The trailing % after the %v marker is part of the displayed text, not a second marker.
		Localization.mText [28] = "时间";
		Localization.mText [29] = "车间";
		Localization.mText [30] = "一同";
		Localization.mText [31] = "全面诊断\n你想不想做？";
		Localization.mText [32] = "部分诊断\n\n你想不想做？";
		Localization.mText [33] = "准备好！";
		Localization.mText [34] = "修理好了！";
		// Licences take indices 54 to 61 as name and description pairs: the even index holds the
		// name and the next odd index its description, for example 60 and 61.
		Localization.mText [35] = "此前挂载\n部分！";
		Localization.mText [36] = "此前删除\n这个部分！";
		Localization.mText [37] = "你确定\n希望买％Vcoins？";
		Localization.mText [38] = "Coins不够的!\n你想购买吗？";
	
		//tools
		Localization.mText [39] = "快递服务\n费 %vcoins.\n你想加快吗？";
		Localization.mText [40] = "更快的训练\n％vCoins.\n你想加快吗？";
		// Workshop tiers follow the same pairing at 62 to 67, with a single confirmation question
		// after them at 68 rather than one per tier.
		Localization.mText [41] = "更快的广告\n％vCoins成本。\n你想加快吗？";
		Localization.mText [42] = "更快的装配\n 费%v coins.\n你想不想做？";
		Localization.mText [43] = "自动的硫化\n 费%v.coins.\n你想不想做？";
		Localization.mText [44] = "自动的修理\n 费%v.coins.\n你想不想做？";
		Localization.mText [45] = "预定\n费%vcoins.\n你想不想做？";
		Localization.mText [46] = "钱不够 !\n 客户将支付用于购买这部分";
		Localization.mText [47] = "打八折:%v%";
		// Tool tiers use pairs at 69 to 74, and the question for this group sits at 75.
		Localization.mText [48] = "你想取消\n这项服务？\n\n你想做这个？";
		Localization.mText [49] = "禁用广告";
		Localization.mText [50] = "你想禁用在游戏中的广告吗？";
		Localization.mText [51] = "你确定你要购买它吗？";

		Localization.mText [52] = "扳手不正确!";
		Localization.mText [53] = "按点击任意位置以继续";

		Localization.mText [54] = "基本执照";
		Localization.mText [55] = "这授权服务的小车";
		Localization.mText [56] = "第一类执照";
		Localization.mText [57] = "这辆小车的授权服务";
		Localization.mText [58] = "第二类执照";
		Localization.mText [59] = "这辆车的授权服务";
		// Training entries at 83 to 88 and advertising entries at 89 to 94 alternate a title with
		// a points-gain line, so a title's description is always at the next index.
		Localization.mText [60] = "跑车执照";
		Localization.mText [61] = "这辆跑车的授权服务";

		Localization.mText [62] = "基本生产车间";
		Localization.mText [63] = "在这里，你开始了机械师的职业生涯。虽然小，但作为刚开始是足够的了。\n祝你好运！";
		Localization.mText [64] = "半专业产车间";
		Localization.mText [65] = "你的公司增长所以有用的更负盛名车间\n\n奖金：15% 增加工资.";
		Localization.mText [66] = "专业的车间";
		Localization.mText [67] = "汽车车间名气越来越大,什么也阻挡不料你\n\n奖金：30% 增加工资.";
		Localization.mText [68] = "你想选择这个车间？";

		Localization.mText [69] = "修复工具";
		// Record labels fill a single run from 95 to 111, one label per statistic, with no
		// description entries between them.
		Localization.mText [70] = "没有这些工具连最简单的维修都做不了";
		Localization.mText [71] = "半专业修复工具";
		Localization.mText [72] = "现在车修理不是问题\n\n 奖金：10 % 快修";
		Localization.mText [73] = "专业维修工具";
		Localization.mText [74] = "在专家的手里此类工具就能够创造奇迹.\n\n 奖金：20 % 快修";
		Localization.mText [75] = "你想选择这个进行硫化？";

		Localization.mText [76] = "基本的硫化";
		Localization.mText [77] = "在每个车间修理和更换车轮是必不可少的。";
		Localization.mText [78] = "半专业的硫化";
		Localization.mText [79] = "速度更快，结果一样的好.\n\n奖金：20%更快地换车轮";
		Localization.mText [80] = "专业的硫化";
		Localization.mText [81] = "时间就是金钱。快速，灵敏，毫不费力.\n\n 奖金：自动轮胎动平衡";
		Localization.mText [82] = "你想选择这修复工具？";

		//training
		Localization.mText [83] = "职业生涯培训";
		// Index 112 is the achievement announcement heading. Achievements then take 113 to 144 as
		// 16 title and description pairs, with the title on the odd index; for example, 117 holds
		// a title and 118 the text of its goal.
		Localization.mText [84] = "提高水平玩家 % 分";
		Localization.mText [85] = "训练场";
		Localization.mText [86] = "提高水平玩家 % 分";
		Localization.mText [87] = "许可培训";
		// Thresholds inside achievement texts use a dot as the thousands separator, as in 1.000,
		// and are shown exactly as written, because nothing here formats numbers.
		Localization.mText [88] = "提高水平玩家 % 分";

		//advertising
		Localization.mText [89] = "报纸广告";
		Localization.mText [90] = "提高车间%v分";
		Localization.mText [91] = "互联网广告";
		Localization.mText [92] = "提高车间 % 分";
		Localization.mText [93] = "电视广告";
		Localization.mText [94] = "提高服务 % 分";

		//records
		Localization.mText [95] = "总分";
		Localization.mText [96] = "已完成了的任务数量";
		Localization.mText [97] = "已完成了的服务数量";
		Localization.mText [98] = "完成了快和重要的服务数量";
		Localization.mText [99] = "完成了的服务车数量";
		Localization.mText [100] = "完成了的服务篷车数量";
		Localization.mText [101] = "完成了的服务汽车数量";
		Localization.mText [102] = "完成了的服务跑车数量";
		Localization.mText [103] = "赚来的钱";
		Localization.mText [104] = "赢了coins";
		Localization.mText [105] = "玩家积分";
		Localization.mText [106] = "服务积分";
		Localization.mText [107] = "修理了的零件数量";
		Localization.mText [108] = "更换零件数量";
		Localization.mText [109] = "完成硫化数量";
		Localization.mText [110] = "完成汽车的诊断数量";
		Localization.mText [111] = "总时间游戏";

		//achievements
		Localization.mText [112] = "你拿到了奖品！";
		Localization.mText [113] = "完美主义者";
		Localization.mText [114] = "完成了100的执行作业。";
		Localization.mText [115] = "炫技服务";
		Localization.mText [116] = "完成了1.000 的作业。";
		Localization.mText [117] = "速度与激情";
		Localization.mText [118] = "完成了 100 特殊服务";
		Localization.mText [119] = "师傅";
		Localization.mText [120] = "完成了 100 服务的汽车";
		Localization.mText [121] = "送货员";
		Localization.mText [122] = "完成了 150 服务的货车";
		// Entries 157 and 158 hold the same text; each still has its own index, so either index
		// can be read without depending on the other.
		Localization.mText [123] = "世交";
		Localization.mText [124] = "完成了 200 服务的车";
		Localization.mText [125] = "怪胎赛车";
		Localization.mText [126] = "完成了250 服务跑车";
		Localization.mText [127] = "商人";
		Localization.mText [128] = "收入$1.000.000。";
		Localization.mText [129] = "收藏家";
		Localization.mText [130] = "赢了5.000 Coins";
		// Wheel-specific brake complaints come in pairs of equal text, in the order right front
		// (165 to 166), left front (167 to 168), right rear (169 to 170) and left rear (171 to
		// 172).
		Localization.mText [131] = "工作狂";
		Localization.mText [132] = "赢了10.000 分";
		Localization.mText [133] = "头面人物";
		Localization.mText [134] = "赢了1.000 车间分";
		Localization.mText [135] = "勤杂工";
		Localization.mText [136] = "完成了1.000 修理车的部件";
		Localization.mText [137] = "终结者";
		Localization.mText [138] = "完车了2.500 换的部件";
		// Steering-pull complaints at 173 to 176 come in pairs by side: right at 173 to 174 and
		// left at 175 to 176.
		Localization.mText [139] = "硫化剂";
		Localization.mText [140] = "完成了100 硫化";
		Localization.mText [141] = "顽强的研究员";
		Localization.mText [142] = "完成了10.000 诊断的部件";
		Localization.mText [143] = "激烈的玩家";
		Localization.mText [144] = "连续玩游戏10天。";

		//service problems
		Localization.mText [145] = "我不知道，我的车有什么问题，现在车开得不舒服。";
		Localization.mText [146] = "您可以检查出我的汽车？我觉得有问题。";
		Localization.mText [147] = "我打算旅行，我要对全车进行进行检查。";
		Localization.mText [148] = "在驾驶时，我的车有问题。";
		// Noise-on-uneven-road complaints at 185 to 188 each name a different area of the car.
		Localization.mText [149] = "我从一个朋友那买了一辆车。我认为，最好做一个全面的检查。";
		Localization.mText [150] = "我想把车出售。请检查是否全面运作正常。";
		Localization.mText [151] = "我打算去出差。请检查是否一切都正常。";
		Localization.mText [152] = "警察已经找到了我被偷的车。我想对车进行全面检查。";

		Localization.mText [153] = "我起动时发动机有问题。 我需要一些尝试才最终起动。";
		// Reward goals run from 191 to 217. Entries up to 208 carry a %v marker for the required
		// amount, and 209 to 217 name a specific purchase with no marker.
		Localization.mText [154] = "最后，我成功地来到这里。尽管很多尝试仍然无法启动。";

		Localization.mText [155] = "车启动汽的时候灯有问题。";
		Localization.mText [156] = "我不能启动汽车。我若启动汽车，灯光都暗没有任何反应。";

		Localization.mText [157] = "发动机在怠速运行时不均匀，加速期间会被打断。";
		Localization.mText [158] = "发动机在怠速运行时不均匀，加速期间会被打断。";

		Localization.mText [159] = "发动机开始工作响亮，听到奇怪的声音。";
		Localization.mText [160] = "发动机发出奇怪的声音。我从来没有听过。";
		Localization.mText [161] = "车更坏的加速。有时候可以听到发动机工作的变化和降低其功耗。";
		Localization.mText [162] = "车更坏的加速。有时候可以听到发动机工作的变化和降低其功耗。";
		Localization.mText [163] = "我开车的时候 有振动而且很难改变齿轮。";

		Localization.mText [164] = "在制动过程中，我听到了奇怪的动静。";

		Localization.mText [165] = "在制动过程中，我听到了右前轮尖叫。";
		Localization.mText [166] = "在制动过程中，我听到了右前轮尖叫。";
		Localization.mText [167] = "在制动过程中，我听到了左前轮尖叫。";
		Localization.mText [168] = "在制动过程中，我听到了左前轮尖叫。";

		Localization.mText [169] = "在制动过程中，我听到了右后轮尖叫。";
		Localization.mText [170] = "在制动过程中，我听到了右后轮尖叫。";
		Localization.mText [171] = "在制动过程中，我听到了左后轮尖叫。";
		Localization.mText [172] = "在制动过程中，我听到了左后轮尖叫。";

		Localization.mText [173] = "驾驶时汽车偏向右侧。我必须不断地修正方向";
		// Part names run from 218 to 296. Some texts appear at more than one index, for example
		// 258 and 271; because lookup is by position, these remain separate entries.
		Localization.mText [174] = "这款车不直行。有时它转向右边。";
		Localization.mText [175] = "这款车不直行。有时他转向左边。我必须修正方向。";
		Localization.mText [176] = "这款车不直行。有时他转向左边。";

		Localization.mText [177] = "现在不能停下车。您可以检查出我的汽车？";
		Localization.mText [178] = "我差点出了车祸 。我不知道为什么，可能是刹车或轮胎有问题。";
		Localization.mText [179] = "方向盘可以感觉到轻微的震动。有时候小，但是非常频繁";
		Localization.mText [180] = "在驾驶时方向盘振动，几乎不太明显，所以我不舒服。";

		Localization.mText [181] = "请检查我车的车轮。";
		Localization.mText [182] = "轮胎看起来很破旧。也许是时候换它们了。";
		Localization.mText [183] = "我感到大的振动所以开车不方便。";
		Localization.mText [184] = "超速驾驶时的行为失去控制。 我感到了小车的振动。";

		Localization.mText [185] = "道路不平我听到车前面发出大声。";
		Localization.mText [186] = "道路不平我听到底盘发出大声。";
		Localization.mText [187] = "道路不平我听到车后面发出大声。";
		Localization.mText [188] = "道路不平我听到底盘后面发出大声。";

		Localization.mText [189] = "在车内的汽车尾气污染很大，甚至窗口都是关闭的。";
		Localization.mText [190] = "车的汽车尾气污染很严重。这是难以接受的。";

		//rewards
		Localization.mText [191] = "做%v 修理";
		Localization.mText [192] = "做%v 修理在指定的时间";
		Localization.mText [193] = "换5% v 损坏部件";
		Localization.mText [194] = "修理%v部件";
		Localization.mText [195] = "换% v 在发动机损坏部件";
		Localization.mText [196] = "换% v 在 底盘损坏部件";
		Localization.mText [197] = "换% v 在车轮 损坏部件";
		Localization.mText [198] = "修理%v在发动机部件";
		Localization.mText [199] = "修理%v在底盘机部件";
		Localization.mText [200] = "修理%v在车轮部件";
		Localization.mText [201] = "赚的$%v";
		Localization.mText [202] = "购物%v部件";
		Localization.mText [203] = "诊断%v部件";
		Localization.mText [204] = "赢%v玩家 分";
		Localization.mText [205] = "赢%v 修理厂分";
		Localization.mText [206] = "做%v硫化";
		Localization.mText [207] = "赢％V玩家级别";
		Localization.mText [208] = "赢％V修理厂级别";
		Localization.mText [209] = "购物 第一执照";
		Localization.mText [210] = "购物 第二类执照";
		Localization.mText [211] = "购物 跑车执照";
		Localization.mText [212] = "购物 半专工具";
		Localization.mText [213] = "购物 专业工具";
		Localization.mText [214] = "购物 半专业的硫化";
		Localization.mText [215] = "购物 专业的硫化";
		Localization.mText [216] = "购物 半专业的修理厂";
		Localization.mText [217] = "购物 专业的修理厂";

		//parts
		Localization.mText [218] = "内拉杆球";
		Localization.mText [219] = "催化";
		Localization.mText [220] = "外拉杆求";
		Localization.mText [221] = "车轴 左";
		Localization.mText [222] = "车轴 右";
		Localization.mText [223] = "转向箱 A";
		Localization.mText [224] = "弹簧 ( 后）";
		Localization.mText [225] = "横臂左前";
		Localization.mText [226] = "横臂右前";
		Localization.mText [227] = "横臂 A (左边后 ）";
		Localization.mText [228] = "横臂 A (右边后）";
		Localization.mText [229] = "衬垫的横臂";
		Localization.mText [230] = "发动机排气歧管";
		Localization.mText [231] = "后的排气管";
		// Shock-absorber and brake entries tell variants apart with letter suffixes A and B and
		// with side markers inside parentheses, all of it plain text.
		Localization.mText [232] = "中的排气管";
		Localization.mText [233] = "前的排气管";
		Localization.mText [234] = "消声器";
		Localization.mText [235] = "中消声器";
		Localization.mText [236] = "差速器";
		Localization.mText [237] = "转向箱 B";
		Localization.mText [238] = "横臂 左后";
		Localization.mText [239] = "横臂 右后";
		Localization.mText [240] = "传动轴";
		Localization.mText [241] = "排气歧管V6";
		Localization.mText [242] = "中的排气管 V6";
		Localization.mText [243] = "前的排气管 V6";
		Localization.mText [244] = "消声器 （ 右）";
		// Short hint prompts occupy 297 to 306, one instruction per entry.
		Localization.mText [245] = "消声器 （ 左）";
		Localization.mText [246] = "消声器 （中）";
		Localization.mText [247] = "排气管";
		Localization.mText [248] = "汽车蓄电池  ";
		Localization.mText [249] = "交流发电机";
		Localization.mText [250] = "机油滤清器";
		Localization.mText [251] = "盖内的油过滤器";
		Localization.mText [252] = "空气滤清器";
		Localization.mText [253] = "空气过滤器盖";
		Localization.mText [254] = "流量计";
		// Tutorial text fills 307 to 337 as a single numbered sequence, starting with the welcome
		// at 307, whose embedded \n splits it over two lines.
		Localization.mText [255] = "进气口管";
		Localization.mText [256] = "发动机机的油加注口盖";
		Localization.mText [257] = "塑料发动机盖";
		Localization.mText [258] = "起动机";
		Localization.mText [259] = "皮带张紧轮";
		Localization.mText [260] = "传动皮带";
		Localization.mText [261] = "正时皮带";
		Localization.mText [262] = "水泵汽车";
		Localization.mText [263] = "导带轮";
		Localization.mText [264] = "轮轴皮带轮";
		// This tutorial line explains the colour meaning of diagnosed parts: red needs replacing,
		// green is working, and yellow needs repair.
		Localization.mText [265] = "变速器";
		Localization.mText [266] = "火花塞";
		Localization.mText [267] = "点火模组";
		Localization.mText [268] = "点火线";
		Localization.mText [269] = "进气口管";
		Localization.mText [270] = "塑料发动机盖 V 6";
		Localization.mText [271] = "起动机";
		Localization.mText [272] = "导带轮 V6";
		Localization.mText [273] = "轮轴皮带轮 V 6";
		Localization.mText [274] = "变速箱 V6";
		Localization.mText [275] = "变速箱 RDW";
		Localization.mText [276] = "点火器 V6 A";
		Localization.mText [277] = "点火器 V6 B";
		Localization.mText [278] = "涡轮增压器";
		Localization.mText [279] = "进气口管 B";
		Localization.mText [280] = "发动机排气歧管";
		Localization.mText [281] = "冷却器";
		// Entries 334 to 337 cover the tyre-service steps in the order of the procedure: spin,
		// change, inflate and balance.
		Localization.mText [282] = "进气口管 A";
		Localization.mText [283] = "进气口管";
		Localization.mText [284] = "减震器 A ( 右前）";
		Localization.mText [285] = "减震器 A ( 左前）";
		// The wrench tutorial runs from 338 to 341; 338 repeats its first sentence twice inside
		// one string before the final instruction.
		Localization.mText [286] = "减震器  ( 后）";
		Localization.mText [287] = "刹车片 A";
		Localization.mText [288] = "刹车片B";
		Localization.mText [289] = "车轮";
		// The last two entries, 342 and 343, describe how parts needing repair are shown and how
		// the repair motion is done.
		Localization.mText [290] = "稳定剂";
		Localization.mText [291] = "弹簧 前";
		Localization.mText [292] = "制动钳";
		Localization.mText [293] = "制动盘";
		Localization.mText [294] = "减震器 B 右前";
		Localization.mText [295] = "减震器 B 左前";
		Localization.mText [296] = "跑车的轮";

		//hint
		Localization.mText [297] = "按点击可用作业列表";
		Localization.mText [298] = "按点击第一个订单";
		Localization.mText [299] = "按点击后退按钮";
		Localization.mText [300] = "按点击服务";
		Localization.mText [301] = "开始诊断";
		Localization.mText [302] = "按点击拆解";
		Localization.mText [303] = "按点击上拆下的部件";
		Localization.mText [304] = "按点击可用的任务";
		Localization.mText [305] = "按点击在商店";
		Localization.mText [306] = "按点击在上面板";

		Localization.mText [307] = "欢迎来到游戏\n 汽车技工模拟器 2014";
		Localization.mText [308] = "上面板有资讯赚来的钱，玩家级别，修理厂级别还有 赢了coins.";
		Localization.mText [309] = "别浪费时间，第一个客户已经在等待。";
		Localization.mText [310] = "选择第一个订单阅读有关客户要的是什么，并接受。";
		Localization.mText [311] = "这辆车在修理厂。选择它来启动该服务。";
		Localization.mText [312] = "部件修理被分为3组进行：车轮，发动机和底盘。这辆车是有车轮的一个问题。";
		Localization.mText [313] = "看到修理资讯。在这儿你可以找到诊断。";
		Localization.mText [314] = "不知道哪些轮子坏了，我们需要找到它。";
		Localization.mText [315] = "选择任何车轮。可以转动的部分，并让其接近你更方便的选择。";
		Localization.mText [316] = "非常好，现在开始诊断一部件。";
		Localization.mText [317] = "这轮需要更换，因为是红色。 部分高效是绿色的，需要修为黄色。";
		Localization.mText [318] = "可以进行诊断为选定的组或者汽车。";
		Localization.mText [319] = "先更换车轮，然后下载。";
		Localization.mText [320] = "在一个地方都是拆下的零件。";
		Localization.mText [321] = "在这里更换新零件或修理。 经维修的部件又可以重新安装。";
		Localization.mText [322] = "选择车轮，更换和重新装上车轮";
		Localization.mText [323] = "太好了！\n\n为这个修理除了钱 赢玩家分和修理厂分";
		Localization.mText [324] = "在随后的订单，如果快速修复，可以赢一个额外的奖金。";
		Localization.mText [325] = "请记住！\n为了想完成维修，需要更换或修复任何损坏的部件。";
		Localization.mText [326] = "在游戏中可以做进一步的具体任务。";
		Localization.mText [327] = "为了完成了特殊任务，能赢 Coins，它们帮助你。";
		Localization.mText [328] = "现在是时候来参观实体店。在这里，你可以买到很多有意思的东西。";
		Localization.mText [329] = "我们购买部件。现在买有折扣。 顾客支付全价，赚取差价。";
		Localization.mText [330] = "现在，你可以买到的车轮。增加玩家级别获得进入下一部分。";
		Localization.mText [331] = "你可以购买任何部分的coins，你将不再需要等待送货。交货也可以随时加速。";
		Localization.mText [332] = "你总是可以参照职业生涯的准确统计数字。";
		Localization.mText [333] = "这一切需要开始作为一个汽车技工。\n祝你好运！";
		Localization.mText [334] = "现在可以做的硫化轮。按点击汽车车轮 。将鼠标移到轮胎和向下滑动的车轮开始旋转。";
		Localization.mText [335] = "需要换轮胎。汽车方向盘在相反的方向。";
		Localization.mText [336] = "吹轮胎 。压力表必须先停止绿色。";
		Localization.mText [337] = "车轮是在平衡器。将鼠标移到轮胎和向下滑动的车轮开始旋转。";

		Localization.mText [338] = "有时你必须用工具取出的部分。 有时你必须用工具取出的部分。 你必须选择正确的尺寸和类型的。";
		Localization.mText [339] = "按红色扳手进入工具箱";
		Localization.mText [340] = "从上面或中间的抽屉拿出合适的扳手";
		Localization.mText [341] = "非常好！可以用的扳手拧下右边的螺丝";

		Localization.mText [342] = "颜色变化部分必需修理。";
		// Index 343 is the last slot, because the array has 344 entries. A new entry would go at
		// 344 and needs the allocation raised to 345; otherwise that write throws
		// IndexOutOfRangeException when Prepare runs.
		Localization.mText [343] = "你应该做一样的运动。修理的时候，坏了的部分一点减少了。";

	}


}
