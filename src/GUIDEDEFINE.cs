/// <summary>
/// Guide steps and sub-steps that GuideWnd checks by hand.
/// </summary>
public static class GUIDEDEFINE
{
	/// <summary>
	/// The sub-step ids of each guide are consecutive, and no two constants in this holder share a
	/// value; the arms guide, for example, runs 391 to 395.
	/// </summary>
	public const int GUIDEARMS_SUB_391 = 391;
	public const int GUIDEARMS_SUB_392 = 392;
	public const int GUIDEARMS_SUB_393 = 393;
	public const int GUIDEARMS_SUB_394 = 394;
	public const int GUIDEARMS_SUB_395 = 395;
	public const int GUIDEHEROLEVEL_SUB_171 = 171;
	public const int GUIDEHEROLEVEL_SUB_172 = 172;
	public const int GUIDEHEROLEVEL_SUB_173 = 173;
	public const int GUIDEHEROLEVEL_SUB_174 = 174;
	public const int GUIDEHEROLEVEL_SUB_175 = 175;
	public const int GUIDEHEROLEVEL_SUB_176 = 176;
	/// <summary>
	/// PVE01 runs 291 to 298, just above the 281 to 284 of the ShenQi guide further down.
	/// </summary>
	public const int GUIDEPVE01_SUB_291 = 291;
	public const int GUIDEPVE01_SUB_292 = 292;
	public const int GUIDEPVE01_SUB_293 = 293;
	public const int GUIDEPVE01_SUB_294 = 294;
	public const int GUIDEPVE01_SUB_295 = 295;
	public const int GUIDEPVE01_SUB_296 = 296;
	public const int GUIDEPVE01_SUB_297 = 297;
	public const int GUIDEPVE01_SUB_298 = 298;
	/// <summary>
	/// The second PVE guide's sub-steps are two-digit, 31 to 38, and the rename guide's are 1 to 3,
	/// so both sit below the three-digit ranges of the other guides.
	/// </summary>
	public const int GUIDEPVE02_SUB_31 = 31;
	public const int GUIDEPVE02_SUB_32 = 32;
	public const int GUIDEPVE02_SUB_33 = 33;
	public const int GUIDEPVE02_SUB_34 = 34;
	public const int GUIDEPVE02_SUB_35 = 35;
	public const int GUIDEPVE02_SUB_36 = 36;
	public const int GUIDEPVE02_SUB_37 = 37;
	public const int GUIDEPVE02_SUB_38 = 38;
	public const int GUIDERENAME_SUB_1 = 1;
	public const int GUIDERENAME_SUB_2 = 2;
	public const int GUIDERENAME_SUB_3 = 3;
	public const int GUIDESHENQI_SUB_281 = 281;
	public const int GUIDESHENQI_SUB_282 = 282;
	public const int GUIDESHENQI_SUB_283 = 283;
	public const int GUIDESHENQI_SUB_284 = 284;
	/// <summary>
	/// The guide steps themselves come from the GuideStep table keys, so their values live in that
	/// table's enum; only the sub-steps are literals here.
	/// </summary>
	public const int GUIDEARMS = (int)SanGuo.DB.GuideStep.EnumKeys.GUIDESTEP_ARMS;
	public const int GUIDEHEROLEVEL = (int)SanGuo.DB.GuideStep.EnumKeys.GUIDESTEP_HERO_LEVEL;
	public const int GUIDEPLAYACTIVEGITF = (int)SanGuo.DB.GuideStep.EnumKeys.GUIDESTEP_ACTIVE_GIFT;
	public const int GUIDEPVE01 = (int)SanGuo.DB.GuideStep.EnumKeys.GUIDESTEP_PVE_1;
	public const int GUIDEPVE02 = (int)SanGuo.DB.GuideStep.EnumKeys.GUIDESTEP_PVE_2;
	public const int GUIDERENAME = (int)SanGuo.DB.GuideStep.EnumKeys.GUIDESTEP_RENAME;
	public const int GUIDESHENQI = (int)SanGuo.DB.GuideStep.EnumKeys.GUIDESTEP_SHENQI;
}
