/*
 * Holds the profiles file as XmlSerializer reads and writes it, which the round-trip check in the
 * data tests confirms. The file has a root element holding Facilities, then Facility elements,
 * each with its own Profiles list of Profile elements. XPath code finds a profile by path and by
 * the facility's ID, for example D/Facilities/Facility[ID='KBOS']/Profiles/Profile/Name.
 * XmlSerializer writes these public properties as child elements, so renaming a property or type
 * changes the paths that code must use.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace vATISCore
{
    /// <summary>
    /// One facility of the profiles file: written as Facility, its profiles under Profiles.
    /// </summary>
    [XmlType("Facility")]
    public sealed class vFacility
    {
        /// <summary>
        /// Written as an ID child element, so XPath can select a facility with Facility[ID='...'].
        /// </summary>
        public string ID { get; set; }
        public string IDS { get; set; }
        /// <summary>
        /// A new facility starts with an empty list, so profiles can be added to it without
        /// creating a list first.
        /// </summary>
        public List<vProfile> Profiles { get; set; } = new List<vProfile>();
    }

    /// <summary>
    /// One profile, written as Profile with a Name element. Every value is kept as text.
    /// </summary>
    [XmlType("Profile")]
    public sealed class vProfile
    {
        /// <summary>
        /// Written as a Name child element of Profile, which is how the XPath path reaches a
        /// profile's name.
        /// </summary>
        public string Name { get; set; }
        public string VoiceServer { get; set; }
        public string Frequency { get; set; }
        public string DepArrNotice { get; set; }
        public string EUParse { get; set; }
        public string IncludeNoiseAbatement { get; set; }
        public string IncludeGuidance { get; set; }
        public string IncludeCloudAbove { get; set; }
        public string IncludeConditionsWord { get; set; }
        public string IncludeMilitaryExercise { get; set; }
        public string IncludeMilitaryNotam { get; set; }
        public string IncludeRvrNotam { get; set; }
        public string IncludeBirdsaamNotam { get; set; }
        public string IncludeAccidentsNotam { get; set; }
        public string IncludeOtherNotam { get; set; }
        public string IncludeBowMessage { get; set; }
        public string IncludeWndwsNotam { get; set; }
        public string IncludeArrFogNotam { get; set; }
        /// <summary>
        /// XmlSerializer writes nothing for a null string, so a value left unset, such as this one
        /// in the round-trip check, reads back as null rather than as empty text.
        /// </summary>
        public string NOTAM { get; set; }
        public string IncludeSid { get; set; }
        public string IncludeStar { get; set; }
        public string IncludeApproach { get; set; }
        public string CtcPosition { get; set; }
        public string CtcFreq { get; set; }
        public string IncludeCtc { get; set; }
        public string IncludeDepFreq { get; set; }
        public string IncludeContactApp { get; set; }
        public string IncludeAppFreq { get; set; }
        public string NormalUpdateTime { get; set; }
        public string IncATandExpApch { get; set; }
        public string IncludeDepartArr { get; set; }
        public string IncludeContactTwr { get; set; }
        public string MagneticDegrees { get; set; }
        public string IncludeMetar { get; set; }
        public string HazardousWeatherArea { get; set; }
        /// <summary>
        /// A runway list is kept as the single string it was given, for example "4R,9", and is not
        /// split on saving.
        /// </summary>
        public string DepartingRwys { get; set; }
        public string ArrivingRwys { get; set; }
    }
}
