/*
 * Runs the main menu scene. On start it makes sure the background music is playing, then either
 * calls StartLogo, when GameManager's b_IsFirstTime is still false, or moves the menu into place
 * and starts its animations. StartMenuObjects hides the milk drops and schedules staggered iTween
 * moves, and the Title move calls back into title. The button methods load level 1 or call
 * TsAdsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
    void Start () {
        if(!GameObject.Find("MainBgSound").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("MainBgSound").GetComponent<AudioSource>().Play();
        }

        // The flag is set before StartLogo runs, so later loads of this scene take the else
        // branch.
        if(!GameManager.Instance.b_IsFirstTime)
        {
            GameManager.Instance.b_IsFirstTime = true;
            GameObject.Find("LogoObject").GetComponent<Logo>().StartLogo();
        }
        else
        {
            GameObject.Find("MainMenu").transform.position = new Vector2(0.0f,0.0f);
            StartMenuObjects();
        }
    }

    public void StartMenuObjects()
    {
        // Zero scale hides the drops until title scales them up.
        GameObject.Find("Milk1").transform.localScale = new Vector3(0.0f,0.0f,0.0f);
        GameObject.Find("Milk2").transform.localScale = new Vector3(0.0f,0.0f,0.0f);
        GameObject.Find("Milk3").transform.localScale = new Vector3(0.0f,0.0f,0.0f);
        iTween.RotateTo(GameObject.Find("Tail"),iTween.Hash("z",0.0f,"time",3.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
        // iTween calls title on this object once the 1 s delay and 3 s move end, about 4 s in.
        iTween.MoveTo(GameObject.Find("Title"),iTween.Hash("x",-1.54f,"y",1.21f,"time",3.0f,"delay",1.0f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","title","oncompletetarget",this.gameObject));
        GameObject.Find("Ear").GetComponent<tk2dSpriteAnimator>().Play();
        // Delays of 5.0, 5.2 and 5.4 s bring the buttons in one after another once the title has
        // landed.
        iTween.MoveTo(GameObject.Find("PlayBtn"),iTween.Hash("x",-0.14f,"y",-1.42f,"time",3.0f,"delay",5.0f,"easetype",iTween.EaseType.easeOutBounce));
        iTween.MoveTo(GameObject.Find("RateBtn"),iTween.Hash("x",-1.6f,"y",-1.74f,"time",3.0f,"delay",5.2f,"easetype",iTween.EaseType.easeOutBounce));
        iTween.MoveTo(GameObject.Find("MoreBtn"),iTween.Hash("x",1.27f,"y",-1.74f,"time",3.0f,"delay",5.4f,"easetype",iTween.EaseType.easeOutBounce));
    }

    void title()
    {
        GameObject.Find("Title").GetComponent<tk2dSpriteAnimator>().Play();
        //  Milk
        iTween.ScaleTo(GameObject.Find("Milk1"),iTween.Hash("x",1.0f,"y",1.0f,"time",0.1f,"delay",0.35f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
        // PingPong over 0.1 s pulses each drop between zero and full scale, and the different
        // delays keep the three out of step.
        iTween.ScaleTo(GameObject.Find("Milk2"),iTween.Hash("x",1.0f,"y",1.0f,"time",0.1f,"delay",0.37f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
        iTween.ScaleTo(GameObject.Find("Milk3"),iTween.Hash("x",1.0f,"y",1.0f,"time",0.1f,"delay",0.32f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
    }

    void playBtn()
    {
        // The press is ignored while b_ExitDialogEnable is set.
        if(!GameManager.Instance.b_ExitDialogEnable)
        {
            Application.LoadLevel(1);
        }
    }

    void rateBtn()
    {
        TsAdsManager.RateUs();
    }

    void moreBtn()
    {
        TsAdsManager.LoadMoreFun();
    }

    void Update () {
    }
}
