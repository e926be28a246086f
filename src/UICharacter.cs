/*
 * Moves a character along a curved path with HOTween, switches its animation between Run and Idle,
 * and arranges three sibling speech bubbles. The Animation at Model/Model/Mesh is fetched lazily
 * by the public methods, so they still work when called before Start has run. DoFind increments
 * sign for each move and moveover decrements it, so Idle plays only when the last pending move
 * finishes. KillTp stops all of it and resets the counter.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICharacter : MonoBehaviour
{

		private Animation mAnimation;
		private Holoville.HOTween.TweenParms tp;
		/// <summary>
		/// Counts the DoFind moves whose completion callback has not run yet.
		/// </summary>
		private int sign = 0;
		private Holoville.HOTween.Sequence seq;

		public GameObject Bubble;

		private static Dictionary<string,int> ys;

		void Start ()
		{
			mAnimation = PublicFunction.GetComponentByLocalPath<Animation>(gameObject, "Model/Model/Mesh");
		}
		
		void Update ()
		{
		
		}

		public void DoFind(Vector3[] path,float m_speed)
		{
			if(mAnimation == null)
			{
				mAnimation = PublicFunction.GetComponentByLocalPath<Animation>(gameObject, "Model/Model/Mesh");
			}

			seq = new Holoville.HOTween.Sequence (new Holoville.HOTween.SequenceParms ().Loops (1, Holoville.HOTween.LoopType.Yoyo));

			sign++;

			Vector3[] newpath = new Vector3[path.Length-1];
			for(int i=0;i<newpath.Length;i++)
			{
				newpath[i] = path[i+1];
				Debug.Log(transform.name+"开始行走**********************"+newpath[i]);
			}

			mAnimation.CrossFade("Run");
			
			tp = new Holoville.HOTween.TweenParms ();
			
			// Only objects named NPC1, NPC2 or NPC3 get a tween id, 60, 61 or 62 in string form;
			// other objects get none.
			switch(name)
			{
			case "NPC1":
				tp.Id (60u.ToString ());
				break;
			case "NPC2":
				tp.Id (61u.ToString ());
				break;
			case "NPC3":
				tp.Id (62u.ToString ());
				break;
			}
			
			tp.Loops (1, Holoville.HOTween.LoopType.Yoyo);
			tp.Prop ("localPosition", new Holoville.HOTween.Plugins.PlugVector3Path (path, Holoville.HOTween.PathType.Curved).OrientToPath ());
			tp.Ease (Holoville.HOTween.EaseType.Linear);
			tp.OnComplete (moveover);
			
			// The duration is m_speed + 1, so a larger m_speed gives a slower move. For example,
			// m_speed 2 gives a 3-second tween.
			seq.Append(Holoville.HOTween.HOTween.To (this.gameObject.transform, (m_speed + 1), tp));
			seq.Play();
		}

		/// <summary>
		/// Example: two DoFind calls make sign 2. The first completion leaves 1 and the model keeps
		/// running; the second reaches 0, so the sequence is killed and Idle plays.
		/// </summary>
		private void moveover()
		{
			sign--;
			if(sign == 0)
			{
				seq.Clear();
				seq.Kill();
				mAnimation.CrossFade("Idle");
			}
			Debug.Log(transform.name+"走到目的地*******************");
		}

		/// <summary>
		/// Needs tp from an earlier DoFind, because tp.Pause() is called without a null check. sign
		/// is set to 0 so the next DoFind starts counting afresh.
		/// </summary>
		public void KillTp()
		{
			Debug.Log("到达某点");
			tp.Pause();
			mAnimation.CrossFade("Idle");
			Holoville.HOTween.HOTween.Kill(transform);
			sign = 0;
			if(seq != null)
			{
				seq.Kill();
			}
		}

		public void StartMove()
		{
			if(mAnimation == null)
			{
				mAnimation = PublicFunction.GetComponentByLocalPath<Animation>(gameObject, "Model/Model/Mesh");
			}
			mAnimation.CrossFade("Run");

		}

		public void OverMove()
		{
			if(mAnimation == null)
			{
				mAnimation = PublicFunction.GetComponentByLocalPath<Animation>(gameObject, "Model/Model/Mesh");
			}
			mAnimation.CrossFade("Idle");
		}

		public Animation GetAnimation()
		{
			if(mAnimation == null)
			{
				mAnimation = PublicFunction.GetComponentByLocalPath<Animation>(gameObject, "Model/Model/Mesh");
			}
			return mAnimation;
		}

		/// <summary>
		/// Shows either the model or the bubble, never both. Each icon's height depends on which
		/// parent labels share their text. When all three match, the heights are 25, 130 and -80. A
		/// single matching pair takes -27.5 and 77.5 while the third icon stays at 25. With no
		/// match, all three sit at 25.
		/// </summary>
		public void ShowModel(bool bol)
		{
			PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Model").gameObject.SetActive(bol);
			Bubble.transform.localPosition = this.transform.localPosition;
			Bubble.gameObject.SetActive(!bol);
			UISprite B1 = PublicFunction.GetComponentByLocalPath<UISprite>(this.transform.parent.gameObject, "Bubble1/Icon");
			UISprite B2 = PublicFunction.GetComponentByLocalPath<UISprite>(this.transform.parent.gameObject, "Bubble2/Icon");
			UISprite B3 = PublicFunction.GetComponentByLocalPath<UISprite>(this.transform.parent.gameObject, "Bubble3/Icon");

			if(TextIsIdentical(B1,B2) && TextIsIdentical(B1,B3))
			{
				setlocalPositiony(B1,25f);
				setlocalPositiony(B2,130f);
				setlocalPositiony(B3,-80f);
			}
			else if(TextIsIdentical(B1,B2))
			{
				setlocalPositiony(B1,-27.5f);
				setlocalPositiony(B2,77.5f);
				setlocalPositiony(B3,25f);
			}
			else if(TextIsIdentical(B1,B3))
			{
				setlocalPositiony(B1,-27.5f);
				setlocalPositiony(B2,25f);
				setlocalPositiony(B3,77.5f);
			}
			else if(TextIsIdentical(B2,B3))
			{
				setlocalPositiony(B1,25f);
				setlocalPositiony(B2,-27.5f);
				setlocalPositiony(B3,77.5f);
			}
			else
			{
				setlocalPositiony(B1,25f);
				setlocalPositiony(B2,25f);
				setlocalPositiony(B3,25f);
			}
		}

		/// <summary>
		/// Also sets the bubble's parent scale to 5 on every call.
		/// </summary>
		private void setlocalPositiony(UISprite bubble,float y)
		{
			bubble.transform.parent.localScale = new Vector3(5f,5f,5f);
			bubble.transform.localPosition = new Vector3(bubble.transform.localPosition.x, y, bubble.transform.localPosition.z);
		}

		/// <summary>
		/// Compares the UILabel texts on the two icons' parents. If either label is missing, it
		/// logs a warning and counts the pair as different.
		/// </summary>
		private bool TextIsIdentical(UISprite firstBubble,UISprite secondBubble)
		{

			if(firstBubble.transform.parent.GetComponent<UILabel>()==null)
			{
				Debug.LogWarning("obj == null" + firstBubble.transform.parent.name);
				return false;
			}
			if(secondBubble.transform.parent.GetComponent<UILabel>()==null)
			{
				Debug.LogWarning("obj == null" + secondBubble.transform.parent.name);
				return false;
			}

			return firstBubble.transform.parent.GetComponent<UILabel>().text == secondBubble.transform.parent.GetComponent<UILabel>().text;
		}

}
