using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// One unit's bar over its head: HP, rage, buff icons, arms, and the glow when the rage skill
    /// is ready. Bars are pooled by BattleHudSys; intkey is the id of the unit a bar serves, z its
    /// distance from the camera, by which bars are drawn far to near.
    /// </summary>
    public class BloodAngryPart : EntBase
    {
        private const string ASSET_PATH = "Prefabs/Battle/BattleHud/BloodAngryPart";

        /// <summary>
        /// Orders bars from the farthest to the nearest.
        /// </summary>
        private class DepthComparer : IComparer<BloodAngryPart>
        {
            public int Compare(BloodAngryPart x, BloodAngryPart y)
            {
                return y.z.CompareTo(x.z);
            }
        }

        private static Object msAsset = null;

        public static IComparer<BloodAngryPart> cmp;

        public BloodHud bloodHud;
        public AngryHud angryHud;
        public BufHud bufHud;
        public BloodArms bloodArms;
        public GameObject bkgEffect;
        public UISprite backGround;
        public Vector2 offset;

        public uint intkey;
        public float z;

        public static void StaticInit()
        {
            cmp = new DepthComparer();
        }

        public static void LoadAsset()
        {
            if (null == msAsset)
            {
                msAsset = Resources.Load(ASSET_PATH);
            }
        }

        public static void UnloadAsset()
        {
            msAsset = null;
        }

        public static BloodAngryPart CreateInstanceFromAsset()
        {
            GameObject obj = Object.Instantiate(msAsset) as GameObject;
            BloodAngryPart part = obj.GetComponent<BloodAngryPart>();
            if (part == null)
            {
                part = obj.AddComponent<BloodAngryPart>();
            }
            return part;
        }

        protected override void onInit()
        {
            bufHud.Init();
            bloodHud.Restore();
            angryHud.SetAngerPercent(0f);
            bkgEffect.SetActive(false);
            bloodArms.Show(BloodArms.BloodArmsType.None, 0);
        }

        protected override void onRelease()
        {
        }

        public int bkgEffectDepth
        {
            set
            {
                foreach (UIWidget widget in bkgEffect.GetComponentsInChildren<UIWidget>(true))
                {
                    widget.depth = value;
                }
            }
        }

        public int backGrdDepth
        {
            set { backGround.depth = value; }
        }

        public int bloodFadeDepth
        {
            set { bloodHud.mFade.depth = value; }
        }

        public int bloodForeGrdDepth
        {
            set
            {
                bloodHud.mForeGround.depth = value;
                bloodHud.mAbsorb.depth = value;
            }
        }

        public int angryElemDepth
        {
            set
            {
                angryHud.mForeGround.depth = value;
                bufHud.SetDepth(value);
            }
        }

        /// <summary>
        /// Puts the bar over the world point pos, seen through cam.
        /// </summary>
        public void Update3DPos(Camera cam, Vector3 pos, Transform tran)
        {
            Vector3 viewport = cam.WorldToViewportPoint(pos);
            float uiRootHeight = BattleGlobal.nguiScreenHeight;
            float uiRootWidth = uiRootHeight * Screen.width / Screen.height;
            cachedTransform.localPosition = new Vector3((viewport.x - 0.5f) * uiRootWidth + offset.x, (viewport.y - 0.5f) * uiRootHeight + offset.y, 0f);
            z = viewport.z;
        }

        public void SetBloodHudColor(BloodHud.ColorMode colorMode)
        {
            bloodHud.SetColor(colorMode);
        }

        /// <summary>
        /// Switches the bar's own updates (the trailing HP fill, the buff icons) on or off.
        /// </summary>
        public void ChangeFuncActive(bool active)
        {
            bloodHud.enabled = active;
            bufHud.enabled = active;
        }

        public void ShowArms(BloodArms.BloodArmsType type, uint lv)
        {
            bloodArms.Show(type, lv);
        }

        public void ShowArmsBattle(BloodArms.BloodArmsRestraint restraint)
        {
            bloodArms.ShowRestraint(restraint);
        }

        public BloodArms.BloodArmsRestraint GetRestraint(BloodArms.BloodArmsType attackerType)
        {
            return bloodArms.GetRestraint(attackerType);
        }
    }
}
