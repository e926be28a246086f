/*
 * Shows a skill-name banner that slides in from the left or the right. ShowSkillName activates one
 * side and starts two coroutines by name: one drives the background through iTween.ValueTo and the
 * matching ValueTo callback, the other moves the label with iTween.MoveTo. Each coroutine gets a
 * list of three times: spread, stay and shrink. Showing a banner again on the same side stops that
 * side's coroutines first, and Init stops every coroutine and hides both sides.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class BattleSkillNameUI : MonoBehaviour {

    public enum Direction {
        FromLeft,
        FromRight
    }

    #region
    //left skillNameBg
    public GameObject m_skillNameLeftObj;
    public UISlider m_skillNameLeftSlider;
	
    //left skillNameLabel
    public Transform m_skillLeftNameLabelT;
    public UILabel m_skillLeftNameLabel;

    //left animation point
    public Transform m_leftNameInitPos;
    public Transform m_leftNameTargetPos;

    public Transform m_leftBkgInitPos;
    public Transform m_leftBkgTargetPos;
    #endregion

    #region
    //right skillNameBg
    public GameObject m_skillNameRightObj;
    public UISlider m_skillNameRightSlider;
	
    //right skillNameLabel
    public Transform m_skillRightNameLabelT;
    public UILabel m_skillRightNameLabel;

    //right animation point
    public Transform m_rightNameInitPos;
    public Transform m_rightNameTargetPos;

    public Transform m_rightBkgInitPos;
    public Transform m_rightBkgTargetPos;
    #endregion

    public void Init() {

        StopAllCoroutines();

        m_skillNameLeftObj.SetActive(false);
        m_skillNameRightObj.SetActive(false);
    }

    public void ShowSkillName(string nameKey, Direction dir, float bgSpreadTime, float bgStayTime, float bgShrinkTime, float labelSpreadTime, float labelStayTime, float labelShrinkTime) {

        if (dir == Direction.FromLeft) {
            m_skillNameLeftObj.SetActive(true);
            // The slider is set full and its foreground placed at the start marker before any
            // tween moves it.
            m_skillNameLeftSlider.value = 1;
            m_skillNameLeftSlider.foregroundWidget.cachedTransform.localPosition = m_leftBkgInitPos.localPosition;

            // StopCoroutine with a name only stops coroutines started with that same name, which
            // is why both are started by string.
            StopCoroutine("skillNameLeftBgHandle");
            List<float> parameter = new List<float>();
            parameter.Add(bgSpreadTime);
            parameter.Add(bgStayTime);
            parameter.Add(bgShrinkTime);
            StartCoroutine("skillNameLeftBgHandle", parameter);

            // The "[b]" prefix is NGUI bold markup placed ahead of the localized name.
            m_skillLeftNameLabel.text = "[b]" + Game.GetLanguageByKey(nameKey);
            m_skillLeftNameLabelT.localPosition = m_leftNameInitPos.localPosition;
            StopCoroutine("skillNameLeftLabelBgHandle");
            // A new list is used because the coroutine above keeps a reference to the first one.
            parameter = new List<float>();
            parameter.Add(labelSpreadTime);
            parameter.Add(labelStayTime);
            parameter.Add(labelShrinkTime);
            StartCoroutine("skillNameLeftLabelBgHandle", parameter);
           
        }else if(dir == Direction.FromRight){
            m_skillNameRightObj.SetActive(true);
            m_skillNameRightSlider.value = 1;
            m_skillNameRightSlider.foregroundWidget.cachedTransform.localPosition = m_rightBkgInitPos.localPosition;

            StopCoroutine("skillNameRightBgHandle");
            List<float> parameter = new List<float>();
            parameter.Add(bgSpreadTime);
            parameter.Add(bgStayTime);
            parameter.Add(bgShrinkTime);
            StartCoroutine("skillNameRightBgHandle", parameter);

            m_skillRightNameLabel.text = "[b]" + Game.GetLanguageByKey(nameKey);
            m_skillRightNameLabelT.localPosition = m_rightNameInitPos.localPosition;
            StopCoroutine("skillNameRightLabelBgHandle");
            parameter = new List<float>();
            parameter.Add(labelSpreadTime);
            parameter.Add(labelStayTime);
            parameter.Add(labelShrinkTime);
            StartCoroutine("skillNameRightLabelBgHandle", parameter);
        }

    }

    #region left side skill banner

    private IEnumerator skillNameLeftBgHandle(object parameters) {

        List<float> _parameters = (List<float>)parameters;

        // The onupdate name is sent as a message to this object, so leftBgValueTo receives each
        // value from 0 to 1 during the spread time.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", _parameters[0], "onupdate", "leftBgValueTo"));
        // Shrinking starts after spread plus stay: with times 0.2, 1.0 and 0.3, it begins at 1.2 s
        // and ends at 1.5 s.
        yield return new WaitForSeconds(_parameters[0] + _parameters[1]);
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", _parameters[2], "onupdate", "leftBgValueTo"));
    }

    private void leftBgValueTo(float val){
        // Linear interpolation from the init marker to the target marker: val 0 gives the init
        // position, 1 gives the target, and 0.5 gives the midpoint.
        m_skillNameLeftSlider.foregroundWidget.cachedTransform.localPosition = ((m_leftBkgTargetPos.localPosition - m_leftBkgInitPos.localPosition) * val + m_leftBkgInitPos.localPosition);
    }

    private IEnumerator skillNameLeftLabelBgHandle(object parameters) {

        List<float> _parameters = (List<float>)parameters;

        Hashtable table = new Hashtable();
        // Passing the Transform makes iTween move the label toward that marker's position.
        table.Add("position", m_leftNameTargetPos);
        table.Add("time", _parameters[0]);
        iTween.MoveTo(m_skillLeftNameLabelT.gameObject, table);
        yield return new WaitForSeconds(_parameters[0] + _parameters[1]);
        // The same table is reused for the return move to the init marker.
        table.Clear();
        table.Add("position", m_leftNameInitPos);
        table.Add("time", _parameters[2]);
        iTween.MoveTo(m_skillLeftNameLabelT.gameObject, table);
    }

    #endregion

    #region right side skill banner

    private IEnumerator skillNameRightBgHandle(object parameters) {

        List<float> _parameters = (List<float>)parameters;

        // Same timing as the left side, with the values fed to rightBgValueTo.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", _parameters[0], "onupdate", "rightBgValueTo"));
        yield return new WaitForSeconds(_parameters[0] + _parameters[1]);
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", _parameters[2], "onupdate", "rightBgValueTo"));
    }

    private void rightBgValueTo(float val){
        // Same interpolation as leftBgValueTo, using the right-side markers.
        m_skillNameRightSlider.foregroundWidget.cachedTransform.localPosition = ((m_rightBkgTargetPos.localPosition - m_rightBkgInitPos.localPosition) * val + m_rightBkgInitPos.localPosition);
    }

    private IEnumerator skillNameRightLabelBgHandle(object parameters) {

        List<float> _parameters = (List<float>)parameters;

        Hashtable table = new Hashtable();
        table.Add("position", m_rightNameTargetPos);
        table.Add("time", _parameters[0]);
        iTween.MoveTo(m_skillRightNameLabelT.gameObject, table);
        // As on the left, the label starts back after spread plus stay seconds.
        yield return new WaitForSeconds(_parameters[0]+_parameters[1]);
        table.Clear();
        table.Add("position", m_rightNameInitPos);
        table.Add("time", _parameters[2]);
        iTween.MoveTo(m_skillRightNameLabelT.gameObject, table);
    }
    #endregion
}
