using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18047")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/CommonEnum")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/CommonEnum", IsNullable=false)]
    public enum TypeEnum {
        
        [System.Xml.Serialization.XmlEnumAttribute("001")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Алкогольная продукция свыше 9 до 25%")]
        Item001 = 103,
        
        [System.Xml.Serialization.XmlEnumAttribute("002")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Алкогольная продукция свыше 25%. До 0.1 л")]
        Item002,
        
        [System.Xml.Serialization.XmlEnumAttribute("003")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Алкогольная продукция свыше 25%. До 0.25 л")]
        Item003,
        
        [System.Xml.Serialization.XmlEnumAttribute("004")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Алкогольная продукция свыше 25%. До 0.5 л")]
        Item004,
        
        [System.Xml.Serialization.XmlEnumAttribute("005")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Алкогольная продукция свыше 25%. До 0.75 л")]
        Item005,
        
        [System.Xml.Serialization.XmlEnumAttribute("006")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Алкогольная продукция свыше 25%. До 1 л")]
        Item006,
        
        [System.Xml.Serialization.XmlEnumAttribute("007")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Алкогольная продукция свыше 25%. Свыше 1 л")]
        Item007,
        
        [System.Xml.Serialization.XmlEnumAttribute("008")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина")]
        Item008,
        
        [System.Xml.Serialization.XmlEnumAttribute("009")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина шампанские и игристые")]
        Item009,
        
        [System.Xml.Serialization.XmlEnumAttribute("010")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина натуральные")]
        Item010,
        
        [System.Xml.Serialization.XmlEnumAttribute("020")]
        [System.ComponentModel.DescriptionAttribute("АМ. Алкогольная продукция свыше 9 до 25%")]
        Item020,
        
        [System.Xml.Serialization.XmlEnumAttribute("021")]
        [System.ComponentModel.DescriptionAttribute("АМ. Алкогольная продукция свыше 25%. До 0.1 л")]
        Item021,
        
        [System.Xml.Serialization.XmlEnumAttribute("022")]
        [System.ComponentModel.DescriptionAttribute("АМ. Алкогольная продукция свыше 25%. До 0.25 л")]
        Item022,
        
        [System.Xml.Serialization.XmlEnumAttribute("023")]
        [System.ComponentModel.DescriptionAttribute("АМ. Алкогольная продукция свыше 25%. До 0.5 л")]
        Item023,
        
        [System.Xml.Serialization.XmlEnumAttribute("024")]
        [System.ComponentModel.DescriptionAttribute("АМ. Алкогольная продукция свыше 25%. До 0.75 л")]
        Item024,
        
        [System.Xml.Serialization.XmlEnumAttribute("025")]
        [System.ComponentModel.DescriptionAttribute("АМ. Алкогольная продукция свыше 25%. До 1 л")]
        Item025,
        
        [System.Xml.Serialization.XmlEnumAttribute("026")]
        [System.ComponentModel.DescriptionAttribute("АМ. Алкогольная продукция свыше 25%. Свыше 1 л")]
        Item026,
        
        [System.Xml.Serialization.XmlEnumAttribute("027")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина")]
        Item027,
        
        [System.Xml.Serialization.XmlEnumAttribute("028")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина шампанские и игристые")]
        Item028,
        
        [System.Xml.Serialization.XmlEnumAttribute("029")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина натуральные")]
        Item029,
        
        [System.Xml.Serialization.XmlEnumAttribute("031")]
        [System.ComponentModel.DescriptionAttribute("АМ. Алкогольная продукция до 9 % включительно")]
        Item031,
        
        [System.Xml.Serialization.XmlEnumAttribute("101")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Спиртные напитки до 9 %")]
        Item101 = 0,
        
        [System.Xml.Serialization.XmlEnumAttribute("102")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Спиртные напитки свыше 9 до 25 %")]
        Item102,
        
        [System.Xml.Serialization.XmlEnumAttribute("103")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Крепкие спиртные напитки до 0,5 л")]
        Item103,
        
        [System.Xml.Serialization.XmlEnumAttribute("104")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Крепкие спиртные напитки до 0,75 л")]
        Item104,
        
        [System.Xml.Serialization.XmlEnumAttribute("105")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Крепкие спиртные напитки до 1 л")]
        Item105,
        
        [System.Xml.Serialization.XmlEnumAttribute("106")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Крепкие спиртные напитки свыше 1 л")]
        Item106,
        
        [System.Xml.Serialization.XmlEnumAttribute("107")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Водка до 0,5 л")]
        Item107,
        
        [System.Xml.Serialization.XmlEnumAttribute("108")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Водка до 0,75 л")]
        Item108,
        
        [System.Xml.Serialization.XmlEnumAttribute("109")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Водка до 1 л")]
        Item109,
        
        [System.Xml.Serialization.XmlEnumAttribute("110")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Водка свыше 1 л.")]
        Item110,
        
        [System.Xml.Serialization.XmlEnumAttribute("111")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина игристые(шампанские) до 0,375 л.")]
        Item111,
        
        [System.Xml.Serialization.XmlEnumAttribute("112")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина игристые(шампанские) до 0,75 л.")]
        Item112,
        
        [System.Xml.Serialization.XmlEnumAttribute("113")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина игристые(шампанские) до 1,5 л.")]
        Item113,
        
        [System.Xml.Serialization.XmlEnumAttribute("114")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина игристые(шампанские) свыше 1,5 л.")]
        Item114,
        
        [System.Xml.Serialization.XmlEnumAttribute("115")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина виноградные до 0,375 л.")]
        Item115,
        
        [System.Xml.Serialization.XmlEnumAttribute("116")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина виноградные до 0,75 л.")]
        Item116,
        
        [System.Xml.Serialization.XmlEnumAttribute("117")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина виноградные до 1,5 л.")]
        Item117,
        
        [System.Xml.Serialization.XmlEnumAttribute("118")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина виноградные свыше 1,5 л.")]
        Item118,
        
        [System.Xml.Serialization.XmlEnumAttribute("119")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина ликерные до 0,375 л.")]
        Item119,
        
        [System.Xml.Serialization.XmlEnumAttribute("120")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина ликерные до 0,75 л.")]
        Item120,
        
        [System.Xml.Serialization.XmlEnumAttribute("121")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина ликерные до 1,5 л.")]
        Item121,
        
        [System.Xml.Serialization.XmlEnumAttribute("122")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина ликерные свыше 1,5 л.")]
        Item122,
        
        [System.Xml.Serialization.XmlEnumAttribute("123")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина фруктовые до 0,375 л.")]
        Item123,
        
        [System.Xml.Serialization.XmlEnumAttribute("124")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина фруктовые до 0,75 л.")]
        Item124,
        
        [System.Xml.Serialization.XmlEnumAttribute("125")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина фруктовые до 1,5 л.")]
        Item125,
        
        [System.Xml.Serialization.XmlEnumAttribute("126")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина фруктовые свыше 1,5 л.")]
        Item126,
        
        [System.Xml.Serialization.XmlEnumAttribute("127")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки до 0,375 л.")]
        Item127,
        
        [System.Xml.Serialization.XmlEnumAttribute("128")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки до 0,75 л.")]
        Item128,
        
        [System.Xml.Serialization.XmlEnumAttribute("129")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки до 1,5 л.")]
        Item129,
        
        [System.Xml.Serialization.XmlEnumAttribute("130")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки свыше 1,5 л.")]
        Item130,
        
        [System.Xml.Serialization.XmlEnumAttribute("131")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Крепкие спиртные напитки до 0,1 л")]
        Item131,
        
        [System.Xml.Serialization.XmlEnumAttribute("132")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Крепкие спиртные напитки 0,25 л")]
        Item132,
        
        [System.Xml.Serialization.XmlEnumAttribute("133")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Водка до 0,1 л")]
        Item133,
        
        [System.Xml.Serialization.XmlEnumAttribute("134")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Водка 0,25 л")]
        Item134,
        
        [System.Xml.Serialization.XmlEnumAttribute("135")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Водка 0,375 л")]
        Item135,
        
        [System.Xml.Serialization.XmlEnumAttribute("136")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Водка 0,5 л")]
        Item136,
        
        [System.Xml.Serialization.XmlEnumAttribute("137")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (без этилового спирта) до 0,375 л.")]
        Item137,
        
        [System.Xml.Serialization.XmlEnumAttribute("138")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (без этилового спирта) до 0,75 л.")]
        Item138,
        
        [System.Xml.Serialization.XmlEnumAttribute("139")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (без этилового спирта) до 1,5 л")]
        Item139,
        
        [System.Xml.Serialization.XmlEnumAttribute("140")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (без этилового спирта) свыше 1,5 л")]
        Item140,
        
        [System.Xml.Serialization.XmlEnumAttribute("141")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (с этиловым спиртом) до 0,375 л")]
        Item141,
        
        [System.Xml.Serialization.XmlEnumAttribute("142")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (с этиловым спиртом) до 0,75 л")]
        Item142,
        
        [System.Xml.Serialization.XmlEnumAttribute("143")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (с этиловым спиртом) до 1,5 л")]
        Item143,
        
        [System.Xml.Serialization.XmlEnumAttribute("144")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (с этиловым спиртом) свыше 1,5 л")]
        Item144,
        
        [System.Xml.Serialization.XmlEnumAttribute("145")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк. До 0,1 л")]
        Item145,
        
        [System.Xml.Serialization.XmlEnumAttribute("146")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк. 0,25 л")]
        Item146,
        
        [System.Xml.Serialization.XmlEnumAttribute("147")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк. До 0,5 л")]
        Item147,
        
        [System.Xml.Serialization.XmlEnumAttribute("148")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк. До 0,75 л")]
        Item148,
        
        [System.Xml.Serialization.XmlEnumAttribute("149")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк. До 1 л")]
        Item149,
        
        [System.Xml.Serialization.XmlEnumAttribute("150")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк. Свыше 1 л")]
        Item150,
        
        [System.Xml.Serialization.XmlEnumAttribute("151")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк (особый). До 0,1 л")]
        Item151,
        
        [System.Xml.Serialization.XmlEnumAttribute("152")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк (особый). 0,25 л")]
        Item152,
        
        [System.Xml.Serialization.XmlEnumAttribute("153")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк (особый). До 0,5 л")]
        Item153,
        
        [System.Xml.Serialization.XmlEnumAttribute("154")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк (особый). До 0,75 л")]
        Item154,
        
        [System.Xml.Serialization.XmlEnumAttribute("155")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк (особый). До 1 л")]
        Item155,
        
        [System.Xml.Serialization.XmlEnumAttribute("156")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк (особый). Свыше 1 л")]
        Item156,
        
        [System.Xml.Serialization.XmlEnumAttribute("157")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина виноградные (особые). До 1 л")]
        Item157,
        
        [System.Xml.Serialization.XmlEnumAttribute("158")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина виноградные (особые). Свыше 1 л")]
        Item158,
        
        [System.Xml.Serialization.XmlEnumAttribute("159")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина ликерные (особые). До 1 л")]
        Item159,
        
        [System.Xml.Serialization.XmlEnumAttribute("160")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина ликерные (особые). Свыше 1 л")]
        Item160,
        
        [System.Xml.Serialization.XmlEnumAttribute("161")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина игристые (особые). До 0,375 л")]
        Item161,
        
        [System.Xml.Serialization.XmlEnumAttribute("162")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина игристые (особые). До 1 л")]
        Item162,
        
        [System.Xml.Serialization.XmlEnumAttribute("163")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина игристые (особые). Свыше 1 л")]
        Item163,
        
        [System.Xml.Serialization.XmlEnumAttribute("164")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Спиртные напитки (особые). До 0,1 л")]
        Item164,
        
        [System.Xml.Serialization.XmlEnumAttribute("165")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Спиртные напитки (особые). 0,25 л")]
        Item165,
        
        [System.Xml.Serialization.XmlEnumAttribute("166")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Спиртные напитки (особые). До 0,5 л")]
        Item166,
        
        [System.Xml.Serialization.XmlEnumAttribute("167")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Спиртные напитки (особые). До 0,75 л")]
        Item167,
        
        [System.Xml.Serialization.XmlEnumAttribute("168")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Спиртные напитки (особые). До 1 л")]
        Item168,
        
        [System.Xml.Serialization.XmlEnumAttribute("169")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Спиртные напитки (особые). Свыше 1 л")]
        Item169,
        
        [System.Xml.Serialization.XmlEnumAttribute("202")]
        [System.ComponentModel.DescriptionAttribute("АМ. Спиртные напитки свыше 9 до 25 %")]
        Item202,
        
        [System.Xml.Serialization.XmlEnumAttribute("203")]
        [System.ComponentModel.DescriptionAttribute("АМ. Крепкие спиртные напитки до 0,5 л")]
        Item203,
        
        [System.Xml.Serialization.XmlEnumAttribute("204")]
        [System.ComponentModel.DescriptionAttribute("АМ. Крепкие спиртные напитки до 0,75 л")]
        Item204,
        
        [System.Xml.Serialization.XmlEnumAttribute("205")]
        [System.ComponentModel.DescriptionAttribute("АМ. Крепкие спиртные напитки до 1 л")]
        Item205,
        
        [System.Xml.Serialization.XmlEnumAttribute("206")]
        [System.ComponentModel.DescriptionAttribute("АМ. Крепкие спиртные напитки свыше 1 л")]
        Item206,
        
        [System.Xml.Serialization.XmlEnumAttribute("207")]
        [System.ComponentModel.DescriptionAttribute("АМ. Водка до 0,5 л")]
        Item207,
        
        [System.Xml.Serialization.XmlEnumAttribute("208")]
        [System.ComponentModel.DescriptionAttribute("АМ. Водка до 0,75 л")]
        Item208,
        
        [System.Xml.Serialization.XmlEnumAttribute("209")]
        [System.ComponentModel.DescriptionAttribute("АМ. Водка до 1 л")]
        Item209,
        
        [System.Xml.Serialization.XmlEnumAttribute("210")]
        [System.ComponentModel.DescriptionAttribute("АМ. Водка свыше 1 л")]
        Item210,
        
        [System.Xml.Serialization.XmlEnumAttribute("211")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина игристые (шампанские) до 0,375 л")]
        Item211,
        
        [System.Xml.Serialization.XmlEnumAttribute("212")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина игристые (шампанские) до 0,75 л")]
        Item212,
        
        [System.Xml.Serialization.XmlEnumAttribute("213")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина игристые (шампанские) до 1,5 л")]
        Item213,
        
        [System.Xml.Serialization.XmlEnumAttribute("214")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина игристые (шампанские) свыше 1,5 л")]
        Item214,
        
        [System.Xml.Serialization.XmlEnumAttribute("215")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина виноградные до 0,375 л")]
        Item215,
        
        [System.Xml.Serialization.XmlEnumAttribute("216")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина виноградные до 0,75 л")]
        Item216,
        
        [System.Xml.Serialization.XmlEnumAttribute("217")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина виноградные до 1,5 л")]
        Item217,
        
        [System.Xml.Serialization.XmlEnumAttribute("218")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина виноградные свыше 1,5 л")]
        Item218,
        
        [System.Xml.Serialization.XmlEnumAttribute("219")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина ликерные до 0,375 л")]
        Item219,
        
        [System.Xml.Serialization.XmlEnumAttribute("220")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина ликерные до 0,75 л")]
        Item220,
        
        [System.Xml.Serialization.XmlEnumAttribute("221")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина ликерные до 1,5 л")]
        Item221,
        
        [System.Xml.Serialization.XmlEnumAttribute("222")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина ликерные свыше 1,5 л")]
        Item222,
        
        [System.Xml.Serialization.XmlEnumAttribute("223")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина фруктовые до 0,375 л")]
        Item223,
        
        [System.Xml.Serialization.XmlEnumAttribute("224")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина фруктовые до 0,75 л")]
        Item224,
        
        [System.Xml.Serialization.XmlEnumAttribute("225")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина фруктовые до 1,5 л")]
        Item225,
        
        [System.Xml.Serialization.XmlEnumAttribute("226")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина фруктовые свыше 1,5 л")]
        Item226,
        
        [System.Xml.Serialization.XmlEnumAttribute("227")]
        [System.ComponentModel.DescriptionAttribute("АМ. Винные напитки до 0,375 л")]
        Item227,
        
        [System.Xml.Serialization.XmlEnumAttribute("228")]
        [System.ComponentModel.DescriptionAttribute("АМ. Винные напитки до 0,75 л")]
        Item228,
        
        [System.Xml.Serialization.XmlEnumAttribute("229")]
        [System.ComponentModel.DescriptionAttribute("АМ. Винные напитки до 1,5 л")]
        Item229,
        
        [System.Xml.Serialization.XmlEnumAttribute("230")]
        [System.ComponentModel.DescriptionAttribute("АМ. Винные напитки свыше 1,5 л")]
        Item230,
        
        [System.Xml.Serialization.XmlEnumAttribute("231")]
        [System.ComponentModel.DescriptionAttribute("АМ. Спиртные напитки до 9 %")]
        Item231,
        
        [System.Xml.Serialization.XmlEnumAttribute("232")]
        [System.ComponentModel.DescriptionAttribute("АМ. Крепкие спиртные напитки до 0,1 л")]
        Item232,
        
        [System.Xml.Serialization.XmlEnumAttribute("233")]
        [System.ComponentModel.DescriptionAttribute("АМ. Крепкие спиртные напитки до 0,25 л")]
        Item233,
        
        [System.Xml.Serialization.XmlEnumAttribute("234")]
        [System.ComponentModel.DescriptionAttribute("АМ. Водка до 0,1 л")]
        Item234,
        
        [System.Xml.Serialization.XmlEnumAttribute("235")]
        [System.ComponentModel.DescriptionAttribute("АМ. Водка до 0,25 л")]
        Item235,
        
        [System.Xml.Serialization.XmlEnumAttribute("170")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина виноградные (особые)")]
        Item170 = 143,
        
        [System.Xml.Serialization.XmlEnumAttribute("171")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина виноградные")]
        Item171,
        
        [System.Xml.Serialization.XmlEnumAttribute("172")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина игристые шампанские (особые)")]
        Item172,
        
        [System.Xml.Serialization.XmlEnumAttribute("173")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина игристые(шампанские)")]
        Item173,
        
        [System.Xml.Serialization.XmlEnumAttribute("174")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина ликерные (особые)")]
        Item174,
        
        [System.Xml.Serialization.XmlEnumAttribute("175")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина ликерные")]
        Item175,
        
        [System.Xml.Serialization.XmlEnumAttribute("176")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Вина фруктовые")]
        Item176,
        
        [System.Xml.Serialization.XmlEnumAttribute("177")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (без этилового спирта) до 0,75 л.")]
        Item177,
        
        [System.Xml.Serialization.XmlEnumAttribute("178")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (без этилового спирта) свыше 0,75 л.")]
        Item178,
        
        [System.Xml.Serialization.XmlEnumAttribute("179")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (с этиловым спиртом) до 0,75 л.")]
        Item179,
        
        [System.Xml.Serialization.XmlEnumAttribute("180")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Винные напитки (с этиловым спиртом) свыше 0,75 л.")]
        Item180,
        
        [System.Xml.Serialization.XmlEnumAttribute("181")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Водка свыше 0,75 л")]
        Item181,
        
        [System.Xml.Serialization.XmlEnumAttribute("182")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк (особый). Свыше 0,75 л")]
        Item182,
        
        [System.Xml.Serialization.XmlEnumAttribute("183")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Коньяк. свыше 0,75 л")]
        Item183,
        
        [System.Xml.Serialization.XmlEnumAttribute("184")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Крепкие спиртные напитки свыше 0,75 л")]
        Item184,
        
        [System.Xml.Serialization.XmlEnumAttribute("185")]
        [System.ComponentModel.DescriptionAttribute("ФСМ. Спиртные напитки (особые), свыше 0,75 л")]
        Item185,
        
        [System.Xml.Serialization.XmlEnumAttribute("236")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина виноградные")]
        Item236,
        
        [System.Xml.Serialization.XmlEnumAttribute("237")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина игристые(шампанские)")]
        Item237,
        
        [System.Xml.Serialization.XmlEnumAttribute("238")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина ликерные")]
        Item238,
        
        [System.Xml.Serialization.XmlEnumAttribute("239")]
        [System.ComponentModel.DescriptionAttribute("АМ. Вина фруктовые")]
        Item239,
        
        [System.Xml.Serialization.XmlEnumAttribute("240")]
        [System.ComponentModel.DescriptionAttribute("АМ. Винные напитки")]
        Item240,
        
        [System.Xml.Serialization.XmlEnumAttribute("241")]
        [System.ComponentModel.DescriptionAttribute("АМ. Водка 0,25 л")]
        Item241 = 124,
        
        [System.Xml.Serialization.XmlEnumAttribute("242")]
        [System.ComponentModel.DescriptionAttribute("АМ. Водка 0,375 л")]
        Item242,
        
        [System.Xml.Serialization.XmlEnumAttribute("243")]
        [System.ComponentModel.DescriptionAttribute("АМ. Водка 0,5 л")]
        Item243,
        
        [System.Xml.Serialization.XmlEnumAttribute("244")]
        [System.ComponentModel.DescriptionAttribute("АМ. Водка свыше 0,75 л")]
        Item244,
        
        [System.Xml.Serialization.XmlEnumAttribute("245")]
        [System.ComponentModel.DescriptionAttribute("АМ. Крепкие спиртные напитки 0,25 л")]
        Item245,
        
        [System.Xml.Serialization.XmlEnumAttribute("246")]
        [System.ComponentModel.DescriptionAttribute("АМ. Крепкие спиртные напитки свыше 0,75 л")]
        Item246,
        
        [System.Xml.Serialization.XmlEnumAttribute("301")]
        Item301,
        
        [System.Xml.Serialization.XmlEnumAttribute("187")]
        Item187,
        
        [System.Xml.Serialization.XmlEnumAttribute("188")]
        Item188,
        
        [System.Xml.Serialization.XmlEnumAttribute("189")]
        Item189,
        
        [System.Xml.Serialization.XmlEnumAttribute("190")]
        Item190,
        
        [System.Xml.Serialization.XmlEnumAttribute("191")]
        Item191,
        
        [System.Xml.Serialization.XmlEnumAttribute("192")]
        Item192,
        
        [System.Xml.Serialization.XmlEnumAttribute("193")]
        Item193,
        
        [System.Xml.Serialization.XmlEnumAttribute("194")]
        Item194,
        
        [System.Xml.Serialization.XmlEnumAttribute("195")]
        Item195,
        
        [System.Xml.Serialization.XmlEnumAttribute("196")]
        Item196,
        
        [System.Xml.Serialization.XmlEnumAttribute("197")]
        Item197,
        
        [System.Xml.Serialization.XmlEnumAttribute("198")]
        Item198,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18047")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ActWriteOff")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/ActWriteOff", IsNullable=false)]
    public enum TypeWriteOff {
        
        Пересортица,
        
        Недостача,
        
        Уценка,
        
        Порча,
        
        Потери,
        
        Проверки,
        
        Арест,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TypeWriteOff", Namespace="http://fsrar.ru/WEGAIS/CommonEnum")]
    [System.Xml.Serialization.XmlRootAttribute("TypeWriteOff", Namespace="http://fsrar.ru/WEGAIS/CommonEnum", IsNullable=false)]
    public enum TypeWriteOff1 {
        
        Пересортица,
        
        Недостача,
        
        Уценка,
        
        Порча,
        
        Потери,
        
        Проверки,
        
        Арест,
        
        [System.Xml.Serialization.XmlEnumAttribute("Иные цели")]
        ИныеЦели,
        
        Реализация,
        
        [System.Xml.Serialization.XmlEnumAttribute("Производственные потери")]
        ПроизводственныеПотери,
        
        Приготовление,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/RequestAddProducts")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/RequestAddProducts", IsNullable=false)]
    public enum UnpackedType {
        
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18047")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/TTNSingle")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://fsrar.ru/WEGAIS/TTNSingle", IsNullable=false)]
    public enum WbType
    {
        [System.ComponentModel.DescriptionAttribute("Возврат мне")]
        WBReturnToMe,

        [System.ComponentModel.DescriptionAttribute("Приход")]
        WBInvoiceToMe,

        [System.ComponentModel.DescriptionAttribute("Возврат от меня")]
        WBReturnFromMe,

        [System.ComponentModel.DescriptionAttribute("Расход")]
        WBInvoiceFromMe,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18047")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="WbType", Namespace="http://fsrar.ru/WEGAIS/TTNSingle_v2")]
    [System.Xml.Serialization.XmlRootAttribute("WbType", Namespace="http://fsrar.ru/WEGAIS/TTNSingle_v2", IsNullable=false)]
    public enum WbType1
    {
        [System.ComponentModel.DescriptionAttribute("Возврат мне")]
        WBReturnToMe,

        [System.ComponentModel.DescriptionAttribute("Приход")]
        WBInvoiceToMe,

        [System.ComponentModel.DescriptionAttribute("Возврат от меня")]
        WBReturnFromMe,

        [System.ComponentModel.DescriptionAttribute("Расход")]
        WBInvoiceFromMe,
    }
}
