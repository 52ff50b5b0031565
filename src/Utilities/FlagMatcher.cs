namespace Utilities
{
	/// <summary>
	/// Compares a licence's hardware id with this computer's fingerprint field by field (see
	/// HardwareFingerprint.ComputeFingerprint). A field whose valid flag is clear on either side
	/// came from a failed query and is not compared; the ids match when at most one of the other
	/// fields differs, so one replaced part keeps the licence.
	/// </summary>
	internal sealed class FlagMatcher : KeyPacket
	{
		// Shift, mask and valid-flag bit (-1: no flag) of the seven fields.
		private static readonly int[] Shifts = { 53, 46, 36, 27, 18, 9, 0 };
		private static readonly long[] Masks = { 0x7F, 0x7F, 0x3FF, 0xFF, 0xFF, 0xFF, 0xFF };
		private static readonly int[] Flags = { -1, -1, -1, 35, 26, 17, 8 };

		internal FlagMatcher(long key)
		{
			this.packedKey = key;
		}

		public override int GetKind()
		{
			return 0;
		}

		public override bool Matches(long key)
		{
			if (IsDifferentKind(this, key))
			{
				return false;
			}
			int differing = 0;
			for (int i = 0; i < Shifts.Length; i++)
			{
				if (Flags[i] >= 0 && (((this.packedKey >> Flags[i]) & 1) == 0 || ((key >> Flags[i]) & 1) == 0))
				{
					continue;
				}
				if (((this.packedKey >> Shifts[i]) & Masks[i]) != ((key >> Shifts[i]) & Masks[i]))
				{
					differing++;
				}
			}
			return differing <= 1;
		}
	}
}
