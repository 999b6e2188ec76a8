using System.Collections.Generic;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// The user-defined profiles by name.
    /// </summary>
    public class Sonderprofile
    {
        private readonly Dictionary<string, Sonderprofil> profile = new Dictionary<string, Sonderprofil>();

        /// <summary>
        /// Adds the profile; a later profile of the same name replaces the earlier.
        /// </summary>
        public void Add(Sonderprofil profil)
        {
            profile[profil.Name] = profil;
        }

        public bool Exists(string name)
        {
            return profile.ContainsKey(name);
        }

        public Sonderprofil Get(string name)
        {
            return profile[name];
        }
    }
}
