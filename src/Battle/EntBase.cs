using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Base of the HUD pieces the battle pools (bars, fly words...): each has a unique Id and its
    /// cached transform and object; Init and Release run the subclass's onInit and onRelease,
    /// and Release also destroys the object.
    /// </summary>
    public class EntBase : MonoBehaviour
    {
        private static int msNextId = 0;

        private int mId;
        private Transform mCachedTransform;
        private GameObject mCachedGameobject;

        public int Id
        {
            get
            {
                if (mId == 0)
                {
                    mId = ++msNextId;
                }
                return mId;
            }
        }

        public Transform cachedTransform
        {
            get
            {
                if (mCachedTransform == null)
                {
                    mCachedTransform = transform;
                }
                return mCachedTransform;
            }
        }

        public GameObject cachedGameobject
        {
            get
            {
                if (mCachedGameobject == null)
                {
                    mCachedGameobject = gameObject;
                }
                return mCachedGameobject;
            }
        }

        public void Init()
        {
            onInit();
        }

        public void Release()
        {
            onRelease();
            Object.Destroy(gameObject);
        }

        protected virtual void onInit()
        {
        }

        protected virtual void onRelease()
        {
        }
    }
}
