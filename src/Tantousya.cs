/*
 * Six string properties set together by the only constructor; with no parameterless constructor,
 * every instance is built by passing all six values positionally.
 */
namespace TelvaLio
{
    public class Tantousya
    {
        public string RealName { get; set; }
        public string BusinessFamilyName { get; set; }
        public string BusinessFirstName { get; set; }
        public string BusinessFamilyNameRoman { get; set; }
        public string BusinessFirstNameRoman { get; set; }
        public string TeamName { get; set; }
        /// <summary>
        /// The parameter order puts the first-name roman value before the family-name roman value,
        /// unlike the property order, so positional callers must follow this list; each argument
        /// goes to the property of the matching name, and null arguments are stored as given.
        /// </summary>
        public Tantousya(string prmRealName,
            string prmBusinessFamilyName,
            string prmBusinessFirstName,
            string prmBusinessFirstNameRoman,
            string prmBusinessFamilyNameRoman,
            string prmTeamName)
        {
            RealName = prmRealName;
            BusinessFamilyName = prmBusinessFamilyName;
            BusinessFirstName = prmBusinessFirstName;
            BusinessFamilyNameRoman = prmBusinessFamilyNameRoman;
            BusinessFirstNameRoman = prmBusinessFirstNameRoman;
            TeamName = prmTeamName;
        }
    }
}
