using System.Collections.Generic;

namespace A
{
    /// <summary>
    /// The profiles file: XmlSerializer root holding the facilities and their profiles.
    /// </summary>
    public sealed class D
    {
        public List<vATISCore.vFacility> Facilities { get; set; } = new List<vATISCore.vFacility>();

        public static D Load(string path)
        {
            return XmlHelper.Load<D>(path);
        }

        public void Save(string path)
        {
            XmlHelper.Save(this, path);
        }
    }
}
