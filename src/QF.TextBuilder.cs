/*
 * Rebuilds three outputs from the text in currentMetar each time a background worker completes:
 * the text shown in txtAtisText, the spokenText field and the summaryText field.
 * OnTextWorkerCompleted runs a long, ordered chain of regex and literal substitutions. Their
 * patterns and replacements come from StringTable through Str, mostly by way of ReplacePatterns
 * and ReplaceTexts, which read int arrays as pattern/replacement id pairs. A primary flag taken
 * from vATISCore.vShared.EuParse picks between alternate substitution sets at many steps. Check
 * boxes, list selections, text boxes and the letter combo decide which optional sections are
 * appended, and ReplaceStoredNames swaps matched keys for text read from an XML file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using vATIS.UI;

namespace A
{
    public sealed partial class QF : System.Windows.Forms.Form
    {
        /// <summary>
        /// Ten literal pairs for ReplaceTexts, each an even-position search id followed by its
        /// replacement id. The pairs run in order, so an earlier replacement can create or hide a
        /// later match.
        /// </summary>
        private static readonly int[] DigitWords = { 10640, 24930, 24939, 24942, 24951, 24954, 24967, 24970, 24981, 24984, 24995, 24998, 25007, 25010, 25023, 25026, 25039, 25042, 10632, 25055 };

        /// <summary>
        /// Parallel to LetterNames, and both hold 26 ids. The index of the LetterKeys entry whose
        /// string equals the selected combo item picks the LetterNames entry that becomes
        /// letter.Phonetic.
        /// </summary>
        private static readonly int[] LetterKeys = { 15231, 15234, 15237, 8994, 15240, 15243, 12143, 15246, 8974, 15249, 15252, 15255, 15258, 10743, 15261, 15264, 15267, 15270, 9006, 15273, 15276, 8984, 15279, 127, 10746, 15282 };

        /// <summary>
        /// Read only through the index found in LetterKeys, so its order must stay aligned with
        /// that array.
        /// </summary>
        private static readonly int[] LetterNames = { 15285, 15296, 15307, 15322, 15333, 15342, 15357, 15366, 15377, 15388, 15401, 15410, 15419, 15428, 15445, 15456, 15465, 15478, 15489, 15502, 15513, 15528, 15541, 15556, 15565, 15578 };

        /// <summary>
        /// Eight regex pairs used by ReplaceRunwayWords when primary is true. The pattern ids match
        /// RunwayWordsOther, and only the first four replacements differ.
        /// </summary>
        private static readonly int[] RunwayWordsPrimary = { 30514, 30541, 30548, 30577, 30596, 30625, 30642, 30671, 30692, 30727, 30732, 30769, 30786, 30823, 30838, 30875 };

        /// <summary>
        /// Same pattern ids as RunwayWordsPrimary. The first four replacement ids differ, and the
        /// last four pairs are identical in both arrays.
        /// </summary>
        private static readonly int[] RunwayWordsOther = { 30514, 30727, 30548, 30894, 30596, 30911, 30642, 30926, 30692, 30727, 30732, 30769, 30786, 30823, 30838, 30875 };

        /// <summary>
        /// Twenty-two regex pattern/replacement pairs applied to the main text for both modes,
        /// after the station and transition substitutions.
        /// </summary>
        private static readonly int[] MetarWords = {
            15716, 15729, 15796, 15811, 15872, 15887, 15950, 15965, 16032, 16047, 16104, 16119,
            16184, 16199, 16268, 16283, 16350, 16365, 16428, 16443, 16500, 16515, 16584, 16597,
            16648, 16659, 16704, 16717, 16774, 16785, 16832, 16845, 16900, 16911, 16962, 16973,
            17014, 17025, 17074, 17085, 17138, 17149, 17200, 17229 };

        /// <summary>
        /// Six extra regex pairs applied only in primary mode, after two pattern removals and
        /// before MetarPhrases.
        /// </summary>
        private static readonly int[] MetarWordsPrimary = { 17272, 17283, 17340, 17353, 17416, 17425, 17496, 17525, 17568, 17605, 17674, 17703 };

        /// <summary>
        /// Twelve regex pairs. Id 17829 sits at two odd positions, so two different patterns
        /// produce the same replacement.
        /// </summary>
        private static readonly int[] MetarPhrases = {
            17754, 17777, 17804, 17829, 17844, 17829, 17867, 17910, 17967, 18014, 18095, 18140,
            18209, 18254, 18323, 18348, 18415, 18440, 18509, 18548, 18639, 18664, 18743, 18782 };

        /// <summary>
        /// Regex pairs applied to the manual NOTAM section. Some replacement ids repeat at odd
        /// positions, such as 25502, so several patterns share one output.
        /// </summary>
        private static readonly int[] NotamWords = {
            25177, 25194, 25211, 25228, 25241, 25260, 25275, 25294, 25311, 25332, 25353, 25368,
            25417, 25432, 25449, 25466, 25485, 25502, 25519, 25538, 25559, 25502, 25574, 25502,
            25591, 25538, 25610, 25538, 25627, 25644, 25659, 25674, 25689, 25706, 25723, 25740,
            25759, 25776, 25797, 25814, 25833, 25846, 25875, 25890, 25941, 25954, 25975, 25992,
            26007, 26024, 26039, 26056, 26075, 26090, 26101, 26118, 26133, 26150, 26163, 26180,
            26201, 26220, 26245, 26260, 26275, 26290, 26305, 26322, 26343, 26362, 26387, 26408,
            26437, 26452, 26471, 26488, 26509, 26528, 26547, 26564, 26581, 26600, 26619, 26636,
            26649, 26666, 26683, 26700, 26713, 26728, 26747, 10850, 26764, 26781, 26794, 26809,
            26822, 26839, 26858, 26871, 26880, 26895, 26908, 26921, 26944, 26959, 26974, 26991,
            27008, 27025, 27046, 27059, 27080, 27111, 27170, 27187, 27202, 27221, 27246, 27265,
            27294, 27313, 27374, 27389, 27404, 27419, 27430, 27447, 27462, 27479, 27492, 27509,
            27550, 27565, 27584, 27565, 27599, 27614, 27631, 27650, 27667, 27680, 27709, 27728,
            27761, 27782, 27817, 27834, 27849, 27864, 27885, 27900, 27929, 27944, 27991, 28008,
            28025, 28042, 28109, 28126, 28189, 28208, 28249, 28266, 28285, 28302, 28319, 28334,
            28377, 28394, 28413, 28430, 28445, 28462, 28477, 28496, 28515, 28530, 28543, 28560,
            28575, 28594, 28619, 28634, 28649, 28666, 28683, 28698, 28711, 28726, 28741, 28756,
            28813, 28830, 28851, 28866, 28881, 28898, 28915, 28928, 28955, 28976, 29001, 29022,
            29039, 29056, 29069, 29084, 29097, 29114, 29127, 29146, 29161, 29176, 29189, 29206,
            29229, 29248, 29273, 29206, 29292, 29248, 29313, 29328, 29343, 29354, 29365, 29380,
            29411, 29424, 29443, 29458, 29487, 29498, 29507, 29522, 29551, 29564, 29583, 29598,
            29629, 29640, 29651, 29666, 29697, 29710, 29729, 29744, 29773, 29784, 29793, 29808,
            29837, 29850, 29869, 29884, 26822, 26839, 29915, 29934, 29957, 29972, 29989, 30004,
            30021, 30036, 30051, 30066, 30081, 30098, 30123, 30140, 30165, 30182, 30207, 30224,
            30249, 30266, 30327, 30418 };

        /// <summary>
        /// Regex pairs applied last to spokenText, after it is uppercased and cleaned, so its
        /// patterns see invariant-uppercase input.
        /// </summary>
        private static readonly int[] SpokenWords = {
            33393, 33410, 33427, 33444, 33457, 33476, 33491, 33510, 33527, 33548, 33569, 33584,
            33633, 33648, 33665, 33682, 33701, 33718, 33735, 33754, 33775, 33718, 33790, 33718,
            33807, 33754, 33826, 33754, 33843, 33860, 33875, 33894, 33911, 33926, 33941, 33958,
            33975, 33992, 34011, 34028, 34049, 34066, 34085, 34098, 34127, 34142, 34193, 34206,
            34227, 34244, 34259, 34276, 34291, 34308, 34327, 34342, 34353, 34370, 34385, 34402,
            34415, 34432, 34453, 34472, 34497, 34512, 34527, 34542, 34557, 34574, 34595, 34614,
            34639, 34660, 34689, 34704, 34723, 34740, 34761, 34780, 34799, 34816, 34833, 34852,
            34871, 34888, 34901, 34918, 34935, 34952, 34965, 34980, 34999, 35016, 35035, 35052,
            35065, 35080, 35093, 35110, 35129, 35148, 35171, 35184, 35193, 35208, 35221, 35234,
            35257, 35272, 35287, 35304, 35321, 35338, 35359, 35372, 35393, 35424, 35483, 35500,
            35515, 35534, 35559, 35578, 35607, 35626, 35687, 35702, 35717, 3890, 35732, 35749,
            35764, 35781, 35794, 35811, 35852, 35867, 35886, 35867, 35901, 35916, 35933, 35952,
            35969, 35982, 36011, 36030, 36063, 36084, 36119, 36136, 36151, 36166, 36187, 36202,
            36231, 36248, 36265, 36280, 36327, 36344, 36411, 36428, 36491, 36510, 36551, 36568,
            36587, 36604, 36621, 36636, 36679, 36696, 36715, 36732, 36747, 36764, 36779, 36798,
            36817, 36832, 36845, 36862, 36877, 36896, 36921, 36936, 36951, 36968, 36985, 37000,
            37013, 37028, 37043, 37058, 37115, 37132, 37153, 37168, 37183, 37200, 37217, 37230,
            37257, 37278, 37303, 37324, 37341, 37358, 37371, 37386, 37399, 37416, 37429, 37448,
            37463, 37478, 37491, 37508, 37531, 37550, 37575, 37508, 37594, 37550, 37615, 37630,
            37645, 37656, 37667, 37682, 37713, 37726, 37745, 37760, 37789, 37800, 37809, 37824,
            37853, 37866, 37885, 37900, 37931, 37942, 37953, 37968, 37999, 38012, 38031, 38046,
            38075, 38086, 38095, 38110, 38139, 38152, 38171, 38186, 38217, 38232, 38249, 38264,
            38281, 38296, 38311, 38326, 38341, 38358, 38383, 38400, 38425, 38442, 38467, 38484,
            38509, 38528, 38575, 38590, 38605, 38622, 38631, 38646, 38661, 38676, 38691, 38716,
            38735, 38776, 38807, 38822, 38835, 38850, 38863, 38880, 38897, 38922, 38941, 38958,
            38989, 39004, 39015, 39030, 39041, 39056, 39067, 39082, 39093, 39108, 39119, 39156,
            39187, 39220, 39247, 39280, 39307, 39374, 39433, 39466, 39493, 39512, 39537, 39556,
            39577, 39596, 39621, 39640, 39661, 39682, 39727, 39748, 39789, 39808, 39831, 39850,
            39873, 39892, 39907, 39922, 39933, 39948, 39959, 39974, 39985, 40000, 40049, 40068,
            40093, 40112, 40135, 40152, 40223, 40152, 40244, 40152, 40263, 40280 };

        /// <summary>
        /// Runs when the text worker finishes. It also writes the form fields stationId,
        /// letterIndex, remarksText, spokenText and summaryText, and updates two labels.
        /// </summary>
        private void OnTextWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Without a received observation nothing is updated, and every output keeps its
            // previous value.
            if (!metarReceived)
                return;

            // The instance's Phonetic value is appended near the end of all three outputs, so it
            // has to be set before the concatenations.
            LetterLookup letter = new LetterLookup();
            letter.Owner = this;
            boxMetar.Text = currentMetar;
            // The cleaned copy in text is what every later substitution works on. boxMetar.Text
            // itself is reread later for the summary.
            string text = Regex.Replace(boxMetar.Text, Str(11959), "");
            text = text.Replace(Str(12000), "");

            // Each successful match overwrites the label, so when several of these patterns match,
            // the last one checked decides lblActAirport.
            Match match = Regex.Match(text, Str(12007));
            if (match.Success)
                lblActTitle.Text = match.Groups[2].Value + Str(4971) + match.Groups[3].Value;
            match = Regex.Match(text, Str(12066));
            if (match.Success)
                lblActAirport.Text = match.Groups[1].Value + Str(12095) + match.Groups[2].Value;
            match = Regex.Match(text, Str(12102));
            if (match.Success)
                lblActAirport.Text = match.Groups[1].Value + Str(12095) + match.Groups[2].Value + Str(12143) + match.Groups[3].Value;
            match = Regex.Match(text, Str(12146));
            if (match.Success)
                lblActAirport.Text = Str(12167) + match.Groups[1].Value;
            match = Regex.Match(text, Str(12180));
            if (match.Success)
                lblActAirport.Text = Str(12167) + match.Groups[1].Value + Str(12143) + match.Groups[2].Value;

            // Stored on the form for use beyond this method, captured at the moment the text is
            // built.
            stationId = vATISCore.vShared.FacilityIcao;
            letterIndex = comboAtis.SelectedIndex;

            string transitionText = "";
            if (Label11.Checked)
            {
                Match level = Regex.Match(text, Str(12213));
                if (level.Groups[1].Value != txtFor.Text)
                    transitionText = Str(12236);
            }

            // Chooses between the two substitution sets used in the cloud, wind, station, level
            // and closing steps below.
            bool primary = vATISCore.vShared.EuParse == Str(10986);
            if (primary)
            {
                string spoken = string.Empty;
                // Matches are taken from text as it was when the loop started. text.Replace then
                // swaps every occurrence of that match's value, so a repeated layer is converted
                // in one pass.
                foreach (Match cloud in Regex.Matches(text, Str(12253)))
                {
                    // The height group is parsed to an int and spelled by SpellHeight before the
                    // wording pairs run over the formatted phrase.
                    spoken = string.Format(Str(12338), cloud.Groups[1].Value, cloud.Groups[2].Value, cloud.Groups[3].Value, SpellHeight(Convert.ToInt32(cloud.Groups[4].Value)), cloud.Groups[5].Value);
                    spoken = ReplacePatterns(spoken, 12415, 12426, 12437, 12448, 12457, 12468, 12481, 12492, 12509, 12522, 12571, 12582, 12601, 12612, 12631, 12642, 12663, 12674);
                    text = text.Replace(cloud.Value, spoken);
                }
                // Handles the two-height form. Groups 4 and 6 are both spelled, and the second
                // phrase is appended to the first before the pairs run.
                foreach (Match cloud in Regex.Matches(text, Str(12695)))
                {
                    spoken = string.Format(Str(12806), cloud.Groups[1].Value, cloud.Groups[2].Value, cloud.Groups[3].Value, SpellHeight(Convert.ToInt32(cloud.Groups[4].Value)));
                    spoken = spoken + string.Format(Str(12875), cloud.Groups[5].Value, SpellHeight(Convert.ToInt32(cloud.Groups[6].Value)), cloud.Groups[7].Value);
                    spoken = ReplacePatterns(spoken, 12415, 12426, 12437, 12448, 12457, 12468, 12481, 12492, 12509, 12522, 12631, 12642, 12663, 12674);
                    text = text.Replace(cloud.Value, spoken);
                }
            }
            else
            {
                string spoken = string.Empty;
                // In the non-primary branch, the same layer conversion uses patterns 12900 and
                // 13020. The summary later reuses these two patterns on the raw text to collect
                // cloudLayers.
                foreach (Match cloud in Regex.Matches(text, Str(12900)))
                {
                    spoken = string.Format(Str(12965), cloud.Groups[1].Value, cloud.Groups[2].Value, cloud.Groups[3].Value, SpellHeight(Convert.ToInt32(cloud.Groups[4].Value)));
                    spoken = ReplacePatterns(spoken, 12415, 12426, 12437, 12448, 12457, 12468, 12481, 12492, 12509, 12522, 12571, 12582, 12601, 12612);
                    text = text.Replace(cloud.Value, spoken);
                }
                foreach (Match cloud in Regex.Matches(text, Str(13020)))
                {
                    spoken = string.Format(Str(13111), cloud.Groups[1].Value, cloud.Groups[2].Value, cloud.Groups[3].Value, SpellHeight(Convert.ToInt32(cloud.Groups[4].Value)));
                    spoken = spoken + string.Format(Str(13164), cloud.Groups[5].Value, SpellHeight(Convert.ToInt32(cloud.Groups[6].Value)));
                    spoken = ReplacePatterns(spoken, 12415, 12426, 12437, 12448, 12457, 12468, 12481, 12492, 12509, 12522);
                    text = text.Replace(cloud.Value, spoken);
                }
            }

            if (lblPositionWind.Checked && (Label7.Checked || Label6.Checked) && txtPositionWind.Text != string.Empty)
            {
                Match wind = Regex.Match(text, Str(13181));
                // Skipped when group 1 or group 2 equals the listed excluded strings, so those
                // wind forms pass through uncorrected.
                if (wind.Success && wind.Groups[1].Value != Str(10749) && wind.Groups[2].Value != Str(13234))
                {
                    double direction = Convert.ToDouble(wind.Groups[1].Value);
                    double speed = Convert.ToDouble(wind.Groups[2].Value);
                    double variation = Convert.ToDouble(txtPositionWind.Text);
                    // Label6 subtracts and Label7 adds. If both are checked, only the subtraction
                    // applies.
                    if (Label6.Checked)
                        direction -= variation;
                    else if (Label7.Checked)
                        direction += variation;
                    // Wraps the corrected direction. For example, 010 minus 15 gives -5, which
                    // becomes 355, and 350 plus 15 gives 365, which becomes 5. An exact 0 becomes
                    // 360.
                    if (direction < 10d)
                        direction += 360d;
                    if (direction > 360d)
                        direction -= 360d;
                    // Regex.Replace rewrites every match of the wind pattern with the one
                    // corrected value, formatted with format string 10907.
                    text = Regex.Replace(text, Str(13181), direction.ToString(Str(10907)) + speed.ToString(Str(10907)) + Str(13239));
                }
                // The gust form is checked separately, so a text holding both forms gets both
                // corrected.
                Match gustWind = Regex.Match(text, Str(13244));
                if (gustWind.Success)
                {
                    double direction = Convert.ToDouble(gustWind.Groups[1].Value);
                    double speed = Convert.ToDouble(gustWind.Groups[2].Value);
                    double gust = Convert.ToDouble(gustWind.Groups[3].Value);
                    double variation = Convert.ToDouble(txtPositionWind.Text);
                    if (Label6.Checked)
                        direction -= variation;
                    else if (Label7.Checked)
                        direction += variation;
                    if (direction < 10d)
                        direction += 360d;
                    if (direction > 360d)
                        direction -= 360d;
                    text = Regex.Replace(text, Str(13244), string.Concat(direction.ToString(Str(10907)), speed.ToString(Str(10907)), Str(12143), gust, Str(13239)));
                }
            }

            // Speeds below 3 replace the whole match with one fixed text. For example, a speed
            // group of 02 parses to 2 and takes that path, while 03 goes to the mode-specific pair
            // sets.
            Match calm = Regex.Match(text, Str(13323));
            if (calm.Success)
            {
                int speed = Convert.ToInt32(calm.Groups[2].Value);
                if (speed < 3)
                    text = Regex.Replace(text, Str(13323), Str(13380));
                else if (primary)
                    text = ReplacePatterns(text, 13401, 13440, 13323, 13509, 13244, 13576, 13659, 13700, 13793, 13852, 13943, 14024);
                else
                    text = ReplacePatterns(text, 13401, 14131, 13323, 14172, 13244, 14201);
            }
            else if (primary)
            {
                text = ReplacePatterns(text, 14246, 14261, 13401, 14298, 13323, 13509, 13244, 14357, 14440, 14261, 13659, 14457, 13793, 13852, 13943, 14524);
            }
            else
            {
                text = ReplacePatterns(text, 14246, 13380, 13401, 14131, 13323, 14172, 13244, 14201);
            }

            if (primary)
                text = ReplacePatterns(text, 14631, 14674, 14771, 14826, 14927, 14984);
            else
                text = ReplacePatterns(text, 14631, 15109, 14771, 15174);

            letter.Phonetic = "";
            // Phonetic stays empty when nothing is selected. When the call arrives off the combo's
            // thread, letter.Resolve is run through Invoke instead of the lookup below.
            if (comboAtis.SelectedItem != null)
            {
                if (comboAtis.InvokeRequired)
                {
                    comboAtis.Invoke(new MethodInvoker(letter.Resolve));
                }
                else
                {
                    string selected = comboAtis.SelectedItem.ToString();
                    if (selected != null)
                    {
                        // Compares the combo text with the string of each LetterKeys id. If
                        // nothing matches the index is -1 and Phonetic stays empty.
                        int index = Array.FindIndex(LetterKeys, id => Str(id) == selected);
                        if (index >= 0)
                            letter.Phonetic = Str(LetterNames[index]);
                    }
                }
            }

            // Every occurrence of the facility code is replaced with the formatted name and
            // phonetic letter, including any inside other groups.
            text = text.Replace(vATISCore.vShared.FacilityIcao, string.Format(Str(15587), vATISCore.vShared.facilityName, letter.Phonetic));
            text = text.Replace(Str(15628), "");
            text = Regex.Replace(text, Str(15637), Str(primary ? 15680 : 15701) + transitionText + Str(4971));
            text = ReplacePatterns(text, MetarWords);
            if (primary)
            {
                text = Regex.Replace(text, Str(17258), "");
                text = Regex.Replace(text, Str(17265), "");
                text = ReplacePatterns(text, MetarWordsPrimary);
            }
            text = ReplacePatterns(text, MetarPhrases);

            if (vATISCore.vShared.EuParse == Str(10975))
            {
                MatchCollection heights = Regex.Matches(text, Str(18883));
                // Each height match is ranked by RankOf, and the lowest-ranked value is taken.
                // String.Replace then prefixes every occurrence of that value, not just the first.
                // An exception from the replace is swallowed, and text is left as it was.
                string first = heights.OfType<Match>().Select(ToRankedMatch).OrderBy(RankOf).Select(RankedValue).FirstOrDefault();
                if (heights.Count > 0)
                {
                    try
                    {
                        text = text.Replace(first, Str(18922) + first);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            foreach (Match level in Regex.Matches(text, Str(18931)))
            {
                // Group 3 is in hundreds. For example, "050" parses to 50, becomes 5000, and
                // SpellAltitude(5000) supplies the spoken form.
                int altitude = Convert.ToInt32(level.Groups[3].Value) * 100;
                string spokenAltitude = SpellAltitude(altitude);
                // The pattern is built by appending the raw digits to id 19034, so the digits are
                // read as part of a regex.
                text = Regex.Replace(text, Str(19034) + level.Groups[3].Value, Str(19135) + spokenAltitude);
            }

            if (primary)
                text = ReplacePatterns(text, 19148, 19964, 20021, 20837, 20906, 21722, 21783, 22599);
            else
                text = ReplacePatterns(text, 19148, 22666, 20021, 22731, 22788, 23612, 23679, 24503, 20906, 24574, 21783, 24625);

            text = Regex.Replace(text, Str(24680), Str(primary ? 24699 : 24720));
            text = Regex.Replace(text, Str(24787), Str(4963));
            text = ReplaceTexts(text, 24794, 24799, 24828, 24835, 24872, 24879);
            // Digit words go last, after every regex step that may still need the numerals.
            text = ReplaceTexts(text, DigitWords);

            string notams = "";
            if (txtNotamManual.Text != "")
            {
                notams = string.Format(Str(25066), txtNotamManual.Text);
                notams = Regex.Replace(notams, Str(25115), ExpandNotamMatch);
                notams = Regex.Replace(notams, Str(25152), ExpandNotamSecondMatch);
                notams = notams.Replace(Str(10612), "");
                notams = ReplacePatterns(notams, NotamWords);
            }

            string arrivals = "";
            string departures = "";
            string arrivalPhrase = "";
            string departurePhrase = "";
            // The counts are taken from the two lists' selected items. lstAtisLayout feeds
            // arrivals and lstAtisPresets feeds departures.
            int arrivalCount = lstAtisLayout.SelectedItems.Count;
            int departureCount = lstAtisPresets.SelectedItems.Count;
            if (arrivalCount > 0 || departureCount > 0)
            {
                IOrderedEnumerable<object> arrivalOrder = lstAtisLayout.SelectedItems.Cast<object>().OrderBy(ArrivalRunwayKey);
                IOrderedEnumerable<object> departureOrder = lstAtisPresets.SelectedItems.Cast<object>().OrderBy(DepartureRunwayKey);
                // When the two selections sort to equal sequences, one combined phrase is written
                // to arrivals, and departures and departurePhrase stay empty.
                if (arrivalOrder.SequenceEqual(departureOrder))
                {
                    // The items are joined with separator 4966 and then split on commas, so an
                    // item holding a comma splits into extra entries. With three runways, only the
                    // last entry gets prefix 30437 before the entries are joined with separator
                    // 30446.
                    string[] runways = string.Join(Str(4966), lstAtisLayout.SelectedItems.Cast<string>().ToArray()).Split(',');
                    if (arrivalCount > 1)
                        runways[runways.Length - 1] = Str(30437) + runways[runways.Length - 1];
                    arrivalPhrase = string.Join(Str(30446), runways);
                    // The singular id 30498 or plural id 30505 is chosen by count. The unconverted
                    // phrase is kept in arrivalPhrase for the summary.
                    arrivalPhrase = string.Format(Str(30449), arrivalCount > 1 ? Str(30505) : Str(30498), arrivalPhrase);
                    arrivals = ReplaceRunwayWords(arrivalPhrase, primary);
                }
                else
                {
                    if (arrivalCount > 0)
                    {
                        string[] runways = string.Join(Str(4966), lstAtisLayout.SelectedItems.Cast<string>().ToArray()).Split(',');
                        if (arrivalCount > 1)
                            runways[runways.Length - 1] = Str(30437) + runways[runways.Length - 1];
                        arrivalPhrase = string.Join(Str(30446), runways);
                        arrivalPhrase = string.Format(Str(30945), arrivalCount > 1 ? Str(30505) : Str(30498), arrivalPhrase);
                        arrivals = ReplaceRunwayWords(arrivalPhrase, primary);
                    }
                    if (departureCount > 0)
                    {
                        string[] runways = string.Join(Str(4966), lstAtisPresets.SelectedItems.Cast<string>().ToArray()).Split(',');
                        if (departureCount > 1)
                            runways[runways.Length - 1] = Str(30437) + runways[runways.Length - 1];
                        departurePhrase = string.Join(Str(30446), runways);
                        departurePhrase = string.Format(Str(30976), departureCount > 1 ? Str(30505) : Str(30498), departurePhrase);
                        departures = ReplaceRunwayWords(departurePhrase, primary);
                    }
                }
            }
            // Both calls run even when the strings are empty, which leaves them empty.
            arrivals = ReplaceTexts(arrivals, DigitWords);
            departures = ReplaceTexts(departures, DigitWords);

            // Checked boxes in pnlInformation are ordered by SortKey. With none, remarksText is
            // empty. With one, it is wrapped. With several, the last gets prefix 11950 and all are
            // joined with separator 4966.
            List<string> options = pnlInformation.Controls.OfType<DarkCheckBox>().Where(IsChecked).Select(TextOf).OrderBy(SortKey).ToList();
            if (options.Count == 0)
            {
                remarksText = "";
            }
            else if (options.Count == 1)
            {
                remarksText = Str(4963) + options[0] + Str(11911);
            }
            else
            {
                options[options.Count - 1] = Str(11950) + options[options.Count - 1];
                remarksText = Str(4963) + string.Join(Str(4966), options.ToArray()) + Str(11911);
            }

            // Each advisory is fixed text per check box. The concatenations below use a fixed
            // order that differs from these numbers: 1, 2, 3, 8, 9, 10, 11, then NOTAMs, 4, 5,
            // contact, 6, 7, 12 and the custom text.
            string advisory1 = lblNotamLine1.Checked ? Str(31003) : "";
            string advisory2 = lblNotamLine2.Checked ? Str(31122) : "";
            string advisory3 = lblNotamLine3.Checked ? Str(31185) : "";
            string advisory4 = lblPresetLine3.Checked ? Str(31222) : "";
            string advisory5 = lblPresetAltLine5.Checked ? Str(31293) : "";
            string advisory6 = lblPresetAltLine6.Checked ? Str(31400) : "";
            string advisory7 = lblPresetLine5.Checked ? Str(31606) : "";
            string advisory8 = lblNotamLine4.Checked ? Str(31750) : "";
            string advisory9 = lblNotamLine5.Checked ? Str(31793) : "";
            string advisory10 = lblNotamLine6.Checked ? Str(31846) : "";
            string advisory11 = lblNotamLine7.Checked ? Str(31895) : "";
            string advisory12 = lblPresetLine6.Checked ? Str(31952) : "";
            string customAdvisory = "";
            if (lblPresetNote.Checked)
                customAdvisory = string.Format(Str(32051), txtSetting3.Text);

            // Run after the advisories are built but only on text, so the advisory strings keep
            // this substring.
            text = text.Replace(Str(32185), "");

            string contact = "";
            string contactPlain = "";
            // Needs the check box and both setting fields. contact gets the regex expansion, while
            // contactPlain keeps the unexpanded format for the summary.
            if (lblPresetLine4.Checked && txtSetting1.Text != string.Empty && txtSetting2.Text != string.Empty)
            {
                contact = string.Format(Str(32188), txtSetting1.Text, txtSetting2.Text);
                contactPlain = string.Format(Str(32188), txtSetting1.Text, txtSetting2.Text);
                contact = Regex.Replace(contact, Str(32267), ExpandContactMatch);
            }

            string remarks = txtRemarks.Text;
            // The remarks go through the same two expansions and removal as the NOTAMs. After the
            // third expansion they are wrapped by format 32344 before the runway and digit pairs
            // run.
            remarks = Regex.Replace(remarks, Str(25115), ExpandRemarksMatch);
            remarks = Regex.Replace(remarks, Str(25152), ExpandRemarksSecondMatch);
            remarks = remarks.Replace(Str(10612), "");
            remarks = Regex.Replace(remarks, Str(32267), ExpandRemarksThirdMatch);
            remarks = string.Format(Str(32344), remarks);
            // The remarks then get the first four runway pairs of the matching mode, written out
            // here as literal ids.
            remarks = ReplacePatterns(remarks, 32353, 30727, 32378, 30894, 32405, 30911, 32432, 30926);
            if (primary)
                remarks = ReplacePatterns(remarks, 30514, 30541, 30548, 30577, 30596, 30625, 30642, 30671);
            else
                remarks = ReplacePatterns(remarks, 30514, 30727, 30548, 30894, 30596, 30911, 30642, 30926);
            remarks = ReplacePatterns(remarks, 32459, 32502, 32525, 32568, 32589, 32632);
            remarks = ReplaceTexts(remarks, DigitWords);

            string groups = "";
            MatchCollection groupMatches = Regex.Matches(text, Str(32657));
            if (groupMatches.Count > 0)
            {
                foreach (Match group in groupMatches)
                {
                    foreach (Capture capture in group.Captures)
                        groups = groups + capture.Value + Str(4963);
                }
                text = text.Replace(groups, ReorderMatchedGroups(text) + Str(4963));
                text = text.Replace(Str(3901), "");
                text = text.Replace(Str(3887), "");
            }

            // Display text. Notams and remarks here do not yet have the third expansion or the
            // stored-name replacement that spokenText gets.
            txtAtisText.Text = string.Concat(new string[] { text, remarksText, remarks, departures, arrivals, advisory1, advisory2, advisory3, advisory8, advisory9, advisory10, advisory11, notams, advisory4, advisory5, contact, advisory6, advisory7, advisory12, customAdvisory, Str(primary ? 32867 : 32993), letter.Phonetic, Str(primary ? 32940 : 4971) });
            // ToUpper uses the current culture, while spokenText uses ToUpperInvariant. The two
            // can differ for some characters.
            txtAtisText.Text = txtAtisText.Text.ToUpper();
            txtAtisText.Text = txtAtisText.Text.Replace(Str(33092), Str(4963));
            txtAtisText.Text = txtAtisText.Text.Replace(Str(33097), Str(30446));
            txtAtisText.Text = txtAtisText.Text.Replace(Str(33102), Str(4971));
            txtAtisText.Text = txtAtisText.Text.Replace(Str(33107), Str(4971));
            txtAtisText.Text = txtAtisText.Text.Replace(Str(33112), Str(4971));
            txtAtisText.Text = txtAtisText.Text.Replace(Str(33119), "");
            txtAtisText.Text = txtAtisText.Text.Replace(Str(10368), "");
            txtAtisText.Text = txtAtisText.Text.Replace(Str(10612), "");
            txtAtisText.Text = txtAtisText.Text.Replace(Str(33122), Str(4971));

            // NOTAMs get their third expansion and more pairs only now, so the changes reach
            // spokenText but not txtAtisText.
            notams = Regex.Replace(notams, Str(32267), ExpandNotamThirdMatch);
            notams = ReplacePatterns(notams, 33127, 30911, 33152, 30894, 33177, 30926, 32459, 32502, 32525, 32568, 32589, 32632);
            notams = ReplaceTexts(notams, DigitWords);

            // Stored-name lookups run only for spokenText, and each one reads the XML file from
            // disk.
            remarks = ReplaceStoredNames(remarks);
            notams = ReplaceStoredNames(notams);

            // Same section order as the display text, built from the further-processed remarks and
            // NOTAMs.
            spokenText = string.Concat(new string[] { text, remarksText, remarks, departures, arrivals, advisory1, advisory2, advisory3, advisory8, advisory9, advisory10, advisory11, notams, advisory4, advisory5, contact, advisory6, advisory7, advisory12, customAdvisory, Str(primary ? 32867 : 32993), letter.Phonetic, Str(primary ? 32940 : 4971) });
            spokenText = spokenText.Trim().ToUpperInvariant();
            spokenText = ReplaceTexts(spokenText, 33092, 4963, 33097, 30446, 33102, 4971, 33107, 4971, 33112, 4971, 33122, 4971, 32185, 4963);
            spokenText = spokenText.Replace(Str(33119), "");
            spokenText = spokenText.Replace(Str(10368), "");
            spokenText = spokenText.Replace(Str(10612), "");
            spokenText = Regex.Replace(spokenText, Str(24787), Str(4963));
            spokenText = ReplacePatterns(spokenText, SpokenWords);

            // The summary is parsed from the raw box text, not from the converted text. Each group
            // stays empty when its pattern fails.
            string metar = Regex.Replace(boxMetar.Text, Str(40341), "");
            string timeGroup = string.Empty;
            match = Regex.Match(metar, Str(40374));
            if (match.Success)
                timeGroup = match.Value;
            string windGroup = string.Empty;
            match = Regex.Match(metar, Str(40459));
            if (match.Success)
                windGroup = match.Value;
            string transitionGroup = string.Empty;
            match = Regex.Match(metar, Str(15637));
            if (match.Success)
                transitionGroup = match.Groups[2].Value;
            string visibilityGroup = string.Empty;
            match = Regex.Match(metar, Str(40482));
            if (match.Success)
                visibilityGroup = match.Value;
            match = Regex.Match(metar, Str(40521));
            if (match.Success)
                visibilityGroup = match.Value;
            string extraGroups = string.Empty;
            foreach (Match extra in Regex.Matches(metar, Str(40586)))
                extraGroups = extraGroups + extra.Value + Str(4963);
            string matchedGroups = string.Empty;
            foreach (Match group in Regex.Matches(metar, Str(32657)))
                matchedGroups = matchedGroups + group.Value + Str(4963);

            string temperature = string.Empty;
            string dewPoint = string.Empty;
            match = Regex.Match(metar, Str(40685));
            if (match.Success)
                temperature = match.Groups[1].Value;
            dewPoint = match.Groups[2].Value;

            string pressureGroup = string.Empty;
            string pressureSpoken = string.Empty;
            match = Regex.Match(metar, Str(40722));
            if (match.Success)
            {
                // The summary keeps groups 1 through 5, and the spoken form drops group 1 and
                // turns the digits into words.
                pressureGroup = string.Concat(new string[] { match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value, match.Groups[4].Value, match.Groups[5].Value });
                pressureSpoken = match.Groups[2].Value + match.Groups[3].Value + match.Groups[4].Value + match.Groups[5].Value;
                pressureSpoken = ReplaceTexts(pressureSpoken, DigitWords);
                pressureSpoken = pressureSpoken.Trim();
                pressureSpoken = pressureSpoken.ToUpper();
            }

            // With ExplicitCapture only named groups capture. The remarks and NOTAMs are
            // uppercased with the invariant culture before matching.
            Regex spokenPattern = new Regex(Str(40791), RegexOptions.ExplicitCapture);
            string remarksSpoken = spokenPattern.Replace(txtRemarks.Text.ToUpperInvariant(), SpokenRemarksMatch);
            remarksSpoken = ReplacePatterns(remarksSpoken, 40826, 40861, 40868, 40903, 40910, 40945);
            string notamsSpoken = string.Empty;
            if (txtNotamManual.Text != string.Empty)
                notamsSpoken = Str(40952) + spokenPattern.Replace(txtNotamManual.Text.ToUpperInvariant(), SpokenNotamMatch) + Str(4971);

            // The matches come from remarksSpoken as it was before the loop. Each word value is
            // uppercased in both remarksSpoken and notamsSpoken, and id 10368 is stripped after
            // each step.
            foreach (Match word in Regex.Matches(remarksSpoken, Str(40969)))
            {
                if (word.Success)
                {
                    remarksSpoken = remarksSpoken.Replace(word.Value, word.Value.ToUpper());
                    remarksSpoken = remarksSpoken.Replace(Str(10368), "");
                    notamsSpoken = notamsSpoken.Replace(word.Value, word.Value.ToUpper());
                    notamsSpoken = notamsSpoken.Replace(Str(10368), "");
                }
            }

            // The layers are concatenated with no separator between them.
            string cloudLayers = string.Empty;
            foreach (Match cloud in Regex.Matches(metar, Str(12900)))
                cloudLayers = cloudLayers + cloud.Value;
            foreach (Match cloud in Regex.Matches(metar, Str(13020)))
                cloudLayers = cloudLayers + cloud.Value;

            string selectedLetter = "";
            if (comboAtis.SelectedItem != null)
                selectedLetter = comboAtis.SelectedItem.ToString().Trim();

            // The non-primary branch keeps the last three characters of the facility code. A code
            // shorter than three characters makes Substring throw.
            string stationCode = "";
            if (primary)
                stationCode = vATISCore.vShared.FacilityIcao;
            else
                stationCode = vATISCore.vShared.FacilityIcao.Substring(vATISCore.vShared.FacilityIcao.Length - 3);

            // The summary is appended section by section. departurePhrase comes before the raw
            // remarks, and arrivalPhrase after them.
            summaryText = string.Format(Str(41006), stationCode, selectedLetter, transitionGroup);
            summaryText = summaryText + string.Format(Str(41055), timeGroup, windGroup, visibilityGroup, cloudLayers, matchedGroups, extraGroups);
            summaryText = summaryText + string.Format(Str(41104), temperature, dewPoint, pressureGroup, pressureSpoken);
            summaryText = summaryText + string.Format(Str(41143), remarksText.ToUpper());
            summaryText = summaryText + string.Format(Str(41143), departurePhrase.ToUpper().Trim());
            summaryText = summaryText + string.Format(Str(41143), txtRemarks.Text.Trim());
            summaryText = summaryText + string.Format(Str(41143), arrivalPhrase.ToUpper().Trim());
            summaryText = summaryText + string.Format(Str(41055), advisory1.ToUpper().Trim(), advisory2.ToUpper().Trim(), advisory3.ToUpper().Trim(), advisory8.ToUpper().Trim(), advisory9.ToUpper().Trim(), advisory10.ToUpper().Trim());
            // Uses contactPlain, so the summary shows the contact without the regex expansion
            // applied to contact.
            summaryText = summaryText + string.Format(Str(41152), advisory11.ToUpper().Trim(), notamsSpoken.ToUpper(), advisory4.ToUpper().Trim(), advisory5.ToUpper().Trim(), contactPlain.ToUpper().Trim());
            summaryText = summaryText + string.Format(Str(41193), advisory6.ToUpper().Trim(), advisory7.ToUpper().Trim(), advisory12.ToUpper().Trim(), customAdvisory.ToUpper().Trim()).Trim();
            summaryText = summaryText + string.Format(Str(primary ? 41226 : 41331), selectedLetter);
            summaryText = summaryText.Replace(Str(10368), "");
            summaryText = summaryText.Replace(Str(10612), "");
            summaryText = summaryText.Replace(Str(33119), "");
            summaryText = ReplaceTexts(summaryText, 33097, 30446, 33102, 4971, 33107, 4971, 33112, 4971, 10643, 10511);
            summaryText = Regex.Replace(summaryText, Str(24787), Str(4963));
            // With Multiline, ^ and $ in pattern 41380 match at every line boundary, so the
            // removal is applied line by line.
            summaryText = Regex.Replace(summaryText, Str(41380), "", RegexOptions.Multiline);
        }

        /// <summary>
        /// For each match of pattern 33202 in the input, this looks up the matched key in an XML
        /// file under ApplicationData. If the node exists, it replaces the uppercased pattern built
        /// from the key with the node's child text. Matches come from the original input, while
        /// replacements build up in result.
        /// </summary>
        private string ReplaceStoredNames(string input)
        {
            string result = input;
            foreach (Match name in Regex.Matches(input, Str(33202)))
            {
                if (!name.Success)
                    continue;
                // Stores the key in the form field lookupKey before the lookup, so the field ends
                // up holding the last matched key.
                lookupKey = name.Value;
                XmlDocument document = new XmlDocument();
                // A null XmlResolver stops Load from resolving external resources. The file is
                // reloaded for every match, and a load failure propagates to the caller.
                document.XmlResolver = null;
                document.Load(string.Format(Str(33239), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)));
                // The key is formatted straight into the XPath expression. A node that is not
                // found leaves that key unchanged.
                XmlNode node = document.SelectSingleNode(string.Format(Str(33300), lookupKey));
                if (node != null)
                {
                    string spoken = node[Str(33363)].InnerText;
                    string pattern = string.Format(Str(33372), lookupKey).ToUpper();
                    result = Regex.Replace(result, pattern, spoken);
                }
            }
            return result;
        }

        /// <summary>
        /// Picks the runway pair set by mode and applies it in order through ReplacePatterns.
        /// </summary>
        private static string ReplaceRunwayWords(string input, bool primary)
        {
            return ReplacePatterns(input, primary ? RunwayWordsPrimary : RunwayWordsOther);
        }

        /// <summary>
        /// Walks the ids two at a time, using an even position as the regex and the next as the
        /// replacement, and each step sees the previous step's output. An odd trailing id is
        /// ignored by the i + 1 &lt; Length test.
        /// </summary>
        private static string ReplacePatterns(string input, params int[] pairs)
        {
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                input = Regex.Replace(input, Str(pairs[i]), Str(pairs[i + 1]));
            return input;
        }

        /// <summary>
        /// Literal counterpart of ReplacePatterns. String.Replace replaces every occurrence, and an
        /// unpaired last id is skipped.
        /// </summary>
        private static string ReplaceTexts(string input, params int[] pairs)
        {
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                input = input.Replace(Str(pairs[i]), Str(pairs[i + 1]));
            return input;
        }

        /// <summary>
        /// Every pattern, format and literal in this class is fetched by id through
        /// StringTable.Get.
        /// </summary>
        private static string Str(int id)
        {
            return StringTable.Get(id);
        }
    }
}
