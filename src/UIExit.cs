/*
 * Exit confirmation dialog with more-games, yes and no buttons, shown in one of two layouts.
 * ResetUI restores the positions cached in Awake, while onPlatfomFullScreenSmallClosed moves the
 * buttons to the origin and the text to a fixed spot. Start picks a layout by whether the platform
 * will show its small full-screen view; SetExitUI picks by network connection. Yes quits the
 * application, while No or the back key closes the dialog through DynamicLoadUI.
 */
using UnityEngine;

public class UIExit : UI_Logic {

    public static UIExit instance=null;

    GameObject oTextRemark;
    GameObject objButtonParent;
	
	ClickButton clickbtnMoreGames;
    ClickButton clickbtnYes;
    ClickButton clickbtnNo;
    Vector3 vtButtonParentPos;
    Vector3 vtTextRemarkPos;
	
	void Awake(){
        instance = this;

        objButtonParent = transform.FindChild("buttonParent").gameObject;
        // These are world positions, which ResetUI writes back.
        vtButtonParentPos = objButtonParent.transform.position;
        oTextRemark = transform.FindChild("textRemark").gameObject;
        vtTextRemarkPos = oTextRemark.transform.position;

	}
	
	void OnDestroy(){
		if(instance == this){
			instance = null;
		}
	}
	
//	Use this for initialization
	void Start () {

		Init();

        if (Platform.willShowFullScreenSamll())
        {
            ResetUI();
        }
        else
        {
            onPlatfomFullScreenSmallClosed();
        }

        Debug.Log("tester--UIExit--Start");
	}

    void Update()
    {
        if (InputAndroidEscape())
        {
            // When the platform's small full-screen view is showing, the back key only closes that
            // view and leaves the dialog open.
            if (Platform.isFullScreenSmallShowing())
            {
                Platform.hideFullScreenSmall();
            }
            else
            {
                DisableMyself();
            }
        }
    }

    public void SetExitUI()
    {
        if (Platform.IsConnectNetwork())
        {
            ResetUI();
        }
        else 
        {
            onPlatfomFullScreenSmallClosed();
        }
    }

    public void ResetUI()
    {
        // The three ClickButton fields are assigned only in findTransform, so both layout methods
        // need it to have run. ResetRect is called after the move in each of them.
        objButtonParent.transform.position = vtButtonParentPos;
        oTextRemark.transform.position = vtTextRemarkPos;

        clickbtnMoreGames.ResetRect();
        clickbtnNo.ResetRect();
        clickbtnYes.ResetRect();
    }

    public void onPlatfomFullScreenSmallClosed()
    {
        objButtonParent.transform.position = new Vector3(0, 0, 0);
        oTextRemark.transform.position = new Vector3(0.5f, 0.6f, 3);

        clickbtnMoreGames.ResetRect();
        clickbtnNo.ResetRect();
        clickbtnYes.ResetRect();
    }

    public override void findTransform()
    {

		string sMoreGames = "moregames";
        string sYes = "yes";
        string sNo = "no";

        // By default GetComponentsInChildren returns the active descendants of buttonParent,
        // buttonParent included, so buttons may sit at any depth.
        Transform[] arrTransform = objButtonParent.GetComponentsInChildren<Transform>();

        for (int i = 0, j = arrTransform.Length; i < j; i++) {
            if (sMoreGames.Equals(arrTransform[i].name))
            {
                clickbtnMoreGames = arrTransform[i].gameObject.AddComponent<ClickButton>();
                clickbtnMoreGames.m_iSign = UI_Sign.EXIT_UI_MOREGAMES;
                commonClickBtnDelegateSet(clickbtnMoreGames);
            }
            else if (sYes.Equals(arrTransform[i].name))
            {
                clickbtnYes = arrTransform[i].gameObject.AddComponent<ClickButton>();
                clickbtnYes.m_iSign = UI_Sign.EXIT_UI_YES;
                commonClickBtnDelegateSet(clickbtnYes);
            }
            else if (sNo.Equals(arrTransform[i].name))
            {
                clickbtnNo = arrTransform[i].gameObject.AddComponent<ClickButton>();
                clickbtnNo.m_iSign = UI_Sign.EXIT_UI_NO;
                commonClickBtnDelegateSet(clickbtnNo);
            }
        }
		
	}

    public override bool commonTouchButton(BaseButton baseObj){
		
		switch (baseObj.m_iSign) {

		}
		return  true;
	}

    void DisableMyself()
    {
        UIFirstPage.instance.bDisplayChildUI = false;
        DynamicLoadUI.instance.InactiveExitUI();
    }

	
	public override void commonClickButton(BaseButton baseObj){

		switch (baseObj.m_iSign) {
		case UI_Sign.EXIT_UI_MOREGAMES:
            Platform.showMoreGames();
			break;
        case UI_Sign.EXIT_UI_YES:

            Application.Quit();
            break;
        case UI_Sign.EXIT_UI_NO:
            // Unlike the back key, No closes both the platform view and the dialog in one tap.
            if (Platform.isFullScreenSmallShowing())
            {
                Platform.hideFullScreenSmall();
            }
            DisableMyself();
            break;
		}
		
	}

    public override void commonLeaveButton(BaseButton baseObj)
    {
        switch (baseObj.m_iSign)
        {
            // Leaving the Yes button also quits, the same as clicking it.
            case UI_Sign.EXIT_UI_YES:
                Application.Quit();
                break;
        }

    }
    public override  void  commonDragButton(BaseButton baseObj)
    {
    }
}
