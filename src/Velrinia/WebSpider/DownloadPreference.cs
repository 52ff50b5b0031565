using System;
using System.Threading;
using System.Runtime.Serialization;
using Utilities;

#pragma warning disable 1591

namespace Velrinia.WebSpider
{
	[Serializable()]
	public class DownloadPreference : PreferenceBase, ICloneable, IDeserializationCallback
	{
		public ThreadPriority threadPriority;
		public int connectionTimeoutSec;
		public int connectionRetries;
		public int connectionPauseSec;
		public int connectionNumber;
		public object tag;

        [NonSerialized()]
		private int state = DefaultValues.UnsetState;

		public DownloadPreference()
		{
            ApplyDefaults();
        }

		public void ApplyDefaults()
		{
			threadPriority = DefaultValues.Priority;
			connectionTimeoutSec = DefaultValues.TimeoutSeconds;
			connectionRetries = DefaultValues.RetryCount;
			connectionPauseSec = DefaultValues.PauseSeconds;
			connectionNumber = DefaultValues.ConnectionCount;
			state = DefaultValues.UnsetState;
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
            // Deserialization does not run the constructor, so state is set to the unset marker
            // here.
            state = DefaultValues.UnsetState;
		}

        public object Clone()
        {
            DownloadPreference shallow = new DownloadPreference();

            shallow.threadPriority = threadPriority;
            shallow.connectionTimeoutSec = connectionTimeoutSec;
            shallow.connectionRetries = connectionRetries;
            shallow.connectionPauseSec = connectionPauseSec;
            shallow.connectionNumber = connectionNumber;

            if (tag != null)
                shallow.tag = ((ICloneable)tag).Clone();

            shallow.state = state;

            return shallow;
        }

        public int GetState()
		{
			// The unset marker -1 and any value above Limits.MaxBytes both return NoLimit (0); for
			// example, 3000000 gives 0 and 1500 gives 1500. Other negative values are returned as
			// they are.
			if(state == DefaultValues.UnsetState)
			{
				return Limits.NoLimit;
			}
			else
			{
				if(state > Limits.MaxBytes)
				{
					return Limits.NoLimit;
				}
				else
				{
					return state;
				}
			}
		}

        public int E()
        {
            return GetState();
        }

		public void SetState(int value)
		{
			state = value;
		}

		private sealed class DefaultValues
		{
			public static readonly ThreadPriority Priority = ThreadPriority.Normal;
			public static readonly int ConnectionCount = 3;
			public static readonly int TimeoutSeconds = 30;
			public static readonly int RetryCount = 1;
			public static readonly int PauseSeconds = 0;
			public static readonly int UnsetState = -1;
		}
	}
}
