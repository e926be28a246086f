using UnityEngine;
using Battle;

public class BattleUIRotate : MonoBehaviour
{
	//轮子;
	public Transform m_rotBackT;
	//初始转动速度;
	public float m_initSpeed;
	//忽略时间缩放;
	public bool m_ignoreTimeScale;
	//当前转动速度;
	float m_currSpeed;

	// Update is called once per frame
	void Update ()
	{
		//如果为真,表示轮子转动忽略时间缩放;
		//为假表示会随着游戏加速而加倍;
		if(m_ignoreTimeScale){
			// At a time scale of zero the previous speed is kept, avoiding a division by zero.
			// Example: init 90, scale 2 gives 45, so the on-screen rate stays 90 degrees per real
			// second.
			if(Time.timeScale != 0){
				m_currSpeed = m_initSpeed / Time.timeScale;
			}
		}
		else{
			m_currSpeed = m_initSpeed;
		}
		//Bottom轮子向右转动;
		m_rotBackT.Rotate(mTmpBackVec3, m_currSpeed * Time.deltaTime, Space.Self);
	}
	Vector3 mTmpBackVec3 = Vector3.back;
}
