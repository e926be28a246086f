/*
 * Fills an artifact detail panel with the item name, strengthen level, slot type, star sprites,
 * icon, career icons and a stack of property and skill rows cloned from template objects.
 * SetArtifact and ShowArtifactSwitchProperty lay their rows out in the scroll view using the
 * shared cursor h. Each row builder places its row relative to h and then lowers h, so each of
 * these entry points resets h before any builder runs. NewArtifactSwitchProperty instead places
 * whole prefab blocks under disPar without using h. Rows from one call are kept in labelList or
 * propertyItemDic so the next call can destroy them before building new ones.
 */
using UnityEngine;
using System;
using SanGuo.DB;
using System.Collections.Generic;
using HeroProperty = CommonDefine.HeroProperty;
using Assets.Scripts.View.UI.Hero;


public class ArtifactInheritItemWnd : MonoBehaviour
{
	/// <summary>
	/// Parent for the artifact icon; ShowIcon returns early and shows no icon when this is null.
	/// </summary>
	public GameObject iconPar;

	public UILabel name;

	public UILabel level;

	/// <summary>
	/// Star slots; their count limits how many stars fit, and ShowArtifactStar switches sprites
	/// once the star number exceeds it.
	/// </summary>
	public UISprite[] starS;

	public GameObject disPar;

	public UIScrollView scrPan;

	/// <summary>
	/// Template cloned for every row built by LeftName, ArtifactProperty, SkillLabel, SkillDic and
	/// ArtifactSwitchPropertyItem; each builder activates a different child label of the clone.
	/// </summary>
	public GameObject disItem;

	public UILabel artifactType;

	public GameObject artifactDesc;

	ArtifactProxy.EquipBase equip;

	/// <summary>
	/// Current icon object; ShowIcon passes it into GetIconByKey as the first argument on each call
	/// and stores the returned object back here.
	/// </summary>
	GameObject go;

	/// <summary>
	/// Row objects built by ShowArtifactDis and NewShowArtifactDis, destroyed at the start of the
	/// next call to either method.
	/// </summary>
	List<GameObject> labelList = new List<GameObject>();

	/// <summary>
	/// Career icon objects under jobList, collected once by InitJobObjList and then hidden and
	/// re-shown on each ShowName call.
	/// </summary>
	List<GameObject> jobObjList = new List<GameObject>();

	/// <summary>
	/// Vertical layout cursor in scroll view local space; SetArtifact starts it at 138 and
	/// ShowArtifactSwitchProperty at 35, and each row moves it down by that row's height plus
	/// spacing.
	/// </summary>
	public float h = 138f;

    public Transform basisProperty;
    public Transform propertyItem;
    public Transform addProperty;
    public Transform addSkill;
    public Transform exclusiveSkill;

	/// <summary>
	/// Top y for the first block in NewShowArtifactDis, taken from orV3.y (195) on every call.
	/// </summary>
	float high;

    /// <summary>
    /// Rows built by ShowArtifactSwitchProperty; destroyed and emptied at the start of its next
    /// call.
    /// </summary>
    List<GameObject> propertyItemDic = new List<GameObject>();

    Vector3 orV3 = new Vector3(0, 195, 0);
    Vector3 liftV3 = new Vector3(0,30,0);

    Vector3 propertyV3 = new Vector3(0,25,0);
	void Start()
	{
		// The scroll view refuses dragging when the rows fit inside its panel, so short lists stay
		// fixed.
		scrPan.disableDragIfFits = true;
	}

	void Update()
	{
	}

    public void SetArtifactSwitch()
    { 
        
    }

