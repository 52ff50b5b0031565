/*
 * Serializable preference holding an encryption flag, an Authentication object and an untyped tag,
 * whose Clone copies the flag and clones both references rather than sharing them with the source.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;


using Microsoft.Win32;


namespace Velrinia.WebSpider
{
    [Serializable]
    public class PrivacyPreference : Utilities.PreferenceBase, ICloneable
    {
        public PrivacyPreference() 
		{
			projectAuthentication = null;
		}

        public bool shouldEncryptProject;
        public Authentication projectAuthentication;
        public object tag;
		
		/// <summary>
		/// Fresh instance with shouldEncryptProject copied from the source.
		/// </summary>
		public object Clone()
        {
            PrivacyPreference pp = new PrivacyPreference();
            pp.shouldEncryptProject = shouldEncryptProject;
			
            if (projectAuthentication == null)
                pp.projectAuthentication = null;
			else
                pp.projectAuthentication = (Authentication)projectAuthentication.Clone();
			
            // A non-null tag must implement ICloneable, or this cast throws InvalidCastException.
            if (tag != null)
                pp.tag = ((ICloneable)tag).Clone();
			
            return pp;
        }
    }
}
