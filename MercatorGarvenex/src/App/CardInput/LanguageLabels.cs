/*
 * Maps a French label to the label for a chosen language. The one-text overload returns French
 * input as it is and otherwise calls the three-text overload with the French text in every slot.
 * For German, the three-text overload checks the French text against a fixed chain of entries read
 * from ResourceStringTable and returns the paired entry on the first match. Any other language,
 * and German text with no match, is handed to Api.Iif_langue.
 */
using MercatorApi;

namespace App.CardInput
{
    class LanguageLabels
    {
        /// <summary>
        /// Lets a caller with only the French wording get a label for any language, because the
        /// same text goes into the English, Dutch and French slots.
        /// </summary>
        internal static string Translate(ApiLangues language, string frenchText)
        {
            // French input skips both the German lookup chain and the Api.Iif_langue call, so the
            // caller's string comes back unchanged.
            if (language == ApiLangues.Francais)
            {
                return frenchText;
            }
            // English and Dutch get the French text too. German input still goes through the
            // lookup chain, and Api.Iif_langue receives one identical string in every text
            // argument.
            return Translate(language, frenchText, frenchText, frenchText);
        }
        /// <summary>
        /// Gives German labels from the resource table priority over the caller's texts. Every
        /// other language relies only on Api.Iif_langue, and the englishText and dutchText
        /// arguments are used only there.
        /// </summary>
        internal static string Translate(ApiLangues language, string englishText, string dutchText, string frenchText)
        {
        	// Only German has a case here. Every other value skips the switch and goes straight to
        	// the final Api.Iif_langue call.
        	switch (language)
        	{
                case ApiLangues.Allemand:
                    {
                        // Empty French text returns an empty German label at once, without reading
                        // the table or calling Api.Iif_langue.
                        if (frenchText == "")
                            return "";
                        // Tests run top to bottom with ordinal string equality, and the first
                        // match wins. Each test reads its entry afresh, so text that matches a
                        // late pair costs one table read for every earlier pair. Pairs that use
                        // the same index on both sides (13316, 2230, 2549, 10734) return a string
                        // equal to the input, but they still stop the search before
                        // Api.Iif_langue.
                        if (frenchText == ResourceStringTable.ReadPackedString(13293))
                            return ResourceStringTable.ReadPackedString(13774);
                        else if (frenchText == ResourceStringTable.ReadPackedString(13249))
                            return ResourceStringTable.ReadPackedString(13797);
                        else if (frenchText == ResourceStringTable.ReadPackedString(13316))
                            return ResourceStringTable.ReadPackedString(13316);
                        else if (frenchText == ResourceStringTable.ReadPackedString(13362))
                            return ResourceStringTable.ReadPackedString(13816);
                        else if (frenchText == ResourceStringTable.ReadPackedString(13761))
                            return ResourceStringTable.ReadPackedString(13839);
                        else if (frenchText == ResourceStringTable.ReadPackedString(11217))
                            return ResourceStringTable.ReadPackedString(13856);
                        else if (frenchText == ResourceStringTable.ReadPackedString(12046))
                            return ResourceStringTable.ReadPackedString(13869);
                        else if (frenchText == ResourceStringTable.ReadPackedString(11914))
                            return ResourceStringTable.ReadPackedString(13904);
                        else if (frenchText == ResourceStringTable.ReadPackedString(11606))
                            return ResourceStringTable.ReadPackedString(13943);
                        else if (frenchText == ResourceStringTable.ReadPackedString(11386))
                            return ResourceStringTable.ReadPackedString(14042);
                        else if (frenchText == ResourceStringTable.ReadPackedString(14113))
                            return ResourceStringTable.ReadPackedString(14182);
                        else if (frenchText == ResourceStringTable.ReadPackedString(8596))
                            return ResourceStringTable.ReadPackedString(14255);
                        else if (frenchText == ResourceStringTable.ReadPackedString(7056))
                            return ResourceStringTable.ReadPackedString(14324);
                        else if (frenchText == ResourceStringTable.ReadPackedString(8872))
                            return ResourceStringTable.ReadPackedString(14391);
                        else if (frenchText == ResourceStringTable.ReadPackedString(13403))
                            return ResourceStringTable.ReadPackedString(14506);
                        else if (frenchText == ResourceStringTable.ReadPackedString(7613))
                            return ResourceStringTable.ReadPackedString(14517);
                        else if (frenchText == ResourceStringTable.ReadPackedString(7868))
                            return ResourceStringTable.ReadPackedString(14592);
                        else if (frenchText == ResourceStringTable.ReadPackedString(12276))
                            return ResourceStringTable.ReadPackedString(14693);
                        else if (frenchText == ResourceStringTable.ReadPackedString(12413))
                            return ResourceStringTable.ReadPackedString(14750);
                        else if (frenchText == ResourceStringTable.ReadPackedString(7232))
                            return ResourceStringTable.ReadPackedString(14801);
                        else if (frenchText == ResourceStringTable.ReadPackedString(10465))
                            return ResourceStringTable.ReadPackedString(14866);
                        else if (frenchText == ResourceStringTable.ReadPackedString(18))
                            return ResourceStringTable.ReadPackedString(29);
                        else if (frenchText == ResourceStringTable.ReadPackedString(78))
                            return ResourceStringTable.ReadPackedString(14963);
                        else if (frenchText == ResourceStringTable.ReadPackedString(164))
                            return ResourceStringTable.ReadPackedString(14982);
                        else if (frenchText == ResourceStringTable.ReadPackedString(11055))
                            return ResourceStringTable.ReadPackedString(15011);
                        else if (frenchText == ResourceStringTable.ReadPackedString(659))
                            return ResourceStringTable.ReadPackedString(15040);
                        else if (frenchText == ResourceStringTable.ReadPackedString(785))
                            return ResourceStringTable.ReadPackedString(821);
                        else if (frenchText == ResourceStringTable.ReadPackedString(1160))
                            return ResourceStringTable.ReadPackedString(15073);
                        else if (frenchText == ResourceStringTable.ReadPackedString(1025))
                            return ResourceStringTable.ReadPackedString(15090);
                        else if (frenchText == ResourceStringTable.ReadPackedString(300))
                            return ResourceStringTable.ReadPackedString(15129);
                        else if (frenchText == ResourceStringTable.ReadPackedString(905))
                            return ResourceStringTable.ReadPackedString(937);
                        else if (frenchText == ResourceStringTable.ReadPackedString(1288))
                            return ResourceStringTable.ReadPackedString(15162);
                        else if (frenchText == ResourceStringTable.ReadPackedString(11167))
                            return ResourceStringTable.ReadPackedString(15181);
                        else if (frenchText == ResourceStringTable.ReadPackedString(2810))
                            return ResourceStringTable.ReadPackedString(15212);
                        else if (frenchText == ResourceStringTable.ReadPackedString(2230))
                            return ResourceStringTable.ReadPackedString(2230);
                        else if (frenchText == ResourceStringTable.ReadPackedString(2549))
                            return ResourceStringTable.ReadPackedString(2549);
                        else
                            if (frenchText == ResourceStringTable.ReadPackedString(10734))
                                return ResourceStringTable.ReadPackedString(10734);
                    }
                    // Reached only when no pair matched, so unmatched German text falls through to
                    // the same call every other language uses.
                    break;
        	}
            // The French text is passed twice, once right after the language and once after the
            // Dutch text.
            return Api.Iif_langue(language, frenchText, englishText, dutchText, frenchText);
        }
    }
}
