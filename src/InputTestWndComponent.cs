/*
 * Cycles through inputList one field at a time. Each ToNextInput call shows only the field at
 * curIndex and gives it the keyboard type whose enum value equals that index. It then labels the
 * field with that enum's name and advances the index with wrap-around.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class InputTestWndComponent:MonoBehaviour {
    public UIButton toNextInputBtn;
    public UIButton closeBtn;

    private int curIndex = 0;

    public List<UIInput> inputList = new List<UIInput>();

    public UILabel inputNameLabel;


    void Start(){
        if (toNextInputBtn != null) {
            UIEventListener.Get(toNextInputBtn.gameObject).onClick = ToNextInput;
        }

        if (closeBtn != null) {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseBtn;
        }

        // The first field is shown as soon as the component starts, without waiting for a click.
        ToNextInput();
    }

    public void CloseBtn(GameObject go) {
        Game.GetUIManager().CloseWnd(InputTestWnd.NAME, false);
    }

    public void ToNextInput(GameObject go = null) {
        for (int i = 0; i < inputList.Count; i++) {
            UIInput input = inputList[i];
            if (i != curIndex) {
                input.gameObject.SetActive(false);
            }
            else {
                input.gameObject.SetActive(true);
                // The index is cast straight to the enum, so index 2 gets the keyboard type with
                // underlying value 2.
                input.keyboardType = (UIInput.KeyboardType)curIndex;
            }
        }

        inputNameLabel.text = ((UIInput.KeyboardType)curIndex).ToString("G");

        curIndex++;
        // With three inputs the index runs 0, 1, 2 and then wraps back to 0.
        if (curIndex == inputList.Count) {
            curIndex = 0;
        }
    }

}
