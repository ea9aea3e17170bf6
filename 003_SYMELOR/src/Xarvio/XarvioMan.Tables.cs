/*
 * Holds the static lookup tables and label constants that XarvioMan uses to translate between the
 * Japanese names shown to users and the uuids and English status codes of the remote
 * field-management service. Crop names map to crop uuids, sheet names and pre-crop uuids, and each
 * crop has its own variety-name-to-uuid table. Further tables turn status, risk, recommendation
 * and BBCH growth-stage codes into Japanese text. C# runs the static field initializers of one
 * partial declaration in textual order before the static constructor body, and that body then
 * builds two per-crop maps from the variety tables. The uuid-to-name tables are declared null and
 * must be assigned before anything reads them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using Newtonsoft.Json.Serialization;

using static ClosedXML.Excel.XLPredefinedFormat.Number;
using ClosedXML.Excel;
using GMap.NET.MapProviders;



namespace Xarvio
{
    //---------------------------------------
    internal partial class XarvioMan
    {
        /// <summary>
        /// Maps each of the twenty selectable crop names to its crop uuid. Every key except
        /// VOID_NAME also appears in dicPreCropName2Uuid below with the same uuid, so 稲 gives
        /// e54c5e22-… in both. A uuid changed here must therefore be changed there too. The
        /// collection initializer adds each pair with Add, so a repeated key throws while the type
        /// initializes and makes the whole class unusable. That includes the literal "稲" if it ever
        /// equals one of the *_NAME constants. readonly fixes only the reference: entries can still
        /// be added or replaced at run time.
        /// </summary>
        public  static readonly Dictionary<string, string> dicCropName2Uuid = new Dictionary<string, string> {
            { VOID_NAME,             "xxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx" },
            { "稲",                  "e54c5e22-94a0-a5ff-34a6-4fe0f8ad1ccc"},
            { SOY_NAME,              "387f0de8-2015-96d2-86cf-f8d7b7151c6c"},
            { DRYBEANS_NAME,         "d672cb81-5a86-9177-e412-e8507d1fbc9e"},
            { CABBAGE_NAME,          "f8e7f640-12b3-8350-9bee-3102de1902e1"},
            { CARNATIONCLOVER_NAME,  "e1ced3a8-a1f5-a88d-c42f-f65a4cbd07f9"},
            { BUCKWHEAT_NAME,        "418ad89b-e582-3321-bfe5-1ad9b0a0f1c8"},
            { ONION_NAME,            "754b282d-1b4f-ff98-5a02-c99ea4bd4a93"},
            { SUGARBEET_NAME,        "6c119c74-41ec-8bc5-1b0f-15ff3a913bc0"},
            { CORN_NAME,             "b59fc4c2-7738-ec26-6925-d3041e155180"},
            { RAPE_NAME,             "2615acdb-2ce7-1844-5c6e-02b7e90b8c2d"},
            { WINTERVETCH_NAME,      "b0ddfc54-a82f-dd92-8116-99532f5d4caf"},
            { CARROT_NAME,           "a7117f18-8c3e-0f79-2e74-52f76459db73"},
            { POTATE_NAME,           "5299afb0-37fd-6ad5-4d1f-65f9668799b9"},
            { BROCCOLI_NAME,         "c40db4dd-400a-d8da-e8e4-52fe71a01732"},
            { CHINESECLOVER_NAME,    "c812b6c1-d38c-b51e-94ce-f19c314d5e8a"},
            { REDMUNGBEAN_NAME,      "6b97aa21-2ff4-62ab-dad1-df95465fb2c7"},
            { WINTERWHEAT_NAME,      "9b4ee6b2-ae2d-6c9a-af77-08a4b749031f"},
            { WINTERBARLEY_NAME,     "ec0d0f52-dd71-ebb9-0a39-831768fe4490"},
            { GRASSLAND_NAME,        "201fbf47-ad3e-3fb9-18b1-de7221ad0ddb"},
        };

        /// <summary>
        /// Uses the same twenty keys in the same order as dicCropName2Uuid; each value is "xarvio"
        /// followed by a Japanese crop label. A crop added to only one of the two tables makes the
        /// indexer throw KeyNotFoundException when the other table is read with that name. If these
        /// strings are used as Excel worksheet names, they must keep within Excel's 31-character
        /// limit and avoid : \ / ? * [ ]. The longest value, the ヘアリーベッチ entry, is 21 characters.
        /// </summary>
        public static readonly Dictionary<string, string> dicCrop2SheetName = new Dictionary<string, string> {
            { VOID_NAME,             "xarvio未登録"        },
            { "稲",                  "xarvio稲"          },
            { SOY_NAME,              "xarvio大豆"         },
            { DRYBEANS_NAME,         "xarvioいんげんまめ"     },
            { CABBAGE_NAME,          "xarvioキャベツ"       },
            { CARNATIONCLOVER_NAME,  "xarvioクリムゾンクローバー" },
            { BUCKWHEAT_NAME,        "xarvioソバ"         },
            { ONION_NAME,            "xarvioたまねぎ"       },
            { SUGARBEET_NAME,        "xarvioてんさい"       },
            { CORN_NAME,             "xarvioとうもろこし"     },
            { RAPE_NAME,             "xarvioなたね"        },
            { WINTERVETCH_NAME,      "xarvioナヨクサフジ（ヘアリーベッチ）" },
            { CARROT_NAME,           "xarvioにんじん"       },
            { POTATE_NAME,           "xarvioばれいしょ"     },
            { BROCCOLI_NAME,         "xarvioブロッコリー"    },
            { CHINESECLOVER_NAME,    "xarvioレンゲ"        },
            { REDMUNGBEAN_NAME,      "xarvio小豆"          },
            { WINTERWHEAT_NAME,      "xarvio小麦（秋まき）"    },
            { WINTERBARLEY_NAME,     "xarvio大麦（秋まき）"    },
            { GRASSLAND_NAME,        "xarvio牧草"         },
        };

        /// <summary>
        /// Holds uuid-to-variety pairs for rice and starts as null, so indexing it before
        /// assignment throws NullReferenceException rather than KeyNotFoundException. The rice
        /// table further down is matched with the default ordinal string comparer. Full- and
        /// half-width characters therefore count as different keys: "北陸193号" uses ASCII digits
        /// while "東北１９４号" and "みつひかり２００３" use full-width ones. "コシヒカリ", "コシヒカリBL" and
        /// "コシヒカリつくばSD1号" are three separate keys with three uuids, not a prefix family.
        /// </summary>
        public static Dictionary<string, string> dicRiceUuid2Variety       = null;
        /// <summary>
        /// Counterpart by name to dicSoyVariety2Uuid, also null until assigned. If it is built by
        /// inverting the soy table, "スズマル"/"スズマルR" and "ユキホマレ"/"ユキホマレR" come back as distinct
        /// names, because each has its own uuid.
        /// </summary>
        public static Dictionary<string, string> dicSoiUuid2Variety        = null;
        /// <summary>
        /// Null until assigned. The dry-bean table it is named after has sixteen entries, from かちどき
        /// to 北海金時.
        /// </summary>
        public static Dictionary<string, string> dicDryBeansUuid2Variety   = null;
        /// <summary>
        /// Null until assigned. The cabbage table mixes widths inside keys: "湖月ＳＰ" ends in
        /// full-width letters and "YR８８６" has full-width digits. A uuid resolved through this map
        /// gives back exactly those spellings.
        /// </summary>
        public static Dictionary<string, string> dicCabbageUuid2Variety    = null;
        /// <summary>
        /// Null until assigned. くれない is a key both in the carnation clover table and in the onion
        /// table, with different uuids. A variety name is only unique within one crop's table, so
        /// any reverse or forward lookup has to pick the table by crop first.
        /// </summary>
        public static Dictionary<string, string> dicCarnationCloverUuid2Variety = null;
        /// <summary>
        /// Null until assigned; named after dicBuckWheatVariety2Uuid. Keys there such as "山形BW5号"
        /// and "長野S11号" use ASCII letters and digits, while "信濃１号" uses a full-width digit.
        /// </summary>
        public static Dictionary<string, string> dicBuckWheatUuid2Variety  = null;
        /// <summary>
        /// Null until assigned. The onion table shares the key ボルト with the broccoli table, again
        /// with a different uuid, so a uuid alone identifies both crop and variety only when the
        /// right table is used.
        /// </summary>
        public static Dictionary<string, string> dicOnionUuid2Variety      = null;
        /// <summary>
        /// Null until assigned; named after the sugar beet table, whose keys include spaces ("KWS
        /// 8K839") and a full-width letter ("フルーデンＲ"). An exact string match needs both kept as
        /// they are.
        /// </summary>
        public static Dictionary<string, string> dicSugarBeetTuid2Variety  = null;
        /// <summary>
        /// Null until assigned. Corn keys such as "KD127 カセット" contain a space and "恵味スター☆" a
        /// symbol; both must match character for character.
        /// </summary>
        public static Dictionary<string, string> dicCornUuid2Variety       = null;
        /// <summary>
        /// Null until assigned. The rape table holds both "ななしきぶ" and "CRななしきぶ" with different
        /// uuids.
        /// </summary>
        public static Dictionary<string, string> dicRapeUuid2Variety       = null;
        /// <summary>
        /// Null until assigned. The winter vetch table keeps "ナモイ" and "まめ助（ナモイ）" as separate
        /// varieties; the parentheses there are full-width.
        /// </summary>
        public static Dictionary<string, string> dicWinterVetchUuid2Variety = null;
        /// <summary>
        /// Null until assigned. The first carrot key, "０１１４", is made of full-width digits, so the
        /// ASCII string "0114" finds nothing.
        /// </summary>
        public static Dictionary<string, string> dicCarrotUuid2Variety     = null;
        /// <summary>
        /// Null until assigned; named after the potato table dicPotateVariety2Uuid.
        /// </summary>
        public static Dictionary<string, string> dicPotateUuid2Variety     = null;
        /// <summary>
        /// Null until assigned. Its name is spelled Brocolli while the forward table is
        /// dicBroccoliVariety2Uuid; a search by name has to use each spelling as it stands.
        /// </summary>
        public static Dictionary<string, string> dicBrocolliUuid2Variety   = null;
        /// <summary>
        /// Null until assigned. The Chinese clover forward table has a single entry whose key is
        /// the crop name itself.
        /// </summary>
        public static Dictionary<string, string> dicChineseCloverUuid2Variety   = null;
        /// <summary>
        /// Null until assigned; named after dicRedMungBeanVariety2Uuid.
        /// </summary>
        public static Dictionary<string, string> dicRedMungBeanUuid2Variety   = null;
        /// <summary>
        /// Null until assigned. The winter wheat table starts with an English "Generic" key, and
        /// "さぬきの夢２００９"/"さぬきの夢２０２３" differ only in their full-width digits.
        /// </summary>
        public static Dictionary<string, string> dicWinterWheatUuid2Variety = null;
        /// <summary>
        /// Null until assigned. The winter barley table also has its own "Generic" key, with a uuid
        /// different from the wheat one.
        /// </summary>
        public static Dictionary<string, string> dicWinterBarleyUuid2Variety = null;

        /////////////////////////////////////////////////////
        /// <summary>
        /// 前作日本語 to 前作 uuid
        /// </summary>
        public static Dictionary<string, string> dicPreCropName2Uuid = new Dictionary<string, string> {
            { "稲",                  "e54c5e22-94a0-a5ff-34a6-4fe0f8ad1ccc"},
            { "たばこ",              "e0ef8698-f853-7b25-deeb-1cceff572954"},
            { "アルファルファ",        "b5a17c7c-aed7-6c05-5e05-224f6390f6e4"},
            { "キャノーラ",           "f6951172-eef0-eeb8-3f25-ee8842990d46"},
            { "サトウキビ",           "2635d6e9-b581-a717-cf9b-51ad86f443cf"},
            { "シロガラし類",         "35217d9b-df48-15b8-84d7-fc9852857372"},
            { "スイートコーン",        "843fd95e-f187-7627-ac9b-2012e6874df2"},
            { "ソルガム",            "4c1002b5-d6eb-576a-da99-12df5448dca1"},
            { "デュラン小麦",         "7f550f58-15b9-261f-cbc0-5bf6e44821be"},
            { "デュラム小麦（秋まき）", "0dc6b6d6-4566-4966-3dcf-4f23722e7832"},
            { "デュラム小麦（春まき）", "75844767-cd96-247f-fe97-8025a593caba"},
            { "パン小麦",            "227f26a4-f6e3-11b1-233b-5a09e76e2887"},
            { "ヒマワリ",            "d086e9f3-ad1c-af18-b8cd-411be5db670b"},
            { "ライ麦",              "988e0c6d-f264-0b92-c724-4cc3921504ed"},
            { "ライ麦x",            "5c8bb7ea-5b9a-aa5a-2f11-7fdccfc713aa"},
            { WINTERWHEAT_NAME,      "9b4ee6b2-ae2d-6c9a-af77-08a4b749031f"},
            { "小麦（春まき）",         "d6762313-1841-b6a0-dcb1-a94ab311618a"},
            { SOY_NAME,              "387f0de8-2015-96d2-86cf-f8d7b7151c6c"},
            { "大麦",                "9adae8d2-a46b-2e9d-7629-d8f9e934fd1e"},
            { WINTERBARLEY_NAME,     "ec0d0f52-dd71-ebb9-0a39-831768fe4490"},
            { "大麦（春まき）",         "24197977-623a-6514-d080-3aa170896771"},
            { "二条大麦",            "4766d49b-1ccc-3313-6b05-0135598ed4bc"},
            { "果菜類",              "1ae502b0-1e56-da3a-306e-3b678a97c2da"},
            { "根菜類",              "c476f4e5-9712-67fa-c51e-dab558501303"},
            { "葉菜類",              "f85ca7a8-e58a-61f6-73cd-8d2396d1206f"},
            { DRYBEANS_NAME,         "d672cb81-5a86-9177-e412-e8507d1fbc9e"},
            { CABBAGE_NAME,          "f8e7f640-12b3-8350-9bee-3102de1902e1"},
            { CARNATIONCLOVER_NAME,  "e1ced3a8-a1f5-a88d-c42f-f65a4cbd07f9"},
            { BUCKWHEAT_NAME,        "418ad89b-e582-3321-bfe5-1ad9b0a0f1c8"},
            { ONION_NAME,            "754b282d-1b4f-ff98-5a02-c99ea4bd4a93"},
            { SUGARBEET_NAME,        "6c119c74-41ec-8bc5-1b0f-15ff3a913bc0"},
            { CORN_NAME,             "b59fc4c2-7738-ec26-6925-d3041e155180"},
            { RAPE_NAME,             "2615acdb-2ce7-1844-5c6e-02b7e90b8c2d"},
            { WINTERVETCH_NAME,      "b0ddfc54-a82f-dd92-8116-99532f5d4caf"},
            { CARROT_NAME,           "a7117f18-8c3e-0f79-2e74-52f76459db73"},
            { POTATE_NAME,           "5299afb0-37fd-6ad5-4d1f-65f9668799b9"},
            { BROCCOLI_NAME,         "c40db4dd-400a-d8da-e8e4-52fe71a01732"},
            { CHINESECLOVER_NAME,    "c812b6c1-d38c-b51e-94ce-f19c314d5e8a"},
            { REDMUNGBEAN_NAME,      "6b97aa21-2ff4-62ab-dad1-df95465fb2c7"},
            { GRASSLAND_NAME,        "201fbf47-ad3e-3fb9-18b1-de7221ad0ddb"}
        };
        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 品種 to uudi
        /// </summary>
        public static Dictionary<string, string> dicRiceVariety2Uuid =
            new Dictionary<string, string>{
            { "あいちのかおり", "7b59c3c8-a245-b6ed-2ddb-d9d35d48caf1" },
            { "あいちのかおり SBL", "cb5c5b81-45f7-4d6f-a65d-89f422c8e4f1" },
            { "あかりもち", "fc721bbb-ecc6-9309-718f-a2e37c3e068a" },
            { "あきさかり", "b370855b-f56c-f394-da37-3361e8b4feda" },
            { "あきたこまち", "18fddcb4-56ee-8fba-f943-75bb797cfafd" },
            { "あきだわら", "2c4ed815-67fd-ef49-e158-be1c32e06de2" },
            { "アキヒカリ", "e94d7874-fd5a-865b-37f7-5df292cb56e0" },
            { "あきほなみ", "fc395372-b904-43f1-1700-8670d5c6a316" },
            { "あきろまん", "c501e174-5f20-edd6-1c06-2f5edf108a3b" },
            { "アケボノ", "94aa8433-2bf2-10b8-dfd6-a91d2714e290" },
            { "あさひの夢", "3fe523bf-7eb4-3252-ba3f-6c0f2924dcc8" },
            { "あさゆき", "1261c88e-19c6-e4fb-dc11-ebffbc4215fc" },
            { "アネコモチ", "a73bd065-e14e-6d13-915f-87bc9c133d6f" },
            { "あぶくまもち", "028afc5e-f550-3d47-08d6-f5b0a5cca00d" },
            { "あやひめ", "5c669cc8-d3cc-c9b2-3bb5-e6d4f79b128a" },
            { "あゆみもち", "ae4e64bc-7524-7e5f-1d2c-df8251a8cba0" },
            { "いただき", "f4151155-1f2b-c203-d449-1c08f05e7eba" },
            { "いわてっこ", "37aa3f63-24b4-2974-3123-6a1c76a8c345" },
            { "いわともち", "a9b4f93d-2c97-2652-a68f-d09f2cc9a099" },
            { "うしゆたか", "17f49102-900b-8826-0f02-7f93cc3c5dfd" },
            { "えみだわら", "1cd2fbbe-4889-757d-e058-56cef20215e9" },
            { "えみまる", "a5e8f0eb-d289-a246-36c5-2a804d0f8c24" },
            { "えみゆたか", "2b912b05-b19f-6d97-5391-270760af7c41" },
            { "おいでまい", "29bb7082-1e56-cae8-1d3e-bd791aee76f6" },
            { "オオセト", "ed7d8fcd-d93a-94c6-361c-3e7a786ed55b" },
            { "おてんとそだち", "5e4d8c94-3bb0-8d48-459d-2a0cbf276be3" },
            { "おぼろづき", "bfa4b580-a3d6-c69c-713c-61f8d4e4aa1d" },
            { "カグヤモチ", "fe707dcf-4bad-1bdf-16da-200dd6e3f188" },
            { "カグラモチ", "63179c15-b6e6-1f02-ec44-dac2b12dc8e7" },
            { "かけはし", "e64ec30e-ec33-a48e-f9f3-7fe3095dc2e6" },
            { "きたあおば", "c9e2e699-06a1-27fb-ba9d-a22b2abf41cd" },
            { "きたくりん", "99689a72-291f-e3bf-61f9-9b4e97149462" },
            { "きたしずく", "741590e4-d2e8-83ed-84ac-bf1c7aae0117" },
            { "きたふくもち", "01ffc716-7b38-1dc3-73ab-c3dd0c440482" },
            { "きたゆきもち", "64bcda7b-5f9d-c094-37e4-5f46161f525f" },
            { "きぬのはだ", "59eb783c-5f9a-9f79-839c-fb3e12d5ff59" },
            { "きぬはなもち", "7d47f91d-fe9b-7dbd-7a7b-e746ffe2142e" },
            { "キヌヒカリ", "ad5bf4e3-4ab0-735d-7640-a5571c738b6e" },
            { "きぬむすめ", "1053596f-f81a-4644-0fdd-5f11d7e7378d" },
            { "きらら397", "c7b4179b-c6e2-5a40-298c-aab8dbd20003" },
            { "ぎんおとめ", "12753db4-4a37-97ad-53fb-29c367964ff3" },
            { "クスタマモチ", "a2ad0bd0-f944-17ef-7d77-0ed96af15317" },
            { "くまさんの輝き", "3536aa6a-ccc1-f4be-2707-e1af539488cb" },
            { "くまさんの力", "da89ac8e-80a7-65a3-46e4-43518e487f09" },
            { "クレナイモチ", "f0d5f5e0-7c44-209d-2c37-1e2635dbfbe9" },
            { "げんきまる", "4a5a5450-d4da-1b27-dec1-26fadd0e9f54" },
            { "こいおまち", "35abe878-472c-5033-f1eb-b0f63df8c0da" },
            { "こいもみじ", "66c79667-5c35-e493-f9e6-137729a5f380" },
            { "こがねもち", "500f156a-7e72-18c2-9968-d1044ce6f092" },
            { "ココノエモチ", "583c7f48-aa31-ddea-f4b2-233a10c99368" },
            { "こしいぶき", "c8e305b9-8ba8-d665-0765-b1e02bc10f59" },
            { "コシヒカリ", "77303811-2501-6240-3d87-8a8a6795c898" },
            { "コシヒカリBL", "dc30f830-1762-ad9b-9d16-7ce06efc6bb5" },
            { "コシヒカリつくばSD1号", "a091d950-1221-530d-f5be-069dfb7c290a" },
            { "こもちまる", "fe91c838-a396-6348-4560-9e5965350cd1" },
            { "こゆきもち", "e5d5406c-6350-da15-40fb-0c8614a9827c" },
            { "サイワイモチ", "0aeac091-e374-b0d8-facb-701ee97ac7e3" },
            { "さがの華", "bfdc237a-a12c-fd82-952e-2c904a63bca3" },
            { "さがびより", "c462988d-39f5-8089-1ece-f3d221bc6a5e" },
            { "サキホコレ", "03b7721e-b5f5-f315-6de0-deb67fe9cf93" },
            { "さけ武蔵", "aeb38332-9115-8af6-3450-7f2e77f648f7" },
            { "ササニシキ", "6d4315a3-099a-52fc-1145-fb03d59f67b6" },
            { "さつま絹もち", "e998c6c5-29a7-26e1-e7ed-eba720432922" },
            { "さつま雪もち", "591d0fb9-a976-f338-f3c1-26de98d334fb" },
            { "さとじまん", "1c253513-f062-eb5b-efde-1e901eca2386" },
            { "さとのつき", "78329712-22fa-e6ba-cfdb-9a96ac5aa196" },
            { "しずく媛", "dc0905e1-648b-44a0-930d-e9b4822b8b28" },
            { "そらゆき", "1114c6a1-0f33-4f50-360b-3a8f0bebc884" },
            { "そらゆたか", "6107d32a-835c-f309-c02b-ca5849f7e69c" },
            { "たかやまもち", "ac5605fa-7182-5177-cc2d-1774c9b009a5" },
            { "たきたて", "9047a8da-ae0d-d02c-afb4-24a4ebbaab85" },
            { "たちじょうぶ", "4dc3b49a-caa7-4eb1-e0f2-2e2ad8ae5a10" },
            { "たちすずか", "f7dc774a-892c-5345-f5bf-b8f0727dcbc0" },
            { "たちはるか", "3b65492a-b4e5-b797-3405-f037598e1a54" },
            { "たつこもち", "1619de48-2b4c-a618-6b66-04a25523f70f" },
            { "だて正夢", "e969f7b9-daad-0110-a58f-f41d235b25e1" },
            { "たまひめもち", "be698620-6611-48e6-050a-7f3c527982cf" },
            { "たわわっこ", "cca89bc7-3564-6994-4b60-cdf5cb54e70c" },
            { "タンチョウモチ", "613f5e30-3105-1c36-f004-0cdf0b830f64" },
            { "ちほみのり", "3e0548ed-8184-9fc7-f022-d3f621178edd" },
            { "ちゅらひかり", "aeab40b7-7c83-a8a7-5366-00ef667f2b33" },
            { "チヨニシキ", "db9f363a-4431-2d2e-fea1-73ca59fa65aa" },
            { "つがるロマン", "1b591c26-78b2-eb5f-5261-3606b7f7adea" },
            { "つきあかり", "7d277565-8c1c-8eb6-8dc6-13df838d29f0" },
            { "つきすずか", "35e37ac6-2579-fb39-7236-9f57831217a7" },
            { "つくばSD2号", "29a9395b-cadd-1b7d-f620-9682f3c845f8" },
            { "つぶぞろい", "d7c10a0e-df6c-4a2b-23e8-7795b5a8a649" },
            { "つぶみのり", "6333f17c-9ef0-a7ac-3ccd-31f577a789b6" },
            { "つやきらり", "1de3b8fc-b0a4-b995-3227-6ef5fa14ac3d" },
            { "つや姫", "330d258e-70b7-cec7-0c32-fd2c577374f4" },
            { "でわのもち", "62ea2a70-8846-e0fc-2b6a-467e96230e5b" },
            { "てんこもり", "79e5128a-c6f7-d219-9e19-1ba1ef2c0751" },
            { "てんたかく", "6a94c725-27ea-1786-9187-bf88d34f470a" },
            { "とちぎの星", "567f018e-c81e-6c1b-8b10-53d2c4acbf85" },
            { "どまんなか", "7a2d8cef-fc50-252c-a85c-e93b54c8e269" },
            { "とみちから", "ac1534f1-55f5-e0f3-dd21-f25d058708de" },
            { "トヨニシキ", "9a4ba7a7-8a21-1a26-0013-61e332708e0a" },
            { "とよめき", "7aa89d65-2d7e-023a-28d2-283536ef4ef9" },
            { "どんとこい", "45055a2c-2063-1e11-bcf7-a2e95f1ac591" },
            { "どんぴしゃり", "b4807b73-7d06-6307-fad7-998abddb8de6" },
            { "なすひかり", "a6312b71-3ec5-c8ab-ddba-89437e9d991a" },
            { "なついろ", "dafdce8d-7d66-c9df-8ae1-c6ff22e027fa" },
            { "なつほのか", "15e083a0-045e-e377-a008-e26c31928e74" },
            { "ななつぼし", "d739fa87-3c21-3f2c-5393-0b659590d49a" },
            { "にこまる", "2690e966-cb1d-94ad-deaa-d6556e3709c5" },
            { "にじのきらめき", "555b5fdb-8848-9b40-5999-428d4857d0b0" },
            { "ハイブリッドとうごう１号", "614776a6-9a03-f968-b95c-6a91227db790" },
            { "ハイブリッドとうごう２号", "3b141b59-ee9a-f2ae-df66-42436e3bdeff" },
            { "ハイブリッドとうごう３号", "f69bbb4a-a908-be05-7e4d-d23d920363ad" },
            { "ハイブリッドとうごう４号", "ef1a4131-9823-4970-b193-2e11361f3901" },
            { "はえぬき", "448ae00d-7ae9-eb83-3fe1-b1e3a53a2309" },
            { "はくちょうもち", "628413e0-7cff-3cc3-e92e-96edfd07dcfb" },
            { "ハクトモチ", "2c693cde-7695-b927-7a71-b4bd00a293c4" },
            { "ハツシモ", "d1b5ab45-44eb-8f11-75fb-0c8da9cd6aba" },
            { "ハツシモ岐阜SL", "da3c5fdd-25d7-d0bf-2027-514dd87eaf17" },
            { "ハナエチゼン", "5329961d-3885-4c1b-7813-77487b81dd0e" },
            { "はなかぐら", "3c47f2fc-cb95-52eb-0d3a-d9b81016d03f" },
            { "はりまもち", "1ab0f27b-9eff-e693-dc27-bc498eb4be14" },
            { "はるみ", "e6743dcf-a4ab-0b91-e19b-debd46ac9fce" },
            { "ひたち錦", "b17c9342-977d-d410-3580-82f1e64991bc" },
            { "ひだほまれ", "f7b4d869-00b8-c0fd-3e72-3bf477314e6d" },
            { "ヒデコモチ", "bc7f58f7-8009-b5b7-607b-261d3931ca41" },
            { "ひとごこち", "f9b31383-129d-bebe-35c8-7da7f265ecb8" },
            { "ひとめぼれ", "7f44f5b4-d1d4-6621-7c1c-269adb5b6619" },
            { "ヒノヒカリ", "4af9fce2-a19c-3335-43f7-ffede6b58819" },
            { "ひみこもち", "568cae45-363f-749f-6775-ccb948ccbd19" },
            { "ヒメノモチ", "5ebf4827-b9e0-b7a0-759a-9eb716b02b5d" },
            { "ひゃくまん穀", "2210cfc7-6bca-a394-1274-919fe7bbe361" },
            { "ヒヨクモチ", "0f7c7adf-cb3a-a175-23a6-0621f81d5d53" },
            { "ふくおこし", "d0635f1d-ea70-933b-a60b-7a6418a63cfb" },
            { "ふくひびき", "0f709470-3209-2d13-b538-df98f809d2a5" },
            { "ふさおとめ", "d7d04e5a-a25f-e04b-7610-89bbf52a8aaa" },
            { "ふさこがね", "900af6b4-d36b-cf5c-b727-b3e99aa8d20e" },
            { "ふさのもち", "f4ea257e-f0bb-d1a0-a7a8-03a10e333dfc" },
            { "ふっくりんこ", "83a3dbff-9c2a-ea10-6289-cfef3c449ff7" },
            { "べこあおば", "27818b3d-ca35-95f4-3791-1b6e686e8151" },
            { "べこごのみ", "dc5a9b87-27b7-6288-3e49-b566660a16ab" },
            { "ほしじるし", "a857af99-7629-4c73-4090-846cf1a5597f" },
            { "ほしのゆめ", "58eebc00-6fc8-a73a-1982-671d70a3f376" },
            { "ほしまる", "a335a57e-d7ea-8548-66a3-e2e19d8da954" },
            { "ほっかりん", "b20d31d7-299f-bbe2-f62d-aa671660b28f" },
            { "まいひめ", "ff22f3cc-0239-3c21-3572-fc5d9d5f238c" },
            { "まっしぐら", "28f1dc8a-e549-ad7c-6c66-02d9f6c8815f" },
            { "まなむすめ", "7aaf927b-56a6-cc85-5f80-93b027de45a1" },
            { "マンゲツモチ", "6fa5141f-f263-b579-b207-4e1da848d4ee" },
            { "まんぷくもち", "e275afba-dd43-bf14-4938-85f56d76afe1" },
            { "みえのえみ", "03da52c7-ba9c-4bae-cd80-62152b2d14d9" },
            { "みえのゆめ", "47f82823-8dc6-17c9-c395-3683f5e049b9" },
            { "ミコトモチ", "ccd07976-ebbb-28c3-dec9-bd38195abeb7" },
            { "みずかがみ", "988af65c-ac73-da10-d806-ffe08ab38a38" },
            { "みつひかり２００３", "1205acb4-7107-3e90-c0a9-01300270c4d4" },
            { "みつひかり２００５", "26648ffd-c951-623e-84f1-40b35a9ce5ab" },
            { "みなちから", "f7dea053-69bc-1ca0-04a6-8175b7a922eb" },
            { "みなゆたか", "a054867d-7a0e-2c88-f6f9-793f1bee4e75" },
            { "ミネアサヒ", "8405c48e-40ed-006d-23ee-9999329cdf06" },
            { "みやこがねもち", "b4b7c32e-b5b8-0b29-66e6-1f091930d131" },
            { "ミヤタマモチ", "51935b88-0bb4-cfbb-68cd-7cb47e56fc51" },
            { "ミルキークイーン", "71b4caa9-4d45-93ae-0ef6-6cd37a1d55fa" },
            { "ミルキーサマー", "99448894-0730-16ed-1055-03b7f0e13ed5" },
            { "み系358", "972525a1-5a32-8ffa-b032-1f4b72d66f31" },
            { "めんこいな", "4bac794f-ab36-e504-9047-178481fe33ec" },
            { "めんこもち", "4c5f967d-0aab-a570-ab59-44b88b21852e" },
            { "もちひかり", "7ac739fe-7ef3-65f2-24b4-43fc1cc26a7f" },
            { "モチミノリ", "1d449ba3-2722-6ca7-00b4-5fd55b319019" },
            { "もちむすめ", "5159e430-cee2-1d2c-34b9-f4bcc84c238a" },
            { "もち美人", "a3432d1f-90b9-28d5-9613-aad312f49c32" },
            { "モリモリモチ", "fef71729-6705-7a28-9c35-17df0dd96d37" },
            { "ヤシロモチ", "6b3e9268-0e9d-4c46-bf7a-b0bd77bc20b2" },
            { "やまだわら", "80c5d6bd-6e6a-74de-13ba-c816ad2dfb8a" },
            { "やまのしずく", "cd22a4dd-cf11-1b00-8bec-1369da9b6f4d" },
            { "ヤマフクモチ", "b2d4d7e4-80fa-f232-a6a1-0c679599d48d" },
            { "ゆがふもち", "5baf3f39-ec7b-ed4a-cfee-33a81d4d9725" },
            { "ゆきひかり", "d9163bf7-f60d-5345-9f59-8a7aa5eeff67" },
            { "ゆきむすび", "5ed776c1-879f-3ff5-be1d-4e0ff3a9c75e" },
            { "ゆきん子舞", "4fd00476-9965-fac7-e45a-4f9f4195ce94" },
            { "ゆみあずさ", "07a456d8-1892-939a-f042-5ae4be9d77fd" },
            { "ゆめおばこ", "a0831fe5-6c2e-a0d0-1c17-fd27ba58a4b2" },
            { "ユメコガネ", "94a2e4e5-ef8b-89ba-d4d8-567b52dc3fda" },
            { "ゆめしなの", "04d2f26f-b8ed-fae9-dce3-dc1aaaf0e8d0" },
            { "ゆめぴりか", "2bdc23f9-9a21-11d6-29c5-b7ec9dde9423" },
            { "ゆめみづほ", "b303f3df-717c-b884-8050-88f89c653fc6" },
            { "らいちょうもち", "79ab9e6c-0ebb-086e-6056-478333d41b73" },
            { "レイホウ", "9d5d4de2-0b53-547e-142b-b97074888ff6" },
            { "レーク６５", "9f7373b9-47f4-ba81-d33d-84753df39382" },
            { "わたぼうし", "eb498f65-eec1-ced3-0c36-b0e19f6561fc" },
            { "愛のゆめ", "21338a45-8918-944c-fb40-d3f49ea76913" },
            { "愛山", "e120665e-0f8f-9647-383c-f769d1a1657a" },
            { "葵美人", "d326c27f-15e8-c0d4-7f19-1fcd80829a50" },
            { "旭糯", "453fa8e9-827e-4827-feca-e8b915af8664" },
            { "越の雫", "97b0dc85-c3eb-a747-c321-328db13ed88e" },
            { "越淡麗", "dbb7f635-ae3b-3dc1-f43d-78717d9ab59a" },
            { "黄金錦", "a31ed188-87d1-a443-b927-d11a6c82812a" },
            { "華錦", "80e864ef-87f3-5205-5720-b3ed142bb34f" },
            { "華吹雪", "b9f63e78-15af-582c-e630-6f5f24514e82" },
            { "華想い", "c62a660c-155e-646b-6ba0-e5d8bba052be" },
            { "改良雄町", "0b08d85b-0996-c8fc-eef3-34366b9c355b" },
            { "楽風舞", "e00d2a63-b385-89ac-9c7b-a824c5ebd5b7" },
            { "喜寿糯", "4c88a61e-4030-56e7-3485-4c141d0e003b" },
            { "玉栄", "143ee2c3-b4b3-9461-739f-ba830caeb87f" },
            { "金のいぶき", "ef85a2a1-3d3e-d851-4b5f-7bd73951b9a9" },
            { "金色の風", "631c9486-dba2-5292-51bc-6b091562d84e" },
            { "金紋錦", "f7f62f34-1ad5-058e-2c72-c8095001831e" },
            { "吟ぎんが", "d710075d-ef84-14e5-1bf8-ef669b08592c" },
            { "吟の夢", "b2f672cd-7681-33bd-8354-a23dda4c8853" },
            { "吟吹雪", "aa01edaf-968d-ec55-3ff4-08f2a3dbf208" },
            { "吟風", "7c3a6464-7509-c858-dba8-d8d72d3c0a41" },
            { "銀河のしずく", "a7311207-dd52-adcf-2dcd-2e5d4ccdcac9" },
            { "群馬糯５号", "7d1af70f-2031-4040-cb51-87d717b2b153" },
            { "恵糯", "a0b5fb6c-6818-1a58-e15e-64586fb37a38" },
            { "結の香", "ec46075e-c755-99c0-a5b0-580c953dc57e" },
            { "結びの神", "5e77b01c-367d-4245-c039-f752da063cf1" },
            { "元気つくし", "ecfd36b4-5ff4-9b58-07b6-7cc3835b97db" },
            { "五百川", "6ff7135d-619a-d58c-f3f8-62d5e7781149" },
            { "五百万石", "47554ebf-9453-4685-c590-b8ed5fa8ffaa" },
            { "広系酒44号", "5c274abd-6309-d908-ddda-8708d5883c2e" },
            { "広系酒45号", "24555028-f1e0-84fb-241c-cabc9f4d6690" },
            { "佐香錦", "7ec591ee-71c3-8604-b594-bc7b9aadd647" },
            { "彩のかがやき", "dcfcfd25-3c11-9b48-1c88-2e78e8fe7f1f" },
            { "彩のきずな", "6ed88122-b655-c69d-f949-49f12cd2092a" },
            { "山形９５号", "8613a335-e457-c8c7-bdd0-0a37c032a376" },
            { "山形糯１２８号", "6d10d3f0-6f33-faa9-4e79-e6591d91b3a5" },
            { "山田錦", "f59b6004-beee-10c1-60a4-dfe8de961fa9" },
            { "滋賀羽二重糯", "d07b200e-6549-3f4c-ddfe-ca76c750d5b0" },
            { "式部糯", "2bf39409-0969-4785-a752-13fd41f1c237" },
            { "若水", "0b059648-5fa9-69c0-05c2-eb5fff84df35" },
            { "秋のきらめき", "e746d90a-c4da-d32c-1b86-93b84b99a64e" },
            { "秋はるか", "4d5aec3b-3b7f-6eb7-0fb6-4d9305f89d4c" },
            { "秋田酒こまち", "fceaed48-a11e-78c5-1a2b-abacc43d1349" },
            { "十五夜糯", "74d46a7c-a4de-618f-6d2b-35dc063cf74d" },
            { "出羽きらり", "657f695b-cdd0-2ff2-68dd-3c8ca80e2ebf" },
            { "出羽の里", "a697a49d-aead-992a-30ff-d6ad03fcaa6a" },
            { "出羽燦々", "1ef0d54c-ad3a-831a-8d3b-1d6e48fb3df7" },
            { "笑みたわわ", "263ad5b9-9845-0a9e-53bd-3b96ce06a91e" },
            { "新羽二重糯", "1c2bcadf-506f-2ee0-9b7e-fceffb797dbb" },
            { "新大正糯", "da484f78-8459-ad09-633e-773ce664d680" },
            { "新之助", "1a954ed5-75cb-501d-2563-cd53bace8681" },
            { "森のくまさん", "c777c90e-196f-b812-be0e-b3747e111b1e" },
            { "神の穂", "74ee712d-2545-74fe-2113-234fd7c13015" },
            { "西都の雫", "8228e6d9-db49-7f0d-2fe2-838133ceb40d" },
            { "青天の霹靂", "3a5ec5a5-49d3-9a06-1c32-d05794fbb93b" },
            { "石川酒５２号", "453fee31-d1ec-baaf-a9e4-63b00db7eb9b" },
            { "石川糯２４号", "a44ae770-7b1c-68dd-12e7-f9941a1fae8b" },
            { "雪若丸", "291718b9-b44f-e679-b004-a6dd8b827a22" },
            { "雪女神", "16bb9efa-fecf-c1d4-dfb3-fd77e5cd0e9b" },
            { "千本錦", "dded8503-2400-b8e6-3b79-2a4d9baca466" },
            { "蔵の華", "634131a9-b363-bad6-92eb-97d49eceab63" },
            { "大地の星", "a2bb2882-cc26-9c01-7cc8-b3d770e990a6" },
            { "淡雪こまち", "06843845-4b4e-760a-71ca-7e01842c384b" },
            { "中生新千本", "c227a16d-13bd-1c35-f525-403219e3e312" },
            { "朝紫", "10fb985e-51c2-d7b3-054e-d3c5cb3f846f" },
            { "朝日", "2dee4799-e936-032b-0b27-6d114f83cc44" },
            { "天のつぶ", "7e8d9f4c-7aee-6874-a000-07651a2ba6df" },
            { "土佐麗", "a8377237-2205-89cf-1308-77997166b565" },
            { "東北１９４号", "3bfef870-2fa2-7bcf-de33-be58eb63b1db" },
            { "南国そだち", "b3b3a260-5f4e-e96b-5058-d13f6a0bdf06" },
            { "日本晴", "6a85bd92-0960-db51-9ab3-fe7ebec08c5c" },
            { "白山もち", "e26d6540-9973-e4d8-5af5-199e3a62c1ef" },
            { "八反３５号", "4b32aa4c-10f2-134f-e7e2-3a96c4d45be3" },
            { "八反錦１号", "64b3649e-fd1c-adcc-cec7-c0346244193c" },
            { "美山錦", "5bbf942f-d156-512b-1869-81967e55d5f9" },
            { "百万石乃白", "b9b2f079-c08b-be28-c41c-9eb3f8d55136" },
            { "富の香", "bef13e4f-401b-a1b3-1e9f-1ed2b6f76a42" },
            { "舞風", "281e7474-4d9c-4a9c-22b0-4bc1b9cb0ce1" },
            { "風さやか", "0fe9f5ab-7b13-612b-3354-de7fe84c727f" },
            { "風の子もち", "ea9dd72a-1da5-b21b-fb38-5134588cfcde" },
            { "福島酒５０号", "8c76680c-9097-5044-f036-df5f3cfbbf1b" },
            { "峰の雪もち", "9fe1dd37-6c28-67fb-916a-77a752a67512" },
            { "北陸193号", "72aac933-0817-84d4-cb50-45795586800f" },
            { "夢あおば", "22c2cbe9-a88b-4634-09c8-bd83e412d1ff" },
            { "夢しずく", "ade71362-7bde-eeae-1ebe-df1be58a7b82" },
            { "夢つくし", "7033fa3c-dbc4-8c1c-bf5a-d5d61a3aa526" },
            { "夢の香", "3ec57023-6062-fd3b-0279-be872cd709eb" },
            { "夢一献", "93f8d767-4545-488e-6eda-49d1122ec887" },
            { "夢吟香", "20539191-04e0-1089-8f17-7fc8d084dcde" },
            { "夢山水", "61c410c9-4583-16a8-96a8-9c2e24cceb82" },
            { "雄山錦", "56d42399-0cb7-5435-cabd-b16e7fc0968c" },
            { "雄町", "d5d02256-e0d6-0d50-3832-2069336e143e" },
            { "誉富士", "4478db81-d663-1345-2cf3-de158d98f505" },
            { "里のゆき", "ca20af46-04fc-b91a-b1e8-b81644e5df0e" },
            { "里山のつぶ", "50b02e8a-378b-c831-86f9-5873aa0750fb" },
            { "粒すけ", "1adedefb-e80d-71da-da8a-057c6b3e3380" },
            { "恋の予感", "eb7f150d-9764-eef7-d5a6-54416d5f41b3" },
            { "恋初めし", "2fb8d528-932c-3edd-cccf-7a076dd3793a" },
            { "露葉風", "b961cc61-08da-bd0c-c75d-9385fc0cb4fb" },
            { "和みリゾット", "5af20e52-7e7f-d1db-ab85-01f9d186935e" },
            { "彗星", "9d3650a9-c3cc-6280-d8b5-6a8723dbdf30" }
                };

        /// <summary>
        /// Soy variety name to uuid. The static constructor stores this same instance under
        /// SOY_NAME in dicCrop2VarietyUuidDic and copies its keys into dicDDLVariety. Lookups are
        /// exact and ordinal: the indexer throws KeyNotFoundException for a name that differs by
        /// one character or width, and TryGetValue returns false instead. The field is not
        /// readonly, so assigning a new dictionary to it later does not change the reference
        /// already held in dicCrop2VarietyUuidDic.
        /// </summary>
        public static Dictionary<string, string> dicSoyVariety2Uuid =
            new Dictionary<string, string>{
            { "アキシロメ", "434acfe0-288e-be66-85e4-ec784efd3825" },
            { "あきたみどり", "fc06ace4-a251-cca3-036a-e2efbc2c6ed5" },
            { "あきまろ", "93409e2f-29bb-f680-739b-e64b6bb94e95" },
            { "あきみやび", "fb45e04b-8e46-7707-a15f-f9d92245b29e" },
            { "アサミドリ", "a233b356-e656-1058-e528-c4904819638b" },
            { "あやこがね", "42743716-9573-564f-c47d-1563e1fe209e" },
            { "あやみどり", "56afdb9e-1a96-45f4-9a28-ab6bf2cc88bc" },
            { "いわいくろ", "05c5e8ea-f76f-a72b-9b2a-4aa488fa790b" },
            { "エルスター", "67cd7fab-b828-8020-bf0c-b014892b7438" },
            { "エンレイ", "cb5c7ded-4584-7e3a-db43-e39a89a7b6c7" },
            { "えんれいのそら", "7bcafad6-5d0f-b98a-2498-080c960b0625" },
            { "おおすず", "dfd4518e-a48c-5336-64f2-81fe2fd1f11a" },
            { "オオツル", "08a282df-a157-3e86-1176-49cfe929b382" },
            { "オクシロメ", "08397087-fb5f-c036-b7f1-8e01e872f27c" },
            { "カリカチ", "4787e1fd-6ef0-4a4c-a9e5-686fb03f2c07" },
            { "キタムスメ", "58f686b5-92b2-4ff1-f182-eb9acf8cce66" },
            { "きぬさやか", "fea1683e-cd01-809b-f65e-b5b054db45bc" },
            { "キヨミドリ", "4a216471-b1ae-6947-4d57-ce2e5bff054e" },
            { "ギンレイ", "a8640956-c3ee-2d49-e05e-c6f52fbd91ca" },
            { "くろこじろう", "4416a2fa-b315-523f-a032-fa942fdb7dc9" },
            { "くろさやか", "960161e9-a2c9-0121-751c-4593bf922d8f" },
            { "クロダマル", "2d4569e0-840b-339f-7c12-f10e7647dd2a" },
            { "こがねさやか", "368a96ce-2052-c4cd-468f-5050d60be47b" },
            { "コスズ", "6183ee5c-9065-b398-ba20-6769136ea773" },
            { "ことゆたか", "f58ef668-5513-43f3-f898-68d50ba759c3" },
            { "ことゆたかA1号", "16a063c2-ee7e-3b10-81ec-36300670b229" },
            { "サチユタカ", "2628c26e-2887-071e-c729-c79ca15945b7" },
            { "サチユタカA1号", "3e879dde-d0e5-5ef6-f74d-fdc28efed09d" },
            { "シュウリュウ", "201b3427-9a3d-3c63-94b9-5c6f736af661" },
            { "シュウレイ", "a2e5f54c-ef98-8888-63d9-cd6eebdb913c" },
            { "シロセンナリ", "80d23a4b-4239-8e61-fcc4-15dd124733aa" },
            { "すずおとめ", "153c2038-0102-bf3c-bc3f-438856671ada" },
            { "すずかおり", "7f3ad542-428a-0d1c-a67e-a6ea63263f50" },
            { "スズカリ", "e29cf845-cf77-b096-b155-0b9a0062b6f7" },
            { "すずかれん", "f1b9cce7-7dd2-d1de-b56d-cde2fb07c968" },
            { "すずこがね", "f92bdee6-c681-086b-38b1-14ab93cb33f1" },
            { "すずこまち", "d5547bd4-82e6-2ac9-dc6c-95985177dc28" },
            { "すずさやか", "1fc21b62-b0da-9d18-a0c4-a8bdf6085059" },
            { "すずほのか", "83790f36-0897-35a3-9d1b-a66aea064637" },
            { "すずほまれ", "b8fbf362-fc21-a2eb-8109-40eb4e6b3571" },
            { "スズマル", "d6040de0-7ae9-d2f6-4ffa-18d8b3c9f5cc" },
            { "スズマルR", "eb3236d0-1dc2-b2b8-2167-70a793dc362a" },
            { "スズユタカ", "a674e828-c193-f3fe-8d48-8a6895172c7c" },
            { "すずろまん", "3556fa0b-2f66-0cd5-3f92-246ae8c5b583" },
            { "タチナガハ", "cdd1235a-1aed-1cc2-57a0-f73b27f8f45a" },
            { "タチユタカ", "c8a9aa5c-f938-3c9e-4635-be55161d3388" },
            { "たつまろ", "b2d3d043-d1f3-202f-fb62-85b7bc760707" },
            { "たまうらら", "ab341c11-97f0-a6e3-a304-d8a8b85d5090" },
            { "タマフクラ", "00bfc3f8-a840-7b99-f8f3-5a694e1d0f11" },
            { "タマホマレ", "149c8daf-bc1a-6319-42bd-112e19d0eef0" },
            { "タンレイ", "e93573a0-8222-7ad2-b03c-ee939367445a" },
            { "ちくしB5号", "82b09da2-654e-8974-6ec0-00c75f6fbe75" },
            { "つぶほまれ", "e8a8acf6-6b21-9ac6-26fa-d1a5ae728940" },
            { "つやほまれ", "7e522b8f-6526-df9e-d3df-187e5935cf9f" },
            { "ツルムスメ", "16deb6e0-8751-554d-12c6-1149b415650a" },
            { "トカチクロ", "c52a2d6c-d754-d8d1-ddd8-c6e3ca4a9593" },
            { "トモユタカ", "e7d2abdd-7fc7-5318-8890-0939c4166096" },
            { "トヨコマチ", "81a9879c-9081-fea4-836c-d38e75a53d10" },
            { "トヨシロメ", "de1e5dd1-37d8-d8a9-70f7-1ba042cc5a48" },
            { "トヨハルカ", "9333bbe6-af57-1723-c757-75627b3fed88" },
            { "トヨホマレ", "768be849-bfbd-c292-e3dd-48060bb620a0" },
            { "とよまどか", "ac62b1d2-ab8d-b4dd-469e-ef8bc58d351d" },
            { "とよみづき", "96a65b05-6653-e7d0-a264-ba069c6616f4" },
            { "トヨムスメ", "352e3ce1-d074-af0d-0bea-084620f2db2f" },
            { "ナカセンナリ", "1c26d22e-43f8-cdae-6316-605092172955" },
            { "ななほまれ", "52fa8e01-707c-0241-0e1e-a3e20e16be65" },
            { "ナンブシロメ", "6ef00fd2-b50d-3c86-763e-68f8a8dd6d6e" },
            { "はたむすめ", "a3134ef1-ad7b-96e0-9c3e-fae8d75b3686" },
            { "ハタユタカ", "8889f79b-38c2-26ba-8496-d7ee8132c14f" },
            { "はつさやか", "fad37386-e2fc-481b-2138-2abb885b5264" },
            { "はつながは", "a44fae62-c89f-78ad-f094-23aa9cd07032" },
            { "ハヤヒカリ", "1b270ed1-4e16-b788-e1b6-e5497b9a89b4" },
            { "ヒュウガ", "191f935f-c864-c042-a0c3-8a6e7146fd55" },
            { "ふくあかね", "7a00c5ba-49c2-7716-9f28-9fcffbfd132d" },
            { "ふくいぶき", "8ce5200c-4f49-7e4f-4890-145439e0f8dc" },
            { "フクハヤテ", "e7db164d-fa75-584c-25be-170549378729" },
            { "フクミノリ", "d256218c-2a23-983b-854f-eedfb9745201" },
            { "フクユタカ", "6bed879f-ea1f-2f44-3084-5b0538fad4e4" },
            { "フクユタカA1号", "95fa643c-dccb-b0b0-7c69-9d169ff74a92" },
            { "ミヤギシロメ", "e1d73a9b-d4e5-8e70-994e-c015f669b03e" },
            { "むらゆたか", "0e69fa23-7cd5-fe77-f7ec-0bc2035157f4" },
            { "ユウヅル", "e54a8c03-e508-5cd6-4a43-f704dec3534d" },
            { "ユキシズカ", "c3235423-af7b-923d-ea77-aeb2a9ddf827" },
            { "ゆきぴりか", "210358e2-e762-cea0-a922-037d10230096" },
            { "ユキホマレ", "eada8102-b8d2-3729-216e-e5c27d2fbb7d" },
            { "ユキホマレR", "72efd27a-bdb9-a397-d2ff-ef5837515e3d" },
            { "ゆめのつる", "6ded34de-8b37-a7f9-dcb3-7526cc793c36" },
            { "ゆめみのり", "baa88d55-a04f-9131-bafd-019812bc81d1" },
            { "ライデン", "b4ee39e7-a6e0-18b9-5600-a65add00862f" },
            { "リュウホウ", "71653a06-8402-dda8-23f4-3db482d9dfcc" },
            { "音更大袖", "a0feb839-5caf-918c-0bf2-2e55563f2961" },
            { "吉岡大粒", "3f12441c-61d5-a52b-b1df-217a5f8f5c1b" },
            { "京白丹波", "cc0747e1-da28-6c75-c6e6-3c35e26ff6d6" },
            { "玉大黒", "8bc96a7c-8af8-802d-7f56-91b9db005e73" },
            { "行田在来", "b87cea54-671d-be29-401b-014c5243e3ad" },
            { "黒丸くん", "ba5a94ad-6f81-151b-a658-044ce1461627" },
            { "黒大豆小粒", "808f3f54-9fa7-32b8-2a13-120227c5f6cf" },
            { "佐大H01号", "9a05002e-b6fd-8ffe-6bdc-4a097483a073" },
            { "秋試緑１号", "75bb44fd-7340-090d-28e8-92c07de578b4" },
            { "信濃青豆", "865a21a7-d133-78a8-af09-abbf52ac6d1d" },
            { "信濃早生黒", "ff3874d8-edec-ce2b-7f65-49730e0b39df" },
            { "新丹波黒", "7d9a6627-eebc-ce7c-6da2-d166d8eaa785" },
            { "星のめぐみ", "44266536-bd87-07fe-d6dc-37e4749df60d" },
            { "青丸くん", "901ec25e-721b-a319-be58-3faae547b696" },
            { "青目大豆", "6529ee61-314a-0f39-ae79-582360cfe3cf" },
            { "早生緑", "7cf1088d-fd31-5fe2-0515-359cbc78d170" },
            { "大袖の舞", "c153f0e8-3b90-fb90-f77d-950f7fb36a34" },
            { "丹波黒", "6585a53b-b516-0dc3-ca2b-316888c46cca" },
            { "中生光黒", "f742c193-792a-d9dd-f449-12867c27103f" },
            { "中鉄砲", "d86e5458-85b1-fddc-7001-71238ef9e33c" },
            { "納豆小粒", "00aabdf4-e5d3-65ee-d7ed-077d3e8a721a" },
            { "白光", "8e0abc7a-0935-fc4c-6424-533ed2fff017" },
            { "晩生光黒", "c277e5ac-8bdd-aeac-7137-490516367793" },
            { "夢さよう", "e0b1b26a-f900-4387-d195-e7ad2b4c6b20" },
            { "里のほほえみ", "fc10dfe5-29a6-8ce1-179d-6dc584068660" },
            { "鈴の音", "da9daa32-8525-8104-1dcf-5eb0b06b4988" }
        };

        /// <summary>
        /// Dry bean variety name to uuid; its sixteen keys become the DRYBEANS_NAME list in
        /// dicDDLVariety. The trailing comma after the last pair is legal in a C# collection
        /// initializer and adds no entry.
        /// </summary>
        public static Dictionary<string, string> dicDryBeansVariety2Uuid =
            new Dictionary<string, string>{
            { "かちどき", "a01751f7-5a5a-2a0a-991f-0e149f8a4f9a" },
            { "きたロッソ", "392b0823-dcea-4736-9b8f-a2fba23a61e2" },
            { "絹てぼう", "653d18ba-dd8d-f982-a7e2-58f3e379e2d2" },
            { "秋晴れ", "6db20e56-da18-c59a-4fb0-086a73991d6f" },
            { "雪手亡", "0e82f77e-ac13-5d6e-9d0d-2ece5c8bee0d" },
            { "大正金時", "1b7049c0-14bf-8b16-56db-36b89b0ea3f4" },
            { "大福", "e664b933-019b-eed2-9f21-c33a14d48ea9" },
            { "洞爺大福", "1bee53af-5256-d815-f695-ef528d080c63" },
            { "姫手亡", "bd88c9d8-2da9-1e8b-6e2d-694ec7b3378e" },
            { "福うずら", "3b906479-1009-6c19-0f70-1b13cef6f4e1" },
            { "福虎豆", "2017d9a2-35b7-0bde-bae4-340bf2d8425b" },
            { "福寿金時", "e8adca3d-8fd6-032d-64c0-0fea93891b39" },
            { "福勝", "4d3c7caa-6e7f-2a4d-7f3e-b40827563a60" },
            { "福白金時", "bcdc0c82-d975-3e8c-2790-63f252d5af92" },
            { "福良金時", "bbe8e135-f57c-149a-0697-84f69dc0f74f" },
            { "北海金時", "abb9a282-6827-2b75-e8b2-a2e9e365e260" },
            };

        /// <summary>
        /// Cabbage variety name to uuid. Keys mix ASCII codes ("C-117", "SK3-326"), full-width
        /// digits ("YR８８６") and kanji names. Because the ordinal comparer is used, "YR886" typed
        /// with ASCII digits does not match. Ordinary Add semantics apply: a second "YR..." line
        /// with an existing key would throw during type initialization.
        /// </summary>
        public static Dictionary<string, string> dicCabbageVariety2Uuid = new Dictionary<string, string>
            {
            {"BCR龍月", "3e6c418d-712c-fff1-0f54-2cf84858d76c" },
            {"C-117", "9b6f18a6-6cdb-a32d-4d4e-ec01385aceb5" },
            {"CTみかさ", "a923e596-f5bf-db3a-8d9d-1bd5ac65ebfb" },
            {"F1翠青", "d6380d9f-c6d7-5f15-b012-0b10af184709" },
            {"KE-739", "eb5b9f84-83bc-fe28-1f8a-3e51bbdc7cec" },
            {"N-393", "4f046a33-fd72-649f-6f56-87f35ca19649" },
            {"SE", "e626869d-62c4-f1ff-5954-21ef6ca76cbf" },
            {"SK3-326", "dac07f1e-2f14-4ca6-8665-c03774ea373c" },
            {"T.N.Y 若隅３号", "78e9caa9-6fc9-dde6-44d4-8474a3d3b853" },
            {"T532", "8a7a2fd1-74b0-a157-99bf-c86eeb53a0a6" },
            {"TCA422", "3b495e11-3286-92d8-165a-355f142cb33c" },
            {"YCRふゆいろ", "d728c2c3-0f16-cbfe-adb3-ab1b19eea040" },
            {"YR８８６", "30aaa66f-75c4-1ec8-a1c3-8e487cbf8325" },
            {"YR８８８", "e0a4ea95-658a-fa62-9a2e-66b6e96a6d3a" },
            {"YRSE", "b7d4b8dc-ddb2-8103-5723-121dc6690c69" },
            {"YRしぶき", "9edea408-180c-f954-b4bf-009b6ae906c2" },
            {"YRしぶき２号", "26be0cfc-7905-b544-7a41-a0c5604be6ff" },
            {"YRたかみね", "6c317534-74c8-231e-be97-a6e31a2185f6" },
            {"YRなごみ", "ae33ed2c-b2d5-d6e1-a313-aa44e21c9b3c" },
            {"YRはな岬", "b65898d8-b4ae-1961-3540-8f8c4f5c1291" },
            {"YRはるみち", "c6b60850-1589-c311-76a6-82f92e8a0891" },
            {"YR夏晴", "71be156e-ea07-9f56-bacd-0612e95ddb14" },
            {"YR楽山", "556f5954-347b-2927-db7a-b64f045c6622" },
            {"YR銀次郎", "58b6ac44-ce89-9fbe-088f-6f98d52424c4" },
            {"YR彩藍", "144284f4-c582-162c-aab9-79d8e3e1d1f6" },
            {"YR春いろ", "5c669f41-e856-bd91-a9b6-e70995e14d9f" },
            {"YR春空", "03ba709e-bb69-6fd0-d577-c481e65040b2" },
            {"YR春系３０５号", "56486a62-88f7-8607-f681-fb33189dd227" },
            {"YR晴信", "de78b229-e9c6-526d-c87b-a28f1883d957" },
            {"YR太陽", "0f2ee104-3f27-17db-b2d4-b863cfdd85da" },
            {"YR泰山", "30a5e007-d5c3-f7ca-ce04-87b2a1423b55" },
            {"YR天空", "497c7e2f-c4d2-48b1-aa81-5e9c59fe8cfc" },
            {"YR冬勝利", "b76ed365-8131-a5db-187e-6fb3c5150410" },
            {"YR福春", "af99a5c5-a941-d18a-dcfe-d6b659193d51" },
            {"YR万代", "242ec571-0671-6333-473c-b9baf70f0ca4" },
            {"YR藍宝", "819f021f-f94b-0842-ff9a-61aca563b590" },
            {"アーリータイム", "94923028-7e56-fe74-6369-5c0f70427b49" },
            {"アーリーボール", "f5a5a697-880b-86cf-3021-8a33d5ff9564" },
            {"あさしお", "5667808b-b761-52f7-8bdb-2e35e7f96123" },
            {"あまだま", "7de717b8-9661-0a1a-7673-d5f0dbf14b3c" },
            {"いそかぜ", "614c224d-15a8-de1f-ae60-efa0a2301fc7" },
            {"いろどり", "b097c343-75ce-52f4-d95e-f18b8f3f64b9" },
            {"エックスボール", "c9aadc93-bf86-f33c-c0a5-3c639996f670" },
            {"おきな", "d254f072-4739-0f47-5485-5032519cab7a" },
            {"がいな", "eed4859d-9b53-5738-fe43-e5abe285591f" },
            {"かおるだま", "ac8eab58-05c5-7137-6956-9b0ffb415b85" },
            {"かんなみ", "39fdf760-60a7-f7c7-00fd-f199fc753bc0" },
            {"かんろく", "92c61ff2-7dd3-80d1-4beb-6738f04b175a" },
            {"きよな", "068fc4f9-4869-f22e-cddd-f3356ba2de62" },
            {"グリーンキッド", "22ca24e3-6dd1-0eb4-59b6-15c07adfcf37" },
            {"グリーンボール", "ca625c15-051b-50fa-0f4f-0dcaa0db0275" },
            {"こうな", "1bb60dfe-54e9-6bd9-f15c-9364fd77b7dd" },
            {"コーラス", "0486e348-43fa-b8a5-ae4c-f5eac3ea57f6" },
            {"ゴールド福春", "7a428aaf-1f6b-b4af-d597-d7082e495d78" },
            {"このみ姫", "3938a8f2-f8c0-0d74-3b4b-b89a9873fa54" },
            {"さきがけ", "d80ab9d0-9f3f-24ea-6820-9a5b89669e6b" },
            {"さつき女王", "2e32155e-dbc1-b53f-37bd-c588cf16efc7" },
            {"サボイエースSP", "44df907b-15f7-7af6-a6d3-fb41108d68b8" },
            {"しおさい２号", "3068fefe-54a1-1f1d-3e8f-3dc103f70eb4" },
            {"しずはま１号", "e714ee11-6332-6021-2b42-849043ea1530" },
            {"しずはま２号", "8f19fa0a-a23f-e72e-fac2-4ccfdd4d2ac8" },
            {"ジャンヌ", "7271ac92-94a3-30a7-5aa0-3dce298e0bd2" },
            {"しゅうと", "3999dc3a-2a79-629f-b734-ac92841c3f03" },
            {"しわす", "26466dad-dd77-78a7-4f20-be9a04f7843d" },
            {"そらと", "355eb72d-a73d-a1c5-73cb-63bdeeebfde5" },
            {"ときめき", "6013a74e-dab8-c486-5f7c-faacb2d2e849" },
            {"ないと", "d664f9fb-d74d-83d2-8d94-38755d6e2408" },
            {"なみかぜ", "56d001f5-11c9-4e29-64e3-cbe17343159d" },
            {"ニューボール", "78db634e-38d5-d9f2-395f-f5c3e9aa1bde" },
            {"ネオルビー", "57daca98-09a2-0802-f6aa-d5df37b015a5" },
            {"ハナカブラ", "c73adf9e-cf86-77d0-79b3-31c40ffafbb1" },
            {"はるなぎエース", "fc33411c-0b04-a67a-e071-1b433759d055" },
            {"はるね", "aeb4a035-7ac6-313f-f8c4-78729656be0a" },
            {"パワールビー", "462cc596-b178-5ed2-059c-faa6e3f21075" },
            {"ひなの", "bbffa7f6-fbd9-41c0-a93f-85dc95a4f7b3" },
            {"ふうりん", "ed6b1090-dcc7-5f5f-a660-00dc90d57179" },
            {"みくに", "60839541-5b51-1904-a17e-2151f7ef97b8" },
            {"みさき", "5376273c-d48d-39a1-fcd8-bf26478ed909" },
            {"みずくぐり", "aeaaf114-ed51-d02d-f7c4-60212b535721" },
            {"みつき", "64d7baa9-c239-31c7-b9c4-6e483dc212d4" },
            {"みねふく", "63f77688-7a96-0781-0703-6873a495530f" },
            {"みやこみどり", "d305b69e-2e9f-8b21-caff-bd6ecda28a75" },
            {"ゆいな", "2967f049-5bd3-550d-39d1-dc94377671db" },
            {"ゆずな", "407ee412-a8bf-2e61-f41f-f22e4cc1bbd6" },
            {"ユニコーン", "bca9a980-729d-e2af-e9a3-10bdedbd548a" },
            {"よしき", "2f2caa06-c1d0-6f43-2720-71e8f0fec5ee" },
            {"りくよう", "78e658c8-da17-3840-6d2d-bcf8fa8646cd" },
            {"ルビーボールSP", "aa1034ca-121b-0fbe-3f7e-f1df3a21e8bc" },
            {"レッドルーキー", "eee95662-b344-4955-4338-03e4a300ed80" },
            {"レンヌ", "9bd9e99a-66c5-c937-c81c-b902c99bd020" },
            {"愛輝", "369d6b41-5c64-1358-8620-7919dc1bf85c" },
            {"一号", "f4aef979-d8b6-05c9-ae95-2d0860475b42" },
            {"一陽", "ca95ddca-bee5-3116-b01f-ee24d53b60b2" },
            {"永徳", "be23227e-8920-626b-22b3-6dedaf14c4c1" },
            {"円楽", "0ef62319-2197-0b8e-b18a-2a1976376efb" },
            {"花かぐら", "34fb965d-5df6-8967-4ce1-6e0a191a8f12" },
            {"改良愛輝", "1bbc13c0-fbb0-8024-13ae-5c374181e620" },
            {"岳陽", "b3fa4574-f580-9317-3982-75485b0bbd2b" },
            {"寒太鼓", "5e370433-65ca-effe-f556-337f6c1bd467" },
            {"輝吉", "68c7f630-65b0-4f84-6187-61b5b9ef9fa7" },
            {"輝風", "5714d376-20c9-b96b-5fb3-c86f2e1d01cc" },
            {"輝岬", "4d17e5dc-9493-9b0b-92e9-094877e80126" },
            {"強力まどか", "6c998e05-42f0-424f-9a00-eefa94fd290f" },
            {"玉五郎", "ee4832b2-c419-b3ac-d236-2fcef62d1f9f" },
            {"錦恋", "6786eb90-7c10-fe55-d997-708824f915e4" },
            {"金瑛", "20c61b88-3fa0-6d87-2335-e80ca8122b04" },
            {"金系２０１EX", "9cfa869d-37b0-a027-504f-0f564aec9320" },
            {"金系２０１号", "7e870ce1-a976-d885-5071-a7154e0796ed" },
            {"金春", "2e7ec83c-cd8a-d2f6-9431-ebacd6972a46" },
            {"迎春", "d6041873-9921-a94f-1d5d-8e722670eb75" },
            {"湖月", "ee2f45bc-77ce-7c08-fac0-0647380b0f66" },
            {"湖月ＳＰ", "071b6f99-ea35-2324-ffc1-7fd120fb9541" },
            {"湖水", "8a9b600a-aa94-c2e3-e47f-c5ac81782782" },
            {"光彩", "4917534a-b2a3-632a-2e0e-05582ab8d197" },
            {"彩ひかり", "88fe14c1-b9b4-bf2d-534c-7073f13b8e0d" },
            {"彩音", "93c50e04-8959-b5e2-e028-689b0bbc05e8" },
            {"彩風", "a1e85700-6d3c-44fb-2912-9692c7454b18" },
            {"彩峰", "f4178f39-79ee-90d9-5bf2-8e90bde76eed" },
            {"彩里", "e42c3b49-c210-6e7f-b889-8bbb9fa40c40" },
            {"四季穫", "2f244912-8354-6ad0-8196-b9eed050214f" },
            {"若隅３号", "b661cd51-451f-4ba6-68a8-b5d6c31ebf68" },
            {"若女将", "b40c219e-b377-a507-2945-6d4974f05af7" },
            {"若峰", "62559768-9ab9-eb70-1f32-c4f00311db76" },
            {"秋よし２号", "bee9f977-9906-7d77-ec38-518f81dc6ab4" },
            {"秋蒔極早生７３２号", "a757d5b1-ead3-c932-e4db-873bd5fc1279" },
            {"秋蒔極早生二号", "1b2d37d1-7984-9900-4c13-0d34e2c49610" },
            {"秋蒔早生", "710da0b9-2fef-bdcc-ebd7-8f6dfed69673" },
            {"秋蒔中早生", "6b5d0495-4753-e88c-9a03-b255919aee94" },
            {"秋蒔中早生３号", "13fbbb06-2262-c4b6-560b-ec5cc30df953" },
            {"秋徳SP", "0608dd25-c6ed-2017-0634-3220d4a6e9ff" },
            {"春のかほり", "571ac153-c431-b541-8b6e-5a1ebe6e9b0a" },
            {"春ひかり七号", "6c1e0707-025e-2743-2a44-4b28b5e7bca0" },
            {"春汐", "62cd807e-5e57-4d2a-2b37-9ae5dbf34512" },
            {"春々丸", "6b3eca77-593e-1e08-de6b-492a897286ff" },
            {"春波", "22318e9c-2dc5-ff65-8645-e2120b69aaef" },
            {"春岬", "893174da-3355-2891-e735-ce1da63dcb79" },
            {"順風", "91ea621a-5557-e062-58ff-9c896cf9bb0d" },
            {"初夏のかほり", "c3608019-fcaf-d1ef-5868-d9cc273248ac" },
            {"初秋", "b54e6435-1fe4-e0d8-0e57-705b565340c7" },
            {"初恋", "9c4cd8b0-a908-5cd7-53a8-dd1bda9c564a" },
            {"松波", "a3f46477-32a1-b91a-cf2b-e0c720063310" },
            {"信州８６８", "69858273-e75c-efb3-3edf-58b61fa35b77" },
            {"新藍", "23f8f2b8-e3e8-b62c-204f-1b1bc492345d" },
            {"新緑", "bd28f5ce-e0a8-5fdb-7c54-1374cff2422d" },
            {"翠緑", "ce29a0e5-7bae-b26e-dece-a2024347b826" },
            {"清月", "185265a4-e83f-513e-06bd-a6391a70c603" },
            {"青龍３４５", "019cad81-be2a-5bb6-3b17-994ec73ab0d2" },
            {"青琳", "08e361c7-acfc-939a-85ad-25db0b1eff16" },
            {"爽月", "a9014198-528b-fa40-7a15-357e5fdb8f95" },
            {"爽月２号", "71aa18c9-1ac2-4201-0eb0-5bfedb1eb5e4" },
            {"早生光", "919ef158-5976-4564-ef3c-46396083d5a0" },
            {"早生大御所", "4c78399d-bdfc-b5f7-b5c9-8f7aac3cdbb4" },
            {"耐寒大御所", "2915f035-c3a1-9180-4675-bf5b79fcf9ac" },
            {"大御所", "0b39b265-9456-ad39-cbbe-acc39504006d" },
            {"中生ルビーボール", "264791db-80c3-3be5-5860-7c37cff43a29" },
            {"中早生二号", "c0b65f53-b307-c578-8187-048b9d92cea0" },
            {"潮岬", "637fd001-2c13-da1b-2c39-8b2d9b8a5fc4" },
            {"天陽", "ebd6fe3e-5f86-f1d9-5377-78d1db9914a0" },
            {"冬きらり", "c34c6d2d-955a-a857-f396-2a6e89d83aaf" },
            {"冬くぐり", "bc2cf52e-2bcf-a952-909f-ec0d4e16b5dd" },
            {"冬こづち", "09858798-fcad-a4be-41c4-ad0abba610e1" },
            {"冬そだち", "d6032940-5f5c-8ac5-eb92-df88b94ff6f5" },
            {"冬のぼり", "a5d56f53-da54-c122-28dc-63c3d77cb3c8" },
            {"冬まどか", "30945b68-9a14-1579-b8a3-2fe0175d132d" },
            {"冬銀河", "c6007766-7866-d2c2-33d6-df0c7c87e76e" },
            {"冬駒", "3f3adb7d-8129-7ba8-c090-aa56c7e3882a" },
            {"冬系531", "6c7bb913-4b47-a323-4bc6-b174b072e8d9" },
            {"冬五郎", "71f9da6e-41eb-a708-a249-c50505014a60" },
            {"冬魂", "8a318713-3e70-ab1a-89f0-1c0a3854bc88" },
            {"冬雫", "2853cd1c-ca97-bd91-31a5-e894e3c60d42" },
            {"冬駿河", "878b14b0-3ec1-f135-c864-c022a07e22af" },
            {"冬将軍", "5835a2fa-ac50-c9b1-d3b4-be5a5565e304" },
            {"冬親方", "5662ecd2-9942-3629-4b7c-867b19298ad5" },
            {"冬太郎", "88895fb8-594d-531d-9f3d-32051e1922da" },
            {"冬大名", "963036be-6579-021c-64c3-985baf7d7df9" },
            {"冬美", "4659d6f0-722b-841f-6723-caa9cd60dd5a" },
            {"冬武将", "cb17eda3-c385-c831-b342-a7261c6a445c" },
            {"冬藍", "2cce8871-75df-8a7f-d35d-0f552f229ddd" },
            {"如春", "40f544d1-873d-2def-83db-16487af1d5cd" },
            {"晩抽冬982", "436987eb-4f29-8833-8ce7-bdf637e9ddf6" },
            {"福洸", "7881b93b-add3-71af-18d1-8d2d3deb130d" },
            {"豊光", "1ad46996-2cf1-fdda-7c6f-ea3ab2b1ba7d" },
            {"北ひかり", "c146805b-a18d-b30e-9c67-48a4fa1236d5" },
            {"味よし", "dcce073b-2f5e-8acd-63b0-c43e0bfb0a0c" },
            {"味春", "ac2d50f8-90c5-a00c-f587-9912ad7f3945" },
            {"夢いぶき", "809fbd41-f015-ba1c-b4df-33a2a0bdcc8d" },
            {"夢ごろも", "882a3a80-87f6-6e56-6247-7014ebb0fec1" },
            {"夢舞妓", "69305336-2be9-d6dc-02fc-b065bf0d251d" },
            {"夢舞台", "d7ab3dbb-905d-fe23-ec9f-9fb2c058f046" },
            {"来陽", "96d210d7-0eac-9f35-2d59-83abd732053d" },
            {"藍天", "9f153066-738d-577b-51fb-bde9b156ebf1" },
            {"藍宝ひかり", "0ef27c3b-7f84-561d-1512-f5520e33689b" },
            {"龍渓", "4640494a-5eaf-3168-799a-28f43457d4de" },
            {"麗峰１号", "121b641c-be27-557c-ea66-6cb71e0218e5" },
            {"恋風", "9a3155ff-a1eb-841d-2755-0db47b18e1bf" }
            };

        /// <summary>
        /// Carnation clover variety name to uuid, three entries. Its list in dicDDLVariety
        /// therefore has three names, in this order, as long as nothing removes entries before the
        /// static constructor runs.
        /// </summary>
        public static Dictionary<string, string> dicCarnationCloverVariety2Uuid =
            new Dictionary<string, string>{
            {"くれない", "21678f04-32ca-e6f6-8210-2ca7f71122e6" },
            {"シストル", "fe39e828-3419-f910-8c99-66a5843dee70"},
            {"ディクシー", "a992a72d-f69b-978c-3621-e04344125233"}
            };

        /// <summary>
        /// Buckwheat variety name to uuid. Like every variety table here, it is public, static and
        /// writable, and changes made after the static constructor show up through
        /// dicCrop2VarietyUuidDic but not in the already copied dicDDLVariety list.
        /// </summary>
        public static Dictionary<string, string> dicBuckWheatVariety2Uuid =
            new Dictionary<string, string>{
            {"キタノマシュウ", "f19d6c57-e383-4ccd-0dc9-0a16c504a932" },
            {"キタミツキ", "96146b79-94f0-396b-289c-43a57e3d7f0d" },
            {"キタワセソバ", "ef3c00ff-6f77-1e54-efb1-31d54da8db32" },
            {"さちいずみ", "825e9da7-8f51-19fc-504b-887991742824" },
            {"しなの夏そば", "8284068f-c663-6aeb-60ee-8065412ec3d3" },
            {"タチアカネ", "55b2b29e-2624-1c8e-7783-ccdf68185ee1" },
            {"でわかおり", "09cb6a97-cf92-a0fb-984e-198c4297e0c5" },
            {"とよむすめ", "6736be33-78ef-a564-383a-bc6de09b5bed" },
            {"にじゆたか", "da8c546b-a583-e2e7-7064-e6d2d90b2059" },
            {"みやざきおおつぶ", "69c50780-817a-6a4e-2abf-4e838f1a0032" },
            {"レラノカオリ", "c557bfb0-4f8a-4ff8-b2c1-0cb51d6a97ec" },
            {"牡丹そば", "14081cbc-dc43-91a4-b945-752eee31effe" },
            {"夏吉", "1a9bd3e9-5b19-2572-17f9-bd31f7881834" },
            {"会津のかおり", "8d55a73c-9076-c377-254e-401eccaaaf78" },
            {"開田早生", "c12e0d04-dbfe-214d-4e2b-09fc6163a397" },
            {"階上早生", "8687464b-2b83-9c0e-d610-0c28d1fda4f7" },
            {"宮崎早生かおり", "499a89b1-d390-55eb-2b49-323a6e48213d" },
            {"最上早生", "ae16a531-20eb-1fd9-c32a-a604817df8d2" },
            {"在来早生", "1cc2d20b-23b1-4ad0-e2f3-c08b829699d2" },
            {"山形BW5号", "3d7f0b1f-14e3-2236-80ea-c89c24e07449" },
            {"鹿屋在来", "3136e805-c0cc-f95c-639f-d3b6dcec6eac" },
            {"出雲の舞", "08f864e5-8cd3-e561-bfc6-b0cd98101d5a" },
            {"春のいぶき", "5466c04d-23a2-14cc-2349-46e9311752d6" },
            {"常陸秋そば", "4ab1aae6-7127-ba16-4363-4af42c69ef5d" },
            {"信州ひすいそば", "d3c6d22d-f4ba-edba-043c-455684ae20c8" },
            {"信州大そば", "ffdd070d-c15a-e98f-3153-e5cd10c3cb40" },
            {"信濃１号", "230b1421-e920-468a-d009-9f06dcdff392" },
            {"千葉在来", "82af6e4f-aa0c-5578-f155-3ead6441dee8" },
            {"祖谷在来", "d290077c-6ab8-4173-ca33-1ec061891961" },
            {"長野S11号", "6a7def8a-5397-c9b4-15a5-09a992c9111e" },
            {"栃木在来", "ae397636-0de1-4f97-5358-8a89301b9360" },
            {"北海T8号", "7b40e30f-d224-fc89-5a39-e9ce22efbc18" },
            {"北海道在来種", "41cd5260-37e4-a1e9-05d2-aa233481c7e9" },
            {"満天きらり", "52d2fd5d-8a5f-2944-1f4b-24cf220206cb" }
            };

        /// <summary>
        /// Onion variety name to uuid. Names such as "O・K黄" use the middle dot "・", and "もみじ３号"
        /// uses a full-width digit; a lookup must reproduce these exactly.
        /// </summary>
        public static Dictionary<string, string> dicOnionVariety2Uuid =
            new Dictionary<string, string>{
            {"O・K黄", "c8669537-92a4-cace-cc9d-dc9ea7f06f1d" },
            {"O・P黄", "9080275f-2ebc-de0c-b724-6b05940c65e4" },
            {"SN-3", "5cab7c19-2326-c4a5-5d27-f0c93c9f18fb" },
            {"アドバンス", "bdce1ba4-4988-7c57-fcdf-ffe9087f298c" },
            {"アトン", "e85915dc-8be7-9f9a-6b85-79c84fdb7124" },
            {"アリオン", "a2d4b170-0fe6-3ef9-2722-129a655fbd06" },
            {"アンサー", "3b7762f8-271d-4f17-4fd1-1a2e3862a0a6" },
            {"オホーツク２２２", "1881b834-1d6d-9c15-50dc-fba9e130b4bf" },
            {"ガイア", "86c653ba-d8a8-788b-89d7-22e86195ce59" },
            {"くれない", "5d96f95e-27c9-fe6f-67b5-b9dda9f49ee3" },
            {"ケルたま", "0ad29717-3fc3-1f76-6d1b-1ee34b1d7945" },
            {"ケルたまルビー", "fbf683f2-4386-180f-f78c-7d65bad1469a" },
            {"シャルム", "abc48167-b760-0f8e-f32d-b64af639a236" },
            {"スーパーアップ", "348bf649-dfa6-afff-ce2b-1eddbc611fc4" },
            {"スパート", "77e64e46-4e53-76c2-caa6-40e05784fb60" },
            {"スマイルボール", "f18bebfc-71c0-f037-ed85-5d5a4a7bd2da" },
            {"ソニック", "ff1444b7-f2b4-08d3-1748-17905ae8088b" },
            {"ターザン", "1aea7e16-44b8-8bcc-f8f3-81e899c02e5b" },
            {"ターボ", "1e618a1c-b615-8224-467f-f0889cbe501a" },
            {"トタナ", "f2af492a-ea3c-efce-18ee-1038047b7490" },
            {"ネオアース", "b4a892fc-47cc-3683-a9c1-0dd8cbed81b4" },
            {"バレットベア", "7ab74761-bbb0-e984-c2e8-dc20106e5e9e" },
            {"パワー", "02c9264f-40a6-526d-5805-f67a269c2986" },
            {"ボルト", "676c74da-c00d-0381-d435-64508b952ffe" },
            {"マッハ", "465c5acb-ec4c-cc2a-a8a5-b136187a15a9" },
            {"マルソー", "09fcdc35-6f2e-f117-0fb8-27ffcad38090" },
            {"もみじ３号", "dbea11ab-aea0-5bba-6656-3740ab24a56e" },
            {"もみじの輝", "aceda135-b16f-6a5c-41c0-080fdb7f29aa" },
            {"レクスター", "4851b3f7-18a2-5fbc-eed2-609d7e249923" },
            {"レクスター１号", "9e961b68-abb2-4fd0-23dd-7179c64e6d69" },
            {"甘70", "dde617e0-7412-634f-2f19-7bd0fdbbe27c" },
            {"貴錦", "9ff0f2d3-effd-50d0-adf2-4dd003c08f1b" },
            {"札幌黄", "0fe1063b-8363-c293-7ea8-5ab016123a17" },
            {"七宝甘70", "e34dbc90-106d-e105-f1f5-0269c1c44b38" },
            {"七宝早生", "893cb335-2d95-a275-3dfe-5047d414fbeb" },
            {"七宝早生７号", "fbb9bcd4-f0fc-6686-078d-55e1501f6761" },
            {"泉州中高黄", "355d97ed-d2ca-ac07-b2c0-27ff1df520bf" },
            {"早世こがね", "d71ad5dc-ed88-cc1a-f697-c6c65ab0c385" },
            {"早生七号", "b0003f83-615c-7edb-f48c-6cc95819889d" },
            {"浜の宝", "e77d31ca-f481-a621-867b-6d171460d402" },
            {"浜ゆたか", "0ed02bfd-cf4e-4fac-7374-549d0ffc86f6" },
            {"浜笑", "9ee5d033-863c-34f8-c964-2ff70b6bf8c6" },
            {"北はやて２号", "5ca0e94f-0356-db5a-2c99-ed05a22f70eb" },
            {"北もみじ２０００", "e5529933-9b94-a084-62a9-73b89a4a7c4d" },
            {"猩々赤", "662215df-48cd-d7f6-3edd-0b7cdce64723" }
            };

        /// <summary>
        /// Sugar beet variety name to uuid. "北海104号" and "北海90号" are distinct keys; nothing here
        /// parses the number, so ordering or comparing them numerically would need separate code.
        /// </summary>
        public static Dictionary<string, string> dicSugarBeetVariety2Uuid =
            new Dictionary<string, string>{
                {"H154", "aa9822ba-271b-0879-a982-c025e0ec42da" },
                {"HT50", "e6e79d18-e094-69e0-e70c-24bc3b1d2394" },
                {"JMS59", "4c15b348-d897-6fc6-8b3f-3cc72f10919e" },
                {"JMS64", "cede51b3-74c9-65d5-5b0b-308392ba73ab" },
                {"JMS72", "f24ab998-bb36-0f7f-a751-54b6725992a8" },
                {"KWS 8K839", "72f6a55d-b477-76d5-c220-28c821d749fb" },
                {"KWS 8K860", "b280312b-e65c-32bd-7325-5bec510efb00" },
                {"KWS 8K879", "4382e301-5262-de7b-811e-5797d2ea3518" },
                {"アーベント", "60a29676-75be-0063-5d26-a333273e6a2b" },
                {"あまいぶき", "07a56bb3-b377-4d95-a041-6c8cf41bb4f9" },
                {"アマホマレ", "372b405d-a4d3-8054-b15b-875aa5e0f999" },
                {"あままる", "74c28e10-56c0-4281-4a4a-eaf0a4f077af" },
                {"アンジー", "d92c1274-29fe-b060-a0b3-0f73317659c4" },
                {"えぞまる", "9bc590e0-062d-56f7-d8d4-5cbd3816d2f3" },
                {"カーベ2K314", "a262a699-4640-8a5a-edf6-9a7d5a127505" },
                {"カチホマレ", "c704ca6a-c02e-4cb9-4bcc-a40373120ca1" },
                {"かちまる", "869a797f-e38e-f0a9-e867-dd2d6df060a1"},
                {"パピリカ", "0ff9015e-7cca-be64-dcf3-8f5c095806ab" },
                {"バラトン", "e9583e72-ac27-07d1-b922-3c960392776f" },
                {"フルーデンＲ", "efd455df-0757-12bd-251b-d3e0f239cde0" },
                {"ボヌール", "800a9ef1-fac1-248c-e84d-478b2662ab32" },
                {"みつぼし", "89718d2d-c2b8-0f0a-669a-85355dd4b785" },
                {"モノホマレ", "56407fb8-b259-9949-7cf9-31fd29ed2fa2" },
                {"ゆきまる", "2eeef1b2-aff5-06a6-5884-99cf718e523a" },
                {"ライエン", "14c38cf4-e034-5577-3399-736ee708e850" },
                {"ラテール", "14ac49fc-88d5-33aa-fc71-f0879752ccca" },
                {"リボルタ", "5f25ee3c-e3de-379b-460d-44f2b3efef20" },
                {"北海104号", "8ae2fb7c-2d71-5255-9f10-eef96f9dabdd" },
                {"北海90号", "1ad747e2-3ce2-ec33-0aeb-4adeea3658f0" },
                {"北海みつぼし", "2787b7fd-af0e-2488-fe0e-d7277cf85f8c" }
                };
        /// <summary>
        /// Corn variety name to uuid. Several keys differ only in a suffix ("恵味", "恵味86",
        /// "恵味ゴールド"), so only a whole-string match identifies a variety.
        /// </summary>
        public static Dictionary<string, string> dicCornVariety2Uuid =
            new Dictionary<string, string>{
                {"FD24-13", "05e2d0c6-6f26-7ecc-a631-83318672aade"},
                {"FD33-22", "f98ad18b-6936-d372-b3a3-86496f351414"},
                {"KD127 カセット", "66c2a8d0-b249-aa0d-c686-ef41ec84aa58"},
                {"P2105", "8358a4f0-61a0-6a1a-a1f7-b1560f12c900"},
                {"P8025", "be9aa8e2-4010-7543-99dd-e3c2fffd4eff"},
                {"P9027", "6c9dd9d8-ed76-c160-3100-edaa47ffcedb"},
                {"SH308", "48809dd0-4c41-1bb7-152d-24b042395eca"},
                {"アイダホスイート88", "d94abd80-8008-b676-f9a5-456b53f5554b"},
                {"あまいんです", "9839ca73-60ed-40ee-b4c2-9e3d404c34ee"},
                {"おおもの83", "7ac45bbe-34f0-7dd1-be1c-29e96755e2d3"},
                {"おおもの86", "c3360782-c5a2-281d-52af-c119f0ebf325"},
                {"おおもの88", "678a7572-4dd2-c4e9-ebf3-eddd2c7fcabc"},
                {"おひさまコーン", "03fb1778-1b75-c9d4-40d4-2003ccd7cb7e"},
                {"きみひめ", "19e18a2a-72c2-85b7-1796-d50fe9c0f981"},
                {"グラビス", "d64cf37f-b973-87a8-6e44-584203a901f7"},
                {"クリスピーキング", "819183e0-acb5-2ccf-aeca-16f74fa551cf"},
                {"クリスピーホワイト", "d3da5715-7394-0b9b-fc8d-b76167cecadf"},
                {"ゴールデンタイム", "fa49f6b3-113b-efbd-c3eb-1dbb08abd834"},
                {"ゴールドラッシュ", "6bf38322-d996-900c-1db1-0ea36d93d4b9"},
                {"しあわせコーン", "c05767c6-dd70-adbb-d5b1-6d52666c7728"},
                {"シャンティ", "224d3d81-5502-014b-ba6e-a5d01e5cbd24"},
                {"スノーデント110", "e862afef-2e82-d82c-736f-7bb36ac4f7cd"},
                {"スノーデント115", "eee18ea8-0c65-6a21-1e08-17518a65311f"},
                {"スノーデント118R", "1bc5a9d8-e5ce-cce9-cc9a-1dd9fdaf7fc3"},
                {"スノーデント125T", "0bd5bd36-4caf-08e4-8448-7599e1ca4120"},
                {"スノーデントSH4812", "af0e671a-97db-be83-c142-6a044cdec741"},
                {"スノーデントおとは", "79a0d98b-3f21-af9b-4abb-b0cb57e91e56"},
                {"スノーデント夏皇", "55c1b750-8cd5-d98b-e256-a47ee71dcd26"},
                {"ドルチェドリーム", "ab2a7d99-ade6-87e4-8bf4-2e45d01b3fc7"},
                {"ニューデント100", "6de0e32c-9571-d909-b4d3-72777d6f3248"},
                {"ニューデント105", "8ddfacfb-4440-9d35-20eb-8ca1ae938b00"},
                {"ニューデント80", "d56e4e94-79e5-508c-e603-5970c6d946ab"},
                {"ニューデント85", "2c63ebc3-6414-de43-01af-a878a241f3a4"},
                {"ニューデント90", "0237f2cf-0166-fd9c-ca18-e48ccc0f875d"},
                {"ネオデント・アシル90", "8171b7bc-2492-68f7-55dd-fe1de6f40027"},
                {"ネオデント・エスパス95", "aefefeb7-9012-4de0-aca4-66402165b8e7"},
                {"ネオデント・クロノス90", "b22f657f-d6fd-0ff3-7566-b07a7fc7ba90"},
                {"パイオニア108日", "f039174e-30f2-71cb-ee3d-a27f4e3d43d7"},
                {"パイオニア118日", "ac01db6c-43ff-a5d4-f269-fc1ba57810dd"},
                {"ハニーバンダム20", "ebaba245-6726-741c-399b-ca8b5951021c"},
                {"ピクニックコーン", "3cbc99dc-f11f-8e03-8cb2-27980cf7b937"},
                {"ほしつぶコーン", "dab33ca1-0c8c-0841-68ad-cbf6f3b40925"},
                {"ミルフィーユ", "ec2b0e86-6a15-a997-3024-2bed38b9dd1d"},
                {"ゆめのコーン", "9f579c31-ccbf-f1ee-c3c3-82270186d62a"},
                {"わくわくコーン", "93e0005b-fd99-3e4c-3162-422d73dc1bef"},
                {"わくわくコーン82", "b4abde31-5ed2-c8d9-fd4b-b6412c1cfd60"},
                {"甘々娘", "caca6233-0671-6b88-9bb6-794c295c92e1"},
                {"恵味", "f420aec2-16e6-99ae-ee44-9991fab35091"},
                {"恵味86", "2e8f3977-04c9-fa4a-3523-2eb0be198cb1"},
                {"恵味ゴールド", "1e538c60-7956-098f-68c8-7ea2c6a33123"},
                {"恵味スター☆", "94074248-29ce-77fc-7946-824cc97af006"},
                {"味来", "cf0bf9fe-f598-88e2-e310-728b7c130a98"},
                {"味来早生130", "38c755a7-fdc7-e147-598c-7fed24d9b01c"},
                {"味来早房101", "05e310d0-3358-4651-38e1-e0a9835a6a2f"},
                {"味来早房1364", "016ffb54-7c13-1146-af6e-49108cf32d8b"},
                };

        /// <summary>
        /// Rape variety name to uuid, eleven entries.
        /// </summary>
        public static Dictionary<string, string> dicRapeVariety2Uuid =
            new Dictionary<string, string>{
            {"CRななしきぶ", "d795356d-29f2-7f1d-2442-301b6088c735"},
            {"アサカノナタネ", "6a672cbd-bf6e-3716-ce85-f4e9de3a56b1"},
            {"キザキノナタネ", "fea483d1-1e3a-4f66-bfd7-e30ac9598d2e"},
            {"キタノキラメキ", "2bd4520c-d31e-6ac7-7064-e4dfc86a2ed2"},
            {"きらきら銀河", "a60afe88-40c0-1aed-0da4-f292c0bd8e36"},
            {"キラリボシ", "e86ea28b-6592-b5d6-9fb2-179aee5338d8"},
            {"ななしきぶ", "83a2acc1-1a8b-425e-95d2-9ca31b48ea8c"},
            {"ななはるか", "dc9d06bf-fe5c-dcce-04d8-cdca47cc7606"},
            {"ペノカのしずく", "b6642229-bd1e-7fe7-f05c-828d4fa1a88f"},
            {"菜々みどり", "4f3d6c8d-4472-e0d5-99fd-44b32021afee"},
            {"三重なばな", "6468cef2-d66f-7a2a-e3dd-41c6de64e72d"}
            };

        //  https://jp.xarv.io/datafm/plugins/Xarvio_Cropwise_API_v_1_0_10_20200930.pdf 1.9 Crop varieties 他
        public static Dictionary<string, string> dicWinterVetchVariety2Uuid =
            new Dictionary<string, string>{
            {"ウィンターベッチ", "61c45566-c3be-0340-70d4-7e7858d68b00"},
            {"しげまるくん", "07a70f2f-bda7-4339-a6e0-66aaac32cca2"},
            {"ナモイ", "dedeff01-7ed8-8417-963b-9a5af340d4dd"},
            {"まめっこ", "bf263aca-3568-3d68-c46b-9bcb80f3c4c6"},
            {"まめ屋", "69e7b7df-477a-7da3-a6d1-8dfe71c2bbf4"},
            {"まめ助（ナモイ）", "45c8d55e-cbaa-82e6-f3e5-cb16094e237b" },
            {"寒太郎（サバン）", "3f456b8c-4463-4334-1240-84206980f436" },
            {"藤えもん（マッサ）", "24d3537b-30a2-7d36-2975-01ebb388ffb4" }
            };

        /// <summary>
        /// Carrot variety name to uuid. Names like "ベータ441" and "ベータ-536" differ in punctuation as
        /// well as digits, and "彩誉" and "彩誉７" are separate keys.
        /// </summary>
        public static Dictionary<string, string> dicCarrotVariety2Uuid =
            new Dictionary<string, string>{
            {"０１１４", "d66fa7a5-c43d-997f-9c7f-0648c7e3156b" },
            {"FSC0135", "58772d43-5c1f-1154-c099-fa74ad309409" },
            {"FSC-015", "d284ae59-5534-6df4-35d0-08d5caaf03e1" },
            {"FYS-564", "3921746e-d241-8c9e-4e4d-ca3942c93363" },
            {"TCH-711", "5ccb798b-a6ab-9364-b408-f64ce6bd18e5" },
            {"アヤジェンヌ", "2242997c-074a-3f1e-ce26-f1ce7ebc7442" },
            {"アロマレッド", "3952e193-0f90-4fc4-9b14-12504c4f8dcd" },
            {"エルザ", "3459c901-d559-172b-31e2-5f6f68d8ff8c" },
            {"カーソン", "7dde1b33-abd3-a68a-9cb5-153bdb4fefe3" },
            {"カトリーヌ", "ea7a9eea-1aad-059b-1911-50a374512dcb" },
            {"カネコ", "e91e133c-38fa-da63-6cf4-21168099bdb7" },
            {"サカタ", "9526375d-1400-dcb1-2cf7-84bb56cd83be" },
            {"スミカ", "76b53ce6-a9a8-036c-9a69-0b46b900aca8" },
            {"タキイ", "c40778cd-42d2-20d0-ef8f-771961b6b7ce" },
            {"ベータ441", "2303af11-dc22-996d-8af9-e4fe9fc8882f" },
            {"ベータ-536", "b7a4465d-56f6-7bb3-8277-f59337ed4ac2" },
            {"ベーターリッチ", "21b01ab6-b2ce-3def-9969-e3890342938d" },
            {"べにもり", "f0bb82ff-a827-154d-d430-57578b35632e" },
            {"らいむ", "c4b8d0cf-bf46-281f-03c3-7d7d98b1429c" },
            {"れいめい", "7e078f52-4701-6a24-5c8c-d6fd631d211b" },
            {"愛紅", "1feeb39d-d6f2-0717-bc88-d0b57f4d00e5" },
            {"京くれない", "f0daa678-1510-3e78-5186-a9ce85eff30b" },
            {"向陽二号", "45a587aa-d7b4-dde0-594c-bd650cda1364" },
            {"紅うらら", "529d130f-358b-7642-c99f-dd3455420cfe" },
            {"紅みのり", "c04635aa-dcc2-590c-a1c7-c8f9dbc51a05" },
            {"紅吉", "96546b26-fb1d-6c48-aca6-5b570f32eed3" },
            {"紅福", "be3374ef-7d11-b16d-78d9-ec8a37add83c" },
            {"黒田五寸", "bbe56614-7a1e-2e15-0075-aaeb85ac38a4" },
            {"彩誉", "9e84177f-8fd9-b0b5-e60d-e3bec2372356" },
            {"彩誉７", "6d1fd10a-f799-319e-cf21-f6c58e3370cb" },
            {"坂出７号", "bb04262a-eaff-3969-c95b-fcfe1364a3cb" },
            {"七彩", "77e52838-486c-f44f-2b91-fb885a8c9ab2" },
            {"朱衣", "b686d8ca-f558-4419-59cd-238d530b3940" },
            {"天翔五寸", "cc01fc10-4e2e-542d-353c-7b4cf8391c37" },
            {"冬ちあき", "670490b4-acad-7b1c-735a-b4a0a6cf5440" },
            {"晩抽天翔", "0aac8939-3836-fae9-4ff1-c02544a4851e" },
            {"萌うさぎ", "79240706-14b6-6d84-479f-dcb310decc2d" },
            {"恋うさぎ", "b07b9182-dfba-d8b6-7f9a-8af7a34e74d4" },
            {"翔彩", "7f79ee91-c58a-93c3-4c35-5a7602b04a35" },
            {"翔馬", "6bc2c9fb-c3e0-748a-e023-f160df6f05bb" }
            };

        /// <summary>
        /// Potato variety name to uuid, under the crop key POTATE_NAME in the two per-crop maps.
        /// </summary>
        public static Dictionary<string, string> dicPotateVariety2Uuid =
            new Dictionary<string, string>{
            {"アーリースターチ", "60fc1454-d49e-ccd3-0d5c-4209a860c3a7" },
            {"アイマサリ", "f5ca0614-c84a-36fe-1260-30187808272d" },
            {"アイユタカ", "80c6dc0d-fa83-81a0-5523-b196e73650e2" },
            {"あかね風", "f83ebbd2-f54c-bc2f-0250-01c224e5c3e3" },
            {"アスタルテ", "27efab30-1926-0ce0-c7b2-921d60316c69" },
            {"アトランチック", "f5deeb51-f688-6025-025a-117b5498bf76" },
            {"アローワ", "9e996af6-1d77-55a2-ad14-dbe431492c1b" },
            {"アンデス赤", "f6e5652a-b6cb-24ed-578b-27d379e6de88" },
            {"アンドーバー", "d3ddb9d5-a4f7-90b6-8e3a-652d3edc5106" },
            {"インカのひとみ", "26713658-64de-2fa0-f735-edea0e6951ec" },
            {"インカのめざめ", "f2d8abae-f4df-9b41-a630-60a7bf6cc35e" },
            {"インカルージュ", "9922d5a8-cae6-a38d-ce4c-e6fc357c3670" },
            {"エニワ", "fcda1516-6e43-6bb9-3fb5-190f55e205fa" },
            {"オホーツクチップ", "c4510da3-3aa8-c553-71f5-14cf25f186e5" },
            {"キタアカリ", "3ea8b921-e8d3-00fb-5dfa-15fc347d8716" },
            {"きたかむい", "ba7dcab6-47a3-524d-82bd-1745e965e96b" },
            {"きたひめ", "3795c5c7-382a-96ec-ece0-4e6420aafaaf" },
            {"キタムラサキ", "a61219bb-8db4-a433-a364-5b145644521c" },
            {"グラウンドペチカ", "070dd9f8-dcf7-5b62-6a4a-fa3c4540e4a3" },
            {"こがね丸", "3673eeb3-d520-d66f-1542-396f1e5a5838" },
            {"コナヒメ", "7617d687-9093-0c65-03ca-ec135750d1ba" },
            {"コナフブキ", "b7095cae-a578-f19e-6514-23df28e17be9" },
            {"コナユキ", "02156700-4cb1-2a8d-7f1d-a42280907a6b" },
            {"コナユタカ", "691b3c9a-9a8f-f683-8612-c80b4721328a" },
            {"サクラフブキ", "f0244f46-7e89-2281-dba2-a213d6949b40" },
            {"さやあかね", "8575dbe2-2134-ec3f-8d7b-3d8ab16ccc7e" },
            {"さやか", "026ef270-ba21-7a55-7fe8-4fb96ee3baea" },
            {"さらゆき", "b36cad94-ec8d-e7f8-f4a1-d32f2f7fce47" },
            {"さんじゅう丸", "66af8f53-cf3c-789b-32b4-2772a46f8189" },
            {"シェポディー", "5af6ed02-0188-5436-748f-5870a516a19e" },
            {"シャドークイーン", "778aca8b-3913-d962-1735-7d2551b23cf3" },
            {"シンシア", "86d2e3ef-b586-702e-422f-5e93d0d6ec8c" },
            {"スタールビー", "5780fce0-0923-7ee7-8143-251ee9828e04" },
            {"スノーデン", "65fcdb7a-071e-fd9d-2e74-9e0f3409de26" },
            {"スノーマーチ", "7f97b13f-ae10-baf6-446b-0e7a5018d029" },
            {"デジマ", "faeb457d-1cf9-e059-36b2-3ace49ef7a6b" },
            {"とうや", "31910883-6c9a-1e9a-497b-b610caa67e04" },
            {"トヨシロ", "6a7b61cd-f383-97d1-3860-68956721d827" },
            {"ナツフブキ", "a5b75c48-87d6-912c-cf80-529228b680f8" },
            {"ニシユタカ", "8a128294-6258-d684-c399-1b82e2c5e811" },
            {"ノーキングラゼット", "7d346deb-ea62-e040-660d-4df8d79ec13d" },
            {"ノーザンルビー", "911bf558-bd9f-ae68-a16d-e718184c6c59" },
            {"パールスターチ", "1451d4bb-d230-62d7-6b19-942f82d4fdb4" },
            {"はるか", "5ec576d1-1cdd-2ae5-4969-f8904d8583d7" },
            {"ハロームーン", "7e29b2d2-dfba-2c7b-2250-f99ae6cffca9" },
            {"ひかる", "7a1fa975-65c2-3d8c-23a4-adcc49e07f03" },
            {"ピルカ", "a7d85b48-8431-0db0-2b66-0deb3d9fc4b7" },
            {"プレバレント", "b22083fa-b370-bdaa-7ee5-41052beb0ce6" },
            {"ベニアカリ", "d999a971-864d-1d29-fe9d-35f95a13cfa9" },
            {"ホッカイコガネ", "fc5dc1ff-cad1-c7cf-aa9a-6b6f54d35431" },
            {"ぽろしり", "baed6f25-63fb-c71e-0752-1acc783457bd" },
            {"マチルダ", "9eee4f46-b02c-f5e5-0cdd-0e9d7c620d3c" },
            {"ムサマル", "63f09ac7-1639-9ddb-7dc9-f52ee338991e" },
            {"メークイン", "87797c47-391a-fbb8-ce1b-784c9d50b080" },
            {"ゆきつぶら", "2f64154e-d6af-5b7b-8c4d-72319a0531c3" },
            {"ゆきふたば", "b27f3c32-1bff-968c-d301-03a210db6528" },
            {"ユキラシャ", "d6fc4288-4d33-faaa-25db-7b92fb9f0a49" },
            {"ゆめいころ", "8f66a6c3-fb65-02b6-4c93-e58496a542c0" },
            {"リラチップ", "76ea3c6b-ccb1-5546-3328-81cdc57c491d" },
            {"レッドムーン", "b5e2e8bc-fa5e-03b9-1e05-2c75cec88565" },
            {"ワセシロ", "af914104-e3d9-dc04-e00c-cf3a6514c852" },
            {"花標津", "384d1035-0e1d-d920-135b-748b561564cc" },
            {"紅丸", "7941384f-f80c-bb33-ce5d-2b3d42638580" },
            {"紫月", "989ea351-f65c-94ad-88e6-52a0780eadcf" },
            {"十勝こがね", "476fcbb5-a595-9944-f991-88316ce458b3" },
            {"男爵薯", "a9b89eab-8c39-dacb-445a-177796b4127b" },
            {"農林１号", "656aac26-d7ab-0365-c798-fb530a39f596" }
        };

        /// <summary>
        /// Broccoli variety name to uuid. ボルト here has a different uuid from the onion ボルト, which
        /// is why the static constructor keys variety tables by crop instead of merging them.
        /// </summary>
        public static Dictionary<string, string> dicBroccoliVariety2Uuid =
            new Dictionary<string, string>{
            {"SK7-096", "bb0c2738-5413-e99a-3ebc-1b21afae3d5a" },
            {"SK9-009", "2eb73c22-f830-0cfa-da97-8ebe3d43392a" },
            {"アーサー", "99b86cfe-fd78-742c-22d9-ecdc629d879e" },
            {"アーリーキャノン", "9f41bd0a-46e7-1211-6f98-18f854d1ab5e" },
            {"あらくさ53号", "6c999416-5873-5b4b-de9b-19d7750cab8f" },
            {"アレッタ2", "741968ac-a26c-4b5f-9c5b-27c63336c07b" },
            {"インパクト", "c72d6138-4820-c769-ef20-a8189d621943" },
            {"ウインタードーム", "f8dbb8cb-5593-532a-f1ab-c77063e75237" },
            {"おはよう", "0718d454-878a-699b-bcbd-b30c16e40774" },
            {"かいせい113", "341bf972-f979-cd83-b2c7-3ef2d7f4530e" },
            {"グランドーム", "05fd1d82-3726-828f-90fd-0a01d6c84908" },
            {"クリア", "3ad39bfb-4b96-7a3a-0927-c359a92b61d1" },
            {"グリーンマッシュ", "43412a8c-fc23-8563-4510-1f0682936f04" },
            {"グリーンライガ", "bf5e152d-f9cd-0258-0d6d-2659be4069e0" },
            {"こんにちは", "bf4fd175-57bc-38f3-df7d-43289a74d540" },
            {"サマードーム", "5a8f5628-aef6-945d-f7e1-69b5b5a49ab5" },
            {"サミット", "45882993-d36b-8cb2-7f49-08f35b5998d6" },
            {"ジェットドーム", "4ccabbf8-4af3-9579-01ec-4b67d5f0898a" },
            {"すずか", "3ad1a2fe-5523-4340-b9fd-17656ca04250" },
            {"スターラウンド", "c107ed0d-7704-4f16-962e-0ed9c3fb0c74" },
            {"すばる", "f71ae4fa-913d-d456-293c-9ea47ec248bd" },
            {"スピードドーム502", "752f83f0-1b0c-e881-cdb7-e66f65d4bdda" },
            {"たかみどり", "abbb2ef5-1c67-dad4-f40b-9810c0faf513" },
            {"トップスター", "6b02ea31-2529-b41c-8ea9-be2b1d0948d7" },
            {"はつみらい", "a8cb7458-69a4-998f-1abc-44459eab2317" },
            {"はつらい", "0cf98157-45ed-081b-21f1-489827e50a9d" },
            {"バンベル", "73234550-9d0e-2f7e-c4c7-d1870b67cb1f" },
            {"ピクセル", "bed2ac4d-22e3-d931-d138-76def1206bae" },
            {"ファイター", "b4262023-0ff1-f2ee-357a-b4efa4fa5c67" },
            {"プライム", "c73d3af8-3c6c-8f77-96bf-d1ed047d6de0" },
            {"ベルネ", "010a7b02-2c96-7df3-db14-a2507c3aa4ff" },
            {"ボルト", "2e792ba9-81c5-747b-d435-0d01c79860ad" },
            {"まどか", "b7c3f524-57b8-ad8c-7606-80837d1ac7d9" },
            {"マルス", "99c77dbc-93f1-4a17-1849-734cb8de6ae4" },
            {"むつみ", "2c28f1f0-5b53-ecda-534b-ed3ea21d3fee" },
            {"ゆめさくら", "097dea9a-41bf-c80f-af4e-6755f0f662b4" },
            {"ゆるが", "20dc2f3e-891d-609e-a9a8-fb72f5142b7b" },
            {"ルイスCR", "2ffa54d0-1616-fb70-08d6-cb3c1fb0c743" },
            {"ルミナス", "45e05645-f978-bf13-93c0-786433bfe850" },
            {"レイリン", "eb6412f4-26ed-25d0-0e2d-0cfd744e548a" },
            {"ワリン", "dd7c74d1-b8c7-7441-4a6d-e285e50ba105" },
            {"恵麟", "128be255-fdfa-8b25-8e38-9497e7d3def4" },
            {"深ぺき", "30f81e2f-8ec5-35c6-64d5-c8dbda35d4df" },
            {"晩緑100", "28668cdd-f481-a8f3-da16-8909adf6245c" },
            {"晩緑99W", "f2095431-ff10-6023-8a87-62d5d4843e73" },
            {"緑峰", "9a49c0c2-54cf-4a54-c83c-b03bffc2c917" },
            };

        /// <summary>
        /// Holds one entry whose key is the crop name constant itself. So the dicDDLVariety list
        /// for CHINESECLOVER_NAME contains only that name, and picking it resolves to this uuid.
        /// </summary>
        public static Dictionary<string, string> dicChineseCloverVariety2Uuid =
            new Dictionary<string, string>{
            { CHINESECLOVER_NAME, "1d62ed32-2f72-4483-2b1a-7a8d6b7ef2ea"}
            };

        /// <summary>
        /// Red mung bean variety name to uuid; the keys keep the spacing-free spellings, and
        /// alignment spaces sit only outside the quotes.
        /// </summary>
        public static Dictionary<string, string> dicRedMungBeanVariety2Uuid =
            new Dictionary<string, string>{
            { "アカネダイナゴン",     "1db3a639-af69-4780-2d0a-3925c8214318"},
            { "エリモ167",          "5d5e32ca-af9d-5dc7-e716-ac9b9c5c6479"},
            { "エリモショウズ",       "fa759193-6ff0-9384-6e44-5d1fed0a809f"},
            { "きたあすか",          "3c761cd2-0c7a-1d10-720e-3a1744344e40"},
            { "きたのおとめ",         "5f35e01c-862e-057b-f666-c26171424748"},
            { "きたひまり",          "4ddf071e-b88c-a709-6e5d-b8c1757fdaaa"},
            { "きたほたる",          "cde8844a-382e-a324-bce3-4457271b5ec4"},
            { "きたろまん",          "b3c8a8ac-b38f-23a1-b221-322dccec9818"},
            { "しゅまり",            "845f8b21-08ae-d441-e70e-d6c0a6e4a176"},
            { "ちはやひめ",          "a8a6447d-6b30-a626-3f9a-1094d820676e"},
            { "ときあかり",          "31df6261-7415-7e17-c5ff-719ffc671b71"},
            { "とよみ大納言",        "3f17ffdd-e3f5-f19d-c6fb-7d2f0b795c25"},
            { "ハヤテショウズ",       "61d6b893-e90d-569a-6e1a-327918663dd9"},
            { "ベニダイナゴン",       "211cf5dc-9e58-3edf-8047-21c47cb1a78c"},
            { "ホッカイシロショウズ",  "f7894dd3-fd18-a10b-e095-ebc086ff7aae"},
            { "ほまれ大納言",        "684ee107-6fb8-2476-258f-eb8daa3c6a0f"},
            { "京都大納言",         "92e586c2-7a3b-7d75-3fd6-3e7520b894ca"},
            { "黒さや大納言",        "6c92a2b2-1a9a-39ac-bb74-a4b26271211e"},
            { "在来中納言",         "09378fee-6379-6f0f-bf05-fc47d105899c"},
            { "新京都大納言",        "f42ef416-e98a-f6cb-6c51-0d75bde7b0f6"},
            { "丹波大納言",         "881b4d41-5cb8-78dd-7625-b558f603256f"},
            { "中納言",           "25f712d5-be25-2735-c983-b9acd5713f6a"},
            { "能登大納言",         "ba536f95-e5c2-a73f-1258-eec23c148f52"},
            { "馬路大納言",         "fe78593f-bde0-6862-b8b0-2ab0710ac23c"},
            { "備中夢白小豆",        "b53f35b3-2f28-b1b4-b59c-d2ed66869bbe"},
            { "福とら白",          "6e376584-a9d3-05d8-f16e-4d70f0114d79"},
            { "夢大納言",          "3677a986-e1de-2f5d-f24b-a2e49f1f9680"}
            };

        /// <summary>
        /// Winter wheat variety name to uuid, with "Generic" as its first key. Under the usual
        /// add-only Dictionary behaviour it also becomes the first entry in the WINTERWHEAT_NAME
        /// list of dicDDLVariety.
        /// </summary>
        public static Dictionary<string, string> dicWinterWheatVariety2Uuid =
            new Dictionary<string, string>{
        {"Generic", "b3eb2be5-b98e-544f-f0b8-864251ff52fd"},
        {"アオバコムギ", "ec97b720-892e-b5d0-38fd-8ce7724a5393"},
        {"あおばの恋", "337acfbd-6535-690f-f565-d3cb509e92d6"},
        {"アブクマワセ", "df47bc0a-048d-a8d1-2b40-f289a9426d19"},
        {"あやひかり", "95ee4ec0-3cc5-2504-49be-c97ff34e5070"},
        {"イワイノダイチ", "cf3b4cdd-19a9-1a6f-c579-992d9416bad7"},
        {"キタカミコムギ", "2da4a11a-b019-486a-75f6-3ab4b86e06e4"},
        {"キタノカオリ", "b6c8c83f-ef6b-f17a-f71f-e14ec147eb0c"},
        {"きたほなみ", "40492b99-048f-057f-ac64-d04c44bd3e6e"},
        {"きたもえ", "7f903b50-4b6f-3570-1737-83eca71eec88"},
        {"きぬあかり", "7fe9f1a2-38b4-e652-f099-0092a7cb392b"},
        {"きぬあずま", "b82e3e05-05db-0b20-2277-e3388a64cbff"},
        {"きぬの波", "e4896d57-c063-5453-95e7-2f7fe75326dd"},
        {"キヌヒメ", "33ece86c-99df-9b92-0873-cb475735656f"},
        {"くまきらり", "2339a609-3f16-017a-3d5a-32924276eca5"},
        {"コユキコムギ", "ebadf309-d90c-8029-a7ab-77bb82025e4f"},
        {"さちかおり", "2eb50d33-231e-d17b-6788-7195d34162fc"},
        {"さとのそら", "a4dc3385-69ee-c209-1f81-6e4b07d93952"},
        {"さぬきの夢２００９", "701ebee7-5088-7963-6fbc-70a602216414"},
        {"さぬきの夢２０２３", "515e1f6f-7ba7-5717-3f00-091060a06102"},
        {"しゅんよう", "3c1770ca-a639-ea28-0164-271be367ec55"},
        {"シラサギコムギ", "6a2fd721-bff7-93f3-3891-187f35789a08"},
        {"シラネコムギ", "2cb39569-6322-2fe4-347d-e275aa06364b"},
        {"シロガネコムギ", "6e96fd86-af50-72f1-1e93-13bf1f4d4a0c"},
        {"しろゆたか", "17c7e826-aec2-1b43-05db-911df0f7bf4a"},
        {"せときらら", "cdd32ce3-db2f-ac44-0ccb-b69cba7f4388"},
        {"セトデュール", "e1d29a17-5752-4faf-538f-5d56793ed961"},
        {"せとのほほえみ", "f0ceaff7-dd35-fd54-d448-e70028ad7f7d"},
        {"タクネコムギ", "e06e96ef-a2f6-b888-f6c6-2d83f9362cfc"},
        {"ダブル８号", "5ac682c1-2d0a-b7e9-5828-842d965e37de"},
        {"タマイズミ", "38c3ac6d-f96d-cee8-af04-1574c4e782d3"},
        {"タマイズミR", "fa15e673-5c3b-96b6-3def-2ca70362708a"},
        {"チクゴイズミ", "691d68bd-6710-3a10-2b22-b98d4bc5ae41"},
        {"ちくしＷ２号", "0251696c-8e30-620e-cbd1-e61429e51599"},
        {"つるきち", "9b42821e-d628-94c6-2b49-554002058949"},
        {"つるぴかり", "ee84ccb7-abd8-f255-2f22-e933e20793e6"},
        {"ナンブキラリ", "b764f57c-a547-3b5f-0321-dc36c492d85d"},
        {"ナンブコムギ", "76404c37-060e-a940-0b82-8a38d5dc2fc2"},
        {"ニシノカオリ", "0f6c2fe0-0ea0-bafb-f396-09f434df28ea"},
        {"にしのやわら", "683b2cd7-2eac-638e-b6f2-22349ecdb130"},
        {"ニシホナミ", "de6b8be0-caca-a44c-0fc2-70da5bc5b6cb"},
        {"ネバリゴシ", "8b2c81bf-07c0-8aed-cb90-19503ef43cab"},
        {"ハナチカラ", "86cd066e-92fa-09cf-a6f6-cb323b692db8"},
        {"ハナマンテン", "5066ea98-49b4-6af4-38e9-e31057835f38"},
        {"はるきらり", "251b8d9c-34f2-037e-95da-25e4f51fb79a"},
        {"はるみずき", "82c8395f-6e09-19d9-2132-f74d96318cfe"},
        {"ハルユタカ", "eb694c71-9537-7dbd-56db-1b951965dcff"},
        {"はる風ふわり", "c700ee2c-96b5-b978-59a4-6040b2cd1981"},
        {"びわほなみ", "49fd432c-b08e-720f-6f85-5da26aaa346a"},
        {"ふくあかり", "635300b6-bf36-5010-a1e3-36d689b43346"},
        {"ふくさやか", "7cf659b2-b709-21b2-2897-ef9eb16623fe"},
        {"ふくはるか", "dbdbc66a-b6df-94a0-f41a-964b0c3d14b1"},
        {"ふくほのか", "336e5546-2b1c-81b7-3418-1b38aa647cad"},
        {"ホクシン", "c0d36f7f-02db-e3fe-e164-e022cbac5eed"},
        {"ミナミノカオリ", "17a5256a-53d5-2c8a-4a2c-8f0b6f5e1796"},
        {"みなみのやわら", "47d9cf31-f6e1-99fd-5b89-65ff703f1c2e"},
        {"みのりのちから", "7ca65137-c8fa-2670-13ea-0d83bb3d0fd4"},
        {"モチハルカ", "0fa627ea-a9c2-94c2-4d74-f0b75ab873ed"},
        {"もち姫", "e9f9f04d-3660-647f-f95b-a8fd20218edc"},
        {"やわら姫", "43bdec4b-32a9-eead-4754-3c4b9406c2f1"},
        {"ゆきちから", "0ae9128f-d411-c27e-689f-3e7c8a7efea7"},
        {"ゆきはるか", "a35cb7bb-64f9-dde0-7508-07340854df11"},
        {"ゆめあかり", "61dffe2f-c706-cc9f-8151-1b78a49a53eb"},
        {"ユメアサヒ", "389f83a8-8ab9-3fbd-9bda-e1d164d35cc4"},
        {"ゆめかおり", "6de06e75-ec96-7dcb-92b9-825f422e32bf"},
        {"ゆめきらり", "c63f7b38-dc9f-2590-0072-a194bdcd1d34"},
        {"ユメシホウ", "ad825d9a-15b2-5de2-9a7a-c3cfa169f6f9"},
        {"ユメセイキ", "48aa3d66-e9d6-93e1-6be1-699747153fdc"},
        {"ゆめちから", "1a7754d6-45c5-62d9-25bc-d9950fa7fa49"},
        {"夏黄金", "122514f5-c961-76f9-d6f4-e6ce8aa74e0a"},
        {"銀河のちから", "79eb4fd8-5da5-d585-bef2-963db209ec73"},
        {"春よ恋", "37eaddf1-5d31-2aa5-d665-28a438261a35"},
        {"長崎Ｗ２号", "e2f2a875-dd72-6228-8056-810149ba8b04"},
        {"農林６１号", "0a2667f9-a92a-79ac-a87e-df8b02566e35"},
        {"福井県大3号", "d17398f6-1c2e-4aa5-e4d7-275333ea7158"}
        };
        /// <summary>
        /// Winter barley variety name to uuid, with its own "Generic" key. The same string appears
        /// in the wheat table with another uuid, so the crop must be known before "Generic" can be
        /// resolved.
        /// </summary>
        public static Dictionary<string, string> dicWinterBarleyVariety2Uuid =
            new Dictionary<string, string>{
            {"Generic", "16cd6196-e5e8-8c21-8497-ccc2e3b1d2c6"},
            {"アスカゴールデン", "e1f2e286-ba3d-19cf-a1ae-cc8163a692b6"},
            {"イチバンボシ", "189de717-db59-7df9-1ac9-02b622014007"},
            {"おうみゆたか", "7447c4de-4921-f5ed-f141-a9554eef1859"},
            {"カシマゴール", "469246eb-6a7d-d50a-cd24-2a476f207e9e"},
            {"カシマムギ", "4ba5a123-0734-9f02-4746-c8fc3b2b540e"},
            {"キラリモチ", "6b64332d-5024-53ae-e603-54673a881f87"},
            {"くすもち二条", "2ee45f67-d462-2049-83ad-d712db38c4b5"},
            {"こはく雪", "7e4523f3-6082-9438-2b1b-d811003206d9"},
            {"こはく二条", "dc709b82-f768-e6f3-86fd-8e756256c367"},
            {"サチホゴールデン", "4dd66015-0343-11fa-8a78-cd4b7ae6b31b"},
            {"さやかぜ", "1df174e7-408f-af8c-abd6-668cd7723a8d"},
            {"シュンライ", "9e64fdd9-33f7-9436-a207-234c89fc2500"},
            {"しゅんれい", "76bef4a5-b92d-4591-5e10-8fdb4d45842c"},
            {"しらゆり二条", "d6cd4a69-b419-2f7b-9f48-5bf01bc6c4d4"},
            {"スカイゴールデン", "c6bcc9e1-7cae-550f-ad02-84a419d44af5"},
            {"すずかぜ", "1de5ad8d-3990-c0c4-fdfe-6226b87137f7"},
            {"セツゲンモチ", "3ae7fb89-3574-d288-e72a-4bff7b891ecc"},
            {"ダイシモチ", "35b54777-c60c-286b-4a60-ed529661c490"},
            {"とちのいぶき", "5d9ce2e0-9b36-6f6e-8546-bd8b3a81aab4"},
            {"トヨノカゼ", "b816150a-e5dc-776f-cedc-33ddeda94658"},
            {"トヨノホシ", "5e14753a-3512-3859-2710-bf80223b2915"},
            {"ニシノチカラ", "c4182b1a-9dc0-dfd8-bdad-93ad8eabe7cd"},
            {"ニシノホシ", "5ec3748c-093d-c408-ee06-d0b74a5c6fe9"},
            {"ニューサチホゴールデン", "230514e6-320d-edd0-2629-129e8f4a60a1"},
            {"はねうまもち", "3223ac95-4dc5-66c9-fec6-18ed881925c6"},
            {"ハルアカネ", "43db1d0a-42db-3f0f-110c-d52afca9e1e1"},
            {"はるか二条", "ba732cd8-e6aa-322d-db5d-6b6ad06eaf5b"},
            {"はるさやか", "a97b1fb4-bbe4-8d34-71ed-6584bbb8673f"},
            {"はるしずく", "d4e9cab3-ae57-9b78-8588-c6965ac4ac46"},
            {"ハルヒメボシ", "0bb44294-37f8-716b-18d2-7359da1ccf13"},
            {"ヒノデハダカ", "81202186-0fb3-da79-fb76-c02db6cde49d"},
            {"ビューファイバー", "4dd319b3-f794-457f-ecc4-e1d92d578ad1"},
            {"ファイバースノウ", "f761a6d7-f01a-77bb-4a3b-486fc340a6ca"},
            {"フクミファイバー", "68405e1c-67dd-9c9c-621b-6745f87f31ff"},
            {"べんけいむぎ", "d6783ea8-b1e5-be40-14b3-aee8a5219863"},
            {"ほうしゅん", "76cc7b1c-e1ea-f9e8-d7f5-741b8e84c7ed"},
            {"ホワイトファイバー", "9e413e24-76c3-cd65-5887-8325696ddc59"},
            {"マンネンボシ", "023a98aa-54c0-a0ee-52f3-7ad3dbe44045"},
            {"ミカモゴールデン", "ed5a3341-596b-4f00-7305-8fac76787dfe"},
            {"ミノリムギ", "8d8e656a-de86-3426-cdde-e2e9ead3fc87"},
            {"ミハルゴールド", "02ba5365-9b02-8872-5faa-a9e042b852f9"},
            {"もち絹香", "a33218af-6d25-39fe-21f4-983ed5516548"},
            {"もっちりぼし", "6f7c6762-2e07-375c-7295-7a4751f921c9"},
            {"ゆきはな六条", "449a5ac2-397f-18ab-3f9d-318cb6134979"},
            {"ユメサキボシ", "98cab18c-45b9-1642-ebc5-514377fac4e2"},
            {"ワキシーファイバー", "a414e412-ddef-1998-9c93-9876f41ba55f"},
            {"宮崎裸", "09c11028-8198-30fb-60b6-1e4adf525590"},
            {"御島稞", "e1168601-0d70-b04a-8122-72353e5dcef4"},
            {"彩の星", "1e85ddbe-f2c1-aa23-8d99-547972d697af"},
            {"長崎御島", "88b51fcb-11ba-ad3a-5e8f-2f93fd9d8f91"},
            {"白妙二条", "63243baa-bfae-54ee-068b-b2e36e141cdb"},
            {"米澤モチ２号", "fdd9dcbe-529a-1008-2365-84c00a4f05ea"},
            {"煌二条", "0f389601-d432-70d4-86e1-fc2d9ad1f55b"},
        };

        /// <summary>
        /// Grassland variety name to uuid, ending with the catch-all "汎用/その他". The slash there is
        /// ASCII, not the full-width "／" used in SEEDED.
        /// </summary>
        public static Dictionary<string, string> dicGrassLandVariety2Uuid =
            new Dictionary<string, string>{
            {"イタリアンライグラス", "4fcbdc18-699b-125f-5342-dfe4eff70cfb"},
            {"オーチャードグラス", "fc5f3c44-4018-b9c7-cb0c-fe31167f2504"},
            {"グリーンミレット", "a221064f-3f38-8985-716a-004d4bfca57c"},
            {"スーダングラス", "f9b5c60e-f270-512c-a21a-b7037adc1a8b"},
            {"ソルゴー", "760f1270-61a3-4b3e-1dcb-1758fcff06e3"},
            {"チモシー", "9a4f270a-860f-6085-e474-d7038100b6f7"},
            {"ペレニアルライグラス", "44765fbc-0ceb-9daf-4b81-c916e9f99c7f"},
            {"汎用/その他", "2d7e3279-1978-6325-1166-4af7a6786760"}
            };

        /////////////////////////////////////////////
        /// 
        /// <summary>
        /// 逆引き
        /// </summary>
        private static Dictionary<string, string> dicCropUuid2Name = null;
        /// <summary>
        /// Private and null until assigned. For the nineteen crops whose pre-crop uuid equals their
        /// crop uuid, a uuid-to-name table built from either source gives the same name back.
        /// </summary>
        private static Dictionary<string, string> dicPreCropUuid2Name = null;
        /// <summary>
        /// Private and null until assigned. The tillage table maps 不耕起 to an empty string and 畦塗り
        /// to the same uuid that the drainage table gives 明渠排水 溝切. A single combined reverse table
        /// would therefore let one uuid overwrite the other, or throw under Add; separate tables
        /// keep each uuid unambiguous.
        /// </summary>
        private static Dictionary<string, string> dicTillageUuid2Name = null;
        /// <summary>
        /// Private and null until assigned. In the drainage table, 排水の準備なし also maps to an empty
        /// string, the same value 不耕起 has in the tillage table, which is one more reason tillage
        /// and drainage are kept apart.
        /// </summary>
        private static Dictionary<string, string> dicDrainagePreparationUuid2Name = null;
        /// <summary>
        /// Private and null until assigned. In dicDiseaseName2Uuid the DESEASE5 and DESEASE7 values
        /// each hold two uuids joined by a comma. Inverting the raw values would produce keys that
        /// match neither uuid alone. Splitting on ',' first turns the nine entries into eleven uuid
        /// keys.
        /// </summary>
        private static Dictionary<string, string> dicDiseaseUuid2Name = null;
        /// <summary>
        /// Public and null until assigned. The five Japanese texts in dicEstMethodName2Jpn are all
        /// different, so a text-to-code inverse built from it has five entries with no collision.
        /// </summary>
        public static Dictionary<string, string> dicEstMethodJpn2Name = null;

        //----------------------------------------------------------------------

        public const string FIELD_NAME = "圃場名";
        /// <summary>
        /// Like the other plain labels in this group, this is a const string: references compile to
        /// the literal itself, and it can be used in switch case labels and attribute arguments.
        /// </summary>
        public const string FIELD_UUID = "圃場uuid";
        public const string FIELD_AREA = "圃場面積";
        public const string CROPSEASON_UUID = "作期uuid";
        public const string CROP = "作物";
        public const string VARIETY = "品種";
        /// <summary>
        /// The separator is the full-width "／"; a label written with the ASCII "/" is a different
        /// string and will not compare equal.
        /// </summary>
        public const string SEEDED = "播種日／移植日";
        public const string CROPPED = "収穫日";
        public const string LIFECYCLE_STATE = "圃場状況";
        /// <summary>
        /// This label and YIELD differ only in their wording, so they are two distinct keys
        /// wherever both are used.
        /// </summary>
        public const string YIELD_EX = "予想収量";
        public const string YIELD = "実際の収穫量";
        /// <summary>
        /// This is a single label; the pre-crop names themselves come from dicPreCropName2Uuid.
        /// </summary>
        public const string PRECROP = "前作";
        public const string TILLAGE = "耕起";
        public const string ESTABLISH_METHOD = "作付方法";
        public const string ESTABLISH_GROWTH_STAGE = "作付時の生育ステージ";

        /// <summary>
        /// Each slotted family has five labels: slot 0 takes an existing name, and slots 1 to 4 are
        /// literals ending in ① to ④. Slot 0 is static readonly because it copies another member,
        /// so it is a run-time value. Unlike the const slots, it cannot appear in a case label or
        /// const expression, and it holds whatever GROWTHSTAGE contains when the type initializes.
        /// </summary>
        public static readonly string GROWTHSTAGE0 = GROWTHSTAGE;
        public const string GROWTHSTAGE1 = "生育ステージ①";
        public const string GROWTHSTAGE2 = "生育ステージ②";
        public const string GROWTHSTAGE3 = "生育ステージ③";
        public const string GROWTHSTAGE4 = "生育ステージ④";

        /// <summary>
        /// Same five-slot layout for nutrition: slot 0 copies NUTRITION and slots 1–4 add ① to ④ to
        /// 施肥状況.
        /// </summary>
        public static readonly string NUTRITION0 = NUTRITION;
        public const string NUTRITION1 = "施肥状況①";
        public const string NUTRITION2 = "施肥状況②";
        public const string NUTRITION3 = "施肥状況③";
        public const string NUTRITION4 = "施肥状況④";

        /// <summary>
        /// Water status follows the same layout, with WATERSTATUS copied into slot 0.
        /// </summary>
        public static readonly string WATERSTAT0 = WATERSTATUS;
        public const string WATERSTAT1 = "水管理状況①";
        public const string WATERSTAT2 = "水管理状況②";
        public const string WATERSTAT3 = "水管理状況③";
        public const string WATERSTAT4 = "水管理状況④";

        /// <summary>
        /// These two recommendation labels have no numbered slots, unlike the RECOMM family below.
        /// </summary>
        public const string NUTRITION_RECOMM = "肥料散布推奨";
        public const string WATERMAN_RECOMM = "入水処理推奨";

        /// <summary>
        /// Slot 0 copies RECOMM; slots 1–4 are the numbered 推奨事項 labels.
        /// </summary>
        public static readonly string RECOMM0 = RECOMM;
        public const string RECOMM1 = "推奨事項①";
        public const string RECOMM2 = "推奨事項②";
        public const string RECOMM3 = "推奨事項③";
        public const string RECOMM4 = "推奨事項④";

        /// <summary>
        /// Slot 0 copies SEASON_STAT, which dicTroubleType also uses as the text for the "disease"
        /// code, so those two strings are always equal.
        /// </summary>
        public static readonly string SEASON_STATUS0 = SEASON_STAT;
        public const string SEASON_STATUS1 = "病害リスク①";
        public const string SEASON_STATUS2 = "病害リスク②";
        public const string SEASON_STATUS3 = "病害リスク③";
        public const string SEASON_STATUS4 = "病害リスク④";

        /// <summary>
        /// The first digit of a RISK name picks the disease and the second picks the slot: RISKn0
        /// holds DESEASEn for n from 0 to 8. So RISK00, RISK10 … RISK80 are exactly the nine keys
        /// of dicDiseaseName2Uuid. For example, RISK53 is "うどんこ病③", the third numbered slot of the
        /// DESEASE5 family.
        /// </summary>
        public static readonly string RISK00 = DESEASE0;
        public const string RISK01 = "紋枯病①";
        public const string RISK02 = "紋枯病②";
        public const string RISK03 = "紋枯病③";
        public const string RISK04 = "紋枯病④";

        /// <summary>
        /// Slot 0 of the second disease family is DESEASE1; the numbered slots spell out 葉いもち病.
        /// </summary>
        public static readonly string RISK10 = DESEASE1;
        public const string RISK11 = "葉いもち病①";
        public const string RISK12 = "葉いもち病②";
        public const string RISK13 = "葉いもち病③";
        public const string RISK14 = "葉いもち病④";

        /// <summary>
        /// DESEASE2 heads this family. In dicDiseaseName2Uuid it is inserted after DESEASE3, but
        /// lstStressUuid still lists it third.
        /// </summary>
        public static readonly string RISK20 = DESEASE2;
        public const string RISK21 = "稲こうじ病①";
        public const string RISK22 = "稲こうじ病②";
        public const string RISK23 = "稲こうじ病③";
        public const string RISK24 = "稲こうじ病④";

        /// <summary>
        /// Slot 0 is DESEASE3, inserted before DESEASE2 in dicDiseaseName2Uuid.
        /// </summary>
        public static readonly string RISK30 = DESEASE3;
        public const string RISK31 = "穂いもち病①";
        public const string RISK32 = "穂いもち病②";
        public const string RISK33 = "穂いもち病③";
        public const string RISK34 = "穂いもち病④";

        /// <summary>
        /// Slot 0 is DESEASE4; the numbered slots are the 白葉枯病 labels.
        /// </summary>
        public static readonly string RISK40 = DESEASE4;
        public const string RISK41 = "白葉枯病①";
        public const string RISK42 = "白葉枯病②";
        public const string RISK43 = "白葉枯病③";
        public const string RISK44 = "白葉枯病④";

        /// <summary>
        /// DESEASE5 heads this family; its entry in dicDiseaseName2Uuid holds two comma-joined
        /// uuids.
        /// </summary>
        public static readonly string RISK50 = DESEASE5;
        public const string RISK51 = "うどんこ病①";
        public const string RISK52 = "うどんこ病②";
        public const string RISK53 = "うどんこ病③";
        public const string RISK54 = "うどんこ病④";

        /// <summary>
        /// Slot 0 is DESEASE6, whose disease entry holds a single uuid.
        /// </summary>
        public static readonly string RISK60 = DESEASE6;
        public const string RISK61 = "網斑病①";
        public const string RISK62 = "網斑病②";
        public const string RISK63 = "網斑病③";
        public const string RISK64 = "網斑病④";

        /// <summary>
        /// DESEASE7 heads this family and, like DESEASE5, has two comma-joined uuids in the disease
        /// table.
        /// </summary>
        public static readonly string RISK70 = DESEASE7;
        public const string RISK71 = "赤さび病①";
        public const string RISK72 = "赤さび病②";
        public const string RISK73 = "赤さび病③";
        public const string RISK74 = "赤さび病④";

        /// <summary>
        /// The last family, DESEASE8, closes the nine covered by lstStressUuid.
        /// </summary>
        public static readonly string RISK80 = DESEASE8;
        public const string RISK81 = "赤かび病①";
        public const string RISK82 = "赤かび病②";
        public const string RISK83 = "赤かび病③";
        public const string RISK84 = "赤かび病④";

        //--
        public const string SPRAYING01  = "散布作業①";
        /// <summary>
        /// The spraying labels run from 01 to 15 and ① to ⑮; SPRAYINGX_nn below uses the same
        /// numbering, so slot k in one list has the same circled digit as slot k in the other. ⑪ to
        /// ⑮ are single Unicode circled-number characters, just like ① to ⑩.
        /// </summary>
        public const string SPRAYING02  = "散布作業②";
        public const string SPRAYING03  = "散布作業③";
        public const string SPRAYING04  = "散布作業④";
        public const string SPRAYING05  = "散布作業⑤";
        public const string SPRAYING06  = "散布作業⑥";
        public const string SPRAYING07  = "散布作業⑦";
        public const string SPRAYING08  = "散布作業⑧";
        public const string SPRAYING09  = "散布作業⑨";
        public const string SPRAYING10  = "散布作業⑩";
        public const string SPRAYING11  = "散布作業⑪";
        public const string SPRAYING12  = "散布作業⑫";
        public const string SPRAYING13  = "散布作業⑬";
        public const string SPRAYING14  = "散布作業⑭";
        public const string SPRAYING15  = "散布作業⑮";

        /// <summary>
        /// There are fifteen 散布の内容 labels, numbered to match SPRAYING01 to SPRAYING15.
        /// </summary>
        public const string SPRAYINGX_01 = "散布の内容①";
        public const string SPRAYINGX_02 = "散布の内容②";
        public const string SPRAYINGX_03 = "散布の内容③";
        public const string SPRAYINGX_04 = "散布の内容④";
        public const string SPRAYINGX_05 = "散布の内容⑤";
        public const string SPRAYINGX_06 = "散布の内容⑥";
        public const string SPRAYINGX_07 = "散布の内容⑦";
        public const string SPRAYINGX_08 = "散布の内容⑧";
        public const string SPRAYINGX_09 = "散布の内容⑨";
        public const string SPRAYINGX_10 = "散布の内容⑩";
        public const string SPRAYINGX_11 = "散布の内容⑪";
        public const string SPRAYINGX_12 = "散布の内容⑫";
        public const string SPRAYINGX_13 = "散布の内容⑬";
        public const string SPRAYINGX_14 = "散布の内容⑭";
        public const string SPRAYINGX_15 = "散布の内容⑮";

        /// <summary>
        /// Water management tasks have ten slots, ① to ⑩.
        /// </summary>
        public const string WATERMANTASK_01 = "水管理作業①";
        public const string WATERMANTASK_02 = "水管理作業②";
        public const string WATERMANTASK_03 = "水管理作業③";
        public const string WATERMANTASK_04 = "水管理作業④";
        public const string WATERMANTASK_05 = "水管理作業⑤";
        public const string WATERMANTASK_06 = "水管理作業⑥";
        public const string WATERMANTASK_07 = "水管理作業⑦";
        public const string WATERMANTASK_08 = "水管理作業⑧";
        public const string WATERMANTASK_09 = "水管理作業⑨";
        public const string WATERMANTASK_10 = "水管理作業⑩";

        /// <summary>
        /// Seed treatment has five slots, ① to ⑤.
        /// </summary>
        public const string SEED_TREATMENT_01 = "種子処理①";
        public const string SEED_TREATMENT_02 = "種子処理②";
        public const string SEED_TREATMENT_03 = "種子処理③";
        public const string SEED_TREATMENT_04 = "種子処理④";
        public const string SEED_TREATMENT_05 = "種子処理⑤";

        /// <summary>
        /// Seedling-box treatment also has five slots. As with the other slot lists, adding a sixth
        /// means adding both a constant and the next circled digit by hand.
        /// </summary>
        public const string SEED_BOX_TREATMENT_01 = "育苗期処理①";
        public const string SEED_BOX_TREATMENT_02 = "育苗期処理②";
        public const string SEED_BOX_TREATMENT_03 = "育苗期処理③";
        public const string SEED_BOX_TREATMENT_04 = "育苗期処理④";
        public const string SEED_BOX_TREATMENT_05 = "育苗期処理⑤";
        //--


        //---------
        /// <summary>
        /// 耕起処理
        /// </summary>
        public static Dictionary<string, string> dicTillageName2Uuid = new Dictionary<string, string> {
            {"不耕起", ""},
            {"代かき", "5755c969-1628-fd5c-65d1-0c80ca473e26"},
            {"耕うん・耕起・有機物すき込み", "7f104a7f-2a4a-94e4-b6ec-084df5521f42"},
            {"天地返し", "f5ea64b4-d655-5ba1-ab4e-11600b49b57b" },
            {"耕うん・耕起", "ec2dc33b-0975-e6aa-8f63-1c31aeac7918" },
            {"畦塗り", "c6866172-ce0d-e7cf-4763-1337ce3957b5" },
            {"圃場平均化（レーザーレベラー）", "482a8202-9148-dd73-1e52-b2856a128050" },
            {"圃場平均化（レーザーレベラー）＋耕運・耕起", "914c8b9b-b669-0fcd-ab79-fd83a3f78cc9" },
            {"畝立て", "d55add19-3bb9-d693-7619-20e3d6eec018" },
            {"中耕培土", "046c561f-1d84-209d-1a37-563089153642" },
            {"耕起+畝立て", "d843afe6-9a8b-dd0c-cf83-f2f232bda0ec" },
            {"直播", "bcb1f58b-38a3-14f5-88f5-9ec058d805b3" },
            {"耕起", "0f88afe7-0910-dde6-9fed-5660dfa202f5" },
            };
        //---
        public static Dictionary<string, string> dicDrainagePreparation2Uuid = new Dictionary<string, string> {
            {"明渠排水 溝切", "c6866172-ce0d-e7cf-4763-1337ce3957b5" },
            {"暗渠排水", "34bc2748-28f2-d8c4-684b-f704a80c7ba0" },
            {"排水の準備なし", "" }
            };
        //-------------------------------------
        public static Dictionary<string, string> dicLifeCycleStatus = new Dictionary<string, string> {
            {"planned", "計画中" },
            {"active", "生育中" },
            {"closed", "終了" }
            };
        //-------------------------------------
        public static string VoidCropName = VOID_NAME;

        /// <summary>
        /// Disease name to uuid, with nine keys, DESEASE0 to DESEASE8; DESEASE3 is added before
        /// DESEASE2. The DESEASE5 and DESEASE7 values each pack two uuids separated by a comma, so
        /// the nine entries carry eleven uuids. Code that matches a single uuid must split the
        /// value on ',' first. This field must stay above lstStressUuid: within one declaration,
        /// initializers run top to bottom, and moving it below would leave it null when the list
        /// reads it.
        /// </summary>
        public static Dictionary<string, string> dicDiseaseName2Uuid = new Dictionary<string, string> {
            {DESEASE0, "69ba4355-4a23-1fa5-c9d2-bf88a2f7d2c9"},
            {DESEASE1, "573c1e5b-7442-0fec-aa33-2b57c1f500f7"},
            {DESEASE3, "9e3d7399-d998-17bd-c419-de33ba975b20"},
            {DESEASE4, "4be95810-23a8-435a-9ac9-16f703a16a6d"},
            {DESEASE2, "8fb94cbd-342a-7d5b-b4cc-bf0d8e71597c"},
            {DESEASE5, "660fd8da-a848-a87d-8a2a-415e038be176,bd376c4b-d813-d987-c30c-142162d2c02e"},
            {DESEASE6, "b896fe27-6f6e-2d60-23e8-6ce70286c6f8"},
            {DESEASE7, "0b0598bd-cea2-4c17-cacd-7d2d68dbeefe,89bd1618-1b9e-77b1-1087-774bc77fa1a7"},
            {DESEASE8, "26d32e84-39e3-db57-4e3b-1b1236ec7451"}
        };

        /// <summary>
        /// Establishment-method code to Japanese text, five entries. "direct_seeding" gives 直播, the
        /// same text as a key in the tillage table, but the two tables are separate and never
        /// merged here.
        /// </summary>
        public static Dictionary<string, string> dicEstMethodName2Jpn = new Dictionary<string, string> {
            {"transplanting", "移植" },
            {"direct_seeding", "直播" },
            {"direct_seeding_wet", "湛水直播水稲" },
            {"direct_seeding_dry","乾田直播水稲" },
            {"mykos_dry_direct_seeding", "乾田直播水稲(節水)" }
            };
        //---
        public static Dictionary<string, string> dicTroubleType = new Dictionary<string, string> {
            {"disease", SEASON_STAT },
            {"lodging", "倒伏リスク" },
            {"insect", "虫害リスク" },
            {"abiotic", "物理的障害" }
        };
        /// <summary>
        /// Risk status code to Japanese text. Both "inactive" and "disabled" give 予測期間外, so the
        /// shown text cannot tell which code it came from, and a text-to-code inverse would collide
        /// on it. The dicTroubleType table just above maps the four trouble categories, with
        /// "disease" reusing SEASON_STAT.
        /// </summary>
        public static Dictionary<string, string> dicTroubleStatus = new Dictionary<string, string> {
            {"high","高リスク" },
            {"medium","中リスク" },
            {"low","低リスク" },
            {"inactive","予測期間外" },
            {"protected", "保護中" },
            {"no_information", "データなし" },
            {"disabled","予測期間外" }
            };

        /// <summary>
        /// Uses the codes high, low and protected, which dicTroubleStatus also has, but with
        /// nutrition wording; the same code reads differently depending on the table. There is no
        /// "medium" key here, so indexing with "medium" throws KeyNotFoundException, while
        /// TryGetValue returns false.
        /// </summary>
        public static Dictionary<string, string> dicNutritionStatus = new Dictionary<string, string> {
            {"high", "施肥が必要" },
            {"low", "施肥は不要" },
            {"protected", "施肥が完了" }
            };
        /// <summary>
        /// This is the water counterpart of dicNutritionStatus, with the same three codes and
        /// parallel wording.
        /// </summary>
        public static Dictionary<string, string> dicWaterStatus = new Dictionary<string, string> {
            {"high", "水管理が必要" },
            {"low", "水管理は不要" },
            {"protected", "水管理が完了" }
            };

        /// <summary>
        /// Only two water-management types are known; any other code fails an indexer lookup.
        /// </summary>
        public static Dictionary<string, string> dicWaterManType = new Dictionary<string, string> {
            {"irrigation", "灌漑" },
            {"drainage", "排水" }
            };

        //----------- リコメンテーションの推奨処理
        public static Dictionary<string, string> dicRecommType = new Dictionary<string, string> {
            { "fungicide_application", "殺菌剤" },
            { "insecticide_application", "殺虫剤" },
            { "plant_growth_regulator_application", "成長調整剤" },
            { "fertilizer_application", "施肥" },
            { "water_management", "入水処理" }
            };
        /// <summary>
        /// "necessary" and "recommended" both give 施肥が必要, the same text as
        /// dicNutritionStatus["high"], and "not_needed" matches its "low" text. So a recommendation
        /// status and a nutrition status show identically. dicRecommType, just above, names the
        /// five recommendation kinds.
        /// </summary>
        public static Dictionary<string, string> dicNutRecommStatus = new Dictionary<string, string> {
            {"necessary", "施肥が必要" },
            {"recommended", "施肥が必要" },
            {"not_needed", "施肥は不要" }
            };
        /// <summary>
        /// Water recommendation status follows the same folding: two codes share 水管理が必要, matching
        /// dicWaterStatus["high"].
        /// </summary>
        public static Dictionary<string, string> dicWaterRecommStatus = new Dictionary<string, string> {
            {"necessary", "水管理が必要" },
            {"recommended", "水管理が必要" },
            {"not_needed", "水管理は不要" }
            };
        /// <summary>
        /// Unlike the two tables above, this one keeps "necessary" and "recommended" apart, with
        /// three distinct texts.
        /// </summary>
        public static Dictionary<string, string> dicRecommStatus = new Dictionary<string, string> {
            {"necessary", "必要" },
            {"recommended", "推奨処置" },
            {"not_needed", "不要" }
            };

        /// <summary>
        /// Lists the disease uuid strings in DESEASE order 0 to 8, so index i holds DESEASEi's
        /// value whatever the dictionary's own insertion order. Entries 5 and 7 are comma-joined
        /// pairs. Each element uses the indexer, so a renamed or missing key throws
        /// KeyNotFoundException while the type initializes, surfacing as
        /// TypeInitializationException on first use of XarvioMan.
        /// </summary>
        public static List<string> lstStressUuid = new List<string>{
            dicDiseaseName2Uuid[DESEASE0],
            dicDiseaseName2Uuid[DESEASE1],
            dicDiseaseName2Uuid[DESEASE2],
            dicDiseaseName2Uuid[DESEASE3],
            dicDiseaseName2Uuid[DESEASE4],
            dicDiseaseName2Uuid[DESEASE5],
            dicDiseaseName2Uuid[DESEASE6],
            dicDiseaseName2Uuid[DESEASE7],
            dicDiseaseName2Uuid[DESEASE8]
        };
        /// <summary>
        /// Execution state code to text. "planned" gives 計画中, the same text dicLifeCycleStatus uses
        /// for its own "planned" code. "auto_executed" gets the separate text 実施済A, so it stays
        /// distinguishable from "executed".
        /// </summary>
        public static Dictionary<string, string> dicExecState = new Dictionary<string, string> {
            {"planned", "計画中" },
            {"executed", "実施済" },
            {"auto_executed", "実施済A" },
            {"overdue", "遅延" }
        };
        /// <summary>
        /// Assignment state code to text; all four texts are different, so an inverse lookup is
        /// unambiguous.
        /// </summary>
        public static Dictionary<string, string> dicAssignedSate = new Dictionary<string, string> {
            {"accepted", "受理済み" },
            {"rejected", "却下" },
            {"unacknowledged", "未了承" },
            {"unassigned", "未割り当て" }
        };
        /// <summary>
        /// Spray action code to text. Four codes and texts match dicRecommType exactly; this table
        /// adds herbicide_application, while dicRecommType has water_management instead. A code
        /// valid in one table can therefore be missing from the other.
        /// </summary>
        public static Dictionary<string, string> dicSprayActionType = new Dictionary<string, string> {
            {"plant_growth_regulator_application","成長調整剤"},
            {"herbicide_application", "除草剤"},
            {"fungicide_application", "殺菌剤"},
            {"insecticide_application", "殺虫剤"},
            {"fertilizer_application", "施肥"}
            };
        /// <summary>
        /// Rice BBCH growth-stage codes to Japanese descriptions. Keys are "BBCH", one space and
        /// two zero-padded digits, so "BBCH 5" or "BBCH05" will not match "BBCH 05". The codes are
        /// sparse: after "BBCH 14" the next key is "BBCH 21", so the indexer throws for "BBCH 15"
        /// and TryGetValue is needed for codes that may fall in a gap.
        /// </summary>
        public static Dictionary<string, string> dicRiceBBCH = new Dictionary<string, string> {
            {"BBCH 00", "乾燥種子"},
            {"BBCH 01", "浸種"},
            {"BBCH 03", "催芽はと胸状態"},
            {"BBCH 05", "穎果から幼根の出現"},
            {"BBCH 06", "幼根の伸長／根毛、側根の出現"},
            {"BBCH 07", "しょう葉の出現"},
            {"BBCH 09", "出芽始～出芽前" },
            {"BBCH 10", "1葉の出葉"},
            {"BBCH 11", "1葉期"},
            {"BBCH 12", "2葉期"},
            {"BBCH 13", "3葉期"},
            {"BBCH 14", "4葉期"},
            {"BBCH 21", "分げつ開始期"},
            {"BBCH 22", "主茎と分げつ2本"},
            {"BBCH 23", "主茎と分げつ3本"},
            {"BBCH 24", "主茎と分げつ4本"},
            {"BBCH 25", "主茎と分げつ5本"},
            {"BBCH 26", "主茎と分げつ6本"},
            {"BBCH 27", "主茎と分げつ7本"},
            {"BBCH 28", "主茎と分げつ8本"},
            {"BBCH 29", "最高分げつ期"},
            {"BBCH 30", "幼穂形成始期：幼穂長1mm"},
            {"BBCH 32", "幼穂形成期：幼穂長1-2mm"},
            {"BBCH 34", "幼穂形成期~止葉期"},
            {"BBCH 37", "止め葉の出始め"},
            {"BBCH 41", "幼穂形成期"},
            {"BBCH 43", "穂ばらみ期"},
            {"BBCH 45", "穂ばらみ後期"},
            {"BBCH 47", "止め葉の葉しょうの開裂"},
            {"BBCH 49", "出穂直前：穂の出始め" },
            {"BBCH 51", "出穂始：10％出穂"},
            {"BBCH 55", "出穂期：50％出穂"},
            {"BBCH 56", "出穂期：60％出穂"},
            {"BBCH 57", "出穂期：70％出穂"},
            {"BBCH 58", "出穂期：80％出穂"},
            {"BBCH 59", "100％出穂"},
            {"BBCH 71", "穎果に水分が満ちる"},
            {"BBCH 75", "乳熟期"},
            {"BBCH 77", "乳熟期の後半"},
            {"BBCH 83", "糊熟期の前半"},
            {"BBCH 85", "糊熟期"},
            {"BBCH 87", "糊熟期の後半"},
            {"BBCH 89", "成熟期（完熟期）"},
            {"BBCH 92", "過熟"},
            {"BBCH 99", "収穫後"}
            };
        /// <summary>
        /// Soy BBCH descriptions use the same key format. There is no "BBCH 10", since 09 is
        /// followed by 11, and after "BBCH 19" the keys jump straight to "BBCH 51".
        /// </summary>
        public static Dictionary<string, string> dicSoyBBCH = new Dictionary<string, string> {
            {"BBCH 00", "乾燥子実"},
            {"BBCH 01", "吸水始め"},
            {"BBCH 03", "吸水完了"},
            {"BBCH 05", "幼根の発根"},
            {"BBCH 06", "幼根の伸長；根毛の形成"},
            {"BBCH 07", "出芽直前"},
            {"BBCH 08", "出芽始め"},
            {"BBCH 09", "出芽期"},
            {"BBCH 11", "初生葉展開期"},
            {"BBCH 12", "第1本葉展開期"},
            {"BBCH 13", "第2本葉展開期"},
            {"BBCH 14", "第3本葉展開期"},
            {"BBCH 15", "第4本葉展開期"},
            {"BBCH 16", "第5本葉展開期"},
            {"BBCH 17", "第6本葉展開期"},
            {"BBCH 18", "第7本葉展開期"},
            {"BBCH 19","第8本葉展開期"},
            {"BBCH 51", "着蕾期"},
            {"BBCH 61", "開花初め(10%が開花)"},
            {"BBCH 65", "開花期(50%が開花)"},
            {"BBCH 69", "開花終期"},
            {"BBCH 71", "莢伸長期"},
            {"BBCH 73", "子実肥大初期"},
            {"BBCH 75", "子実肥大期"},
            {"BBCH 79", "子実肥大終期"},
            {"BBCH 81", "黄葉期"},
            {"BBCH 83", "落葉始期"},
            {"BBCH 85", "落葉期"},
            {"BBCH 87", "落葉後期"},
            {"BBCH 89", "成熟期"},
            {"BBCH 99", "収穫後の子実"}
            };
        /// <summary>
        /// Winter wheat BBCH descriptions in the same format. After "BBCH 00" the next key is "BBCH
        /// 09", so early codes such as "BBCH 05" are absent for wheat even though the rice table
        /// has them.
        /// </summary>
        public static Dictionary<string, string> dicWinterwheatBBCH = new Dictionary<string, string> {
            {"BBCH 00","乾燥種子(播種直後)"},
            {"BBCH 09", "出芽始"},
            {"BBCH 10", "出芽期～出芽揃"},
            {"BBCH 11", "1葉期"},
            {"BBCH 12", "2葉期"},
            {"BBCH 13", "3葉期"},
            {"BBCH 14", "4葉期"},
            {"BBCH 15", "5葉期"},
            {"BBCH 16", "6葉期"},
            {"BBCH 17", "7葉期"},
            {"BBCH 18", "8葉期"},
            {"BBCH 19", "9葉期またはそれ以上"},
            {"BBCH 21", "分げつ開始期：主茎と分げつ1本"},
            {"BBCH 22", "主茎と分げつ2本"},
            {"BBCH 23", "主茎と分げつ3本"},
            {"BBCH 24", "主茎と分げつ4本"},
            {"BBCH 25", "主茎と分げつ5本"},
            {"BBCH 26", "主茎と分げつ6本"},
            {"BBCH 27", "主茎と分げつ7本"},
            {"BBCH 28", "主茎と分げつ8本"},
            {"BBCH 29", "主茎と分げつ9本またはそれ以上"},
            {"BBCH 30", "節間伸長開始期"},
            {"BBCH 31", "第1節間が1㎝以上"},
            {"BBCH 32", "第2節間が2㎝以上"},
            {"BBCH 33", "第3節間が2㎝以上"},
            {"BBCH 34", "第4節間が2㎝以上"},
            {"BBCH 35", "第5節間が2㎝以上"},
            {"BBCH 36", "第6節間が2㎝以上"},
            {"BBCH 37", "止葉の出始め"},
            {"BBCH 38", "止葉展開期"},
            {"BBCH 39", "止葉の完全展開期"},
            {"BBCH 41", "止め葉の葉しょうの伸展"},
            {"BBCH 43", "穂ばらみ中期・穂ばらみ視認期"},
            {"BBCH 45", "穂ばらみ後期・穂ばらみ期"},
            {"BBCH 47", "止め葉の葉しょうの開裂"},
            {"BBCH 49", "最初の芒の視認（有芒品種のみ）"},
            {"BBCH 51", "出穂始：10％出穂まで"},
            {"BBCH 52", "出穂始：20％出穂"},
            {"BBCH 53", "30％出穂"},
            {"BBCH 54", "出穂期：40％出穂"},
            {"BBCH 55", "出穂期：50％出穂"},
            {"BBCH 56", "60％出穂"},
            {"BBCH 57", "70％出穂"},
            {"BBCH 58", "穂揃期：80％出穂"},
            {"BBCH 59", "100％出穂"},
            {"BBCH 61", "穂の10％開花"},
            {"BBCH 65","開花期：穂の40～50％開花" },
            {"BBCH 69", "穂の100％開花"},
            {"BBCH 71", "穎果に水分が満ちる"},
            {"BBCH 73", "乳熟初期"},
            {"BBCH 75", "乳熟期"},
            {"BBCH 77","乳熟後期" },
            {"BBCH 83", "糊熟期"},
            {"BBCH 85", "黄熟期"},
            {"BBCH 87", "成熟期"},
            {"BBCH 89", "完熟期"},
            {"BBCH 92", "過熟・穎果が硬化（爪で窪みつかない）"},
            {"BBCH 99", "収穫後"}
            };


        /// <summary>
        /// As a const int, 2000 is fixed at compile time; none of the tables above reads it.
        /// </summary>
        public const int MAXFIELD = 2000;      // 圃場取得最大数内部チェック
        /// <summary>
        /// This is a writable static shared by every user of the class, and it starts at -1.
        /// Nothing here guards concurrent writes.
        /// </summary>
        public static int xProgress = -1;
        /// <summary>
        /// This is a writable static flag that starts false and is shared across the program.
        /// </summary>
        public static bool MinAreaFlg = false;
        //-------------------------------------------------
        #region constructor

        static XarvioMan()
        {
            // By the time this body runs, C# has already executed all static field initializers of
            // the class, so every variety table above is filled. XarvioMan_Names is called before
            // either per-crop map is built.
            XarvioMan_Names();

            // Builds, for each of the nineteen crops, a list of its variety names; VOID_NAME has
            // no entry, so indexing this map with it throws. ToList copies the keys as they are
            // now, so later changes to a variety table are not reflected in these lists. List
            // order is the dictionary's enumeration order, which for these add-only tables follows
            // the initializers in current .NET but is not guaranteed.
            dicDDLVariety = new Dictionary<string, List<string>>
            {
                { "稲", dicRiceVariety2Uuid.Keys. ToList()},
                { SOY_NAME, dicSoyVariety2Uuid.Keys.ToList()},
                { DRYBEANS_NAME, dicDryBeansVariety2Uuid.Keys.ToList()},
                { CABBAGE_NAME, dicCabbageVariety2Uuid.Keys.ToList()},
                { CARNATIONCLOVER_NAME, dicCarnationCloverVariety2Uuid.Keys.ToList()},
                { BUCKWHEAT_NAME, dicBuckWheatVariety2Uuid.Keys.ToList()},
                { ONION_NAME, dicOnionVariety2Uuid.Keys.ToList()},
                { SUGARBEET_NAME, dicSugarBeetVariety2Uuid.Keys.ToList()},
                { CORN_NAME, dicCornVariety2Uuid.Keys.ToList()},
                { RAPE_NAME, dicRapeVariety2Uuid.Keys.ToList()},
                { WINTERVETCH_NAME, dicWinterVetchVariety2Uuid.Keys.ToList()},
                { CARROT_NAME, dicCarrotVariety2Uuid.Keys.ToList()},
                { POTATE_NAME, dicPotateVariety2Uuid.Keys.ToList()},
                { BROCCOLI_NAME, dicBroccoliVariety2Uuid.Keys.ToList()},
                { CHINESECLOVER_NAME, dicChineseCloverVariety2Uuid.Keys.ToList()},
                { REDMUNGBEAN_NAME,dicRedMungBeanVariety2Uuid.Keys.ToList()},
                { WINTERWHEAT_NAME,dicWinterWheatVariety2Uuid.Keys.ToList()},
                { WINTERBARLEY_NAME,dicWinterBarleyVariety2Uuid.Keys.ToList()},
                { GRASSLAND_NAME,dicGrassLandVariety2Uuid.Keys.ToList()},
            };

            // Holds the same nineteen crop keys as dicDDLVariety, but stores references to the
            // variety dictionaries rather than copies, so entries added to a table later are
            // visible here. A crop and variety resolve in two indexer steps:
            // dicCrop2VarietyUuidDic[SOY_NAME]["エンレイ"] gives "cb5c7ded-4584-…". VOID_NAME is
            // absent, so TryGetValue is needed when the crop may be the void one.
            dicCrop2VarietyUuidDic = new Dictionary<string, Dictionary<string, string>>
            {
                { "稲", dicRiceVariety2Uuid  },
                { SOY_NAME, dicSoyVariety2Uuid},
                { DRYBEANS_NAME, dicDryBeansVariety2Uuid},
                { CABBAGE_NAME, dicCabbageVariety2Uuid},
                { CARNATIONCLOVER_NAME, dicCarnationCloverVariety2Uuid},
                { BUCKWHEAT_NAME, dicBuckWheatVariety2Uuid},
                { ONION_NAME, dicOnionVariety2Uuid},
                { SUGARBEET_NAME, dicSugarBeetVariety2Uuid},
                { CORN_NAME, dicCornVariety2Uuid},
                { RAPE_NAME, dicRapeVariety2Uuid},
                { WINTERVETCH_NAME, dicWinterVetchVariety2Uuid},
                { CARROT_NAME, dicCarrotVariety2Uuid},
                { POTATE_NAME, dicPotateVariety2Uuid},
                { BROCCOLI_NAME, dicBroccoliVariety2Uuid},
                { CHINESECLOVER_NAME, dicChineseCloverVariety2Uuid},
                { REDMUNGBEAN_NAME, dicRedMungBeanVariety2Uuid},
                { WINTERWHEAT_NAME,dicWinterWheatVariety2Uuid},
                { WINTERBARLEY_NAME,dicWinterBarleyVariety2Uuid},
                { GRASSLAND_NAME, dicGrassLandVariety2Uuid}
            };
        }
        #endregion

    }
}
