/// <summary>
/// Hero states in the hero trial.
/// </summary>
public enum TrialRecodeState
{
	ERS_ONFIGHT = 1,
	ERS_DIE = 2,
}
