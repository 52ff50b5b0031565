using System;

namespace Utilities
{
    [Serializable]
    public abstract class PreferenceBase
    {
    }
}
