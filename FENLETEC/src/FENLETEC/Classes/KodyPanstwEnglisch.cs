/*
 * Supplies English country and territory names for a code list whose storage lives in the base
 * type KodyPanstw. The subclass adds no members of its own: its constructor's only work is to set
 * the inherited kody array. Code that reads kody through a KodyPanstw reference therefore gets
 * these English entries whenever the object is an instance of this class. The base type's own
 * handling of kody is not part of this file.
 */
using System;

namespace FENLETEC.Classes
{
    /// <summary>
    /// English-named selection list. The base type holds the list in kody, and this subclass only
    /// fills it.
    /// </summary>
    public class KodyPanstwEnglisch : KodyPanstw
    {
        /// <summary>
        /// C# runs the base constructor before this body, so this assignment replaces whatever kody
        /// held after the base constructor finished. Each call builds a new array, so every
        /// instance owns a separate copy, and changing an element in one instance leaves other
        /// instances untouched. An entry is split at its first '(' and its last ')'. For example,
        /// "CC(Cocos (Keeling) Islands)" gives the code "CC" and the name "Cocos (Keeling)
        /// Islands". Splitting at the first ')' instead would cut the name off after "Keeling".
        /// </summary>
        public KodyPanstwEnglisch()
        {
            // Each entry is a two-letter code followed by the name in parentheses, e.g.
            // "PL(Poland)". Some names contain their own parentheses, as in "CD(Congo (Dem.
            // Rep.))", so the code is the text before the first '(' and the name ends at the last
            // ')'. Entries are in code order. Besides countries, the list carries QR and QV for
            // intra-Community trade categories, and X-prefixed codes for Ceuta, Kosovo, Melilla
            // and Serbia.
            kody = new String[]
            { "AD(Andorra)", "AE(United Arab Emirates)", "AF(Afghanistan)", "AG(Antigua and Barbuda)", "AI(Anguilla)", "AL(Albania)", "AM(Armenia)",
            "AN(Netherlands Antilles)", "AO(Angola)", "AQ(Antarctica)", "AR(Argentina)", "AS(American Samoa)", "AT(Austria)", "AU(Australia)",
            "AW(Aruba)", "AZ(Azerbaijan)", "BA(Bosnia and Herzegovina)", "BB(Barbados)", "BD(Bangladesh)", "BE(Belgium)", "BF(Burkina Faso)",
            "BG(Bulgaria)", "BH(Bahrain)", "BI(Burundi)", "BJ(Benin)", "BM(Bermuda)", "BN(Brunei Darussalam)", "BO(Bolivia)", "BR(Brazil)", "BS(Bahamas)",
            "BT(Bhutan)", "BV(Bouvet Island)", "BW(Botswana)", "BY(Belarus)", "BZ(Belize)", "CA(Canada)", "CC(Cocos (Keeling) Islands)",
            "CD(Congo (Dem. Rep.))", "CF(Central African Republic)", "CG(Congo (Rep.))", "CH(Switzerland)", "CI(Cote D’Ivoire)", "CK(Cook Islands)",
            "CL(Chile)", "CM(Cameroon)", "CN(China)", "CO(Colombia)", "CR(Costa Rica)", "CU(Cuba)", "CV(Cape Verde)", "CX(Christmas Islands)",
            "CY(Cyprus)", "CZ(Czech Republic)", "DE(Germany)", "DJ(Djibouti)", "DK(Denmark)", "DM(Dominica)", "DO(Dominican Republic)", 
            "DZ(Algeria)", "EC(Ecuador)", "EE(Estonia)", "EG(Egypt)", "ER(Eritrea)", "ES(Spain)", "ET(Ethiopia)", "FI(Finland)", "FJ(Fiji)", 
            "FK(Falkland Islands (Malvinas))", "FM(Micronesia, Federal States of)", "FO(Faroe Islands)", "FR(France)", "GA(Gabon)", 
            "GB(United Kingdom)", "GD(Grenada)", "GE(Georgia)", "GH(Ghana)", "GI(Gibraltar)", "GL(Greenland)", "GM(Gambia)", "GN(Guinea)",
            "GQ(Equatorial Guinea)", "GR(Greece)", "GS(South Georgia and South Sandwich Islands)", "GT(Guatemala)", "GU(Guam)", 
            "GW(Guinea-Bissau)", "GY(Guyana)", "HK(Hong Kong)", "HM(Heard and McDonald Islands)", "HN(Honduras)", "HR(Croatia)", "HT(Haiti)",
            "HU(Hungary)", "ID(Indonesia)", "IE(Ireland)", "IL(Israel)", "IN(India)", "IO(British Indian Ocean Territory)", "IQ(Iraq)", 
            "IR(Iran, Islamic Republic of)", "IS(Iceland)", "IT(Italy)", "JM(Jamaica)", "JO(Jordan)", "JP(Japan)", "KE(Kenya)", "KG(Kyrgyztan)", 
            "KH(Cambodia)", "KI(Kiribati)", "KM(Comoros)", "KN(St.Kittsand and Nevis)", "KP(Korea, Democratic People’s Republic of)", 
            "KR(Korea, Republic of)", "KW(Kuwait)", "KY(Cayman Islands)", "KZ(Kazakhstan)", "LA(Lao, People’s Democratic Republic of)", "LB(Lebanon)", "LC(St.Lucia)",
            "LI(Liechtenstein)", "LK(Sri Lanka)", "LR(Liberia)", "LS(Lesotho)", "LT(Lithuania)", "LU(Luxembourg)", "LV(Latvia)", "LY(Libyan Arab Jamahiriya)",
            "MA(Morocco)", "MD(Moldova, Republic of)", "ME(Montenegro)", "MG(Madagascar)", "MH(Marshall Islands )", 
            "MK(Macedonia, the former Yugoslav Republic of)", "ML(Mali)", "MM(Myanmar)", "MN(Mongolia)", "MO(Macao)", "MP(Northern Mariana Islands)", "MR(Mauritania)",
            "MS(Montserrat)", "MT(Malta)", "MU(Mauritius)", "MV(Maldives)", "MW(Malawi)", "MX(Mexico)", "MY(Malaysia)", "MZ(Mozambique)", "NA(Namibia)", 
            "NC(New Caledonia)", "NE(Niger)", "NF(Norfolk Island)", "NG(Nigeria)", "NI(Nicaragua)", "NL(Netherlands)", "NO(Norway)", "NP(Nepal)", "NR(Nauru)", 
            "NU(Niue)", "NZ(New Zealand)", "OM(Oman)", "PA(Panama)", "PE(Peru)", "PF(French Polynesia)", "PG(Papua New Guinea)", "PH(Philippines)", "PK(Pakistan)",
            "PL(Poland)", "PM(St Pierre and Miquelon)", "PN(Pitcairn)", "PS(Palestinian Territory, Occupied)", "PT(Portugal)", "PW(Palau)", "PY(Paraguay)",
            "QA(Qatar)", "QR(Stores and provisions within the framework of intra-Community trade)", 
            "QV(Countries and territories not specified in the framework of intra-Community trade)", "RO(Romania)", "RU(Russian Federation)",
            "RW(Rwanda)", "SA(Saudi Arabia)", "SB(Solomon Islands)", "SC(Seychelles)", "SD(Sudan)", "SE(Sweden)", "SG(Singapore)", "SH(St.Helena)", 
            "SI(Slovenia)", "SK(Slovakia)", "SL(Sierra Leone)", "SM(San Marino)", "SN(Senegal)", "SO(Somalia)", "SR(Suriname)", "ST(Sao Tome and Principe)", 
            "SV(EI Salvador)", "SY(Syrian Arab Republic)", "SZ(Swaziland)", "TC(Turks and Caicos Islands)", "TD(Chad)", "TF(French Southern Territories)", 
            "TG(Togo)", "TH(Thailand)", "TJ(Tajikistan)", "TK(Tokelau)", "TL(Timor Leste)", "TM(Turkmenistan)", "TN(Tunisia)", "TO(Tonga)", "TR(Turkey)", 
            "TT(Trinidad and Tobago)", "TV(Tuvalu)", "TW(Taiwan, Provice of China)", "TZ(Tanzania, Unitek Republic of)", "UA(Ukraine)", "UG(Uganda)",
            "UM(U.S. Minor Outlying Islands)", "US(United States of America)", "UY(Uruguay)", "UZ(Uzbekistan)", "VA(Vatican City State)", 
            "VC(St Vincent and the Grenadines)", "VE(Venezuela)", "VG(Virgin Islands (British))", "VI(Virgin Islands (USA))", "VN(Viet - Nam)", 
            "VU(Vanuatu)", "WF(WalIis and Futuna Islands)", "WS(Samoa)", "XC(Ceuta)", "XK(Kosovo)", "XL(Melilla)", "XS(Serbia)", "YE(Yemen)", "YT(Mayotte)", 
            "ZA(South Africa)", "ZM(Zambia)", "ZW(Zimbabwe)" };
        }
    }
}
