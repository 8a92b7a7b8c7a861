/*
 * Keeps one dialog of Dlgs open at a time. Start indexes the dialogs by GameObject name, and
 * ActiveDlg hides the focused one before showing the requested one and playing its TweenPosition.
 * Hiding resets the tween and puts the dialog back at UIInitPos.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbyTopUIMgr : MonoBehaviour
{
    public Vector3 UIInitPos;
    public GameObject[] Dlgs;

    public class PartsData {
        public Transform trans;
        public TweenPosition tween;        
    };
    Dictionary<string, PartsData> topUIParts;

    string focusDlg = "none";
    // Use this for initialization
    void Start()
    {
        topUIParts = new Dictionary<string, PartsData>();

        for (int i = 0; i < Dlgs.Length; i++)
        {
            PartsData p = new PartsData();
            p.trans = Dlgs[i].transform;
            p.tween = Dlgs[i].GetComponent<TweenPosition>();
            // Two dialogs with the same name make Add throw, and the ones after it are never
            // registered.
            topUIParts.Add(Dlgs[i].name, p);
            print(Dlgs[i].name);
        }
    }

    public void ActiveDlg(string name)
    {        
        if (focusDlg != "none")
        {
            if (topUIParts.ContainsKey(focusDlg))
            {
                topUIParts[focusDlg].tween.ResetToBeginning();
                topUIParts[focusDlg].trans.position = UIInitPos;
                topUIParts[focusDlg].trans.gameObject.SetActive(false);
            }
        }
                
        // An unknown name leaves focusDlg unchanged, though the previous dialog has already been
        // hidden. Asking for the focused dialog hides it first, so its tween restarts.
        if (topUIParts.ContainsKey(name))
        {
            topUIParts[name].trans.gameObject.SetActive(true);
            topUIParts[name].tween.Play();
            focusDlg = name;
        }
    }

    public void DeactiveDlg(string name)
    {
        if (topUIParts.ContainsKey(name))
        {
            topUIParts[name].tween.ResetToBeginning();
            topUIParts[name].trans.position = UIInitPos;
            topUIParts[name].trans.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// focusDlg is not cleared here, so a later ActiveDlg hides this dialog again before showing
    /// the new one.
    /// </summary>
    public void CloseDlg()
    {
        DeactiveDlg(focusDlg);
    }

    public void OnClickAreaButton()
    {
        ActiveDlg("AreaSelectDlg");
    }
}