    /// <summary>
    /// With toInfo null, lists info's own properties. Otherwise it recomputes info's artifact
    /// properties using toInfo's strengthen level, star and steel entries, then shows each property
    /// as a pair of values: the current value and the recomputed one.
    /// </summary>
    public void ShowArtifactSwitchProperty(ArtifactProxy.EquipBase info, ArtifactProxy.EquipBase toInfo)
    {
        gameObject.SetActive(true);
        // Cursor reset must happen before any row builder below runs, because each one reads h for
        // its position.
        h = 35;
        equip = info;
        ShowName(info);
        ShowArtifactStar((int)info.ServerEquipInfo.dwStar);
        ShowIcon(info, 0.8f, true, false);
        // Old rows are destroyed and the list cleared so repeated calls do not stack rows on top
        // of earlier ones.
        if (propertyItemDic.Count > 0)
        {
            for (int i = 0; i < propertyItemDic.Count; i++)
            {
                Destroy(propertyItemDic[i]);
            }
        }
        propertyItemDic.Clear();

        if (toInfo == null)
        {
            foreach (KeyValuePair<HeroProperty, int> kvp in info.AllProperty)
            {
                // The Fight entry is left out of the plain listing.
                if (kvp.Key != CommonDefine.HeroProperty.Fight)
                {
                    propertyItemDic.Add(ArtifactSwitchPropertyItem(Game.GetLanguageByKey(CommonDefine.PropertyType((int)kvp.Key).name), kvp.Value));
                }
            };
        }else{
            
            // The hero proxy is needed only to read the level of the hero that holds info.
            HeroProxy hpx = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

            Dictionary<HeroProperty, int> addToformer = new Dictionary<HeroProperty, int>();

            // Strengthen and star records come from info's artifact ids combined with toInfo's
            // levels, so the computed result is info's artifact at toInfo's progress.
            ArtifactStrengthen strengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(info.Artifact.StrengthenId, (int)toInfo.ServerEquipInfo.dwStrength);

            ArtifactStar star = DBStore.instance.getArtifactStarbyTypeAndStar(info.Artifact.StarId, (int)toInfo.ServerEquipInfo.dwStar);

            // A nonzero dwHeroId takes that hero's Level from the proxy; otherwise 0 is passed as
            // the level to ArtifactProperty.
            if (info.ServerEquipInfo.dwHeroId != 0)
            {
                addToformer = CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().ArtifactProperty((int)hpx.GetRecruitHero(info.ServerEquipInfo.dwHeroId).Level, info.Artifact, strengthen, star, toInfo.ServerEquipInfo.vecSteelInfo));

            }
            else { 
                addToformer = CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().ArtifactProperty(0, info.Artifact, strengthen, star, toInfo.ServerEquipInfo.vecSteelInfo));
            }
            // Walking every HeroProperty value gives the union of keys from both dictionaries, in
            // the order Enum.GetValues returns, which is sorted by numeric value.
            Type type = typeof(HeroProperty);
            Array keys = Enum.GetValues(type);
            for (int i=0;i<keys.Length;i++)
            {
                // A key present in info shows info's value against the recomputed value, or
                // against 0 when the recomputed set lacks it. The value 999 is skipped in both
                // branches. Example: Attack 100 now and 120 recomputed gives a row reading 100 and
                // 120.
                if (info.AllProperty.ContainsKey((HeroProperty)((int)keys.GetValue(i))) && (int)keys.GetValue(i) != 999)
                {
                    if (addToformer.ContainsKey((HeroProperty)((int)keys.GetValue(i))))
                    {
                        propertyItemDic.Add(ArtifactSwitchAddPropertyItem(Game.GetLanguageByKey(CommonDefine.PropertyType((int)keys.GetValue(i)).name), info.AllProperty[(HeroProperty)((int)keys.GetValue(i))], addToformer[(HeroProperty)((int)keys.GetValue(i))]));
                    }
                    else 
                    {
                        propertyItemDic.Add(ArtifactSwitchAddPropertyItem(Game.GetLanguageByKey(CommonDefine.PropertyType((int)keys.GetValue(i)).name), info.AllProperty[(HeroProperty)((int)keys.GetValue(i))], 0));
                    }
                }
                else if (addToformer.ContainsKey((HeroProperty)((int)keys.GetValue(i))) && (int)keys.GetValue(i) != 999)
                {
                    propertyItemDic.Add(ArtifactSwitchAddPropertyItem(Game.GetLanguageByKey(CommonDefine.PropertyType((int)keys.GetValue(i)).name), 0, addToformer[(HeroProperty)((int)keys.GetValue(i))]));
                }
            }
            
        }

    }


    /// <summary>
    /// Uses NewShowName, so the level comes from the server dwStrength. Properties are laid out as
    /// prefab blocks by NewShowArtifactDis, which is why h is not reset here.
    /// </summary>
    public void NewArtifactSwitchProperty(ArtifactProxy.EquipBase info)
    {
        gameObject.SetActive(true);
        equip = info;
        NewShowName(info);

        ShowArtifactStar((int)info.ServerEquipInfo.dwStar);

        ShowIcon(info, 0.8f, true,false);
        NewShowArtifactDis(info);
        ShowJob(info);
    }

    /// <summary>
    /// Builds one name and value row from disItem at h - 5, then lowers h by the label's printed
    /// text height plus 8. For example, at h = 35 with printedSize.y 22, the row sits at y 30 and h
    /// becomes 5.
    /// </summary>
    GameObject ArtifactSwitchPropertyItem(string propertyName, int propertyValue)
    {
        GameObject moveLabel = Instantiate(disItem) as GameObject;

        UILabel lpName = PublicFunction.GetComponentByLocalPath<UILabel>(moveLabel, "PropertyName");
        UILabel lpVaule = PublicFunction.GetComponentByLocalPath<UILabel>(moveLabel, "PropertyValue");
    

        lpName.text = propertyName;
        lpVaule.text = string.Format("[b]{0}", propertyValue);

        lpName.gameObject.SetActive(true);
        lpVaule.gameObject.SetActive(true);

        // The clone's object name is set to the name label's height as text.
        moveLabel.name = lpName.height.ToString();

        moveLabel.transform.parent = scrPan.transform;
        moveLabel.transform.localScale = Vector3.one;
        moveLabel.transform.localPosition = new Vector3(0, h - 5f, 0);

        h -= lpName.printedSize.y + 8;
        moveLabel.SetActive(true);

        return moveLabel;

    }

    /// <summary>
    /// Builds a three-label comparison row from the AddDisItem template under the scroll view's
    /// DisPar child, placed and spaced like ArtifactSwitchPropertyItem.
    /// </summary>
    GameObject ArtifactSwitchAddPropertyItem(string propertyName, int propertyValue, int addPropertyValue)
    {
        Transform template = PublicFunction.GetComponentByLocalPath<Transform>(scrPan.gameObject, "DisPar/AddDisItem");
        GameObject moveLabel = Instantiate(template.gameObject) as GameObject;

        UILabel lpName = PublicFunction.GetComponentByLocalPath<UILabel>(moveLabel, "PropertyName");
        UILabel lpVaule = PublicFunction.GetComponentByLocalPath<UILabel>(moveLabel, "PropertyValue");
        UILabel lpAddVaule = PublicFunction.GetComponentByLocalPath<UILabel>(moveLabel, "AddPropertyValue");

        lpName.text = propertyName;
        lpVaule.text = string.Format("[b]{0}", propertyValue);
        lpAddVaule.text = string.Format("[b]{0}", addPropertyValue);
        
        // The recomputed value gets the first color only when the current value is strictly
        // higher; equal or higher recomputed values get the second color, so 100 against 120 uses
        // the second color.
        if (propertyValue > addPropertyValue)
        {
            lpAddVaule.color = new Color32(203, 75, 18, 255);
        }
        else 
        {
            lpAddVaule.color = new Color32(38, 125, 36, 255);
        }
        

        lpName.gameObject.SetActive(true);
        lpVaule.gameObject.SetActive(true);

        moveLabel.name = lpName.height.ToString();

        moveLabel.transform.parent = scrPan.transform;
        moveLabel.transform.localScale = Vector3.one;
        moveLabel.transform.localPosition = new Vector3(0, h - 5f, 0);

        h -= lpName.printedSize.y + 8;
        moveLabel.SetActive(true);

        return moveLabel;

    }

	/// <summary>
	/// Main display entry. isInital switches the level text to the maximum strengthen level and the
	/// property rows to MaxProperty. The icon options pass straight to ShowIcon, where a nonzero
	/// maxStar overrides the artifact's own star count on the icon.
	/// </summary>
	public void SetArtifact(ArtifactProxy.EquipBase info, float iconScale = 0.87f, bool iconShowLevel = false, bool canClick = true, bool isInital = false, int depth = 10, int maxStar = 0)
	{
		gameObject.SetActive(true);
		// h must be reset before ShowArtifactDis, because every row it builds is placed from this
		// starting value.
		h = 138f;
		equip = info;
		ShowName(info, isInital);

		ShowArtifactStar((int)info.ServerEquipInfo.dwStar);

		ShowIcon(info, iconScale, iconShowLevel, canClick, depth, maxStar);

		ShowArtifactDis(info, isInital);

        
        // Runs after all rows exist so the scroll view recalculates its position against the new
        // content.
        scrPan.ResetPosition();        

        ShowJob(info);
	}

    /// <summary>
    /// Children of jobList are collected only when the list is still empty, so later calls reuse
    /// the same objects and only hide them. When the path is missing, the list stays empty and
    /// ShowName skips career icons.
    /// </summary>
    void InitJobObjList()
    {
        Transform lpTraJob = transform.FindChild("NameLevelStar/Professional/jobList");
        if(lpTraJob != null)
        {
            if(jobObjList.Count == 0)
            {
               for (int i = 0; i < lpTraJob.transform.childCount; i++)
                {
                    jobObjList.Add(lpTraJob.transform.GetChild(i).gameObject);
                }
            }
           
            for (int j = 0; j < jobObjList.Count; j++)
            {
                jobObjList[j].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Nothing is updated when no item record exists for info.ItemID, so the labels keep their
    /// previous text.
    /// </summary>
    void ShowName(ArtifactProxy.EquipBase info, bool isInital = false)
    {
        Item lpArtifactItem = DBStore.instance.getItem(info.ItemID);
        InitJobObjList();
        if (lpArtifactItem != null)
        {
            if (name != null)
            {
                name.text = CommonDefine.NameColor(lpArtifactItem.ItemColor, Game.GetLanguageByKey(lpArtifactItem.ItemName));

            }

            if (level != null)
            {
                level.gameObject.SetActive(true);

                ArtifactStrengthen strengthen = DBStore.instance.getArtifactStrengthen(info.ItemID);

                int lastlevel = 0;

                // In initial mode the level shown is the number of strengthen entries for this
                // artifact's strengthen type, or 100 when no strengthen record exists. Otherwise
                // it is the current Strengthen.Level.
                if (isInital)
                {
                    if (strengthen != null)
                    {
                        Dictionary<int, ArtifactStrengthen> strenDic = DBStore.instance.getArtifactStrengthenDicByType(strengthen.Type);

                        // lastlevel ends up equal to the entry count; for example, 60 strengthen
                        // entries gives level 60.
                        int.TryParse(strenDic.Count.ToString(), out lastlevel);
                        level.text = string.Format(Game.GetLanguageByKey("EquipUI000053"), lastlevel);
                    }
                    else
                    {
                        level.text = string.Format(Game.GetLanguageByKey("EquipUI000053"), 100);
                    }
                }
                else
                {
                    level.text = string.Format(Game.GetLanguageByKey("EquipUI000053"), info.Strengthen.Level);
                }
            }

            if (artifactType != null)
            {
                artifactType.text = Game.GetLanguageByKey(DBStore.instance.getArtifactSlot(info.Artifact.Type).NameLang);
            }

            // The career at index i is shown on jobObjList[i], using element 1 of jobIcon's result
            // as the sprite name.
            if(jobObjList.Count > 0 && info.Artifact.Career.Count > 0 )
            {
                for (int i = 0; i < info.Artifact.Career.Count; i++)
                {
                    jobObjList[i].SetActive(true);
                    jobObjList[i].GetComponent<UISprite>().spriteName = CommonDefine.jobIcon(info.Artifact.Career[i])[1];
                }
            }
        }
    }

    /// <summary>
    /// Unlike ShowName, it leaves the career icons and the level label's active state untouched,
    /// and reads the level from the server dwStrength.
    /// </summary>
    void NewShowName(ArtifactProxy.EquipBase info)
    {
        Item lpArtifactItem = DBStore.instance.getItem(info.ItemID);
        if (lpArtifactItem != null)
        {
            if (name != null)
            {
                name.text = CommonDefine.NameColor(lpArtifactItem.ItemColor, Game.GetLanguageByKey(lpArtifactItem.ItemName));

            }

            if (level != null)
            {
                level.text = string.Format(Game.GetLanguageByKey("EquipUI000053"), info.ServerEquipInfo.dwStrength);
            }


            if (artifactType != null)
            {
                artifactType.text = Game.GetLanguageByKey(DBStore.instance.getArtifactSlot(info.Artifact.Type).NameLang);
            }
        }
    }

	/// <summary>
	/// When starNum fits the slots, the first starNum slots show the base sprite and the rest are
	/// hidden. Above the slot count, every slot is shown and the first starNum - length slots
	/// switch to the Star5 sprite. Example: 5 slots and 7 stars give loadNum 2, so slots 0 and 1
	/// use Star5 and slots 2 to 4 the base sprite.
	/// </summary>
	void ShowArtifactStar(int starNum)
	{
		int loadNum = 0;
		if (starNum > starS.Length)
		{
			loadNum = starNum - starS.Length;
		}
		if (loadNum != 0)
		{
			for (int i = 0 ; i < starS.Length ; i++)
			{
				starS[i].spriteName = "SG_UI_ACustomsPass_Star";
				starS[i].gameObject.SetActive(true);
				if (i < loadNum)
				{
					starS[i].spriteName = "SG_UI_ACustomsPass_Star5";
				}
			}
		} else {
			for (int i = 0 ; i < starS.Length ; i++)
			{
				starS[i].spriteName = "SG_UI_ACustomsPass_Star";
				if (i < starNum)
				{
					starS[i].gameObject.SetActive(true);
				} else {
					starS[i].gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// The star count on the icon comes from maxStar when it is nonzero, else from info.Star.Star.
	/// The level badge is set only when showLevel is true and dwStrength is above 0.
	/// </summary>
	void ShowIcon(ArtifactProxy.EquipBase info, float iconScale, bool showLevel, bool canClick = true, int depth = 10, int maxStar = 0)
	{
        if (iconPar == null)
        {
            return;
        }

		go = Game.GetResourceManager().GetIconByKey(go, info.Artifact.Id, IconType.ItemIcon, depth, IconSize.Thick);
		go.transform.parent = iconPar.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one * iconScale;
		go.GetComponent<UIIconManager>().ActiveIconName(false);
		if (maxStar != 0)
		{
			go.GetComponent<UIIconManager>().SetStar(maxStar, true);
		}
		else
		{
			go.GetComponent<UIIconManager>().SetStar(info.Star.Star, true);
		}

		if (showLevel && info.ServerEquipInfo.dwStrength > 0)
		{
			go.GetComponent<UIIconManager>().SetNewHeroLv((int)info.ServerEquipInfo.dwStrength);
		}

		// With its collider off, the icon does not take clicks.
		go.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Builds the sections in this order: a header (MainUI00049 in initial mode, Artifact00009
	/// otherwise), then the nonzero non-Fight properties. Steel rows follow under their own header,
	/// then the first star skill's name and description, and finally the special skill header with
	/// its description. Each section moves h down in turn.
	/// </summary>
	void ShowArtifactDis(ArtifactProxy.EquipBase info, bool isInital = false)
	{
		if (labelList.Count > 0)
		{
			for (int i = 0 ; i < labelList.Count ; i++)
			{
				Destroy(labelList[i]);
			}
		}

		GameObject lefName1 = null;
		if (isInital)
		{
			lefName1 = LeftName("MainUI00049", 10);
		}
		else
		{
			lefName1 = LeftName("Artifact00009", 10);
		}
		labelList.Add(lefName1);

		if (isInital)
		{
			foreach(KeyValuePair<HeroProperty, int> kvp in info.MaxProperty)
			{
				if (kvp.Value != 0 && kvp.Key != CommonDefine.HeroProperty.Fight)
				{
					GameObject loadH = ArtifactProperty((int)kvp.Key, Game.GetLanguageByKey(CommonDefine.PropertyType((int)kvp.Key).name), kvp.Value);
					labelList.Add(loadH);
				}
			}
		}
		else
		{
			foreach(KeyValuePair<HeroProperty, int> kvp in info.AllProperty)
			{
				if (kvp.Value != 0 && kvp.Key != CommonDefine.HeroProperty.Fight)
				{
					GameObject loadH = ArtifactProperty((int)kvp.Key, Game.GetLanguageByKey(CommonDefine.PropertyType((int)kvp.Key).name), kvp.Value);
					labelList.Add(loadH);
				}
			}
		}

		// Steel rows appear only when steel entries exist; their header uses a gap of 20 instead
		// of 10, and the rows are drawn in the steel name color.
		if (info.ServerEquipInfo.vecSteelInfo.Count > 0)
		{
			GameObject lefName2 = LeftName("Artifact00010", 20);
			labelList.Add(lefName2);
			for (int i = 0 ; i < info.ServerEquipInfo.vecSteelInfo.Count ; i ++)
			{
				GameObject loadH = ArtifactProperty((int)info.ServerEquipInfo.vecSteelInfo[i].dwId, Game.GetLanguageByKey(CommonDefine.PropertyType((int)info.ServerEquipInfo.vecSteelInfo[i].dwId).name), (int)info.ServerEquipInfo.vecSteelInfo[i].dwCount, true);
				labelList.Add(loadH);
			}
		}

		if (info.Star != null)
		{
			// Only the first entry of SkillId is shown.
			if (info.Star.SkillId.Count > 0)
			{
            
				Skill sl = DBStore.instance.getSkill(info.Star.SkillId[0]);

				if (sl != null)
				{
                    GameObject loadSkillLabel = SkillLabel(Game.GetLanguageByKey(sl.NameID), sl.SkillLevel);
                    GameObject loadSkillDic = SkillDic(Game.GetLanguageByKey(sl.DescID));


                    labelList.Add(loadSkillLabel);
                    labelList.Add(loadSkillDic);
				} 
			}

			// A SpeSkillId of 0 means no special skill section; a skill id with no record is
			// skipped as well.
			if (info.Star.SpeSkillId != 0)
			{
                
				Skill speSkill = DBStore.instance.getSkill(info.Star.SpeSkillId);

				if (speSkill != null)
				{
					GameObject loadSpeSkill = LeftName("Artifact00012", 20, true);
                    GameObject loadSpeDic = SkillDic(Game.GetLanguageByKey(speSkill.DescID));  

					labelList.Add(loadSpeSkill);
                    labelList.Add(loadSpeDic);
				}
			}
		}

	}

	/// <summary>
	/// Header row placed at h - addH; h then drops by the label height plus addH plus 28. Example:
	/// h 138, height 24 and addH 10 put the row at y 128 and leave h at 76.
	/// </summary>
	GameObject LeftName(string name, int addH = 10, bool isSpeSkill = false)
	{
		GameObject moveLabel = Instantiate(disItem) as GameObject;

		UILabel lp = PublicFunction.GetComponentByLocalPath<UILabel>(moveLabel, "LeftName");

		lp.text = Game.GetLanguageByKey(name);
		lp.gameObject.SetActive(true);
		moveLabel.name = lp.height.ToString();
		moveLabel.SetActive(true);
		moveLabel.transform.parent = scrPan.transform;
		moveLabel.transform.localScale = Vector3.one;
		moveLabel.transform.localPosition = new Vector3(0, h - addH, 0);
		h -= lp.height + addH + 28;

		return moveLabel;
	}

	/// <summary>
	/// Name and value row at h - 5; h drops by the name label height plus 8. Steel rows get a
	/// different name color from ordinary property rows.
	/// </summary>
	GameObject ArtifactProperty(int propertyID, string propertyName, int propertyValue, bool isSteel = false)
	{
		GameObject moveLabel = Instantiate(disItem) as GameObject;

		UILabel lpName = PublicFunction.GetComponentByLocalPath<UILabel>(moveLabel, "PropertyName");
		UILabel lpVaule = PublicFunction.GetComponentByLocalPath<UILabel>(moveLabel, "PropertyValue");

		lpName.text = propertyName;
		lpVaule.text = string.Format("[b]{0}", propertyValue);

		lpName.gameObject.SetActive(true);
		lpVaule.gameObject.SetActive(true);

		moveLabel.name = lpName.height.ToString();

		moveLabel.transform.parent = scrPan.transform;
		moveLabel.transform.localScale = Vector3.one;
		moveLabel.transform.localPosition = new Vector3(0, h - 5f, 0);

		h -= lpName.height + 8;
		moveLabel.SetActive(true);

		if (isSteel)
		{
			lpName.color = new Color32(193, 66, 0, 255);
		} else {
			lpName.color = new Color32(105, 65, 32, 255);
		}

		return moveLabel;
	}

	/// <summary>
	/// The template's LeftName child is hidden, so only the SkillLevel label shows. It holds the
	/// skill name, the upgrade text and the level at font size 22, and is placed 15 below h, with h
	/// dropping by its height plus 15.
	/// </summary>
	GameObject SkillLabel(string skillName, int skillLevel)
	{
		GameObject moveLabel = Instantiate(disItem) as GameObject;

		UILabel lpName = PublicFunction.GetComponentByLocalPath<UILabel>(moveLabel, "LeftName");
		UILabel lpVaule = PublicFunction.GetComponentByLocalPath<UILabel>(moveLabel, "SkillLevel");

		lpName.text = Game.GetLanguageByKey("Artifact00011");
		lpVaule.text = string.Format("[b]{0} {1}{2}",skillName, Game.GetLanguageByKey("Upgrade000002"), skillLevel);

		lpName.gameObject.SetActive(false);
		lpVaule.gameObject.SetActive(true);
        lpVaule.fontSize = 22;

		moveLabel.name = lpVaule.height.ToString();

		moveLabel.transform.parent = scrPan.transform;
		moveLabel.transform.localScale = Vector3.one;
		moveLabel.transform.localPosition = new Vector3(0, h - 15f, 0);

		h -= lpVaule.height + 15;
		moveLabel.SetActive(true);

		return moveLabel;
	}

	/// <summary>
	/// Description row placed 8 above the cursor with line spacing 4; h then drops by its height
	/// plus 8, a net advance of the height itself below the row's top.
	/// </summary>
	GameObject SkillDic(string dic)
	{
		GameObject moveLabel = Instantiate(disItem) as GameObject;

		UILabel lpDes = PublicFunction.GetComponentByLocalPath<UILabel>(moveLabel, "SkillDes");

		lpDes.text = dic;
		lpDes.gameObject.SetActive(true);
		lpDes.spacingY = 4;

		moveLabel.name = lpDes.height.ToString();

		moveLabel.transform.parent = scrPan.transform;
		moveLabel.transform.localScale = Vector3.one;

		moveLabel.transform.localPosition = new Vector3(0, h + 8f, 0);
		h -= lpDes.height + 8;
		moveLabel.SetActive(true);

		return moveLabel;
	}

    /// <summary>
    /// Works on the five sprites named 1 to 5 under artifactDesc. All are hidden first, then the
    /// first min(career count, 5) are shown with their job sprites; careers past the fifth are not
    /// displayed.
    /// </summary>
    void ShowJob(ArtifactProxy.EquipBase info)
    {
        if (artifactDesc != null)
        {
            List<UISprite> constellationJob = new List<UISprite>();
            constellationJob.Add(PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "1"));
            constellationJob.Add(PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "2"));
            constellationJob.Add(PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "3"));
            constellationJob.Add(PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "4"));
            constellationJob.Add(PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "5"));

            List<UISprite> job = constellationJob;
            if (job.Count > 0)
            {
                for (int i = 0; i < job.Count; ++i)
                {
                    job[i].gameObject.SetActive(false);
                }
                if (info.Artifact.Career.Count > 0)
                {
                    for (int i = 0; i < info.Artifact.Career.Count; ++i)
                    {
                        if (i < job.Count)
                        {
                            job[i].spriteName = CommonDefine.jobIcon(info.Artifact.Career[i])[1];
                            job[i].gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds up to four blocks under disPar from their templates: basic properties, steel
    /// additions, the first star skill and the exclusive skill. index counts the rows placed in a
    /// block and is reused between blocks.
    /// </summary>
    void NewShowArtifactDis(ArtifactProxy.EquipBase info)
    {
        if (labelList.Count > 0)
        {
            for (int i = 0; i < labelList.Count; i++)
            {
                Destroy(labelList[i]);
            }
        }
        high = orV3.y;
        int index = 0;
        if (info.InitialProperty.Count > 0)
        {
            GameObject obj = Instantiate(basisProperty.gameObject) as GameObject;
            obj.SetActive(true);
            Transform trapar = PublicFunction.GetComponentByLocalPath<Transform>(obj, "PropertyPar");

            UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(obj, "BG");

            obj.transform.parent = disPar.transform;
            obj.transform.localScale = Vector3.one;
            // The basic block's top sits at high, which is 195.
            obj.transform.localPosition = new Vector3(0, high);
            foreach (KeyValuePair<HeroProperty, int> kvp in info.InitialProperty)
            {
                if (kvp.Value != 0 && kvp.Key != CommonDefine.HeroProperty.Fight)
                {
                    GameObject clone = Instantiate(propertyItem.gameObject) as GameObject;
                    clone.SetActive(true);
                    UILabel lpName = PublicFunction.GetComponentByLocalPath<UILabel>(clone, "PropertyName");
                    UILabel lpVaule = PublicFunction.GetComponentByLocalPath<UILabel>(clone, "PropertyValue");

                    lpName.text = Game.GetLanguageByKey(Game.GetLanguageByKey(CommonDefine.PropertyType((int)kvp.Key).name));
                    lpName.color = new Color32(109, 74, 42, 255);

                    lpVaule.text = string.Format("[b]{0}", kvp.Value);
                    clone.transform.parent = trapar;
                    // Rows go downward 30 apart starting at y 5, so index 0 is at 5 and index 1 at
                    // -25.
                    clone.transform.localPosition = new Vector3(0, 5-30*index);
                    clone.transform.localScale = Vector3.one;

                    index++;
                }
            };
            // The background is 389 wide and 32 per row tall; three rows give 96.
            bg.SetDimensions(389, 32*index);

            labelList.Add(obj); 
        }

        if (info.ServerEquipInfo.vecSteelInfo.Count > 0)
        {
            GameObject obj = Instantiate(addProperty.gameObject) as GameObject;
            obj.SetActive(true);
            Transform trapar = PublicFunction.GetComponentByLocalPath<Transform>(obj, "PropertyPar");

            obj.transform.parent = disPar.transform;
            obj.transform.localScale = Vector3.one;
            // The steel block's y uses the basic row count before index is reset, so three basic
            // rows put it at 110 and none put it at 20. Its own rows then stack upward 30 apart.
            obj.transform.localPosition = new Vector3(0,index*30 + 20); 
            index = 0;
            for (int i = 0; i < info.ServerEquipInfo.vecSteelInfo.Count; i++)
            {
                
                GameObject clone = Instantiate(propertyItem.gameObject) as GameObject;
                clone.SetActive(true);
 
                UILabel lpName = PublicFunction.GetComponentByLocalPath<UILabel>(clone, "PropertyName");
                UILabel lpVaule = PublicFunction.GetComponentByLocalPath<UILabel>(clone, "PropertyValue");

                lpName.text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)info.ServerEquipInfo.vecSteelInfo[i].dwId).name);
                lpVaule.text = string.Format("[b]{0}", (int)info.ServerEquipInfo.vecSteelInfo[i].dwCount);
                clone.transform.parent = trapar;
                clone.transform.localPosition = new Vector3(0, 30*index);
                clone.transform.localScale = Vector3.one;
                index++;
            }

            labelList.Add(obj);
           
        }


        if (info.Star != null)
        {
            if (info.Star.SkillId.Count > 0)
            {

                // Only the first SkillId is shown, in a block left at the parent's origin.
                Skill sl = DBStore.instance.getSkill(info.Star.SkillId[0]);

                if (sl != null)
                {
                    GameObject obj = Instantiate(addSkill.gameObject) as GameObject;

                    obj.transform.parent = disPar.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero;
                    UILabel lpName = PublicFunction.GetComponentByLocalPath<UILabel>(obj, "Name");
                    UILabel lpVaule = PublicFunction.GetComponentByLocalPath<UILabel>(obj, "Desc");

                    lpName.text = string.Format("[b]{0} {1}{2}", Game.GetLanguageByKey(sl.NameID), Game.GetLanguageByKey("Upgrade000002"), sl.SkillLevel);
                    lpVaule.text = Game.GetLanguageByKey(sl.DescID);

                    labelList.Add(obj);
                }
            }

            // The exclusive skill block appears only for a nonzero SpeSkillId with a matching
            // skill record, and shows just its description.
            if (info.Star.SpeSkillId != 0)
            {

                Skill spe = DBStore.instance.getSkill(info.Star.SpeSkillId);

                if (spe != null)
                {
                    GameObject obj = Instantiate(exclusiveSkill.gameObject) as GameObject;
                    obj.transform.parent = disPar.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero;
                    UILabel lpName = PublicFunction.GetComponentByLocalPath<UILabel>(obj, "Desc");

                    lpName.text = Game.GetLanguageByKey(spe.DescID);

                    labelList.Add(obj);
                }
            }
        }
    }
}
