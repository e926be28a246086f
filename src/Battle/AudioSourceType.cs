namespace Battle
{
	/// <summary>
	/// Kinds of battle audio source.
	/// </summary>
	public enum AudioSourceType
	{
		BkgMusic = 0,
		EffectSound = 1,
		ModelSound = 2,
	}
}
