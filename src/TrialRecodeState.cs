/// <summary>
/// Hero states in the hero trial.
/// </summary>
public enum TrialRecodeState
{
	// Beaten: HeroTrialProxy.TrialTollgate takes the first record not in state 1 as the enemy to fight.
	ERS_DIE = 1,
	ERS_ONFIGHT = 2,
}
